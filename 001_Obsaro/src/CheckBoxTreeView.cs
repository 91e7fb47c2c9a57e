/*
 * Shows or hides the check box of a single TreeView node by sending the native tree-view control a
 * TVM_SETITEM message that rewrites only that node's state image bits. Both methods fill a TVITEM
 * for the node's handle and pass it by reference to SendMessage on the tree's handle, so the
 * change needs no rebuild of the tree.
 */
using System;



using System.Runtime.InteropServices;

using System.Windows.Forms;


namespace Obsaro
{
    public class CheckBoxTreeView
    {
        #region constants







        const int TVM_SETITEM = TV_FIRST + 63; //Sets the attributes of a tree-view item.




        /// <summary>
        /// Tells the control to read only the state and stateMask fields of the TVITEM, leaving
        /// text, images and children untouched.
        /// </summary>
        const int TVIF_STATE = 0x8;




        /// <summary>
        /// Bits 12 to 15 of an item's state hold its state image index; 0 means no state image, so
        /// no check box is drawn.
        /// </summary>
        const int TVIS_STATEIMAGEMASK = 0xF000;




        const int TV_FIRST = 0x1100;




        #endregion constants













        [DllImport("user32.dll", CharSet = CharSet.Auto)]




        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg,




                                                IntPtr wParam, ref TVITEM lParam);




        #region Structures










        #region TVITEM




        /// <summary>
        /// Sequential layout mirrors the native TVITEM so the control finds each field at the
        /// offset it expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]




        private struct TVITEM




        {




            public int mask;




            public IntPtr hItem;




            public int state;

            public int stateMask;




            [MarshalAs(UnmanagedType.LPTStr)]




            public String lpszText;




            public int cchTextMax;




            public int iImage;




            public int iSelectedImage;




            public int cChildren;




            public IntPtr lParam;




        }




        #endregion TVITEM













        #endregion Structures




        private void HideCheckBox(TreeView tvw, TreeNode node)




        {




            TVITEM tvi = new TVITEM();




            tvi.hItem = node.Handle;




            tvi.mask = TVIF_STATE;




            tvi.stateMask = TVIS_STATEIMAGEMASK;




            // Index 0 in the state image bits removes the check box for this node only.
            tvi.state = 0;




            SendMessage(tvw.Handle, TVM_SETITEM, IntPtr.Zero, ref tvi);




        }













        public void ShowCheckBox(TreeView tvw, TreeNode node)
        {




            TVITEM tvi = new TVITEM();




            tvi.hItem = node.Handle;




            tvi.mask = TVIF_STATE;




            tvi.stateMask = TVIS_STATEIMAGEMASK;




            // Index 2 draws the checked box and 1 the unchecked one, so Checked true gives 2 << 12
            // = 0x2000 and false gives 0x1000, confined by the mask to the state image bits.
            tvi.state = (node.Checked ? 2 : 1) << 12;




            SendMessage(tvw.Handle, TVM_SETITEM, IntPtr.Zero, ref tvi);




        }













    }

}
