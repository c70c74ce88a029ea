/*
 * Report building blocks that preset fonts, heights, alignment, padding, colors and grow/shrink
 * behavior on DevExpress labels, panels, tables, rows and cells, so reports built from them share
 * one look. Each constructor only sets properties; callers still position, size and fill the
 * controls.
 */
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using DevExpress.XtraEditors.Repository;



namespace JTReports
{
    //
    // REPORT OBJECTS
    //

    // TEXT
    public class cJTXRText : DevExpress.XtraReports.UI.XRLabel
    {
        public cJTXRText()
        {
            // Arial 9 with 5 units of left padding at 100 dpi, the same padding used by
            // cJTXRTableCell.
            Font = new Font("Arial", 9);
            Height = 15;
            Padding = new PaddingInfo(5, 0, 0, 0, 100F);
        }
    }

    // LINE BETWEEN CATEGORIES
    public class cJTXRLine : XRLabel
    {
        public cJTXRLine()
        {
            // Only a bottom border is drawn, in the same semi-transparent color as the grey header
            // row, so the label's text sits above a separator line.
            Borders = BorderSide.Bottom;
            BorderColor = Color.FromArgb(150, 181, 211, 82);
            BorderWidth = 2;
            Height = 18;
            Font = new Font("Arial", 12, FontStyle.Bold);
        }
    }

    // HEADER
    public class cJTXRTabHeader : XRLabel
    {
        public cJTXRTabHeader()
        {
            TextAlignment = TextAlignment.MiddleLeft;
            Height = 25;
            Font = new Font("Arial", 12, FontStyle.Bold);
        }
    }

    // FOOTER
    public class cJTXRTabFooter : XRLabel
    {
        public cJTXRTabFooter()
        {
            this.TextAlignment = TextAlignment.MiddleLeft;
            this.Height = 15;
            this.Font = new Font("Arial", 12, FontStyle.Bold);
        }
    }

    // GROUP SECTION
    public class cRepTabGroup : XRPanel
    {
        public cRepTabGroup()
        {
            // CanGrow and CanShrink let the panel follow its content, and KeepTogether asks the
            // layout to keep the group on one page.
            Location = new Point(0, 0);
            CanGrow = true;
            CanShrink = true;
            KeepTogether = true;
            AnchorVertical = VerticalAnchorStyles.Top;
        }
    }

    // HEADER GREY
    public class cJTXRTableHeaderRow : XRTableRow
    {
        public cJTXRTableHeaderRow()
        {
            this.TextAlignment = TextAlignment.MiddleLeft;
            this.BackColor = Color.FromArgb(150, 181, 211, 82);
            this.Height = 20;
            this.Font = new Font("Arial", 9, FontStyle.Bold);
            // Header rows use bold text and the shaded background; turning CanShrink off keeps the
            // 20-unit height even when the cells are empty.
            this.CanShrink = false;
        }
    }

    // FOOTER
    public class cJTXRTableFooterRow : XRTableRow
    {
        public cJTXRTableFooterRow()
        {
            this.TextAlignment = TextAlignment.MiddleLeft;
            this.Height = 20;
            this.Font = new Font("Arial", 9, FontStyle.Bold);
            this.CanShrink = false;
        }
    }

    // NORMAL
    public class cJTXRTableRow : XRTableRow
    {
        public cJTXRTableRow()
        {
            this.TextAlignment = TextAlignment.MiddleLeft;   // THIS is the one that results in MIDDLE and LEFT
            this.Height = 20;
            this.Font = new Font("Arial", 9);
            this.CanShrink = false;
        }
    }

    public class cJTXRTableCell : XRTableCell
    {
        public cJTXRTableCell()
        {
            this.TextAlignment = TextAlignment.MiddleLeft;
            this.Padding = new PaddingInfo(5, 0, 0, 0, 100F);

        }
    }


    public class cJTXRTableData : XRTable
    {
        /// <summary>
        /// b_layout picks between two pairs of alternating even/odd style names; they only change
        /// the look if the report defines styles with those names.
        /// </summary>
        public cJTXRTableData(bool b_layout)
        {
            this.KeepTogether = true;
            if (b_layout)
            {
                this.EvenStyleName = "EvenReportLayoutRow";
                this.OddStyleName = "OddReportLayoutRow";
            }
            else
            {
                this.EvenStyleName = "EvenReportTableRow";
                this.OddStyleName = "OddReportTableRow";
            }
            this.CanGrow = true;
            this.CanShrink = true;
        }
    }


    // HEADER
    public class cJTXRTableHeader : XRTable
    {
        /// <summary>
        /// Header and footer tables are set up identically: the given width, a height of 30, and a
        /// position 30 units from the top at the left edge.
        /// </summary>
        public cJTXRTableHeader(int i_width)
        {
            this.KeepTogether = true;
            this.CanGrow = true;
            this.CanShrink = true;
            this.Size = new Size(i_width, 30);
            this.Top = 30;
            this.Left = 0;
        }
    }

    public class cJTXRTableFooter : XRTable
    {
        public cJTXRTableFooter(int i_width)
        {
            this.KeepTogether = true;
            this.CanGrow = true;
            this.CanShrink = true;
            this.Size = new Size(i_width, 30);
            this.Top = 30;
            this.Left = 0;
        }
    }

    // PICTURE
    public class cJTXRPictureBox : XRPictureBox
    {
        /// <summary>
        /// Sets nothing beyond the DevExpress picture box defaults.
        /// </summary>
        public cJTXRPictureBox()
        { }
    }
}
