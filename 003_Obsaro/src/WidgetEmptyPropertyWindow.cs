/*
 * Gives an empty widget cell a single property grid entry that reads and writes the widget type of
 * the wrapped WidgetContainer.
 */
using System.ComponentModel;

namespace Obsaro
{
    /// <summary>
    /// Property-grid view of a cell with no widget: only the widget type can be chosen.
    /// </summary>
    public class WidgetEmptyPropertyWindow
    {
        WidgetContainer _WidgetContainer = null;

        public WidgetEmptyPropertyWindow(WidgetContainer Container)
        {
            _WidgetContainer = Container;
        }

        /// <summary>
        /// The leading space sorts this category ahead of the others, and the Editor attribute
        /// opens WidgetTypePropertyGridEditor's drop-down.
        /// </summary>
        [CategoryAttribute(" General Settings")]
        [DescriptionAttribute("Select the type of widget from the list")]
        [DisplayName("Annunciator Type")]
        [Editor(typeof(WidgetTypePropertyGridEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public WidgetContainer.eWidgetType AnnunciatorType
        {
            get
            {
                return _WidgetContainer == null ? WidgetContainer.eWidgetType.None : _WidgetContainer.WidgetModel;
            }
            set
            {
                _WidgetContainer.WidgetModel = value;
            }
        }
    }
}
