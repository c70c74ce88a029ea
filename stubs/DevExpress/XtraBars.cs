// Stand-in for DevExpress.XtraBars (DevExpress WinForms bars, ribbon and docking): bar items
// become ToolStrip items (buttons, labels, check buttons, menus) on the ToolStrip of each bar,
// ribbon page group, status bar or popup menu that links them, and raise ItemClick when clicked.
// A ribbon is a TabControl with a page per ribbon page. A docking panel is a Panel that carries a
// caption; the dock manager lists the panels docked in a window.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking
{
    public class DockPanelOptions
    {
        public DockPanelOptions()
        {
            ShowCloseButton = true;
        }

        /// <summary>
        /// Only stored: this panel draws no close button, whereas a DevExpress dock panel shows or
        /// hides its close button by this option.
        /// </summary>
        public bool ShowCloseButton { get; set; }
    }

    public class DockPanel : Panel
    {
        public DockPanel()
        {
            Options = new DockPanelOptions();
        }

        public DockPanelOptions Options { get; private set; }
    }

    public class DockManager
    {
        public DockManager()
        {
            Panels = new List<DockPanel>();
        }

        /// <summary>
        /// Stays empty unless the program adds to it, whereas DevExpress's dock manager lists the
        /// panels it creates and docks.
        /// </summary>
        public List<DockPanel> Panels { get; private set; }
    }
}

namespace DevExpress.XtraBars
{
    public enum BarCanDockStyle { None = 0, Floating = 1, Top = 2, Left = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemLinkAlignment { Default, Left, Right, Near = Left, Far = Right }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

    public class BarItemImageOptions
    {
        private readonly BarItem owner;
        internal BarItemImageOptions(BarItem owner) { this.owner = owner; }
        public Image Image { get { return owner.Glyph; } set { owner.Glyph = value; } }
        public Image LargeImage { get { return owner.LargeGlyph; } set { owner.LargeGlyph = value; } }
        /// <summary>
        /// Both indices are only stored and pick no image here, unlike DevExpress, which takes the
        /// image from the manager's image collections.
        /// </summary>
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
    }

    /// <summary>
    /// An item of bars, menus and ribbons. Each place that links it gets a ToolStrip item made by
    /// CreateToolStripItem; changes of caption, image, enabled state and visibility are shown on all of them.
    /// </summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> shown = new List<ToolStripItem>();
        private string caption;
        private bool enabled = true;
        private BarItemVisibility visibility;
        private Image glyph;
        private Image largeGlyph;

