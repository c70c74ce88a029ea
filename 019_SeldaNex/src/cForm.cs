/*
 * Provides the base user control for data-entry screens. It ties together a cObject data object
 * and its DataSet, a cDetPanel that shows bound controls for that data, and one cDBConn
 * connection. The constructors work out the form mode from the event string and build the data
 * object. SetDetPanel builds the panel or takes it from the cache and hooks up its events, and
 * GetData or NewData then fill the DataSet. RTF editor contents are stored outside the DataSet
 * through the connection: they are loaded after the data and written after dbval_object.Save, and
 * grid row focus changes keep each editor in step with its row. SaveChanges, CloseForm and
 * HideForm decide between Save with commit and Rollback with clearing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Linq;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using WELDEBEX;
using JTDBConn;
using NordeNia;
using JTImageRes;
using JTUserMessage;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;

using JTReports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Painters;
using DevExpress.Utils;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraLayout.Customization.Controls;
using GaldeVik;


namespace SeldaNex {
/// <summary>
/// Derived screens override the virtual members. The parameterless constructor leaves
/// formactiveconn and dbval_object unset, so most members throw until a derived class assigns them.
/// </summary>
public class    cForm : DevExpress.XtraEditors.XtraUserControl {
    /// <summary>
    /// When false, DetPanelExists reports true even when no panel or panel controls exist.
    /// </summary>
    protected bool b_usedetpanel = true;
    #region - Variables -
    protected System.Windows.Forms.ContextMenu mnu_rtf;
    protected cDetPanel                     pan_detpanel; //Panelet hvor dataene skal vises

    /// <summary>
    /// Several members use this without a null check: the FormDataSet setter, FormParent,
    /// FormDSIndex, FormShowCode, FormObjName and the FormObjectPropType setter. These all need it
    /// to be non-null.
    /// </summary>
    protected cObject                       dbval_object; //Instans av DB-objektet som formen er tilknyttet

    /// <summary>
    /// Disposed in Dispose, so a node handed to the constructor is disposed together with the form.
    /// </summary>
    protected cNodeType callingnode;                       //Treenoden som formen er basert på
    protected bool      b_standard;                        //Standard skjermbilde med toolstrip
    /// <summary>
    /// Set from the event prefix in the constructor. Save turns "New" into "Get" after a successful
    /// save.
    /// </summary>
    protected string    s_formmode;                        //Skjermbildemodus (Get, New eller Search)
    /// <summary>
    /// Read by SendEventFormUpdated so that only the first save of a new record is reported as
    /// NodeAdded.
    /// </summary>
    protected string    s_initformmode;                    //Opprinnelige skjermbildemodus (Get, New eller Search)
    protected string    s_image_id;                        //ObjektID på evt grafikk som er tilknyttet formen
    protected string    s_subformname;
    protected int       iheight;                           //Størrelsen på formen
    protected int       iwidth;
    protected int       iformheight;                       //Detaljpanelets minimumstørrelse
    protected int       iformwidth;
    protected Control   mainctl;                           //Mainpanel på formen
    /// <summary>
    /// Counts as a change in SaveChanges even when the DataSet itself has none. It is set when grid
    /// rows are deleted and cleared by Save.
    /// </summary>
    protected bool      b_unsaveddata;                     //Dataendringer som ikke er lagret eller forkastet
    protected bool      b_readonly;
    protected string    s_formtype;
    protected bool      b_subform;
    /// <summary>
    /// Compared against the New_OrderFromJobSpes and New_WorkOrderFromJobSpes prefixes, both in
    /// SendEventFormUpdated and in the RTF loading.
    /// </summary>
    protected string    s_db_event;
    protected bool      b_cancelshow;                      //Hvis skjult forms visning skal avbrytes
    protected cDBConn   formactiveconn;                    //Aktiv dbforbindelsee
    /// <summary>
    /// When non-empty, FormObjectTableName returns this instead of the data object's table name.
    /// </summary>
    protected string    s_thisformtablename;               //Hvis basertpå brukerquery skal dette lages på nytt.
    protected bool	    b_jobrtfdatafetched; 			   //sjekke om skjema/prosedyrer er hentet
    /// <summary>
    /// When true, Dispose leaves dbval_object alive and does not dispose it.
    /// </summary>
    protected bool		b_reusedbval=false;
    protected bool      b_equipfieldsinitdone;

    #endregion

    #region Properties
    public cObject DataValObject {
        get {return(dbval_object);}
    }
    public bool UnsavedData {
        get { return b_unsaveddata; }
        set { b_unsaveddata = value; }
    }
    public bool CancelFormShow {
        get {return b_cancelshow;}
        set { b_cancelshow = value; }
    }
    public string SubFormName {
        get { return(s_subformname); }
        set { s_subformname = value; }
    }
    public string DetailType {
        get { return(s_formtype); }
        set { s_formtype = value; }
    }
    public bool SubForm {
        get { return (b_subform); }
        set { b_subform = value; }
    }
    /// <summary>
    /// Write-only. The value is ignored while no panel exists.
    /// </summary>
    public Color FormBackColor {
        set {
            if (pan_detpanel != null) {
                pan_detpanel.SetBackColor(value);
            }
        }
    }
    public string FormMode {
        get { return(s_formmode); }
    }
    /// <summary>
    /// Falls back to cStartData.JTFormTitle when there is no panel or the panel has no name.
    /// </summary>
    public string FormTitle {
        get {
            if (pan_detpanel != null) {
                if (pan_detpanel.PanFormName != null) {
                    return(pan_detpanel.PanFormName);
                } else {
                    return(cStartData.JTFormTitle);
                }
            } else {
                return(cStartData.JTFormTitle);
            }
        }
    }
    /// <summary>
    /// The getter returns null when there is no data object, but the setter dereferences it
    /// directly.
    /// </summary>
    public DataSet FormDataSet {
        get { if(dbval_object != null) {return(dbval_object.DSObject);} else {return(null);} }
        set { dbval_object.DSObject = value; }
    }
    /// <summary>
    /// The parent is kept as a string on the data object. The getter converts it with
    /// cFunctions.ObjectIdToInt, and the setter stores the decimal text, so 42 is stored as "42".
    /// </summary>
    public int FormParent {
        get { return(cFunctions.ObjectIdToInt(dbval_object.ParentID)); }
        set { dbval_object.ParentID = value.ToString(); }
    }
    public string FormCodeFieldName {
        get { if(dbval_object != null && dbval_object.CodeFieldName != null) {return(dbval_object.CodeFieldName);} else {return("");} }
        set { if(dbval_object != null) {dbval_object.CodeFieldName = value;} }
    }
    public string FormNameFieldName {
        get { if(dbval_object != null && dbval_object.NameFieldName != null) {return(dbval_object.NameFieldName);} else {return("");} }
        set { if(dbval_object != null) {dbval_object.NameFieldName = value;} }
    }
    public string FormObjectParentFieldName {
        get { if(dbval_object != null && dbval_object.ObjectParentFieldName != null) {return(dbval_object.ObjectParentFieldName);} else {return("");} }
        set { if(dbval_object != null) {dbval_object.ObjectParentFieldName = value;} }
    }
    public string FormObjectFieldName {
        get { if(dbval_object != null && dbval_object.ObjectFieldName != null) {return(dbval_object.ObjectFieldName);} else {return("");} }
        set { if(dbval_object != null) {dbval_object.ObjectFieldName = value;} }
    }
    /// <summary>
    /// The setter writes only the data object's table name. While s_thisformtablename is non-empty,
    /// the getter keeps returning that override.
    /// </summary>
    public string FormObjectTableName {
        get {
            if (s_thisformtablename != null && s_thisformtablename.Length > 0) {
                return s_thisformtablename;
            } else if (dbval_object != null && dbval_object.ObjectTableName != null) {
                return dbval_object.ObjectTableName;
            } else {
                return "";
            }
        }
        set { if(dbval_object != null) {dbval_object.ObjectTableName = value;} }
    }
    public int FormDSIndex {
        get { return(dbval_object.ObjectDSIndex); }
        set { dbval_object.ObjectDSIndex = value; }
    }
    
    /// <summary>
    /// &amp;&amp; binds tighter than ||, so with no panel content the result is true when
    /// DetailType starts with MDGRAPHIC or USER, or when b_usedetpanel is false. For example, with
    /// no panel, DetailType "USERX" gives true and DetailType "GRID" gives false.
    /// </summary>
    public bool DetPanelExists{
        get{
            if(pan_detpanel==null || pan_detpanel.Controls.Count==0)
            {
                if(DetailType!=null && (DetailType.ToString().StartsWith("MDGRAPHIC") || DetailType.ToString().StartsWith("USER")) || !b_usedetpanel)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }
    }
    public cNodeType FormCallingnode {
        get { if(dbval_object != null) {return(dbval_object.CallingNode);} else {return(null);} }
        set { if(dbval_object != null) {dbval_object.CallingNode = value;} }
    }
    public string FormObjectID {
        // Never returns null. A missing object or a null id both give "".
        get { if(dbval_object != null) {var s = dbval_object.ObjectID; if (s == null) {return ("");} else {return (s);}} else {return("");} }
        set { if (dbval_object != null) {dbval_object.ObjectID = value;} }
    }
    public string FormObjectVariant {
        get { if(dbval_object != null && dbval_object.ObjectVariant != null) {return(dbval_object.ObjectVariant);} else {return("");} }
        set { if(dbval_object != null) {dbval_object.ObjectVariant = value;} }
    }
    public string FormObjectPropType {
        get { if(dbval_object != null && dbval_object.ObjectPropType != null) {return(dbval_object.ObjectPropType);} else {return("");} }
        set { dbval_object.ObjectPropType = value; }
    }
    public string FormCategory {
        get { if(dbval_object != null && dbval_object.ObjectCategory != null) {return(dbval_object.ObjectCategory);} else {return("");} }
        set { if(dbval_object != null) {dbval_object.ObjectCategory = value;} }
    }
    /// <summary>
    /// A missing object and a level of 0 both give 0.
    /// </summary>
    public int FormLevel {
        get { if(dbval_object != null && dbval_object.ObjectLevel != 0) {return(dbval_object.ObjectLevel);} else {return(0);} }
        set { if(dbval_object != null) {dbval_object.ObjectLevel = value;} }
    }
    /// <summary>
    /// Dereferences dbval_object without a null check.
    /// </summary>
    public string FormShowCode {
        get { if(dbval_object.ObjShowCode!= null) {return(dbval_object.ObjShowCode);} else {return("");} }
    }
    public string FormObjName {
        get { if (dbval_object.ObjectTypeName != null) { return (dbval_object.ObjectTypeName); } else { return (""); } }
    }
    public int FormHeight {
        get { return(iformheight); }
    }
    public int FormWidth {
        get { return(iformwidth); }
    }
    public virtual bool StandardForm {
        get { return(b_standard); }
    }
    #endregion

    #region - Events -
    /// <summary>
    /// Raised only by SendEventFormUpdated. Its arguments are a cJTEventArgs carrying the outgoing
    /// event name and a node built for the current record.
    /// </summary>
    public event EventHandler jtformupdated;
    #endregion

    #region - Start & closing -
    //Send event som formen oppdaterer (Lag ny og lagre)
public void  SendEventFormUpdated(string s_event) {
        if (jtformupdated != null) {
            cNodeType jtnode = null;
            DataRow objrow = null;
            if (dbval_object != null) {
                objrow = dbval_object.ActiveObjectRow;
            }
            // A node built from the row takes over ListIndex, JSCode and JSCounter from the
            // calling node when one exists.
            if (objrow != null) {
                jtnode = new cNodeType(this.formactiveconn, objrow, objrow.Table.TableName);
            	if (callingnode != null) {
            		jtnode.ListIndex = callingnode.ListIndex;
            		jtnode.JSCode = callingnode.JSCode;
                    jtnode.JSCounter = callingnode.JSCounter;
            	}
            } else {
                if (callingnode != null) {
                    jtnode = cNodeType.CopyNode(callingnode);
                    jtnode.ListIndex = callingnode.ListIndex;
                } else {
                    jtnode        = new cNodeType();
                    jtnode.NodeType = "DUMMYNODE";
                }
                jtnode.NodeCode = this.FormObjectID;
                jtnode.ObjectCategory = this.FormCategory;
                jtnode.NodeLevel = this.FormLevel;
                jtnode.ObjectCatType = this.FormObjectVariant;
            }
            string s_outevent = s_event;
            // Only "Save" is renamed; any other event passes through unchanged. On the first save
            // of a form that started as New, the event becomes NodeAdded and s_initformmode
            // switches to "Get", so a second save of the same form gives NodeUpdated. The Length
            // checks make sure Substring(0, 20) and Substring(0, 24) have enough characters.
            if (s_event == "Save") {
                if (s_initformmode == "New") {
                    if (s_db_event != null &&
                        ((s_db_event.Length > 19 && s_db_event.Substring(0, 20) == "New_OrderFromJobSpes") ||
                        (s_db_event.Length > 23 && s_db_event.Substring(0, 24) == "New_WorkOrderFromJobSpes"))) {
                        s_outevent = "NodeUpdated"; //Dummy-event som ikke legger inn node i treet
                    } else {
                        s_outevent = "NodeAdded";
                        s_initformmode = "Get";
                    }
                } else {
                    s_outevent = "NodeUpdated";
                }
            }
            //Create event arguments
            // Trigger event (Raise the event)
            jtformupdated(this, new cJTEventArgs("" + s_outevent, jtnode));

        }
    }
    #endregion
    #region - Standard event eksport -
    /// <summary>
    /// The Tag is the string array of id and format that GetOneRTFFieldData puts on its
    /// external-file PictureBox. The document is opened from those two values.
    /// </summary>
    private void   pic_txt_MouseDoubleClick(object sender, MouseEventArgs e) {
        string[] s_rtftextid = ((string[])((PictureBox)sender).Tag);
        cShowDocument.ShowLobObject(formactiveconn, s_rtftextid[0].ToString(), s_rtftextid[1].ToString());
    }
    /// <summary>
    /// The event parameter is an editor index. Editors from that index onward are reloaded for row
    /// 0, and those before it keep their current text.
    /// </summary>
    private void   pan_detpanel_jtrtfeditadded(object sender, EventArgs e) {
        cJTEventArgs jte_arg = (cJTEventArgs)e;
        if (jte_arg.EventType == "RTFAdded") {
            int i_thisid = Convert.ToInt32(jte_arg.EventParameter);
            GetRTFData(0, FormObjectID, i_thisid);
        }
    }
    /// <summary>
    /// Hooked up in SetDetPanel only for grids whose name contains KVITTSKJ. Any result other than
    /// "OK" from UpdateSkjemaListe is shown to the user.
    /// </summary>
    private void   kvittskj_jtcreaterowevent(object sender, EventArgs e) {
        string retval = dbval_object.UpdateSkjemaListe();
        if (retval != "OK") {
            cUserMessage.ShowMessage(retval);
        }
    }

    /// <summary>
    /// "SaveAndShowRTFEditor" saves the whole form. "Get" reloads the sending editor for row 0 and
    /// passes the "Get" event, which keeps GetOneRTFFieldData out of its job-specification copy
    /// branch.
    /// </summary>
    private void   pan_detpanel_jtrtfeditorchanged(object sender, EventArgs e) {
        cJTEventArgs jte_arg = (cJTEventArgs)e;
        if (jte_arg.EventType == "SaveAndShowRTFEditor") {
            //Lagre alt før man starter Editoren
            this.Save();
        } else if (jte_arg.EventType=="Get") {
            GetOneRTFFieldData((cJTRichEditControlRibbon)sender, 0, FormObjectID, "Get");
        }
    }
    /// <summary>
    /// EventParameter holds the newly focused DataSet row index and EventParameter2 the old one,
    /// with -1 meaning none. For each RTF editor of the grid's detail panel, the old row's format
    /// and text are written, the editor is cleared if the row was deleted, and then the new row's
    /// text is loaded.
    /// </summary>
    private void pan_detpanel_jtpanelfocuseddetailchanged(object sender, EventArgs e) {
        try {
            cDetPanel gridpanel = ((cJTDetailGridControl)sender).GridControlDetPanel;
            if (gridpanel != null) {
                if (gridpanel.RTFEditRibbonFields != null) {
                    int i_thisdsfocus = Convert.ToInt32(((cJTEventArgs)e).EventParameter);
                    int i_olddsfocus = Convert.ToInt32(((cJTEventArgs)e).EventParameter2);
                    for (int i = 0; i < gridpanel.RTFEditRibbonFields.Count; i++) {
                        cJTRichEditControlRibbon rtftext = (cJTRichEditControlRibbon)gridpanel.RTFEditRibbonFields[i];
                        // The old row is written unless the event is PostDataChanges for a row
                        // still in Added state. Deleted rows are never written. A transaction is
                        // begun on the form connection before the write.
                        if (i_olddsfocus > -1) {
                            if (((cJTEventArgs)e).EventType != "PostDataChanges" ||
                                FormDataSet.Tables[rtftext.TableName].Rows[i_olddsfocus].RowState != DataRowState.Added) {
                                if (FormDataSet.Tables[rtftext.TableName].Rows[i_olddsfocus].RowState != DataRowState.Deleted) {
                                    formactiveconn.BeginTransaction();
                                    PostRTFFormat(rtftext, i_olddsfocus);
                                    // A failed write is shown, as the new row's text replaces
                                    // the unsaved text in the editor.
                                    string s_errret = SaveRTFText(rtftext, i_olddsfocus);
                                    if (s_errret != "OK") {
                                        cUserMessage.ShowMessage(s_errret);
                                    }
                                }
                            }
                        }
                        // Marking the form unsaved makes SaveChanges ask about saving even though
                        // the editor text is now empty.
                        if (((cJTEventArgs)e).EventType == "RowDeleted") {
                            rtftext.Clear();
                            b_unsaveddata = true;
                        }
                        // The load passes "-1" as object id. For non-DOCUMENTS tables this counts
                        // as a valid id in GetOneRTFFieldData, since it is neither empty nor "0".
                        // For DOCUMENTS tables the id is read from the row instead.
                        if (i_thisdsfocus > -1) {
                            if (FormDataSet.Tables[rtftext.TableName].Rows[i_thisdsfocus].RowState != DataRowState.Deleted) {
                                GetOneRTFFieldData(rtftext, i_thisdsfocus, "-1");
                            }
                        }
                    }
                }
            } else {
                // Grids without a detail panel still mark a row deletion as unsaved.
                if (((cJTEventArgs)e).EventType == "RowDeleted") {
                    b_unsaveddata = true;
                }
            }
        } catch (Exception excep) {
            cUserMessage.ShowMessage(excep.Message);
        }
    }
    #endregion Standard event eksport
    #region Real methods
    #region  - Keystrokes -
    /// <summary>
    /// Hooked to KeyDown in the constructor. The key is marked handled only when
    /// cFunctionKeys.JTKeysForm reports that it dealt with it.
    /// </summary>
    protected virtual void FormKeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e) {
        if (cFunctionKeys.IsFunctionKey(e.KeyCode)) {
            //FKeys pushed
            if (cFunctionKeys.JTKeysForm(e.KeyCode, this)) {
                e.Handled = true;
            }
        }
    }
    #endregion Events
    /// <summary>
    /// The calling node is passed as the only selected node, even when it is null.
    /// </summary>
    public virtual void PerformEvent(string s_event) {
        cJTEvent jtevent = new cJTEvent(formactiveconn);
        ArrayList SelectedNodes = new ArrayList();
        SelectedNodes.Add(callingnode);
        jtevent.PerformEvent(s_event, SelectedNodes);
    }
    #region - Search -------------------
    //Lag søkeobjekt som kan lagres
    public cUserQuery UQSearch() {
        cUserQuery cusrqry = (cUserQuery)dbval_object;
        cusrqry.QryList = pan_detpanel.BuildQuery();
        return(cusrqry);
    }
    /// <summary>
    /// i_txtobj is passed through by ref, so the caller receives whatever text-object id
    /// cUserQuery.SaveQuery sets.
    /// </summary>
    public virtual void SaveQuery(ref int i_txtobj, string s_name) {
        string sret = ((cUserQuery)dbval_object).SaveQuery(ref i_txtobj, s_name);
        if (sret != "OK") {
            cUserMessage.ShowMessage(sret);
        }
    }
    /// <summary>
    /// Posts pending edits first so that the query is built from the values just typed. It returns
    /// null when building fails.
    /// </summary>
    public virtual ArrayList BuildSearchSQL() {
        ArrayList alQryList= null;
        PostFormDataSet();
        string s_errret = "OK";
        try {
            alQryList = pan_detpanel.BuildQuery();
            if (s_errret != "OK") {
                throw new cDBException(s_errret);
            }
        } catch(cDBException dbex) {
            cUserMessage.ShowMessage(dbex.JTMessage);
        } catch(Exception ex) {
            cUserMessage.ExceptionHandling(ex);
        }
        return(alQryList);
    }
    /// <summary>
    /// Does nothing without a calling node; otherwise it raises a "Search" event for it.
    /// </summary>
    public virtual void Search()  {
        if (callingnode != null) {
            cJTEvent jtevent = new cJTEvent(this.formactiveconn);
            DevExpress.XtraTreeList.Nodes.TreeListNode SelNode;
            ArrayList SelectedNodes = new ArrayList();
            SelectedNodes.Add(this.callingnode);
            jtevent.PerformEvent("Search", SelectedNodes);
        }
    }
    #endregion
    /// <summary>
    /// Every branch of the switch is empty, so the base call has no effect. Derived forms can
    /// override it.
    /// </summary>
    public virtual void GetFormData() {
        if (dbval_object.ObjectVariant != null) {
            switch (dbval_object.ObjectVariant) {
                case "OBJECTCODE":
                    break;
                default:
                    switch (dbval_object.ObjectCategory) {
                        case "KODER":
                            break;
                        default:
                            break;
                    }
                    break;
            }
        } else {
            switch (dbval_object.ObjectCategory) {
                case "KODER":
                    break;
                default:
                    break;
            }
        }

    }
    #region - DataSetters ---------------
    /// <summary>
    /// Points the data object at an existing DataSet and row index without reading from the
    /// database.
    /// </summary>
    public virtual bool GetData(ref DataSet ds, int i_dsindex) {
        this.FormDataSet = ds;
        this.FormDSIndex = i_dsindex;
        return true;
    }
    /// <summary>
    /// Loads one record by its code. The order is: clear the panel binding, reset the parent, empty
    /// the DataSet, load with grid updates suspended, then check that exactly one row arrived (or
    /// that the code is "KODER"). Any other row count throws a cDBException, which the empty catch
    /// swallows, so the method returns false with no message and without refreshing the panel. With
    /// one row it refreshes the panel data, the RTF editors and the binding, and returns true.
    /// </summary>
    public virtual bool GetData(string s_nodecode) {
        this.FormObjectID = s_nodecode;
        bool b_ret = false;
        try {
            if (pan_detpanel != null) {
                pan_detpanel.ClearDataBinding();
            }
            FormParent = 0;
            if (FormDataSet.Tables.Count > 0) {
                FormDataSet.Clear();
            }
            // Grids stay suspended while the data is replaced. The finally block makes sure every
            // BeginUpdate is matched even when the load throws.
            DisableGridUpdate();
            try {
                dbval_object.GetData(s_nodecode);
                resetGraphicForm(s_nodecode);
            } finally {
                EnableGridUpdate();
            }
            FormDSIndex = 0;
            if ((FormDataSet.Tables[FormObjectTableName] != null &&
                FormDataSet.Tables[FormObjectTableName].Rows.Count == 1) || 
                s_nodecode == "KODER") {
                b_ret = true;
                // The parent is taken from row 0 only when the parent column exists and holds a
                // non-empty value; otherwise it stays 0.
                if (FormObjectParentFieldName != null && FormObjectParentFieldName.Length > 0 &&
                    FormDataSet.Tables[FormObjectTableName].Columns.Contains(FormObjectParentFieldName) && 
                    FormDataSet.Tables[FormObjectTableName].Rows[0][FormObjectParentFieldName].ToString().Length>0) {
                    FormParent = cFunctions.ObjectIdToInt(FormDataSet.Tables[FormObjectTableName].Rows[0][FormObjectParentFieldName]);
                }
            } else {
                if (FormObjectTableName.ToLower() == "t29jobb_spesifikasjon") {
                    //Hent melding fra applikasjonsteksttabellen
                    throw new cDBException(cJTApplicationText.GetUserMessage("JOBSPECNOTFOUND"));
                } else {
                    throw new cDBException("DBE_DATANOTFOUND");
                }
            }
            // The not-found case throws before this point, so the panel refresh and binding run
            // only after a found row.
            if (b_ret) {
                UpdatePanelData();
            }
            UpdatePanelBinding();

        } catch (cDBException) {
        }
        return b_ret;
    }
    /// <summary>
    /// DataSet.Clear removes rows but keeps the table schema. The panel binding is left as it is.
    /// </summary>
    public virtual void ClearDataSet() {
        this.ClearDataSet(false);
    }
    public virtual void ClearDataSet(bool b_clearbinding) {
        if (FormDataSet != null) {
            FormDataSet.Clear();
        }
        if (b_clearbinding) {
            if (pan_detpanel != null) {
                pan_detpanel.ClearDataBinding();
            }
        }
    }
    /// <summary>
    /// Refreshes the panel for the current id, category and prop type, then loads every RTF editor
    /// for row 0.
    /// </summary>
    protected void UpdatePanelData() {
        if (pan_detpanel != null) {
            pan_detpanel.UpdatePanelData(FormObjectID, FormCategory, FormObjectPropType);
            GetRTFData(0, this.FormObjectID);
        }
    }
    protected void UpdatePanelBinding() {
        if (pan_detpanel != null) {
            pan_detpanel.UpdatePanelBinding(FormDataSet);
        }
    }
    #endregion DataSetters
    #region - NEW -
    /// <summary>
    /// Creates the record, then takes the parent id from scode when it is an integer. For example,
    /// "1234" gives parent 1234, and "ABC", "" or a conversion error gives 0. NewRecord receives
    /// scode first and scat second.
    /// </summary>
    public virtual void NewData(string scat, string scode) {
        try {
            
            NewRecord(scode, scat);

            //Sett parent-id
            try {
                if (scode.Length > 0 && cFunctions.IsIntegerNumber(scode)) {
                    FormParent = Convert.ToInt32(scode);
                } else {
                    FormParent = 0;
                }
            } catch {
                FormParent = 0;
            }
        } catch(cDBException dbex) {
            cUserMessage.ShowMessage(dbex.JTMessage);
        }
    }

    /// <summary>
    /// FormDSIndex is set to the last row of the object table: with one row after NewObject this is
    /// 0, and an empty table gives -1.
    /// </summary>
    public virtual void NewRecord(string s_nodecode, string scat) {

        dbval_object.NewObject(s_nodecode, scat, callingnode);
        FormDSIndex = dbval_object.DSObject.Tables[this.FormObjectTableName].Rows.Count - 1;

    }
    #endregion New
    #region LOV
    /// <summary>
    /// Reads the LOV definition from the cControl in the control's Tag and decodes its SQL against
    /// the DataSet. The list is not shown for fields whose type ends in "RO" while the form mode is
    /// Get. It returns true whenever the list was shown, whether or not anything was chosen, and
    /// false on any exception.
    /// </summary>
    public static bool UseLOV(cDBConn conn, DataSet ds_obj, string objtablename, Control activecontr, string s_formmode) {
        bool b_ret = false;
        try {
            if (activecontr.Parent != null && (cControl)activecontr.Tag!=null) {
                string s_lovtype = ((cControl)activecontr.Tag).ControlLOVType.ToString();
                string s_currlov = ((cControl)activecontr.Tag).ControlLOV.ToString();
                
                //Og så må vi sjekke om det er RO Field
                s_currlov = cFunctions.DecodeSQL(ds_obj, ((cControl)activecontr.Tag).ControlLOV, ((cControl)activecontr.Tag).FieldTable);
                
                string s_fieldtype = ((cControl)activecontr.Tag).FieldType;
                bool b_nolov = false;
                // The Substring needs a field type of at least two characters; a shorter one
                // throws and is handled in the catch, which makes the result false.
                if (s_fieldtype.Substring(s_fieldtype.Length - 2, 2) == "RO" && s_formmode == "Get") {
                    b_nolov = true;
                } 
                if (s_lovtype != null && s_lovtype.Length > 0 && !b_nolov) {
                    cNodeType chosennode = null;
                    // Only the first chosen node is used.
                    ArrayList arrLov = cWinFunctions.ShowLOV(conn, s_currlov, s_lovtype);
                    b_ret = true;
                    if (arrLov != null && arrLov.Count > 0) {
                        chosennode = (cNodeType)arrLov[0];
                    }

                    // EQUIP_COND controls receive the whole chosen node as their EditValue, other
                    // controls receive only its NodeCode, and DSP_OBJ fetches the object's data
                    // instead.
                    if (chosennode != null) {
                        if (activecontr.Name == "DSP_OBJ") {
                            string s_objektid = chosennode.NodeCode;
                            DataRow rw = null;
                            string s_category = chosennode.ObjectCategory;
                            cObject.GetObjectData(conn, s_objektid, ref rw, true, null, s_category);
                            DataRow dr=ds_obj.Tables[objtablename].Rows[0];
                        } else if (activecontr.Name == "EQUIP_COND") {
                            ((DevExpress.XtraEditors.BaseEdit)activecontr).EditValue = chosennode;
                        } else {
                            ((DevExpress.XtraEditors.BaseEdit)activecontr).EditValue = chosennode.NodeCode;
                        }
                    }
                }
            }
        } catch (Exception ex) {
            cUserMessage.ExceptionHandling(ex);
        }
        return b_ret;
    }
    /// <summary>
    /// For category KOST the parent of the focused control is used as the LOV control, presumably
    /// because the Tag sits on the container there.
    /// </summary>
    public virtual void LOV() {
        try {
            if (FormCategory == "KOST") {
                UseLOV(formactiveconn, dbval_object.DSObject, dbval_object.ObjectTableName, this.ActiveControl.Parent, s_formmode);
            } else {
                UseLOV(formactiveconn, dbval_object.DSObject, dbval_object.ObjectTableName, this.ActiveControl, s_formmode);
            }
            
        } catch (Exception ex) {
            cUserMessage.ExceptionHandling(ex);
        }
    }
    #endregion
    #region - RTF metoder
    protected void GetOneRTFFieldData(cJTRichEditControlRibbon rtf_text, int thisds_index, string s_rtfobjid) {
        GetOneRTFFieldData(rtf_text, thisds_index, s_rtfobjid, "");
    }
    /// <summary>
    /// Loads one RTF editor, and only handles fields of type BLOB. The text id is s_rtfobjid,
    /// except for DOCUMENTS, where it is read from the row's id field. An empty id or "0" gives
    /// status NoDataFound. Formats rtf and text are loaded into the editor; any other format hides
    /// the editor and shows a file icon instead.
    /// </summary>
    protected void GetOneRTFFieldData(cJTRichEditControlRibbon rtf_text, int thisds_index, string s_rtfobjid, string s_rtfevent) {
        string s_errret = "OK";
        try {
            cControl jtcontrol = (cControl)rtf_text.Tag;
            // Handed by ref to GetRTFFromDataBase and then stored as the editor's TextID.
            string[] s_rtftextid = new string[] { s_rtfobjid };
            if (rtf_text != null) {
                rtf_text.Visible = true;
                string s_tablename = rtf_text.TableName;
                string s_fieldname = rtf_text.DataFieldName;
                string s_idfield = rtf_text.IDFieldName;
                string s_idtable = rtf_text.IDTableName;
                string s_fieldtype = rtf_text.FieldType;
                // Without its own id table, the editor reads its id from the form's object table.
                if (s_idtable == null || s_idtable.Length == 0) {
                    s_idtable = this.FormObjectTableName; //dbval_object.ObjectTableName;
                }
                if (s_fieldtype == "BLOB") {                    
                    string s_rtfid = s_rtfobjid;
                    if (s_tablename == "DOCUMENTS") {
                        s_rtfid =FormDataSet.Tables[s_idtable].Rows[thisds_index][s_idfield].ToString();
                    }
                    if (s_rtfid.Length > 0 && s_rtfid != "0") {
                        MemoryStream rtf_stream = new MemoryStream();
                        string s_docformat = null;
                        if (s_tablename == "DOCUMENTS") {
                            // The id goes through Convert.ToInt32, so a non-numeric id throws here
                            // and is reported by the catch at the end.
                            s_errret = formactiveconn.GetText("select format from documents where document = " + Convert.ToInt32(s_rtfid), ref s_docformat);
                            if (s_errret != "OK") {
                                throw new cDBException(s_errret);
                            }
                        } else {
                            // The format is kept in a companion column named after the field plus
                            // _FORMAT. TEKST_FORRIGE shares TEKST_FORMAT. An empty format means
                            // plain text.
                            string s_formattp = s_fieldname + "_FORMAT";
                            if (s_fieldname == "TEKST_FORRIGE") {
                                s_formattp = "TEKST_FORMAT";
                            }
                            s_docformat = FormDataSet.Tables[s_tablename].Rows[thisds_index][s_formattp].ToString();
                            if (s_docformat.Length == 0) {
                                //Formatet er ikke satt - standard er tekst
                                s_docformat = "text";
                            }
                        }
                        // The stored format is normalised by GetFileExtension before the rtf/text
                        // check and before the icon lookup.
                        s_docformat = cFunctions.GetFileExtension(s_docformat);
                        rtf_text.FileFormat = s_docformat;
                        if (s_docformat.ToLower() == "rtf" || s_docformat.ToLower() == "text") {
                            string s_fname = "0";
                            string s_ftable = "";
                            string s_ftname = "";
                            // While an order is being created from a job specification (any load
                            // other than "Get"), JOBSPES_T and HMS_TEKST are copied from the
                            // T29JOBB_SPESIFIKASJON row that js_objectid on history row 0 points
                            // to. With kategori PRKSKJ, JOBSPES_T is read from the history table
                            // instead. HMS_TEKST then gets no source, s_ftname stays empty, and
                            // nothing is loaded.
                            if (s_rtfevent != "Get" && s_db_event != null &&
                                ((s_db_event.Length > 19 && s_db_event.Substring(0, 20) == "New_OrderFromJobSpes") ||
                                (s_db_event.Length > 23 && s_db_event.Substring(0, 24) == "New_WorkOrderFromJobSpes"))) {
                                if (s_fieldname.ToUpper() == "JOBSPES_T" || s_fieldname.ToUpper() == "HMS_TEKST") {
                                    string s_objid = cFunctions.ObjectIdToString(FormDataSet.Tables["t24jobb_historikk"].Rows[0]["js_objectid"]);
                                    if (FormDataSet.Tables["t24jobb_historikk"].Rows[0]["kategori"].ToString() != "PRKSKJ") {
                                        string s_rtftype = "";
                                        if (s_fieldname.ToUpper() == "JOBSPES_T") {
                                            s_rtftype = "TEKST";
                                        } else if (s_fieldname.ToUpper() == "HMS_TEKST") {
                                            s_rtftype = "HMS_TEKST"; 
                                        }
                                        s_ftname = s_rtftype;
                                        s_fname = s_objid;
                                        s_ftable = "T29JOBB_SPESIFIKASJON";
                                    } else if (s_fieldname.ToUpper() == "JOBSPES_T") {
                                        s_fname = s_rtfid;
                                        s_ftable = "T24JOBB_HISTORIKK";
                                        s_ftname = "JOBSPES_T";
                                    }
                                    // SaveRTFText only writes editors flagged as changed, so this
                                    // flag makes the copied text get stored for the new record.
                                    rtf_text.RTFTextChanged = true;
                                } else if (s_fieldname == "TEKST_FORRIGE") {
                                    //Hent tekst fra forrige bestilling
                                    string s_objid = cFunctions.ObjectIdToString(FormDataSet.Tables["t24jobb_historikk"].Rows[thisds_index]["js_objectid"]);
                                    s_ftname = "TEKST";
                                    s_fname = cJob.GetPreviousJobOrder(formactiveconn, s_objid, "JS", s_rtfid);
                                    s_ftable = "T24JOBB_HISTORIKK";
                                } else {
                                    s_ftname = s_fieldname;
                                    s_fname = s_rtfid;
                                    s_ftable = s_tablename.ToUpper();
                                }
                            } else {
                                s_ftname = s_fieldname;
                                s_fname = s_rtfid;
                                s_ftable = s_tablename.ToUpper();
                                if (s_ftname == "TEKST_FORRIGE") {
                                    //Hent tekst fra forrige bestilling
                                    s_fname = cJob.GetPreviousJobOrder(formactiveconn, s_rtfid, "JH");
                                    s_ftname = "TEKST";
                                    s_ftable = "T24JOBB_HISTORIKK";
                                }
                            }
                            // The row is passed only when its table is in the DataSet. An index
                            // beyond the table's rows throws and is reported by the catch.
                            DataRow rw = null;
                            if (FormDataSet.Tables[s_ftable]!=null) {
                                rw = FormDataSet.Tables[s_ftable].Rows[thisds_index];
                            }
                            if (s_ftname.Length > 0) {
                                s_errret = RTFFunctions.GetRTFFromDataBase(formactiveconn, ref rtf_stream, ref s_rtftextid, rw, s_ftable, s_ftname, s_fname);
                                // A missing text still counts as Loaded, with its TextID set.
                                // PostRTFFormat requires the Loaded status before it writes the
                                // format column.
                                if (s_errret == "NotFound") {
                                    rtf_text.Text = "";
                                    rtf_text.RTFStatus = "Loaded";
                                    rtf_text.TextID = s_rtftextid;
                                    rtf_text.Clear();
                                } else if (rtf_stream != null && rtf_text != null) {
                                    rtf_text.LoadFile(rtf_stream, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                                    rtf_text.RTFStatus = "Loaded";
                                    rtf_text.TextID = s_rtftextid;
                                }
                            }
                        } else { //External file
                            rtf_text.TextID = s_rtftextid;
                            rtf_text.Visible = false;
                            rtf_text.RTFStatus = "ExternalFile";
                            PictureBox pic = new PictureBox();
                            pic.Left = rtf_text.Left;
                            pic.Top = rtf_text.Top;
                            pic.Width = 100;
                            pic.Height = 75;
                            pic.Name = "pic_txt";
                            pic.Image = cJTImageRes.GetJTImage(WELDEBEX.cDocument.GetFileIcon(s_docformat));
                            string[] s_txtdata = new string[] { s_rtfid, s_docformat };
                            pic.Tag = s_txtdata;
                            rtf_text.Parent.Controls.Add(pic);
                        }
                    } else {
                        rtf_text.RTFStatus = "NoDataFound";
                     }
                }
            }
        } catch (Exception ex) {
            cUserMessage.ExceptionHandling(ex);
        }
    }
    /// <summary>
    /// Wraps plain text bytes in a minimal RTF document with a single Courier New font at \fs20,
    /// which is ten points because \fs counts half-points. The result is sized exactly: for 5 text
    /// bytes its capacity is the header length plus 5 plus the footer length. Position is reset to
    /// 0 so readers start at the header.
    /// </summary>
    public static MemoryStream CleanMemoryStream(MemoryStream rtf_stream) {
        string s_lineStart = "{\\rtf1\\deff0{\\fonttbl{\\f0 Courier New;}}{\\pard{\\f0\\fs20 ";
        string s_lineEnd = "}\\par}}";
        // RTF is 8-bit text, so the wrapper is written as ASCII around the stored text bytes.
        Byte[] lineStartBytes = System.Text.Encoding.ASCII.GetBytes(s_lineStart);
        Byte[] rtfBytes = new Byte[rtf_stream.Length];
        rtfBytes = rtf_stream.ToArray();
        Byte[] lineEndBytes = System.Text.Encoding.ASCII.GetBytes(s_lineEnd);
        MemoryStream retStream = new MemoryStream((Int32)(lineStartBytes.Length + rtfBytes.Length + lineEndBytes.Length));

        retStream.Write(lineStartBytes, 0, lineStartBytes.Length);
        retStream.Write(rtfBytes, 0, rtfBytes.Length);
        retStream.Write(lineEndBytes, 0, lineEndBytes.Length);
        retStream.Position = 0;
        return retStream;
    }
    /// <summary>
    /// Only acts on t29jobb_spesifikasjon. Each row whose tekst_format is not rtf has its tekst
    /// fetched, wrapped by CleanMemoryStream and written back. That table name matches none of the
    /// prefix branches in SaveRTFToDatabase, so the row's objectid is used as the key. The first
    /// failure stops the loop and is shown as a message.
    /// </summary>
    public static void CleanBlobTexts(cDBConn conn, string s_table, DataSet ds) {
        try {
            if (s_table == "t29jobb_spesifikasjon") {
                foreach (DataRow rw in ds.Tables["t29jobb_spesifikasjon"].Rows) {
                    if (rw["tekst_format"].ToString().ToLower() != "rtf") {
                        //fetch text as rtf
                        MemoryStream rtf_stream_mem = new MemoryStream();
                        string[] s_rtftextid = new string[] { "0" };
                        RTFFunctions.GetRTFFromDataBase(conn, ref rtf_stream_mem, ref s_rtftextid, rw, s_table, "tekst", rw["objectid"].ToString());
                        if (rtf_stream_mem.Length > 0) {
                            //Clean the rtfStream
                            MemoryStream cleanStream = CleanMemoryStream(rtf_stream_mem);
                            if (cleanStream.Length > 0) {
                                //Save the stream
                                SaveRTFToDatabase(conn, ref cleanStream, rw, s_table, "tekst", rw["objectid"].ToString());
                            }
                        }
                    }
                }
            }
        } catch (Exception ex) {
            cUserMessage.ShowMessage(ex.Message);
        }
    }

    protected void   GetRTFData(int thisds_index, string s_rtfobjid) {
        GetRTFData(thisds_index, s_rtfobjid, 0);
    }
    /// <summary>
    /// Loads every top-panel editor from i_startindex onward. Each editor's changed flag is then
    /// cleared so freshly loaded text does not count as an edit in RTFChanged or SaveRTFText.
    /// </summary>
    protected void   GetRTFData(int thisds_index, string s_rtfobjid, int i_startindex) {
        try {
            if (pan_detpanel.RTFEditRibbonFields!=null) {
                for (int i = 0; i < pan_detpanel.RTFEditRibbonFields.Count; i++) {
                    if (i >= i_startindex) {
                        cJTRichEditControlRibbon rtf_text = ((cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[i]);
                        GetOneRTFFieldData(rtf_text, thisds_index, s_rtfobjid);
                        rtf_text.RTFTextChanged = false;
                    }
                }
            }
        } catch (Exception ex) {
            cUserMessage.ExceptionHandling(ex);
        }
    }
    protected void   ClearRTFData() {
    }
    /// <summary>
    /// Converts stored plain texts to RTF in the database for the job-specification table, then
    /// reloads the editors from row 0.
    /// </summary>
    public void ConvertRTF() {
        //Convert from .txt to .rtf
        if (FormObjectTableName.ToLower() == "t29jobb_spesifikasjon") {
            CleanBlobTexts(formactiveconn, "t29jobb_spesifikasjon", FormDataSet);
        }
        this.GetRTFData(0, FormObjectID);
    }
    /// <summary>
    /// Writes one editor's text, but only when it is flagged as changed. It returns "OK" or an
    /// error message and never throws. The flag is cleared only after a successful write, because
    /// an exception skips that step.
    /// </summary>
    protected string SaveRTFText(cJTRichEditControlRibbon rtf, int i_dsind) {
        string s_errret = "OK";
        try {
            string s_idfield = rtf.IDFieldName;
            string s_tablename = rtf.TableName;
            string s_format = rtf.FileFormat;
            if (rtf.RTFTextChanged) {
                // DOCUMENTS texts are written only when their format is rtf. An existing document
                // id is updated. Without one, a new text is inserted, its id comes back by ref and
                // becomes TextID, and TextID[0] is then copied into the row's id column.
                if (s_tablename.ToUpper() == "DOCUMENTS") {
                    string s_document = dbval_object.DSObject.Tables[dbval_object.ObjectTableName].Rows[i_dsind][s_idfield].ToString();
                    if (s_format != null && s_format.ToLower() == "rtf") {
                        MemoryStream rtf_stream_mem = new MemoryStream();
                        rtf.SaveFile(rtf_stream_mem);
                        if (s_document.Length > 0 && s_document != "0") {
                            s_errret = cDBDoc.UpdateBlobText(formactiveconn, ref rtf_stream_mem, Convert.ToInt32(s_document), "DOCUMENTS", "DATA", "rtf");
                            if (s_errret != "OK") {
                                throw new cDBException(s_errret);
                            }
                        } else {
                            int i_prePrintTxtId = 0;
                            s_errret = cDBDoc.InsertDBText(formactiveconn, ref i_prePrintTxtId, rtf_stream_mem, "RTF", "Null");
                            if (s_errret != "OK") {
                                throw new cDBException(s_errret);
                            }
                            string[] s_rtftextid = new string[] { i_prePrintTxtId.ToString() };
                            rtf.TextID = s_rtftextid;
                            if (s_errret != "OK") {
                                throw new cDBException(s_errret);
                            }
                        }
                    }
                    if (rtf.TextID != null && rtf.TextID.Length != 0) {
                        dbval_object.DSObject.Tables[dbval_object.ObjectTableName].Rows[i_dsind][s_idfield] = rtf.TextID[0];
                    }
                } else {
                    // Other tables are keyed by the data object's id. An id that is null, empty or
                    // "0" is passed as "", and for tables on the generic path in SaveRTFToDatabase
                    // that means nothing is written.
                    string s_objectid = "";
                    if (this.dbval_object.ObjectID != null && dbval_object.ObjectID.Length > 0 && dbval_object.ObjectID != "0") {
                        s_objectid = this.dbval_object.ObjectID;
                    }
                    MemoryStream rtf_stream_mem = new MemoryStream();
                    rtf.SaveFile(rtf_stream_mem);
                    DataRow rw = FormDataSet.Tables[s_tablename].Rows[i_dsind];
                    s_errret = SaveRTFToDatabase(formactiveconn, ref rtf_stream_mem, rw, s_tablename, s_idfield, s_objectid);
                    if (s_errret != "OK") {
                        throw new cDBException(s_errret);
                    }
                    // SetModified is only allowed on Unchanged rows. Marking the row makes the
                    // DataSet report a change for a text that lives outside it.
                    if (rw.RowState == DataRowState.Unchanged) {
                        rw.SetModified();
                    }
                }
                rtf.RTFTextChanged = false;
            }
        } catch (cDBException dbex) {
            s_errret = dbex.JTMessage;
        } catch (Exception ex) {
            s_errret = ex.Message;
        }
        return (s_errret);
    }
    /// <summary>
    /// Only looks at the editors of the top panel. Editors in grid detail panels are not counted.
    /// </summary>
    protected bool   RTFChanged() {
        bool b_ret = false;
        if (pan_detpanel != null && pan_detpanel.RTFEditRibbonFields!=null) {
            for (int i = 0; i < pan_detpanel.RTFEditRibbonFields.Count; i++) {
                if (((cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[i]).RTFTextChanged) {
                    b_ret = true;
                }
            }
        }
        return(b_ret);
    }
    /// <summary>
    /// Records two things in the DataSet for a changed editor. First, it writes the editor's format
    /// into the &lt;IDFieldName&gt;_FORMAT column when it is empty or different (only for a Loaded
    /// editor). Second, it appends ";" plus the id field name to an rtf_changed column when that
    /// column exists. For example, "" becomes ";TEKST", and the same field changed again gives
    /// ";TEKST;TEKST".
    /// </summary>
    protected void   PostRTFFormat(cJTRichEditControlRibbon rtf, int i_dsind) {
        string s_idfield = rtf.IDFieldName;
        string s_tablename = rtf.TableName;
        string s_format = rtf.FileFormat;
        //Marker ulagrede endringer ved å sette forrigeverdi ulik aktuell verdi
        if (rtf.RTFStatus == "Loaded" && rtf.RTFTextChanged) {
            string s_olddocformat="";
            // A missing format column or a bad row index is ignored here, and the old format is
            // then treated as empty.
            try {
                if (FormDataSet.Tables[s_tablename].Rows[i_dsind].RowState != DataRowState.Deleted) {
                    s_olddocformat = FormDataSet.Tables[s_tablename].Rows[i_dsind][s_idfield + "_FORMAT"].ToString();
                }
            } catch {
            }
            if (s_olddocformat.Length == 0 || s_olddocformat != rtf.FileFormat) {
                if (FormDataSet.Tables[s_tablename].Rows[i_dsind].RowState != DataRowState.Deleted) {
                    FormDataSet.Tables[s_tablename].Rows[i_dsind][s_idfield + "_FORMAT"] = rtf.FileFormat;
                }
            }
        }
        //Register changes to be able to find changeer by sübform -> RTF
        if (rtf.RTFTextChanged) {
            // rtf_changed is looked up in the form's object table when one is named, and in the
            // editor's table otherwise.
            string s_thistable = s_tablename;
            if (this.FormObjectTableName != null && this.FormObjectTableName.Length > 0) {
                s_thistable = this.FormObjectTableName;
            }
            if (dbval_object.DSObject.Tables[s_thistable].Columns.Contains("rtf_changed")) {
                dbval_object.DSObject.Tables[s_thistable].Rows[i_dsind]["rtf_changed"]=dbval_object.DSObject.Tables[s_thistable].Rows[i_dsind]["rtf_changed"].ToString()+";"+s_idfield;
                dbval_object.DSObject.Tables[s_thistable].Rows[i_dsind].EndEdit();
            }
        }
    }
    /// <summary>
    /// Chooses the key for UpdateBlobText from the table name prefix. T161TILSTANDER_VERDI uses
    /// tilst_objectid and verdinr, T246JS_TILSTANDER uses tilst_objectid, js_objectid and styring,
    /// T159TILSTANDSPARAM uses paramnr, and T52TEKST_ARKIV uses tekst_k. E_MWOTASKPROC must match
    /// exactly and uses mwotaskproc_id. Any other table uses s_tempobjid. Each Length check keeps
    /// its Substring in range. It returns "OK" or an error message.
    /// </summary>
    public static string SaveRTFToDatabase(cDBConn formactiveconn, 
        ref MemoryStream text_stream_mem, DataRow dr, string s_fieldtable, string s_fieldname, string s_tempobjid) {
        string s_errret = "OK";
        try {
            if (s_fieldtable.Length > 19 && s_fieldtable.ToUpper().Substring(0, 20) == "T161TILSTANDER_VERDI") {
                string[] s_objid = new string[] { cFunctions.ObjectIdToString(dr["tilst_objectid"]), cFunctions.ObjectIdToString(dr["verdinr"]) };
                s_errret = cDBDoc.UpdateBlobText(formactiveconn, ref text_stream_mem, s_objid,
                    "T161TILSTANDER_VERDI", s_fieldname, "rtf");
                if (s_errret != "OK") {
                    throw new cDBException(s_errret);
                }
            } else if (s_fieldtable.Length > 16 && s_fieldtable.ToUpper().Substring(0, 17) == "T246JS_TILSTANDER") {
                string[] s_objid = new string[] { cFunctions.ObjectIdToString(dr["tilst_objectid"]),cFunctions.ObjectIdToString(dr["js_objectid"]), dr["styring"].ToString() };
                s_errret = cDBDoc.UpdateBlobText(formactiveconn, ref text_stream_mem, s_objid,
                    "T246JS_TILSTANDER", s_fieldname, "rtf");
                if (s_errret != "OK") {
                    throw new cDBException(s_errret);
                }
            } else if (s_fieldtable.Length > 17 && s_fieldtable.ToUpper().Substring(0, 18) == "T159TILSTANDSPARAM") {
                string[] s_objid = new string[] { dr["paramnr"].ToString() };
                s_errret = cDBDoc.UpdateBlobText(formactiveconn, ref text_stream_mem, s_objid,
                    "T159TILSTANDSPARAM", s_fieldname, "rtf");
                if (s_errret != "OK") {
                    throw new cDBException(s_errret);
                }
            } else if (s_fieldtable.Length > 13 && s_fieldtable.ToUpper().Substring(0, 14) == "T52TEKST_ARKIV") {
                // Archive texts need update privilege on "arkiv"; without it the NOTPRIV text
                // comes back as the result.
                if (cStartData.CheckUpdatePriv("arkiv")) {
                    string[] s_objid = new string[] { dr["tekst_k"].ToString() };
                    s_errret = cDBDoc.UpdateBlobText(formactiveconn, ref text_stream_mem, s_objid,
                        "T52TEKST_ARKIV", s_fieldname, "rtf");
                    if (s_errret != "OK") {
                        throw new cDBException(s_errret);
                    }
                } else {
                    throw new Exception(cJTApplicationText.GetUserMessage("NOTPRIV"));
                }
            } else if (s_fieldtable.ToUpper() == "E_MWOTASKPROC") {
                string[] s_objid = new string[] { dr["mwotaskproc_id"].ToString() };
                s_errret = cDBDoc.UpdateBlobText(formactiveconn, ref text_stream_mem, s_objid,
                    "E_MWOTASKPROC", s_fieldname, "rtf");
                if (s_errret != "OK") {
                    throw new cDBException(s_errret);
                }
            } else if (s_tempobjid.Length > 0) {
                string[] s_objid = new string[] { s_tempobjid };
                s_errret = cDBDoc.UpdateBlobText(formactiveconn, ref text_stream_mem, s_objid,
                    s_fieldtable.ToUpper(), s_fieldname, "rtf");
                if (s_errret != "OK") {
                    throw new cDBException(s_errret);
                }
            }
        } catch (cDBException dbex) {
            s_errret = dbex.JTMessage;
        } catch (Exception ex) {
            s_errret = ex.Message;
        }
        return(s_errret);
    }
    #endregion RTF metoder
    #region - SAVE ----------------
    /// <summary>
    /// Public entry point that shows any error and returns false. The protected overload below
    /// always returns true unless a derived form overrides it.
    /// </summary>
    public virtual bool   SaveFormGraphics() {
        bool b_ret = true;
        try {
            b_ret = SaveFormGraphics(true);
        } catch (cDBException dbex) {
            b_ret = false;
            cUserMessage.ShowMessage(dbex.JTMessage);
        } catch (Exception ex) {
            b_ret = false;
            cUserMessage.ExceptionHandling(ex);
        }
        return(b_ret);
    }
    protected virtual bool   SaveFormGraphics(bool b_commit) {
        return (true);
    }
    /// <summary>
    /// Saves with commit and raises the form-updated event only after success. Save(bool, bool)
    /// catches its own errors and returns false, so these catch blocks mostly cover the event
    /// raising.
    /// </summary>
    public virtual bool   Save() {
        bool b_ret = true;
        try {
            b_ret=Save(true);
            if (b_ret) {
                SendEventFormUpdated("Save");
            }
        } catch(cDBException dbex) {
            b_ret = false;
            cUserMessage.ShowMessage(dbex.JTMessage);
        } catch(Exception ex) {
            b_ret = false;
            cUserMessage.ExceptionHandling(ex);
        }
        return(b_ret);
    }
    public virtual bool   Save(bool b_commit) {
        return(Save(b_commit, true));
    }
    /// <summary>
    /// An empty FormCategory skips everything and returns true. Otherwise the steps are: validate
    /// for "Save", post the bindings, write RTF formats into the DataSet, end every row edit, save
    /// the data object, write the RTF texts, commit, then validate "AfterSave". Formats go in
    /// before the object save because they are DataSet columns. Texts come after it because they
    /// are written separately through the connection and use the object id. Every error is shown
    /// and gives false.
    /// </summary>
    public virtual bool   Save(bool b_commit, bool b_showwait) {
        bool b_ret = true;
        JTWaitForm jtw = new JTWaitForm(cJTApplicationText.GetUserMessage("SAVINGDATA"));
        try {
            if (FormCategory != null && FormCategory.Length > 0) {
                    if (b_showwait) {
                        jtw.Show();
                        jtw.Refresh();
                    }
                    string s_errret = ValidateForm("Save");
                    if (s_errret != "OK") {
                        throw new cDBException(s_errret);
                    }
                    PostFormDataSet();
                    if (pan_detpanel != null && pan_detpanel.RTFEditRibbonFields != null) {
                        bool histupdated = false;
                        for (int i = 0; i < pan_detpanel.RTFEditRibbonFields.Count; i++) {
                            cJTRichEditControlRibbon rtf_text = (cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[i];
                            PostRTFFormat(rtf_text, FormDSIndex);
                            // When cStartData.NORLALIXAgresso is set and an editor is bound to
                            // T24JOBB_HISTORIKK, its plain text is pulled out through a WinForms
                            // RichTextBox and stored in cJob.WoText, cut to 600 characters: 750
                            // characters keep the first 600, and 120 keep all 120. TEKST is used
                            // only if JOBSPES_T has not been handled earlier in the loop, and a
                            // later JOBSPES_T overwrites it, so JOBSPES_T wins in either order.
                            // The cast throws when the data object is not a cJob.
                            if (cStartData.NORLALIXAgresso) {
                                if (rtf_text != null && rtf_text.IDTableName != null && rtf_text.IDTableName.ToString().ToUpper() == "T24JOBB_HISTORIKK") {
                                    if (rtf_text.DataFieldName.ToString().ToUpper() == "JOBSPES_T" &&
                                        rtf_text.IDTableName.ToString().ToUpper() == "T24JOBB_HISTORIKK") {
                                        histupdated = true;
                                        MemoryStream ms = new MemoryStream();
                                        rtf_text.SaveFile(ms);
                                        ms.Position = 0;
                                        RichTextBox rtb = new RichTextBox();
                                        rtb.LoadFile(ms, RichTextBoxStreamType.RichText);
                                        if (rtb.Text.Length >= 600) {
                                            ((cJob)this.dbval_object).WoText = rtb.Text.Substring(0, 600);
                                        } else {
                                            ((cJob)this.dbval_object).WoText = rtb.Text.Substring(0);
                                        }
                                    } else if (rtf_text.DataFieldName.ToString().ToUpper() == "TEKST" &&
                                        rtf_text.IDTableName.ToString().ToUpper() == "T24JOBB_HISTORIKK" && !histupdated) {
                                        MemoryStream ms = new MemoryStream();
                                        rtf_text.SaveFile(ms);
                                        ms.Position = 0;
                                        RichTextBox rtb = new RichTextBox();
                                        rtb.LoadFile(ms, RichTextBoxStreamType.RichText);
                                        if (rtb.Text.Length >= 600) {
                                            ((cJob)this.dbval_object).WoText = rtb.Text.Substring(0, 600);
                                        } else {
                                            ((cJob)this.dbval_object).WoText = rtb.Text.Substring(0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Grid detail editors are posted for their grid's focused row; a grid with no
                    // focused row, shown as -1, is skipped.
                    if (pan_detpanel != null && pan_detpanel.ListGrids != null && pan_detpanel.ListGrids.Count > 0) {
                        for (int j = 0; j < pan_detpanel.ListGrids.Count; j++) {
                            if (((cJTDetailGridControl)pan_detpanel.ListGrids[j]).GridControlDetPanel != null && ((cJTDetailGridControl)pan_detpanel.ListGrids[j]).GridControlDetPanel.RTFEditRibbonFields != null && ((cJTDetailGridControl)pan_detpanel.ListGrids[j]).GridControlDetPanel.RTFEditRibbonFields.Count > 0) {
                                for (int i = 0; i < ((cJTDetailGridControl)pan_detpanel.ListGrids[j]).GridControlDetPanel.RTFEditRibbonFields.Count; i++) {
                                    cJTRichEditControlRibbon rtf_text = (cJTRichEditControlRibbon)((cJTDetailGridControl)pan_detpanel.ListGrids[j]).GridControlDetPanel.RTFEditRibbonFields[i];
                                    int i_fdsind = ((cJTDetailGridControl)pan_detpanel.ListGrids[j]).FocusedRowDSIndex;
                                    if (i_fdsind > -1) {
                                        PostRTFFormat(rtf_text, i_fdsind);
                                    }
                                }
                            }
                        }
                    }

                    // Ending every row edit turns proposed values into current ones, so
                    // dbval_object.Save sees them.
                    foreach (DataTable dt in dbval_object.DSObject.Tables) {
                        foreach (DataRow dtr in dt.Rows) {
                            dtr.EndEdit();
                        }
                    }
                    
                    s_errret = dbval_object.Save();
                    
                    if (s_errret != "OK") {
                        throw new cDBException(s_errret);
                    }
                    // The texts are written in the same order as the formats: top-panel editors at
                    // FormDSIndex first, then the grid editors at their focused rows.
                    if (pan_detpanel != null && pan_detpanel.RTFEditRibbonFields != null) {
                        for (int i = 0; i < pan_detpanel.RTFEditRibbonFields.Count; i++) {
            				cJTRichEditControlRibbon rtf_text=(cJTRichEditControlRibbon)pan_detpanel.RTFEditRibbonFields[i];
                            s_errret = SaveRTFText(rtf_text, FormDSIndex);
                            if (s_errret != "OK") {
                                throw new cDBException(s_errret);
                            }
                        }
                    }
                    if (pan_detpanel != null && pan_detpanel.ListGrids != null && pan_detpanel.ListGrids.Count > 0) {
                        for (int j = 0; j < pan_detpanel.ListGrids.Count; j++) {
                            if (((cJTDetailGridControl)pan_detpanel.ListGrids[j]).GridControlDetPanel != null && ((cJTDetailGridControl)pan_detpanel.ListGrids[j]).GridControlDetPanel.RTFEditRibbonFields != null && ((cJTDetailGridControl)pan_detpanel.ListGrids[j]).GridControlDetPanel.RTFEditRibbonFields.Count > 0) {
                                for (int i = 0; i < ((cJTDetailGridControl)pan_detpanel.ListGrids[j]).GridControlDetPanel.RTFEditRibbonFields.Count; i++) {
                                    cJTRichEditControlRibbon rtf_text = (cJTRichEditControlRibbon)((cJTDetailGridControl)pan_detpanel.ListGrids[j]).GridControlDetPanel.RTFEditRibbonFields[i];
                                    int i_fdsind = ((cJTDetailGridControl)pan_detpanel.ListGrids[j]).FocusedRowDSIndex;
                                    if (i_fdsind > -1) {
                                        s_errret = SaveRTFText(rtf_text, i_fdsind);
                                        if (s_errret != "OK") {
                                            throw new cDBException(s_errret);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Subforms, and callers that pass false, leave the connection uncommitted and
                    // the rows' change state as it was. AcceptChanges after a commit makes
                    // HasChanges false again.
                    if (b_commit && !b_subform) {
                        formactiveconn.Commit();
                        dbval_object.DSObject.AcceptChanges();
                    }

                    b_unsaveddata = false;
                    //hvis ny skjema sett formmodus til GET
                    if (s_formmode == "New") {
                        s_formmode = "Get";
                    }
                    s_errret = ValidateForm("AfterSave");
                    if (s_errret != "OK") {
                        throw new cDBException(s_errret);
                    }
                    b_jobrtfdatafetched = true;
            }
        } catch (cDBException dbex) {
            b_ret = false;
            cUserMessage.ShowMessage(dbex.JTMessage);
        } catch (Exception ex) {
            b_ret = false;
            cUserMessage.ExceptionHandling(ex);
        } finally {
            if (b_showwait) {
                jtw.Close();
            }
        }
        return b_ret; //Tilbakemelding om lagring ok
    }

    /// <summary>
    /// Shows one message box for each added, modified or deleted row, naming the table and the
    /// first column's value. For modified rows it also lists the columns it sees as different, with
    /// their new and original values.
    /// </summary>
    private void CheckHasChanges() {
        foreach (DataTable dt in dbval_object.DSObject.Tables) {
            foreach (DataRow dtr in dt.Rows) {
                if (dtr.RowState == DataRowState.Added) {
                    MessageBox.Show("Debug: Rad lagt til i " + dt.TableName + " - " + dtr[0].ToString());
                }
                if (dtr.RowState == DataRowState.Modified) {
                    string s_colname = "";
                    foreach (DataColumn dc in dt.Columns) {
                        if (dtr[dc] != dtr[dc, DataRowVersion.Original]) {
                            if (s_colname.Length == 0) {
                                s_colname = dc.ColumnName+ " Ny-> "+dtr[dc].ToString() + " Gammel-> " + dtr[dc, DataRowVersion.Original].ToString();
                            } else {
                                s_colname = s_colname + ", " + dc.ColumnName + " Ny-> " + dtr[dc].ToString() + " Gammel-> " + dtr[dc, DataRowVersion.Original].ToString();
                            }
                        }
                    }
                    MessageBox.Show("Debug: Rad modifisert i " + dt.TableName + " - " + dtr[0].ToString() + "Felter: "+s_colname);
                }
                if (dtr.RowState == DataRowState.Deleted) {
                    MessageBox.Show("Debug: Rad slettet i " + dt.TableName + " - " + dtr[0].ToString());
                }
            }
        }

    }

    public virtual string SaveChanges() {
        //Return Save, NotChanged, Cancel
        return(SaveChanges(true));
    }
    public virtual string SaveChanges(bool b_ask) {
        return(SaveChanges(b_ask, true));
    }
    /// <summary>
    /// Only decides and never saves. It returns "ReadOnly", "Null" with no DataSet, "NotChanged",
    /// "Save", "Cancel", "Reset", or an exception's message. The checks cover DataSet changes,
    /// b_unsaveddata, top-panel RTF edits, panel properties, subforms and, when b_saveuncommitted
    /// is set, uncommitted work on the connection. With b_ask false any change gives "Save"
    /// straight away, and any answer other than Yes or Cancel gives "Reset".
    /// </summary>
    public virtual string SaveChanges(bool b_ask, bool b_saveuncommitted) {
        try {
            if (b_readonly) {
                return "ReadOnly";
            } else if (this.FormDataSet != null) {
                //Avslutt metoden for alle datatabellene på skjemaet
                for (int i = 0; i < FormDataSet.Tables.Count; i++) {
                    // Pending edits in bound controls reach the DataSet only after EndCurrentEdit,
                    // so this must run before HasChanges.
                    this.BindingContext[FormDataSet, FormDataSet.Tables[i].TableName.ToString()].EndCurrentEdit();
                }
                //Check for changes
                bool b_datachanged = FormDataSet.HasChanges();

                bool b_detchanged = false;
                if (pan_detpanel != null) {
                    b_detchanged = pan_detpanel.UpdateProperties("Save");
                }
                bool b_subchanged = false;
                if (pan_detpanel != null) {
                    b_subchanged = pan_detpanel.SubFormsHaveChanges();
                }

                bool b_rtfchanged=RTFChanged();
                
                if ((b_datachanged || b_unsaveddata) | b_rtfchanged | b_detchanged | b_subchanged
                    || (b_saveuncommitted && formactiveconn.NeedsCommit())) {
                    //Data er endret fra siste innlesing
                    if (s_formmode != "Search") {
                        //Spør om lagring av data 
                        string s_ret = "Yes";
                        if (b_ask) {
                            s_ret=cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKSAVE"), cStartData.JTFormTitle);
                        }
                        if (s_ret == "Yes") {
                            return "Save";
                        } else if (s_ret == "Cancel") {
                            return "Cancel";
                        } else {
                            return "Reset";
                        }
                    } else {
                        return "NotChanged";
                    }
                } else {
                    return "NotChanged";
                }
            } else {
                return "Null";
            }
        } catch (Exception ex) {
            return(ex.Message);
        }
    }
    /// <summary>
    /// Lets the panel post its changes first, then ends the current edit of every table's binding.
    /// It returns the panel's result, or false without a panel. It needs a non-null FormDataSet.
    /// </summary>
    protected bool   PostFormDataSet() {
        string s_tablename="";
        bool b_ret = false;
        if (pan_detpanel != null) {
            b_ret = pan_detpanel.PostDataChanges();
        }
        for (int i = 0; i < FormDataSet.Tables.Count; i++) {
            s_tablename=FormDataSet.Tables[i].TableName.ToString();
            this.BindingContext[FormDataSet, s_tablename].EndCurrentEdit();
        }
        return(b_ret);
    }
    #endregion SAVE
    #region - Lukking og utskrift av formen ---
    /// <summary>
    /// Read-only forms roll back and close without asking. Otherwise "Save" leads to Save: success
    /// gives "SaveAndClose" and failure gives "Cancel", so the form stays open. Any other answer
    /// from SaveChanges rolls back the connection, empties the DataSet and returns "Close".
    /// </summary>
    public virtual string HideForm() {
        if (b_readonly) {
            formactiveconn.Rollback();
            ClearDataSet();
            if (ActiveControl != null) {
                ActiveControl.Tag = null;
            }
            return ("Close");
        } else {
            if (SaveChanges() == "Save") {
                if (Save()) {
                    return ("SaveAndClose");
                } else {
                    return ("Cancel");
                }
            } else {
                //Undo pending changes in DBConn and clear save-versions in Dataset
                formactiveconn.Rollback();
                ClearDataSet();
                if (ActiveControl != null) {
                    ActiveControl.Tag = null;
                }
                return ("Close");
            }
        }
    }
    /// <summary>
    /// Behaves like HideForm, but the event "Close" also discards changes without asking, and a
    /// null connection is tolerated.
    /// </summary>
    public virtual string CloseForm(string s_event) {
        if (b_readonly || s_event == "Close") {
            if (formactiveconn != null) {
                formactiveconn.Rollback();
            }
            ClearDataSet();
            if (ActiveControl != null) {
                ActiveControl.Tag = null;
            }
            return ("Close");
        }
        if (SaveChanges() == "Save") {
            if (Save()) {
                return ("SaveAndClose");
            } else {
                return ("Cancel");
            }
        } else {
            //Undo pending changes in DBConn and clear save-versions in Dataset
            if (formactiveconn != null) {
                formactiveconn.Rollback();
            }
            ClearDataSet();
            if (ActiveControl != null) {
                ActiveControl.Tag = null;
            }
            return ("Close");
        }
    }
    public virtual void Print(string s_event) {
        Print(s_event, null);
    }
    /// <summary>
    /// Printing is refused while changes exist, because SaveChanges(false) returns "Save" without
    /// asking. Otherwise it picks the node to print from printnode, from the first row of the
    /// object table for equipment or fire-related job nodes (ObjectCatType2 F or B), from a built
    /// UTEANL card node, or from the calling node. Nothing is printed when no node results.
    /// </summary>
    public virtual void Print(string s_inevent, cNodeType printnode) {
        string s_event = s_inevent;
        if (SaveChanges(false) == "Save") {
            cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("SAVEBEFOREREPORT"));
        } else {
            ArrayList arr_printnodes = new ArrayList();
            if (printnode != null) {
                arr_printnodes.Add(printnode);
            } else if (callingnode != null && ((callingnode.NodeType == "UTSTYR" && FormCategory != "U")
                || (callingnode.ObjectCategory == "J" && (callingnode.ObjectCatType2 == "F"
                || callingnode.ObjectCatType2 == "B")))) {
                //Tffs-registrering eller slukkeutstyr
                if (dbval_object.DSObject.Tables[this.FormObjectTableName] != null &&
                    dbval_object.DSObject.Tables[this.FormObjectTableName].Rows.Count > 0) {
                    DataRow dr_equipment = dbval_object.DSObject.Tables[this.FormObjectTableName].Rows[0];
                    cNodeType cnode = new cNodeType(formactiveconn, dr_equipment, dr_equipment.Table.TableName);
                    arr_printnodes.Add(cnode);
                }
            } else if (callingnode != null && callingnode.NodeType.ToUpper().StartsWith("UTEANL") && callingnode.ObjectCategory.ToUpper().StartsWith("UTEANL")) {
                cNodeType cnode = new cNodeType();
                cnode.NodeCode = callingnode.NodeCode;
                cnode.ObjectCategory = "UTEANL";
                cnode.ObjectCatType = "ANLKORT";
                cnode.NodeProperty1 = "SHOWREPORT";
                cnode.NodeName = callingnode.NodeName;
                arr_printnodes.Add(cnode);
            } else if (callingnode != null) {
                arr_printnodes.Add(callingnode);
            }
            if (arr_printnodes.Count > 0) {
                string s_category = ((cNodeType)arr_printnodes[0]).ObjectCategory;
                string s_objvar = ((cNodeType)arr_printnodes[0]).ObjectCatType;
                string s_objcode = ((cNodeType)arr_printnodes[0]).NodeCode;
                string s_defaultruser = ((cNodeType)arr_printnodes[0]).NodeName;
                string s_arbldref = "";
                Hashtable htReportCfg= new Hashtable();
                bool setLandscap = false;

                // Category J or HISTSOK, unless ObjectCatType2 is F or B, is sent to the
                // work-order report instead of the wizard.
                if ((s_category == "J" || s_category == "HISTSOK") && (
                        ((cNodeType)arr_printnodes[0]).ObjectCatType2 != "F"
                        && ((cNodeType)arr_printnodes[0]).ObjectCatType2 != "B")) { 
                    s_event = "SelectedWorkOrder";
                }
                if (s_event == "SelectedWorkOrder") {
                    // Load and display the workorder report
                    WorkOrderModule.Controller.WorkOrderReportController Controller;
                    Controller = new WorkOrderModule.Controller.WorkOrderReportController(s_objcode);
                }
                else {
                    // The detail report form is created inside the using block, so the wizard's
                    // properties are read before it is disposed.
                    using (cJTReportWizard rw = new cJTReportWizard(formactiveconn, null, s_event, s_objcode)) {
                        rw.ShowDialog();

                    if (rw.DialogResult == DialogResult.OK) {
                        string s_rettype = rw.ReportType;
                        s_arbldref = rw.ReportOutput;

                        if (rw.RepOrientation == "Landscape" ) {
                            setLandscap = true;
                        }
                        // Only category J passes the hours, condition-reading and related-document
                        // options into the report settings.
                        if (s_category == "J") {
							htReportCfg.Add("RepShowHours", rw.RepShowHours);
							htReportCfg.Add("RepPrintConditionReadings", rw.RepPrintConditionReadings);
							htReportCfg.Add("RepPrintRelatedDocuments", rw.RepPrintRelDocs);
                        }
                            // A node with a name passes it on as the report's default user.
                            if (String.IsNullOrWhiteSpace(s_defaultruser)) {
                                new cJTDetailReportForm(formactiveconn, arr_printnodes, s_arbldref, setLandscap, htReportCfg);
                            } else {
                                new cJTDetailReportForm(formactiveconn, arr_printnodes, s_arbldref, setLandscap, null, s_defaultruser, null, null,htReportCfg);
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion
    #region - Validering av skjemainformasjon -
    /// <summary>
    /// Delegates to the panel with the event name and the object id; without a panel the result is
    /// "OK". Save calls it with "Save" before saving and with "AfterSave" afterwards, and any
    /// result other than "OK" stops the save.
    /// </summary>
    public virtual string ValidateForm(string s_event) {
        //Validering av formdata, og for DetPands kontroller
        string s_errret="OK";
        try {
            if (pan_detpanel != null) {
                s_errret = pan_detpanel.ValidateDetPanel(s_event, this.dbval_object.ObjectID);
                if (s_errret != "OK") {
                    throw new cDBException(s_errret);
                }
            }
        } catch(cDBException dbex) {
            s_errret = dbex.JTMessage;
        } catch(Exception ex) {
            s_errret = ex.Message;
        }
        return(s_errret);
    }
    #endregion
    #region - DetPanel operasjoner -------
    /// <summary>
    /// Hook that GetData calls while grid updates are suspended; the base version does nothing.
    /// </summary>
    public virtual void resetGraphicForm(string s_nodecode) {

    }

    /// <summary>
    /// Counterpart of DisableGridUpdate. It ends both update levels on every grid, then redraws and
    /// reloads its view.
    /// </summary>
    private void EnableGridUpdate() {
        if (pan_detpanel != null && pan_detpanel.ListGrids!=null) {
            for (int j = 0; j < pan_detpanel.ListGrids.Count; j++) {
                ((cJTDetailGridControl)pan_detpanel.ListGrids[j]).EndUpdate();
                ((cJTDetailGridControl)pan_detpanel.ListGrids[j]).MainView.EndDataUpdate();
                ((cJTDetailGridControl)pan_detpanel.ListGrids[j]).Update();
                ((cJTDetailGridControl)pan_detpanel.ListGrids[j]).MainView.RefreshData();
            }
        }
    }
    private void DisableGridUpdate() {
        if (pan_detpanel != null && pan_detpanel.ListGrids != null) {
            for (int j = 0; j < pan_detpanel.ListGrids.Count; j++) {
                ((cJTDetailGridControl)pan_detpanel.ListGrids[j]).BeginUpdate();
                ((cJTDetailGridControl)pan_detpanel.ListGrids[j]).MainView.BeginDataUpdate();
            }
        }
    }
    /// <summary>
    /// Removes and disposes all child controls, going backwards because removing a control shifts
    /// the indexes of those after it. With caching on, a panel is reused when one is stored under
    /// category, variant, screen resolution and user joined by "§". Otherwise a new cDetPanel is
    /// built. A panel with controls is sized, hooked up to the three panel events, bound to the
    /// DataSet and given its RTF texts. A panel without controls is disposed, mainctl becomes the
    /// form, and the result is false.
    /// </summary>
    protected virtual bool SetDetPanel() {
        bool b_ret = true;
        Control thiscontrol;
        for (int i = Controls.Count - 1; i >= 0; i--) {
            thiscontrol = Controls[i];
            this.Controls.Remove(thiscontrol);
            thiscontrol.Dispose();
        }
        bool b_cachepanel = false;
        if (cStartData.UseCache) {
            string s_panelkey = FormCategory + "§" + FormObjectVariant + "§" + cJTWinLayout.ScreenResolution + "§" + cStartData.JTUser;
            if (cDetPanel.ht_detpaneltypes.ContainsKey(s_panelkey)) {
                if (cDetPanel.ht_detforms.ContainsKey(cDetPanel.ht_detpaneltypes[s_panelkey].ToString())) {
                    pan_detpanel = (cDetPanel)cDetPanel.ht_detforms[cDetPanel.ht_detpaneltypes[s_panelkey].ToString()];
                    b_cachepanel = true;
                    pan_detpanel.RefreshLabels();
                }
            }
        }
        if (!b_cachepanel) {
            pan_detpanel = new cDetPanel(formactiveconn, GetType().ToString(), b_readonly, s_formmode, FormCategory, FormLevel.ToString(), FormObjectVariant, FormObjectTableName, ref dbval_object, false, FormObjectID, s_image_id, FormObjectPropType);
        }
        if (pan_detpanel.Controls.Count > 0) {
            pan_detpanel.Dock = DockStyle.Fill;
            pan_detpanel.Padding = new Padding(0);
            iformheight = pan_detpanel.WorkHeight;
            iformwidth = pan_detpanel.WorkWidth;
            // A control named GRP_MAIN becomes mainctl, and the form itself is used when there is
            // none.
            foreach (Control dpctl in pan_detpanel.Controls) {
                if (dpctl.Name == "GRP_MAIN") {
                    mainctl = dpctl;
                }
            }
            if (mainctl == null) {
                mainctl = this;
            }
            // Search and editor variants skip the RTF load.
            if (FormObjectVariant != "SEARCH" && FormObjectVariant != "EDITOR") {
                GetRTFData(0, this.FormObjectID);
            }
            b_ret = true;
            pan_detpanel.jtpanelfocuseddetailchanged += new EventHandler(pan_detpanel_jtpanelfocuseddetailchanged);
            pan_detpanel.jtrtfeditorchanged += new EventHandler(pan_detpanel_jtrtfeditorchanged);
            pan_detpanel.jtrtfeditadded+=new EventHandler(pan_detpanel_jtrtfeditadded);
            pan_detpanel.UpdatePanelBinding(dbval_object.DSObject);
            // Only grids whose name contains KVITTSKJ get the row-creation handler; Dispose
            // detaches it by the same test.
            if (pan_detpanel.ListGrids != null) {
                for (int i = 0; i < pan_detpanel.ListGrids.Count; i++) {
                    if (((Control)pan_detpanel.ListGrids[i]).Name.ToUpper().IndexOf("KVITTSKJ") > -1) {
                        ((cJTDetailGridControl)pan_detpanel.ListGrids[i]).jtcreaterowevent += new EventHandler(kvittskj_jtcreaterowevent);
                    }
                }
            }
        } else {
            pan_detpanel.Dispose();
            mainctl = this;
            b_ret = false;
        }
        return(b_ret);
    }
    /// <summary>
    /// Searches depth first without regard to case: each child is compared by name, and its whole
    /// subtree is searched before the next sibling. It returns the first match or null. A control
    /// with no children goes through the loop once, finds no index to test, and returns null.
    /// </summary>
    private Control GetControlReturn(Control ctl, string s_ctlname)
    {
        int i=0;
        bool exit=false;
        Control retctl = null;
        while (!exit) {
            if (i < ctl.Controls.Count) {
                if (ctl.Controls[i].Name.ToUpper()==s_ctlname.ToUpper()) {
                    retctl = ctl.Controls[i];
                } else {
                    retctl=GetControlReturn(ctl.Controls[i],s_ctlname);
                }
            }
            i++;
            if (retctl != null || i >= ctl.Controls.Count) {
                exit = true;
            }
        }
        return(retctl);
    }
    /// <summary>
    /// The search starts with this form's children, so the form's own name is never compared.
    /// </summary>
    public Control GetControl(string s_ctlname) {
        return(GetControlReturn(this,s_ctlname));
    }
    /// <summary>
    /// With caching on, the panel is handed to the cache and only the reference is dropped; its
    /// event subscriptions stay in place. Without caching, the three handlers are removed and the
    /// panel is disposed. Removing with a new delegate works because delegates for the same method
    /// and target compare equal.
    /// </summary>
    public void SaveToCache() {
        if (cStartData.UseCache) {
            pan_detpanel.AddDetPanelToCache();
            pan_detpanel = null;

        } else {
            pan_detpanel.jtpanelfocuseddetailchanged -=new EventHandler(pan_detpanel_jtpanelfocuseddetailchanged);
            pan_detpanel.jtrtfeditorchanged -= new EventHandler(pan_detpanel_jtrtfeditorchanged);
            pan_detpanel.jtrtfeditadded-=new EventHandler(pan_detpanel_jtrtfeditadded);
            pan_detpanel.Dispose();
            pan_detpanel = null;
        }
    }
    /// <summary>
    /// Hook for derived forms; the base version does nothing.
    /// </summary>
    public virtual void UpdateParent(string sobjectid, string snewparent, string soldparent) {

    }
    #endregion

    #region - Static -
    /// <summary>
    /// Walks up the parent chain to the first control whose type name is exactly SeldaNex.cDetPanel
    /// and casts that control's parent to cForm. Subclasses of cDetPanel do not match the string
    /// test, and a chain without such a panel gives null.
    /// </summary>
    public static cForm GetParentForm(Control ctl) {
        cForm frm = null;
        if (ctl.GetType().ToString() == "SeldaNex.cDetPanel") {
            frm = (cForm)ctl.Parent;
        }
        if (frm == null && ctl.Parent != null) {
            frm = GetParentForm(ctl.Parent);
        }
        return frm;

    }
    /// <summary>
    /// Opens the representative from the first selected row when it has an ecorep_id column. An
    /// empty ecorep_id does nothing.
    /// </summary>
    protected void ShowDetailsForRepresentative(cJTDetailGridControl gridControl) {
        if (gridControl.FirstSelectedRowNode!=null && gridControl.FirstSelectedRowNode.NodeRow.Table.Columns.Contains("ecorep_id")) {
            cNodeType jtnode = new cNodeType();
            jtnode.NodeCode = gridControl.FirstSelectedRowNode.NodeRow["ecorep_id"].ToString();
            if (jtnode.NodeCode != "") {
                jtnode.ObjectCategory = "ECOREP";
                cJTEvent jte = new cJTEvent();
                jte.PerformEvent("Get", jtnode);
            }
        }
    }
    /// <summary>
    /// Shows the customer picker in a dialog 30 pixels larger than the picker itself. After OK with
    /// a chosen id, the grid's lookup list is reloaded so it includes the new id. The focused row
    /// is reused when its ecorep_id is empty; otherwise a new row is added with phone and mobile
    /// read from ecorep.
    /// </summary>
    protected void CreateNewCustomer(cJTDetailGridControl gridControl, string s_reptable) {
        KundeRepUI krui = new KundeRepUI(gridControl.FirstSelectedRowNode, "New_ECOREP_KONT", true);
        krui.Dock = DockStyle.Fill;
        XtraForm xtrfrm = new XtraForm {
                                              Height = krui.Height + 30,
                                              Width = krui.Width + 30,
                                              StartPosition = FormStartPosition.CenterParent,
        };
        xtrfrm.Controls.Add(krui);
        if (xtrfrm.ShowDialog() == DialogResult.OK) {
            string s_kundeID = krui.ChosenCustomer;
            if (s_kundeID != null) {
                GridColumn gc = gridControl.MainView.Columns["ecorep_id"];
                // Dynamic is switched on only around PopulateCombo and then switched off again.
                if (gc!=null && gc.ColumnEdit!=null) {
                    ((cJTRepositoryItemLookUpEditor)gc.ColumnEdit).Dynamic = true;
                    ((cJTRepositoryItemLookUpEditor)gc.ColumnEdit).PopulateCombo("STDLOV_ECOREP_BLD");
                    ((cJTRepositoryItemLookUpEditor)gc.ColumnEdit).Dynamic = false;
                }
                DataRow dr = gridControl.MainView.GetFocusedDataRow();
                if (dr != null && dr["ecorep_id"].ToString().Length==0) {
                    //We have no data in this row, and therefor reuse it
                    dr["ecorep_id"] = s_kundeID;
                } else {
                    DataRow newRow = FormDataSet.Tables[s_reptable].NewRow();
                    newRow["ecorep_id"] = s_kundeID;
                    //fill phone and mobile numbers
                    newRow["phone"] = HelpClasses.GetDBText("select phone from ecorep where ecorep.ecorep_id = " + s_kundeID).ToString();
                    newRow["mobile"] = HelpClasses.GetDBText("select mobile from ecorep where ecorep.ecorep_id = " + s_kundeID).ToString();
                    FormDataSet.Tables[s_reptable].Rows.Add(newRow);
                }
            }
        }

    }
    #endregion
    #endregion - Real methods

    /// <summary>
    /// Hooked up in the constructor, so any code checking CancelFormShow after disposal skips
    /// showing the form.
    /// </summary>
    private void cForm_Disposed(object sender, EventArgs e) {
        CancelFormShow = true;
    }
    /// <summary>
    /// Detaches the KVITTSKJ grid handlers first, because with caching on SaveToCache keeps the
    /// panel and its grids alive. The data object is disposed unless b_reusedbval is set. The
    /// calling node is disposed too, and that can be the node the caller passed in.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if(pan_detpanel != null && pan_detpanel.ListGrids != null) {
            for(int j = 0; j < pan_detpanel.ListGrids.Count; j++) {
                if(((Control)pan_detpanel.ListGrids[j]).Name.ToUpper().IndexOf("KVITTSKJ") > -1) {
                    ((cJTDetailGridControl)pan_detpanel.ListGrids[j]).jtcreaterowevent -= new EventHandler(kvittskj_jtcreaterowevent);
                }
            }
        }
        if(pan_detpanel != null) {
            SaveToCache();
        }
        if(!b_reusedbval && dbval_object != null) {
            dbval_object.Dispose();
            dbval_object = null;
        }
        formactiveconn = null;
        mainctl = null;
        if(mnu_rtf != null) {
            mnu_rtf.Dispose();
            mnu_rtf = null;
        }
        if(callingnode != null) {
            callingnode.Dispose();
            callingnode = null;
        }
        base.Dispose(disposing);
    }
    #region - Constructors -

    /// <summary>
    /// Sets up what every form needs: the connection, standard mode, a minimum size of 1, starting
    /// form sizes taken from the control's current size, the Tag marker, and the KeyDown and
    /// Disposed handlers.
    /// </summary>
    public cForm(cDBConn conn) : base() {
        formactiveconn = conn;
        b_standard = true;
        iheight = 1;
        iwidth = 1;
        Padding = new Padding(0);
        iformheight = Height;
        iformwidth = Width;
        Tag = "JTFormObject";
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormKeyDown);
        this.Disposed+=new EventHandler(cForm_Disposed);
    }

    //This constructor is only used in children classes that are not properly setup to use SeldaNex.cForm 
    public cForm() : base() { }

    /// <summary>
    /// Forms created without an event get "NOTVALID" as their event.
    /// </summary>
    public cForm(cDBConn conn, cNodeType jtnode, string s_category) : this(conn, jtnode, s_category, "NOTVALID") {
    }
    public cForm(cDBConn conn, cNodeType jtnode, string s_category, string s_event) : this(conn, jtnode, s_category, s_event, false) {
    }
    /// <summary>
    /// Works out the mode from the event prefix: "Get...", "New..." and "Search..." give Get, New
    /// and Search, and other events become the mode as they are. Without a node, a calling node is
    /// built with the given category, and category U gets level 3. With a node, the category
    /// defaults to the node's, the level comes from the node only when the categories match, and
    /// the object id is the node's code. Failures shown as DataNotFound or NoPrivilegies dispose
    /// the form without a message; other errors are shown and then dispose it.
    /// </summary>
    public cForm(cDBConn conn, cNodeType jtnode, string s_category, string s_event, bool b_sub) : this(conn) {
        try {
            b_subform = b_sub;
            string s_defaultcat = s_category;
            string s_def_objnr = "0";
            if (s_event.Length > 2 && s_event.Substring(0, 3) == "Get") {
                s_formmode = "Get";
            } else if (s_event.Length > 2 && s_event.Substring(0, 3) == "New") {
                s_formmode = "New";
            } else if (s_event.Length > 5 && s_event.Substring(0, 6) == "Search") {
                s_formmode = "Search";
            } else if (s_event.Length > 7 && s_event.Substring(0, 3) == "NOTVALID") {
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("UNVALICCONS"));
            } else {
                s_formmode = s_event;
            }
            s_initformmode = s_formmode;

            int i_def_level = 1;
            if (jtnode == null) {
                callingnode = new cNodeType();
                callingnode.ObjectCategory = s_defaultcat;
                if (s_defaultcat == "U") {
                    callingnode.NodeLevel = 3;
                    i_def_level=3;
                }
            } else {
                callingnode = jtnode;
                if (s_defaultcat == null) {
                    s_defaultcat = jtnode.ObjectCategory;
                }
                if (s_defaultcat == jtnode.ObjectCategory) {
                    i_def_level = jtnode.NodeLevel;
                }
                s_def_objnr = jtnode.NodeCode;
            }

            // Default table, id, parent, name and code fields. GetDBValObject receives them by ref
            // and may replace each one.
            string s_def_dbtable="objekter";
            string s_def_objfld="objectid";
            string s_def_parentfld="parent_objectid";
			string s_def_namefld = "navn";
			string s_def_codefld = "navn";
            if (s_formmode != null) {
                // Search mode starts from a cUserQuery, which is what UQSearch and SaveQuery later
                // cast to.
                if (s_formmode == "Search") {
                    dbval_object = new cUserQuery(formactiveconn);
                    cObject.GetDBValObject(formactiveconn, false, ref dbval_object, ref s_def_dbtable, s_defaultcat, i_def_level, ref s_def_codefld, ref s_def_namefld, ref s_def_objfld, ref s_def_parentfld, jtnode, s_event);
                } else {
                    cObject.GetDBValObject(formactiveconn, true, ref dbval_object, ref s_def_dbtable, s_defaultcat, i_def_level, ref s_def_codefld, ref s_def_namefld, ref s_def_objfld, ref s_def_parentfld, jtnode, s_event);
                }
            }
            if (dbval_object != null) {
                dbval_object.ObjectEvent = s_event;
            }
			// A level of -99 coming back from the setup is treated as level 1.
			if (i_def_level == -99) {
				i_def_level = 1;
			}
            // These setters do nothing when no data object was created.
            FormCategory = s_defaultcat;
            FormLevel = i_def_level;
            FormObjectID = s_def_objnr;
            FormObjectTableName = s_def_dbtable;
            FormObjectFieldName = s_def_objfld;
            FormObjectParentFieldName = s_def_parentfld;
			FormNameFieldName = s_def_namefld;
			FormCodeFieldName = s_def_codefld;
            FormCallingnode = jtnode;
        } catch (cDBException dbex) {
            cUserMessage.ShowMessage(dbex.JTMessage);
        } catch (Exception ex) {
            if (ex.Message == "DataNotFound") {
                //Form is disposed, no show
                base.Dispose();
            } else if (ex.Message == "NoPrivilegies") {
                //Form is disposed, no show
                base.Dispose();
                this.CancelFormShow = true;
            } else {
                cUserMessage.ExceptionHandling(ex);
                base.Dispose();
            }
        }

    }
    #endregion Constructors
}
}
