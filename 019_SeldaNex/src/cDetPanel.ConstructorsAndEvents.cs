/*
 * Builds a detail panel that edits or searches one object's data, and handles the events of the
 * fields, pictures and menus placed on it. The constructors record the connection, category,
 * variant and data object, create the control lists, and build the panel content from the category
 * and variant. The event handlers show tooltips and documents, pick images, open supplier details
 * and forward change notifications through jtdetpaneldataupdated. ValidateDetPanel runs every
 * field and grid validator and returns the last failure message. Built panels can be kept in a
 * static cache of at most ten, keyed by panel type; b_keep makes Dispose skip teardown while a
 * panel is cached.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.XtraScheduler.UI;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraNavBar;
using DevExpress.XtraWizard;
using System.Data.Common;
using NordeNia;
using JTUserMessage;
using SeldaNex;
using WELDEBEX;
using JTDBConn;

namespace SeldaNex
{
	public partial class cDetPanel : cJTPanelControl
	{
		/// <summary>
		/// Object id of the panel's record; "0" is the value used when no object is loaded, and the
		/// picture handlers test for it.
		/// </summary>
		private string s_panobjid = "0";
		/// <summary>
		/// Replaced by the data object's ConfigDB in both full constructors whenever a data object
		/// is given.
		/// </summary>
		private string s_isyeconf = "EBA";
		private string s_proptype = "U";
		private bool b_isygroup = true;

		public struct TabPageInfo
		{
			public string feltnavn;
			public string felttype;
			public string variant;
			public string kategori;
			public string brukerid;
			public bool b_readonly;
			public bool b_fetched;
		}

		/// <summary>
		/// Cache keys in insertion order, oldest first, used by AddDetPanelToCache to pick the
		/// panel to evict from ht_detforms.
		/// </summary>
		private static ArrayList al_forms = new ArrayList();
		public static Hashtable ht_detforms = new Hashtable();
		public static Hashtable ht_detpaneltypes = new Hashtable();

		private static int definedLengthTeknVerdiT270 = -1;
		private static int definedLengthTeknVerdiT137 = -1;
		private static int definedLengthTeknVerdiT234 = -1;



		#region Felt

		/// <summary>
		/// Refreshes the checked combo box from the panel data set, only when the box has a Tag and
		/// a data object is attached; errors go to the shared exception handler.
		/// </summary>
		internal void FillCheckedComboBoxEdit(ref cJTCheckedComboBoxEdit mru_active)
		{
			
			try
			{
				if (mru_active.Tag != null && pan_dataobject != null)
				{
					mru_active.UpdateData(pan_dataobject.DSObject);
				}
			}
			catch (Exception exc)
			{
				cUserMessage.ExceptionHandling(exc);
			}

		}
		#region MRU

		/// <summary>
		/// Fills the MRU editor when it gains focus; any exception, including a failed cast of
		/// sender, is ignored.
		/// </summary>
		private void txb_MRUfield_Enter(object sender, EventArgs e)
		{
			try
			{
				cJTMRUEdit mru_active = (cJTMRUEdit)sender;
				FillMRUEdit(ref mru_active);
			}
			catch 
			{

			}
		}
		#endregion MRU

		#region LookUp
		/// <summary>
		/// Fills the lookup editor on entry; exceptions are ignored in the same way as for MRU
		/// fields.
		/// </summary>
		private void cob_detfield_Enter(object sender, EventArgs e)
		{
			try
			{
				cJTLookUpEdit cJof_panel = (cJTLookUpEdit)sender;
				FillLookUpEdit(ref cJof_panel);
			}
			catch 
			{

			}
		}
		#endregion LookUp

		#region ListView
		/// <summary>
		/// Passes a list view update on to the panel's own subscribers, keeping the original sender
		/// and arguments.
		/// </summary>
		private void lis_view_jtdetaillistviewupdated(object sender, EventArgs e)
		{
			if (jtdetpaneldataupdated != null)
			{
				jtdetpaneldataupdated(sender, e);
			}

		}
		#endregion ListView
		#region Tab
		private void tac_dettab_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{    
		}
		#endregion Tab
		#region Picture
		/// <summary>
		/// Sets the thumbnail tooltip from the database only when an image id is set and not "0"
		/// and the generated text is non-empty; the tooltip is always attached to pic_thb,
		/// whichever control raised the event.
		/// </summary>
		private void pic_doc_Enter(object sender, EventArgs e)
		{
			string tooltipstr = "";
			if (s_image_id != null && s_image_id.Length > 0 && s_image_id !="0")
			{
				tooltipstr = WELDEBEX.cCommonSQL.LagToolTip(activeconn, s_image_id);
				if (tooltipstr != "")
				{
					tt_doc.ShowAlways = true;
					tt_doc.SetToolTip(pic_thb, tooltipstr);
				}
			}
		}
		#endregion Picture

		#endregion Felt

		#region Sjekkboks
		/// <summary>
		/// Forwards a check box change as a cJTEventArgs carrying the event name, the sender, its
		/// type name and the control name.
		/// </summary>
		private void chb_detfield_CheckStateChanged(object sender, EventArgs e)
		{
			if (jtdetpaneldataupdated != null)
			{
				jtdetpaneldataupdated(sender, new cJTEventArgs("CheckStateChanged", sender, sender.GetType().ToString(), ((Control)sender).Name));
			}
		}

		#endregion Sjekkboks

        #region StatusKontoIn

        /// <summary>
        /// Gives the editor a context menu with one "ShowDetails" item; the click handler does not
        /// read the item's Tag, so any item click runs the same action.
        /// </summary>
        private void AddPopUpMenu(BaseEdit ctl)
        {
            System.Windows.Forms.ContextMenuStrip cons_men = new System.Windows.Forms.ContextMenuStrip();

            ctl.ContextMenuStrip = cons_men;
            
            System.Windows.Forms.ToolStripMenuItem cons_but;

            cons_but = new ToolStripMenuItem(cJTApplicationText.GetUserMessage("MSearch_ShowDetails"));
            cons_but.Tag = "ShowDetails";
            cons_men.Items.Add(cons_but);

            cons_men.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(stat_con_men_ItemClicked);
        }

        /// <summary>
        /// Acts only for the control named LEV_K with a non-empty value: the supplier's objectid is
        /// read, and if found and not "NOTVALID", a "Get" event is raised for a node of type and
        /// category LEV. Database errors are ignored.
        /// </summary>
        private void stat_con_men_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            if (((ContextMenuStrip)sender).SourceControl != null && ((Control)(BaseEdit)((ContextMenuStrip)sender).SourceControl).Name == "LEV_K")
            {
                if (((BaseEdit)((ContextMenuStrip)sender).SourceControl).EditValue != null && ((BaseEdit)((ContextMenuStrip)sender).SourceControl).EditValue.ToString().Length > 0)
                {
                    try
                    {
                        string s_object = "";
                        // Single quotes in the value are doubled so the value stays inside the SQL
                        // string literal.
                        this.activeconn.GetText("select objectid from t33leverandor where lev_k = '" + ((BaseEdit)((ContextMenuStrip)sender).SourceControl).EditValue.ToString().Replace("'", "''") + "'", ref s_object);

                        if (s_object.Length > 0 && s_object != "NOTVALID")
                        {
                            cJTEvent cJTEvent =new cJTEvent();
                            
                            WELDEBEX.cNodeType node = new cNodeType();
                            node.NodeCode = s_object;
                            node.NodeType = "LEV";
                            node.ObjectCategory = "LEV";
                            ArrayList arrl = new ArrayList();					
                            arrl.Add(node);
							
                            cJTEvent.PerformEvent("Get",arrl);
                        }
                    }
                    catch 
                    {
					
                    }
                }
            }
        }
        #endregion StatusKontoIn
        #region Picture
		/// <summary>
		/// Double-click on a picture control: DOC_TYPE opens the panel object's document, IMAGE_ID
		/// shows the image or lets the user pick one. Database errors show their JTMessage, other
		/// errors their Message.
		/// </summary>
		private void pic_doc_DoubleClick(object sender, EventArgs e)
		{
			string s_err = "OK";
			try
			{
				PictureBox cJof_panel = (PictureBox)sender;
				if (cJof_panel.Name == "DOC_TYPE")
				{
					cShowDocument.ShowDocObject(JTDBConn.cActiveConn.ActiveConn, s_panobjid);
				}
				else if (cJof_panel.Name == "IMAGE_ID")
				{
					string s_imgstr = "0";
					// For category "I" the panel object is itself the image document, so its own
					// id is shown.
					if (s_pancategory == "I")
					{
						s_imgstr = s_panobjid;
					}
					else
					{
						// Otherwise the document objectid is looked up by image id; if s_image_id
						// is empty or "0", i_image_id stays 0 and s_imgstr becomes "0", which
						// leads to the picker branch below.
						s_imgstr = "";
						int i_image_id = 0;
						if (s_image_id != null && s_image_id.Length > 0 && s_image_id !="0")
						{
							s_err = activeconn.GetInteger("select objectid from t110dok_dokument where image_id = " + s_image_id, ref i_image_id);
							if (s_err != "OK")
							{
								throw new cDBException(s_err);
							}
						}
						s_imgstr = i_image_id.ToString();
					}
					if (s_imgstr != null && s_imgstr.Length > 0 && s_imgstr !="0")
					{
						if (cStartData.ShowWindowsPictureViewer && (s_panvariant != "BILDESERIE")) // image_id variant JT72 er bildeserie skal vise serien selv, ingen action 
						{
                            // The Windows viewer is given s_image_id, not the looked-up document
                            // id held in s_imgstr.
                            if (s_image_id != null && s_image_id.Length > 0)
                            {
                                cShowDocument.ShowImage(activeconn, Convert.ToInt32(s_image_id));
                            }
						}
						else
						{
							cShowPicture picForm = null;
							picForm = new cShowPicture(activeconn, s_imgstr);
                            if (picForm != null)
                            {
                            	picForm.ShowDialog();
                            }
                            picForm.Dispose();
                            picForm = null;	

						}
					}
					else
					{
						// No image yet: the user picks from the JTMediaS list, and only a choice
						// of exactly one object is applied.
						ArrayList al_objects = cWinFunctions.ShowLOV(JTDBConn.cActiveConn.ActiveConn, "", "JTMediaS");
						if (al_objects != null && al_objects.Count == 1)
						{
							cNodeType node = (cNodeType)al_objects[0];
							if (node != null)
							{
								int i_image_id = 0;
								s_err = JTDBConn.cActiveConn.ActiveConn.GetInteger("select image_id from t110dok_dokument where objectid = " + node.NodeCode, ref i_image_id);
								if (s_err != "OK")
								{
									throw new cDBException(s_err);
								}
								if (DBValObject != null && DBValObject.DSObject != null && DBValObject.ObjectTableName != null)
								{
									// The chosen image id is written into the first row of the
									// object table and committed with EndEdit before the local id
									// and the picture are refreshed.
									DBValObject.DSObject.Tables[DBValObject.ObjectTableName].Rows[0]["image_id"] = i_image_id;
									DBValObject.DSObject.Tables[DBValObject.ObjectTableName].Rows[0].EndEdit();
									s_image_id = i_image_id.ToString();
									UpdatePicture();

								}
							}
						}

					}
				}

				else if (cJof_panel.Name == "SIGNEDDOC")
				{

				}

			}
			catch (cDBException exc)
			{
				cUserMessage.ShowMessage(exc.JTMessage);
			}
			catch (Exception exc)
			{
				cUserMessage.ShowMessage(exc.Message);
			}
		}

		/// <summary>
		/// Detaches the double-click handler from pic_thb; a new delegate for the same instance
		/// method compares equal, so the earlier subscription is removed.
		/// </summary>
		public void RemoveImageDoubleClickHandler_txb_detfield(cJTCodeTextEdit txb_detfield)
		{
			if (pic_thb != null)
			{
				pic_thb.DoubleClick -= new EventHandler(pic_doc_DoubleClick);
			}
		}
		#endregion Picture
        #region Looks


		/// <summary>
		/// Caches this panel under s_pantype if that type is not cached yet and returns whether it
		/// was added. With ten entries cached, adding an eleventh evicts the oldest key in
		/// al_forms, so the cache never holds more than ten. The cached panel gets b_keep so
		/// Dispose leaves it intact.
		/// </summary>
		public bool AddDetPanelToCache()
		{
			bool b_added = false;
			if (!ht_detforms.ContainsKey(s_pantype))
			{
				if (ht_detforms.Count > 9)
				{
					cDetPanel cdp = (cDetPanel)ht_detforms[al_forms[0]];
					
					ht_detforms.Remove(al_forms[0]);
					al_forms.RemoveAt(0);
					if (cdp != null)
					{
						// Clearing b_keep lets the evicted panel's Dispose actually release its
						// controls.
						cdp.b_keep = false;
						// A panel still shown on an open form is left to that form, which caches
						// it again or disposes it when it closes.
						if (cdp.Parent == null)
							cdp.Dispose();
					}
				}
				ht_detforms.Add(s_pantype, this);
				b_keep = true;
				al_forms.Add(s_pantype);
				b_added = true;
			}
			return b_added;
		}


		/// <summary>
		/// Reassigns each label's PromptText to itself so whatever its setter does runs again.
		/// </summary>
		public void RefreshLabels()
		{
			for (int i = 0; i < a_labels.Count; i ++)
			{
				((cJTLabel)a_labels[i]).PromptText = ((cJTLabel)a_labels[i]).PromptText;
			}
		}

		/// <summary>
		/// Validates as for a new object with no object id, so detail grids are not reloaded.
		/// </summary>
		public string ValidateDetPanel() 
		{
			return ValidateDetPanel("New", null);
		}
		/// <summary>
		/// Runs every validator even after a failure, so all fields are checked and lookup defaults
		/// are applied, and returns the last non-OK message. For example, a text edit returning "A"
		/// and a date edit returning "B" yields "B". In Search mode nothing is validated and "OK"
		/// is returned.
		/// </summary>
		public string ValidateDetPanel(string s_event, string s_objid)
		{
			string s_tmpany = "OK"; // Innholder siste feilmelding
			string s_any = "OK"; // Hvis en eller flere valideringer som returnerer annen OK, okuperer s_any den
			if (s_formmode !="Search")
			{
				for (int i_txb = 0; i_txb < a_txb_tags.Count; i_txb++)
				{
					s_tmpany = ((cJTTextEdit)a_txb_tags[i_txb]).Validate(activeconn, s_event, s_panobjid);
					if (s_tmpany != "OK")
					{
						s_any = s_tmpany;
					}
				}

                for (int i_txb = 0; i_txb < a_memoedits.Count; i_txb++)
                {
                    s_tmpany = ((cJTMemoEdit)a_memoedits[i_txb]).Validate();
                    if (s_tmpany != "OK")
                    {
                        s_any = s_tmpany;
                    }
                }

				for (int i_txb = 0; i_txb < a_buttonedits.Count; i_txb++)
				{
					s_tmpany = ((cJTButtonEdit)a_buttonedits[i_txb]).Validate();
					if (s_tmpany != "OK")
					{
						s_any = s_tmpany;
					}
				}


				for (int i_txb = 0; i_txb < a_dateedits.Count; i_txb++)
				{
					s_tmpany = ((cJTDateEdit)a_dateedits[i_txb]).Validate();
					if (s_tmpany != "OK")
					{
						s_any = s_tmpany;
					}
				}
				for (int i_txb = 0; i_txb < a_lookupedits.Count; i_txb++)
				{
					s_tmpany = ((cJTLookUpEdit)a_lookupedits[i_txb]).Validate();
					// After validation, an empty lookup with a non-empty default value in its
					// cControl tag gets that default.
					if (((cJTLookUpEdit)a_lookupedits[i_txb]).Tag != null)
					{
						if (((cJTLookUpEdit)a_lookupedits[i_txb]).EditValue == null || ((cJTLookUpEdit)a_lookupedits[i_txb]).EditValue.ToString().Length == 0)
						{
							if (((cControl)((cJTLookUpEdit)a_lookupedits[i_txb]).Tag).DefaultValue != null && ((cControl)((cJTLookUpEdit)a_lookupedits[i_txb]).Tag).DefaultValue.Length > 0)
							{
								((cJTLookUpEdit)a_lookupedits[i_txb]).EditValue = ((cControl)((cJTLookUpEdit)a_lookupedits[i_txb]).Tag).DefaultValue;
							}
						}
					}
					if (s_tmpany != "OK")
					{
						s_any = s_tmpany;
					}
				}
				for (int i_txb = 0; i_txb < a_checkedcomboboxes.Count; i_txb++)
				{
					s_tmpany = ((cJTCheckedComboBoxEdit)a_checkedcomboboxes[i_txb]).Validate();
					if (s_tmpany != "OK")
					{
						s_any = s_tmpany;
					}
				}
				for (int i_txb = 0; i_txb < a_mruedits.Count; i_txb++)
				{
					s_tmpany = ((cJTMRUEdit)a_mruedits[i_txb]).Validate();
					if (s_tmpany != "OK")
					{
						s_any = s_tmpany;
					}
				}
				for (int i_txb = 0; i_txb < a_specialcomboboxes.Count; i_txb++)
				{
					s_tmpany = ((cJTPopupContainerEdit)a_specialcomboboxes[i_txb]).Validate();
					if (s_tmpany != "OK")
					{
						s_any = s_tmpany;
					}
				}
				for (int i_grd = 0; i_grd < a_detgrids.Count; i_grd++)
				{
					s_tmpany = "OK";
					((cJTDetailGridControl)a_detgrids[i_grd]).PostDataChanges();
					if (s_objid != null)
					{
						((cJTDetailGridControl)a_detgrids[i_grd]).UpdateData(s_objid);
					}

					s_tmpany = ((cJTDetailGridControl)a_detgrids[i_grd]).Validate(s_event);
					if (s_tmpany != "OK")
					{
						s_any = s_tmpany;
						// Setting the index to the count ends the loop, so grids after the first
						// failing one are not validated.
						i_grd = a_detgrids.Count;
					}
				}
			}
			return s_any;
		}

        #endregion Looks


		/// <summary>
		/// Stretches controls whose names start with "DYNAMIC_" (longer than the prefix alone) to
		/// the panel width. In the main control, a control with Left 10 on a 600 wide panel gets
		/// 600 - 20 - 20 = 560. In the detail control, one with Left over 20 keeps only a right
		/// margin: Left 100 gives 600 - 100 - 20 = 480.
		/// </summary>
		private void cDetPanel_SizeChanged(object sender, System.EventArgs e)
		{
			// Fikse størrelse på panel i tabpage
			foreach (Control ctl in Controls)
			{
				if (ctl.Name == "MainControl")
				{
					foreach (Control ctl2 in ctl.Controls)
					{
						if (ctl2.Name.Length > 8 && ctl2.Name.Substring(0,8) == "DYNAMIC_")
						{
							ctl2.Width = Width - ctl2.Left*2 - 20;
						}
					}
				}
				else if (ctl.Name == "DetailControl")
				{
					foreach (Control ctl2 in ctl.Controls)
					{
						if (ctl2.Name.Length > 8 && ctl2.Name.Substring(0,8) == "DYNAMIC_")
						{
							if (ctl2.Left > 20)
							{
								ctl2.Width = Width - ctl2.Left - 20;
							}
							else
							{
								ctl2.Width = Width - ctl2.Left*2 - 20;
							}
						}
					}
				}
				else if (ctl.Name == "TabControl")
				{
					foreach (cJTXtraTabPage tp in ((cJTXtraTabControl)ctl).TabPages)
					{
						AdjustTagPageContents(ctl, tp);
					}
				}
			}
		}


		/// <summary>
		/// Resizes the dynamic controls inside each tab page's pan_dettab. Height is stretched only
		/// when that container holds a single control, filling down to 50 pixels above the panel
		/// bottom, measured from the tab control top and the control's own top.
		/// </summary>
		private void AdjustTagPageContents(Control ctl, cJTXtraTabPage tab)
		{
			foreach (Control ctl2 in tab.Controls)
			{
				if (ctl2.Name == "pan_dettab")
				{
					foreach (Control ctl3 in ctl2.Controls)
					{
						if (ctl3.Name.Length > 8 && ctl3.Name.Substring(0,8) == "DYNAMIC_")
						{
							ctl3.Width = Width - ctl3.Left - 30;
							if (ctl2.Controls.Count == 1)
							{
								ctl3.Height = Height - ctl.Top - ctl3.Top - 50;
							}
						}
						else if (ctl3.Name.Length > 14 && ctl3.Name.Substring(0,14) == "DYNAMICHEIGHT_")
						{
							ctl3.Width = Width - ctl3.Left*2 - 20;
							if (ctl2.Controls.Count == 1)
							{
								ctl3.Height = Height - ctl.Top - ctl3.Top - 50;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Does nothing while b_keep is set, so a cached panel survives a Dispose call from its
		/// form. Otherwise grids, list grids, rich edit and button edit fields lose their handlers
		/// and are disposed, and the tab control, connection and data object are released before
		/// the base dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!b_keep)
			{
				ReleaseSubForms();

				if (a_detgrids != null && a_detgrids.Count > 0)
				{
					// Iterates backwards because each grid is removed from the list inside the
					// loop.
					for (int i_a = a_detgrids.Count-1; i_a >=0; i_a--)
					{
						if (a_detgrids[i_a] != null)
						{
							cJTDetailGridControl jtd = (cJTDetailGridControl)a_detgrids[i_a];
							a_detgrids.Remove(jtd);
							jtd.jtgridrowchanged -= new EventHandler(dgr_detail_jtgridrowchanged);
							if (jtd.Parent != null)
							{
								// Clears the whole parent container, taking the grid's sibling
								// controls off it as well.
								jtd.Parent.Controls.Clear();
							}
							jtd.Dispose();
						}
					}
					a_detgrids.Clear();
					a_detgrids = null;
				}
				if (a_listgrids != null && a_listgrids.Count > 0)
				{
					for (int i_a = a_listgrids.Count-1; i_a >=0; i_a--)
					{
						if (a_listgrids[i_a] != null)
						{
							cJTDetailListGrid jtd = (cJTDetailListGrid)a_listgrids[i_a];
							a_listgrids.Remove(jtd);
							jtd.jtdetaillistviewupdated -= new EventHandler(lis_view_jtdetaillistviewupdated);
							if (jtd.Parent != null)
							{
								jtd.Parent.Controls.Clear();
							}
							jtd.Dispose();
						}
					}
					a_listgrids.Clear();
					a_listgrids = null;
				}
				if (a_rtfeditribbonfields.Count > 0)
				{
					for (int i_a = 0; i_a < a_rtfeditribbonfields.Count; i_a++)
					{
						if (a_rtfeditribbonfields[i_a] != null)
						{
							((cJTRichEditControlRibbon)a_rtfeditribbonfields[i_a]).jtshowrtfeditor -= new EventHandler(cDetPanel_jtshowrtfeditor);
							((cJTRichEditControlRibbon)a_rtfeditribbonfields[i_a]).Dispose();
							a_rtfeditribbonfields[i_a] = null;
						}
					}
					a_rtfeditribbonfields.Clear();
				}

				if (a_buttonedits.Count > 0)
				{
					for (int i_a = 0; i_a < a_buttonedits.Count; i_a++)
					{
						if (a_buttonedits[i_a] != null)
						{
							((cJTCodeTextEdit)a_buttonedits[i_a]).jtbuttoneditclick -= new EventHandler(txb_detfield_jtbuttoneditclick);
							((cJTCodeTextEdit)a_buttonedits[i_a]).Dispose();
							a_buttonedits[i_a] = null;
						}
					}
					a_buttonedits.Clear();
				}
				if (tac_dettab != null)
				{
					tac_dettab.SelectedPageChanged -= new DevExpress.XtraTab.TabPageChangedEventHandler(tac_dettab_SelectedPageChanged);
					tac_dettab.Dispose();
					tac_dettab = null;
				}

				activeconn = null;
				
				pan_dataobject = null;
				base.Dispose( disposing );
			}
		} 
        #region Constructor

		/// <summary>
		/// Same as the full constructor with no master grid binding or master grid category.
		/// </summary>
		public cDetPanel(cDBConn conn, string s_formctltype, bool b_readonly, string sformmode, string scategory, string slevel, string svariant, string stablename, ref cObject dbval_object, bool b_extra, string snodecode, string simage_id, string s_prop)
			: this (conn, s_formctltype, b_readonly, sformmode, scategory, slevel, svariant, stablename, ref dbval_object, b_extra, snodecode, simage_id, s_prop, null, null)
		{
		}

        /// <summary>
        /// Uses "SeldaNex.cDetailDataViews" as the form control type and passes on the master grid
        /// binding.
        /// </summary>
        public cDetPanel(cDBConn conn, bool b_readonly, string sformmode, string scategory, string slevel, string svariant, string stablename, ref cObject dbval_object, bool b_extra, string snodecode, string simage_id, string s_prop, BindingSource bindingMaster, string s_masterGridCat)
            : this(conn, "SeldaNex.cDetailDataViews", b_readonly, sformmode, scategory, slevel, svariant, stablename, ref dbval_object, b_extra, snodecode, simage_id, s_prop, bindingMaster, s_masterGridCat)
        {

        }
        /// <summary>
        /// Main constructor: stores all settings, decides between data-bound and search mode,
        /// creates the control lists, builds the content for the category and variant, then applies
        /// the form mode. Any exception goes to the shared handler, leaving the panel partly built.
        /// </summary>
        public cDetPanel(cDBConn conn, string s_formctltype, bool b_readonly, string sformmode, string s_incategory, string slevel, string svariant, string stablename, ref cObject dbval_object, bool b_extra, string snodecode, string simage_id, string s_prop, BindingSource bindingMaster, string s_masterGridCat)
		{
			#region
            try
            {
                if (dbval_object != null)
                {
                    this.s_isyeconf = dbval_object.ConfigDB;
                }

                string s_category = s_incategory;
                // "RCMJP" is built and stored as category "RCM".
                if (s_incategory == "RCMJP")
                {
                    s_category = "RCM";
                }
				activeconn = conn;
				b_panelreadonly = b_readonly;
				s_formcontroltype = s_formctltype;
				s_pancategory = s_category;
				s_panvariant = svariant;
                s_panobjid = snodecode;
				s_image_id = simage_id;
				s_formmode = sformmode;
				s_panlevel = slevel;
				s_objproptype = s_prop;
                s_mastergridcategory = s_masterGridCat;
                this.mastergridbinding = bindingMaster;


				s_tablename = stablename;
				if (dbval_object != null)
				{
					ds_object = dbval_object.DSObject;
				}
				else
				{
					ds_object = null;
				}

				pan_dataobject = dbval_object;

				b_extratabs = b_extra;
				b_doc_var = false;

				// default-verdier

				BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
				AutoScroll = true;


				// Ikke opprett elementer hvis extra-tabs
				if (b_extra || svariant.IndexOf("SEARCH") > -1) // Ønsker ikke tomme felter og data-stuktur for søkepanel
				{
					// Extra-tab panels and variants containing "SEARCH" are not data-bound and are
					// marked as search forms, so no empty fields or data structure are created.
					b_databind = false;
					b_searchform = true;
				}
				else
				{
					b_databind = true;
				}

				// The control lists are created before the content is built and before
				// ChangeFormMode runs.
				CreateArrayLists();
                CreateDetPanelContent(s_category, svariant, null);

                ChangeFormMode(s_formmode);

					
				tt_doc = new ToolTip();
			}
			catch (Exception exc)
			{
				cUserMessage.ExceptionHandling(exc);
			}

			#endregion
		}

		/// <summary>
		/// Builds a panel for a given tab name with fixed defaults: object "0", image "0", mode
		/// "New", level "1", always data-bound. ChangeFormMode is not called here.
		/// </summary>
		public cDetPanel(cDBConn conn, string s_formctltype, cObject dbval_object, string scategory, string svariant, string s_tabname, string stablename)
		{
			#region
            try
            {
                if (dbval_object != null)
                {
                    this.s_isyeconf = dbval_object.ConfigDB;
                }

				activeconn = conn;
				s_formcontroltype = s_formctltype;
				s_pancategory = scategory;
				s_panvariant = svariant;
				s_panobjid = "0";
				s_image_id = "0";
				s_formmode = "New";
				s_panlevel = "1";
				s_objproptype = "";
				s_tablename = stablename;

				if (dbval_object != null)
				{
					ds_object = dbval_object.DSObject;
				}
				else
				{
					ds_object = null;
				}
				pan_dataobject = dbval_object;

				b_extratabs = false;
				b_doc_var = false;

				// default-verdier
				BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
					
				AutoScroll = true;


				b_databind = true;
				CreateArrayLists();
				CreateDetPanelContent(scategory, svariant, s_tabname);
				tt_doc = new ToolTip();
			}
			catch (Exception exc)
			{
				cUserMessage.ExceptionHandling(exc);
			}
			#endregion
		}
		#endregion Constructor
		#region UsedWith
		/// <summary>
		/// Creates only the connection and the control lists; no content is built and no tooltip is
		/// created.
		/// </summary>
		public cDetPanel(cDBConn conn)
		{
			activeconn = conn;
			CreateArrayLists();
		}
		#endregion UsedWith
	}
}
