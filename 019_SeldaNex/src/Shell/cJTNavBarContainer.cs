using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTDBConn;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// The explorer's frame: the navigator (nav_main) at the left of ctl_main_splitcontainer and the
    /// work area at its right, split by ctl_list_det_splitter into a middle panel (with the header
    /// lab_headermiddle) and a right panel. SetPanels gives the number of columns in use:
    /// 1 the left panel only, 2 left and middle, 3 left, middle and right. The left panel holds the
    /// navigator unless a control is put there with AddControlToLeftPanel (list views without a
    /// navigator). Events of the navigator are handed on through jtnavigatorchanged.
    /// </summary>
    public class cJTNavBarContainer : XtraUserControl
    {
        public cJTSplitContainerControl ctl_main_splitcontainer;
        public cJTSplitContainerControl ctl_list_det_splitter;
        public cJTLabel lab_headermiddle;
        public cJTNavBarControl nav_main;
        public int activepanels = 0;
        public bool b_showpanelheadersmiddle = true;

        private cJTPanelControl pan_left;
        private cJTPanelControl pan_middle;
        private cJTPanelControl pan_right;
        private string s_module = "";
        private string timemessage = "";

        public event EventHandler jtnavigatorchanged;

        public cJTNavBarContainer(bool b_navigator, string s_type)
        {
            DateTime dt_start = DateTime.Now;
            this.Name = "jtcontain";
            this.Dock = DockStyle.Fill;

            ctl_main_splitcontainer = new cJTSplitContainerControl();
            ctl_main_splitcontainer.Name = "ctl_main_splitcontainer";
            ctl_main_splitcontainer.Dock = DockStyle.Fill;
            ctl_main_splitcontainer.Horizontal = true;

            ctl_list_det_splitter = new cJTSplitContainerControl();
            ctl_list_det_splitter.Name = "ctl_list_det_splitter";
            ctl_list_det_splitter.Dock = DockStyle.Fill;
            ctl_list_det_splitter.Horizontal = true;
            ctl_list_det_splitter.SplitterMoved += new SplitterEventHandler(ctl_list_det_splitter_SplitterMoved);

            pan_left = new cJTPanelControl();
            pan_left.Name = "pan_left";
            pan_left.Dock = DockStyle.Fill;
            pan_middle = new cJTPanelControl();
            pan_middle.Name = "pan_middle";
            pan_middle.Dock = DockStyle.Fill;
            pan_right = new cJTPanelControl();
            pan_right.Name = "pan_right";
            pan_right.Dock = DockStyle.Fill;

            lab_headermiddle = new cJTLabel();
            lab_headermiddle.Name = "lab_headermiddle";
            lab_headermiddle.Dock = DockStyle.Top;
            lab_headermiddle.Height = 24;
            lab_headermiddle.Font = cJTFonts.JTBoldFont(cJTFonts.JTFontSize + 2);

            ctl_main_splitcontainer.Panel1.Controls.Add(pan_left);
            ctl_list_det_splitter.Panel1.Controls.Add(pan_middle);
            ctl_list_det_splitter.Panel1.Controls.Add(lab_headermiddle);
            ctl_list_det_splitter.Panel2.Controls.Add(pan_right);
            ctl_main_splitcontainer.Panel2.Controls.Add(ctl_list_det_splitter);
            this.Controls.Add(ctl_main_splitcontainer);

            if (b_navigator)
            {
                nav_main = new cJTNavBarControl(cActiveConn.ActiveConn, s_type);
                nav_main.Name = "nav_main";
                nav_main.Dock = DockStyle.Fill;
                nav_main.jtnavtreechanged += new EventHandler(nav_main_jtnavtreechanged);
                pan_left.Controls.Add(nav_main);
            }
            if (cJTWinLayout.SplitPosTree > 0)
            {
                ctl_main_splitcontainer.SplitterPosition = cJTWinLayout.SplitPosTree;
            }
            timemessage = "NavBarContainer : " + (DateTime.Now - dt_start).TotalMilliseconds.ToString() + "\r\n";
        }

        /// <summary>
        /// The list's width, as the user drags it, is the one the explorer sets again when it lays
        /// out the three panels (cJTExplorerTL.SetSplitPosition) and saves on closing.
        /// </summary>
        private void ctl_list_det_splitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            cJTWinLayout.SplitPosList = ctl_list_det_splitter.SplitterPosition;
        }

        public string TimeMessage
        {
            get { return timemessage + (nav_main != null ? nav_main.TimeMessage : ""); }
        }

        /// <summary>The module (navigator group) that is open.</summary>
        public string ActiveModule
        {
            get
            {
                if (nav_main != null && nav_main.ActiveModule.Length > 0)
                {
                    return nav_main.ActiveModule;
                }
                return s_module;
            }
        }

        public void SetModule(string s_mod)
        {
            s_module = s_mod ?? "";
            if (nav_main != null)
            {
                nav_main.SetActiveModule(s_module);
            }
        }

        /// <summary>Uses 1, 2 or 3 columns (see the class summary).</summary>
        public void SetPanels(int i_panels)
        {
            activepanels = i_panels;
            if (i_panels <= 1)
            {
                ctl_main_splitcontainer.PanelVisibility = SplitPanelVisibility.Panel1;
            }
            else
            {
                ctl_main_splitcontainer.PanelVisibility = SplitPanelVisibility.Both;
                ctl_list_det_splitter.PanelVisibility = i_panels == 2 ? SplitPanelVisibility.Panel1 : SplitPanelVisibility.Both;
                if (i_panels > 2 && cJTWinLayout.SplitPosList > 0)
                {
                    ctl_list_det_splitter.SplitterPosition = cJTWinLayout.SplitPosList;
                }
            }
        }

        /// <summary>Puts the navigator back in the left panel and shows or hides it.</summary>
        public void ShowNavigator(bool b_show)
        {
            if (nav_main != null && !pan_left.Controls.Contains(nav_main))
            {
                pan_left.Controls.Clear();
                pan_left.Controls.Add(nav_main);
            }
            ToggleNavigator(b_show);
        }

        /// <summary>Shows or hides the left column; the work area keeps its panels.</summary>
        public void ToggleNavigator(bool b_show)
        {
            if (b_show)
            {
                ctl_main_splitcontainer.PanelVisibility = activepanels <= 1 ? SplitPanelVisibility.Panel1 : SplitPanelVisibility.Both;
            }
            else if (activepanels > 1)
            {
                ctl_main_splitcontainer.PanelVisibility = SplitPanelVisibility.Panel2;
            }
        }

        public void AddControlToLeftPanel(Control ctl)
        {
            SetPanelControl(pan_left, ctl);
        }

        public void AddControlToMiddlePanel(Control ctl)
        {
            lab_headermiddle.Visible = b_showpanelheadersmiddle;
            SetPanelControl(pan_middle, ctl);
        }

        public void AddControlToRightPanel(Control ctl)
        {
            SetPanelControl(pan_right, ctl);
        }

        private void SetPanelControl(cJTPanelControl pan, Control ctl)
        {
            pan.SuspendLayout();
            pan.Controls.Clear();
            if (ctl != null)
            {
                ctl.Dock = DockStyle.Fill;
                pan.Controls.Add(ctl);
            }
            pan.ResumeLayout();
        }

        /// <summary>
        /// Font event of the menu: "Larger" and "Smaller" step the size by one point, a number sets
        /// it; the container and all it holds take the new font.
        /// </summary>
        public void SetFont(string s_event, string s_param)
        {
            float f_size = this.Font.Size;
            float f_new;
            if (s_param == "Larger")
            {
                f_size = f_size + 1;
            }
            else if (s_param == "Smaller" && f_size > 6)
            {
                f_size = f_size - 1;
            }
            else if (float.TryParse(s_param, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f_new) && f_new > 0)
            {
                f_size = f_new;
            }
            this.Font = new Font(this.Font.FontFamily, f_size);
        }

        private void nav_main_jtnavtreechanged(object sender, EventArgs e)
        {
            if (jtnavigatorchanged != null)
            {
                jtnavigatorchanged(sender, e);
            }
        }
    }
}
