/*
 * Builds a DevExpress report template with a title header, page number, date and image footer, a
 * company logo and alternating row styles. The main constructor stores the orientation flag, lays
 * out the fixed bands through JTInitializeComponent, and picks the paper size from a start
 * parameter. It then loads the logo from the database, appends any extra bands and registers four
 * row styles. Finally it sets the title and an optional watermark. The public JT methods change
 * the finished layout and should be called after construction; ReportTextHeader only reaches the
 * margin title once JTShowTitleInMargin has created it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using WELDEBEX;
using JTDBConn;
using DevExpress.XtraReports.UI;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using JTUserMessage;
using NordeNia;

namespace JTReports
{
    public partial class cJTReportTemplet : XtraReport
    {
        /// <summary>
        /// Delegates with an empty report name, so the result is portrait, uses the default detail
        /// band, adds no extra bands and has no watermark.
        /// </summary>
        public cJTReportTemplet()
            : this("")
        {
        }
        string s_output = "";
        /// <summary>
        /// Rapportpath for eksport
        /// </summary>
        public string ExportPath
        {
            set { s_exportpath = value; }
            get { return s_exportpath; }
        }

        public string ExportFormat
        {
            set { s_exportformat = value; }
            get { return s_exportformat; }
        }

        string s_exportpath;
        string s_exportformat;
        public string ReportName
        {
            set { s_repname = value; }
        }

        string s_repname;

        public string ReportTextHeader
        {
            // Updates the header label and, when JTShowTitleInMargin has already run, the
            // top-margin title too. Before that call tx_reporttitle is null; the
            // NullReferenceException is caught and ignored, so the margin text is not updated
            // later on its own.
            set { 
                s_header = value;
                this.lbTitle.Text = s_header;
                try
                {
                    tx_reporttitle.Text = s_header;
                }
                catch
                {
                }
            }
            get { return s_header; }
        }

        public string Output
        {
            set { s_output = value; }
            get { return s_output; }
        }

        string s_header;
        cJTXRText tx_reporttitle;
        cJTXRText tx_nsversion;
        /// <summary>
        /// Set once in the constructor. Layout code uses it to choose between a content width of
        /// 1000 (landscape) and 650 (portrait).
        /// </summary>
        bool b_landscape;
        public cJTReportTemplet(string s_repname)
            : this(s_repname, null, null, null, false)
        {
        }
        /// <summary>
        /// det may be null, in which case a default Detail band is built. Each entry in
        /// a_detailreportbands must be a DetailReportInfo. s_repname ends up as the title text,
        /// replacing the "Headline" placeholder.
        /// </summary>
        public cJTReportTemplet(string s_repname, DetailBand det, ArrayList a_detailreportbands, string s_watermark, bool b_ls)
            

        {
            // Must be assigned before JTInitializeComponent, because that method reads it to size
            // and place the title, line, page number and image.
            this.b_landscape = b_ls;

            JTInitializeComponent(det);
            // Only the exact value "A4" selects A4; any other value gives Letter.
            if (NordeNia.cStartData.GetJTParameter("DefaultPaperKind") == "A4")
            {
                this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            }
            else
            {
                this.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            }
            String result = "OK";
            try
            {
                System.IO.MemoryStream ms = null;
                // ReadBlob fills ms through the ref argument. A result other than "OK" is thrown
                // as cDBException, and the empty catch below swallows it. Any failure while
                // loading the logo leaves the report without a logo instead of failing
                // construction.
                result = cActiveConn.ActiveConn.ReadBlob("select firmalogo from jt_kunde where dbms_lob.getlength(firmalogo) > 0 and pos = '1'", ref ms);
                if (result != "OK")
                {
                    throw new cDBException(result);
                }
                if (ms != null)
                {
                    Image image = null;
                    XRPictureBox xrPictureBox1 = new XRPictureBox();
                    // A GDI+ Bitmap created from a stream needs that stream to stay open for as
                    // long as the bitmap lives. Copying into a second Bitmap lets tmp be disposed
                    // and ms be closed right afterwards.
                    using (Bitmap tmp = new Bitmap(ms))
                    {
                        image = new Bitmap(tmp);
                    }
                    ms.Close();
                    xrPictureBox1.Image = image;
                    xrPictureBox1.Location = new System.Drawing.Point(0, 20);
                    xrPictureBox1.Height = 50;
                    // Keeps the aspect ratio at a fixed height of 50. For example, a 300x100 logo
                    // gets width 50*3 = 150, and a 100x200 logo gets width 25.
                    xrPictureBox1.Width = (int)(50.0 * (((double)image.Width) / ((double)image.Height)));
                    xrPictureBox1.Sizing = DevExpress.XtraPrinting.ImageSizeMode.StretchImage;

                    TopMargin.Controls.Add(xrPictureBox1);
                }

            }
            catch (Exception)
            {
            }
            if (a_detailreportbands != null)
            {
                this.Bands.Add(det);
                // bandtype selects the cast. Entries with a null detailreport or an unrecognised
                // bandtype are skipped. An object whose type does not match its bandtype throws
                // InvalidCastException from the cast.
                for (int i = 0; i < a_detailreportbands.Count; i++)
                {
                    DetailReportInfo d = (DetailReportInfo)a_detailreportbands[i];
                    if (d.detailreport != null)
                    {
                        if (d.bandtype == "Detail")
                        {
                            Bands.Add((DetailReportBand)d.detailreport);
                        }
                        else if (d.bandtype == "PageHeader")
                        {
                            Bands.Add((PageHeaderBand)d.detailreport);
                        }
                        else if (d.bandtype == "Footer")
                        {
                            Bands.Add((ReportFooterBand)d.detailreport);
                        }
                    }
                }
            }
            // The four styles are added to StyleSheet so report controls can refer to them by
            // name. Even rows use background 250,250,250 and odd rows 240,240,240. The Layout
            // variants add 2 units of bottom padding.
            EvenReportTableRow = new XRControlStyle();
            OddReportTableRow = new XRControlStyle();
            OddReportLayoutRow = new XRControlStyle();
            EvenReportLayoutRow = new XRControlStyle();
            // 
            // EvenReportTableRow
            // 
            this.EvenReportTableRow.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.EvenReportTableRow.Font = new System.Drawing.Font("Arial", 9F);
            this.EvenReportTableRow.Name = "EvenReportTableRow";
            this.EvenReportTableRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.EvenReportTableRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OddReportTableRow
            // 
            this.OddReportTableRow.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.OddReportTableRow.Font = new System.Drawing.Font("Arial", 9F);
            this.OddReportTableRow.Name = "OddReportTableRow";
            this.OddReportTableRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            this.OddReportTableRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // OddReportLayoutRow
            // 
            this.OddReportLayoutRow.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.OddReportLayoutRow.Font = new System.Drawing.Font("Arial", 9F);
            this.OddReportLayoutRow.Name = "OddReportLayoutRow";
            this.OddReportLayoutRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 2, 100F);
            this.OddReportLayoutRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // EvenReportLayoutRow
            // 
            this.EvenReportLayoutRow.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.EvenReportLayoutRow.Font = new System.Drawing.Font("Arial", 9F);
            this.EvenReportLayoutRow.Name = "EvenReportLayoutRow";
            this.EvenReportLayoutRow.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 2, 100F);
            this.EvenReportLayoutRow.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            StyleSheet.AddRange(new DevExpress.XtraReports.UI.XRControlStyle[] {
            this.EvenReportTableRow,
            this.OddReportTableRow,
            this.OddReportLayoutRow,
            this.EvenReportLayoutRow});

            // 
            // Headline
            // 
            lbTitle.Text = s_repname;
            // 
            // Watermark
            // 
            if (s_watermark != null)
            {
                // Runs only when a watermark text is given. The text is red at 40 points with the
                // watermark's existing font family, drawn diagonally behind the content at
                // transparency 150.
                Watermark.Text = s_watermark;
                Watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                Watermark.ShowBehind = true;
                Watermark.TextTransparency = 150;
                Watermark.Font = new System.Drawing.Font(Watermark.Font.FontFamily,40);
                Watermark.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Viser rapport på skjermen, forhåndsvisning.
        /// </summary>
        public void JTShowPreview()
        {
            // Opens the DevExpress print preview for the report as currently built.
            ShowPreview();
        }

        /// <summary>
        /// Skjuler "overskrift" på rapporten. Kalles denne må rapporten ha egne overskrifter - hvis ikke vil den være uten overskrift.
        /// </summary>
        public void JTHideTitle()
        {
            // Height is set to 0 as well as hiding the label, so the space it took in the report
            // header is released.
            lbTitle.Visible = false;
            lbTitle.HeightF = 0;

            xrLine3.Visible = false;
            xrLine3.HeightF = 0;
        }

        /// <summary>
        /// Viser "overskriften" i toppmargen.
        /// </summary>
        public void JTShowTitleInMargin()
        {
            // The 350-wide right-aligned text ends at the content edge: x = 1000-350 = 650 in
            // landscape, or 650-350 = 300 in portrait, 20 down in the top margin. It starts empty
            // until ReportTextHeader is set. Each call adds a new control, and the setter updates
            // only the newest one.
            int i_width = 350;
            tx_reporttitle = new cJTXRText();

            if (b_landscape) 
                tx_reporttitle.Location = new System.Drawing.Point(1000 - i_width, 20);
            else
                tx_reporttitle.Location = new System.Drawing.Point(650 - i_width, 20);

            tx_reporttitle.Height = 30;
            tx_reporttitle.Width = i_width;
            tx_reporttitle.Font = new Font("Arial", 11, FontStyle.Regular);
            tx_reporttitle.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            TopMargin.Controls.Add(tx_reporttitle);
        }

        /// <summary>
        /// Viser nsversjon i topptekst - tas ikke med som standard....
        /// </summary>
        public void JTShowNSversion()
        {
            // Placed below the margin title at y 40 and right-aligned at x = 1000-150 = 850
            // (landscape) or 650-150 = 500 (portrait).
            int i_width = 150;
            string s_version = "";
            tx_nsversion = new cJTXRText();
            if (b_landscape)
                tx_nsversion.Location = new System.Drawing.Point(1000 - i_width, 40);
            else
                tx_nsversion.Location = new System.Drawing.Point(650 - i_width, 40);

            tx_nsversion.Height = 25;
            tx_nsversion.Width = i_width;
            tx_nsversion.Font = new Font("Arial", 10, FontStyle.Regular);
            tx_nsversion.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;

            try
            {
                // Query errors are ignored, which leaves s_version as the empty string.
                cActiveConn.ActiveConn.GetText("select ns_version from std_tasktype where tasktype_code='ZK1'", ref s_version);
            }
            catch
            {
            }

            // Only a 6-character value is formatted, split 4+2; for example "abcdef" becomes
            // "NS3420 abcd-ef". For any other length the control is still added but stays blank.
            if (s_version.Length == 6)
                tx_nsversion.Text = "NS3420 " + s_version.Substring(0, 4) + "-" + s_version.Substring(4, 2);

            TopMargin.Controls.Add(tx_nsversion);
        }

        public void AddParameterForm(DetailBand det, ArrayList al_where, ArrayList al_sort)
        {
            // Same as the full overload with no category, so the estimated-hours row is never
            // added.
            AddParameterForm(det, al_where, al_sort, null, null);
        }

        /// <summary>
        /// Writes the report's filter values into det, or into ReportHeader when det is null. In
        /// the header the rows start at y 70, below the title that spans y 15 to 55. Only det has
        /// its height adjusted; the header keeps its own height.
        /// </summary>
        public void AddParameterForm(DetailBand det, ArrayList al_where, ArrayList al_sort, string s_cat, string s_var)
        {
            Band tmp_det = det;
            int yLoc = 10;
            if (tmp_det == null)
            {
                tmp_det = ReportHeader;
                yLoc = 70;
            }
            // Only for category "J" and variant "REPORT" a label and a checkbox row are added
            // first, which pushes the filters down by 30. The checkbox is not bound and its state
            // is not set here.
            if (s_cat == "J" && s_var == "REPORT")
            {
                cJTXRText l_reshours = new cJTXRText();
                l_reshours.CanGrow = true;
                l_reshours.Location = new Point(10, yLoc);
                l_reshours.Width = 100;
                l_reshours.Text = cJTApplicationText.GetUserMessage("SHOWESTHOURS");
                tmp_det.Controls.Add(l_reshours);

                XRCheckBox c_reshours = new XRCheckBox();
                c_reshours.CanGrow = true;
                c_reshours.Location = new Point(120, yLoc);
                c_reshours.Width = 170;
                tmp_det.Controls.Add(c_reshours);
                yLoc += 30;
                if (det != null)
                    det.Height = yLoc + 30;


            }
            // al_where must not be null, since Count is read directly. Entries fill two columns,
            // left at x 10 and right at x 310, each with a 100-wide label and a 170-wide value at
            // x+110. y advances by 30 only after a right-hand entry. For example, three filters
            // starting at y 10 go left at 10, right at 10, then left at 40, and det height becomes
            // 40+30 = 70.
            if (al_where.Count > 0)
            {
                bool isLeft = true;
                for (int i = 0; i < al_where.Count; i++)
                {
                    int xLoc = 10;
                    if (!isLeft)
                    {
                        xLoc = 310;
                    }

                    // Each entry must be a cObject.PanQuery. The value text comes from
                    // cReportParams.GetDisplayValue.
                    cObject.PanQuery p = (cObject.PanQuery)al_where[i];
                    cJTXRText l_whereFieldText = new cJTXRText();
                    l_whereFieldText.CanGrow = true;
                    l_whereFieldText.Location = new Point(xLoc, yLoc);
                    l_whereFieldText.Width = 100;
                    l_whereFieldText.Text = p.fieldtext + ":";
                    tmp_det.Controls.Add(l_whereFieldText);

                    cJTXRText l_whereValue = new cJTXRText();
                    l_whereValue.CanGrow = true;
                    l_whereValue.Location = new Point(xLoc + 110, yLoc);
                    l_whereValue.Width = 170;
                    l_whereValue.Text = cReportParams.GetDisplayValue(p);
                    tmp_det.Controls.Add(l_whereValue);
                    if (!isLeft)
                    {
                        yLoc += 30;
                    }
                    isLeft = !isLeft;

                }
                if (det != null)
                    det.Height = yLoc + 30;
            }
        }
    }
}
