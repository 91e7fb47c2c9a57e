/*
 * Pairs a DA with a row index, a column index and a type code. All four are fixed by the only
 * constructor and exposed through read-only properties, so a change of position or type needs a
 * new instance.
 */
using System;

namespace Obsaro
{
    [Serializable()]
    public class WidgetDataItem
    {
        private DA _DA;
        private int _RowIndex;
        private int _ColIndex;
        private int _Type;

        public WidgetDataItem(DA _da, int RowIndex, int ColIndex, int iType)
        {
            _DA = _da;
            _RowIndex = RowIndex;
            _ColIndex = ColIndex;
            _Type = iType;
        }
        public DA Dataitem
        {
            get { return _DA; }
        }
        public int RowIndex
        {
            get { return _RowIndex; }
        }
        public int ColIndex
        {
            get { return _ColIndex; }
        }
        public int TypeIndex
        {
            get { return _Type; }
        }
    }
}
