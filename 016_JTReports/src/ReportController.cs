/*
 * Acts as the base for report wrappers that keep an XtraReport in ReportView. Localized texts and
 * a company logo are passed on to the report only when it implements IReportView, and nothing
 * happens when ReportView is null. Both show methods open the report through a ReportPrintTool
 * after hooking two handlers. One handler replaces boolean parameter editors with caption-less
 * check boxes. The other widens the parameters dock panel and hides its close button once the
 * preview form appears. Subclasses are expected to set ReportName and ReportView and may override
 * either handler.
 */
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JTReports
{ 
    public abstract class ReportController
    {
        protected string ReportName { get; set; }
        protected XtraReport ReportView { get; set; }

        public void LocalizeReport(List<LocalizedText> localizedTexts)
        {
            if (ReportView == null)
                return;

            if (ReportView is IReportView)
                ((IReportView)ReportView).LocalizeReport(localizedTexts);
        }
        public void SetCompanyLogo(Image companyLogo)
        {
            if (ReportView == null)
                return;

            if (ReportView is IReportView)
                ((IReportView)ReportView).SetCompanyLogo(companyLogo);
        }
        /// <summary>
        /// ShowPreviewDialog is modal, so this call returns only after the user closes the preview.
        /// </summary>
        public void ShowReportInPreviewDialog()
        {
            if (ReportView == null)
                return;

            // Removing the handler before adding it keeps exactly one subscription when the same
            // report is shown several times; without the removal, each call would attach another
            // copy.
            ReportView.ParametersRequestBeforeShow -= new EventHandler<ParametersRequestEventArgs>(ReportView_ParametersRequestBeforeShow);
            ReportView.ParametersRequestBeforeShow += new EventHandler<ParametersRequestEventArgs>(ReportView_ParametersRequestBeforeShow);

            var printTool = new ReportPrintTool(ReportView);

            printTool.PreviewForm.Shown += PreviewForm_Shown;
            printTool.ShowPreviewDialog();
        }
        /// <summary>
        /// ShowPreview opens a modeless window, so this call returns while the preview is still
        /// open.
        /// </summary>
        public void ShowReportInPreviewWindow()
        {
            if (ReportView == null)
                return;

            ReportView.ParametersRequestBeforeShow -= new EventHandler<ParametersRequestEventArgs>(ReportView_ParametersRequestBeforeShow);
            ReportView.ParametersRequestBeforeShow += new EventHandler<ParametersRequestEventArgs>(ReportView_ParametersRequestBeforeShow);

            var printTool = new ReportPrintTool(ReportView);

            printTool.PreviewForm.Shown += PreviewForm_Shown;
            printTool.ShowPreview();
        }

        protected virtual void PreviewForm_Shown(object sender, System.EventArgs e)
        {
            foreach (DockPanel panel in ((PrintPreviewFormEx)sender).PrintControl.DockManager.Panels)
            {
                // The panel is found by its caption in three spellings; a caption in any other
                // language matches nothing, and the panel keeps its default width and close
                // button.
                if (panel.Text == "Parametere" || panel.Text == "Parametrar" || panel.Text == "Parameters")
                {
                    panel.Width = 300;
                    panel.Options.ShowCloseButton = false;
                    break;
                }
            }
        }

        protected virtual void ReportView_ParametersRequestBeforeShow(object sender, ParametersRequestEventArgs e)
        {
            foreach (ParameterInfo param in e.ParametersInformation)
            {
                if (param.Parameter.Type == typeof(bool))
                {
                    // An empty Text gives a bare check box with no caption of its own.
                    var checkEdit = new CheckEdit
                    {
                        Text = ""
                    };

                    param.Editor = checkEdit;
                }
            }
        }
    }
}
