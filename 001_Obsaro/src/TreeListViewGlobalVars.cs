/*
 * Internal shared fields: text and combo box nodes, their column indexes, a column count starting
 * at -1, and a height of 24.
 */
namespace Obsaro
{
    internal class TreeListViewGlobalVars
    {
        internal TreeListNode TextBxNode = null;
        internal TreeListNode ComboBxNode = null;
        internal int ComboBxColIndex = -1;
        internal int TextBxColIndex = -1;

        internal int iColumnCount = -1;
        internal int iVisibleNodeTotalHeight = 24;

    }

    
}
