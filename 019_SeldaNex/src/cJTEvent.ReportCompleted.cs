/*
 * Part of cJTEvent that handles the end of the background report job. It reads the RepResult
 * placed in e.Result and branches first on the report type, then on the report's Output text, with
 * Preview as the fallback for any other value.
 */
using System;
using System.ComponentModel;
using System.IO;
using JTReports;
using JTUserMessage;
using NordeNia;

namespace SeldaNex
{
    public partial class cJTEvent
    {
        /// <summary>
        /// Runs on the UI thread when bgw_genreport_DoWork is done: closes the wait form and hands
        /// the report built there to its output (Preview, Print, Export to ExportPath in
        /// ExportFormat, or EMail as pdf to the address given as ExportPath).
        /// </summary>
        private void bgw_genreport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The wait form is closed before any check, so it never stays open after a cancel, an
            // error or a missing report.
            if (frm_wait != null)
            {
                frm_wait.Close();
            }
            if (e.Cancelled)
            {
                return;
            }
            if (e.Error != null)
            {
                cUserMessage.ShowMessage(e.Error.Message);
                return;
            }

            RepResult resrep = (RepResult)e.Result;
            // A report of type Other is cast to AnalysisReport and shown in its preview window,
            // and the output settings below are skipped.
            if (resrep.reptype == "Other")
            {
                ((AnalysisReport)resrep.rep).ShowReportInPreviewWindow();
                return;
            }
            cJTReportTemplet rep = resrep.rep as cJTReportTemplet;
            if (rep == null)
            {
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOREPORTFOUND"));
                return;
            }

            if (rep.Output == "Print")
            {
                rep.Print();
            }
            else if (rep.Output == "Export")
            {
                // A null format counts as pdf, and any value other than html or rtf, e.g. PDF or
                // xls, also exports as pdf.
                string s_format = (rep.ExportFormat ?? "pdf").ToLower();
                if (s_format == "html")
                {
                    rep.ExportToHtml(rep.ExportPath);
                }
                else if (s_format == "rtf")
                {
                    rep.ExportToRtf(rep.ExportPath);
                }
                else
                {
                    rep.ExportToPdf(rep.ExportPath);
                }
                StartExportedReport(rep.ExportPath);
            }
            else if (rep.Output == "EMail")
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    rep.ExportToPdf(ms);
                    // The stream is rewound after the export has written to it, so SendRepEmail
                    // reads the PDF from its first byte; the stream is disposed once the send
                    // returns.
                    ms.Position = 0;
                    SendRepEmail(ms, rep.ExportPath, rep.ReportTextHeader);
                }
            }
            else
            {
                rep.JTShowPreview();
            }
        }
    }
}
