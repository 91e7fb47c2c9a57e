// Stand-in for the parts of Syncfusion.Windows.Forms.Tools.TabControlAdv and TabPageAdv (Syncfusion
// Essential Studio) that the main program uses besides those of TabControlAdv.cs: the cancellable
// SelectedIndexChanging notice, tabs that can be disabled or hidden, and the tab look types.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>The selected tab is about to change to NewSelectedIndex; Cancel keeps the old one.</summary>
    public class SelectedIndexChangingEventArgs : CancelEventArgs
    {
        public SelectedIndexChangingEventArgs(int newSelectedIndex) { NewSelectedIndex = newSelectedIndex; }
        public int NewSelectedIndex { get; private set; }
    }

    public delegate void SelectedIndexChangingEventHandler(object sender, SelectedIndexChangingEventArgs args);

    public partial class TabControlAdv
    {
        public event SelectedIndexChangingEventHandler SelectedIndexChanging;

        /// <summary>Room kept free beside the tab row.</summary>
        public int ReservedSpace { get; set; }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            TabPageAdv page = e.TabPage as TabPageAdv;
            if (e.Action == TabControlAction.Selecting && page != null && !page.TabEnabled)
            {
                e.Cancel = true;
                return;
            }
            if (e.Action == TabControlAction.Selecting && SelectedIndexChanging != null)
            {
                SelectedIndexChangingEventArgs args = new SelectedIndexChangingEventArgs(e.TabPageIndex);
                SelectedIndexChanging(this, args);
                e.Cancel = args.Cancel;
            }
            if (!e.Cancel) base.OnSelecting(e);
        }
    }

    public partial class TabPageAdv
    {
        private bool _tabEnabled = true, _tabVisible = true;
        private TabControl _hiddenFrom;
        private int _hiddenIndex;

        /// <summary>A disabled tab cannot be selected.</summary>
        public bool TabEnabled
        {
            get { return _tabEnabled; }
            set { _tabEnabled = value; if (Parent != null) Parent.Invalidate(); }
        }

        /// <summary>A hidden tab leaves the tab row and comes back at its old place.</summary>
        public bool TabVisible
        {
            get { return _tabVisible; }
            set
            {
                if (value == _tabVisible) return;
                _tabVisible = value;
                TabControl owner = Parent as TabControl;
                if (!value && owner != null)
                {
                    _hiddenFrom = owner;
                    _hiddenIndex = owner.TabPages.IndexOf(this);
                    owner.TabPages.Remove(this);
                }
                else if (value && _hiddenFrom != null)
                {
                    _hiddenFrom.TabPages.Insert(Math.Min(_hiddenIndex, _hiddenFrom.TabPages.Count), this);
                    _hiddenFrom = null;
                }
            }
        }
    }

    /// <summary>Tab look chosen by type; the stand-in paints plain tabs.</summary>
    public class TabRenderer2D
    {
    }

    /// <summary>A panel with a gradient background; the stand-in is a plain panel.</summary>
    public class GradientPanel : Panel
    {
    }
}
