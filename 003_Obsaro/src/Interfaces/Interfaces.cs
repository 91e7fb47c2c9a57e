using System.Windows.Forms;
using System.Drawing;

namespace Obsaro.Interfaces
{
    /// <summary>
    /// Interface that should be implemented by a 
    /// selectable component.
    /// </summary>
    public interface IColorizable
    {
        /// <summary>
        /// Property need to be implemented.
        /// Returns a Useer custom color.
        /// </summary>
        Color CustomColor { get; set; }
        /// <summary>
        /// Property need to be implemented.
        /// Returns a Default color 
        /// </summary>
        Color DefaultColor { get; set; }

        /// <summary>
        /// Property need to be implemented.
        /// Returns the status of UseCustomColor.
        /// </summary>
        bool UseCustomColor { get; set; }

        /// <summary>
        /// Property need to be implemented.
        /// Returns the display color.
        /// </summary>
        Color DisplayColor { get; }

        /// <summary>
        /// Event that should be raised, when 
        /// the display Color property is changed.
        /// </summary>
        event ColorChangedEventHandler DisplayColorChanged;
    }

    /// <summary>
    /// Event handler for Color Changed Event
    /// </summary>
    public delegate void ColorChangedEventHandler(IColorizable Source,
        Color NewColor);
}