        public BarItem()
        {
            ImageOptions = new BarItemImageOptions(this);
            Appearance = new AppearanceObject();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Hint { get; set; }
        public string Description { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarManager Manager { get; set; }
        public BarItemImageOptions ImageOptions { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        /// <summary>
        /// Like the image options' indices, these choose no image here, since the manager's Images
        /// and LargeImages are never read; only Glyph and LargeGlyph show.
        /// </summary>
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        /// <summary>
        /// Only stored: every item in a group gets a ToolStrip button of the same size, whereas
        /// DevExpress's ribbon shows large and small items differently by this style.
        /// </summary>
        public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; }
        public int Width { get; set; }

        public event ItemClickEventHandler ItemClick;

        public string Caption { get { return caption; } set { caption = value; Refresh(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Refresh(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Refresh(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; Refresh(); } }
        public Image LargeGlyph { get { return largeGlyph; } set { largeGlyph = value; Refresh(); } }

        /// <summary>Raises ItemClick, as a click on the item does.</summary>
        public void PerformClick() { OnClick(null); }

        protected virtual void OnClick(BarItemLink link)
        {
            var e = new ItemClickEventArgs(this, link);
            if (ItemClick != null) ItemClick(this, e);
            if (Manager != null) Manager.RaiseItemClick(e);
        }

        internal ToolStripItem Show(BarItemLink link, bool inMenu)
        {
            var item = CreateToolStripItem(link, inMenu);
            item.Tag = link;
            shown.Add(item);
            item.Disposed += (s, e) => shown.Remove((ToolStripItem)s);
            Update(item);
            return item;
        }

        protected virtual ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += (s, e) => OnClick(link);
            return item;
        }

        protected void Refresh()
        {
            foreach (var item in shown.ToList()) Update(item);
        }

        protected virtual void Update(ToolStripItem item)
        {
            item.Text = caption;
            item.ToolTipText = Hint;
            item.Enabled = enabled;
            item.Visible = visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;
            item.Image = glyph ?? largeGlyph;
            // The program's images are blank placeholders here, so an item shows its caption beside
            // its image whatever its paint style (an image alone would leave the button unseen).
            item.DisplayStyle = item.Image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            item.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
        }
    }

    public class BarButtonItem : BarItem
    {
        private bool down;

        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Manager = manager; Caption = caption; if (manager != null) manager.Items.Add(this); }
        public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption) { ImageIndex = imageIndex; }

        /// <summary>
        /// No style opens a drop-down here, unlike DevExpress; the two check styles only make a
        /// click toggle or set Down.
        /// </summary>
        public BarButtonStyle ButtonStyle { get; set; }
        public bool AllowAllUp { get; set; }
        public int GroupIndex { get; set; }

        public bool Down { get { return down; } set { down = value; Refresh(); } }

        protected override void OnClick(BarItemLink link)
        {
            // With a nonzero GroupIndex and AllowAllUp false, a click only sets Down on this
            // button; the other buttons of the group stay down here, whereas DevExpress raises
            // them so that one button of the group is down.
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Down = AllowAllUp || GroupIndex == 0 ? !down : true;
            base.OnClick(link);
        }

        protected override void Update(ToolStripItem item)
        {
            base.Update(item);
            var b = item as ToolStripButton;
            if (b != null) b.Checked = down;
            var m = item as ToolStripMenuItem;
            if (m != null) m.Checked = down;
        }
    }

    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// TextAlignment and AutoSize are only stored: the label neither aligns its text by them
        /// nor, with Spring, stretches to fill the bar as DevExpress's static item does.
        /// </summary>
        public StringAlignment TextAlignment { get; set; }
        public BarStaticItemSize AutoSize { get; set; }

        protected override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            var label = new ToolStripLabel();
            label.Click += (s, e) => OnClick(link);
            return label;
        }
    }

    public enum BarStaticItemSize { None, Content, Spring }

