using System;
using System.Windows.Forms;
using CommonLibraries.DatabaseManager;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using JTDBConn;
using JTImageRes;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Tool bar of a form or window. Each button's Tag is the event it stands for; a click raises
    /// ItemClicked with the DevExpress.XtraBars.ItemClickEventArgs of the button. The type gives
    /// the buttons it starts with, as the handlers of each kind of bar expect them:
    /// FORM: Search in a search form, else Save and Print (the form's report; a window that prints
    /// nothing ignores it); FORMCLOSE: Close; JOBPLAN: Search and
    /// SearchEdit; ShowPicture: the picture viewer's buttons; DETAIL (for a code table): New and
    /// Delete; MANUAL (and any other type): none. AddToolbarItem adds more, SetNavigateButtons
    /// adds Previous and Next.
    /// </summary>
    public class cJTDevExToolStrip : XtraUserControl
    {
        private static readonly string[] PictureButtons =
            { "Previous", "Next", "FullScreen", "ZoomIn", "ZoomOut", "RotateRight", "RotateLeft", "Print", "Copy" };

        protected cDBConn activeconn;
        private readonly BarManager bar_manager;
        private readonly Bar bar_tools;
        private BarButtonItem bbi_previous;
        private BarButtonItem bbi_next;

        public event EventHandler ItemClicked;

        public cJTDevExToolStrip(cDBConn conn, string s_type) : this(conn, s_type, "", null)
        {
        }

        public cJTDevExToolStrip(cDBConn conn, string s_type, string s_event) : this(conn, s_type, s_event, null)
        {
        }

        public cJTDevExToolStrip(cDBConn conn, string s_type, string s_event, cNodeType jtnode)
        {
            activeconn = conn;
            bar_manager = new BarManager();
            bar_manager.Form = this;
            bar_tools = new Bar(bar_manager, "Tools");
            bar_tools.DockStyle = BarDockStyle.Top;
            bar_manager.ItemClick += new ItemClickEventHandler(bar_manager_ItemClick);
            this.Height = 28;

            switch (s_type)
            {
                case "FORM":
                    if (s_event == "Search")
                    {
                        AddStandardItem("Search");
                    }
                    else
                    {
                        AddStandardItem("Save");
                        AddStandardItem("Print");
                    }
                    break;
                case "FORMCLOSE":
                    AddStandardItem("Close");
                    break;
                case "JOBPLAN":
                    AddStandardItem("Search");
                    AddStandardItem("SearchEdit");
                    break;
                case "ShowPicture":
                    foreach (string s_tag in PictureButtons)
                    {
                        AddStandardItem(s_tag);
                    }
                    break;
            }
            bar_manager.EndInit();
        }

        /// <summary>
        /// The bar of a code table's grid (type DETAIL); s_category names the code table.
        /// </summary>
        public cJTDevExToolStrip(DatabaseHandler handler, string s_type, string s_category) : this((cDBConn)null, s_type, "", null)
        {
            if (s_type == "DETAIL")
            {
                AddStandardItem("New");
                AddStandardItem("Delete");
            }
        }

        /// <summary>
        /// Adds a button: s_tag is the event it raises, s_text its caption and hint, s_image the
        /// name of its image.
        /// </summary>
        public BarButtonItem AddToolbarItem(string s_tag, string s_text, string s_image)
        {
            BarButtonItem item = new BarButtonItem(bar_manager, s_text);
            item.Tag = s_tag;
            item.Name = "bbi_" + s_tag;
            item.Hint = s_text;
            item.Glyph = cJTImageRes.GetJTImage(s_image);
            bar_tools.AddItem(item);
            return item;
        }

        /// <summary>
        /// Shows Previous and Next for a window that shows a node, so the user can step to the
        /// node's neighbours; without a node they are hidden.
        /// </summary>
        public void SetNavigateButtons(cNodeType jtnode)
        {
            if (bbi_previous == null)
            {
                bbi_previous = AddStandardItem("Previous");
                bbi_next = AddStandardItem("Next");
            }
            BarItemVisibility visibility = jtnode != null ? BarItemVisibility.Always : BarItemVisibility.Never;
            bbi_previous.Visibility = visibility;
            bbi_next.Visibility = visibility;
        }

        /// <summary>
        /// A button whose caption is the menu text "M" + tag (MSave) and whose image is tag +
        /// "Small" (SaveSmall).
        /// </summary>
        private BarButtonItem AddStandardItem(string s_tag)
        {
            return AddToolbarItem(s_tag, cJTApplicationText.GetUserMessage("M" + s_tag), s_tag + "Small");
        }

        private void bar_manager_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ItemClicked != null)
            {
                ItemClicked(this, e);
            }
        }
    }
}
