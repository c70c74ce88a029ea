/*
 * Opens a non-modal, always-on-top window that shows one manual page in an embedded web browser.
 * The page address comes from a configured base parameter, the language suffix and the given file
 * name, while the topic only feeds the window title.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SeldaNex
{
    class OnlineManualContainer
    {
        public OnlineManualContainer() { }

        public static void ShowOnlineManual(string filename, string topic)
        {
            XtraForm frm = new XtraForm();

            WebBrowser browser = new WebBrowser();
            browser.Dock = DockStyle.Fill;
            string licenservice = NordeNia.cStartData.GetJTParameter("OnlineManual");
            // No separator is added between base and suffix, so base "B" with suffix "_en" and
            // file "a.htm" gives "B_en/a.htm".
            string tmpHtmlFileName = licenservice + NordeNia.cStartData.LangSuffix + "/" + filename;
            browser.Navigate(new Uri(tmpHtmlFileName, UriKind.Absolute));
            frm.Controls.Add(browser);
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Size = new Size(1000, 800);

            frm.TopMost = true;
            frm.Text = "Online manual: " + NordeNia.cJTApplicationText.GetUserMessage(topic);
            frm.Icon = JTImageRes.cJTImageRes.GetJTIcon(NordeNia.cStartData.JTFormIcon);

            // Show returns at once, so the caller does not wait for the window to close.
            frm.Show();
        }
    }
}
