/*
 * Sends a DevExpress report held in ReportView to a preview window, a printer or an export file.
 * ReportView and ReportName are protected and are never assigned in this class, so a derived class
 * must set ReportView first. Until then LocalizeReport and SetCompanyLogo do nothing, and
 * SendToOutputDestination cannot run. Texts and the logo are passed on only when the report
 * implements IReportView. When printing, the paths in RelatedDocumentsToBePrinted are printed
 * after the report, in list order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using ElvoVel.BaseReport.Model;
using NordeNia;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using CommonLibraries.DatabaseManager;

namespace ElvoVel.BaseReport.Controller
{
    public class BaseReportController
    {
        /// <summary>
        /// Shared with derived classes and set once by the constructor.
        /// </summary>
        protected DatabaseHandler DatabaseHandler;
        protected string ReportName { get; set; }
        protected XtraReport ReportView { get; set; }
        public List<string> RelatedDocumentsToBePrinted { get; set; }

        public BaseReportController(DatabaseHandler databaseHandler)
        {
            DatabaseHandler = databaseHandler;
        }

        public void LocalizeReport(List<LocalizedText> localizedTexts)
        {
            // Skipped without error when no report is assigned. A report that does not implement
            // IReportView is also left untouched.
            if (ReportView == null) return;
            if (ReportView is IReportView)
                ((IReportView)ReportView).LocalizeReport(localizedTexts);
        }

        public void SetCompanyLogo(Image companyLogo)
        {
            if (ReportView == null) return;
            if (ReportView is IReportView)
                ((IReportView)ReportView).SetCompanyLogo(companyLogo);
        }

        /// <summary>
        /// Accepts exactly "Preview" or "Print", or "File" followed directly by the target path.
        /// For example, "FileC:\out\r.pdf" exports to C:\out\r.pdf. Matching is case sensitive, any
        /// other value does nothing, and a null value throws at the StartsWith check.
        /// </summary>
        public void SendToOutputDestination(string outputDestination)
        {
            if (outputDestination == "Preview")
                ReportView.ShowPreview();
            else if (outputDestination == "Print")
            {
                ReportView.Print();
                // Each related document gets its 1-based position in the list as the third
                // argument.
                List<string> pdfs = RelatedDocumentsToBePrinted;
                if (pdfs != null && pdfs.Count > 0)
                {
                    for (int i = 0; i < pdfs.Count; i++)
                    {
                        cShowDocument.PrintDocObject(JTDBConn.cActiveConn.ActiveConn, pdfs[i], i + 1); 
                    }
                }
            }
            else if (outputDestination.StartsWith("File"))
            {
                // Removes the four-character "File" prefix. What remains is the full export path,
                // not just an extension.
                string ext = outputDestination.Substring(4);
                // The extension is compared in lower case, so ".PDF" also matches. A path with no
                // extension falls through to the user message.
                string formatExt = Path.GetExtension(ext).ToLower();
                if (formatExt == ".pdf")
                {
                    ReportView.ExportToPdf(ext);
                }
                else if (formatExt == ".html" || formatExt == ".htm")
                {
                    ReportView.ExportToHtml(ext);
                }
                else if (formatExt == ".rtf")
                {
                    ReportView.ExportToRtf(ext);
                }
                else
                {
                    // Shows a message for an unknown extension and writes nothing.
                    JTUserMessage.cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("UNVALIDExportFormat"));
                }
            }
        }
    }
}
