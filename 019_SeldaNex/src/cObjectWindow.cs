/*
 * A ribbon window that hosts one detail form (cForm), chosen by cDetails for a node and an event.
 * It adds a navigation toolbar, sizes itself from the form, and sends ribbon and toolbar commands
 * to that form. ShowForm builds everything. ChangeForm either reloads data into the current form,
 * when caching is on and the form type matches, or clears the window and runs ShowForm again. Form
 * updates and closing are reported through JTWindowUpdated, and navigation goes out through
 * jtnavigate ("Next", "Previous", "Exit", "RemoveNavigateHandler"). A static count of open windows
 * and a static AlwaysOnTop setting are shared by all instances.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Drawing;
using GaldeVik;

namespace SeldaNex {

    /// <summary>
    /// Summary description for cObjectWindow.
    /// </summary>
    public class cObjectWindow : cJTRibbonFormWindow {
        /// <summary>
        /// Shared "J"/"N" flag. It is empty until the first ShowForm fills it, and later windows
        /// reuse that value without reading the parameter again.
        /// </summary>
        public static string AlwaysOnTop = "";
        /// <summary>
        /// The navigation toolbar. It stays null for dialog windows and for windows where no form
        /// was shown.
        /// </summary>
        private cJTDevExToolStrip det_tstr;
        private cForm ctl_form;
        private string sevent;
        private string s_currentformtype;
        private string s_windowmode;
        private WELDEBEX.cNodeType objnode;
        private JTDBConn.cDBConn activeconn;
        /// <summary>
        /// When true, the window gets no toolbar and no Closing handler.
        /// </summary>
        private bool b_showasdialog;
        /// <summary>
        /// True while the save icon is shown and its hide timer may still be pending.
        /// </summary>
        private bool b_confirmSaveIconIsVisible;
        private bool b_static;
        private string formstatus = "OK";    // OK / DENIED
        /// <summary>
        /// One-shot timer that hides the save icon again. Each save replaces it.
        /// </summary>
        private System.Threading.Timer timer;

        public event System.EventHandler jtnavigate;

        public string FormStatus {
            get { return formstatus; }
        }
        public bool CancelShow {
            // Callers can check this before showing the window. It is true when no form was
            // created, including after ShowForm disposed the window and cleared ctl_form.
            get {
                if (ctl_form == null)
                    return true;
                return ctl_form.CancelFormShow;
            }
        }
        public void SetQuery(ArrayList qrylist) {
            // The exact type name is compared, so only a hosted cSearchForm takes the query.
            // Subclasses and other forms ignore it.
            if (ctl_form.GetType().ToString() == "SeldaNex.cSearchForm")
                ((cSearchForm)ctl_form).SetQuery(qrylist);
        }

        /// <summary>
        /// Windows currently hosting a form. It is raised each time ShowForm hosts a form and
        /// lowered in Closing when the close is not cancelled. In the JTShowImageProperties
        /// application, reaching zero ends the application.
        /// </summary>
        private static int i_noforms = 0;

        public cObjectWindow() {
        }
        // Parametisert for objekt uten objektvariant/kategori
        public cObjectWindow(JTDBConn.cDBConn conn, string s_objid, string snodetype, string s_objcat, string s_objvar, string s_event) : this() {
            activeconn = conn;
            WELDEBEX.cNodeType jtnode = new WELDEBEX.cNodeType();
            jtnode.NodeName = "NodeNavn";
            jtnode.NodeType = snodetype;
            jtnode.NodeCode = s_objid;
            jtnode.ObjectCategory = s_objcat;
            jtnode.ObjectCatType = s_objvar;
            b_static = (snodetype == "STATIC");
            ShowForm(jtnode, s_event, false);
        }
        /// <summary>
        /// Same as the constructor above but without an object variant.
        /// </summary>
        public cObjectWindow(JTDBConn.cDBConn conn, string s_objid, string snodetype, string s_objcat, string s_event) : this() {
            activeconn = conn;
            WELDEBEX.cNodeType jtnode = new WELDEBEX.cNodeType();
            jtnode.NodeName = "NodeNavn";
            jtnode.NodeType = snodetype;
            jtnode.NodeCode = s_objid;
            jtnode.ObjectCategory = s_objcat;
            b_static = (snodetype == "STATIC");
            ShowForm(jtnode, s_event, false);
        }
        public cObjectWindow(JTDBConn.cDBConn conn, WELDEBEX.cNodeType jtnode, string s_event)
            : this(conn, jtnode, s_event, false) {
        }
        /// <summary>
        /// The main constructor. The other node constructor calls it with b_dialog false.
        /// </summary>
        public cObjectWindow(JTDBConn.cDBConn conn, WELDEBEX.cNodeType jtnode, string s_event, bool b_dialog)
            : this() {
            activeconn = conn;
            ShowForm(jtnode, s_event, b_dialog);
        }
        private void ShowForm(WELDEBEX.cNodeType jtnode, string s_event, bool b_dialog) {
            this.SuspendLayout();

            // The wait form stays up while the window is built and is closed in finally, even if
            // building fails.
            JTWaitForm wfm = new JTWaitForm(NordeNia.cJTApplicationText.GetUserMessage("LOADINGDATA"));
            try {
                wfm.Show();
                wfm.Refresh();
                // Hvis ikke commit er utført må database commit utføres før form åpnes
                if (activeconn.NeedsCommit())
                    if (jtnode == null || jtnode.CalledFromObject == null || (jtnode.CalledFromObject != null && jtnode.CalledFromObject != "SaveDocObject"))
                        if (s_event != "GetUnSaved")
                            activeconn.Commit();

                // The ribbon layout name is "LOVSTD", with "_" and the event added for search
                // events. For example, "SearchOrder" gives "LOVSTD_SearchOrder". s_li is always
                // "LOVSTD" here, so the later s_li checks depend only on the dialog flag.
                string s_li = "LOVSTD";
                string s_cat = "";

                if (s_event != null) {
                    if (s_event.StartsWith("Search"))
                        s_cat = "_" + s_event;
                }

                // see if it is neccessary to show save prompt
                /// Dialog (should NOT show)
                b_showasdialog = b_dialog;

                // The ribbon is initialised before the designer settings and the form properties
                // below are applied.
                InitializeRibbonForm(s_li + s_cat);
                InitializeComponent();
                objnode = jtnode;
                this.Text = NordeNia.cStartData.JTFormTitle;
                this.StartPosition = FormStartPosition.CenterScreen;
                this.AutoScroll = true;
                this.AutoScaleMode = AutoScaleMode.None;
                this.BackColor = SystemColors.AppWorkspace;
                this.Font = NordeNia.cJTFonts.JTFont;
                // The handler is removed before it is added. Removing a handler that is not
                // attached does nothing, so when ChangeForm runs ShowForm again on the same window
                // the handler is still attached only once.
                jtribbonclicked -= new System.EventHandler(cObjectWindow_jtribbonclicked);
                jtribbonclicked += new System.EventHandler(cObjectWindow_jtribbonclicked);

                // GetUnsaved benyttes kun fra noden som ber om form-innhold.
                if (s_event == "GetUnSaved")
                    sevent = "Get";
                else
                    sevent = s_event;

                // Formene endrer appearance ved opprettelse i cDetails
                ctl_form = cDetails.DetailType(activeconn, objnode, s_event);

                // Check formmode
                if (ctl_form != null)
                    s_windowmode = ctl_form.FormMode;

                // With no usable form the window disposes itself. Dispose also disposes and clears
                // ctl_form when it is set, so CancelShow then returns true.
                if (ctl_form == null || ctl_form.IsDisposed || !ctl_form.DetPanelExists || ctl_form.GetType().ToString() == "SeldaNex.cEmptyForm") {
                    this.Dispose();
                } else {

                    s_currentformtype = ctl_form.DetailType;

                    det_tstr = null;
                    this.Text = ctl_form.FormTitle;
                    ctl_form.Dock = DockStyle.Fill;
                    ctl_form.jtformupdated += new EventHandler(ctl_form_jtformupdated);
                    this.Controls.Add(ctl_form);

                    if (s_li == "LOVSTD" && !b_showasdialog) {
                        // Used to transfer navigation between forms
                        det_tstr = new cJTDevExToolStrip(activeconn, "FORM", s_event, jtnode);
                        det_tstr.ItemClicked += new EventHandler(det_tstr_ItemClicked);
                        det_tstr.Dock = DockStyle.Top;
                        this.Controls.Add(det_tstr);

                        // The client area is the form size plus margins and the toolbar. For
                        // example, a 600×400 form with a 30-pixel toolbar gives a 650×455 client
                        // area.
                        this.ClientSize = new Size(ctl_form.FormWidth + 50, ctl_form.FormHeight + 25 + det_tstr.Height);
                    }

                    i_noforms++;
                    AddRibbon();

                    // MaxFormHeight is read as an int. A value of 0 or less turns the height cap
                    // off.
                    int maxFormHeight = NordeNia.cFunctions.ObjectIdToInt(NordeNia.cStartData.GetJTParameter("MaxFormHeight"));

                    if (s_li == "LOVSTD" && !b_showasdialog) {
                        // Normal windows: a 700-high form with a 30-pixel toolbar gives 855. With
                        // MaxFormHeight 1000, 855 is more than 1000 - 200 = 800, so the height is
                        // set to a fixed 1000, whatever the cap is.
                        int tmpHeight = ctl_form.FormHeight + det_tstr.Height + 125;
                        if (maxFormHeight > 0 && tmpHeight > maxFormHeight - 200)
                            tmpHeight = 1000;
                        this.Size = new Size(ctl_form.FormWidth + 50, tmpHeight);
                    } else {
                        // Dialog windows: a 700-high form with a 100-pixel ribbon gives 1025. With
                        // MaxFormHeight 1000 that is cut to the cap itself. This Size replaces the
                        // ClientSize set above.
                        int tmpHeight = ctl_form.FormHeight + 25 + Ribbon.Height + 200;
                        if (maxFormHeight > 0 && tmpHeight > maxFormHeight)
                            tmpHeight = maxFormHeight;
                        this.Size = new Size(ctl_form.FormWidth + 50, tmpHeight);
                    }

                    // Ikke veldig hendig måte å få panel update til UnsavedData ...
                    if (s_event == "GetUnSaved" || (jtnode != null && jtnode.CalledFromObject != null && jtnode.CalledFromObject == "SaveDocObject"))
                        ctl_form.UnsavedData = true;
                }

                // PropertyChanged from Form to PropertyPage
                this.Closing -= new CancelEventHandler(cObjectWindow_Closing);
                // Only non-dialog windows get the Closing handler, so dialogs close without the
                // save prompt and without the navigation notices.
                if (!b_showasdialog) {
                    this.Closing += new CancelEventHandler(cObjectWindow_Closing);
                }
                // Remove-then-add again keeps a single Load handler when ShowForm runs repeatedly.
                this.Load -= new System.EventHandler(cObjectWindow_Load);
                this.Load += new System.EventHandler(cObjectWindow_Load);

                // Control if property should be on top for faster handling (like kalkyle etc)
                if (AlwaysOnTop == null || AlwaysOnTop.Length == 0) {
                    // Debug mode forces "N". Otherwise the parameter is used, and a missing
                    // parameter becomes "N". Because the field is static, this is decided only
                    // while it is still empty.
                    if (NordeNia.cStartData.JTDebugMode == "J")
                        AlwaysOnTop = "N";
                    else {
                        AlwaysOnTop = NordeNia.cStartData.GetJTParameter("PropertyWindowAlwaysOnTop");
                        // Default no
                        if (AlwaysOnTop == null)
                            AlwaysOnTop = "N";
                    }
                }
                // Kan ikke overføre formstatus til bidrag grensesnittet - taster
                if (AlwaysOnTop == "J")
                    this.TopMost = true;

                // Needed for exercise...
                if (jtnode != null) {
                    // Nodes opened from a list grid show their NodeProperty3 text in the status
                    // bar.
                    if (jtnode.NodeProperty1 == "FromListGrid")
                        UpdateStatusBar(jtnode.NodeProperty3);
                }
            } catch (Exception e) {
                JTUserMessage.cUserMessage.ShowMessage(e.Message);
            } finally {
                wfm.Close();
            }
            this.ResumeLayout();
        }
        /// <summary>
        /// Henter nye data inn i eksisterende form ved samme formtype og cache, ellers bygges formen på nytt.
        /// </summary>
        /// <param name="jtnode"></param>
        /// <param name="s_event"></param>
        /// <param name="s_newdet"></param>
        /// <param name="b_dialog"></param>
        public void ChangeForm(WELDEBEX.cNodeType jtnode, string s_event, string s_newdet, bool b_dialog) {
            // "OBJFOLDERS" nodes leave the window unchanged. With the cache on and the same form
            // type, data is reloaded in place, but types starting with "new" or "search"
            // (case-insensitive) keep their current contents. For example, "NewOrder" over
            // "NewOrder" reloads nothing.
            if (jtnode.NodeType != "OBJFOLDERS") {
                if (this.WindowState == FormWindowState.Minimized)
                    this.WindowState = FormWindowState.Normal;

                if (NordeNia.cStartData.UseCache && s_newdet == s_currentformtype) {
                    if (!s_newdet.ToLower().StartsWith("new") && !s_newdet.ToLower().StartsWith("search"))
                        GetWindowData(jtnode);
                } else {
                    // Controls.Clear also drops the toolbar. The old form is unhooked and disposed
                    // before ShowForm builds a new form and toolbar.
                    this.Controls.Clear();

                    if (ctl_form != null) {
                        ctl_form.jtformupdated -= new EventHandler(ctl_form_jtformupdated);
                        ctl_form.Dispose();
                        ctl_form = null;
                    }
                    ShowForm(jtnode, s_event, b_dialog);
                    if (jtnode.NodeProperty3 != null && jtnode.NodeProperty3.Length > 0)
                        UpdateStatusBar(jtnode.NodeProperty3);
                    // work around to show stuff...
                    try {
                        // Any error from making the window visible is ignored.
                        this.Visible = true;
                    } catch {
                    }
                }
            }
        }
        public void NewWindowData(string s_event, WELDEBEX.cNodeType jtnode) {

            string s_objcat = "";
            string s_objvar = "";

            // The category starts from the node and may be replaced by cDetails.GetNewCategory for
            // the event. The form and the toolbar must exist.
            if (jtnode != null)
                s_objcat = jtnode.ObjectCategory;
            cDetails.GetNewCategory(s_event, ref s_objcat, ref s_objvar);

            this.SuspendLayout();
            ctl_form.ClearDataSet();

            ctl_form.NewData(s_objcat, jtnode.NodeCode);
            det_tstr.SetNavigateButtons(jtnode);
            this.ResumeLayout();
        }
        public void GetWindowData(WELDEBEX.cNodeType jtnode) {
            this.SuspendLayout();
            // The dataset is cleared before the node's data is loaded, so rows from the previous
            // object are not mixed in. The navigation buttons are then set for the new node.
            ctl_form.ClearDataSet();
            ctl_form.GetData(jtnode.NodeCode);
            det_tstr.SetNavigateButtons(jtnode);
            this.ResumeLayout();
        }
        public cForm ObjectForm {
            get { return ctl_form; }
        }
        public void ClearForm() {
            // Removes the form from the window and forgets it, without disposing it or removing
            // the jtformupdated handler.
            if (ctl_form != null) {
                this.Controls.Remove(ctl_form);
                ctl_form = null;
            }
        }
        public bool UnsavedDate {
            get {
                // False when no form is hosted.
                bool b_unsaved = false;
                if (ctl_form != null)
                    b_unsaved = ctl_form.UnsavedData;

                return b_unsaved;
            }
        }
        public void TestTemp() {
            JTUserMessage.cUserMessage.ShowMessage(ctl_form.FormDataSet.HasChanges().ToString());
        }
        private void ctl_form_jtformupdated(object sender, EventArgs e) {
            WELDEBEX.cJTEventArgs ecast = (WELDEBEX.cJTEventArgs)e;

            // "ReLoad" passes an empty form type to ChangeForm. Unless the current type is empty
            // too, that does not match it, so the form is rebuilt for the same node.
            if (ecast.EventType == "ReLoad") {
                ChangeForm(objnode, "Get", "", b_showasdialog);
                return;
            }

            // Sette dialog resultat ved start folderitem...
            if (ecast.EventType == "OK")
                this.DialogResult = DialogResult.OK;
            else if (ecast.EventType == "CANCEL")
                this.DialogResult = DialogResult.Cancel;

            JTWindowUpdated(ecast.EventType, null, ecast.EventNode);
        }
        private void cObjectWindow_jtribbonclicked(object sender, EventArgs e) {
            string s_event = ((WELDEBEX.cJTEventArgs)e).EventType;
            PerformToolBarEvent(s_event);
        }
        private void det_tstr_ItemClicked(object sender, EventArgs e) {
            object tag = ((DevExpress.XtraBars.ItemClickEventArgs)e).Item.Tag;
            string s_event = tag.ToString();
            PerformToolBarEvent(s_event);
        }
        /// <summary>
        /// Ribbon clicks and toolbar clicks both end here.
        /// </summary>
        private void PerformToolBarEvent(string s_inevent) {
            string s_event = s_inevent;
            // "Print" on a BESTORDER form becomes "Print_Bestorder", which reaches the form
            // through the default case.
            if (s_event == "Print" && ctl_form.FormCategory == "BESTORDER")
                s_event = "Print_Bestorder";
            // Any event starting with "ShowWorkFlow" uses the ShowWorkFlow case, but the full
            // original name is passed on.
            if (s_inevent.StartsWith("ShowWorkFlow"))
                s_event = "ShowWorkFlow";

            switch (s_event) {
                case "New":
                    JTUserMessage.cUserMessage.ShowMessage("New");
                    break;
                case "SaveFormGraphics":
                    if (ctl_form.SaveFormGraphics()) {
                        ShowSaveIconOnStatusBar();
                    }
                    break;
                case "Save":
                    if (ctl_form.Save()) {
                        ShowSaveIconOnStatusBar();
                    }
                    break;
                case "LOV":
                    ctl_form.LOV();
                    break;
                case "ChangePWD":
                    ((cUserForm)ctl_form).ChangePassword();
                    break;
                case "Print":
                    ctl_form.Print(s_event);
                    break;
                case "Search":
                    ctl_form.UQSearch();
                    WELDEBEX.cNodeType curnode = new WELDEBEX.cNodeType();
                    curnode.ObjectCategory = ctl_form.FormCategory;
                    curnode.NodeLevel = ctl_form.FormLevel;
                    curnode.ObjectCatType = ctl_form.FormObjectVariant;
                    // The search result and a node describing the form's category, level and
                    // variant are reported as a "Search" update.
                    JTWindowUpdated("Search", ctl_form.UQSearch(), curnode);
                    break;
                case "Exit":
                    if (jtnavigate != null)
                        jtnavigate(this, new WELDEBEX.cJTEventArgs("Exit"));
                    this.Close();
                    break;
                case "Next":
                    // SaveChanges(true) answers "Save", "Cancel" or something else. "Save" saves
                    // first. Any answer except "Cancel" then lets navigation go ahead.
                    string s_saveafternav = ctl_form.SaveChanges(true);
                    if (s_saveafternav == "Save")
                        ctl_form.Save();
                    if (s_saveafternav != "Cancel") {
                        if (jtnavigate != null)
                            jtnavigate(this, new WELDEBEX.cJTEventArgs("Next"));
                    }
                    break;
                case "Previous":
                    string s_saveafternav2 = ctl_form.SaveChanges(true);
                    if (s_saveafternav2 == "Save")
                        ctl_form.Save();
                    if (s_saveafternav2 != "Cancel") {
                        if (jtnavigate != null)
                            jtnavigate(this, new WELDEBEX.cJTEventArgs("Previous"));
                    }
                    break;
                case "New_Anmodn":
                    // These events run a new cJTEvent with the window's node as the only element
                    // of the argument list.
                    cJTEvent evNew = new cJTEvent(activeconn);
                    ArrayList evnewObj = new ArrayList();
                    evnewObj.Add(objnode);
                    evNew.PerformEvent(s_event, evnewObj);
                    break;
                case "ShowObject":
                    cJTEvent evShow = new cJTEvent(activeconn);
                    ArrayList evShowObj = new ArrayList();
                    evShowObj.Add(objnode);
                    evShow.PerformEvent(s_event, evShowObj);
                    break;
                case "ShowWorkFlow":
                    cJTEvent evWShow = new cJTEvent(activeconn);
                    ArrayList evWShowObj = new ArrayList();
                    evWShowObj.Add(objnode);
                    evWShow.PerformEvent(s_inevent, evWShowObj);
                    break;
                default:
                    ctl_form.PerformEvent(s_event);
                    break;
            }
        }

        private void ShowSaveIconOnStatusBar() {
            // Resetting TimerDueTime
            if (b_confirmSaveIconIsVisible) {
                HideSaveConfirmIcon(new object());
            }
            SaveIconVisibility = DevExpress.XtraBars.BarItemVisibility.Always;
            b_confirmSaveIconIsVisible = true;

            TimerCallback callback = new TimerCallback(HideSaveConfirmIcon);
            // The timer fires once after 1250 ms. Timeout.Infinite turns off repeats.
            timer = new System.Threading.Timer(callback, null, 1250, Timeout.Infinite);
        }

        /// <summary>
        /// Skjuler lagre-ikonet igjen
        /// </summary>
        /// <param name="stateInfo"></param>
        private void HideSaveConfirmIcon(Object stateInfo) {
            // Timer callbacks run on a thread-pool thread, so they are sent to the UI thread with
            // BeginInvoke, and are dropped once the window is disposed. A call on the UI thread
            // hides the icon at once.
            if (this.InvokeRequired) {
                if (!this.IsDisposed)
                    this.BeginInvoke(new TimerCallback(HideSaveConfirmIcon), stateInfo);
                return;
            }
            SaveIconVisibility = DevExpress.XtraBars.BarItemVisibility.Never;
            b_confirmSaveIconIsVisible = false;

            // Dispose Timer
            if (timer != null) {
                timer.Dispose();
                timer = null;
            }
        }

        private void cObjectWindow_Load(object sender, EventArgs e) {
            // Every event except those starting with "New" validates the form. "Get" validates,
            // and "NewOrder" does not. The length test keeps Substring from failing on events
            // shorter than three characters.
            if (this.sevent != null && (this.sevent.Length <= 2 || this.sevent.Substring(0, 3) != "New")) {
                if (ctl_form != null)
                    ctl_form.ValidateForm(sevent);
            }
        }
        protected override void Dispose(bool disposing) {
            // Toolbar and form handlers are removed and the form is disposed before the base form
            // is released.
            if (det_tstr != null)
                det_tstr.ItemClicked -= new EventHandler(det_tstr_ItemClicked);
            if (ctl_form != null) {
                ctl_form.jtformupdated -= new EventHandler(ctl_form_jtformupdated);
                ctl_form.Dispose();
                ctl_form = null;
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(762, 218);
            this.Name = "cObjectWindow";
            this.Text = "cObjectWindow";

        }
        #endregion
        private void cObjectWindow_Closing(object sender, CancelEventArgs e) {
            string s = "Close";

            // Read-only mode or a missing form leaves s as "Close". Otherwise the form decides:
            // "SaveAndClose", "StaticFormClosed", "Cancel" or another answer.
            if (!NordeNia.cStartData.JTReadOnly && ctl_form != null) {
                if (jtnavigate != null)
                    jtnavigate(this, new WELDEBEX.cJTEventArgs("RemoveNavigateHandler"));
                s = ctl_form.CloseForm("SaveAndClose");
            }

            if (s == "SaveAndClose") {
                JTWindowUpdated("Save", null, objnode);
                JTWindowUpdated("Close", null, objnode);
            } else if (s == "StaticFormClosed") {
                JTWindowUpdated(this.DialogResult.ToString(), null, objnode);
                JTWindowUpdated("Close", null, objnode);
            } else if (s == "Cancel")
                e.Cancel = true;
            else {
                // Window reuse must be set, happens if cache is used...
                if (NordeNia.cStartData.UseCache) {
                    // With the cache on, the window is hidden and kept for reuse instead of being
                    // closed.
                    this.Visible = false;
                    e.Cancel = true;
                } else {
                    e.Cancel = false;
                    JTWindowUpdated("Close", null, objnode);
                }
            }
            // ved utregning av form count så må den også dekrementeres ved timeout
            if (!e.Cancel)
                i_noforms--;
            if (s == "Close" || s == "SaveAndClose") {
                if (NordeNia.cStartData.JTAppType == "JTShowImageProperties")
                    if (i_noforms == 0)
                        Application.Exit();
            }

            // Listeners get "Exit" even when the close was cancelled or the window was only
            // hidden.
            if (jtnavigate != null)
                jtnavigate(this, new WELDEBEX.cJTEventArgs("Exit"));
        }
        public static cJTRibbonFormWindow GetParentWindow(Control ctl) {
            cJTRibbonFormWindow jtwin = null;
            // Walks up the parent chain to the first control whose exact type is cObjectWindow or
            // cLOV, and returns null when there is none.
            string parentname = ctl.GetType().ToString();
            if (parentname == "SeldaNex.cObjectWindow" || parentname == "SeldaNex.cLOV") {
                jtwin = (cJTRibbonFormWindow)ctl;
            }
            if (jtwin == null && ctl.Parent != null) {
                jtwin = GetParentWindow(ctl.Parent);
            }
            return jtwin;
        }
    }
}
