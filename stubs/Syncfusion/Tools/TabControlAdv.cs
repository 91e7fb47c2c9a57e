// Stand-in for Syncfusion.Windows.Forms.Tools.TabControlAdv, TabPageAdv and TabPageAdvCollection
// (Syncfusion Essential Studio): a WinForms TabControl whose pages are TabPageAdv, with the
// style properties the designer sets kept as plain values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class TabControlAdv : TabControl, ISupportInitialize
    {
        private readonly TabPageAdvCollection _pages;

        public TabControlAdv()
        {
            _pages = new TabPageAdvCollection(this);
        }

        public new TabPageAdvCollection TabPages { get { return _pages; } }

        public new TabPageAdv SelectedTab
        {
            get { return base.SelectedTab as TabPageAdv; }
            set { base.SelectedTab = value; }
        }

        public Color ActiveTabColor { get; set; }
        public Font ActiveTabFont { get; set; }
        public Color InactiveTabColor { get; set; }
        public Color TabPanelBackColor { get; set; }
        public Color FixedSingleBorderColor { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public bool FocusOnTabClick { get; set; }
        public Office2007Theme Office2007ColorScheme { get; set; }
        public Type TabStyle { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public partial class TabPageAdv : TabPage
    {
        public TabPageAdv() { }
        public TabPageAdv(string text) : base(text) { }

        public Font TabFont { get; set; }
        public bool ThemesEnabled { get; set; }
    }

    public class TabPageAdvCollection : IEnumerable
    {
        private readonly TabControlAdv _owner;

        public TabPageAdvCollection(TabControlAdv owner) { _owner = owner; }

        private TabControl.TabPageCollection Pages { get { return ((TabControl)_owner).TabPages; } }

        public int Count { get { return Pages.Count; } }
        public TabPageAdv this[int index] { get { return Pages[index] as TabPageAdv; } }
        public void Add(TabPageAdv page) { Pages.Add(page); }
        public void RemoveAt(int index) { Pages.RemoveAt(index); }
        public IEnumerator GetEnumerator() { return Pages.GetEnumerator(); }
    }

    /// <summary>Tab look chosen by type in the designer; the stand-in paints plain tabs.</summary>
    public class OneNoteStyleRenderer
    {
    }
}
