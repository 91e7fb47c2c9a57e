/*
 * Pairs a TreeListNode with the TreeViewAction that caused an event, both stored in public fields.
 */
using System;
using System.Windows.Forms;

namespace Obsaro
{
    public class TreeListNodeEvent
    {
        public TreeListNode Node;
        public TreeViewAction Action;
        public TreeListNodeEvent(TreeListNode node,TreeViewAction action)
        {
            this.Action = action;
            this.Node = node;
        }
    }
    
}
