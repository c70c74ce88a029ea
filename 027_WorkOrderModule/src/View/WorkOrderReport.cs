/*
 * Builds a DevExpress report over a list of work orders. It has a header band with the logo, a
 * detail band of caption and value rows followed by two rich-text blocks, and four sub-reports at
 * levels 1 to 4 bound to each order's ExecutingPersons, Tasks, RelatedImages and RelatedDocuments.
 * The detail-band helpers share nextTop, which they advance as they stack controls, and the band's
 * height is read from it after the last call. ShowImages and ShowDocuments switch the photo and
 * document sub-reports on or off by their Visible flag.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using WorkOrderModule.Model;

namespace WorkOrderModule.View
{
    /// <summary>
    /// The work order report: one page section per order with the company logo, the order's
    /// fields and texts, its personnel and tasks, and, when chosen, its photos and documents.
    /// </summary>
    public class WorkOrderReport : XtraReport
    {
        private ReportHeaderBand reportHeader;
        private XRPictureBox companyLogoPicture;
        private DetailBand detail;
        private DetailReportBand personsReport;
        private DetailReportBand tasksReport;
        private DetailReportBand imagesReport;
        private DetailReportBand documentsReport;

        /// <summary>
        /// The Y position for the next control in the detail band. AddField adds 20 and AddText
        /// adds 30, so 15 fields and 2 texts end at 15×20 + 2×30 = 360, which becomes the detail
        /// height.
        /// </summary>
        private float nextTop;

        public WorkOrderReport(List<WorkOrder> workOrders, Image companyLogo)
        {
            InitializeComponent();
            DataSource = workOrders;

            // Without a logo the picture stays empty.
            if (companyLogo != null)
                companyLogoPicture.Image = companyLogo;
        }

        public bool ShowImages
        {
            get { return imagesReport.Visible; }
            set { imagesReport.Visible = value; }
        }

        public bool ShowDocuments
        {
            get { return documentsReport.Visible; }
            set { documentsReport.Visible = value; }
        }

        private void InitializeComponent()
        {
            companyLogoPicture = new XRPictureBox();
            companyLogoPicture.LocationFloat = new PointFloat(0F, 0F);
            companyLogoPicture.SizeF = new SizeF(200F, 60F);
            companyLogoPicture.Sizing = ImageSizeMode.ZoomImage;
            reportHeader = new ReportHeaderBand();
            reportHeader.HeightF = 70F;
            reportHeader.Controls.Add(companyLogoPicture);

            detail = new DetailBand();
            nextTop = 0F;
            AddField(detail, "Jobbordre", "NameAndCode");
            AddField(detail, "Status", "Status");
            AddField(detail, "Anlegg", "PlantName");
            AddField(detail, "Adresse", "PlantAddress");
            AddField(detail, "Utstyr", "EquipmentName");
            AddField(detail, "Prioritet", "PriorityText");
            AddField(detail, "Årsak", "CauseText");
            AddField(detail, "Omstendighet", "ConditionText");
            AddField(detail, "Sikkerhetskrav", "RequirementsText");
            AddField(detail, "Ansvarlig avdeling", "ResponsibleDepartmentText");
            AddField(detail, "Utførende avdeling", "ExecutingDepartmentText");
            AddField(detail, "Ansvarlig", "ResponsiblePersonName");
            AddField(detail, "Planlagt start", "PlannedStartDate", "{0:d}");
            AddField(detail, "Planlagt ferdig", "PlannedFinishDate", "{0:d}");
            AddField(detail, "Frist ferdig", "EstimatedFinishDate", "{0:d}");
            AddText(detail, "WorkOrderText");
            AddText(detail, "HESText");
            detail.HeightF = nextTop;

            personsReport = NewDetailReport(1, "ExecutingPersons",
                NewLabel("ExecutingPersons.Category", 0F, 100F),
                NewLabel("ExecutingPersons.CategoryDescription", 100F, 250F),
                NewLabel("ExecutingPersons.HoursEstimated", 350F, 100F),
                NewLabel("ExecutingPersons.Hours", 450F, 100F));
            tasksReport = NewDetailReport(2, "Tasks",
                NewLabel("Tasks.Parameter", 0F, 60F),
                NewLabel("Tasks.Description", 60F, 290F),
                NewLabel("Tasks.Value", 350F, 100F),
                NewLabel("Tasks.ReadBy", 450F, 150F));

            XRPictureBox imagePicture = new XRPictureBox();
            imagePicture.DataBindings.Add(new XRBinding("Image", null, "RelatedImages.Thumbnail"));
            imagePicture.LocationFloat = new PointFloat(0F, 0F);
            imagePicture.SizeF = new SizeF(300F, 200F);
            imagePicture.Sizing = ImageSizeMode.ZoomImage;
            XRLabel imageTitle = NewLabel("RelatedImages.Title", 0F, 300F);
            imageTitle.LocationFloat = new PointFloat(0F, 200F);
            imagesReport = NewDetailReport(3, "RelatedImages", imagePicture, imageTitle);

            XRPictureBox documentIcon = new XRPictureBox();
            documentIcon.DataBindings.Add(new XRBinding("Image", null, "RelatedDocuments.Icon"));
            documentIcon.LocationFloat = new PointFloat(0F, 0F);
            documentIcon.SizeF = new SizeF(20F, 20F);
            documentIcon.Sizing = ImageSizeMode.ZoomImage;
            documentsReport = NewDetailReport(4, "RelatedDocuments", documentIcon,
                NewLabel("RelatedDocuments.Title", 25F, 325F),
                NewLabel("RelatedDocuments.FileName", 350F, 250F));

            Bands.AddRange(new Band[] { reportHeader, detail, personsReport, tasksReport, imagesReport, documentsReport });
        }

        private void AddField(Band band, string caption, string dataMember)
        {
            AddField(band, caption, dataMember, null);
        }

        /// <summary>
        /// The value label is moved to nextTop here because NewLabel always places its label at Y
        /// 0.
        /// </summary>
        private void AddField(Band band, string caption, string dataMember, string format)
        {
            XRLabel captionLabel = new XRLabel();
            captionLabel.Text = caption;
            captionLabel.Font = new Font("Arial", 9F, FontStyle.Bold);
            captionLabel.LocationFloat = new PointFloat(0F, nextTop);
            captionLabel.SizeF = new SizeF(150F, 20F);

            XRLabel valueLabel = NewLabel(dataMember, 150F, 450F, format);
            valueLabel.LocationFloat = new PointFloat(150F, nextTop);

            band.Controls.AddRange(new XRControl[] { captionLabel, valueLabel });
            nextTop += 20F;
        }

        private void AddText(Band band, string dataMember)
        {
            XRRichText text = new XRRichText();
            text.DataBindings.Add(new XRBinding("Rtf", null, dataMember));
            // The 5-point gap above the 25-high box plus the box itself make up the 30-point step
            // below.
            text.LocationFloat = new PointFloat(0F, nextTop + 5F);
            text.SizeF = new SizeF(600F, 25F);
            band.Controls.Add(text);
            nextTop += 30F;
        }

        private static XRLabel NewLabel(string dataMember, float left, float width)
        {
            return NewLabel(dataMember, left, width, null);
        }

        private static XRLabel NewLabel(string dataMember, float left, float width, string format)
        {
            XRLabel label = new XRLabel();
            // Only a non-null format uses the formatting binding, such as "{0:d}" for the three
            // date fields.
            label.DataBindings.Add(format == null ? new XRBinding("Text", null, dataMember) : new XRBinding("Text", null, dataMember, format));
            label.Font = new Font("Arial", 9F);
            // Y 0 puts the label at the top of a sub-report row, and callers that stack controls
            // move it afterwards.
            label.LocationFloat = new PointFloat(left, 0F);
            label.SizeF = new SizeF(width, 20F);
            return label;
        }

        /// <summary>
        /// A sub-report over one list of the order, one detail row per item.
        /// </summary>
        private static DetailReportBand NewDetailReport(int level, string dataMember, params XRControl[] controls)
        {
            DetailBand rows = new DetailBand();
            rows.Controls.AddRange(controls);
            // The row height is the lowest bottom edge among the controls. For photos, the title
            // at Y 200 plus its height of 20 gives 220.
            float height = 0F;
            foreach (XRControl control in controls)
            {
                height = System.Math.Max(height, control.LocationFloat.Y + control.SizeF.Height);
            }
            rows.HeightF = height;

            DetailReportBand report = new DetailReportBand();
            report.DataMember = dataMember;
            report.Level = level;
            report.Bands.Add(rows);
            return report;
        }
    }
}
