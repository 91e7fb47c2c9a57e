using System.ComponentModel;
using System.Drawing;

namespace Obsaro
{
    /// <summary>
    /// Settings of one of a widget's three text boxes: the data item whose value it shows, the
    /// font of the text and whether the box is shown.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DisplayVal
    {
        private SelectedItem _DataItem = new SelectedItem();
        private Font _TextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
        private bool _Show = true;

        [Description("Data item whose value the text box shows")]
        public SelectedItem DataItem
        {
            get { return _DataItem; }
            set { _DataItem = value; }
        }

        [Description("Font of the text box")]
        public Font TextFont
        {
            get { return _TextFont; }
            set { _TextFont = value; }
        }

        [Description("Show the text box")]
        public bool Show
        {
            get { return _Show; }
            set { _Show = value; }
        }

        public override string ToString()
        {
            return "";
        }
    }
}
