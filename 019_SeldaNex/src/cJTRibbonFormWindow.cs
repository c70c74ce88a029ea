using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Window of the program with a ribbon: dialogs, object windows, list reports and tools.
    /// InitializeRibbonForm names the ribbon the window uses (LOVSTD, LOV, EDITOR, LISTREP ...),
    /// AddRibbon puts it on the window. A click on a ribbon button raises jtribbonclicked with
    /// a cJTEventArgs whose EventType is the button's Tag. JTWindowUpdated tells the owner of
    /// the window what happened in it (jtwindowupdated: Save, Close, Search ...).
    /// </summary>
    public partial class cJTRibbonFormWindow : RibbonForm
    {
        protected string s_ribbonkey;
        protected RibbonPage rib_page;
        protected RibbonPageGroup rib_group;

        public event EventHandler jtribbonclicked;

        public event EventHandler jtwindowupdated;

        /// <summary>
        /// Creates the window's ribbon, named s_key. It is shown by AddRibbon.
        /// </summary>
        public void InitializeRibbonForm(string s_key)
        {
            s_ribbonkey = s_key;
            if (this.Ribbon == null)
            {
                RibbonControl ribbon = new RibbonControl();
                ribbon.Name = "rib_" + s_key;
                ribbon.Dock = DockStyle.Top;
                rib_page = new RibbonPage(this.Text);
                rib_group = new RibbonPageGroup();
                rib_page.Groups.Add(rib_group);
                ribbon.Pages.Add(rib_page);
                ribbon.ItemClick += new ItemClickEventHandler(ribbon_ItemClick);
                this.Ribbon = ribbon;
                AddDialogItems(s_key);
            }
            else
            {
                this.Ribbon.Name = "rib_" + s_key;
            }
        }

        /// <summary>
        /// Puts the ribbon on the window, above the controls already there.
        /// </summary>
        public void AddRibbon()
        {
            if (this.Ribbon == null)
            {
                InitializeRibbonForm(s_ribbonkey ?? "");
            }
            if (!this.Controls.Contains(this.Ribbon))
            {
                this.Controls.Add(this.Ribbon);
                // Docked first (last in z-order), so the controls docked before it fill the room below it.
                this.Ribbon.SendToBack();
            }
        }

        /// <summary>
        /// Tells the window's owner that s_event happened, with its data and the node concerned.
        /// </summary>
        protected void JTWindowUpdated(string s_event, object data, cNodeType jtnode)
        {
            if (jtwindowupdated != null)
            {
                cJTEventArgs jta = new cJTEventArgs();
                jta.EventType = s_event;
                jta.EventObject = data;
                jta.EventNode = jtnode;
                jtwindowupdated(this, jta);
            }
        }

        private void ribbon_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag != null && DialogItemClicked(e.Item.Tag.ToString()))
            {
                return;
            }
            if (jtribbonclicked != null && e.Item.Tag != null)
            {
                jtribbonclicked(this, new cJTEventArgs(e.Item.Tag.ToString(), (cNodeType)null));
            }
        }
    }
}
