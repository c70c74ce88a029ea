/*
 * Edits one ecorep record and its addresses through a WELDEBEX.Objektklasser.KundeRep object,
 * whose DataModel DataSet the controls bind to. KundeRepUI builds its layout from a cDetPanel and
 * hosts either a toolbar or an OK/Cancel bar, depending on whether it is shown as a dialog. It
 * saves by ending pending edits, validating, and then calling the object's Save. KundeRepUIOld
 * lays out the same data by hand with a vertical grid and an address grid, and saves straight
 * through the object. GARDETODetailViewPanel holds one property form and forwards Save and Close
 * to it through IISYPropertyForm.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WELDEBEX;
using System.Data;
using NordeNia;
using System.Windows.Forms;
using JTDBConn;
using JTUserMessage;
using DevExpress.XtraEditors;
using SeldaNex.GARDETOControls;

namespace SeldaNex
{
    /// <summary>
    /// dbval_object and FormDataSet are inherited members. The constructor sets both before any
    /// save or close can run, and every method below relies on them.
    /// </summary>
    public class KundeRepUI: cForm, IISYPropertyForm
    {
        private cJTDevExToolStrip det_tstr;
        private cJTPanelControl pan_main;
        private cJTDetailGridControl gridaddress;
        private cJTGroupControl matrgroup;
        private Dictionary<string, string> texts;
        private bool b_isreadonly;
        private cNodeType propnode;

        /// <summary>
        /// Works only on the address grid found by the constructor; when no grid named REPADDRESS
        /// exists, gridaddress stays null and nothing happens. Rows grow to fit their content, the
        /// double-click handler is removed and the group panel is hidden.
        /// </summary>
        private void SetupGridControls()
        {
            if (gridaddress != null)
            {
                gridaddress.Name = "gridaddress";
                ((DevExpress.XtraGrid.Views.Grid.GridView)gridaddress.MainView).OptionsView.RowAutoHeight = true;
                gridaddress.RemoveDoubleClickEvent();
                gridaddress.ShowGridGroupPanel = false;
            }
        }

        /// <summary>
        /// Always reports the "Slett" privilege, whatever node is shown.
        /// </summary>
        public string ObjectUserPriv()
        {
            return "Slett";
        }


        public void UpdateForm(cNodeType jtnode)
        {

        }

        /// <summary>
        /// Returns true only when validation and the object's Save both return "OK". Either non-OK
        /// string is raised as a cDBException, whose message is shown if non-empty, and false is
        /// returned. Other exception types pass to the caller.
        /// </summary>
        public override bool Save()
        {
            bool b_save = false;

            try
            {
                // Pushes edits from the bound controls into FormDataSet, so validation and save
                // see them.
                PostFormDataSet();
                string s_return = base.ValidateForm("Save");
                if (s_return != "OK") throw new cDBException(s_return);

                s_return = ((WELDEBEX.Objektklasser.KundeRep)dbval_object).Save();
                if (s_return != "OK") throw new cDBException(s_return);
                b_save = true;
            }
            catch (cDBException exc)
            {
                if (exc.JTMessage.Length > 0) cUserMessage.ShowMessage(exc.JTMessage);
                b_save = false;
            }

            return b_save;
        }

        /// <summary>
        /// Ends the current edit on every table's binding, so values still in an editor reach the
        /// DataSet rows. Without it, HasChanges in Close could miss an edit in progress.
        /// </summary>
        private void PostFormChanges()
        {
            foreach (DataTable dt in FormDataSet.Tables)
            {
                this.BindingContext[FormDataSet, dt.TableName].EndCurrentEdit();
            }
        }

        /// <summary>
        /// Called through IISYPropertyForm and by the toolbar. The bool from Save is dropped, so a
        /// failed save only shows its message.
        /// </summary>
        public void SaveForm()
        {
            try
            {
                PostFormChanges();
                Save();
            }
            catch (Exception)
            {
                // Rethrows unchanged, so any exception Save does not handle reaches the caller.
                throw;
            }
        }

        /// <summary>
        /// Returns whether closing may go ahead. With no changes it returns true. Otherwise the
        /// user is asked: Yes returns the result of Save, Cancel returns false, and any other
        /// answer returns true while the unsaved changes stay in the DataSet.
        /// </summary>
        public bool Close()
        {
            bool b_cancel = true;
            PostFormChanges();

            if (this.FormDataSet.HasChanges())
            {
                string s_retval = "Yes";
                s_retval = cUserMessage.AskMessageYesNoCancel(cJTApplicationText.GetUserMessage("ASKSAVE"), cStartData.JTFormTitle);
                switch (s_retval)
                {
                    case "Yes":
                        b_cancel = Save();
                        break;
                    case "Cancel":
                        b_cancel = false;
                        break;
                }

            }

            return b_cancel;
        }

        public void SetReadOnly(bool b_ro)
        {

        }

        public string Category()
        {
            return "ECOREP";
        }

        private void det_tstr_ItemClicked(object sender, EventArgs e)
        {
            // e is cast to the XtraBars ItemClickEventArgs, so this handler expects events raised
            // by the toolbar's bar items; only an item whose Tag reads "Save" triggers a save.
            if (((DevExpress.XtraBars.ItemClickEventArgs)e).Item.Tag.ToString() == "Save")
            {
                SaveForm();
            }
        }

        /// <summary>
        /// The UI is hosted inside a form, so the result is set on the parent; setting DialogResult
        /// on a modal form closes it.
        /// </summary>
        private void btncancel_Click(object sender, EventArgs e)
        {
            ((Form)(XtraForm)this.Parent).DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The parent closes with OK only after a successful save. On failure, Save has already
        /// shown its message and the dialog stays open.
        /// </summary>
        private void btnok_Click(object sender, EventArgs e)
        {
            PostFormChanges();
            if (!Save()) return;
            ((Form)(XtraForm)this.Parent).DialogResult = System.Windows.Forms.DialogResult.OK;
        }



        /// <summary>
        /// Returns ecorep_id of the first ecorep row, or null when the table has no rows.
        /// </summary>
        public string ChosenCustomer
        {
            get
            {
                if (FormDataSet.Tables["ecorep"].Rows.Count > 0)
                {
                    return FormDataSet.Tables["ecorep"].Rows[0]["ecorep_id"].ToString();
                }
                return null;
            }
        }




    
    
        /// <summary>
        /// b_dialog picks the chrome: false adds a toolbar with a Save item, and true adds a bottom
        /// bar with OK and Cancel. sevent is passed to the business object, and when it ends with
        /// "_KONT" it also switches the panel to the reduced customer layout.
        /// </summary>
        public KundeRepUI(cNodeType jtnode, string sevent, bool b_dialog)
        {
            cJTPanelControl pan_butt = null;

            pan_main = new cJTPanelControl();
            pan_main.Dock = DockStyle.Fill;
            pan_main.Name = "pan_main";

            if (!b_dialog)
            {
                det_tstr = new cJTDevExToolStrip(cActiveConn.ActiveConn, "MANUAL", "Get", jtnode);
                det_tstr.Name = "det_tstr";
                det_tstr.AddToolbarItem("Save", cJTApplicationText.GetUserMessage("MSave"), "SaveSmall");
                det_tstr.ItemClicked += new EventHandler(det_tstr_ItemClicked); 
                det_tstr.Dock = DockStyle.Top;
            }
            else
            {
                pan_butt = new cJTPanelControl();
                pan_butt.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
                pan_butt.Dock = DockStyle.Bottom;
                pan_butt.Height = 45;

                DevExpress.XtraEditors.SimpleButton btnok = new DevExpress.XtraEditors.SimpleButton();
                btnok.Size = new System.Drawing.Size(60, 25);
                btnok.Location = new System.Drawing.Point(325, 10);
                btnok.Text = cJTApplicationText.GetUserMessage("OK");
                btnok.Click += new System.EventHandler(btnok_Click);
                pan_butt.Controls.Add(btnok);

                DevExpress.XtraEditors.SimpleButton btncancel = new DevExpress.XtraEditors.SimpleButton();
                btncancel.Size = new System.Drawing.Size(60, 25);
                btncancel.Location = new System.Drawing.Point(505, 10);
                btncancel.Text = cJTApplicationText.GetUserMessage("CANCEL");
                btncancel.Click += new System.EventHandler(btncancel_Click);
                pan_butt.Controls.Add(btncancel);
            }

            // The business object loads the data, and its DataModel becomes FormDataSet, so the
            // rest of the constructor and every later save work on that same DataSet.
            this.dbval_object = new WELDEBEX.Objektklasser.KundeRep(jtnode, sevent);
            this.FormDataSet = ((WELDEBEX.Objektklasser.KundeRep)dbval_object).DataModel;
            // Customer mode can also come from the data: the first ecorep row's ecorep_type is
            // looked up in ecoreptype, and kontakt must equal "J". The && chain skips the query
            // when FormDataSet is null or the type is empty. Single quotes are doubled so the
            // value stays inside the SQL literal. Rows[0] is read directly, so the DataSet must
            // hold an ecorep row here.
            bool b_cust = this.FormDataSet != null && FormDataSet.Tables["ecorep"].Rows[0]["ecorep_type"].ToString().Length > 0 && NordeNia.HelpClasses.GetDBText("select kontakt from ecoreptype where ecorep_type = '" + FormDataSet.Tables["ecorep"].Rows[0]["ecorep_type"].ToString().Replace("'", "''") + "'").ToString() == "J";

            // The panel is created for "ECOREP" with "STD" and the "ecorep" table. Its control
            // lists (ListGrids, LookupEdits, TextControlsVal, Labels) are searched below by
            // control name.
            pan_detpanel = new cDetPanel(cActiveConn.ActiveConn, null, dbval_object, "ECOREP", "STD", null, "ecorep");

            // THB may be null; when present, it gets a one-item context menu captioned with the
            // CONNIMAGE text.
            if (pan_detpanel.THB != null)
            {
                System.Windows.Forms.ContextMenu context = new System.Windows.Forms.ContextMenu();
                System.Windows.Forms.MenuItem item01 = new System.Windows.Forms.MenuItem();
                item01.Text = cJTApplicationText.GetUserMessage("CONNIMAGE");
                item01.Index = 0;
                context.MenuItems.Add(0, item01);
                pan_detpanel.THB.ContextMenu = context;
            }

            pan_detpanel.Dock = DockStyle.Fill;

            // The fill-docked panel is added before the toolbar or button bar. WinForms docks
            // later-added controls first, so the bar claims its edge and the panel fills what is
            // left.
            this.Controls.Add(pan_detpanel);

            if (!b_dialog)
            {
                this.Controls.Add(det_tstr);
            }
            else
            {
                this.Controls.Add(pan_butt);
            }
            // Binds the panel's editors to the business object's DSObject once the controls are in
            // place.
            pan_detpanel.UpdatePanelBinding(dbval_object.DSObject);

            // Keeps the grid whose name is REPADDRESS in any casing. If several match, the last
            // one wins; if none does, gridaddress stays null.
            if (pan_detpanel.ListGrids.Count > 0)
            {
                for (int i = 0; i < pan_detpanel.ListGrids.Count; i++)
                {
                    if (pan_detpanel.ListGrids[i].Name.ToUpper() == "REPADDRESS")
                    {
                        gridaddress = (cJTDetailGridControl)pan_detpanel.ListGrids[i];
                    }
                }
            }

            for (int i = 0; i < pan_detpanel.StyleEdits.Count; i++)
            {
                DataRow drtt = this.dbval_object.DSObject.Tables["ecorep"].Rows[0];
            }
            //if tt type is customer, change some captions
            if (sevent.EndsWith("_KONT") | b_cust)
            {
                if (pan_detpanel.LookupEdits.Count > 0)
                {
                    for (int i = 0; i < pan_detpanel.LookupEdits.Count; i++)
                    {
                        // Names are compared in upper case, so designer names in any casing still
                        // match.
                        if (pan_detpanel.LookupEdits[i].Name.ToUpper() == "ECOREP_TYPE")
                        {
                            ((DevExpress.XtraEditors.BaseEdit)pan_detpanel.LookupEdits[i]).Visible = false;
                        }
                    }
                }

                if (pan_detpanel.TextControlsVal.Count > 0)
                {
                    for (int i = 0; i < pan_detpanel.TextControlsVal.Count; i++)
                    {
                        if (pan_detpanel.TextControlsVal[i].Name.ToUpper() == "ORG_IDENT")
                        {
                            ((DevExpress.XtraEditors.BaseEdit)pan_detpanel.TextControlsVal[i]).Visible = false;
                        }
                        else if (pan_detpanel.TextControlsVal[i].Name.ToUpper() == "PERS_IDENT")
                        {
                            ((DevExpress.XtraEditors.BaseEdit)pan_detpanel.TextControlsVal[i]).Visible = false;
                        }
                        else if (pan_detpanel.TextControlsVal[i].Name.ToUpper() == "INTERNAL_REPID")
                        {
                            ((DevExpress.XtraEditors.BaseEdit)pan_detpanel.TextControlsVal[i]).Visible = false;
                        }
                        else if (pan_detpanel.TextControlsVal[i].Name.ToUpper() == "CONTACT")
                        {
                            ((DevExpress.XtraEditors.BaseEdit)pan_detpanel.TextControlsVal[i]).Visible = false;
                        }
                    }
                }

                if (pan_detpanel.Labels.Count > 0)
                {
                    for (int i = 0; i < pan_detpanel.Labels.Count; i++)
                    {
                        // LABEL_REP_IDENT and LABEL_NAME stay visible with new captions, while the
                        // other listed labels are hidden to match their hidden editors.
                        if (pan_detpanel.Labels[i].Name.ToUpper() == "LABEL_REP_IDENT")
                        {
                            ((DevExpress.XtraEditors.LabelControl)pan_detpanel.Labels[i]).Text = "Initialer/personkode";
                        }
                        else if (pan_detpanel.Labels[i].Name.ToUpper() == "LABEL_NAME")
                        {
                            ((DevExpress.XtraEditors.LabelControl)pan_detpanel.Labels[i]).Text = "Navn";
                        }
                        else if (pan_detpanel.Labels[i].Name.ToUpper() == "LABEL_ECOREP_TYPE")
                        {
                            ((DevExpress.XtraEditors.LabelControl)pan_detpanel.Labels[i]).Visible = false;
                        }
                        else if (pan_detpanel.Labels[i].Name.ToUpper() == "LABEL_ORG_IDENT")
                        {
                            ((DevExpress.XtraEditors.LabelControl)pan_detpanel.Labels[i]).Visible = false;
                        }
                        else if (pan_detpanel.Labels[i].Name.ToUpper() == "LABEL_PERS_IDENT")
                        {
                            ((DevExpress.XtraEditors.LabelControl)pan_detpanel.Labels[i]).Visible = false;
                        }
                        else if (pan_detpanel.Labels[i].Name.ToUpper() == "LABEL_INTERNAL_REPID")
                        {
                            ((DevExpress.XtraEditors.LabelControl)pan_detpanel.Labels[i]).Visible = false;
                        }
                        else if (pan_detpanel.Labels[i].Name.ToUpper() == "LABEL_CONTACT")
                        {
                            ((DevExpress.XtraEditors.LabelControl)pan_detpanel.Labels[i]).Visible = false;
                        }
                    }
                }
            }

            // Runs after the grid search, since it works only on the gridaddress found there.
            SetupGridControls();

            // The form takes its size from the panel's computed work area rather than a fixed
            // size.
            this.Size = new System.Drawing.Size(pan_detpanel.WorkWidth, pan_detpanel.WorkHeight);
            this.ClientSize = new System.Drawing.Size(pan_detpanel.WorkWidth, pan_detpanel.WorkHeight);

        }
    }



    /// <summary>
    /// Fixed-size dialog that edits one ecorep record, chosen by id. The ecorep row is shown in a
    /// vertical grid on the left and its addresses in a detail grid on the right; OK saves through
    /// the business object.
    /// </summary>
    public class KundeRepUIOld: DevExpress.XtraEditors.XtraForm
    {
        private cJTPanelControl pan_main;
        private GARDETOVerticalGrid vgrid;
        /// <summary>
        /// The business object's DataModel, shared by both grids and by ChosenCustomer.
        /// </summary>
        private DataSet _DataModel;
        private WELDEBEX.Objektklasser.KundeRep kunderep;
        private cJTDetailGridControl gridrepaddress;
		private System.ComponentModel.IContainer components;


        public string ChosenCustomer
        {
            get
            {
                if (_DataModel.Tables["ecorep"].Rows.Count > 0)
                {
                    return _DataModel.Tables["ecorep"].Rows[0]["ecorep_id"].ToString();
                }
                return null;
            }
        }
	

        public KundeRepUIOld(string s_kunderep_id)
		{
			InitializeComponent();
            // Loading happens before any control is built, because both grids bind to _DataModel.
            kunderep = new WELDEBEX.Objektklasser.KundeRep(s_kunderep_id);
            _DataModel = kunderep.DataModel;

			this.StartPosition = FormStartPosition.CenterParent;
            cJTPanelControl pan_butt = new cJTPanelControl();
            pan_butt.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            pan_butt.Dock = DockStyle.Bottom;
            pan_butt.Height = 45;

            DevExpress.XtraEditors.SimpleButton btnok = new DevExpress.XtraEditors.SimpleButton();
			btnok.Size = new System.Drawing.Size(60, 25);
			btnok.Location = new System.Drawing.Point(325, 10);
            btnok.Text = cJTApplicationText.GetUserMessage("OK");
			btnok.Click += new System.EventHandler(btnok_Click);
            pan_butt.Controls.Add(btnok);

            DevExpress.XtraEditors.SimpleButton btncancel = new DevExpress.XtraEditors.SimpleButton();
            btncancel.Size = new System.Drawing.Size(60, 25);
			btncancel.Location = new System.Drawing.Point(505, 10);
            btncancel.Text = cJTApplicationText.GetUserMessage("CANCEL");
			btncancel.Click += new System.EventHandler(btncancel_Click);
            pan_butt.Controls.Add(btncancel);

			this.Size = new System.Drawing.Size(1080, 470);
            this.Text = "Kunde/Representant";
			this.ClientSize = new System.Drawing.Size(1080, 470);
            this.ShowIcon = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.CloseBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;

            pan_main = new cJTPanelControl();
            pan_main.Dock = DockStyle.Fill;
            pan_main.Size = new System.Drawing.Size(1080, 470);
            pan_main.Location = new System.Drawing.Point(0, 0);
            this.Controls.Add(pan_main);

            vgrid = new GARDETOVerticalGrid("ECOREP");
            vgrid.SetDataSource(_DataModel, "ecorep");
            vgrid.Location = new System.Drawing.Point(10, 10);
            vgrid.Size = new System.Drawing.Size(450, 400);
            pan_main.Controls.Add(vgrid);

            DevExpress.XtraEditors.XtraUserControl pan_butt2 = new XtraUserControl();
            // The address grid uses the REPADDRESS_LAY layout. pan_butt2 is passed by ref and is
            // what gets placed in the group box, so the grid shows through it. With
            // HandleToolbarEvent off, toolbar clicks are handled in
            // gridrepaddress_jttoolbarclicked.
            gridrepaddress = new cJTDetailGridControl(ref _DataModel, "REPADDRESS_LAY", ref pan_butt2, null, false, true);
            gridrepaddress.ShowGridGroupPanel = false;
            gridrepaddress.HandleToolbarEvent = false;
            gridrepaddress.jttoolbarclicked += new EventHandler(gridrepaddress_jttoolbarclicked);
            pan_butt2.Dock = DockStyle.Fill;

            DevExpress.XtraEditors.GroupControl groupControl1 = new GroupControl();
            groupControl1.Text = "Adresser";
            groupControl1.Size = new System.Drawing.Size(600, 400);
            groupControl1.Location = new System.Drawing.Point(470, 10);
            groupControl1.Controls.Add(pan_butt2);

            pan_main.Controls.Add(groupControl1);

            this.Controls.Add(pan_butt);
		}

        /// <summary>
        /// Handles only the "NewRel" toolbar event, by appending a new repaddress row.
        /// </summary>
        private void gridrepaddress_jttoolbarclicked(object sender, EventArgs e)
        {
            if (((WELDEBEX.cJTEventArgs)e).EventType == "NewRel")
            {
                DataRow dr = _DataModel.Tables["repaddress"].NewRow();
                if (_DataModel.Tables["repaddress"].Rows.Count > 0)
                {
                    // A new row gets an id one below the current minimum, so these ids stay
                    // negative and distinct: with ids 12, -1 and -3 the minimum is -3 and the new
                    // row gets -4. If the minimum is zero or positive, or the table is empty,
                    // repaddress_id keeps the column default.
                    int i_max = Convert.ToInt32(_DataModel.Tables["repaddress"].Compute("Min(repaddress_id)", ""));
                    if (i_max < 0) dr["repaddress_id"] = i_max - 1;
                }
                _DataModel.Tables["repaddress"].Rows.Add(dr);
            }

        }


        private void btncancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Stays open when Save returns anything but "OK", showing the returned text unless it is
        /// null or empty.
        /// </summary>
        private void btnok_Click(object sender, EventArgs e)
        {
            string s_return = kunderep.Save();
            if (s_return != "OK")
            {
                if (s_return != null && s_return.Length > 0) cUserMessage.ShowMessage(s_return);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
	 		
		#region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "KundeRep";
        }
        #endregion 	
		#endregion
    }

    /// <summary>
    /// Scrollable panel that holds at most one property form in propfrm and passes Save, Close and
    /// read-only changes to it through IISYPropertyForm. The form must implement that interface, or
    /// the casts fail.
    /// </summary>
    public class GARDETODetailViewPanel: cJTPanelControl
    {
        private XtraUserControl propfrm;
        private cDBConn activeconn;
        private WELDEBEX.cNodeType nodeLast;
        private string s_lastForm;
        private bool b_newuser;
        private string s_prevuserpriv = "Slett";
        /// <summary>
        /// Created only when b_userht is true; b_userht also decides whether a removed form is
        /// disposed.
        /// </summary>
        private Hashtable ht_forms;
        private bool b_userht = true;
        public event System.EventHandler jtadminpanelchanged;
        
        public GARDETODetailViewPanel(cDBConn conn)
        {
            activeconn = conn;
            this.AutoScroll = true;

            if (b_userht) ht_forms = new Hashtable();
         }

        /// <summary>
        /// Always returns "OK" without touching the form.
        /// </summary>
        public string SaveChanges()
        {
            string s_retval = "OK";
            return s_retval;
        }

        /// <summary>
        /// propfrm must be set. The method returns true whenever SaveForm returns without throwing,
        /// since SaveForm reports no result.
        /// </summary>
        public bool Save()
        {
            ((IISYPropertyForm)propfrm).SaveForm();
            return true;
        }

        /// <summary>
        /// Applies a privilege string to the current form: "Ingen" removes it from the panel, "Les"
        /// makes it read-only, and leaving "Les" makes it editable again, which is why the previous
        /// value is kept in s_prevuserpriv. SuspendLayout and ResumeLayout bracket the change, so
        /// the panel lays out once.
        /// </summary>
        public void UpdateFromTree(WELDEBEX.cNodeType node)
        {
            this.SuspendLayout();
            
            string s_userpriv;

            s_userpriv = "OK";

            if (s_userpriv == "Ingen")
            {
                if (propfrm != null && this.Controls.Contains(propfrm))
                {
                    this.Controls.Remove(propfrm);
                    // Disposes the removed form only when b_userht is false.
                    if (!b_userht) ((XtraUserControl)propfrm).Dispose();
                    propfrm = null;
                }
            }
            else if (s_userpriv == "Les")
            {
                ((IISYPropertyForm)propfrm).SetReadOnly(true);
            }
            else if (s_prevuserpriv == "Les")
            {
                ((IISYPropertyForm)propfrm).SetReadOnly(false);
            }

            s_prevuserpriv = s_userpriv;

            this.ResumeLayout();
        }

        public void Refresh()
        {
        }

        public void PerformEvent(string s_event)
        {
        }

        /// <summary>
        /// The form's bool result, which KundeRepUI uses to say whether closing may go ahead, is
        /// dropped here.
        /// </summary>
        public void Close()
        {
            if (propfrm != null)
            {
                ((IISYPropertyForm)propfrm).Close();
            }
        }

    }

}
