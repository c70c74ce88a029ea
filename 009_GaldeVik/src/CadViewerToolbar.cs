/*
 * Builds the viewer's command bar and turns every user action into one ItemClicked event through
 * Raise. The owner pushes state back in through the public members: the layout, layer and
 * illustration lists, the font size, the mouse mode, the reset state, and the drawing type that
 * decides which floor commands are shown. The updating flag is set while the code itself changes a
 * combo, so those changes raise no LayoutChanged or FontChanged; only changes made by the user do.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JTDBConn;
using WELDEBEX;

namespace GaldeVik
{
    /// <summary>
    /// Toolbar of the CAD viewer. Every command is raised through ItemClicked with cJTEventArgs:
    /// EventType names the command and EventParameter carries its value (an illustration code,
    /// "On"/"Off" for the show toggles).
    /// </summary>
    internal class CadViewerToolbar : UserControl
    {
        /// <summary>
        /// Layer name and image index (1 visible, 0 hidden) for the layer list.
        /// </summary>
        public struct LayerNames
        {
            public string layername;
            public int imageindex;
        }

        public new event EventHandler ItemClicked;

        private ToolStrip strip;
        private ToolStripButton btnSelect;
        private ToolStripButton btnPan;
        private ToolStripButton btnReset;
        private ToolStripButton btnContent;
        private ToolStripButton btnTextIllustration;
        private ToolStripButton btnMarkConnected;
        private ToolStripButton btnAddTeam;
        private ToolStripComboBox cboLayouts;
        private ToolStripComboBox cboFontSize;
        private ToolStripDropDownButton ddLayers;
        private ToolStripDropDownButton ddIllustrations;
        private Color backColor;
        private bool updating;
        /// <summary>
        /// Starts at "N", so neither Select nor Pan is shown pressed.
        /// </summary>
        private string mouseMode = "N";

        public CadViewerToolbar(Color rendererBackColor)
        {
            backColor = rendererBackColor;
            strip = new ToolStrip();
            strip.Dock = DockStyle.Fill;
            strip.GripStyle = ToolStripGripStyle.Hidden;

            // Select and Pan only raise their command; the pressed state changes when the owner
            // sets MouseMode.
            btnSelect = AddButton("Velg", "Select");
            btnPan = AddButton("Panorer", "Pan");
            AddButton("Zoom inn", "ZoomIn");
            AddButton("Zoom ut", "ZoomOut");
            AddButton("Vis valgte", "FitSelection");
            AddButton("Vis alt", "FitExtents");
            AddButton("Skriv ut", "Print");
            btnReset = AddButton("Nullstill", "Reset");
            strip.Items.Add(new ToolStripSeparator());

            cboLayouts = new ToolStripComboBox();
            cboLayouts.DropDownStyle = ComboBoxStyle.DropDownList;
            cboLayouts.ToolTipText = "Layout";
            // UpdateLayoutList clears and refills this combo, which changes the selection; the
            // updating check keeps those changes from reaching the owner as a layout switch.
            cboLayouts.SelectedIndexChanged += delegate { if (!updating) Raise("LayoutChanged", cboLayouts.Text, null); };
            strip.Items.Add(cboLayouts);

            ddLayers = new ToolStripDropDownButton("Lag");
            // LayersName is set before the event, so a handler can read it back from the toolbar.
            // The item's check mark does not change on click; it changes only when UpdateLayerList
            // rebuilds the list.
            ddLayers.DropDownItemClicked += delegate(object sender, ToolStripItemClickedEventArgs e)
            {
                LayersName = e.ClickedItem.Text;
                Raise("LayersChanged", LayersName, null);
            };
            strip.Items.Add(ddLayers);

            cboFontSize = new ToolStripComboBox();
            cboFontSize.DropDownStyle = ComboBoxStyle.DropDownList;
            cboFontSize.ToolTipText = "Tekststørrelse";
            // The sizes are strings, so FontSize must be given as text such as "10" to match an
            // item.
            foreach (string size in new string[] { "6", "8", "10", "12", "14", "16", "20", "24" })
            {
                cboFontSize.Items.Add(size);
            }
            // Stays disabled until the owner sets FontComboBoxEnabled to true.
            cboFontSize.Enabled = false;
            cboFontSize.SelectedIndexChanged += delegate { if (!updating) Raise("FontChanged", cboFontSize.Text, null); };
            strip.Items.Add(cboFontSize);

            ddIllustrations = new ToolStripDropDownButton("Illustrasjoner");
            ddIllustrations.DropDownItemClicked += delegate(object sender, ToolStripItemClickedEventArgs e)
            {
                // The Tag holds the cadillust_code written by UpdateIllustrations, while the item
                // itself shows the description.
                Raise("IllustrateDrawing", (string)e.ClickedItem.Tag, null);
            };
            strip.Items.Add(ddIllustrations);

            btnContent = AddToggle("Innhold", "ShowContent");
            AddToggle("Tegnforklaring", "ShowLegend");
            btnTextIllustration = AddButton("Tekster", "EditTextIllustration");
            btnMarkConnected = AddButton("Vis koblede", "MarkConnectedObjects");
            btnAddTeam = AddButton("Legg til team", "AddTeam");

            ToolStripButton btnColor = new ToolStripButton("Bakgrunn");
            // Opens on the last chosen colour. On OK the colour is kept for next time and sent in
            // EventObject with a null parameter; Cancel raises nothing.
            btnColor.Click += delegate
            {
                using (ColorDialog dlg = new ColorDialog())
                {
                    dlg.Color = backColor;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        backColor = dlg.Color;
                        Raise("ChangeBackColor", null, backColor);
                    }
                }
            };
            strip.Items.Add(btnColor);

            this.Controls.Add(strip);
            this.Height = strip.PreferredSize.Height;
            // Reset starts disabled. UpdateToolbar(null) hides the floor commands because null
            // matches none of the floor drawing types.
            ResetEnabled = false;
            UpdateToolbar(null);
        }

        /// <summary>
        /// "S" selection, "P" pan, "N" none: the matching button is shown pressed.
        /// </summary>
        public string MouseMode
        {
            get { return mouseMode; }
            set
            {
                // Setting the mode only updates the pressed buttons and raises no event. Any value
                // other than "S" or "P" leaves both buttons unpressed.
                mouseMode = value;
                btnSelect.Checked = value == "S";
                btnPan.Checked = value == "P";
            }
        }

        public string FontSize
        {
            get { return cboFontSize.Text; }
            set
            {
                // Selecting a size from code raises no FontChanged.
                updating = true;
                cboFontSize.SelectedItem = value;
                updating = false;
            }
        }

        public string LayoutName
        {
            get { return cboLayouts.Text; }
        }

        /// <summary>
        /// The layer last picked in the layer list.
        /// </summary>
        public string LayersName { get; private set; }

        public bool FontComboBoxEnabled
        {
            set { cboFontSize.Enabled = value; }
        }

        public bool ResetEnabled
        {
            set { btnReset.Enabled = value; }
        }

        public void UpdateLayoutList(IList<string> layoutNames, string currentLayout)
        {
            // updating is set before Clear, because clearing the items already changes the
            // selected index.
            updating = true;
            cboLayouts.Items.Clear();
            foreach (string name in layoutNames)
            {
                cboLayouts.Items.Add(name);
            }
            cboLayouts.SelectedItem = currentLayout;
            updating = false;
        }

        /// <summary>
        /// Visible layers are listed checked.
        /// </summary>
        public void UpdateLayerList(List<LayerNames> layerNames)
        {
            // The list is rebuilt on every call. An item is checked when imageindex is 1 and
            // unchecked for any other value.
            ddLayers.DropDownItems.Clear();
            foreach (LayerNames layer in layerNames)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(layer.layername);
                item.Checked = layer.imageindex == 1;
                ddLayers.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Lists the illustrations (cadillust) of the drawing type.
        /// </summary>
        public void UpdateIllustrations(string drawingType)
        {
            ddIllustrations.DropDownItems.Clear();
            cDBConn conn = cActiveConn.ActiveConn;
            // The menu was cleared first, so with no active connection or no drawing type it is
            // left empty.
            if (conn == null || drawingType == null)
            {
                return;
            }
            // order by 2 sorts by the second selected column, which is the description shown in
            // the menu.
            conn.NewSelectCommand("select cadillust_code, description from cadillust where drawing_type = ? order by 2");
            // The parameter size is at least 1, so an empty drawing type still gets size 1, while
            // "FLOOR" gets 5.
            conn.NewParameterValue("Select", "p0", "varchar2", Math.Max(drawingType.Length, 1), drawingType);
            DataSet ds = new DataSet();
            string s_res = conn.GetDataSetForSelectCommand(ref ds, "cadillust");
            // Any result other than "OK" is thrown as a cDBException carrying that text, and the
            // menu stays empty.
            if (s_res != "OK")
            {
                throw new cDBException(s_res);
            }
            foreach (DataRow row in ds.Tables["cadillust"].Rows)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(row["description"].ToString());
                item.Tag = row["cadillust_code"].ToString();
                ddIllustrations.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Floor drawings (FLOOR, CPRO, PRK) show the content list, text illustrations and the
        /// connected objects; only FLOOR adds cleaning teams. Other drawings show the drawing
        /// commands only.
        /// </summary>
        public void UpdateToolbar(string drawingType)
        {
            // The match is exact and case-sensitive. "CPRO" shows the content list, text
            // illustrations and connected objects but hides Add team, while "floor" shows none of
            // them.
            bool floor = drawingType == "FLOOR" || drawingType == "CPRO" || drawingType == "PRK";
            btnContent.Visible = floor;
            btnTextIllustration.Visible = floor;
            btnMarkConnected.Visible = floor;
            btnAddTeam.Visible = drawingType == "FLOOR";
        }

        private ToolStripButton AddButton(string text, string eventType)
        {
            ToolStripButton button = new ToolStripButton(text);
            // eventType is captured separately for each button, so each button raises its own
            // command name.
            button.Click += delegate { Raise(eventType, null, null); };
            strip.Items.Add(button);
            return button;
        }

        private ToolStripButton AddToggle(string text, string eventType)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.CheckOnClick = true;
            // CheckOnClick flips Checked before Click runs, so pressing an unchecked toggle sends
            // "On" and pressing it again sends "Off".
            button.Click += delegate { Raise(eventType, button.Checked ? "On" : "Off", null); };
            strip.Items.Add(button);
            return button;
        }

        private void Raise(string eventType, string parameter, object eventObject)
        {
            if (ItemClicked != null)
            {
                cJTEventArgs e = new cJTEventArgs();
                e.EventType = eventType;
                e.EventParameter = parameter;
                e.EventObject = eventObject;
                ItemClicked(this, e);
            }
        }
    }
}
