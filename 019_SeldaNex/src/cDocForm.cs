/*
 * Detail form for document and image records. The constructor reads its event string to create a
 * new record after a privilege check, load an existing one, or enter search mode, then builds the
 * detail panel and hooks handlers onto the panel controls it finds by name. Save wraps the base
 * save in a transaction, can offer a notification mail to interested persons, and reloads records
 * that were new. PerformEvent handles check-out, check-in and undoing a check-out, keeping the
 * checked-out path and user on the first t110dok_dokument row and adding a revision row on
 * check-in. Copy-to and interested-party text boxes stay in step with their tables through
 * semicolon-separated person codes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.IO;
using JTDBConn;
using WELDEBEX;
using NordeNia;
using JTUserMessage;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace SeldaNex
{
	/// <summary>
	/// Summary description for cDocForm.
	/// </summary>
	public class cDocForm : SeldaNex.cForm
	{
		private System.ComponentModel.Container components = null;
		private ContextMenuStrip mnu_doc;
		private ToolStripMenuItem mnu_savetofile;
		private cJTTextEdit txb_interessenter;
		private cJTTextEdit txb_kopitil;
		private cJTTextEdit txb_kopitil_mirr;
		private cJTTextEdit txb_eksternref;
		private cJTTextEdit txb_dokref;
		private cJTCodeTextEdit txb_dok_filnavn;
		private cJTGroupControl grp_distident;
		private cJTGroupControl grp_inn;
		private cJTGroupControl grp_utg;
		private cJTCheckEdit cb_checkout;
		/// <summary>
		/// Cached dok_filnavn of the loaded document row; set by GetData and GetOneRow and read
		/// through DocFileName.
		/// </summary>
		private string s_filename;
		/// <summary>
		/// Variant that decides which detail panel is built: STD, PHYSICAL, SEARCH, BILDE or the
		/// configured default metatype; it is copied into FormObjectVariant before the panel is set
		/// up and whenever data is loaded.
		/// </summary>
		private string s_metatype;
		private string s_cat;
		/// <summary>
		/// Event string the form was opened with; its prefix ("New", "Get", "Search") picks the
		/// constructor path. Save sets it to "Finished" once a template document has been checked
		/// out.
		/// </summary>
		private string s_docevent;
		/// <summary>
		/// Set once the constructor has created a new object and cleared after a successful Save;
		/// AddNewVariant refuses to attach image variants while it is true.
		/// </summary>
		private bool b_newobjectNotSaved;
		/// <summary>
		/// Node code of the template a new document was created from; when non-empty after a save,
		/// Save checks the new document out with the template's content.
		/// </summary>
		private string s_fromtempobj = "";
		/// <summary>
		/// Position for re-inserting the revision tab page; -1 or an index beyond the current tab
		/// count means the page is appended instead.
		/// </summary>
		private int i_revtab_index = -1;
		private cJTXtraTabPage tabpage_revision;
		private cJTXtraTabControl tab_control;
		private cJTDetailGridControl dgc_revisions;
		private cJTDetailGridControl dgc_imagevar;
		private cJTRepositoryItemLookUpEditor comboboxStatus;
		/// <summary>
		/// Set when the status of a revision row changes in the revisions grid, and cleared by the
		/// constructor and by GetData; Save uses it together with field changes to decide whether
		/// to offer notification mail.
		/// </summary>
		private bool b_revisionHasChanged;
		private cJTCheckEdit cb_edocs;

		/// <summary>
		/// Returns an empty string instead of null, so callers can compare or concatenate without a
		/// null check.
		/// </summary>
		public string ImageID
		{
			get
			{
				if(s_image_id == null)
					return "";
				return s_image_id;
			}
		}

		/// <summary>
		/// Returns an empty string instead of null when no document row has been loaded.
		/// </summary>
		public string DocFileName
		{
			get
			{
				if(s_filename == null)
					return "";
				return s_filename;
			}
		}

		/// <summary>
		/// Only the base parameterless constructor runs here: no components are initialised, no
		/// data is loaded and no panel is built.
		/// </summary>
		public cDocForm(cDBConn conn)
		{
		}
		/// <summary>
		/// Drives form creation from s_doce. "New..." events create a record, "Get..." events load
		/// FormObjectID, and events starting with "Search" only set the SEARCH variant; then the
		/// detail panel and context menu are set up. Failures are raised as exceptions whose
		/// message acts as a code, and the catch blocks map each code to a message, a rollback,
		/// disposal and CancelFormShow.
		/// </summary>
		public cDocForm(cDBConn conn, 
			cNodeType jtnode,
			string s_category,
			string s_doce)
			: base (conn, jtnode, s_category, s_doce)
		{
			string s_res = "OK";
			try
			{
				s_docevent = s_doce;
				b_revisionHasChanged = false;
				s_cat = s_category;
				// InitializeComponent runs before any data work, so the form exists when the save
				// and load calls below touch its data.
				InitializeComponent();
				// New objects are written to the database before the form switches to save mode,
				// so the user's write privilege is checked first: category "D" needs the document
				// privilege, every other category needs the media privilege.
				if(s_docevent.Substring(0,3) == "New")
				{
					// If new object, save object before save mode is set
					// First check write priv
					if(s_cat == "D")
					{
						if(!cStartData.CheckUpdatePriv("dokument"))
						{
							cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
							throw new Exception("NoPrivilegies");
						}
					}
					else
					{
						if(!cStartData.CheckUpdatePriv("media"))
						{
							cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
							throw new Exception("NoPrivilegies");
						}
					}
					// Save new object in database
					string s_el = "IMAGE";
					// The four plain document events give metatype STD, "New_DocDBNonE" gives
					// PHYSICAL, and any other "New" event is an image that takes the configured
					// default metatype or BILDE when none is set.
					if(s_docevent == "New_Doc" || s_docevent == "New_DocDB" || s_docevent == "New_DocLink" || s_docevent == "New_DocFromTemplate")
					{
						s_metatype = "STD";
						s_el = "DOCUMENT";
					}
					else if(s_docevent == "New_DocDBNonE")
					{
						s_metatype = "PHYSICAL";
						s_el = "DOCUMENT";
					}
					else if(cStartData.DefaultMetatype != null && cStartData.DefaultMetatype.Length > 0)
					{
						s_metatype = cStartData.DefaultMetatype;
					}
					else
					{
						s_metatype = "BILDE";
					}
					string s_timres = "OK";
					// PHYSICAL documents and documents from a template only get a new local row
					// through NewData, and AddNewNonEDoc opens a transaction and fills in fixed
					// values. All other new objects are saved at once through cJTSaveDocObject and
					// then read back.
					if(s_metatype == "PHYSICAL")
					{
						NewData(FormCategory, FormObjectID);
						s_timres = AddNewNonEDoc(s_docevent);
					}
					else if(s_docevent == "New_DocFromTemplate")
					{
						// The template's node code is kept so Save can check out the new document
						// with the template's content after the first save.
						if(jtnode.NodeCode != null && jtnode.NodeCode.Length > 0)
						{
							s_fromtempobj = jtnode.NodeCode;
						}
						NewData(FormCategory, FormObjectID);
						s_timres = AddNewNonEDoc(s_docevent);
					}
					else
					{
						cJTSaveDocObject jtsaver = new cJTSaveDocObject(conn, true);
						int i_objid = 0;
						s_res = jtsaver.SaveNewDocObject(s_metatype, 0, ref i_objid, s_el, s_docevent);
						if(s_res != "OK")
						{
							throw new cDBException(s_res);
						}
						// Get saved object data
						ArrayList al_savedobjs = jtsaver.SavedDocObjects;
						// The first saved object's node code is loaded; an empty result list
						// counts as "Cancel", which rolls back and stops the form from showing.
						if(al_savedobjs != null && al_savedobjs.Count > 0)
						{
							// Marks the data as unsaved before loading, so a failed load shows the
							// DATANOTINSERTED message in the DataNotFound handler.
							b_unsaveddata = true;
							if(!GetData(((cNodeType)al_savedobjs[0]).NodeCode))
							{
								throw new Exception("DataNotFound");
							}
						}
						else
						{
							throw new Exception("Cancel");
						}
					}
					if(s_timres != "OK")
						throw new Exception(s_timres);
					b_newobjectNotSaved = true;
				}
				else if(s_docevent.Substring(0,3) == "Get")
				{
					// "GetUnsaved" loads a record whose data is flagged as unsaved; any other
					// "Get" event loads it as stored.
					if(s_docevent == "GetUnsaved")
						b_unsaveddata = true;
					else
						b_unsaveddata = false;
					if(!GetData(FormObjectID))
					{
						throw new Exception("DataNotFound");
					}
				}
				else if(s_docevent.Length > 5 && s_docevent.Substring(0,6) == "Search")
				{
					s_metatype = "SEARCH";
				}
				if(!SetDetPanel())
					base.Dispose();
				// The context menu is empty here and is filled on each opening by mnu_doc_Popup.
				mnu_doc = new ContextMenuStrip();
				base.ContextMenuStrip = mnu_doc;
                mnu_doc.Opening += new CancelEventHandler(mnu_doc_Popup);
			}
			catch(cDBException ee)
			{
				// Database errors show the translated text carried by the exception and dispose
				// the form.
				cUserMessage.ShowMessage(ee.JTMessage);
				base.Dispose();
			}
            catch (Exception ee)
			{
				// Exception messages are used as result codes: FileNotFound and the privilege or
				// cancel codes also roll back the open transaction, while NOVALUE and EXISTS show
				// a specific message; everything except ExistingFile disposes the form.
				if(ee.Message == "FileNotFound")
				{
					this.formactiveconn.Rollback();
					base.Dispose();
				}
				else if(ee.Message == "DataNotFound")
				{
					 // Marks the detail view as empty; the user is only told when the record had
					 // been flagged as unsaved.
					 DetailType = "EMPTY";
					if(b_unsaveddata)
					{
						cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("DATANOTINSERTED"), cStartData.JTFormTitle);
					}
					base.Dispose();
				}
				else if(ee.Message == "ExistingFile")
				{
				}
				else if(ee.Message == "NoPrivilegies" || ee.Message == "Cancel")
				{
					this.formactiveconn.Rollback();
					base.Dispose();
					// CancelFormShow stops the caller from showing a form that was disposed during
					// construction.
					this.CancelFormShow = true;
				}
				else if(ee.Message == "NOVALUE")
				{
					cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOVALUEINFIELD"), cStartData.JTFormTitle);
					base.Dispose();
					this.CancelFormShow = true;
				}
				else if(ee.Message == "EXISTS")
				{
					cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("DOCEXISTS"), cStartData.JTFormTitle);
					base.Dispose();
					this.CancelFormShow = true;
				}
				else
				{
					cUserMessage.ExceptionHandling(ee);
					base.Dispose();
				}
			}
		}

        /// <summary>
        /// Context menu action for adding an image variant; shares AddNewVariant with the image
        /// variant grid's toolbar.
        /// </summary>
        void mnu_savetofile_Click(object sender, System.EventArgs e)
        {
            AddNewVariant();
        }

		#region Events
		/// <summary>
		/// Adds a new row through the base class and stamps the current metatype on it. The row
		/// count is taken before and after so a call that added nothing raises DBE_NEWOBJECTFAILED;
		/// for example 0 rows before and 1 after gives the new row index 0, which receives the
		/// metatype.
		/// </summary>
		public override void NewData(string scat, string scode)
		{
			try
			{
				int i_noofbefore = this.FormDataSet.Tables["t110dok_dokument"].Rows.Count;
				base.NewData(scat, scode);
				FormObjectVariant = s_metatype;
				int i_antrows = FormDataSet.Tables["t110dok_dokument"].Rows.Count;
				// new not existing
				if(i_antrows == i_noofbefore)
				{
					throw new cDBException("DBE_NEWOBJECTFAILED");
				}
				FormDataSet.Tables["t110dok_dokument"].Rows[i_antrows - 1]["metatype"] = s_metatype;
			}
			catch(cDBException ee)
			{
				cUserMessage.ShowMessage(ee.JTMessage);
			}
		}
		/// <summary>
		/// Copies values between unbound panel controls and doc_variant rows. Only the first child
		/// of each tab page is searched, and only its children that have no data bindings and carry
		/// a cControl tag; the tag's DetValue names the variant metatype and its FieldName the
		/// column. On "Save" control text is written into every matching row; on any event not
		/// starting with "Get" the rows' values are written into the control.
		/// </summary>
		public void MetaData(string s_event)
		{
			try
			{
				// Holds indexes into doc_variant's rows for the metatype currently in
				// s_metatype_OLD.
				ArrayList i_rows = new ArrayList();
				string s_metatype_OLD = "NULL";
				if(this.pan_detpanel.PanTabControl != null)
				{
					foreach(Control ctrl in pan_detpanel.PanTabControl.Controls)
					{
						if(ctrl.Controls.Count > 0)
						{
							// assumes only one groupbox
							for(int j = 0, ccount = ctrl.Controls[0].Controls.Count; j < ccount; j++)
							{
								if(ctrl.Controls[0].Controls[j].DataBindings.Count == 0
									&& ctrl.Controls[0].Controls[j].Tag != null)
								{
									// When a control shares the metatype of the one before it, the
									// lookup is skipped and the rows already in i_rows are reused.
									if(s_metatype_OLD != ((cControl)ctrl.Controls[0].Controls[j].Tag).DetValue.ToString())
									{
										i_rows.Clear();
										int i_row = 0;
										foreach(DataRow dr in FormDataSet.Tables["doc_variant"].Rows)
										{
											if(dr["metatype"].ToString() == ((cControl)ctrl.Controls[0].Controls[j].Tag).DetValue.ToString())
											{
												// s_metatype_OLD changes only when a row matches, so
												// a tag whose metatype has no rows is looked up
												// again on the next control.
												s_metatype_OLD = ((cControl)ctrl.Controls[0].Controls[j].Tag).DetValue.ToString();
												i_rows.Add(i_row);
											}
											i_row++;
										}
									}
									if(i_rows.Count > 0)
									{
										if(s_event == "Save")
										{
											for(int i = 0; i < i_rows.Count; i++)
											{
												// A row is written only where its stored text
												// differs from the control text.
												if(FormDataSet.Tables["doc_variant"].Rows[Convert.ToInt32(i_rows[i])][((cControl)ctrl.Controls[0].Controls[j].Tag).FieldName.ToString()].ToString() != ctrl.Controls[0].Controls[j].Text)
												{
													FormDataSet.Tables["doc_variant"].Rows[Convert.ToInt32(i_rows[i])][((cControl)ctrl.Controls[0].Controls[j].Tag).FieldName.ToString()] = ctrl.Controls[0].Controls[j].Text;
												}
											}
										}
										else if(s_event.Substring(0, 3) != "Get")
										{
											// Each matching row is written in turn, so with
											// several matches the control ends up with the last
											// row's value.
											for(int i = 0; i < i_rows.Count; i++)
											{
												ctrl.Controls[0].Controls[j].Text = FormDataSet.Tables["doc_variant"].Rows[Convert.ToInt32(i_rows[i])][((cControl)ctrl.Controls[0].Controls[j].Tag).FieldName.ToString()].ToString();
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch(Exception ee)
			{
				cUserMessage.ExceptionHandling(ee);
			}
		}
		public override string SaveChanges()
		{
			return base.SaveChanges();
		}
		/// <summary>
		/// Saving needs the media privilege for category "I" and the document privilege for "D" or
		/// "DOKMAL"; any other category is refused with the NOTPRIV message and false.
		/// </summary>
		public override bool Save()
		{
			if((FormCategory == "I" && cStartData.CheckUpdatePriv("media")) ||
				((FormCategory == "D" || FormCategory == "DOKMAL") && cStartData.CheckUpdatePriv("dokument")))
			{
				// The transaction is opened before the base change check and save, so both run
				// inside it.
				formactiveconn.BeginTransaction();
				// The form mode is read before saving because the base save can change it; a
				// record that was new is reloaded and its panel data refreshed afterwards.
				string s_formmode_bef = s_formmode;
				bool b_saveChanges = false;
				// A "Save" answer from the base change check means field changes exist; this or a
				// revision status change is what allows the notification mail.
				if(base.SaveChanges(false) == "Save")
				{
					b_saveChanges = true;
				}
				bool b_ofnew = false;
				if(s_formmode == "New")
				{
					b_ofnew = true;
				}
				bool b_doSave = base.Save();
				if(b_doSave)
				{
					if(b_saveChanges || b_revisionHasChanged)
					{
						// The notification mail is offered only for the two customer IDs tested
						// here.
						if(cStartData.CustomerID == "2001" || cStartData.CustomerID == "1000")
							SendNotificationEmail();
					}
					if(b_ofnew)
					{
						// The dataset is emptied and the record read again by FormObjectID, so the
						// form shows the stored row instead of the one created locally.
						ClearDataSet();
						GetData(FormObjectID);
					}
					if(s_formmode_bef == "New")
					{
						pan_detpanel.UpdatePanelData(FormObjectID, this.FormCategory, this.FormObjectPropType);
					}
					b_newobjectNotSaved = false;
				}

				// Return document to original object if created new object from template
				if(s_docevent == "New_DocFromTemplate" && s_fromtempobj.Length > 0)
				{
					DataRow dr = null;
					if(dbval_object.DSObject.Tables["t110dok_dokument"].Rows.Count > 0)
					{
						dr = dbval_object.DSObject.Tables["t110dok_dokument"].Rows[0];
					}
					if(dr != null)
					{
						// s_docevent is changed before CheckOutDocument because that method calls
						// Save again; with the old value this branch would run again on each
						// nested save.
						s_docevent = "Finished";
						CheckOutDocument(dr, s_fromtempobj);
					}
				}
				// The result of the template check-out is not part of the return value; only the
				// base save's success is returned.
				return b_doSave;
			}
			cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
			return false;
		}
		/// <summary>
		/// Picks the variant, lets the base class build the panel, then finds panel controls by
		/// their upper-cased names, caches them in fields and hooks their handlers. SetFields runs
		/// whether or not the panel was built.
		/// </summary>
		protected override bool SetDetPanel()
		{
			// Without a metatype, category "I" falls back to the configured default metatype and
			// every other category to STD.
			if(s_metatype == null || s_metatype.Length == 0)
			{
				if(FormCategory == "I")
					s_metatype = cStartData.DefaultMetatype;
				else
					s_metatype = "STD";
			}
			FormObjectVariant = s_metatype;
			bool b_suc = base.SetDetPanel();
			if(b_suc)
			{
                pan_detpanel.jtdetpaneldataupdated += new EventHandler(pan_detpanel_jtdetpaneldataupdated);
                base.Controls.Add(pan_detpanel);
				if(pan_detpanel.PanTabControl != null)
				{
					// The panel's tab count is taken from its tab control, which is also kept for
					// moving the revision tab in SetFields.
					pan_detpanel.NoOfTabs = pan_detpanel.PanTabControl.Controls.Count;
					tab_control = (cJTXtraTabControl)pan_detpanel.PanTabControl;
				}
				if(pan_detpanel.Groups != null)
				{
					// The three distribution groups are found by name so SetFields and the
					// direction radio group can show the incoming or outgoing group.
					for(int i = 0; i < pan_detpanel.Groups.Count; i++)
					{
						if(pan_detpanel.Groups[i].Name.ToUpper() == "GRP_DISTIDENT")
						{
							grp_distident = (cJTGroupControl)pan_detpanel.Groups[i];
						}
						else if(pan_detpanel.Groups[i].Name.ToUpper() == "GRP_DIST_UT")
						{
							grp_utg = (cJTGroupControl)pan_detpanel.Groups[i];
						}
						else if(pan_detpanel.Groups[i].Name.ToUpper() == "GRP_DIST_INN")
						{
							grp_inn = (cJTGroupControl)pan_detpanel.Groups[i];
						}
					}
				}
				if(pan_detpanel.CheckEdits != null)
				{
					for(int i = 0; i < pan_detpanel.CheckEdits.Count; i++)
					{
						// The EDOCS check box locks the file name and external reference fields
						// when checked; UTSJEKKET gets handlers for check-out changes.
						if(pan_detpanel.CheckEdits[i].Name.ToUpper() == "EDOCS")
						{
							cb_edocs = (cJTCheckEdit)pan_detpanel.CheckEdits[i];
							cb_edocs.CheckedChanged += new EventHandler(cb_edocs_CheckedChanged);
						}
						if(pan_detpanel.CheckEdits[i].Name.ToUpper() == "UTSJEKKET")
						{
							cb_checkout = (cJTCheckEdit)pan_detpanel.CheckEdits[i];
							cb_checkout.CheckedChanged += new EventHandler(cb_checkout_CheckedChanged);
							cb_checkout.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(cb_checkout_EditValueChanging);
						}
					}
				}
				if(pan_detpanel.TextControlsVal != null)
				{
					for(int i = 0; i < pan_detpanel.TextControlsVal.Count; i++)
					{
						// The interested-party and copy-to boxes are made editable and get
						// Validating handlers that parse typed codes and DoubleClick handlers that
						// open a person picker. Both copy-to boxes share the same handlers, so
						// either one updates t150dok_kopi.
						if(pan_detpanel.TextControlsVal[i].Name.ToUpper() == "INTERESSE")
						{
							txb_interessenter = (cJTTextEdit)pan_detpanel.TextControlsVal[i];
							txb_interessenter.Properties.ReadOnly = false;
							txb_interessenter.Validating += new CancelEventHandler(txb_interessenter_Validating);
							txb_interessenter.DoubleClick += new EventHandler(txb_interessenter_DoubleClick);
						}
						else if(pan_detpanel.TextControlsVal[i].Name.ToUpper() == "KOPI_TIL")
						{
							txb_kopitil = (cJTTextEdit)pan_detpanel.TextControlsVal[i];
							txb_kopitil.Properties.ReadOnly = false;
							txb_kopitil.Validating += new CancelEventHandler(txb_kopitil_Validating);
							txb_kopitil.DoubleClick += new EventHandler(txb_kopitil_DoubleClick);
						}
						else if(pan_detpanel.TextControlsVal[i].Name.ToUpper() == "KOPI_TIL_INN")
						{
							txb_kopitil_mirr = (cJTTextEdit)pan_detpanel.TextControlsVal[i];
							txb_kopitil_mirr.Properties.ReadOnly = false;
							txb_kopitil_mirr.Validating += new CancelEventHandler(txb_kopitil_Validating);
							txb_kopitil_mirr.DoubleClick += new EventHandler(txb_kopitil_DoubleClick);
						}
						else if(pan_detpanel.TextControlsVal[i].Name.ToUpper() == "DOK_REF")
						{
							txb_dokref = (cJTTextEdit)pan_detpanel.TextControlsVal[i];
						}
						// The external reference and file name fields are only picked up when
						// eDOCS is "J", the same condition cb_edocs_CheckedChanged checks before
						// using them.
						if(cStartData.eDOCS == "J")
						{
							if(pan_detpanel.TextControlsVal[i].Name.ToUpper() == "EKSTERN_REF")
							{
								txb_eksternref = (cJTTextEdit)pan_detpanel.TextControlsVal[i];
							}
						}
					}
				}
				if(pan_detpanel.ButtonEdits != null)
				{
					for(int i = 0; i < pan_detpanel.ButtonEdits.Count; i++)
					{
						if(cStartData.eDOCS == "J")
						{
							if(pan_detpanel.ButtonEdits[i].Name.ToUpper() == "DOK_FILNAVN")
							{
								txb_dok_filnavn = (cJTCodeTextEdit)pan_detpanel.ButtonEdits[i];
							}
						}
					}
				}
				if(pan_detpanel.ListGrids != null)
				{
					for(int i = 0; i < pan_detpanel.ListGrids.Count; i++)
					{
						// Both revision grid names are handled alike; the COLSTATUS column's
						// lookup editor is hooked so a status change sets b_revisionHasChanged.
						if(pan_detpanel.ListGrids[i].Name.ToUpper() == "REVISIONS" ||
							pan_detpanel.ListGrids[i].Name.ToUpper() == "REVISIONS_PHYSICAL")
						{
							dgc_revisions = (cJTDetailGridControl)pan_detpanel.ListGrids[i];
							for(int j = 0; j < ((GridView)dgc_revisions.MainView).Columns.Count; j++)
							{
								if(((GridView)dgc_revisions.MainView).Columns[j].Name.ToUpper() == "COLSTATUS")
								{
									GridColumn gc = ((GridView)dgc_revisions.MainView).Columns[j];
									comboboxStatus = (cJTRepositoryItemLookUpEditor)gc.ColumnEdit; 
									comboboxStatus.EditValueChanged += new EventHandler(comboboxStatus_EditValueChanged);
								}
							}
						}
						else if(pan_detpanel.ListGrids[i].Name.ToUpper() == "IMAGE_VAR")
						{
							dgc_imagevar = (cJTDetailGridControl)pan_detpanel.ListGrids[i];
							dgc_imagevar.jttoolbarclicked += new EventHandler(dgc_imagevar_jttoolbarclicked);
						}
                        else if (pan_detpanel.ListGrids[i].Name.ToUpper().EndsWith("MOTTAKERE")) {
                            ((cJTDetailGridControl)pan_detpanel.ListGrids[i]).jttoolbarclicked += new EventHandler(cDocForm_jttoolbarclicked);                            
                        }
					}
				}
			}
			SetFields();
			return b_suc;
		}
		/// <summary>
		/// Checks the document out to the user's check-out folder and returns "OK" or an error
		/// text. Pending changes are saved first, and Cancel or Reset in the save prompt ends the
		/// method with that word as the result. For a template document whose revision table has
		/// exactly one row, that row is deleted and saved before the file is written. The row is
		/// then marked "CO" with file path, user and time, and saved.
		/// </summary>
		private string CheckOutDocument(DataRow dr, string s_fromtemplate)
		{
			string s_res = "OK";
			try
			{
				// The write privilege is checked on the objectid of the first t110dok_dokument
				// row, which is also the row passed in by both callers.
				string s_objectid = dbval_object.DSObject.Tables["t110dok_dokument"].Rows[0]["objectid"].ToString();
				if(cDocument.CheckDocPriv(formactiveconn, s_objectid, "skriv"))
				{
					string s_save = SaveChanges();
					if(s_save == "Save")
					{
						this.Save();
					}
					else if(s_save == "Cancel" || s_save == "Reset")
					{
						throw new cDBException(s_save);
					}
					if(s_fromtemplate != null && s_fromtemplate.Length > 0 &&
						dbval_object.DSObject.Tables["t250dok_revisjon"] != null && 
						dbval_object.DSObject.Tables["t250dok_revisjon"].Rows.Count == 1)
					{
						dbval_object.DSObject.Tables["t250dok_revisjon"].Rows[0].Delete();
						this.Save();
					}
					// A document already checked out only gets a message, and the result stays
					// "OK".
					if(dr["statuskode"].ToString() == "CO")
					{
						cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("ALREADYCHECKEDOUT"));
					}
					else
					{
						string s_path = "";
						// The check-out folder is stored per user; when none is stored the user
						// picks one, and it is saved for next time.
						s_res = formactiveconn.GetText("select dok_sjekkut_sti from t11bruker where brukerid = '" + SqlText(cStartData.JTUser) + "'", ref s_path);
						if(s_res != "OK")
						{
							throw new cDBException(s_res);
						}
						if(s_path.Length == 0)
						{
							System.Windows.Forms.FolderBrowserDialog brw_fold = new FolderBrowserDialog();
							if(brw_fold.ShowDialog() == DialogResult.OK)
							{
								s_path = brw_fold.SelectedPath;
							}						
							if(s_path.Length > 0)
							{
								string s_update = "update t11bruker set dok_sjekkut_sti = '" + SqlText(s_path) + "' where brukerid = '" + SqlText(cStartData.JTUser) + "'";
								int i_aff = 0;
								formactiveconn.NewNonQueryCommand(s_update);
								s_res = formactiveconn.ExecuteNonQuerySQL(ref i_aff);
								if(s_res != "OK")
								{
									throw new cDBException(s_res);
								}
							}
						}
						// Nothing is written when the folder dialog was cancelled and no path is
						// known.
						if(s_path.Length > 0)
						{
							string s_docid = dr["objectid"].ToString();
							// The local s_filename shadows the field; it receives the file name
							// returned for the written copy, and the field keeps the document's
							// stored file name.
							string s_filename = cShowDocument.SaveAndShowDocObject(this.formactiveconn, s_docid, true, true, false, s_path, s_fromtemplate, false, 0);
							dr["statuskode"] = "CO";
							dr["utsjekket_til"] = s_filename;
							dr["utsjekket_av"] = cStartData.JTUser;
							dr["utsjekket_dato"] = DateTime.Now;
							this.Save();
						}			
					}
				}
				else
				{
					cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
				}
			}
			catch(cDBException ee)
			{
				s_res = ee.JTMessage;
			}
			catch(Exception er)
			{
				s_res = er.Message;
			}
			return s_res;
		}
		/// <summary>
		/// Handles "CheckOut", "CheckIn" and "UndoCheckOut" on the first t110dok_dokument row; when
		/// no row is loaded nothing happens. Check-in and undo only act for the user who checked
		/// the document out and only when the status is "CO".
		/// </summary>
		public override void PerformEvent(string s_event)
		{
			string s_res = "OK";
			try
			{
				DataRow dr = null;
				if(dbval_object.DSObject.Tables["t110dok_dokument"].Rows.Count > 0)
				{
					dr = dbval_object.DSObject.Tables["t110dok_dokument"].Rows[0];
				}
				if(dr != null)
				{
					if(s_event == "CheckOut")
					{
						s_res = CheckOutDocument(dr, "");
						if(s_res != "OK")
						{
							throw new cDBException(s_res);
						}
					}
					else if(s_event == "CheckIn")
					{
						if(dr["statuskode"].ToString() == "CO")
						{
							string s_file = dr["utsjekket_til"].ToString();
							if(dr["utsjekket_av"].ToString() != cStartData.JTUser)
							{
								cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("CHECKEDOUTOTHER"));
							}
							else if(s_file.Length > 0 && File.Exists(s_file))
							{
								string s_save = SaveChanges();
								if(s_save == "Save")
								{
									this.Save();
								}
								else if(s_save == "Cancel" || s_save == "Reset")
								{
									throw new cDBException(s_save);
								}
								int i_dbocid = -1;
								s_res = cDBDoc.InsertDBText(formactiveconn, ref i_dbocid, s_file);
								if(s_res != "OK")
								{
									throw new cDBException(s_res);
								}
								DataTable dt_revs = dbval_object.DSObject.Tables["t250dok_revisjon"];
								// The next revision number is one above the highest non-empty rev
								// value: revisions 1, 3 and 2 give 4, and a table with no numbered
								// rows gives 1.
								int i_maxrev = 0;
								foreach(DataRow dr1 in dt_revs.Rows)
								{
									if(dr1["rev"].ToString().Length > 0)
									{
										int i_temprev = Convert.ToInt32(dr1["rev"]);
										if(i_temprev > i_maxrev)
											i_maxrev = i_temprev;
									}
								}
								i_maxrev++;
								DataRow dr_newrev = dt_revs.NewRow();
								dr_newrev["dok_objectid"] = dr["objectid"];
								dr_newrev["rev"] = i_maxrev;
								dr_newrev["dok_filnavn"] = s_file;
								dr_newrev["doc_id"] = i_dbocid;
								dr_newrev["reg_dato"] = System.DateTime.Today;
								dr_newrev["reg_av"] = cStartData.JTUser;
								dr_newrev["godkjent_dato"] = System.DateTime.Today;
								dr_newrev["godkjent_av"] = cStartData.JTUser;
								// The new revision is stored as "O"; AddDocumentRevision refuses
								// to add a revision when the latest one has any other status.
								dr_newrev["status"] = "O";
								dt_revs.Rows.Add(dr_newrev);
								// Clearing the status and the three check-out columns returns the
								// document to the not-checked-out state before saving.
								dr["statuskode"] = System.DBNull.Value;
								dr["utsjekket_til"] = System.DBNull.Value;
								dr["utsjekket_av"] = System.DBNull.Value;
								dr["utsjekket_dato"] = System.DBNull.Value;
								this.Save();
								// After check-in the local file is set read-only.
								FileInfo fi = new FileInfo(s_file);
								fi.Attributes |= FileAttributes.ReadOnly;
							}
							else
							{
								cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("CANNOTFINDCHECKEDOUTFILE"));
							}
						}
						else
						{
							cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTCHECKEDOUT"));
						}
					}
					else if(s_event == "UndoCheckOut")
					{
						if(dr["statuskode"].ToString() == "CO")
						{
							string s_file = dr["utsjekket_til"].ToString();
							if(dr["utsjekket_av"].ToString() != cStartData.JTUser)
							{
								cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("CHECKEDOUTOTHER"));
							}
							else
							{
								// Undoing a check-out only clears the check-out columns; no
								// revision is added and the local file, if present, is set
								// read-only.
								string s_save = SaveChanges();
								if(s_save == "Save")
								{
									this.Save();
								}
								else if(s_save == "Cancel" || s_save == "Reset")
								{
									throw new cDBException(s_save);
								}
								dr["statuskode"] = System.DBNull.Value;
								dr["utsjekket_til"] = System.DBNull.Value;
								dr["utsjekket_av"] = System.DBNull.Value;
								dr["utsjekket_dato"] = System.DBNull.Value;
								this.Save();
								if(s_file.Length > 0 && File.Exists(s_file))
								{
									FileInfo fi = new FileInfo(s_file);
									fi.Attributes |= FileAttributes.ReadOnly;
								}
							}
						}
						else
						{
							cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTCHECKEDOUT"));
						}
					}
				}
			}
			catch(cDBException er)
			{
				// "Cancel" from the save prompt ends the event silently; other error texts are
				// shown.
				if(!(er.JTMessage == "Cancel"))
					cUserMessage.ShowMessage(er.JTMessage);
			}
			catch(Exception er)
			{
				cUserMessage.ShowMessage(er.Message);
			}
		}

		private void cb_checkout_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			
		}

        private void cb_checkout_CheckedChanged(object sender, System.EventArgs e) {

        }
        /// <summary>
        /// Adds an empty row to the receivers table when the grid toolbar sends "AddNewReceiver"
        /// and the table is loaded.
        /// </summary>
        private void cDocForm_jttoolbarclicked(object sender, System.EventArgs e) {
            if (((cJTEventArgs)e).EventType == "AddNewReceiver") {
                if(dbval_object.DSObject.Tables["t153dok_mottaker"] != null)
                dbval_object.DSObject.Tables["t153dok_mottaker"].Rows.Add(dbval_object.DSObject.Tables["t153dok_mottaker"].NewRow());
            }
        }
		/// <summary>
		/// Opens a picker over all persons of company INTERN, with the document's current copy-to
		/// persons preselected, and writes the chosen set back through SaveCopyTo.
		/// </summary>
		private void txb_kopitil_DoubleClick(object sender, System.EventArgs e)
		{
			string s_res = "OK";
			try
			{
				DataSet dsresult = new DataSet(); // Receiving dataset from method
				s_res = formactiveconn.GetDataSet(ref dsresult, "t146person", "select person_k, person_t, firma_k from t146person where firma_k = 'INTERN'");
				if(s_res != "OK")
				{
					throw new cDBException(s_res);
				}
				cJTPickList pl = new cJTPickList();
				pl.SetSourceData(dsresult.Tables[0], "person_t", "person_k");
				foreach(DataRow dr in dbval_object.DSObject.Tables["t150dok_kopi"].Rows)
				{
					// Each current copy-to row is looked up again into the t146person_dest table
					// of the same dataset, which becomes the picker's preselected list.
					s_res = formactiveconn.GetDataSet(ref dsresult, "t146person_dest", "select person_k, person_t, firma_k from t146person where firma_k = 'INTERN' and person_k = '" + SqlText(dr["person_k"].ToString()) + "' and firma_k = '" + SqlText(dr["firma_k"].ToString()) + "'");
					if(s_res != "OK")
					{
						throw new cDBException(s_res);
					}
				}
				DataTable dt_destination = null;
				// When no second table was loaded, an empty clone of the source table gives the
				// picker an empty preselection with matching columns.
				if(dsresult.Tables.Count > 1)
				{
					dt_destination = dsresult.Tables[1];
				}
				else
				{
					dt_destination = dsresult.Tables[0].Clone();
				}
				pl.SetDestinationData(dt_destination, "person_t", "person_k");
				pl.ShowDialog();
				if(pl.DialogResult == DialogResult.OK)
				{
					SaveCopyTo(pl.ChosenData);
				}
				pl.Dispose();
				pl = null;
			}
			catch(cDBException ee)
			{
				cUserMessage.ShowMessage(ee.JTMessage);
			}
			catch(Exception er)
			{
			}
		}

		/// <summary>
		/// Makes t150dok_kopi match dtnew by person_k and firma_k: rows not in dtnew are deleted,
		/// rows missing are added with the form's object ID, and both copy-to boxes get the codes
		/// joined by ";". For example, a chosen set of A and B with A already present adds only B
		/// and shows "A;B"; an empty dtnew deletes every row and clears the text.
		/// </summary>
		private void SaveCopyTo(DataTable dtnew)
		{
			DataTable dt = this.dbval_object.DSObject.Tables["t150dok_kopi"];
			bool b_del = false;
			if(dt.Rows.Count > 0)
			{
				// Loops over the array from Select() rather than Rows because Delete on a row
				// added since the last AcceptChanges removes it from Rows at once, which would
				// break a loop over Rows.
				foreach(DataRow dr in dt.Select())
				{
					// b_del is set when the row is found in dtnew, which means the row is kept.
					b_del = false;
					if(dr.RowState != DataRowState.Deleted)
					{
						foreach(DataRow dr1 in dtnew.Rows)
						{
							if(dr1["person_k"].ToString() == dr["person_k"].ToString() && dr1["firma_k"].ToString() == dr["firma_k"].ToString())
							{
								b_del = true;
							}
						}
					}
					if(!b_del)
					{
						dr.Delete();
					}
				}
			}
			string s_names = "";
			if(dtnew.Rows.Count > 0)
			{
				foreach(DataRow dr1 in dtnew.Rows)
				{
					b_del = false;
					foreach(DataRow dr in dt.Rows)
					{
						// Deleted rows are skipped because reading current values of a deleted
						// DataRow throws.
						if(dr.RowState != DataRowState.Deleted)
						{
							if(dr1["person_k"].ToString() == dr["person_k"].ToString() && dr1["firma_k"].ToString() == dr["firma_k"].ToString())
							{
								b_del = true;
							}
						}
					}
					if(!b_del)
					{
						DataRow new_dr = dt.NewRow();
						new_dr["objectid"] = this.FormObjectID;
						new_dr["person_k"] = dr1["person_k"];
						new_dr["firma_k"] = dr1["firma_k"];
						dt.Rows.Add(new_dr);
					}
					s_names = s_names + dr1["person_k"].ToString() + ";";
				}
				// Removes the trailing separator added after the last code.
				s_names = s_names.Substring(0, s_names.Length - 1);
			}
			if(txb_kopitil != null)
			{
				txb_kopitil.Text = s_names;
			}
			if(txb_kopitil_mirr != null)
			{
				txb_kopitil_mirr.Text = s_names;
			}
		}

		/// <summary>
		/// Splits the typed text on ";" and looks up each code, upper-cased, in t146person, then
		/// passes the looked-up rows to SaveCopyTo. For example "ab;cd" looks up AB and then CD.
		/// Empty text passes an empty table, which removes every copy-to row. Errors end the
		/// handler without a message and without changing the table.
		/// </summary>
		private void txb_kopitil_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string s_res = "OK";
			bool b_con = true;
			try
			{
				string s_personk = ((cJTTextEdit)sender).EditValue.ToString();
				DataSet ds = new DataSet();
				if(s_personk.Length > 0)
				{
					while(b_con)
					{
						int i_sep = s_personk.IndexOf(";");
						string s_tmppersonk = "";
						// A separator at position 0 is not treated as a split: the whole remaining
						// text becomes one code and the loop ends.
						if(i_sep > 0)
						{
							s_tmppersonk = s_personk.Substring(0, i_sep);
							s_personk = s_personk.Substring(i_sep + 1);
						}
						else
						{
							if(s_personk.Length > 0)
								s_tmppersonk = s_personk;
							b_con = false;
						}
						if(s_tmppersonk.Length > 0)
						{
							s_res = formactiveconn.GetDataSet(ref ds, "t146person", "select person_k, firma_k from t146person where person_k = '" + SqlText(s_tmppersonk.ToUpper()) + "'");
							if(s_res != "OK")
							{
								throw new cDBException(s_res);
							}
						}
					}
				}
				DataTable dt;
				if(ds.Tables.Count > 0)
				{
					dt = ds.Tables[0];
				}
				else
				{
					dt = new DataTable();
				}
				this.SaveCopyTo(dt);
			}
			catch(cDBException ee)
			{
			}
			catch(Exception er)
			{
			}
		}

		/// <summary>
		/// With eDOCS "J", checking the box makes the file name and external reference fields
		/// read-only.
		/// </summary>
		private void cb_edocs_CheckedChanged(object sender, System.EventArgs e)
		{
			if(cStartData.eDOCS == "J")
			{
				if(((cJTCheckEdit)cb_edocs).Checked == true)
				{
					txb_dok_filnavn.Properties.ReadOnly = true;
					txb_eksternref.Properties.ReadOnly = true;
				}
			}
		}

        /// <summary>
        /// Reacts only to the image variant grid's "AddNewImageVar" toolbar event.
        /// </summary>
        private void dgc_imagevar_jttoolbarclicked(object sender, EventArgs e)
        {
            // Selected new document image variant
            if (((cJTEventArgs)e).EventType == "AddNewImageVar") {
                AddNewVariant();
            }
        }

		/// <summary>
		/// Compares the string forms of new and old status, so only a real change sets the flag
		/// that Save reads.
		/// </summary>
		private void comboboxStatus_EditValueChanged(object sender, EventArgs e)
		{
			LookUpEdit le = (LookUpEdit)sender;
			string s_new_status = le.EditValue.ToString();
			string s_old_status = le.OldEditValue.ToString();
			if(s_new_status != s_old_status)
				b_revisionHasChanged = true;
		}

		/// <summary>
		/// Fills the panel fields that have no data binding from the current dataset. Interested
		/// parties and copy-to persons are shown as ";"-joined codes, the revision tab is shown or
		/// removed, and outside document templates a direction radio group bound to RETNING is
		/// added and the matching distribution group shown.
		/// </summary>
		private void SetFields()
		{
			if(txb_interessenter != null)
			{
				string s_perks = "";
				DataTable dt = this.dbval_object.DSObject.Tables["t251dokument_interessent"];
				if(dt.Rows.Count > 0)
				{
					foreach(DataRow dr in dt.Rows)
					{
						s_perks = s_perks + dr["person_k"].ToString() + ";";
					}
					s_perks = s_perks.Substring(0, s_perks.Length - 1);
				}
				txb_interessenter.Text = s_perks;
			}
			if(txb_kopitil != null)
			{
				string s_perks = "";
				DataTable dt = this.dbval_object.DSObject.Tables["t150dok_kopi"];
				if(dt.Rows.Count > 0)
				{
					foreach(DataRow dr in dt.Rows)
					{
						s_perks = s_perks + dr["person_k"].ToString() + ";";
					}
					s_perks = s_perks.Substring(0, s_perks.Length - 1);
				}
				txb_kopitil.Text = s_perks;
				if(txb_kopitil_mirr != null)
				{
					txb_kopitil_mirr.Text = s_perks;
				}
			}
			if(tabpage_revision != null)
			{
				DataTable dt = this.dbval_object.DSObject.Tables["t110dok_dokument"];
				if(dt.Rows.Count > 0)
				{
					string s_docid = dt.Rows[0]["doc_id"].ToString();
					// Non-physical documents without a stored file (doc_id empty or "0") have no
					// revisions to show, so the tab is removed; otherwise it is inserted at its
					// saved index or appended.
					if((FormObjectVariant != "PHYSICAL") && (s_docid == null || s_docid.Length == 0 || s_docid == "0"))
					{
						tab_control.TabPages.Remove(tabpage_revision);
					}
					else
					{
						if(i_revtab_index > -1 && i_revtab_index < tab_control.TabPages.Count)
						{
							tab_control.TabPages.Insert(i_revtab_index, tabpage_revision);
						}
						else
						{
							tab_control.TabPages.Add(tabpage_revision);
						}
					}
				}
			}
			if(grp_distident != null && FormCategory != "DOKMAL")
			{
				RadioGroup myRadioGroup = new RadioGroup();
				myRadioGroup.Location = new Point(10, 40);
				myRadioGroup.Size = new Size(200, 60);
				// The radio group writes "I" or "U" straight into the RETNING column of the
				// document row through data binding.
				myRadioGroup.DataBindings.Add("EditValue", dbval_object.DSObject, "t110dok_dokument.RETNING");
				myRadioGroup.EditValueChanged += new EventHandler(rgr_EditValueChanged);
				DevExpress.XtraEditors.Controls.RadioGroupItem rg1 = new DevExpress.XtraEditors.Controls.RadioGroupItem("I", cJTApplicationText.GetUserMessage("INNK_KORR"), true);
				myRadioGroup.Properties.Items.Add(rg1);
				DevExpress.XtraEditors.Controls.RadioGroupItem rg2 = new DevExpress.XtraEditors.Controls.RadioGroupItem("U", cJTApplicationText.GetUserMessage("UTG_KORR"), true);
				myRadioGroup.Properties.Items.Add(rg2);
				grp_distident.Controls.Add(myRadioGroup);
				DataTable dt = this.dbval_object.DSObject.Tables["t110dok_dokument"];
				if(dt.Rows.Count > 0)
				{
					string s_retning = dt.Rows[0]["retning"].ToString();
					// "I" shows the incoming group, "U" the outgoing group, and any other value,
					// including empty, hides both.
					if(s_retning == "I")
					{
						if(grp_inn != null)
							grp_inn.Visible = true;
						if(grp_utg != null)
							grp_utg.Visible = false;
					}
					else if(s_retning == "U")
					{
						if(grp_inn != null)
							grp_inn.Visible = false;
						if(grp_utg != null)
							grp_utg.Visible = true;
					}
					else
					{
						if(grp_inn != null)
							grp_inn.Visible = false;
						if(grp_utg != null)
							grp_utg.Visible = false;
					}
				}
			}
		}
		/// <summary>
		/// Applies the same group visibility rule as SetFields each time the direction changes.
		/// </summary>
		private void rgr_EditValueChanged(object sender, System.EventArgs e)
		{
			string s_value = ((RadioGroup)sender).EditValue.ToString();
			if(s_value == "I")
			{
				if(grp_inn != null)
					grp_inn.Visible = true;
				if(grp_utg != null)
					grp_utg.Visible = false;
			}
			else if(s_value == "U")
			{
				if(grp_inn != null)
					grp_inn.Visible = false;
				if(grp_utg != null)
					grp_utg.Visible = true;
			}
			else
			{
				if(grp_inn != null)
					grp_inn.Visible = false;
				if(grp_utg != null)
					grp_utg.Visible = false;
			}
		}
        /// <summary>
        /// Offers notification mail only when the document has interested persons and the user
        /// answers Yes. The body is edited in an input box prefilled with a default text; the
        /// result lines from GenerateEmail are shown unless it returned "Exception", where the
        /// error was already shown.
        /// </summary>
        private void SendNotificationEmail() {
            DataTable dt_interested = dbval_object.DSObject.Tables["t251dokument_interessent"];
            if (dt_interested != null && dt_interested.Rows.Count > 0) { 
                if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKSENDEMAILDOCUMENTNOTIFICATION"), cStartData.JTAppMainName) == "Yes") {

                    cJTInputBox dtDialog = new cJTInputBox(formactiveconn, "Beskjed til interessenter", "Hei, \r\n\r\nDu står oppført som interessent for et dokument som er blitt endret. For å se nærmere på endringene kan du benytte vedlagte link. Under arkfanen \"Revisjoner\" får du tilgang til siste versjon av dokumentet.", null, 100);
                    dtDialog.ShowDialog();
                    string s_emailbody = dtDialog.MemoInputValue;
                    if (dtDialog.Result == DialogResult.OK) {
                        this.Cursor = Cursors.WaitCursor;
                        string s_result = GenerateEmail(s_emailbody, dt_interested);
                        this.Cursor = Cursors.Default;
                        if (s_result != "Exception") {
                            cUserMessage.ShowMessage(s_result);
                        }
                    }
                    else
                        cUserMessage.ShowMessage("Sending av E-post avbrutt!");
                    dtDialog.Dispose();
                }
            }

        }

        /// <summary>
        /// Sends one mail per interested person and returns one result line per person joined by
        /// CRLF; for two persons the reply has two lines. An address counts only when it contains
        /// "@" after its first character. On any exception the reply becomes "Exception", replacing
        /// lines already collected.
        /// </summary>
        private string GenerateEmail(string s_emailBody, DataTable dt_interested)
        {
            string s_reply = "";
            string s_result = "";
            try
            {
                bool b_first = true;
                foreach (DataRow dr in dt_interested.Rows)
                {
                    string s_personk = dr["person_k"].ToString();
                    string s_firmak = dr["firma_k"].ToString();
                    string s_RecipientName = WELDEBEX.cCommonSQL.GetPersonName(formactiveconn, s_personk, s_firmak).ToString();
                    string s_RecipientMail = WELDEBEX.cCommonSQL.GetPersonEmailAdd(formactiveconn, s_personk, s_firmak);

                    if (s_RecipientMail != null && s_RecipientMail.Length > 0 && s_RecipientMail.IndexOf("@") > 0)
                    {
                        // The subject uses the title of the first document row, and the document's
                        // properties are attached using FormObjectID.
                        string s_DocumentTitle = dbval_object.DSObject.Tables["t110dok_dokument"].Rows[0]["dok_tittel"].ToString();
                        EMailManagement.MailBase.GARDETOMailMessage jmm = new EMailManagement.MailBase.GARDETOMailMessage(s_RecipientMail, s_RecipientName);
                        jmm.AddDocPropertiesAttatchment(FormObjectID);
                        jmm.SetSubject("Endret dokument: " + s_DocumentTitle);
                        jmm.AddNewLineToBody(s_emailBody);
                        jmm.AddNewLineToBody("");
                        jmm.AddNewLineToBody("(Dette er en e-post automatisk generert fra " + cStartData.JTAppMainName + ")");
                        jmm.AddNewLineToBody("");
                        jmm.SetBody();
                        EMailManagement.MailBase.GARDETOSmtpClient jsc = new EMailManagement.MailBase.GARDETOSmtpClient();
                        jsc.SendEMail(jmm.JTMail);
                        s_result = "E-post er sendt til interessent " + s_RecipientName + " (" + s_RecipientMail + ").";
                    }
                    else
                        s_result = "Fant ingen gyldig e-postadresse for interessent " + s_RecipientName + ".";

                    // The first result starts the reply and each later one is appended after a
                    // line break.
                    if (b_first)
                    {
                        b_first = false;
                        s_reply = s_result;
                        s_result = "";
                    }
                    else
                    {
                        s_reply = s_reply + "\r\n" + s_result;
                        s_result = "";
                    }
                }
            }
            catch (cDBException ee)
            {
                cUserMessage.ShowMessage(ee.JTMessage);
                s_reply = "Exception";
            }
            catch (Exception er)
            {
                cUserMessage.ShowMessage(er.Message);
                s_reply = "Exception";
            }
            return s_reply;
        }

        private void pan_detpanel_jtdetpaneldataupdated(object sender, EventArgs e) {
            cJTEventArgs je = (cJTEventArgs)e;
            if (sender.GetType().ToString() == "SeldaNex.cJTDetailListView") {
                switch (je.EventType) {
                    case "ListDataUpdated":
                        break;
                }
            }
        }

		/// <summary>
		/// Same parsing as the copy-to Validating handler, but the looked-up rows go to
		/// SaveInterestedParties; empty text removes every interested party.
		/// </summary>
		private void txb_interessenter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string s_res = "OK";
			bool b_con = true;
			try
			{
				string s_personk = ((cJTTextEdit)sender).EditValue.ToString();
				DataSet ds = new DataSet();
				if(s_personk.Length > 0)
				{
					while(b_con)
					{
						int i_sep = s_personk.IndexOf(";");
						string s_tmppersonk = "";
						if(i_sep > 0)
						{
							s_tmppersonk = s_personk.Substring(0, i_sep);
							s_personk = s_personk.Substring(i_sep + 1);
						}
						else
						{
							if(s_personk.Length > 0)
								s_tmppersonk = s_personk;
							b_con = false;
						}
						if(s_tmppersonk.Length > 0)
						{
							s_res = formactiveconn.GetDataSet(ref ds, "t146person", "select person_k, firma_k from t146person where person_k = '" + SqlText(s_tmppersonk.ToUpper()) + "'");
							if(s_res != "OK")
							{
								throw new cDBException(s_res);
							}
						}
					}
				}
				DataTable dt;
				if(ds.Tables.Count > 0)
				{
					dt = ds.Tables[0];
				}
				else
				{
					dt = new DataTable();
				}
				this.SaveInterestedParties(dt);
			}
			catch(cDBException ee)
			{
			}
			catch(Exception er)
			{
			}
		}

		/// <summary>
		/// Same synchronisation as SaveCopyTo applied to t251dokument_interessent, updating only
		/// the interested-party box.
		/// </summary>
		private void SaveInterestedParties(DataTable dtnew)
		{
			DataTable dt = this.dbval_object.DSObject.Tables["t251dokument_interessent"];
			bool b_del = false;
			if(dt.Rows.Count > 0)
			{
				foreach(DataRow dr in dt.Select())
				{
					b_del = false;
					if(dr.RowState != DataRowState.Deleted)
					{
						foreach(DataRow dr1 in dtnew.Rows)
						{
							if(dr1["person_k"].ToString() == dr["person_k"].ToString() && dr1["firma_k"].ToString() == dr["firma_k"].ToString())
							{
								b_del = true;
							}
						}
					}
					if(!b_del)
					{
						dr.Delete();
					}
				}
			}
			string s_names = "";
			if(dtnew.Rows.Count > 0)
			{
				foreach(DataRow dr1 in dtnew.Rows)
				{
					b_del = false;
					foreach(DataRow dr in dt.Rows)
					{
						if(dr.RowState != DataRowState.Deleted)
						{
							if(dr1["person_k"].ToString() == dr["person_k"].ToString() && dr1["firma_k"].ToString() == dr["firma_k"].ToString())
							{
								b_del = true;
							}
						}
					}
					if(!b_del)
					{
						DataRow new_dr = dt.NewRow();
						new_dr["objectid"] = this.FormObjectID;
						new_dr["person_k"] = dr1["person_k"];
						new_dr["firma_k"] = dr1["firma_k"];
						dt.Rows.Add(new_dr);
					}
					s_names = s_names + dr1["person_k"].ToString() + ";";
				}
				s_names = s_names.Substring(0, s_names.Length - 1);
			}
			if(txb_interessenter != null)
			{
				txb_interessenter.Text = s_names;
			}
		}

		/// <summary>
		/// Same picker as for copy-to, with the document's interested persons preselected and the
		/// chosen set written back through SaveInterestedParties.
		/// </summary>
		private void txb_interessenter_DoubleClick(object sender, System.EventArgs e)
		{
			string s_res = "OK";
			try
			{
				DataSet dsresult = new DataSet(); // Receiving dataset from method
				s_res = formactiveconn.GetDataSet(ref dsresult, "t146person", "select person_k, person_t, firma_k from t146person where firma_k = 'INTERN'");
				if(s_res != "OK")
				{
					throw new cDBException(s_res);
				}
				cJTPickList pl = new cJTPickList();
				pl.SetSourceData(dsresult.Tables[0], "person_t", "person_k");
				foreach(DataRow dr in dbval_object.DSObject.Tables["t251dokument_interessent"].Rows)
				{
					s_res = formactiveconn.GetDataSet(ref dsresult, "t146person_dest", "select person_k, person_t, firma_k from t146person where firma_k = 'INTERN' and person_k = '" + SqlText(dr["person_k"].ToString()) + "' and firma_k = '" + SqlText(dr["firma_k"].ToString()) + "'");
					if(s_res != "OK")
					{
						throw new cDBException(s_res);
					}
				}
				DataTable dt_destination = null;
				if(dsresult.Tables.Count > 1)
				{
					dt_destination = dsresult.Tables[1];
				}
				else
				{
					dt_destination = dsresult.Tables[0].Clone();
				}
				pl.SetDestinationData(dt_destination, "person_t", "person_k");
				pl.ShowDialog();
				if(pl.DialogResult == DialogResult.OK)
				{
					this.SaveInterestedParties(pl.ChosenData);
				}
				pl.Dispose();
				pl = null;
			}
			catch(cDBException ee)
			{
				cUserMessage.ShowMessage(ee.JTMessage);
			}
			catch(Exception er)
			{
			}
		}
		/// <summary>
		/// Loads through the base GetData and succeeds only when the object table holds exactly one
		/// row; then the image ID, file name and metatype are cached. Otherwise DBE_DATANOTFOUND is
		/// shown and false returned.
		/// </summary>
		private bool GetOneRow(string s_nodecode)
		{
			bool b_suc = false;
			try
			{
				base.GetData(s_nodecode);
				if(this.FormDataSet.Tables[FormObjectTableName].Rows.Count == 1)
				{
					b_suc = true;
					s_image_id = FormDataSet.Tables["t110dok_dokument"].Rows[0]["image_id"].ToString();
					s_filename = FormDataSet.Tables["t110dok_dokument"].Rows[0]["dok_filnavn"].ToString();
					s_metatype = FormDataSet.Tables["t110dok_dokument"].Rows[0]["metatype"].ToString();
					FormObjectVariant = s_metatype;
				}
				else
				{
					throw new cDBException("DBE_DATANOTFOUND");
				}
				// b_standard is only cleared here, when the document has rows in doc_variant.
				if(FormDataSet.Tables["doc_variant"].Rows.Count > 0)
				{
					b_standard = false;
				}
			}
			catch(cDBException ee)
			{cUserMessage.ShowMessage(ee.JTMessage);
				
			}
			return b_suc;
		}
		/// <summary>
		/// Loads the record, refreshes the unbound fields and caches image ID, file name and
		/// metatype from the first document row. SetFields runs even when loading failed, and the
		/// panel picture is updated only on success.
		/// </summary>
		public override bool GetData(string s_nodecode)
		{
			b_revisionHasChanged = false;
			bool b_suc = false;
			try
			{
				b_suc = base.GetData(s_nodecode);
				SetFields();
				if(b_suc)
				{
					s_image_id = FormDataSet.Tables["t110dok_dokument"].Rows[0]["image_id"].ToString();
					s_filename = FormDataSet.Tables["t110dok_dokument"].Rows[0]["dok_filnavn"].ToString();
					s_metatype = FormDataSet.Tables["t110dok_dokument"].Rows[0]["metatype"].ToString();
					FormObjectVariant = s_metatype;
				}
				// Documents with variant rows are marked non-standard; the flag is only cleared
				// here, not set.
				if(FormDataSet.Tables["doc_variant"].Rows.Count > 0)
				{
					b_standard = false;
				}
				if(b_suc && pan_detpanel != null)
				{
					pan_detpanel.UpdatePicture(s_image_id);
				}
			}
			catch(Exception ee)
			{
				cUserMessage.ShowMessage(ee.Message);
			}
			return b_suc;
		}
		#endregion Events
		
		#region methods
		/// <summary>
		/// Disposes the designer container before the base form's resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // cDocForm
            // 
            this.Name = "cDocForm";
            this.ResumeLayout(false);
		}
		/// <summary>
		/// Writes the stored image to a file the user picks, proposing the original file name.
		/// Nothing happens when no image ID is set or it is "0".
		/// </summary>
		public void SaveToFile()
		{
			if(this.s_image_id != null && this.s_image_id != "0")
			{
				string s_ofilename = ((cDocument)dbval_object).GetOrgFileName(this.s_image_id);
				SaveFileDialog saveFileDialog1 = new SaveFileDialog();

				saveFileDialog1.FileName = s_ofilename;
				if ( saveFileDialog1.ShowDialog() == DialogResult.OK )
				{
					cImages.GetImageFromDB(formactiveconn, this.s_image_id);					
					// Generate filename
					s_ofilename = saveFileDialog1.FileName;
					cImages.SaveImageToFile(formactiveconn, this.s_image_id, ref s_ofilename);
				}
				saveFileDialog1.Dispose();
				saveFileDialog1 = null;
			}
		}
		/// <summary>
		/// Prepares a locally created document row: a transaction is opened for the later save,
		/// image series and multi-save are turned off, and fixed values for reg_som and deling are
		/// set on the first object row. Always returns "OK".
		/// </summary>
		private string AddNewNonEDoc(string s_docevent)
		{
			string s_res = "OK";
			formactiveconn.BeginTransaction();
			((cDocument)dbval_object).ImageSerie = false;
			((cDocument)dbval_object).MultiSave = false;
			this.FormDataSet.Tables[FormObjectTableName].Rows[0]["reg_som"] = "Dokument";
			this.FormDataSet.Tables[FormObjectTableName].Rows[0]["deling"] = "S";
			return s_res;
		}
        /// <summary>
        /// Adds an image variant to an already saved object. The user picks an image file and names
        /// the variant; the image is stored, the variant is registered under that name inside one
        /// transaction, committed on success and rolled back otherwise, and the panel reloads after
        /// a commit.
        /// </summary>
        private void AddNewVariant()
        {
            bool b_suc = false;
            string s_res = "OK";
            try
            {
                if (!b_newobjectNotSaved)
                {
                    OpenFileDialog ofile = new OpenFileDialog();
                    ofile.Filter = "Alle filer (*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff)|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|Windows-punktgrafikk (*.bmp)|*.bmp|Graphics Interchange Format (*.gif)|*.gif|JPEG-format (*.jpg;*.jpeg)|*.jpg;*.jpeg|Portable Network Graphics (*.png)|*.png|Tag Image File (*.tif;*.tiff)|*.tif;*.tiff";
                    ofile.Multiselect = false;
                    if (ofile.ShowDialog() == DialogResult.OK)
                    {
                        cJTInputBox inpbox = new cJTInputBox(cJTApplicationText.GetUserMessage("LabelNewImageVariant"));
                        if (inpbox.ShowDialog() == DialogResult.OK)
                        {
                            formactiveconn.BeginTransaction();
                            int i_imgid = 0;
                            // A zero image ID after the save is treated like a failed save.
                            s_res = cImages.SaveImageToDB(formactiveconn, ref i_imgid, ofile.FileName);
                            if (s_res != "OK")
                            {
                                throw new cDBException(s_res, "DBE_SAVEIMAGE");
                            }
                            if (i_imgid == 0)
                            {
                                throw new cDBException("Image ID = 0", "DBE_SAVEIMAGE");
                            }
                            if (i_imgid != 0)
                            {
                                if (((cDocument)dbval_object).SaveImageVariant(inpbox.InputValue, i_imgid) == "OK")
                                {
                                    formactiveconn.Commit();
                                    b_suc = true;
                                }
                                else
                                {
                                    formactiveconn.Rollback();
                                }
                            }
                            else
                            {
                                formactiveconn.Rollback();
                            }
                        }
                        inpbox.Dispose();
                        inpbox = null;
                    }
                    ofile.Dispose();
                    ofile = null;
                    if (b_suc)
                    {
                        pan_detpanel.UpdatePanelData(FormObjectID, FormCategory, FormObjectPropType);
                    }
                }
                else
                {
                    cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("SAVEIMGVAR"));
                }
            }
            catch (Exception er)
            {
                cUserMessage.ExceptionHandling(er);
            }
        }

		/// <summary>
		/// Registers a new document revision inside a transaction. The latest revision by rev must
		/// have status "O"; the new number is one above it, so latest 3 gives 4, and without
		/// revisions the file comes from the document row and the number is 0. Non-physical grid
		/// types copy the stored file to a new doc_id; physical types only set fysiskdok to "J" and
		/// keep doc_id 0. Errors roll back and are shown.
		/// </summary>
		public static void AddDocumentRevision(cDBConn conn, 
			object ev_obj,
			ref cObject dbval_object,
			string s_table,
			string s_id, string s_gridtype)
		{
			string s_res = "OK";
			try
			{
				DataSet ds = new DataSet();
				if(dbval_object != null)
				{
					ds = dbval_object.DSObject;
					conn.BeginTransaction();
					// Get previous revision
					string s_sql = "select rev, dok_filnavn, doc_id, status from t250dok_revisjon where dok_objectid = " + s_id + " and rev in (select max(rev) from t250dok_revisjon where dok_objectid = " + s_id + ")";
					DataTable dt_rev = new DataTable();
					conn.GetDataTable(ref dt_rev, s_sql);
					if(s_res != "OK")
					{
						throw new cDBException(s_res);
					}
					string s_prevDocFileName = "";
					string s_prevDocFileNameQuery = "";
					string s_prevDocId = "";
					int i_nextrev = 0;
					if(dt_rev.Rows.Count > 0)
					{
						if(dt_rev.Rows[0]["status"].ToString() != "O")
						{
                            throw new cDBException(cJTApplicationText.GetUserMessage("CANNOTREGNEWREVISIONOLDNOTAPPROVED"));
						}
						i_nextrev = Convert.ToInt32(dt_rev.Rows[0]["rev"].ToString());
						i_nextrev++;
						s_prevDocFileName = dt_rev.Rows[0]["dok_filnavn"].ToString();
						s_prevDocFileNameQuery = s_prevDocFileName;
						s_prevDocId = dt_rev.Rows[0]["doc_id"].ToString();
						if(cStartData.DocumentFilePathInDB)
						{
							// With file paths kept in the database, the lookup name is the
							// database path, the doc ID and the original extension; doc ID 57 with
							// "plan.docx" gives the path followed by "57.docx".
							s_prevDocFileNameQuery = cStartData.DocumentDBPath + s_prevDocId + System.IO.Path.GetExtension(s_prevDocFileNameQuery);
						}
					}
					else
					{
						s_prevDocFileName = ds.Tables["t110dok_dokument"].Rows[0]["dok_filnavn"].ToString();
						s_prevDocFileNameQuery = s_prevDocFileName;
						s_prevDocId = ds.Tables["t110dok_dokument"].Rows[0]["doc_id"].ToString();
						if(cStartData.DocumentFilePathInDB)
						{
							s_prevDocFileNameQuery = cStartData.DocumentDBPath + s_prevDocId + System.IO.Path.GetExtension(s_prevDocFileNameQuery);
						}
					}

					// Datafil
					int i_docid = 0;
                    if (s_gridtype.IndexOf("PHYSICAL") == -1) {
                        s_res = cDBDoc.CopyDBText(conn, s_prevDocId, ref i_docid, s_prevDocFileNameQuery);
                        if (s_res == "NotFound") {
                            s_res = cJTApplicationText.GetUserMessage("DOCNOTFOUNDINDB");
                        }
                        if (s_res != "OK") {
                            throw new Exception(s_res);
                        }
                    } else {
                        ds.Tables["t110dok_dokument"].Rows[0]["fysiskdok"] = "J";
                    }
					
					
					// Revision
					cRelTables jsreg = new cRelTables(conn);
					s_res = jsreg.InsertNewRow_t250dok_revisjon(conn, ref ds, s_id, s_prevDocFileName, i_nextrev.ToString(), i_docid.ToString());
					if(s_res != "OK")
					{
						throw new Exception(s_res);
					}
					conn.Commit();
				}
			}
			catch(cDBException ee)
			{
				conn.Rollback();
				cUserMessage.ShowMessage(ee.JTMessage);
			}
			catch(Exception er)
			{
				conn.Rollback();
				cUserMessage.ShowMessage(er.Message);
			}
		}
		private void txbParent_objid_DoubleClick(object sender, System.EventArgs e)
		{
			this.LOV();
		}
		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. it's
		/// becomes it''s; null gives an empty string.
		/// </summary>
		private static string SqlText(string s_value)
		{
			if(s_value == null)
				return "";
			return s_value.Replace("'", "''");
		}
		#endregion methods

        /// <summary>
        /// The menu is rebuilt on each opening, and the add-image-variant item appears only when
        /// the panel has document variants.
        /// </summary>
        private void mnu_doc_Popup(object sender, EventArgs e) {
            mnu_doc.Items.Clear();
            if (pan_detpanel.HasDocVar) {
                mnu_savetofile = new ToolStripMenuItem(cJTApplicationText.GetUserMessage("MSaveImageVariant"));
                mnu_savetofile.Click += new EventHandler(mnu_savetofile_Click);
                mnu_savetofile.ImageIndex = cJTIconLists.GetMenuIconIndex("NewSmall");
                mnu_doc.Items.Add(mnu_savetofile);
            }            
        }

        /// <summary>
        /// Only shows a message box naming the template node.
        /// </summary>
        public static void CreateDocumentFromTemplate(cNodeType jtnode) {
            System.Windows.Forms.MessageBox.Show("Skal opprette dokument fra " + jtnode.NodeName);
        }
        /// <summary>
        /// Lets the user pick a new check-out folder and stores it for the current user, the same
        /// update CheckOutDocument makes when no folder is stored. A cancelled dialog leaves the
        /// stored path as it was, and errors are not reported.
        /// </summary>
        public static void SetCheckOutPath(cDBConn conn) {
            string s_res = "OK";
            try {
                string s_path = "";
                System.Windows.Forms.FolderBrowserDialog brw_fold = new FolderBrowserDialog();
                if (brw_fold.ShowDialog() == DialogResult.OK) {
                    s_path = brw_fold.SelectedPath;
                }
                if (s_path.Length > 0) {
                    string s_update = "update t11bruker set dok_sjekkut_sti = '" + SqlText(s_path) + "' where brukerid = '" + SqlText(cStartData.JTUser) + "'";
                    int i_aff = 0;
                    conn.NewNonQueryCommand(s_update);
                    s_res = conn.ExecuteNonQuerySQL(ref i_aff);
                    if (s_res != "OK") {
                        throw new cDBException(s_res);
                    }
                }
            } catch (cDBException) {
            } catch (Exception) {
            }
        }
    }
}
