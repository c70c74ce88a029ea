/*
 * Shows and edits a development case in a property form. The constructor wraps the tree node in a
 * DevelopmentCase object and builds a detail panel from it. It then picks named lookups and grids
 * out of that panel and wires their events. Changing the case type refills the status and
 * detail-type lookups, and grid toolbar and double-click events add, delete or open related log
 * rows, documents, images, properties and representatives. Save and Close first push pending edits
 * from bound controls and grids into the inherited FormDataSet, then validate and call the case
 * object's own Save.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using JTDBConn;
using NordeNia;
using WELDEBEX;
using WELDEBEX.Objektklasser;
using JTUserMessage;

namespace SeldaNex.Egenskapsbilder
{
    // UI-klasse for Utviklingssak
    class DevelopmentCaseUI : cForm, IISYPropertyForm
    {
        /// <summary>
        /// Lookups found by name in the detail panel. com_status and com_dettype stay null when the
        /// panel has no control of that name, which is why the case-type handler checks them before
        /// use.
        /// </summary>
        private cJTLookUpEdit com_saksart;
        private cJTLookUpEdit com_dettype;
        private cJTLookUpEdit com_status;

        #region Properties
        private cJTDevExToolStrip MainToolStrip { get; set; }

        /// <summary>
        /// Typed view of the inherited dbval_object; the getter returns null when that object is
        /// null or not a DevelopmentCase, and the setter ignores null, so assigning null keeps the
        /// previous object.
        /// </summary>
        private DevelopmentCase CurrentDevelopmentCase
        {
            get { return dbval_object as DevelopmentCase; }
            set { if (value != null) dbval_object = value; }
        }

        #region Grids
        /// <summary>
        /// Grids picked from the panel's ListGrids by name in GenerateDetailPanel; any grid the
        /// panel definition lacks stays null, and every later use checks for that.
        /// </summary>
        private cJTDetailGridControl AssociatedPropertiesGrid { get; set; }

        private cJTDetailGridControl LogGrid { get; set; }

        /// <summary>
        /// Picked by the panel name T285UTVIKLINGREP; its NewRel action adds rows to the
        /// t285utviklingrep table of FormDataSet.
        /// </summary>
        private cJTDetailGridControl gridprotransrep { get; set; }

        private cJTDetailGridControl ImageGrid { get; set; }

        private cJTDetailGridControl DocumentGrid { get; set; }
        #endregion
        #endregion

        /// <summary>
        /// Default Egenskapsbilde-navn satt i DataSet.
        /// </summary>
        public string DefaultFormName
        {
            // Only usable after the constructor has built pan_detpanel.
            get { return pan_detpanel.PanFormName; }
        }

        /// <summary>
        /// Konstruktør for første oppstart av Egenskapsbilde for Utviklingssak.
        /// </summary>
        /// <param name="connection">DBConnection</param>
        /// <param name="jtNode">Objekttre-node som skal åpnes i egenskapsbilde</param>
        /// <param name="actionEvent">Prosedyre egenskapsbilde skal utføre (Ny, Kopier eller Åpne)</param>
        public DevelopmentCaseUI(cDBConn connection, cNodeType jtNode, string category, string actionEvent)
        {
            // The case object must exist before GenerateDetailPanel, because the panel is built
            // from it and its MainTable; FormCategory likewise has to be set first, since it is
            // passed to the panel constructor.
            this.CurrentDevelopmentCase = new DevelopmentCase(jtNode, actionEvent);
            this.FormCategory = "DEVCASE";
            this.formactiveconn = connection;
            this.GenerateDetailPanel(connection, jtNode, actionEvent);
        }

        /// <summary>
        /// Henter ut relevante data fra egenskapsbilde Dataset og laster inn i Utviklingssak-objekt.
        /// </summary>
        private void PostFormChanges()
        {
            // EndCurrentEdit on each table's binding pushes values still held in bound editors
            // into the DataSet rows, so HasChanges and Save see them.
            foreach (DataTable item in this.FormDataSet.Tables)
                this.BindingContext[this.FormDataSet, item.TableName].EndCurrentEdit();

            #region Grids
            // CloseEditor ends an open in-cell editor and UpdateCurrentRow commits the focused
            // row, so a value typed but not yet left is written to the DataSet.
            if (this.AssociatedPropertiesGrid != null)
            {
                this.AssociatedPropertiesGrid.MainView.CloseEditor();
                this.AssociatedPropertiesGrid.MainView.UpdateCurrentRow();
            }

            if (this.gridprotransrep != null)
            {
                this.gridprotransrep.MainView.CloseEditor();
                this.gridprotransrep.MainView.UpdateCurrentRow();
            }

            if (this.LogGrid != null)
            {
                this.LogGrid.MainView.CloseEditor();
                this.LogGrid.MainView.UpdateCurrentRow();
            }
            #endregion
        }

        #region Methods
        /// <summary>
        /// Generer egenskapsbilde fra detaljpaneldefinisjon
        /// </summary>
        private void GenerateDetailPanel(cDBConn connection, cNodeType jtNode, string actionEvent)
        {
            pan_detpanel = new cDetPanel(connection, null, this.CurrentDevelopmentCase, this.FormCategory, "STD", null, this.CurrentDevelopmentCase.MainTable);
            // The panel fills the form, and its WorkWidth and WorkHeight size the form further
            // down.
            pan_detpanel.Dock = DockStyle.Fill;
            this.Controls.Add(pan_detpanel);

            // Lookup names are matched exactly, unlike grid names below, which are upper-cased
            // first. Only CASETYPE gets a change handler, because its value filters the other two
            // lists.
            foreach (Control cont in pan_detpanel.LookupEdits)
            {
                if (cont.Name == "CASETYPE")
                {
                    this.com_saksart = (cJTLookUpEdit)cont;
                    com_saksart.jtcombochanged += com_saksart_jtcombochanged;
                }
                else if (cont.Name == "CASESTATUS")
                    this.com_status = (cJTLookUpEdit)cont;
                else if (cont.Name == "DETTYPE")
                    this.com_dettype = (cJTLookUpEdit)cont;
            }

            // The toolstrip carries a single Save item whose click is routed to
            // MainToolStrip_ItemClicked.
            this.MainToolStrip = new cJTDevExToolStrip(connection, "Form", "Get", jtNode);
            MainToolStrip.Name = "MainToolStrip";

            MainToolStrip.AddToolbarItem("Save", cJTApplicationText.GetUserMessage("MSave"), "SaveSmall");

            MainToolStrip.ItemClicked += new EventHandler(MainToolStrip_ItemClicked);
            this.MainToolStrip.Dock = DockStyle.Top;
            this.Controls.Add(MainToolStrip);

            this.Size = new System.Drawing.Size(pan_detpanel.WorkWidth, pan_detpanel.WorkHeight);
            // Setting ClientSize to Size makes the panel's work area the client area rather than
            // the outer window bounds.
            this.ClientSize = Size;

            // Binds the panel's editors and grids to the case object's DataSet.
            pan_detpanel.UpdatePanelBinding(this.CurrentDevelopmentCase.DSObject);

            // Grid names are compared upper-cased, so "Log" and "LOG" both match; names not listed
            // are left unconfigured. SetupGridControls must run after this loop, since it tests
            // each grid property for null.
            foreach (Control cont in pan_detpanel.ListGrids)
            {
                switch (cont.Name.ToUpper())
                {
                    case "DEVPRO":
                        this.AssociatedPropertiesGrid = (cJTDetailGridControl)cont;
                        break;

                    case "LOG":
                        this.LogGrid = (cJTDetailGridControl)cont;
                        break;

                    case "DOCREL":
                        this.DocumentGrid = (cJTDetailGridControl)cont;
                        break;

                    case "IMGREL":
                        this.ImageGrid = (cJTDetailGridControl)cont;
                        break;

                    case "T285UTVIKLINGREP":
                        this.gridprotransrep = (cJTDetailGridControl)cont;
                        break;
                }
            }
            this.SetupGridControls();
        }

        /// <summary>
        /// Lager en SQL-tekstkonstant med riktig escaping.
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote and wraps the result in quotes, so O'Neil becomes
            // 'O''Neil', and null is treated as empty text. Every SQL text in this class that
            // takes a lookup or row value goes through it.
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }
        #endregion
        #region UI-Kontroll
        /// <summary>
        /// Prosedyre for endring av saksart, oppdatering av Saksgang og Saksdetaljtype.
        /// </summary>
        private void com_saksart_jtcombochanged(object sender, EventArgs e)
        {
            // Both lookups are refilled only when a case type is selected; clearing it leaves
            // their old lists. Each list is filtered on saksart, ordered by kode, and shows kode
            // and description joined, so code 10 with description X displays as "10 - X".
            if (this.com_status != null && this.com_saksart.EditValue != null)
            {
                this.com_status.UpdateDataFromSQL("select kode, beskrivelse_lang, kode || ' - ' || beskrivelse_lang disp from t281utviklingsstatus where saksart = " + SqlText(this.com_saksart.EditValue.ToString()) + " order by 1");
            }

            if (this.com_dettype != null && this.com_saksart.EditValue != null)
            {
                this.com_dettype.UpdateDataFromSQL("select kode, beskrivelse_lang, kode || ' - ' || beskrivelse_lang disp from t284utviklingssakdet where saksart = " + SqlText(this.com_saksart.EditValue.ToString()) + " order by 1");
            }
        }
        #endregion

        #region Gridsetups
        /// <summary>
        /// Metoden kontrollerer hvilken grid som mottas, og setter opp Grid for relevant informasjon.
        /// </summary>
        private void SetupGridControls()
        {
            // Each grid found in the panel gets a name, no group panel, HandleToolbarEvent turned
            // off and its own jttoolbarclicked handler below. Grids with a custom double-click
            // call RemoveDoubleClickEvent before attaching it.
            if (this.AssociatedPropertiesGrid != null)
            {
                AssociatedPropertiesGrid.Name = "AssociatedPropertiesGrid";
                AssociatedPropertiesGrid.ShowGridGroupPanel = false;
                AssociatedPropertiesGrid.HandleToolbarEvent = false;

                AssociatedPropertiesGrid.RemoveDoubleClickEvent();
                AssociatedPropertiesGrid.DoubleClick += new EventHandler(AssociatedPropertiesGrid_DoubleClick);

                AssociatedPropertiesGrid.AddToolbarItem("ShowProGround", "Vis grunneiendom", "ZoomIn");
                AssociatedPropertiesGrid.AddToolbarItem("ShowNewProGround", "Vis ny grunneiendom", "ZoomIn");

                AssociatedPropertiesGrid.jttoolbarclicked += new EventHandler(AssociatedPropertiesGrid_jttoolbarclicked);
                AssociatedPropertiesGrid.jtgridcombochanged += new EventHandler(AssociatedPropertiesGrid_jtgridcombochanged);
            }

            if (this.LogGrid != null)
            {
                this.LogGrid.Name = "LogGrid";
                this.LogGrid.ShowGridGroupPanel = false;
                this.LogGrid.HandleToolbarEvent = false;

                // LogGrid has its double-click removed and gets no handler of its own.
                this.LogGrid.RemoveDoubleClickEvent();

                LogGrid.jttoolbarclicked += new EventHandler(LogGrid_jttoolbarclicked);
            }

            if (this.DocumentGrid != null)
            {
                this.DocumentGrid.Name = "DocumentGrid";
                ((GridView)this.DocumentGrid.MainView).OptionsView.RowAutoHeight = true;
                this.DocumentGrid.ShowGridGroupPanel = false;
                this.DocumentGrid.HandleToolbarEvent = false;
                DocumentGrid.jttoolbarclicked += new EventHandler(DocumentGrid_jttoolbarclicked);
            }

            if (this.ImageGrid != null)
            {
                this.ImageGrid.Name = "ImageGrid";
                this.ImageGrid.ShowGridGroupPanel = false;
                this.ImageGrid.HandleToolbarEvent = false;
                ImageGrid.jttoolbarclicked += new EventHandler(ImageGrid_jttoolbarclicked);
            }

            if (this.gridprotransrep != null)
            {
                this.gridprotransrep.Name = "gridprotransrep";            

                // ShowDetails and NewCust are handled by these keys in
                // gridprotransrep_jttoolbarclicked.
                gridprotransrep.AddToolbarItem("ShowDetails", cJTApplicationText.GetUserMessage("MSearch_ShowDetails"), "ZoomIn");
                gridprotransrep.AddToolbarItem("NewCust", "Ny kontaktperson", "NewSmall");

                gridprotransrep.ShowGridGroupPanel = false;
                gridprotransrep.HandleToolbarEvent = false;
                ((ColumnView)gridprotransrep.MainView).CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(gridprotransrep_CellValueChanged);
                gridprotransrep.jttoolbarclicked += new EventHandler(gridprotransrep_jttoolbarclicked);

                gridprotransrep.RemoveDoubleClickEvent();
                gridprotransrep.DoubleClick += new EventHandler(gridprotransrep_DoubleClick);
            }
        }
        #endregion

        #region Gridhendelser
        private void gridprotransrep_jttoolbarclicked(object sender, EventArgs e)
        {
            // EventType carries the toolbar key, such as the ShowDetails and NewCust items added
            // in SetupGridControls.
            cJTEventArgs jte = (cJTEventArgs)e;
            if (jte.EventType == "NewRel")
            {
                // NewRel adds a blank row straight to the t285utviklingrep table, not through the
                // DevelopmentCase object as the log and property grids do.
                DataRow newrow = this.FormDataSet.Tables["t285utviklingrep"].NewRow();

                this.FormDataSet.Tables["t285utviklingrep"].Rows.Add(newrow);
            }
            else if (jte.EventType == "Delete")
            {
                ((ColumnView)this.gridprotransrep.MainView).DeleteSelectedRows();
            }
            else if (jte.EventType == "ShowDetails")
            {
                ShowDetailsForRepresentative(gridprotransrep);
            }
            else if (jte.EventType == "NewCust")
            {
                // The selected row's node is passed to KundeRepUI with "New_ECOREP_KONT" and true.
                // The dialog is 30 pixels wider and taller than the control and is centred on its
                // parent.
                cNodeType changerelnode = this.gridprotransrep.FirstSelectedRowNode;
                KundeRepUI kundeRepUI = new KundeRepUI(changerelnode, "New_ECOREP_KONT", true);                
                kundeRepUI.Dock = DockStyle.Fill;
                
                XtraForm kundeRepForm = new XtraForm
                {
                    Height = kundeRepUI.Height + 30,
                    Width = kundeRepUI.Width + 30,
                    StartPosition = FormStartPosition.CenterParent,
                    Controls = {kundeRepUI}
                };

                if(kundeRepForm.ShowDialog() == DialogResult.OK)
                {
                    // ChosenCustomer is read only after OK, and a null value leaves the grid
                    // unchanged.
                    string cust_id = kundeRepUI.ChosenCustomer;

                    if (cust_id != null)
                    {
                        GridColumn gridColumn = ((ColumnView)gridprotransrep.MainView).Columns["ecorep_id"];

                        // The ecorep_id column lookup is repopulated from STDLOV_ECOREP_BLD with
                        // Dynamic set true only around that call, so its list is reloaded before
                        // the new id is stored.
                        if (gridColumn != null && gridColumn.ColumnEdit != null)
                        {
                            cJTRepositoryItemLookUpEditor gridLookupEditor = (cJTRepositoryItemLookUpEditor)gridColumn.ColumnEdit;
                            gridLookupEditor.Dynamic = true;
                            gridLookupEditor.PopulateCombo("STDLOV_ECOREP_BLD");
                            gridLookupEditor.Dynamic = false;
                        }

                        DataRow dr = ((ColumnView)gridprotransrep.MainView).GetFocusedDataRow();
                        // If a row is focused and has no ecorep_id yet, the id goes into that row.
                        // Otherwise, including when no row is focused, a new row is added with
                        // ecorep_id and four contact fields, each read by a separate ecorep query.
                        if (dr != null && dr["ecorep_id"].ToString().Length == 0)
                        {
                            dr["ecorep_id"] = cust_id;
                        }
                        else
                        {
                            DataRow drTmp = this.FormDataSet.Tables["t285utviklingrep"].NewRow();
                            drTmp["ecorep_id"] = cust_id;
                            drTmp["phone"] = HelpClasses.GetDBText("select phone from ecorep where ecorep.ecorep_id = " + SqlText(cust_id)).ToString();
                            drTmp["mobile"] = HelpClasses.GetDBText("select mobile from ecorep where ecorep.ecorep_id = " + SqlText(cust_id)).ToString();
                            drTmp["ecorep_type"] = HelpClasses.GetDBText("select ecorep_type from ecorep where ecorep.ecorep_id = " + SqlText(cust_id)).ToString();
                            drTmp["contact"] = HelpClasses.GetDBText("select contact from ecorep where ecorep.ecorep_id = " + SqlText(cust_id)).ToString();
                            this.FormDataSet.Tables["t285utviklingrep"].Rows.Add(drTmp);
                        } 
                    }
                }                 
            }
        }

        void gridprotransrep_DoubleClick(object sender, EventArgs e)
        {
            // Opens the representative of the first selected row: a new node with category ECOREP
            // and the row's ecorep_id as code is sent through a Get event.
            cNodeType jtGridNode = this.gridprotransrep.FirstSelectedRowNode;
            cNodeType EcoRepNodeType = new cNodeType();
            EcoRepNodeType.NodeCode = jtGridNode.NodeRow["ecorep_id"].ToString();
            EcoRepNodeType.ObjectCategory = "ECOREP";

            cJTEvent getEvent = new cJTEvent();
            getEvent.PerformEvent("Get", EcoRepNodeType);
        }

        private void gridprotransrep_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Committing the edit first makes the DataRow hold the new value before it is read
            // below.
            this.gridprotransrep.MainView.CloseEditor();
            this.gridprotransrep.MainView.UpdateCurrentRow();

            DataRow dr = ((ColumnView)gridprotransrep.MainView).GetDataRow(((ColumnView)gridprotransrep.MainView).FocusedRowHandle);

            if (dr != null)
            {
                // The focused column, compared lower-cased, decides the action. Only an ecorep_id
                // change refills phone, mobile, ecorep_type and contact, each with its own query
                // on the new id.
                string ss = ((ColumnView)this.gridprotransrep.MainView).FocusedColumn.FieldName.ToLower();

                if (ss == "ecorep_id")
                {
                    dr["phone"] = HelpClasses.GetDBText("select phone from ecorep where ecorep.ecorep_id = " + SqlText(dr["ecorep_id"].ToString())).ToString();
                    dr["mobile"] = HelpClasses.GetDBText("select mobile from ecorep where ecorep.ecorep_id = " + SqlText(dr["ecorep_id"].ToString())).ToString();
                    dr["ecorep_type"] = HelpClasses.GetDBText("select ecorep_type from ecorep where ecorep.ecorep_id = " + SqlText(dr["ecorep_id"].ToString())).ToString();
                    dr["contact"] = HelpClasses.GetDBText("select contact from ecorep where ecorep.ecorep_id = " + SqlText(dr["ecorep_id"].ToString())).ToString();
                }
            }
        }
        #endregion

        #region Hendelsemetoder
        private void MainToolStrip_ItemClicked(object sender, EventArgs e)
        {
            // The clicked item's Tag selects the action; "Save" is the key of the item added in
            // GenerateDetailPanel, and other tags do nothing.
            switch (((DevExpress.XtraBars.ItemClickEventArgs)e).Item.Tag.ToString())
            {
                case "Save":
                    this.SaveForm();
                    break;
            }
        }
        #endregion

        #region Loggtabell
        private void LogGrid_jttoolbarclicked(object sender, EventArgs e)
        {
            cJTEventArgs jtevent = (cJTEventArgs)e;

            // Log rows are created by the case object rather than directly in the table; Delete
            // removes the view's selected rows.
            if (jtevent.EventType == "NewRel")
                CurrentDevelopmentCase.AddNewLogRow();
            else if (jtevent.EventType == "Delete")
                ((ColumnView)this.LogGrid.MainView).DeleteSelectedRows();
        }
        #endregion

        #region Dokumentrelasjoner
        private void DocumentGrid_jttoolbarclicked(object sender, EventArgs e)
        {
            cJTEventArgs jtevent = (cJTEventArgs)e;

            // Every NewRel variant ends in AddDocumentRelation with the list built here; a variant
            // not matched below passes null.
            if (jtevent.EventType.StartsWith("NewRel"))
            {
                ArrayList docrellist = null;
                // These three variants create new document objects. Substring(7) drops the
                // "NewRel_" prefix, so "NewRel_DocTemplate" passes "DocTemplate" to
                // SaveNewDocObject. A result other than "OK" is thrown as a cDBException carrying
                // that text.
                if (jtevent.EventType == "NewRel_Doc" || jtevent.EventType == "NewRel_DocLink" || jtevent.EventType == "NewRel_DocTemplate")
                {
                    if (cStartData.CheckUpdatePriv("dokument"))
                    {
                        cJTSaveDocObject savedoc = new cJTSaveDocObject(formactiveconn);
                        int i_pos = 0;
                        string ret = savedoc.SaveNewDocObject("STD", 0, ref i_pos, "DOCUMENT", jtevent.EventType.Substring(7));
                        if (ret != "OK")
                            throw new cDBException(ret);

                        docrellist = savedoc.SavedDocObjects;
                    }
                    else
                        throw new Exception("NoPrivilegies");
                }
                else if (jtevent.EventType == "NewRel_DocFromDB")
                {
                    // Existing documents are picked from the "JTDocS" list of values under select
                    // privilege; without it "NoPrivilegies" is thrown before any relation is
                    // added.
                    if (cStartData.CheckSelectPriv("dokument"))
                    {
                        docrellist = cWinFunctions.ShowLOV(formactiveconn, "", "JTDocS");
                    }
                    else
                        throw new Exception("NoPrivilegies");
                }
                CurrentDevelopmentCase.AddDocumentRelation(docrellist);
            }
            else if (jtevent.EventType == "Delete")
                ((ColumnView)this.DocumentGrid.MainView).DeleteSelectedRows();
        }
        #endregion

        #region Bilderelasjoner
        private void ImageGrid_jttoolbarclicked(object sender, EventArgs e)
        {
            cJTEventArgs jtevent = (cJTEventArgs)e;

            if (jtevent.EventType.StartsWith("NewRel"))
            {
                ArrayList imgrellist = null;
                if (jtevent.EventType == "NewRel_Image")
                {
                    if (cStartData.CheckUpdatePriv("media"))
                    {
                        cJTSaveDocObject savedoc = new cJTSaveDocObject(formactiveconn);
                        int i_pos = 0;
                        // New images use cStartData.DefaultMetatype and type "IMAGE". Unlike the
                        // document branch, a result other than "OK" throws nothing and leaves
                        // imgrellist null, which is then passed on.
                        string ret = savedoc.SaveNewDocObject(cStartData.DefaultMetatype, 0, ref i_pos, "IMAGE", "Image");
                        if (ret == "OK")
                        {
                            imgrellist = savedoc.SavedDocObjects;
                        }
                    }
                    else
                        throw new Exception("NoPrivilegies");
                }
                else if (jtevent.EventType == "NewRel_ImageFromDB")
                {
                    if (cStartData.CheckSelectPriv("media"))
                    {
                        // Existing media are picked from the "MDB" list of values under select
                        // privilege.
                        imgrellist = cWinFunctions.ShowLOV(formactiveconn, "", "MDB");
                    }
                    else
                        throw new Exception("NoPrivilegies");
                }

                CurrentDevelopmentCase.AddImageRelation(imgrellist);
            }
            else if (jtevent.EventType == "Delete")
                ((ColumnView)this.ImageGrid.MainView).DeleteSelectedRows();
        }
        #endregion

        private void AssociatedPropertiesGrid_jttoolbarclicked(object sender, EventArgs e)
        {
            cJTEventArgs jtevent = (cJTEventArgs)e;

            // Property relation rows are added by the case object; Delete works on the view's
            // selected rows.
            if (jtevent.EventType == "NewRel")
                CurrentDevelopmentCase.AddNewPropertyRelationRow();
            else if (jtevent.EventType == "Delete")
                ((ColumnView)this.AssociatedPropertiesGrid.MainView).DeleteSelectedRows();
        }

        private void AssociatedPropertiesGrid_jtgridcombochanged(object sender, EventArgs e)
        {
            cJTEventArgs jtevent = (cJTEventArgs)e;

            // Reacts only when the combo event carries a node with a data row, which is handed to
            // the case object as the chosen property.
            if (jtevent.EventNode != null && jtevent.EventNode.NodeRow != null)
            {
                int curGridRowIndex = this.AssociatedPropertiesGrid.FirstSelectedRowIndex;
                // The selected view row index is checked against the relation table's row count
                // and then mapped to its data source index, because sorting or filtering makes the
                // two differ: view row 0 showing table row 3 gives curDSRowIndex 3.
                if (curGridRowIndex > -1 && curGridRowIndex < this.FormDataSet.Tables[CurrentDevelopmentCase.PropertyRelationTable].Rows.Count)
                {
                    int curDSRowIndex = ((GridView)this.AssociatedPropertiesGrid.MainView).GetDataSourceRowIndex(curGridRowIndex);

                    CurrentDevelopmentCase.SetProCodeForAssociatedProperty(curDSRowIndex, jtevent.EventNode.NodeRow);
                }
            }
        }

        private void AssociatedPropertiesGrid_DoubleClick(object sender, EventArgs e)
        {
            // A row with a proground_code opens as PROGROUND with that code; otherwise pro_code
            // opens as PRO. With proground_code empty and pro_code "A1", the node is PRO "A1". The
            // node is wrapped in an ArrayList for the Get event.
            DataRow selectedRow = AssociatedPropertiesGrid.FirstSelectedRowNode.NodeRow;
            if (selectedRow != null)
            {
                cNodeType nodeObj = new cNodeType();
                nodeObj.NodeCode = selectedRow["proground_code"].ToString().Length > 0 ? selectedRow["proground_code"].ToString() : selectedRow["pro_code"].ToString();
                nodeObj.ObjectCategory = selectedRow["proground_code"].ToString().Length > 0 ? "PROGROUND" : "PRO";

                ArrayList alJTNodes = new ArrayList();
                alJTNodes.Add(nodeObj);

                cJTEvent getEvent = new cJTEvent();
                getEvent.PerformEvent("Get", alJTNodes);
            }
        }
        #region Lagringsmetoder

        public string ObjectUserPriv()
        {
            // Returns the fixed text "Slett" regardless of user or object.
            return "Slett";
        }

        public void UpdateForm(cNodeType jtnode)
        {
        }

        public override bool Save()
        {
            bool DataSaved = false;

            try
            {
                // ValidateForm and the case object's Save must each return "OK"; any other text is
                // thrown as a cDBException, shown to the user when it has message text, and turned
                // into false. Other exception types leave the method.
                this.PostFormDataSet();
                string ret = base.ValidateForm("Save");
                if (ret != "OK")
                    throw new cDBException(ret);

                ret = ((DevelopmentCase)this.dbval_object).Save();
                if (ret != "OK")
                    throw new cDBException(ret);

                DataSaved = true;
            }

            catch (cDBException dbe)
            {
                if (dbe.JTMessage.Length > 0)
                    cUserMessage.ShowMessage(dbe.JTMessage);

                return false;
            }

            return DataSaved;
        }

        public void SaveForm()
        {
            try
            {
                // Grid and binding edits are flushed before Save so they reach the DataSet. Save's
                // result is not passed on, and exceptions are rethrown unchanged.
                this.PostFormChanges();
                this.Save();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Metode for å lukke et form. Kontrollerer om informasjon har blitt forandret i form, og spør brukersom om dataene skal lagres eller ikke. Teoretisk
        /// sett skulle bare bruker hatt mulighet til å abortere close..
        /// </summary>
        /// <returns>Bool som avgjør om form skal fortsette å eksistere eller ikke.</returns>
        public bool Close()
        {
            bool bCanClose = true;

            // Flushing first makes pending edits count in HasChanges; with no changes the form
            // closes without asking.
            this.PostFormChanges();

            if (this.FormDataSet.HasChanges())
            {
                string answer = "Yes";
                answer = cUserMessage.AskMessageYesNoCancel(
                    cJTApplicationText.GetUserMessage("ASKSAVE"),
                    cStartData.JTFormTitle);

                // The answer "No" matches no case, so bCanClose stays true and the form closes
                // without saving.
                switch (answer)
                {
                    case "Yes":
                        // After "Yes" the form closes only when the save succeeds; a failed save
                        // keeps it open, as does "Cancel".
                        bCanClose = this.Save();
                        break;

                    case "Cancel":
                        bCanClose = false;
                        break;
                }
            }

            return bCanClose;
        }
        #endregion

        #region Hendelser
        public void SetReadOnly(bool b_ro)
        {
        }
        #endregion

        public string Category()
        {
            // Same code as the FormCategory set in the constructor.
            return "DEVCASE";
        }
    }
}
