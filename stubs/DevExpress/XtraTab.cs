// Stand-in for DevExpress.XtraTab (DevExpress WinForms tab control): XtraTabControl is a
// TabControl whose TabPages list every page; a page with PageVisible = false is kept in the list
// but taken off the TabControl until it is shown again.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
    }

    /// <summary>A page of an XtraTabControl.</summary>
    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;
        /// <summary>
        /// pageEnabled is never read and no PageEnabled property exposes it, so every page stays
        /// selectable in this stub, whereas DevExpress's PageEnabled = false disables a page.
        /// </summary>
        private bool pageEnabled = true;

        public XtraTabPage() { }
        public XtraTabPage(string text) : base(text) { }

        internal XtraTabControl Owner { get; set; }

        /// <summary>The tab control the page belongs to.</summary>
        public XtraTabControl TabControl { get { return Owner; } }

        /// <summary>Whether the page's tab is shown.</summary>
        public bool PageVisible
        {
            get { return pageVisible; }
            set
            {
                if (pageVisible == value) return;
                pageVisible = value;
                if (Owner != null) Owner.SyncPages();
            }
        }

        /// <summary>
        /// Image is only stored here because TabPage draws no header image, whereas DevExpress
        /// shows a page's Image in its tab header.
        /// </summary>
        public Image Image { get; set; }
        public string Tooltip { get; set; }
        public PageAppearance Appearance { get; } = new PageAppearance();
        public DefaultBoolean ShowCloseButton { get; set; }
    }

    /// <summary>All pages of the control, shown or hidden.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly List<XtraTabPage> pages = new List<XtraTabPage>();
        private readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        public int Count { get { return pages.Count; } }
        public XtraTabPage this[int index] { get { return pages[index]; } }

        public XtraTabPage Add(string text)
        {
            var page = new XtraTabPage(text);
            Add(page);
            return page;
        }

        public void Add(XtraTabPage page) { Insert(pages.Count, page); }

        public void AddRange(XtraTabPage[] newPages)
        {
            foreach (var p in newPages) Add(p);
        }

        public void Insert(int index, XtraTabPage page)
        {
            if (pages.Contains(page)) pages.Remove(page);
            pages.Insert(Math.Max(0, Math.Min(index, pages.Count)), page);
            page.Owner = owner;
            owner.SyncPages();
        }

        public void Remove(XtraTabPage page)
        {
            if (!pages.Remove(page)) return;
            page.Owner = null;
            owner.SyncPages();
        }

        public void RemoveAt(int index) { Remove(pages[index]); }

        public void Clear()
        {
            foreach (var p in pages) p.Owner = null;
            pages.Clear();
            owner.SyncPages();
        }

        public bool Contains(XtraTabPage page) { return pages.Contains(page); }
        public int IndexOf(XtraTabPage page) { return pages.IndexOf(page); }

        internal void AddFromControls(XtraTabPage page)
        {
            if (pages.Contains(page)) return;
            pages.Add(page);
            page.Owner = owner;
        }

        public IEnumerator<XtraTabPage> GetEnumerator() { return pages.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return pages.GetEnumerator(); }
    }

    /// <summary>A tab control on TabControl.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private bool syncing;
        private XtraTabPage lastPage;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        public new XtraTabPageCollection TabPages { get; private set; }
        /// <summary>The control's inner padding (TabControl.Padding is the tab header padding).</summary>
        public new Padding Padding { get { return ((Control)this).Padding; } set { ((Control)this).Padding = value; } }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// BorderStyle and MultiLine are only stored. MultiLine never reaches TabControl.Multiline,
        /// so headers stay on one row here, whereas in DevExpress a true MultiLine wraps them into
        /// several rows.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        public DefaultBoolean MultiLine { get; set; }
        public object Images { get; set; }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        public XtraTabPage SelectedTabPage
        {
            get { return base.SelectedTab as XtraTabPage; }
            set { if (value != null && base.TabPages.Contains(value)) base.SelectedTab = value; }
        }

        /// <summary>Puts the visible pages on the TabControl, in the order of TabPages.</summary>
        internal void SyncPages()
        {
            if (syncing) return;
            syncing = true;
            try
            {
                var selected = base.SelectedTab;
                var shown = TabPages.Where(p => p.PageVisible).ToList();
                if (base.TabPages.Cast<TabPage>().SequenceEqual(shown)) return;
                SuspendLayout();
                for (int i = base.TabPages.Count - 1; i >= 0; i--)
                    if (!shown.Contains(base.TabPages[i])) base.TabPages.RemoveAt(i);
                for (int i = 0; i < shown.Count; i++)
                {
                    int at = base.TabPages.IndexOf(shown[i]);
                    if (at == i) continue;
                    if (at >= 0) base.TabPages.Remove(shown[i]);
                    base.TabPages.Insert(i, shown[i]);
                }
                ResumeLayout();
                if (selected != null && base.TabPages.Contains(selected)) base.SelectedTab = selected;
            }
            finally
            {
                syncing = false;
            }
            RaiseChanged();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var page = e.Control as XtraTabPage;
            if (page != null && !syncing) TabPages.AddFromControls(page);
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (syncing || SelectedPageChanging == null) return;
            var args = new TabPageChangingEventArgs(lastPage, e.TabPage as XtraTabPage);
            SelectedPageChanging(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!syncing) RaiseChanged();
        }

        private void RaiseChanged()
        {
            var page = SelectedTabPage;
            if (page == lastPage) return;
            var prev = lastPage;
            lastPage = page;
            if (SelectedPageChanged != null) SelectedPageChanged(this, new TabPageChangedEventArgs(prev, page));
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
        public bool Cancel { get; set; }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);
}