    /// <summary>An item with a checked state; CheckedChanged when it changes.</summary>
    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Refresh();
                if (CheckedChanged != null) CheckedChanged(this, new ItemClickEventArgs(this, null));
            }
        }

        protected override void OnClick(BarItemLink link)
        {
            Checked = !isChecked;
            base.OnClick(link);
        }

        protected override void Update(ToolStripItem item)
        {
            base.Update(item);
            var b = item as ToolStripButton;
            if (b != null) b.Checked = isChecked;
            var m = item as ToolStripMenuItem;
            if (m != null) m.Checked = isChecked;
        }
    }

    /// <summary>
    /// Shown as a checked button or menu item, not drawn as a switch as in DevExpress.
    /// </summary>
    public class BarToggleSwitchItem : BarCheckItem
    {
    }

    /// <summary>A link of an item in a bar or menu.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; Visible = true; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; }
        public string Caption { get { return Item.Caption; } }
        public object Data { get; set; }
    }

    /// <summary>The items a bar, group or menu links; Changed when the list changes.</summary>
    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();

        public event EventHandler Changed;

        public int Count { get { return links.Count; } }
        public BarItemLink this[int index] { get { return links[index]; } }

        public BarItemLink Add(BarItem item) { return Add(item, false); }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, beginGroup);
            links.Add(link);
            OnChanged();
            return link;
        }

        public BarItemLink Insert(int index, BarItem item)
        {
            var link = new BarItemLink(item, false);
            links.Insert(index, link);
            OnChanged();
            return link;
        }

        public void AddRange(BarItem[] items) { foreach (var i in items) links.Add(new BarItemLink(i, false)); OnChanged(); }
        public void Remove(BarItemLink link) { links.Remove(link); OnChanged(); }
        public void Remove(BarItem item) { links.RemoveAll(l => l.Item == item); OnChanged(); }
        public void Clear() { links.Clear(); OnChanged(); }
        public bool Contains(BarItem item) { return links.Any(l => l.Item == item); }

        internal void AddInfo(LinkPersistInfo info) { links.Add(new BarItemLink(info.Item, info.BeginGroup)); }
        internal void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        /// <summary>ToolStrip items for the links, with separators where a group begins.</summary>
        internal ToolStripItem[] CreateItems(bool inMenu)
        {
            var result = new List<ToolStripItem>();
            foreach (var link in links)
            {
                if (!link.Visible || link.Item == null) continue;
                if (link.BeginGroup && result.Count > 0) result.Add(new ToolStripSeparator());
                result.Add(link.Item.Show(link, inMenu));
            }
            return result.ToArray();
        }

        /// <summary>Shows the links on a ToolStrip now and whenever they change.</summary>
        internal void ShowOn(ToolStrip strip, bool inMenu)
        {
            EventHandler fill = (s, e) =>
            {
                foreach (var old in strip.Items.Cast<ToolStripItem>().ToList()) old.Dispose();
                strip.Items.Clear();
                strip.Items.AddRange(CreateItems(inMenu));
            };
            Changed += fill;
            fill(this, EventArgs.Empty);
        }

        public IEnumerator<BarItemLink> GetEnumerator() { return links.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return links.GetEnumerator(); }
    }

    /// <summary>An item and whether a group begins with it (as the designer stores links).</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
    }

    public class LinksInfo
    {
        private readonly BarItemLinkCollection links;
        internal LinksInfo(BarItemLinkCollection links) { this.links = links; }
        public void AddRange(LinkPersistInfo[] infos) { foreach (var i in infos) links.AddInfo(i); links.OnChanged(); }
    }

    public class BarItems : List<BarItem>
    {
        public void AddRange(BarItem[] items) { base.AddRange(items); }
    }

    public class BarOptions
    {
        public bool UseWholeRow { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool MultiLine { get; set; }
    }

    /// <summary>A tool bar: a ToolStrip of the items it links, docked where DockStyle says.</summary>
    public class Bar
    {
        public Bar() { ItemLinks = new BarItemLinkCollection(); }
        public Bar(BarManager manager, string name) : this() { BarName = name; Text = name; Manager = manager; if (manager != null) manager.Bars.Add(this); }

        public string BarName { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// DockCol and DockRow are only stored: bars that share an edge are ordered by the order in
        /// which EndInit adds them, not by these numbers as in DevExpress.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        /// <summary>
        /// CanDockStyle and OptionsBar change nothing here: a strip cannot be dragged to another
        /// edge, and UseWholeRow and MultiLine neither stretch nor wrap it as DevExpress does.
        /// </summary>
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get { return new LinksInfo(ItemLinks); } }
        public BarManager Manager { get; internal set; }
        /// <summary>
        /// Read only when the strip is made; setting it later neither hides nor shows the bar,
        /// unlike DevExpress.
        /// </summary>
        public bool Visible { get; set; } = true;
        public ToolStrip ToolStrip { get; private set; }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { ItemLinks.AddRange(items); }

        internal ToolStrip CreateStrip(bool isMainMenu, bool isStatusBar)
        {
            if (ToolStrip != null) return ToolStrip;
            ToolStrip = isMainMenu ? new MenuStrip() : isStatusBar ? new StatusStrip() : new ToolStrip();
            ToolStrip.Text = Text;
            ToolStrip.Visible = Visible;
            // Standalone and None both give a strip at the top here, whereas DevExpress puts a
            // Standalone bar in a standalone dock control.
            ToolStrip.Dock = DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : DockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left : DockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right : System.Windows.Forms.DockStyle.Top;
            ItemLinks.ShowOn(ToolStrip, isMainMenu);
            return ToolStrip;
        }
    }

    public class Bars : List<Bar>
    {
        private readonly BarManager manager;
        internal Bars(BarManager manager) { this.manager = manager; }
        public new void Add(Bar bar) { bar.Manager = manager; base.Add(bar); }
        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
        public Bar this[string name] { get { return this.FirstOrDefault(b => b.BarName == name); } }
    }

    /// <summary>A docking area of a form for bars.</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl() { AutoSize = true; AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink; }
        public BarManager Manager { get; set; }
    }

    public class BarDockControls : List<BarDockControl>
    {
    }

    /// <summary>
    /// Holds the bars and items of a form. When initialised it puts each bar's ToolStrip on the
    /// dock control (or the form edge) its DockStyle names.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private Control form;

        public BarManager() { Bars = new Bars(this); }
        public BarManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public Bars Bars { get; private set; }
        public BarItems Items { get; } = new BarItems();
        public BarDockControls DockControls { get; } = new BarDockControls();
        public int MaxItemId { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        /// <summary>
        /// Only stored, like each bar's AllowQuickCustomization: no bar gets DevExpress's quick
        /// customization button.
        /// </summary>
        public bool AllowQuickCustomization { get; set; } = true;
        public DevExpress.XtraBars.Docking.DockManager DockManager { get; set; }
        public object Controller { get; set; }

        public event ItemClickEventHandler ItemClick;

        public Control Form
        {
            get { return form; }
            set { form = value; }
        }

        internal void RaiseItemClick(ItemClickEventArgs e) { if (ItemClick != null) ItemClick(this, e); }

        public void BeginInit() { }

        public void EndInit()
        {
            if (form == null) return;
            foreach (var bar in Bars)
            {
                if (bar.ToolStrip != null) continue;
                var strip = bar.CreateStrip(bar == MainMenu, bar == StatusBar);
                var dock = DockControls.FirstOrDefault(d => d.Dock == strip.Dock);
                if (dock != null) dock.Controls.Add(strip);
                else
                {
                    form.Controls.Add(strip);
                    if (strip.Dock == DockStyle.Top) strip.SendToBack();
                }
                if (bar == MainMenu && form is Form && strip is MenuStrip) ((Form)form).MainMenuStrip = (MenuStrip)strip;
            }
        }

        /// <summary>
        /// BeginUpdate holds nothing back, and EndUpdate only makes strips for bars that have none
        /// yet, unlike DevExpress, where the pair defers updates of the bars until the end.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { EndInit(); }
        public void ForceInitialize() { EndInit(); }
    }

    /// <summary>A popup menu of bar items; shown as a ContextMenuStrip.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu() { ItemLinks = new BarItemLinkCollection(); }
        public PopupMenu(IContainer container) : this() { if (container != null) container.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }

        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public LinksInfo LinksPersistInfo { get { return new LinksInfo(ItemLinks); } }
        public bool Visible { get { return current != null && current.Visible; } }

        public event EventHandler Popup;
        public event EventHandler CloseUp;
        public event CancelEventHandler BeforePopup;

        private ContextMenuStrip current;

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { ItemLinks.AddRange(items); }

        internal ContextMenuStrip CreateMenu()
        {
            var menu = new ContextMenuStrip();
            menu.Opening += (s, e) =>
            {
                menu.Items.Clear();
                menu.Items.AddRange(ItemLinks.CreateItems(true));
                if (BeforePopup != null) BeforePopup(this, e);
            };
            menu.Opened += (s, e) => { if (Popup != null) Popup(this, e); };
            menu.Closed += (s, e) => { if (CloseUp != null) CloseUp(this, e); };
            menu.Items.Add(new ToolStripMenuItem());
            return menu;
        }

        /// <summary>Shows the menu at a point of the screen.</summary>
        public void ShowPopup(Point screenPoint)
        {
            HidePopup();
            current = CreateMenu();
            current.Show(screenPoint);
        }

        /// <summary>
        /// The manager argument is ignored here, whereas DevExpress shows the menu through that
        /// manager.
        /// </summary>
        public void ShowPopup(BarManager manager, Point screenPoint) { ShowPopup(screenPoint); }

        public void HidePopup()
        {
            if (current != null) current.Close();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, Office2019, OfficeUniversal, TabletOffice }

    /// <summary>A group of items on a ribbon page: a ToolStrip of its links under its caption.</summary>
    public class RibbonPageGroup : Component
    {
        public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(); }
        public RibbonPageGroup(string text) : this() { Text = text; }

        private string text;
        private GroupBox shownBox;

        public string Name { get; set; }
        /// <summary>The caption, shown at once (also when set after the links change).</summary>
        public string Text { get { return text; } set { text = value; if (shownBox != null) shownBox.Text = value; } }
        public object Tag { get; set; }
        /// <summary>
        /// Read only when the page builds its group controls, which it does on any change of its
        /// Groups; changing it between those times neither hides nor shows the group, unlike
        /// DevExpress.
        /// </summary>
        public bool Visible { get; set; } = true;
        /// <summary>
        /// ShowCaptionButton and Glyph are only stored: the group box shows no caption button and
        /// no image, as DevExpress's groups can.
        /// </summary>
        public bool ShowCaptionButton { get; set; } = true;
        public Image Glyph { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public RibbonPage Page { get; internal set; }


        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }

        internal Control CreateControl()
        {
            var box = new GroupBox { Text = Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Visible = Visible, Padding = new Padding(2) };
            shownBox = box;
            var strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.None, Location = new Point(2, 15), AutoSize = true, ImageScalingSize = new Size(32, 32) };
            ItemLinks.ShowOn(strip, false);
            box.Controls.Add(strip);
            // Links set later (a node's menu elements) grow the group and move the groups after it.
            // The strip is laid out wide first: the items that did not fit its old width were put
            // in its overflow, and its preferred size would leave them there.
            ItemLinks.Changed += (s, e) =>
            {
                strip.Width = short.MaxValue;
                strip.PerformLayout();
                strip.Size = strip.GetPreferredSize(Size.Empty);
                box.Text = Text;
                box.PerformLayout();
                if (box.Parent != null) box.Parent.PerformLayout();
                if (Page != null && Page.Ribbon != null) Page.Ribbon.FitHeight();
            };
            return box;
        }
    }

    public class RibbonPageGroupCollection : List<RibbonPageGroup>
    {
        private readonly RibbonPage page;
        internal RibbonPageGroupCollection(RibbonPage page) { this.page = page; }
        public new void Add(RibbonPageGroup group) { base.Add(group); page.GroupsChanged(); }
        public void AddRange(RibbonPageGroup[] groups) { base.AddRange(groups); page.GroupsChanged(); }
        public new void Remove(RibbonPageGroup group) { base.Remove(group); page.GroupsChanged(); }
    }

    /// <summary>A page of a ribbon: a tab page that shows its groups side by side.</summary>
    public class RibbonPage : TabPage
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };

        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); Controls.Add(panel); }
        public RibbonPage(string text) : this() { Text = text; }

        public RibbonPageGroupCollection Groups { get; private set; }
        public RibbonControl Ribbon { get; internal set; }

        internal void GroupsChanged()
        {
            panel.Controls.Clear();
            foreach (var g in Groups)
            {
                g.Page = this;
                panel.Controls.Add(g.CreateControl());
            }
            if (Ribbon != null) Ribbon.FitHeight();
        }

        /// <summary>The height the page needs: its tallest group that shows items, and a scroll bar for groups wider than the page.</summary>
        internal int GroupsHeight
        {
            get
            {
                int height = 0;
                foreach (Control c in panel.Controls)
                    if (c.Controls.OfType<ToolStrip>().Any(strip => strip.Items.Count > 0))
                        height = Math.Max(height, c.GetPreferredSize(Size.Empty).Height + c.Margin.Vertical);
                return height == 0 ? 0 : height + panel.Padding.Vertical + SystemInformation.HorizontalScrollBarHeight;
            }
        }
    }

    public class RibbonPageCollection : List<RibbonPage>
    {
        private readonly RibbonControl ribbon;
        internal RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
        public new void Add(RibbonPage page) { base.Add(page); ribbon.PagesChanged(); }
        public void AddRange(RibbonPage[] pages) { base.AddRange(pages); ribbon.PagesChanged(); }
        public new void Remove(RibbonPage page) { base.Remove(page); ribbon.PagesChanged(); }
        public new void Insert(int index, RibbonPage page) { base.Insert(index, page); ribbon.PagesChanged(); }
        public RibbonPage this[string text] { get { return this.FirstOrDefault(p => p.Text == text); } }
    }

    /// <summary>The quick access toolbar of a ribbon.</summary>
    public class RibbonQuickAccessToolbar
    {
        public RibbonQuickAccessToolbar() { ItemLinks = new BarItemLinkCollection(); }
        public BarItemLinkCollection ItemLinks { get; private set; }
        /// <summary>
        /// Only stored, like the ribbon's ShowToolbarCustomizeItem: the toolbar strip gets no
        /// customize drop-down as in DevExpress.
        /// </summary>
        public bool ShowCustomizeItem { get; set; } = true;
    }

    /// <summary>
    /// A ribbon: the quick access toolbar over a TabControl with a tab per page. Items linked by the
    /// groups raise ItemClick.
    /// </summary>
    public class RibbonControl : UserControl, ISupportInitialize
    {
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly ToolStrip toolbarStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        private RibbonQuickAccessToolbarLocation toolbarLocation;
        private ShowPageHeadersMode showPageHeadersMode;

        public RibbonControl()
        {
            Pages = new RibbonPageCollection(this);
            Toolbar = new RibbonQuickAccessToolbar();
            ExpandCollapseItem = new BarButtonItem { Caption = string.Empty, Visibility = BarItemVisibility.Never };
            Manager = new BarManager();
            Dock = DockStyle.Top;
            Height = 120;
            Controls.Add(tabs);
            Controls.Add(toolbarStrip);
            Toolbar.ItemLinks.ShowOn(toolbarStrip, false);
            tabs.SelectedIndexChanged += (s, e) => { if (SelectedPageChanged != null) SelectedPageChanged(this, e); };
        }

        public RibbonPageCollection Pages { get; private set; }
        public BarItems Items { get { return Manager.Items; } }
        public BarButtonItem ExpandCollapseItem { get; private set; }
        public RibbonQuickAccessToolbar Toolbar { get; private set; }
        public BarManager Manager { get; private set; }
        public int MaxItemId { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        /// <summary>
        /// These display options and RibbonStyle are only stored: there is no application button,
        /// expand or collapse button, display options menu or toolbar location selector, and page
        /// headers never move into the form caption.
        /// </summary>
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        public bool ShowQatLocationSelector { get; set; }
        public DefaultBoolean ShowPageHeadersInFormCaption { get; set; }
        public bool AutoHideEmptyItems { get; set; }
        /// <summary>
        /// Only stored: the ribbon never collapses to its page headers, as DevExpress's minimized
        /// ribbon does.
        /// </summary>
        public bool Minimized { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public event ItemClickEventHandler ItemClick
        {
            add { Manager.ItemClick += value; }
            remove { Manager.ItemClick -= value; }
        }

        public event EventHandler SelectedPageChanged;

        public RibbonQuickAccessToolbarLocation ToolbarLocation
        {
            get { return toolbarLocation; }
            // Above and Below both leave the toolbar over the tabs here, whereas DevExpress shows
            // it under the ribbon for Below.
            set { toolbarLocation = value; toolbarStrip.Visible = value != RibbonQuickAccessToolbarLocation.Hidden; }
        }

        /// <summary>Hidden page headers: the tabs are drawn without headers.</summary>
        public ShowPageHeadersMode ShowPageHeadersMode
        {
            get { return showPageHeadersMode; }
            set
            {
                showPageHeadersMode = value;
                // ShowOnMultiplePages acts as Show here, so a single page still shows its header,
                // whereas DevExpress then hides it.
                if (value == ShowPageHeadersMode.Hide)
                {
                    tabs.Appearance = TabAppearance.FlatButtons;
                    tabs.ItemSize = new Size(0, 1);
                    tabs.SizeMode = TabSizeMode.Fixed;
                }
                else
                {
                    tabs.Appearance = TabAppearance.Normal;
                    tabs.SizeMode = TabSizeMode.Normal;
                }
            }
        }

        internal void PagesChanged()
        {
            tabs.TabPages.Clear();
            foreach (var p in Pages)
            {
                p.Ribbon = this;
                tabs.TabPages.Add(p);
            }
            FitHeight();
        }

        /// <summary>
        /// The ribbon is as high as its quick access toolbar, page headers and tallest group, as
        /// DevExpress's ribbon sizes itself; a height the code sets gives way to it, so the groups
        /// are not cut off below. A ribbon whose groups show no item keeps the height it is given.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            int fit = FittingHeight();
            base.SetBoundsCore(x, y, width, fit > 0 ? fit : height, specified);
        }

        internal void FitHeight()
        {
            int fit = FittingHeight();
            if (fit > 0 && fit != Height) Height = fit;
        }

        private int FittingHeight()
        {
            int groups = Pages == null || Pages.Count == 0 ? 0 : Pages.Max(p => p.GroupsHeight);
            if (groups == 0 || tabs.Height <= 0) return 0;
            int toolbar = toolbarLocation != RibbonQuickAccessToolbarLocation.Hidden ? toolbarStrip.Height : 0;
            return toolbar + tabs.Height - tabs.DisplayRectangle.Height + groups;
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
        public void ForceInitialize() { PagesChanged(); }

        /// <summary>
        /// A ribbon whose groups link no item when its window opens (the database update window's)
        /// shows only its page headers, so that the window's own controls get the room below.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Pages.Count > 0 && !Pages.Any(p => p.Groups.Any(g => g.ItemLinks.Count > 0)) && Toolbar.ItemLinks.Count == 0)
            {
                toolbarStrip.Visible = false;
                Height = tabs.Height - tabs.DisplayRectangle.Height;
            }
        }
    }

    /// <summary>The status bar of a ribbon form: a StatusStrip of the items it links.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection();
            Dock = DockStyle.Bottom;
            ItemLinks.ShowOn(this, false);
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
        public RibbonControl Ribbon { get; set; }
    }

    /// <summary>A form with a ribbon.</summary>
    public class RibbonForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Only stored: the ribbon is not drawn into the form's caption here, as DevExpress's
        /// ribbon form draws it.
        /// </summary>
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public DefaultBoolean AllowFormGlass { get; set; }
    }

    /// <summary>The bar manager behind a ribbon.</summary>
    public class RibbonBarManager : BarManager
    {
        public RibbonBarManager(RibbonControl ribbon) { Ribbon = ribbon; }
        public RibbonControl Ribbon { get; private set; }
    }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraBars.Navigation
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraBars.Alerter
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}
