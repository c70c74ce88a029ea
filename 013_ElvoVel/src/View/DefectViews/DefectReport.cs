/*
 * Builds a defect report in code over a list of defects: a top margin with logo and title, a
 * detail table with one labelled row per defect field, and three detail report bands listing
 * related work orders, images and documents. The defects constructor chains to the parameterless
 * one, so InitializeComponent creates every control before the data source and logo are set.
 * LocalizeReport looks texts up by control name, so the names given in InitializeComponent serve
 * as the keys.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraReports.UI;
using ElvoVel.BaseReport;
using ElvoVel.BaseReport.Model;
using ElvoVel.Model.DefectModels;

namespace ElvoVel.View.DefectViews
{
    /// <summary>
    /// The defect report: one section per defect with its fields, followed by its related work
    /// orders, images and documents. Labels are named after their localized text codes, as in the
    /// work order report.
    /// </summary>
    public class DefectReport : XtraReport, IReportView
    {
        public string ReportName;
        private XRPictureBox CompanyLogo;
        private XRLabel ReportType;
        private XRTable defectTable;
        private DetailReportBand Arbeidsordrer;
        private DetailReportBand Bilder;
        private DetailReportBand Dokumenter;

        public DefectReport()
        {
            // ReportName is the key used to look up localized texts for this report.
            ReportName = "DefectReport";
            InitializeComponent();
        }

        public DefectReport(List<Defect> defects, Image companyLogo) : this()
        {
            DataSource = defects;
            SetCompanyLogo(companyLogo);
        }

        public bool ShowImages
        {
            // Hiding the Bilder band hides its header, names and thumbnails together.
            get { return Bilder.Visible; }
            set { Bilder.Visible = value; }
        }

        public bool ShowDocuments
        {
            get { return Dokumenter.Visible; }
            set { Dokumenter.Visible = value; }
        }

        public void LocalizeReport(List<LocalizedText> localizedTexts)
        {
            // With null texts every label keeps its own text.
            if (localizedTexts == null) return;
            ReportType.Text = ReportUtil.GetLocalizedText(localizedTexts, ReportType.Name, ReportType.Text);
            // Only the first cell of each row is read; the second cell holds the bound value.
            foreach (XRTableRow row in defectTable.Rows)
            {
                XRTableCell label = row.Cells[0];
                label.Text = ReportUtil.GetLocalizedText(localizedTexts, label.Name, label.Text);
            }
            // Only controls in each band's report header are localized; detail cells carry bound
            // data.
            foreach (DetailReportBand band in new[] { Arbeidsordrer, Bilder, Dokumenter })
            {
                foreach (Band header in band.Bands)
                {
                    if (header is ReportHeaderBand)
                        foreach (XRControl control in header)
                            control.Text = ReportUtil.GetLocalizedText(localizedTexts, control.Name, control.Text);
                }
            }
        }

        public void SetCompanyLogo(Image companyLogo)
        {
            // A null logo keeps the picture box empty.
            if (companyLogo != null)
                CompanyLogo.Image = companyLogo;
        }

        /// <summary>
        /// Bands are added only after ListReport has built the three list bands and the thumbnail
        /// has been put into the Bilder detail band.
        /// </summary>
        private void InitializeComponent()
        {
            TopMarginBand topMargin = new TopMarginBand();
            CompanyLogo = new XRPictureBox { Name = "CompanyLogo" };
            ReportType = new XRLabel { Name = "DefectReport_ReportType", Text = "Feilrapport" };
            topMargin.Controls.AddRange(new XRControl[] { CompanyLogo, ReportType });

            DetailBand detail = new DetailBand { Name = "Detail" };
            defectTable = new XRTable { Name = "defectTable" };
            defectTable.Rows.AddRange(new[]
            {
                FieldRow("Defect_DefectNumber", "Feilnummer:", "DefectNumber", null),
                FieldRow("Defect_Name", "Feil:", "Name", null),
                FieldRow("Defect_Status", "Status:", "StatusText", null),
                FieldRow("Defect_DefectDate", "Dato:", "DefectDate", "{0:d}"),
                FieldRow("Defect_Equipment", "Funksjonssted:", "Equipment.EquipmentName", null),
                FieldRow("Defect_ComponentManufacturer", "Fabrikat:", "ComponentManufacturer", null),
                FieldRow("Defect_ComponentType", "Type:", "ComponentType", null),
                FieldRow("Defect_ComponentSerialNumber", "Serienummer:", "ComponentSerialNumber", null),
                FieldRow("Defect_Priority", "Prioritet:", "Priority", null),
                FieldRow("Defect_DefectMode", "Feilmodus:", "DefectMode", null),
                FieldRow("Defect_DefectCause", "Feilårsak:", "DefectCause", null),
                FieldRow("Defect_DefectDetection", "Oppdaget ved:", "DefectDetection", null),
                FieldRow("Defect_DefectResponsible", "Ansvarlig:", "DefectResponsible", null),
                FieldRow("Defect_Department", "Avdeling:", "Department", null),
                FieldRow("Defect_WorkGroup", "Arbeidsgruppe:", "WorkGroup", null),
                FieldRow("Defect_DownTime", "Nedetid:", "DownTime", null),
                FieldRow("Defect_GoalDefectJob", "Feilrettingsjobb:", "GoalDefectJobText", null),
                FieldRow("Defect_GoalCorrectiveActions", "Korrigerende tiltak:", "GoalCorrectiveActionsText", null),
                FieldRow("Defect_Comment", "Kommentar:", "Comment", null),
                FieldRow("Defect_CreatedBy", "Registrert av:", "CreatedBy", null),
                FieldRow("Defect_CreatedDate", "Registrert dato:", "CreatedDate", "{0:d}")
            });
            detail.Controls.Add(defectTable);

            Arbeidsordrer = ListReport("Arbeidsordrer", 0, "RelatedWorkOrders", "DefectRelatedWorkOrders", "Arbeidsordrer",
                new XRBinding("Text", null, "RelatedWorkOrders.NameAndCodeAndNumber"),
                new XRBinding("Text", null, "RelatedWorkOrders.StatusText"));
            Bilder = ListReport("Bilder", 1, "RelatedImages", "DefectImages", "Bilder",
                new XRBinding("Text", null, "RelatedImages.Name"));
            XRPictureBox image = new XRPictureBox { Name = "DefectImage" };
            image.DataBindings.Add(new XRBinding("Image", null, "RelatedImages.ThumbnailImage"));
            foreach (Band band in Bilder.Bands)
                if (band is DetailBand)
                    band.Controls.Add(image);
            Dokumenter = ListReport("Dokumenter", 2, "RelatedDocuments", "DefectDocuments", "Dokumenter",
                new XRBinding("Text", null, "RelatedDocuments.FileCodeAndName"),
                new XRBinding("Text", null, "RelatedDocuments.DocumentCategory"));

            Bands.AddRange(new Band[] { topMargin, detail, Arbeidsordrer, Bilder, Dokumenter });
        }

        private static XRTableRow FieldRow(string labelName, string labelText, string dataMember, string format)
        {
            XRTableCell label = new XRTableCell { Name = labelName, Text = labelText };
            // For Defect_Name the cells are Defect_Name and Defect_NameValue and the row is
            // Defect_NameRow, so only the label cell's name reaches the lookup in LocalizeReport.
            XRTableCell value = new XRTableCell { Name = labelName + "Value" };
            value.DataBindings.Add(new XRBinding("Text", null, dataMember, format));
            XRTableRow row = new XRTableRow { Name = labelName + "Row" };
            row.Cells.AddRange(new[] { label, value });
            // A field without value leaves its row out.
            FormattingRule hideEmpty = new FormattingRule { Condition = "IsNullOrEmpty([" + dataMember + "])" };
            // The condition takes the data member as written, so Equipment.EquipmentName gives
            // IsNullOrEmpty([Equipment.EquipmentName]).
            hideEmpty.Formatting.Visible = DevExpress.Utils.DefaultBoolean.False;
            row.FormattingRules.Add(hideEmpty);
            return row;
        }

        /// <summary>
        /// A sub-report over one of the defect's lists: a header label, then one table row per item.
        /// </summary>
        private static DetailReportBand ListReport(string name, int level, string dataMember, string headerName, string headerText, params XRBinding[] cells)
        {
            // Levels 0, 1 and 2 order work orders, images and documents; with
            // PrintOnEmptyDataSource false an empty list drops the band, header included.
            DetailReportBand band = new DetailReportBand { Name = name, Level = level, DataMember = dataMember };
            band.ReportPrintOptions.PrintOnEmptyDataSource = false;
            ReportHeaderBand header = new ReportHeaderBand();
            header.Controls.Add(new XRLabel { Name = headerName, Text = headerText });
            DetailBand detail = new DetailBand();
            XRTableRow row = new XRTableRow();
            // Each binding becomes one cell of a single row, in argument order, so the work order
            // and document bands get two cells and the image band one.
            foreach (XRBinding binding in cells)
            {
                XRTableCell cell = new XRTableCell();
                cell.DataBindings.Add(binding);
                row.Cells.Add(cell);
            }
            XRTable table = new XRTable();
            table.Rows.Add(row);
            detail.Controls.Add(table);
            band.Bands.AddRange(new Band[] { header, detail });
            return band;
        }
    }
}
