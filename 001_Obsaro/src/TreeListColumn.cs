/*
 * Describes the columns of a tree-list control. TreeListColumn carries per-column display settings
 * (type, font, colours, alignment, width, visibility, sort state, drop-down values) plus a
 * position index and a header rectangle. TreeListColumns belongs to one TreelistVew. It names and
 * places each column as it is added, laying header rectangles left to right from an x offset of 2,
 * and writes the column count back into the control's shared variables. ReSizeColumnClientRect
 * recomputes the rectangles after widths change. RuleConverter is a property-grid string converter
 * that declares an exclusive standard-value list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro
{
    public class TreeListColumn
    {
        public enum SortOrder { None = 0, Ascending, Descending };
        public enum TreeListColumnType
        {
            CheckBox = 0,
            ComboBox,
            TextBox,
            Static,
            Button,
            NumericTextBox
        };
        
        /// <summary>
        /// New columns default to Static unless ColumnType is set.
        /// </summary>
        TreeListColumnType _ColumnType = TreeListColumnType.Static;
        System.Drawing.Font _Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        System.Drawing.Color _ForeColor = System.Drawing.Color.Black;
        System.Drawing.Color _BackColor = System.Drawing.Color.White;
        string _HeaderText = "";
        int _Width = 100;
        string _Name = "";
        string _sDefaultText = "";

        internal float _iFillMaxWidthToCellText = 20;
        internal float _iFillMinWidthToCellText = 20;
        System.Windows.Forms.HorizontalAlignment _HeaderHAlign = System.Windows.Forms.HorizontalAlignment.Center;
        System.Windows.Forms.HorizontalAlignment _ColumnValueHAlign = System.Windows.Forms.HorizontalAlignment.Center;
        bool _ColVisible = true;

        public TreeListColumnType ColumnType { get { return _ColumnType; } set { _ColumnType = value; } }
        public TreeListColumn.SortOrder SortingOrder { get { return m_SortOrder; } set { m_SortOrder = value; } }
        public bool EnableSorting { get { return m_EnableSorting; } set { m_EnableSorting = value; } }
        public System.Windows.Forms.HorizontalAlignment TextHAlign { get { return _ColumnValueHAlign; } set { _ColumnValueHAlign = value; } }
        public System.Windows.Forms.HorizontalAlignment HeaderHAlign { get { return _HeaderHAlign; } set { _HeaderHAlign = value; } }
        public string DefaultText { get { return _sDefaultText; } set { _sDefaultText = value; } }
        public int Width { get { return _Width; } set { _Width = value; } }
        public System.Drawing.Font Font { get { return _Font; } set { _Font = value; } }
        public System.Drawing.Color ForeColor { get { return _ForeColor; } set { _ForeColor = value; } }
        public System.Drawing.Color BackColor { get { return _BackColor; } set { _BackColor = value; } }
        public string HeaderText { get { return _HeaderText; } set { _HeaderText = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public bool ColVisible { get { return _ColVisible; } set { _ColVisible = value; } }
        /// <summary>
        /// Header rectangle, written by TreeListColumns.Add and ReSizeColumnClientRect: y is fixed
        /// at 2, height at 22, and width copies Width at the time of the call.
        /// </summary>
        System.Drawing.Rectangle _ClientRect = new System.Drawing.Rectangle();
        internal void SetClientRectangle(System.Drawing.Rectangle Rect) { _ClientRect = Rect; }
        public System.Drawing.Rectangle ClientRect { get { return _ClientRect; } }
        string[] _DropDownValues;
        public string[] DropDownValues { get { return _DropDownValues; } set { _DropDownValues = value; } }

        public TreeListColumn()
        {
        }
        /// <summary>
        /// Name stays "", so TreeListColumns.Add will rename this column "NodeColumn".
        /// </summary>
        public TreeListColumn(string Header)
        {
            this.HeaderText = Header;
        }
        public TreeListColumn(string Name, string Header)
        {
            this._HeaderText = Header;
            this.Name = Name;
        }

        /// <summary>
        /// Stays -1 until the collection, or a caller of SetColIndex, assigns a position.
        /// </summary>
        int _iColIndex = -1;

        public int ColIndex { get { return _iColIndex; } }
        public void SetColIndex(int Index) { _iColIndex = Index; }

        bool m_EnableSorting = false;
        TreeListColumn.SortOrder m_SortOrder = TreeListColumn.SortOrder.None;        
    }
    public class TreeListColumns : System.Collections.CollectionBase
    {
        /// <summary>
        /// X coordinate where the first column's rectangle starts. Each later column starts at this
        /// value plus the widths of all columns before it.
        /// </summary>
        public const int _iNEXTCOLLEFT = 2;
        TreelistVew TreeParentCtrl;
        public TreeListColumns(TreelistVew TreeParentCtrl)
        {
            this.TreeParentCtrl = TreeParentCtrl;
        }

        //gets all columns width, hidden column width will also include
        public int TotalColumnWidth
        {
            get
            {
                int total = 0;
                foreach (TreeListColumn col in List)
                    total += col.Width;
                return total;
            }
        }

        //gets visible columns width only
        public int TotalVisibleColumnWidth
        {
            // Unlike TotalColumnWidth, skips columns whose ColVisible is false.
            get
            {
                int total = 0;
                foreach (TreeListColumn col in List)
                {
                    if (col.ColVisible)
                        total += col.Width;
                }
                return total;
            }
        }

        /// <summary>
        /// Guards both ends of the range, so any bad index yields null rather than an exception.
        /// </summary>
        public TreeListColumn this[int Index]
        {
            get
            {
                if (Index >= 0 && Count > Index)
                    return (List[Index] as TreeListColumn);
                else
                    return null;
            }
        }
        /// <summary>
        /// Linear search that returns the first column whose Name matches exactly (ordinal,
        /// case-sensitive), or null when none does.
        /// </summary>
        public TreeListColumn this[string Name]
        {
            get
            {
                for (int i = 0; i < List.Count; i++)
                {
                    if ((List[i] as TreeListColumn).Name == Name)
                        return (List[i] as TreeListColumn);
                }
                return null;
            }
        }
        
        /// <summary>
        /// Fixes the name, then places the column after all existing ones. An empty name always
        /// becomes "NodeColumn" without the duplicate scan. A name already in use becomes "Column"
        /// plus the new count, so adding a third column named like an existing one gives "Column3".
        /// </summary>
        public void Add(TreeListColumn item)
        {
            int Left = TreeListColumns._iNEXTCOLLEFT;
            //if new tree list column name is empty, assign "NodeColumn"
            if (item.Name.Length == 0)
                item.Name = "NodeColumn";
            else
            {
                //if another listcol is already using the same text, then assign a custom name
                for (int i = 0; i < List.Count; i++)
                {
                    if ((List[i] as TreeListColumn).Name == item.Name)
                    {
                        item.Name = "Column" + (List.Count + 1).ToString();
                    }
                }
            }


            // Sums every held column, hidden or not. Example: widths 150 and 100 give Left = 2 +
            // 150 + 100 = 252, so the new column's rectangle starts at x 252.
            for (int i = 0; i < List.Count; i++)
                Left += (List[i] as TreeListColumn).Width;
            // Count before the insert equals the new item's zero-based position, e.g. 2 for a
            // third column.
            item.SetColIndex(List.Count);
            item.SetClientRectangle(new System.Drawing.Rectangle(Left, 2, item.Width, 22));
            List.Add(item);
            // Runs after List.Add so the control's shared count includes the new column.
            TreeParentCtrl._GlobalVars.iColumnCount = List.Count;
        }
        /// <summary>
        /// Needed after any Width change, because Add computes a rectangle only once. Hidden
        /// columns still take their width in this layout.
        /// </summary>
        public void ReSizeColumnClientRect()
        {
            int Left = TreeListColumns._iNEXTCOLLEFT;
            for (int i = 0; i < List.Count; i++)
            {
                TreeListColumn col = (List[i] as TreeListColumn);
                col.SetClientRectangle(new System.Drawing.Rectangle(Left, 2, col.Width, 22));
                Left += col.Width;
            }
        }
        public bool Contains(TreeListColumn item) { return false; }
        public void CopyTo(TreeListColumn[] array, int arrayIndex) { }
        public bool IsReadOnly { get { return false; } }
        public bool Remove(TreeListColumn item) { return false; }
    }

    public class RuleConverter : System.ComponentModel.StringConverter
    {
        /// <summary>
        /// Tells the property grid to offer a list of values for this property.
        /// </summary>
        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context) { return true; }
        /// <summary>
        /// Exclusive means the grid offers a drop-down list only and does not accept free text.
        /// </summary>
        public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context) { return true; }
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
        {
            System.Collections.ICollection values = null;
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(values);
        }
    }

    
}
