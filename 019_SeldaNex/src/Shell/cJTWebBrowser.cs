using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTUserMessage;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Web view of the explorer (and of the map window): an address line over a browser. The page
    /// talks back through window.external.JTEvent(type, parameter), which is raised as
    /// jtwebnavigate with a cJTEventArgs (WebNavigateFromMap, ShowWarrentFromMap ...). Where the
    /// platform has no browser engine, the address is shown instead of the page.
    /// </summary>
    public class cJTWebBrowser : XtraUserControl
    {
        private WebBrowser web_browser;
        private cJTTextEdit txb_url;
        private cJTLabel lab_nobrowser;
        private string s_url = "";

        public event EventHandler jtwebnavigate;

        public cJTWebBrowser()
        {
            txb_url = new cJTTextEdit();
            txb_url.Dock = DockStyle.Top;
            txb_url.KeyDown += new KeyEventHandler(txb_url_KeyDown);
            try
            {
                web_browser = new WebBrowser();
                web_browser.Dock = DockStyle.Fill;
                web_browser.ScriptErrorsSuppressed = true;
                web_browser.ObjectForScripting = new cJTScriptHost(this);
                web_browser.Navigated += new WebBrowserNavigatedEventHandler(web_browser_Navigated);
                this.Controls.Add(web_browser);
            }
            catch (Exception ex)
            {
                web_browser = null;
                lab_nobrowser = new cJTLabel();
                lab_nobrowser.Dock = DockStyle.Fill;
                lab_nobrowser.Text = ex.Message;
                this.Controls.Add(lab_nobrowser);
            }
            this.Controls.Add(txb_url);
        }

        /// <summary>The address shown.</summary>
        public string CurrentUrl
        {
            get { return s_url; }
        }

        public bool HasBrowser
        {
            get { return web_browser != null; }
        }

        public void JTNavigate(string s_newurl)
        {
            if (string.IsNullOrEmpty(s_newurl))
            {
                return;
            }
            s_url = s_newurl;
            txb_url.Text = s_newurl;
            if (web_browser != null)
            {
                try
                {
                    web_browser.Navigate(s_newurl);
                }
                catch (Exception ex)
                {
                    cUserMessage.ShowDebugMessage(ex.Message);
                }
            }
            else
            {
                lab_nobrowser.Text = s_newurl;
            }
        }

        /// <summary>
        /// Calls the page's script function s_function with the arguments; false when there is no
        /// page to call.
        /// </summary>
        public bool InvokePageScript(string s_function, params object[] args)
        {
            if (web_browser == null || web_browser.Document == null)
            {
                return false;
            }
            web_browser.Document.InvokeScript(s_function, args);
            return true;
        }

        /// <summary>Hands the list of warrants chosen in the map to the page.</summary>
        public void sendWarrentlist(object sender, string s_warrentlist)
        {
            InvokePageScript("sendWarrentlist", s_warrentlist);
        }

        internal void PageEvent(string s_event, string s_param)
        {
            if (jtwebnavigate != null)
            {
                jtwebnavigate(this, new cJTEventArgs(s_event, s_param ?? ""));
            }
        }

        private void web_browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            s_url = e.Url.ToString();
            txb_url.Text = s_url;
        }

        private void txb_url_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                JTNavigate(txb_url.Text);
            }
        }
    }

    /// <summary>The object a page reaches as window.external.</summary>
    [ComVisible(true)]
    public class cJTScriptHost
    {
        private readonly cJTWebBrowser owner;

        public cJTScriptHost(cJTWebBrowser browser)
        {
            owner = browser;
        }

        public void JTEvent(string s_event, string s_param)
        {
            owner.PageEvent(s_event, s_param);
        }
    }
}
