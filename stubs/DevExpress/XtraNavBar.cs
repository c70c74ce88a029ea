// Stand-in for DevExpress.XtraNavBar (DevExpress WinForms navigation bar): NavBarControl is a
// Panel with a button per group along its bottom edge; the active group's control container
// fills the rest. Clicking a group's button or expanding the group makes it the active group
// (ActiveGroupChanged).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, SmallIconsText, LargeIconsText, SmallIconsList, LargeIconsList, ControlContainer }
    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }
    public enum SkinExplorerBarViewScrollStyle { Default, Buttons, ScrollBar }

    /// <summary>The control a group shows when it is active.</summary>
    public class NavBarGroupControlContainer : Panel
    {
        public NavBarGroupControlContainer() { Dock = DockStyle.Fill; Visible = false; }
        public NavBarGroup OwnerGroup { get; internal set; }
    }

    /// <summary>A group of a navigation bar.</summary>
    public class NavBarGroup : Component
    {
        private string caption;
        private bool visible = true;

        public NavBarGroup() { }
        public NavBarGroup(string caption) { this.caption = caption; }

        public string Name { get; set; }
        public object Tag { get; set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public int GroupClientHeight { get; set; }
        private bool expanded;

        /// <summary>The pane shows one group at a time: expanding a group makes it the active group.</summary>
        public bool Expanded
        {
            // Expanded is tied to ActiveGroup for every PaintStyleKind, so expanding one group
            // collapses the one before it. In DevExpress, an ExplorerBar view lets several groups
            // be expanded at once.
            get { return NavBar != null ? NavBar.ActiveGroup == this : expanded; }
            set { expanded = value; if (value && NavBar != null) NavBar.ActiveGroup = this; }
        }
        public Image LargeImage { get; set; }
        public Image SmallImage { get; set; }
        public int SmallImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public string Hint { get; set; }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        public NavBarControl NavBar { get; internal set; }

        public event NavBarCalcGroupClientHeightEventHandler CalcGroupClientHeight;

        public string Caption
        {
            get { return caption; }
            set { caption = value; if (NavBar != null) NavBar.RefreshButtons(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (NavBar != null) NavBar.RefreshButtons(); }
        }

        /// <summary>The height of the group's client area, as handlers of CalcGroupClientHeight set it.</summary>
        internal int ClientHeight()
        {
            var e = new NavBarCalcGroupClientHeightEventArgs(this, GroupClientHeight);
            if (CalcGroupClientHeight != null) CalcGroupClientHeight(this, e);
            return e.Height;
        }
    }

    public class NavBarGroupCollection : List<NavBarGroup>
    {
        private readonly NavBarControl owner;
        internal NavBarGroupCollection(NavBarControl owner) { this.owner = owner; }

        public NavBarGroup this[string name] { get { return this.FirstOrDefault(g => g.Name == name); } }

        public new NavBarGroup Add(NavBarGroup group)
        {
            group.NavBar = owner;
            base.Add(group);
            owner.RefreshButtons();
            if (owner.ActiveGroup == null) owner.ActiveGroup = group;
            return group;
        }

        public NavBarGroup Add() { return Add(new NavBarGroup()); }
        public void AddRange(NavBarGroup[] groups) { foreach (var g in groups) Add(g); }

        public new void Remove(NavBarGroup group)
        {
            base.Remove(group);
            if (owner.ActiveGroup == group) owner.ActiveGroup = this.FirstOrDefault();
            owner.RefreshButtons();
        }

        public new void Clear()
        {
            base.Clear();
            owner.ActiveGroup = null;
            owner.RefreshButtons();
        }
    }

    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
        public bool ShowExpandButton { get; set; } = true;
        /// <summary>
        /// NavPaneState is only stored, so setting Collapsed leaves the pane at full width.
        /// DevExpress collapses the navigation pane instead.
        /// </summary>
        public NavPaneState NavPaneState { get; set; }
    }

    public enum NavPaneState { Expanded, Collapsed }

    /// <summary>A navigation bar on Panel.</summary>
    public class NavBarControl : Panel, ISupportInitialize
    {
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.TopDown, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };
        private NavBarGroup activeGroup;

        public NavBarControl()
        {
            Groups = new NavBarGroupCollection(this);
            Controls.Add(buttons);
        }

        public NavBarGroupCollection Groups { get; private set; }
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        /// <summary>
        /// PaintStyleKind, View, SkinExplorerBarViewScrollStyle and the image lists are only stored
        /// here, and the bar always draws a plain button per group. DevExpress paints each view
        /// kind in its own way.
        /// </summary>
        public NavBarViewKind PaintStyleKind { get; set; }
        public SkinExplorerBarViewScrollStyle SkinExplorerBarViewScrollStyle { get; set; }
        public DevExpress.XtraNavBar.ViewInfo.BaseViewInfoRegistrator View { get; set; }
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public event NavBarGroupEventHandler ActiveGroupChanged;

        /// <summary>The group whose container is shown.</summary>
        public NavBarGroup ActiveGroup
        {
            get { return activeGroup; }
            set
            {
                if (activeGroup == value) return;
                activeGroup = value;
                foreach (var g in Groups)
                    if (g.ControlContainer != null)
                    {
                        if (g.ControlContainer.Parent != this) Controls.Add(g.ControlContainer);
                        g.ControlContainer.OwnerGroup = g;
                        g.ControlContainer.Visible = g == value;
                    }
                if (value != null && value.ControlContainer != null) value.ControlContainer.BringToFront();
                RefreshButtons();
                if (ActiveGroupChanged != null) ActiveGroupChanged(this, new NavBarGroupEventArgs(value));
            }
        }

        private int maxVisibleGroups = -1;

        /// <summary>How many group buttons the pane shows (-1: all).</summary>
        public int NavigationPaneMaxVisibleGroups
        {
            get { return maxVisibleGroups; }
            set { maxVisibleGroups = value; RefreshButtons(); }
        }

        internal void RefreshButtons()
        {
            buttons.Controls.Clear();
            foreach (var g in Groups.Where(g => g.Visible).Take(maxVisibleGroups < 0 ? int.MaxValue : maxVisibleGroups))
            {
                var group = g;
                var b = new Button { Text = g.Caption, Width = Math.Max(60, Width - 6), Image = g.SmallImage, ImageAlign = ContentAlignment.MiddleLeft, FlatStyle = g == activeGroup ? FlatStyle.Flat : FlatStyle.Standard };
                b.Click += (s, e) => ActiveGroup = group;
                buttons.Controls.Add(b);
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var c = e.Control as NavBarGroupControlContainer;
            if (c != null) c.Visible = activeGroup != null && activeGroup.ControlContainer == c;
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            foreach (Control b in buttons.Controls) b.Width = Math.Max(60, Width - 6);
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(); }
    }

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; private set; }
    }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavBarCalcGroupClientHeightEventArgs : NavBarGroupEventArgs
    {
        public NavBarCalcGroupClientHeightEventArgs(NavBarGroup group, int height) : base(group) { Height = height; }
        public int Height { get; set; }
    }

    public delegate void NavBarCalcGroupClientHeightEventHandler(object sender, NavBarCalcGroupClientHeightEventArgs e);
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    /// <summary>Names how a navigation bar is painted; painting is left to the WinForms controls.</summary>
    public class BaseViewInfoRegistrator
    {
        public virtual string ViewName { get { return GetType().Name; } }
    }

    public class SkinNavigationPaneViewInfoRegistrator : BaseViewInfoRegistrator
    {
    }
}
