/*
 * Builds a printable lease-contract preview as a DevExpress report entirely in code, reading from
 * the DataSet carried by a LeieKontrakt. The constructor lays out a header band with the contract
 * id, name and customer HTML, then a detail band. That band holds up to three cost tables from
 * leasepro, leaseadd and leasesub, a grand total, and the contract's paragraphs from leasepara; a
 * footer band carries the footer HTML. Each cost row's yearly amount is scaled by
 * CalculateDateAdjustment, and paragraph texts pass through SearchAndReplaceInRTFText and
 * GetRtfText before display. Controls in the detail band are stacked with a running top offset, so
 * each block must be added in order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using NordeNia;
using WELDEBEX;
using WELDEBEX.Objektklasser;

namespace JTReports
{
    /// <summary>
    /// Define PreviewContract report.
    /// </summary>
    public class PreviewContract : cJTReportTemplet
    {
        /// <summary>
        /// Content width used by every full-width control and taken as the base for column
        /// percentages in InsertXRTableCell; it is set to 600 at the start of the constructor,
        /// before any table cell is created.
        /// </summary>
        private float _widthF;

        /// <summary>
        /// Read once per instance from the current culture and placed in front of every amount
        /// FormatCurrency produces.
        /// </summary>
        private string _currencySym = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;

        #region Constructors

        /// <summary>
        /// Builds the whole layout at construction time; the base is given a null string.
        /// kontrakt.DSObject must hold the tables lealease, leasepro, leaseadd, leasesub and
        /// leasepara, since each is indexed by name without a check.
        /// </summary>
        public PreviewContract(WELDEBEX.Objektklasser.LeieKontrakt kontrakt) : base((string)null)
        {
            // The three bands are nested in one DetailReportBand, which is attached to the report
            // only at the end of the constructor.
            DetailReportBand detailReport = new DetailReportBand();
            ReportHeaderBand reportHeader = new ReportHeaderBand();
            ReportFooterBand reportFooter = new ReportFooterBand();
            DetailBand det2 = new DetailBand();

            // Set before any cell is inserted, so InsertXRTableCell sizes columns from it rather
            // than from the row width.
            _widthF = 600;

            // Add header.
            XRLabel lblLease = new XRLabel();
            // The title and the contract id share the top 40 units, at x 200 and x 450. The next
            // two labels repeat that pattern in the following 30 units, so the header text ends at
            // y 70, where the line starts.
            lblLease.Text = string.Format("LEIEKONTRAKT");
            lblLease.LocationF = new PointF(200, 0);
            lblLease.SizeF = new SizeF(200, 40);
            lblLease.Font = cJTFonts.JTBoldFont(14f);
            reportHeader.Controls.Add(lblLease);
            XRLabel lblLeaseID = new XRLabel();
            lblLeaseID.Text = kontrakt.ContractID;
            lblLeaseID.LocationF = new PointF(450, 0);
            lblLeaseID.SizeF = new SizeF(150, 40);
            lblLeaseID.Font = cJTFonts.JTBoldFont(14f);
            reportHeader.Controls.Add(lblLeaseID);

            XRLabel lblExt = new XRLabel();
            lblExt.Text = string.Format("EKSTERN");
            lblExt.LocationF = new PointF(200, 40);
            lblExt.SizeF = new SizeF(200, 30);
            lblExt.Font = cJTFonts.JTBoldFont(10f);
            reportHeader.Controls.Add(lblExt);
            XRLabel lblLeaseName = new XRLabel();
            lblLeaseName.Text = kontrakt.ContractName;
            lblLeaseName.LocationF = new PointF(450, 40);
            lblLeaseName.SizeF = new SizeF(150, 30);
            lblLeaseName.Font = cJTFonts.JTBoldFont(10f);
            reportHeader.Controls.Add(lblLeaseName);

            // Add line.
            XRLine line = new XRLine();
            line.ForeColor = Color.LightBlue;
            line.LineWidth = 6;
            // The line sits at y 70, right under the two label rows, and spans 600 units like the
            // content width.
            line.Location = new System.Drawing.Point(5, 70);
            line.Name = "xrLine3";
            line.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            line.Size = new System.Drawing.Size(600, 9);
            reportHeader.Controls.Add(line);

            // Customer info:
            XRRichText rtCustInfo = new XRRichText();
            // Placed at y 80, below the line; CanGrow lets longer customer HTML push the band
            // taller than the nominal 100 units.
            rtCustInfo.TopF = 80;
            rtCustInfo.HeightF = 100;
            rtCustInfo.WidthF = _widthF;
            string custInfoHtml = kontrakt.CustomerInfoAsHTML;
            // A null HTML leaves the control empty instead of assigning null.
            if (custInfoHtml != null)
            {
                rtCustInfo.Html = custInfoHtml;
            }
            rtCustInfo.CanGrow = true;
            rtCustInfo.CanShrink = true;
            reportHeader.Controls.Add(rtCustInfo);

            // Contract type heading.
            int fldNextTop = 0;
            // fldNextTop is the running top position inside the detail band: each block below is
            // placed at it and then moves it down. The heading takes its nominal 100 units plus a
            // 20-unit gap, so the first table starts at 120.
            XRRichText con2 = new XRRichText();
            con2.TopF = fldNextTop;
            con2.HeightF = 100;
            con2.WidthF = _widthF;
            con2.Html = string.Format("<size = 12><b>Leiekontrakten gjelder:</b>");
            con2.CanGrow = true;
            con2.CanShrink = true;
            det2.Controls.Add(con2);
            fldNextTop += (int)con2.HeightF + 20;

            // Styles
            XRControlStyle oddStyle = new XRControlStyle();
            oddStyle.BackColor = Color.LightBlue;
            oddStyle.Name = "Odd";
            StyleSheet.Add(oddStyle);

            XRControlStyle eventStyle = new XRControlStyle();
            eventStyle.BackColor = Color.White;
            eventStyle.Name = "Even";
            StyleSheet.Add(eventStyle);

            // TableStyle gives every table an 8-point Times New Roman font. The tables refer to it
            // only through StyleName, so it must keep this name, and the grand total row builds
            // its bold font from tableStyle.Font.
            XRControlStyle tableStyle = new XRControlStyle();
            tableStyle.Font = new Font(new FontFamily("Times New Roman"), 8);
            tableStyle.Name = "TableStyle";
            StyleSheet.Add(tableStyle);

            // Column widths as percentages of _widthF, looked up by key for every cell in all four
            // tables so their columns line up; "object" at 32 gives 0.32 × 600 = 192 units. The
            // "date" width is used for both period columns.
            Dictionary<string, double> columnWidth = new Dictionary<string, double>();
            columnWidth.Add("object", 32);
            columnWidth.Add("date", 11);
            columnWidth.Add("area", 15);
            columnWidth.Add("common_pct", 10);
            columnWidth.Add("cost_sq", 15);
            columnWidth.Add("cost_year", 20);

            // Background for every second data row (the second, fourth and so on) in each cost
            // table; the other rows keep the default background.
            Color evenGroupColor = Color.WhiteSmoke;

            // Read leelease:
            double sumLeease = 0;
            // Running totals of each table's yearly amounts, combined into the grand total after
            // all three tables; a table that is skipped leaves its sum at 0.
            double sumAdd = 0;
            double sumSub = 0;
            // The first lealease row supplies the contract's rent start and end dates, which stand
            // in for a cost row's own dates when those are empty; indexing Rows[0] needs the table
            // to hold at least one row.
            System.Data.DataRow dr1 = kontrakt.DSObject.Tables["lealease"].Rows[0];

            // Concatenate "leasepro" data into a table:
            if (kontrakt.DSObject.Tables["leasepro"].Rows.Count > 0)
            {
                // The whole table is skipped when leasepro has no rows, and fldNextTop then does
                // not move.
                XRTable table = new XRTable();
                table.TopF = fldNextTop;
                table.WidthF = _widthF;
                table.CanGrow = true;
                table.CanShrink = true;
                table.StyleName = "TableStyle";
                det2.Controls.Add(table);

                // Rows and cells are added between BeginInit and EndInit, the table's
                // initialization bracket.
                table.BeginInit();
                XRTableRow headRow = new XRTableRow();
                headRow.Borders = BorderSide.Bottom;
                headRow.BorderWidth = 1;
                table.Rows.Add(headRow);
                // Seven header cells, matching the seven cells of each data row and of the sum
                // row; the third header cell is empty because it sits above the end-date column.
                InsertXRTableCell(ref headRow, "Leieobjekt", columnWidth["object"]);
                InsertXRTableCell(ref headRow, "Leieperiode", columnWidth["date"]);
                InsertXRTableCell(ref headRow, "", columnWidth["date"]);
                InsertXRTableCell(ref headRow, "Kostnad for", columnWidth["area"]);
                InsertXRTableCell(ref headRow, "Enhetspris", columnWidth["cost_sq"]).TextAlignment = TextAlignment.BottomRight;
                InsertXRTableCell(ref headRow, "Påslag", columnWidth["common_pct"]).TextAlignment = TextAlignment.BottomRight;
                InsertXRTableCell(ref headRow, "Årlig leie", columnWidth["cost_year"]).TextAlignment = TextAlignment.BottomRight;

                // Counts data rows so the shading alternates starting from the first row after the
                // header.
                int oddnessIndex = 0;
                foreach (System.Data.DataRow dr in kontrakt.DSObject.Tables["leasepro"].Rows)
                {
                    string sUnitType = "";
                    string commonPart = "";
                    double iDecCost = 0;
                    double annualCost = 0;

                    // An empty row date falls back to the contract's start or end date; DBNull
                    // prints as an empty string, so a null date also takes the fallback. The
                    // result is the share of a year the row is charged for, 1 for a full year.
                    double dateAdjustment = CalculateDateAdjustment(
                        dr["date_from"].ToString().Length == 0 ? dr1["rent_start_date"] : dr["date_from"],
                        dr["date_to"].ToString().Length == 0 ? dr1["rent_end_date"] : dr["date_to"],
                        dr["season_start_day"], dr["season_start_month"], dr["season_end_day"],
                        dr["season_end_month"]);

                    // The first non-empty rate wins: cost_year, then cost_month, then an area
                    // rate. With none of them the row shows an empty unit, a zero price and a zero
                    // amount. A rate that fails to parse leaves iDecCost at 0.
                    if (dr["cost_year"].ToString().Length > 0)
                    {
                        sUnitType = "Årlig leie";
                        double.TryParse(dr["cost_year"].ToString(), out iDecCost);
                        annualCost = iDecCost * dateAdjustment;
                    }
                    else if (dr["cost_month"].ToString().Length > 0)
                    {
                        sUnitType = "Månedlig leie";
                        double.TryParse(dr["cost_month"].ToString(), out iDecCost);
                        // A monthly rate is turned into a yearly one before the date share is
                        // applied: 1000 per month over a full year gives 12 × 1000 × 1 = 12000.
                        annualCost = 12 * iDecCost * dateAdjustment;
                    }
                    else if (dr["cost_sq"].ToString().Length > 0)
                    {
                        // The unit column shows the area with two decimals and the m2 suffix, such
                        // as "120.00 m2", with the decimal separator of the current culture.
                        sUnitType = FormatNumber(GetTextFromDB(dr["area"]), "m2");

                        double iDecAreal = 0;
                        double.TryParse(dr["area"].ToString(), out iDecAreal);
                        double.TryParse(dr["cost_sq"].ToString(), out iDecCost);
                        // Area times unit price times date share: 120 × 1500 × 1 = 180000.
                        annualCost = iDecAreal * iDecCost * dateAdjustment;

                        if (dr["common_pct"].ToString().Length > 0)
                        {
                            commonPart = string.Format("{0,3} %", dr["common_pct"]);
                            double iDecCommon = 0;
                            double.TryParse(dr["common_pct"].ToString(), out iDecCommon);
                            // The common_pct share is added on top: 10 % turns 180000 into 180000
                            // × 1.1 = 198000. The cell shows the raw value right-aligned in three
                            // characters before the percent sign.
                            annualCost = annualCost * (1 + (iDecCommon / 100));
                        }
                    }
                    sumLeease += annualCost;

                    XRTableRow row = new XRTableRow();
                    // oddnessIndex is tested before it is incremented, so the rows at index 1, 3,
                    // 5 and so on get the shaded color.
                    if (oddnessIndex % 2 == 1)
                    {
                        row.BackColor = evenGroupColor;
                    }
                    oddnessIndex++;
                    table.Rows.Add(row);

                    // Dates are shown through GetTextFromDB straight from the row, so a row whose
                    // period came from the contract fallback shows empty date cells.
                    InsertXRTableCell(
                        ref row, GetTextFromDB(dr["rent_object"]), columnWidth["object"]);
                    InsertXRTableCell(
                        ref row, GetTextFromDB(dr["date_from"]), columnWidth["date"]);
                    InsertXRTableCell(
                        ref row, GetTextFromDB(dr["date_to"]), columnWidth["date"]);
                    InsertXRTableCell(
                        ref row, sUnitType, columnWidth["area"]);
                    // The unit-price column shows whichever rate was chosen above. Amounts go
                    // through ToString and back through FormatCurrency, and both steps use the
                    // current culture.
                    InsertXRTableCell(
                        ref row, FormatCurrency(iDecCost.ToString()), columnWidth["cost_sq"]).TextAlignment = TextAlignment.BottomRight;
                    InsertXRTableCell(
                        ref row, commonPart, columnWidth["common_pct"]).TextAlignment = TextAlignment.BottomRight;
                    InsertXRTableCell(
                        ref row, FormatCurrency(annualCost.ToString()), columnWidth["cost_year"]).TextAlignment = TextAlignment.BottomRight;
                }

                // Og en blank linje hvor resultat blir kalkulert:
                XRTableRow sumRow = new XRTableRow();
                // The sum row leaves the first five cells empty and puts the label and the table's
                // total in the last two, each with a 1-unit top border.
                table.Rows.Add(sumRow);
                InsertXRTableCell(
                        ref sumRow, "", columnWidth["object"]);
                InsertXRTableCell(
                    ref sumRow, "", columnWidth["date"]);
                InsertXRTableCell(
                    ref sumRow, "", columnWidth["date"]);
                InsertXRTableCell(
                    ref sumRow, "", columnWidth["area"]);
                InsertXRTableCell(
                    ref sumRow, "", columnWidth["cost_sq"]);
                InsertXRTableCell(
                    ref sumRow, "Sum", columnWidth["common_pct"], BorderSide.Top, 1);
                InsertXRTableCell(
                    ref sumRow, FormatCurrency(sumLeease.ToString()), columnWidth["cost_year"], BorderSide.Top, 1).TextAlignment = TextAlignment.BottomRight;

                table.EndInit();

                // The next block starts 10 units below the table's height as it stands after
                // EndInit.
                fldNextTop = (int)table.TopF + (int)table.HeightF + 10;
            }

            // Concatenate "leaseadd" data into a table:
            if (kontrakt.DSObject.Tables["leaseadd"].Rows.Count > 0)
            {
                // Same layout as the leasepro table, but for added costs. No common-percentage
                // add-on applies, so that column stays empty, and the third rate choice is a count
                // of units times a unit price.
                XRTable table = new XRTable();
                table.TopF = fldNextTop;
                table.WidthF = _widthF;
                table.CanGrow = true;
                table.CanShrink = true;
                table.StyleName = "TableStyle";
                det2.Controls.Add(table);

                table.BeginInit();
                XRTableRow headRow = new XRTableRow();
                headRow.Borders = BorderSide.Bottom;
                headRow.BorderWidth = 1;
                table.Rows.Add(headRow);
                InsertXRTableCell(ref headRow, "Tilleggskostnad", columnWidth["object"]);
                InsertXRTableCell(ref headRow, "Periode", columnWidth["date"]);
                InsertXRTableCell(ref headRow, "", columnWidth["date"]);
                InsertXRTableCell(ref headRow, "Kostnad for", columnWidth["area"]);
                InsertXRTableCell(ref headRow, "Enhetspris", columnWidth["cost_sq"]).TextAlignment = TextAlignment.BottomRight;
                InsertXRTableCell(ref headRow, "", columnWidth["common_pct"]).TextAlignment = TextAlignment.BottomRight;
                InsertXRTableCell(ref headRow, "Årlig kostnad", columnWidth["cost_year"]).TextAlignment = TextAlignment.BottomRight;

                int oddnessIndex = 0;
                foreach (System.Data.DataRow dr in kontrakt.DSObject.Tables["leaseadd"].Rows)
                {
                    string sUnitType = "";
                    double iDecCost = 0;
                    double annualCost = 0;

                    double dateAdjustment = CalculateDateAdjustment(
                        dr["date_from"].ToString().Length == 0 ? dr1["rent_start_date"] : dr["date_from"],
                        dr["date_to"].ToString().Length == 0 ? dr1["rent_end_date"] : dr["date_to"],
                        dr["season_start_day"], dr["season_start_month"], dr["season_end_day"],
                        dr["season_end_month"]);

                    if (dr["cost_year"].ToString().Length > 0)
                    {
                        sUnitType = "Årlig leie";
                        double.TryParse(dr["cost_year"].ToString(), out iDecCost);
                        annualCost = iDecCost * dateAdjustment;
                    }
                    else if (dr["cost_month"].ToString().Length > 0)
                    {
                        sUnitType = "Månedlig leie";
                        double.TryParse(dr["cost_month"].ToString(), out iDecCost);
                        annualCost = 12 * iDecCost * dateAdjustment;
                    }
                    else if (dr["cost_unit"].ToString().Length > 0)
                    {
                        // The unit column shows the number of units with two decimals followed by
                        // the lower-cased unit description; a count that does not parse is shown
                        // unchanged.
                        sUnitType = FormatNumber(GetTextFromDB(dr["num_units"]), GetTextFromDB(dr["unit_description"]).ToLower());

                        double iDecUnits = 0;
                        double.TryParse(dr["num_units"].ToString(), out iDecUnits);
                        double.TryParse(dr["cost_unit"].ToString(), out iDecCost);
                        // Units times unit price times date share: 4 × 250 × 0.5 = 500.
                        annualCost = iDecUnits * iDecCost * dateAdjustment;
                    }
                    sumAdd += annualCost;

                    XRTableRow row = new XRTableRow();
                    if (oddnessIndex % 2 == 1)
                    {
                        row.BackColor = evenGroupColor;
                    }
                    oddnessIndex++;
                    table.Rows.Add(row);

                    // The first column shows cost_type where the rent table shows rent_object.
                    InsertXRTableCell(
                        ref row, GetTextFromDB(dr["cost_type"]), columnWidth["object"]);
                    InsertXRTableCell(
                        ref row, GetTextFromDB(dr["date_from"]), columnWidth["date"]);
                    InsertXRTableCell(
                        ref row, GetTextFromDB(dr["date_to"]), columnWidth["date"]);
                    InsertXRTableCell(
                        ref row, sUnitType, columnWidth["area"]);
                    InsertXRTableCell(
                        ref row, FormatCurrency(iDecCost.ToString()), columnWidth["cost_sq"]).TextAlignment = TextAlignment.BottomRight;
                    InsertXRTableCell(
                        ref row, "", columnWidth["common_pct"]).TextAlignment = TextAlignment.BottomRight;
                    InsertXRTableCell(
                        ref row, FormatCurrency(annualCost.ToString()), columnWidth["cost_year"]).TextAlignment = TextAlignment.BottomRight;
                }

                // Og en blank linje hvor resultat blir kalkulert:
                XRTableRow sumRow = new XRTableRow();
                table.Rows.Add(sumRow);
                InsertXRTableCell(
                        ref sumRow, "", columnWidth["object"]);
                InsertXRTableCell(
                    ref sumRow, "", columnWidth["date"]);
                InsertXRTableCell(
                    ref sumRow, "", columnWidth["date"]);
                InsertXRTableCell(
                    ref sumRow, "", columnWidth["area"]);
                InsertXRTableCell(
                    ref sumRow, "", columnWidth["cost_sq"]);
                InsertXRTableCell(
                    ref sumRow, "Sum", columnWidth["common_pct"], BorderSide.Top, 1);
                InsertXRTableCell(
                    ref sumRow, FormatCurrency(sumAdd.ToString()), columnWidth["cost_year"], BorderSide.Top, 1).TextAlignment = TextAlignment.BottomRight;

                table.EndInit();

                fldNextTop = (int)table.TopF + (int)table.HeightF + 10;
            }

            // Concatenate "leasesub" data into a table:
            if (kontrakt.DSObject.Tables["leasesub"].Rows.Count > 0)
            {
                // Deductions use the same rate rules as added costs; their total is subtracted in
                // the grand total.
                XRTable table = new XRTable();
                table.TopF = fldNextTop;
                table.WidthF = _widthF;
                table.CanGrow = true;
                table.CanShrink = true;
                table.StyleName = "TableStyle";
                det2.Controls.Add(table);

                table.BeginInit();
                XRTableRow headRow = new XRTableRow();
                headRow.Borders = BorderSide.Bottom;
                headRow.BorderWidth = 1;
                table.Rows.Add(headRow);
                InsertXRTableCell(ref headRow, "Fradrag", columnWidth["object"]);
                InsertXRTableCell(ref headRow, "Periode", columnWidth["date"]);
                InsertXRTableCell(ref headRow, "", columnWidth["date"]);
                InsertXRTableCell(ref headRow, "Fradrag for", columnWidth["area"]);
                InsertXRTableCell(ref headRow, "Enhetspris", columnWidth["cost_sq"]).TextAlignment = TextAlignment.BottomRight;
                InsertXRTableCell(ref headRow, "", columnWidth["common_pct"]).TextAlignment = TextAlignment.BottomRight;
                InsertXRTableCell(ref headRow, "Årlig fradrag", columnWidth["cost_year"]).TextAlignment = TextAlignment.BottomRight;

                int oddnessIndex = 0;
                foreach (System.Data.DataRow dr in kontrakt.DSObject.Tables["leasesub"].Rows)
                {
                    string sUnitType = "";
                    double iDecCost = 0;
                    double annualCost = 0;

                    double dateAdjustment = CalculateDateAdjustment(
                        dr["date_from"].ToString().Length == 0 ? dr1["rent_start_date"] : dr["date_from"],
                        dr["date_to"].ToString().Length == 0 ? dr1["rent_end_date"] : dr["date_to"],
                        dr["season_start_day"], dr["season_start_month"], dr["season_end_day"],
                        dr["season_end_month"]);

                    if (dr["cost_year"].ToString().Length > 0)
                    {
                        sUnitType = "Årlig leie";
                        double.TryParse(dr["cost_year"].ToString(), out iDecCost);
                        annualCost = iDecCost * dateAdjustment;
                    }
                    else if (dr["cost_month"].ToString().Length > 0)
                    {
                        sUnitType = "Månedlig leie";
                        double.TryParse(dr["cost_month"].ToString(), out iDecCost);
                        annualCost = 12 * iDecCost * dateAdjustment;
                    }
                    else if (dr["cost_unit"].ToString().Length > 0)
                    {
                        sUnitType = FormatNumber(GetTextFromDB(dr["num_units"]), GetTextFromDB(dr["unit_description"]).ToLower());

                        double iDecUnits = 0;
                        double.TryParse(dr["num_units"].ToString(), out iDecUnits);
                        double.TryParse(dr["cost_unit"].ToString(), out iDecCost);
                        annualCost = iDecUnits * iDecCost * dateAdjustment;
                    }
                    sumSub += annualCost;

                    XRTableRow row = new XRTableRow();
                    if (oddnessIndex % 2 == 1)
                    {
                        row.BackColor = evenGroupColor;
                    }
                    oddnessIndex++;
                    table.Rows.Add(row);

                    InsertXRTableCell(
                        ref row, GetTextFromDB(dr["cost_type"]), columnWidth["object"]);
                    InsertXRTableCell(
                        ref row, GetTextFromDB(dr["date_from"]), columnWidth["date"]);
                    InsertXRTableCell(
                        ref row, GetTextFromDB(dr["date_to"]), columnWidth["date"]);
                    InsertXRTableCell(
                        ref row, sUnitType, columnWidth["area"]);
                    InsertXRTableCell(
                        ref row, FormatCurrency(iDecCost.ToString()), columnWidth["cost_sq"]).TextAlignment = TextAlignment.BottomRight;
                    InsertXRTableCell(
                        ref row, "", columnWidth["common_pct"]).TextAlignment = TextAlignment.BottomRight;
                    InsertXRTableCell(
                        ref row, FormatCurrency(annualCost.ToString()), columnWidth["cost_year"]).TextAlignment = TextAlignment.BottomRight;
                }

                // Og en blank linje hvor resultat blir kalkulert:
                XRTableRow sumRow = new XRTableRow();
                table.Rows.Add(sumRow);
                InsertXRTableCell(
                        ref sumRow, "", columnWidth["object"]);
                InsertXRTableCell(
                    ref sumRow, "", columnWidth["date"]);
                InsertXRTableCell(
                    ref sumRow, "", columnWidth["date"]);
                InsertXRTableCell(
                    ref sumRow, "", columnWidth["area"]);
                InsertXRTableCell(
                    ref sumRow, "", columnWidth["cost_sq"]);
                InsertXRTableCell(
                    ref sumRow, "Sum", columnWidth["common_pct"], BorderSide.Top, 1);
                InsertXRTableCell(
                    ref sumRow, FormatCurrency(sumSub.ToString()), columnWidth["cost_year"], BorderSide.Top, 1).TextAlignment = TextAlignment.BottomRight;

                table.EndInit();

                fldNextTop = (int)table.TopF + (int)table.HeightF + 10;
            }

            // Summarize
            if (kontrakt.DSObject.Tables["leasepro"].Rows.Count > 0 || kontrakt.DSObject.Tables["leaseadd"].Rows.Count > 0 || kontrakt.DSObject.Tables["leasesub"].Rows.Count > 0)
            {
                // Shown only when at least one of the three tables had rows. The grand total is
                // rent plus added costs minus deductions, for example 198000 + 12000 − 5000 =
                // 205000.
                double iDecCost = sumLeease + sumAdd - sumSub;

                XRTable table = new XRTable();
                table.TopF = fldNextTop;
                table.WidthF = _widthF;
                table.CanGrow = true;
                table.CanShrink = true;
                table.StyleName = "TableStyle";
                det2.Controls.Add(table);

                table.BeginInit();
                XRTableRow footRow = new XRTableRow();
                // The one-row table reuses the same column widths, so the total lines up under the
                // sums above, in a bold version of the table font.
                footRow.Font = new Font(tableStyle.Font, FontStyle.Bold);
                table.Rows.Add(footRow);
                InsertXRTableCell(ref footRow, "", columnWidth["object"]);
                InsertXRTableCell(ref footRow, "", columnWidth["date"]);
                InsertXRTableCell(ref footRow, "", columnWidth["date"]);
                InsertXRTableCell(ref footRow, "", columnWidth["area"]);
                InsertXRTableCell(ref footRow, "", columnWidth["cost_sq"]);
                InsertXRTableCell(ref footRow, "Total sum", columnWidth["common_pct"], BorderSide.Top, 1);
                InsertXRTableCell(ref footRow, FormatCurrency(iDecCost.ToString()), columnWidth["cost_year"], BorderSide.Top, 1).TextAlignment = TextAlignment.BottomRight;

                table.EndInit();
                fldNextTop = (int)table.TopF + (int)table.HeightF + 10;
            }

            // Read the "leasepara" table (paragraph sections that should be included in the contract)
            if (kontrakt.DSObject.Tables["leasepara"].Rows.Count > 0)
            {
                // Paragraph texts are loaded as byte arrays into this DataTable before it is read;
                // IsDummy selects the FillBLOBInParagraphTable overload, the dummy case passing
                // the extra "LEAPARAGRAPH" argument.
                DataTable dt = kontrakt.DSObject.Tables["leasepara"];
                if (kontrakt.IsDummy)
                {
                    cDBParagraph.FillBLOBInParagraphTable(JTDBConn.cActiveConn.ActiveConn, ref dt, "LEAPARAGRAPH", false);
                }
                else
                {
                    cDBParagraph.FillBLOBInParagraphTable(JTDBConn.cActiveConn.ActiveConn, ref dt, false);
                }
                // Paragraphs are laid out in ascending order of their sorting column, whatever the
                // row order in the table.
                foreach (System.Data.DataRow drPara in kontrakt.DSObject.Tables["leasepara"].Select("", "sorting ASC"))
                {
                    string fields =  "<size=12><b>" + drPara["description"].ToString() + "</b><br><size=10>";
                    // cDBParagraph turns the paragraph_text bytes back into text, which GetRtfText
                    // later passes through if it already starts as RTF and wraps otherwise.
                    string paraText = cDBParagraph.GetTextFromBytes(drPara.Field<byte[]>("paragraph_text"));
                    string fldTextH = drPara["description"].ToString();

                    // if have page break, insert before text
                    if (drPara["page_break"].ToString() == "F")
                    {
                        // page_break "F" puts a page break before the paragraph's header and "E"
                        // one after its body; any other value adds none. Each break advances
                        // fldNextTop by 10 units.
                        XRPageBreak pBreak = new XRPageBreak();
                        pBreak.TopF = fldNextTop;
                        det2.Controls.Add(pBreak);
                        fldNextTop += 10;
                    }
                    // The header is the description column as bold RTF. fldNextTop moves by the
                    // nominal 100 units, and CanGrow lets the rendered control stretch past that.
                    XRRichText fldHeader = new XRRichText();
                    fldHeader.TopF = fldNextTop;
                    fldHeader.HeightF = 100;
                    fldHeader.WidthF = _widthF;
                    fldHeader.Rtf = GetRtfText(fldTextH, true);
                    fldHeader.CanGrow = true;
                    fldHeader.CanShrink = true;
                    det2.Controls.Add(fldHeader);
                    fldNextTop += 100;

                    // Bracketed column names in the body are swapped for the contract's values
                    // before the text is wrapped in RTF.
                    paraText = SearchAndReplaceInRTFText(kontrakt, paraText);
                    fields += paraText + "<br>";
                    XRRichText fldBody = new XRRichText();
                    fldBody.TopF = fldNextTop;
                    fldBody.HeightF = 100;
                    fldBody.WidthF = _widthF;
                    fldBody.Rtf = GetRtfText(paraText, false);
                    fldBody.CanGrow = true;
                    fldBody.CanShrink = true;
                    det2.Controls.Add(fldBody);

                    // if have page break, insert after text
                    fldNextTop += 100 + 10;
                    if (drPara["page_break"].ToString() == "E")
                    {
                        XRPageBreak pBreak2 = new XRPageBreak();
                        pBreak2.TopF = fldNextTop;
                        det2.Controls.Add(pBreak2);
                        fldNextTop += 10;
                    }
                }
            }

            // Footer (signature)
            XRRichText footer = new XRRichText();
            // TopF 80 is measured within the report footer band, not the detail band.
            footer.TopF = 80;
            footer.HeightF = 100;
            footer.WidthF = _widthF;
            string footerHtml = kontrakt.ReportFooterAsHTML;
            if (footerHtml != null)
            {
                footer.Html = footerHtml;
            }
            footer.CanGrow = true;
            footer.CanShrink = true;
            reportFooter.Controls.Add(footer);

            // Add bands.
            detailReport.Bands.Add(reportHeader);
            // Header, detail and footer go into the DetailReportBand in that order, and that band
            // is the one added to the report's own Bands.
            detailReport.Bands.Add(det2);
            detailReport.Bands.Add(reportFooter);
            Bands.Add(detailReport);
        }


        /// <summary>
        /// Replaces each [name] in paraText with the value of column name from the lealease row
        /// found by primary key kontrakt.Lealease_ID, so that table needs a primary key.
        /// Placeholders are located in the plain text an XRRichText extracts from the RTF, while
        /// the replacement is made in the RTF string itself. Two cursors walk both texts in
        /// parallel and stay in step only while placeholders appear in the same order in both.
        /// </summary>
        private static string SearchAndReplaceInRTFText(WELDEBEX.Objektklasser.LeieKontrakt kontrakt, string paraText)
        {
            XRRichText tmpfld = new XRRichText();
            tmpfld.Rtf = paraText;
            string fldText = tmpfld.Text;
            // leftbracePos and rightBracePos index the plain text; the rtf-prefixed pair index the
            // RTF string.
            int leftbracePos = fldText.IndexOf("[");
            int rightBracePos = 0;
            int rtfleftbracePos = paraText.IndexOf("[");
            int rtfrightBracePos = 0;
            while (leftbracePos != -1)
            {
                try
                {
                    rightBracePos = fldText.IndexOf("]", leftbracePos);
                    if (rightBracePos == -1)
                    {
                        break;
                    }
                    // get field name.
                    string fldName = fldText.Substring(leftbracePos, rightBracePos - leftbracePos).Trim(new char[] { '[', ']' });
                    // get value.
                    object fldValue = kontrakt.DSObject.Tables["lealease"].Rows.Find(kontrakt.Lealease_ID)[fldName];
                    string fldValue2 = "";
                    // Dates use the short date format of the current culture. DBNull is not null,
                    // so it becomes its empty ToString result; other values also use ToString.
                    if (fldValue is DateTime)
                    {
                        fldValue2 = ((DateTime)fldValue).ToShortDateString();
                    }
                    else if (fldValue != null)
                    {
                        fldValue2 = fldValue.ToString();
                    }
                    // Replace in RTF text
                    rtfrightBracePos = paraText.IndexOf("]", rtfleftbracePos);
                    // The RTF substring runs from '[' through the next ']', inclusive; Replace
                    // swaps every occurrence of it in the RTF, not just the first.
                    string strSub = paraText.Substring(rtfleftbracePos, rtfrightBracePos+1 - rtfleftbracePos);
                    paraText = paraText.Replace(strSub, fldValue2);
                    // The search resumes at the same index, because the placeholder that stood
                    // there has just been replaced.
                    rtfleftbracePos = paraText.IndexOf("[", rtfleftbracePos);

                    // The plain text gets the same substitution, so both cursors move on to the
                    // next placeholder together.
                    fldText = fldText.Replace("[" + fldName + "]", fldValue2);
                    leftbracePos = fldText.IndexOf("[", leftbracePos);
                }
                catch (System.ArgumentException ae)
                {
                    string extra = "";
                    // Adds the text between the first pair of single quotes in the exception
                    // message, such as a column name, after a colon. Without a quote, nothing is
                    // added.
                    int pos = ae.Message.IndexOf("'");
                    if (pos != -1)
                    {
                        extra = ": " + ae.Message.Substring(pos+1, ae.Message.IndexOf("'", pos + 1) - pos - 1);
                    }
                    JTUserMessage.cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("LEA_PARAFIELDNOTFOUND") + extra);
                    // Skips past the failed placeholder. The RTF position moves past it too, and
                    // that placeholder stays in the output.
                    leftbracePos = fldText.IndexOf("[", leftbracePos + 1);
                    rtfleftbracePos = paraText.IndexOf("[", rtfleftbracePos + 1);
                }
                catch (System.Exception e)
                {
                    throw e;
                }
            }
            // A '[' with no ']' after it in the plain text ends the scan and leaves the rest of
            // the text unchanged.
            return paraText;
        }

        /// <summary>
        /// Wraps plain text in a minimal RTF document: headers get bold at \fs24 and body text
        /// \fs20. RTF font sizes are in half-points, so these are 12 and 10 points. Text already
        /// starting with the RTF header is returned as is.
        /// </summary>
        private string GetRtfText(string paraText, bool header)
        {
            if (paraText.StartsWith("{\rtf") || paraText.StartsWith("{\\rtf"))
            {
                return paraText;
            }

            if (header)
            {
                paraText = string.Format("{0}{1}{2}", @"{\rtf1\deff0\fs24\b ", paraText, @"\par}");
            }
            else
            {
                paraText = string.Format("{0}{1}{2}", @"{\rtf1\deff0\fs20 ", paraText, @"\par}");
            }

            return paraText;
        }


        /// <summary>
        /// Returns the share of a year a cost applies for: 0 when there is no start date, 1 for a
        /// full year, otherwise a ratio of days. dateFrom and dateTo must be DBNull or DateTime,
        /// since they are cast directly.
        /// </summary>
        private double CalculateDateAdjustment(object dateFrom, object dateTo, object startDSeason, object startMSeason, object endDSeason, object endMSeason)
        {
            double res = 1;
            bool fullPeriod = true;
            if (dateFrom is System.DBNull)
            {
                return 0;
            }
            DateTime dt = (DateTime)dateFrom;
            // If the period is shorter than a year, only part of the yearly rent applies.
            if (!(dateTo is System.DBNull))
            {
                DateTime dt2 = (DateTime)dateTo;
                TimeSpan ts = dt2 - dt;
                // Only a span from 1 day up to two days short of the start year's length counts as
                // partial. In a 365-day year, 181 days gives 181 / 365 ≈ 0.496, while 364 or more
                // days, or a zero or negative span, keeps 1.
                if (ts.Days < this.DaysInYear(dt.Year) - 1 && ts.Days > 0)
                {
                    // Decrease rent proportional to number of days rented.
                    res = (double)ts.Days / (double)this.DaysInYear(dt.Year);
                    fullPeriod = false;
                }
            }
            // The season only applies when all four season fields are present and the date span
            // did not already reduce the rent.
            if (!(startDSeason is System.DBNull) && !(startMSeason is System.DBNull) && !(endDSeason is System.DBNull) && !(endMSeason is System.DBNull))
            {
                if (startDSeason != null && startMSeason != null && endDSeason != null && endMSeason != null)
                {
                    if (fullPeriod)
                    {
                        // Decrease rent proportional to number of days rented.
                        DateTime dt1Start = new DateTime(DateTime.Now.Year, int.Parse(startMSeason.ToString()), int.Parse(startDSeason.ToString()));
                        DateTime dt1End = new DateTime(DateTime.Now.Year, int.Parse(endMSeason.ToString()), int.Parse(endDSeason.ToString()));
                        TimeSpan ts2 = dt1End - dt1Start;
                        if (ts2.Days > 0)
                        {
                            res = (double)ts2.Days / (double)this.DaysInYear(DateTime.Now.Year);
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Used as the denominator for both day ratios.
        /// </summary>
        private int DaysInYear(int year)
        {
            if (DateTime.IsLeapYear(year))
            {
                return 366;
            }
            return 365;
        }


        /// <summary>
        /// Turns a cell value into display text: null or DBNull give an empty string, and dates use
        /// the short date format. Numeric text is reformatted through double, so "12.50" shows as
        /// "12.5" under a culture with a '.' separator. Anything else goes through ToString.
        /// </summary>
        private string GetTextFromDB(object dbObject)
        {
            if (dbObject == null || dbObject is System.DBNull)
            {
                return "";
            }
            if (dbObject is DateTime)
            {
                return ((DateTime)dbObject).ToShortDateString();
            }
            double dbl = 0;
            if (double.TryParse(dbObject.ToString(), out dbl))
            {
                return dbl.ToString();
            }
            return dbObject.ToString();
        }

        /// <summary>
        /// Formats a numeric string with two decimals and an optional unit after a space, so "120"
        /// with "m2" gives "120.00 m2"; text that does not parse is returned unchanged.
        /// </summary>
        private string FormatNumber(string number, string unit)
        {
            double dbl = 0;
            if (double.TryParse(number, out dbl))
            {
                if (unit == null)
                {
                    return string.Format("{0:f2}", dbl);
                }
                else
                {
                    return string.Format("{0:f2} {1}", dbl, unit);
                }
            }
            return string.Format("{0}", number);
        }

        /// <summary>
        /// Puts the culture's currency symbol in front of the amount, which is right-aligned in a
        /// 15-character field with two decimals. Text that does not parse comes back unchanged.
        /// </summary>
        private string FormatCurrency(string amount)
        {
            double dbl = 0;
            if (double.TryParse(amount, out dbl))
            {
                return string.Format("{0}{1,15:# ##0.00}", _currencySym, dbl);
            }
            return amount.ToString();
        }

        /// <summary>
        /// Adds a cell exactly as the overload below does, then sets its border side and width; the
        /// sum and total cells use it for their top border.
        /// </summary>
        private XRTableCell InsertXRTableCell(ref XRTableRow row, string cellText, double cellWidth, BorderSide borderSide, int borderWidth)
        {
            XRTableCell cell = this.InsertXRTableCell(ref row, cellText, cellWidth);
            cell.Borders = borderSide;
            cell.BorderWidth = borderWidth;
            return cell;
        }

        /// <summary>
        /// Appends a cell whose width is percentWidth percent of _widthF, or of the row's width
        /// when _widthF is not positive; 15 gives 0.15 × 600 = 90 units. A width of 0 or outside 0
        /// to 100 leaves the cell's width unset. Cells start bottom-left aligned, and callers
        /// right-align numeric ones through the returned cell.
        /// </summary>
        private XRTableCell InsertXRTableCell(ref XRTableRow row, string cellText, double percentWidth)
        {
            XRTableCell cell = new XRTableCell();
            cell.Text = cellText;
            if (percentWidth != 0 && percentWidth >= 0 && percentWidth <= 100)
            {
                if (this._widthF > 0)
                {
                    cell.WidthF = (float)(this._widthF * (percentWidth / 100));
                }
                else
                {
                    cell.WidthF = (float)(row.WidthF * (percentWidth / 100));
                }
            }
            cell.TextAlignment = TextAlignment.BottomLeft;
            row.Cells.Add(cell);
            return cell;
        }

        #endregion

    }
}
