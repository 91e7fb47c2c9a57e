/*
 * These classes carry a TreeListNode, a column index and related values for cell events in a tree
 * list. The first three expose public fields that can be reassigned after construction.
 * EndEditEvent and DropDownIndexChangeArg set private fields once in the constructor and expose
 * them only through getters.
 */
using System.Windows.Forms;

namespace Obsaro
{
    public class SelectIndexChangeArg
    {
        public TreeListNode Node;
        public int ColIndex;
        public string Value;
        public string OldValue;
        /// <summary>
        /// Arguments are new value first, then old value, the same order as DropDownIndexChangeArg
        /// and the reverse of EndEditEvent.
        /// </summary>
        public SelectIndexChangeArg(TreeListNode node, int ColIndex, string Value, string OldValue)
        {
            this.Node = node;
            this.ColIndex = ColIndex;
            this.Value = Value;
            this.OldValue = OldValue;
        }
    }

    public class CheckChangeEventArg
    {
        public TreeListNode Node;
        public int ColIndex;
        /// <summary>
        /// The check state is held as a string, not a bool.
        /// </summary>
        public string Checked;
        public CheckChangeEventArg(TreeListNode node, int ColIndex, string Checked)
        {
            this.Node = node;
            this.ColIndex = ColIndex;
            this.Checked = Checked;
        }
    }

    public class ButtonClickArg
    {
        public TreeListNode Node;
        public int ColIndex;
        public ButtonClickArg(TreeListNode node, int ColIndex)
        {
            this.Node = node;
            this.ColIndex = ColIndex;
        }
    }

    public class EndEditEvent
    {
        TreeListNode _Node;
        int _ColIndex;
        string _OldValue, _NewValue;


        /// <summary>
        /// Arguments are old value first, then new value.
        /// </summary>
        public EndEditEvent(TreeListNode node, int ColIndex, string OldValue, string NewValue)
        {
            _Node = node;
            _ColIndex = ColIndex;
            _OldValue = OldValue;
            _NewValue = NewValue;
        }
        public TreeListNode Node
        {
            get
            {
                return _Node;
            }
        }
        public int ColIndex
        {
            get
            {
                return _ColIndex;
            }
        }
        public string OldValue
        {
            get
            {
                return _OldValue;
            }
        }
        public string NewValue
        {
            get
            {
                return _NewValue;
            }
        }
    }

    public class DropDownIndexChangeArg
    {
        TreeListNode _Node;
        int _ColIndex;
        string _OldValue;
        string _NewValue;

        /// <summary>
        /// NewValue comes before OldValue in this constructor, unlike EndEditEvent. Swapping them
        /// at a call site would silently swap the two properties.
        /// </summary>
        public DropDownIndexChangeArg(TreeListNode node, int ColIndex, string NewValue, string OldValue)
        {
            _Node = node;
            _ColIndex = ColIndex;
            _OldValue = OldValue;
            _NewValue = NewValue;
        }
        public TreeListNode Node
        {
            get
            {
                return _Node;
            }
        }
        public int ColIndex
        {
            get
            {
                return _ColIndex;
            }
        }
        public string NewValue
        {
            get
            {
                return _NewValue;
            }
        }
        public string OldValue
        {
            get
            {
                return _OldValue;
            }
        }
    }
}
