/*
 * Builds a printable work order report from a list of work orders. The constructor binds the list
 * as the report's data source, sets a watermark text from localized texts when the first order's
 * status is "O", and adjusts customer-specific rows through CustomFields. After construction,
 * callers can translate labels and table cells with LocalizeReport, replace the logo, collapse
 * estimate columns and show or hide previous conditions. During printing, eight level-row handlers
 * use the stored database handler and the current row's equipment level to decide whether each
 * equipment-level row prints, so the handler must be assigned before the report renders.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraReports.UI;
using ElvoVel.WorkOrderReport.Database;
using ElvoVel.WorkOrderReport.Model;
using ElvoVel.BaseReport;
using ElvoVel.BaseReport.EquipmentModels;
using ElvoVel.BaseReport.Model;


namespace ElvoVel.View.WorkOrderViews
{
    public partial class WorkOrderReport : XtraReport, IReportView
    {
        /// <summary>
        /// Used by CustomFields and by every level-row print handler. The parameterless constructor
        /// leaves it null, so it must be assigned before those run.
        /// </summary>
        public WorkOrderReportDatabaseHandler WorkOrderReportDatabaseHandler { get; set; }
        private System.ComponentModel.IContainer components = null;
        public WorkOrderReport()
        {
            // Set before InitializeComponent; it is the key later passed to GetLocalizedTexts for
            // the watermark lookup.
            ReportName = "WorkOrderReport";
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before anything
        /// below touches them.
        /// </summary>
        public WorkOrderReport(List<DravoRiaWorkOrder> workorders, WorkOrderReportDatabaseHandler workOrderReportDatabaseHandler):this()
        {
            // Any exception in this block is caught and discarded, so construction completes with
            // only the settings applied before the failure.
            try
            {                
                WorkOrderReportDatabaseHandler = workOrderReportDatabaseHandler;
                objectDataSource1.DataSource = workorders;
                
                // The first order's status alone decides the watermark for the whole list. The
                // short-circuit order keeps workorders[0] from being read when the list is null or
                // empty.
                if (workorders != null && workorders.Count > 0 && workorders[0].SystemStatus == "O")
                {
                    var localizedText = workOrderReportDatabaseHandler.GetLocalizedTexts(ReportName, "Watermark");
                    // Passes a fixed text in the same third-argument slot that
                    // LocalizeReportRecursively fills with a control's current text.
                    Watermark.Text = ReportUtil.GetLocalizedText(localizedText, "Watermark",
                            "IKKE KLAR FOR UTFØRELSE");
                }
                CustomFields(WorkOrderReportDatabaseHandler.CustomerNumber());
            }
            catch { }
        }

        /// <summary>
        /// A null list leaves every text unchanged; otherwise each top-level band is walked in
        /// turn.
        /// </summary>
        public void LocalizeReport(List<LocalizedText> localizedTexts)
        {
            if (localizedTexts == null) return;
            foreach (Band band in Bands)
            {
                LocalizeReportRecursively(localizedTexts, band);
            }
        }

        /// <summary>
        /// Dispatch uses exact GetType comparisons, so subclasses of the listed types are not
        /// matched. Nested bands recurse, XRLabel texts are looked up by control name with the
        /// current text passed along, and other control types are left untouched.
        /// </summary>
        public void LocalizeReportRecursively(List<LocalizedText> localizedTexts, Band band)
        {
            foreach (XRControl control in band)
            {
                if (control.GetType() == typeof(DetailBand) || control.GetType() == typeof(DetailReportBand) || 
                    control.GetType() == typeof(ReportHeaderBand) || control.GetType() == typeof(GroupHeaderBand) || control.GetType() == typeof(GroupFooterBand))
                    LocalizeReportRecursively(localizedTexts, (Band) control);
                else if (control.GetType() == typeof(XRLabel))
                    control.Text = ReportUtil.GetLocalizedText(localizedTexts, control.Name, control.Text);
                else if (control.GetType() == typeof(XRTable))
                {
                    // Only cells reached through rows are translated, each by its own name; the
                    // table's own Text is not touched.
                    foreach (XRTableRow row in (XRTable) control)
                    {
                        foreach (XRTableCell cell in row)
                            cell.Text = ReportUtil.GetLocalizedText(localizedTexts,cell.Name,cell.Text);
                    }
                }
            }
        }

        public void SetCompanyLogo(Image companyLogo)
        {
            // A null logo keeps whatever image the designer set.
            if(companyLogo != null)
                CompanyLogo.Image = companyLogo;            
        }

        /// <summary>
        /// Setting true changes nothing, and widths already zeroed are not restored; the getter
        /// always reports false.
        /// </summary>
        public bool ShowEstimatedHours
        {
            get
            {
                return false;
            }
            set
            {                        
                // Widths are set to zero rather than hiding the cells. Each of the four commented
                // groups is handled independently.
                if (!value)
                {
                    // Personell

                    WorkOrderPersons_HoursEstimated.Width = 0;
                    xrTableCell190.Width = 0;
                    xrTableCell204.Width = 0;


                    // Mateiell

                    WorkOrderResources_PersonnellEstimated_EstimatedAmount.Width = 0;
                    xrTableCell165.Width = 0;
                    xrTableCell169.Width = 0;
                    xrTableCell173.Width = 0;
                    xrTableCell195.Width = 0;
                    
                    
                    // Artikler

                    WorkOrderResources_ArticlesEstimated_EstimatedAmount.Width = 0;
                    xrTableCell243.Width = 0;
                    xrTableCell252.Width = 0;
                    xrTableCell304.Width = 0;


                    // Andre kostnander
                    
                    WorkOrderResources_OtherCostsEstimated_EstimatedAmount.Width = 0;
                    xrTableCell399.Width = 0;
                    xrTableCell403.Width = 0;
                }
            } 
        }

        public bool ShowPreviousConditions
        {
            get
            {
                return false;
            }
            set
            {
                // Visibility follows the assigned value directly, regardless of the getter.
                PreviousConditions.Visible = value;
            }
        }

        /// <summary>
        /// Reads the database handler, so it must run after that property is assigned. The
        /// approved-field check applies to every customer.
        /// </summary>
        public void CustomFields(string customerNumber)
        {
            if (!WorkOrderReportDatabaseHandler.UseApprovedField()) systemStatusRow.Visible = false;
            
            // Both numbers show KundespesifikkeFelter. For example, "2016" shows them but leaves
            // the safety rows unchanged.
            if(customerNumber == "20758" || customerNumber == "2016")
            {
                KundespesifikkeFelter.Visible = true;
            }

            // Only "20758" swaps safetyResponsibleRow for safetyResponsibleHVRow.
            if (customerNumber == "20758")
            {
                safetyResponsibleRow.Visible = false;
                safetyResponsibleHVRow.Visible = true;
            }
        }

        /// <summary>
        /// Runs before each print of this row. It casts the current row to DravoRiaWorkOrder and
        /// cancels printing when level 1 is configured hidden or the equipment level is below 1.
        /// For example, an equipment level of 3 prints the rows for levels 1 to 3 and cancels 4 to
        /// 8, provided those levels are visible.
        /// </summary>
        private void level1Row_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            DravoRiaWorkOrder workOrder = (DravoRiaWorkOrder)Report.GetCurrentRow();
            // A new EquipmentPrompts is built on every call; none is cached between rows.
            EquipmentPrompts equipmentPrompts = new EquipmentPrompts(WorkOrderReportDatabaseHandler);

            e.Cancel = !equipmentPrompts.GetLevelVisibility(1) || workOrder.Equipment.EquipmentLevel < 1;
        }

        /// <summary>
        /// Same rule as level1Row_BeforePrint, with threshold 2.
        /// </summary>
        private void level2Row_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            DravoRiaWorkOrder workOrder = (DravoRiaWorkOrder)Report.GetCurrentRow();
            EquipmentPrompts equipmentPrompts = new EquipmentPrompts(WorkOrderReportDatabaseHandler);

            e.Cancel = !equipmentPrompts.GetLevelVisibility(2) || workOrder.Equipment.EquipmentLevel < 2;
        }

        /// <summary>
        /// Same rule with threshold 3.
        /// </summary>
        private void level3Row_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            DravoRiaWorkOrder workOrder = (DravoRiaWorkOrder)Report.GetCurrentRow();
            EquipmentPrompts equipmentPrompts = new EquipmentPrompts(WorkOrderReportDatabaseHandler);

            e.Cancel = !equipmentPrompts.GetLevelVisibility(3) || workOrder.Equipment.EquipmentLevel < 3;
        }

        /// <summary>
        /// Same rule with threshold 4.
        /// </summary>
        private void level4Row_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            DravoRiaWorkOrder workOrder = (DravoRiaWorkOrder)Report.GetCurrentRow();
            EquipmentPrompts equipmentPrompts = new EquipmentPrompts(WorkOrderReportDatabaseHandler);

            e.Cancel = !equipmentPrompts.GetLevelVisibility(4) || workOrder.Equipment.EquipmentLevel < 4;
        }

        /// <summary>
        /// Same rule with threshold 5.
        /// </summary>
        private void level5Row_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            DravoRiaWorkOrder workOrder = (DravoRiaWorkOrder)Report.GetCurrentRow();
            EquipmentPrompts equipmentPrompts = new EquipmentPrompts(WorkOrderReportDatabaseHandler);

            e.Cancel = !equipmentPrompts.GetLevelVisibility(5) || workOrder.Equipment.EquipmentLevel < 5;
        }

        /// <summary>
        /// Same rule with threshold 6.
        /// </summary>
        private void level6Row_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            DravoRiaWorkOrder workOrder = (DravoRiaWorkOrder)Report.GetCurrentRow();
            EquipmentPrompts equipmentPrompts = new EquipmentPrompts(WorkOrderReportDatabaseHandler);

            e.Cancel = !equipmentPrompts.GetLevelVisibility(6) || workOrder.Equipment.EquipmentLevel < 6;
        }

        /// <summary>
        /// Same rule with threshold 7.
        /// </summary>
        private void level7Row_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            DravoRiaWorkOrder workOrder = (DravoRiaWorkOrder)Report.GetCurrentRow();
            EquipmentPrompts equipmentPrompts = new EquipmentPrompts(WorkOrderReportDatabaseHandler);

            e.Cancel = !equipmentPrompts.GetLevelVisibility(7) || workOrder.Equipment.EquipmentLevel < 7;
        }

        /// <summary>
        /// Threshold 8, the deepest level handled here; equipment deeper than 8 gets no further
        /// rows.
        /// </summary>
        private void level8Row_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            DravoRiaWorkOrder workOrder = (DravoRiaWorkOrder)Report.GetCurrentRow();
            EquipmentPrompts equipmentPrompts = new EquipmentPrompts(WorkOrderReportDatabaseHandler);

            e.Cancel = !equipmentPrompts.GetLevelVisibility(8) || workOrder.Equipment.EquipmentLevel < 8;
        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose; base disposal runs in
        /// both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
