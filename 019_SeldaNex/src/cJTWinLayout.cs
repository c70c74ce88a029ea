using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// The user's window layout: the main window's state, position and size, the explorer's
    /// splitter positions, the panel set-up and the colour scheme, as cJTExplorerTL saves them in
    /// t11bruker (wstate, x_pos, y_pos, width, height, splittree, splitlist, splitsearch,
    /// panelsetup, jtcolors). SetControlSizes reads them back from the user's row
    /// (cStartData.UserSetup) when a session starts.
    /// </summary>
    public class cJTWinLayout
    {
        /// <summary>
        /// The width of a detail panel in the DEFAULT layouts.
        /// </summary>
        const int DefaultDetailWidth = 615;

        /// <summary>
        /// cJTExplorerTL saves the window height less this much.
        /// </summary>
        const int SavedHeightOffset = 94;

        public static FormWindowState JTWindowState = FormWindowState.Normal;
        public static int JTWindowTop;
        public static int JTWindowLeft;
        public static int JTWindowHeight = 768;
        public static int JTWindowWidth = 1024;

        public static int SplitPosTree;
        public static int SplitPosList;
        public static int SplitPosSearch;

        public static string PanelView = "";
        public static string JTSkinColors = "";

        public static Color Mandatory_BackColor = Color.LightYellow;
        public static Color ReadOnly_BackColor = SystemColors.Control;
        public static Color HighlightColor = SystemColors.Highlight;

        /// <summary>
        /// The width of the main window.
        /// </summary>
        public static int WindowWidth
        {
            get { return JTWindowWidth; }
        }

        /// <summary>
        /// The width of the detail pane. The list/detail splitter is saved as the detail width
        /// plus 24; without a saved splitter the DEFAULT width is used.
        /// </summary>
        public static int DetailWidth
        {
            get
            {
                if (SplitPosList >= 40)
                {
                    return SplitPosList - 24;
                }
                return DefaultDetailWidth;
            }
        }

        /// <summary>
        /// The screen resolution the panel layouts are looked up for, as "widthxheight" of the
        /// primary screen, for example "1920x1080".
        /// </summary>
        public static string ScreenResolution
        {
            get
            {
                Rectangle bounds = Screen.PrimaryScreen.Bounds;
                return bounds.Width.ToString() + "x" + bounds.Height.ToString();
            }
        }

        /// <summary>
        /// Reads the user's saved layout from the user's t11bruker row. Values that are missing
        /// or not numbers keep what they were.
        /// </summary>
        public static void SetControlSizes()
        {
            DataSet ds_user = cStartData.UserSetup;
            if (ds_user == null || !ds_user.Tables.Contains("t11bruker") || ds_user.Tables["t11bruker"].Rows.Count == 0)
            {
                return;
            }
            DataRow dr_user = ds_user.Tables["t11bruker"].Rows[0];

            string s_state = ColumnText(dr_user, "wstate");
            if (s_state.Length > 0 && Enum.IsDefined(typeof(FormWindowState), s_state))
            {
                JTWindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), s_state);
            }
            JTWindowLeft = ColumnInt(dr_user, "x_pos", JTWindowLeft);
            JTWindowTop = ColumnInt(dr_user, "y_pos", JTWindowTop);
            JTWindowWidth = ColumnInt(dr_user, "width", JTWindowWidth);
            JTWindowHeight = ColumnInt(dr_user, "height", JTWindowHeight - SavedHeightOffset) + SavedHeightOffset;
            SplitPosTree = ColumnInt(dr_user, "splittree", SplitPosTree);
            SplitPosList = ColumnInt(dr_user, "splitlist", SplitPosList);
            SplitPosSearch = ColumnInt(dr_user, "splitsearch", SplitPosSearch);
            PanelView = ColumnText(dr_user, "panelsetup");
            JTSkinColors = ColumnText(dr_user, "jtcolors");
        }

        static string ColumnText(DataRow dr, string s_column)
        {
            if (!dr.Table.Columns.Contains(s_column) || dr[s_column] == DBNull.Value)
            {
                return "";
            }
            return dr[s_column].ToString();
        }

        static int ColumnInt(DataRow dr, string s_column, int i_default)
        {
            int i_value;
            if (Int32.TryParse(ColumnText(dr, s_column), out i_value))
            {
                return i_value;
            }
            return i_default;
        }
    }
}
