/*
 * Runs a detail form for one object record. It hooks handlers onto the controls its detail panel
 * builds, and it shows or hides fields by the record's category and level. It keeps property rows
 * in step with the chosen type, and its own save pushes quality and size values into
 * job-specification rows inside one transaction. The constructor picks new, get or search mode
 * from the event string, loads the data, then calls SetDetPanel, which wires handlers and ends
 * with AdjustSpecialFields; GetData repeats that adjustment after every reload. The static members
 * build defect and work-order e-mails from notification rules and recurse through related objects
 * for automatic mail, sharing only the connection passed in.
 */
using System;
using System.Data;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using DevExpress;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using JTDBConn;
using WELDEBEX;
using NordeNia;
using JTUserMessage;
using JTCharts;
using JTReports;
using JTImageRes;
using WOMod=WorkOrderModule;
using EMailManagement.MailBase;
using EMailManagement.DefectMail;
using EMailManagement.WorkOrderMail;
using CommonLibraries.DatabaseManager;
using DevExpress.XtraTreeList;
namespace SeldaNex
{
	/// <summary>
	/// Answers the property-form interface with fixed values and inherits loading, panel building
	/// and saving from cForm. The control fields below are found by name in SetDetPanel and stay
	/// null when the panel has no such control, so every handler that uses them must tolerate null.
	/// </summary>
	public class cObjectForm : cForm, IISYPropertyForm
	{
		/// <summary>
		/// Returned unchanged by Category(); nothing in this class assigns it after initialisation.
		/// </summary>
		private string cat="";
		/// <summary>
		/// Bound to the lookup named TASKPROC_CODE or UTSTYR_K; its value chooses the property
		/// type, and a change can delete and rebuild the t137uts_tekn property rows.
		/// </summary>
		private cJTLookUpEdit txb_proptype;
		/// <summary>
		/// Lookup for OBJGRP_CODE; changing it clears the group type and filters the choices
		/// offered in txb_objgrptype.
		/// </summary>
		private cJTLookUpEdit txb_objgrpcode;
		/// <summary>
		/// Lookup for OBJGRP_TYPE, whose list is reloaded by UpdateObjGrpTypeList from the current
		/// group code.
		/// </summary>
		private cJTLookUpEdit txb_objgrptype;
	    /// <summary>
	    /// Created only when the panel has a tab named TAB_MAP; while it is null, NavigateMap does
	    /// nothing.
	    /// </summary>
	    private WebBrowser mapbrowser;
	 
   		/// <summary>
   		/// Set by the first Paint of the property-type lookup. The change handler ignores
   		/// everything until then, so values assigned while the form is filled before it is drawn
   		/// never trigger the delete-and-rebuild of property rows.
   		/// </summary>
   		private bool b_equiptypepainted = false;
		/// <summary>
		/// True when the panel has an STD_VEDL check box; Save opens the standard-maintenance
		/// dialog only when this is set.
		/// </summary>
		private bool b_stdmain_exists = false;
		
        /// <summary>
        /// Lets the base build the panel, then, only on success, adds it to the form and attaches
        /// handlers by matching control names in upper case. AdjustSpecialFields runs whether or
        /// not the base succeeded, and the base result is returned unchanged.
        /// </summary>
        protected override bool SetDetPanel() 
		{
			bool b_ok = base.SetDetPanel();
			if (b_ok) 
			{
				// Panel data updates are re-raised as global events through
				// pan_detpanel_jtdetpaneldataupdated.
				pan_detpanel.jtdetpaneldataupdated +=new EventHandler(pan_detpanel_jtdetpaneldataupdated);
				this.Controls.Add(pan_detpanel);
				if (pan_detpanel.THB != null) 
				{
					// Right-clicking the picture area offers a single item that links a stored
					// image to the record through mnu_image_Click.
					ContextMenu cm = new ContextMenu(); 		
					MenuItem mi = new MenuItem();					
					mi.Text = cJTApplicationText.GetUserMessage("CONNIMAGE");
					mi.Click +=new EventHandler(mnu_image_Click);
					mi.Index = 0;
					cm.MenuItems.Add(0, mi);					
					pan_detpanel.THB.ContextMenu = cm;
				}
				// Names are upper-cased before comparison, so "taskproc_code" and "TASKPROC_CODE"
				// both match. If several controls share a matching name, the last one in the list
				// is the one kept in the field.
				for (int i = 0; i < pan_detpanel.LookupEdits.Count; i++) 
				{
					// Both column names feed the same property-type field and handlers, so a panel
					// is expected to carry only one of them.
					if (((Control)pan_detpanel.LookupEdits[i]).Name.ToUpper() == "TASKPROC_CODE" || ((Control)pan_detpanel.LookupEdits[i]).Name.ToUpper() == "UTSTYR_K") 
					{
						txb_proptype = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];	
						// The paint hook arms b_equiptypepainted; see txb_proptype_jtcombochanged.
						txb_proptype.Paint +=new PaintEventHandler(txb_proptype_Paint);
						txb_proptype.jtcombochanged +=new EventHandler(txb_proptype_jtcombochanged);				
					} 

					else if (((Control)pan_detpanel.LookupEdits[i]).Name.ToUpper() == "OBJGRP_CODE") 
					{
						txb_objgrpcode = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];
						txb_objgrpcode.jtcombochanged +=new EventHandler(txb_objgrpcode_jtcombochanged);			
					}
					else if (((Control)pan_detpanel.LookupEdits[i]).Name.ToUpper() == "OBJGRP_TYPE") 
					{
						txb_objgrptype = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];
						txb_objgrptype.jtcombochanged +=new EventHandler(txb_objgrptype_jtcombochanged);			
					}
				} 
				// Only the presence of STD_VEDL matters to Save; the CheckedChanged handler itself
				// keeps no state.
				for (int i = 0; i < pan_detpanel.CheckEdits.Count; i++) 
				{
					if (((Control)pan_detpanel.CheckEdits[i]).Name.ToUpper() == "STD_VEDL") 
					{
						((cJTCheckEdit)pan_detpanel.CheckEdits[i]).CheckedChanged +=new EventHandler(cb_std_maint_CheckedChanged);
						b_stdmain_exists = true;
					}
				} 
				// Every list grid gets both handlers: det_jttoolbarclicked runs the toolbar
				// actions, and the after-event handler reloads a child list once a node has been
				// added.
				for (int i = 0; i < pan_detpanel.ListGrids.Count; i++) 
				{
					((cJTDetailGridControl)pan_detpanel.ListGrids[i]).jttoolbarclicked +=new EventHandler(det_jttoolbarclicked);				
					((cJTDetailGridControl)pan_detpanel.ListGrids[i]).jtaftertoolbarevent +=new EventHandler(cObjectForm_jtaftertoolbarevent);
				} 
				// Only the first tab named TAB_MAP gets a browser; the loop breaks after it.
				if (pan_detpanel.PanTabControl != null) 
				{
					var tabControl = (cJTXtraTabControl)pan_detpanel.PanTabControl;
					for (int i = 0; i < tabControl.TabPages.Count; i++) 
					{
						var activeTab = (cJTXtraTabPage)tabControl.TabPages[i];
						if (((Control)activeTab).Name.ToUpper() == "TAB_MAP") 
						{
							// ScriptErrorsSuppressed keeps script error dialogs of the loaded page
							// from interrupting the user.
							mapbrowser = new WebBrowser();
							mapbrowser.ScriptErrorsSuppressed = true;
							mapbrowser.Dock = DockStyle.Fill;						 
							// When the tab already holds a panel, the browser is docked inside
							// that first child so that it fills the panel instead of sitting
							// beside it.
							if (((Control)activeTab).Controls.Count > 0) 
							{
							    ((cJTPanelControl)((Control)activeTab).Controls[0]).Controls.Add(mapbrowser);
							} else 
							{
							    ((Control)activeTab).Controls.Add(mapbrowser);
							}
							// Start page only; AdjustSpecialFields replaces it when the record has
							// a url or web_map_link value.
							NavigateMap("http://www.mapportal.example");
							break;
						}
					}
				}
			}
			// Runs even when the base failed to build the panel; AdjustSpecialFields checks
			// pan_detpanel itself and swallows any error.
			AdjustSpecialFields();
			return b_ok ;
		}	
        private void NavigateMap(string s_newurl) 
		{
			if (mapbrowser != null && s_newurl != null && s_newurl.Length > 0) 
			{
				if (s_newurl.StartsWith("www")) 
				{
				    mapbrowser.Url = new System.Uri("http://" + s_newurl);
				} else if (s_newurl.StartsWith("http")) 
				{
				    mapbrowser.Url = new System.Uri(s_newurl);
				} else if (s_newurl.StartsWith("<")) 
				{
				    mapbrowser.DocumentText = s_newurl;
				} else 
				{
				    // A relative or malformed value makes the Uri constructor throw; the callers
				    // in AdjustSpecialFields sit inside its catch, but the call in SetDetPanel
				    // does not.
				    mapbrowser.Url = new System.Uri(s_newurl);
				}
			}
		}
        /// <summary>
        /// Applies per-record tweaks taken from row 0 of the main table: the picture, the map
        /// address, and a category-specific step. MASTERB hides level fields beyond the record's
        /// level, and MOTTAK adds zoom buttons to its relation fields. Everything runs inside one
        /// try with an empty catch, so a failure anywhere silently skips the rest of the
        /// adjustments.
        /// </summary>
        private void AdjustSpecialFields() 
		{
			try 
			{
				if (pan_detpanel != null && dbval_object.ObjectFound) 
				{
					// The image id is kept in the inherited s_image_id as well as shown, so the
					// form knows the current picture.
					if (dbval_object.DSObject.Tables[FormObjectTableName].Columns.Contains("image_id"))
					{
						s_image_id = dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["image_id"].ToString();
						if (pan_detpanel != null) 
						{
							pan_detpanel.UpdatePicture(dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["image_id"].ToString());
						}
					}
					// When both url and web_map_link exist, web_map_link is navigated last and so
					// is the page left showing.
					if (dbval_object.DSObject.Tables[FormObjectTableName].Columns.Contains("url"))
						NavigateMap(dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["url"].ToString());
					if (dbval_object.DSObject.Tables[FormObjectTableName].Columns.Contains("web_map_link"))
						NavigateMap(dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["web_map_link"].ToString());
					
					// Category strings are compared exactly, so a lower-case category takes
					// neither branch.
					if (dbval_object.ObjectCategory == "MASTERB") 
					{
						// A DBNull nivaa makes Convert.ToInt32 throw, and the outer catch then
						// ends the whole adjustment.
						int i_nivaa = Convert.ToInt32(dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["nivaa"]);
						cJTGroupControl grp_master = null;
						// Group names are compared case-sensitively here, and the last group with
						// that name wins.
						for (int i = 0; i < pan_detpanel.Groups.Count; i++) 
						{
							if (((Control)(cJTGroupControl)pan_detpanel.Groups[i]).Name == "GRP_MASTERBCODES") 
							{
								grp_master = (cJTGroupControl)pan_detpanel.Groups[i];
							}
						}						 
						// The group is sized to the level: its height is nivaa * 30 + 30 and its
						// parent is 60 taller. For example, nivaa 3 gives a group of 120 and a
						// parent of 180.
						if (grp_master != null) 
						{
							// Text field Kn and its label LABEL_Kn are hidden when nivaa is below
							// n, for n from 2 to 10. For example, with nivaa 3, K2 and K3 stay
							// visible while K4 to K10 are hidden; K1 is never touched. Hidden
							// fields are not shown again here when the level later rises.
							for (int i = 0; i < pan_detpanel.TextControlsVal.Count; i++) 
							{
								if (((Control)pan_detpanel.TextControlsVal[i]).Name == "K2" && i_nivaa < 2) 
								{
									((Control)pan_detpanel.TextControlsVal[i]).Visible = false;
									// Labels are looked up on the form by name; a missing label is
									// skipped.
									cJTLabel lb_anyway = (cJTLabel)GetControl("LABEL_K2");
									if (lb_anyway != null) 
									{
										((Control)lb_anyway).Visible = false;
									}
								} else if (((Control)pan_detpanel.TextControlsVal[i]).Name == "K3" && i_nivaa < 3) 
								{
									((Control)pan_detpanel.TextControlsVal[i]).Visible = false;
									cJTLabel lb_anyway = (cJTLabel)GetControl("LABEL_K3");
									if (lb_anyway != null) 
									{
										((Control)lb_anyway).Visible = false;
									}
								} else if (((Control)pan_detpanel.TextControlsVal[i]).Name == "K4" && i_nivaa < 4) 
								{
									((Control)pan_detpanel.TextControlsVal[i]).Visible = false;
									cJTLabel lb_anyway = (cJTLabel)GetControl("LABEL_K4");
									if (lb_anyway != null) 
									{
										((Control)lb_anyway).Visible = false;
									}
								} else if (((Control)pan_detpanel.TextControlsVal[i]).Name == "K5" && i_nivaa < 5) 
								{
									((Control)pan_detpanel.TextControlsVal[i]).Visible = false;
									cJTLabel lb_anyway = (cJTLabel)GetControl("LABEL_K5");
									if (lb_anyway != null) 
									{
										((Control)lb_anyway).Visible = false;
									}
								} else if (((Control)pan_detpanel.TextControlsVal[i]).Name == "K6" && i_nivaa < 6) 
								{
									((Control)pan_detpanel.TextControlsVal[i]).Visible = false;
									cJTLabel lb_anyway = (cJTLabel)GetControl("LABEL_K6");
									if (lb_anyway != null) 
									{
										((Control)lb_anyway).Visible = false;
									}
								} else if (((Control)pan_detpanel.TextControlsVal[i]).Name == "K7" && i_nivaa < 7) 
								{
									((Control)pan_detpanel.TextControlsVal[i]).Visible = false;
									cJTLabel lb_anyway = (cJTLabel)GetControl("LABEL_K7");
									if (lb_anyway != null) 
									{
										((Control)lb_anyway).Visible = false;
									}									
								} else if (((Control)pan_detpanel.TextControlsVal[i]).Name == "K8" && i_nivaa < 8) 
								{									
									((Control)pan_detpanel.TextControlsVal[i]).Visible = false;
									cJTLabel lb_anyway = (cJTLabel)GetControl("LABEL_K8");
									if (lb_anyway != null) 
									{
										((Control)lb_anyway).Visible = false;
									}
								} else if (((Control)pan_detpanel.TextControlsVal[i]).Name == "K9" && i_nivaa < 9) 
								{
									((Control)pan_detpanel.TextControlsVal[i]).Visible = false;
									cJTLabel lb_anyway = (cJTLabel)GetControl("LABEL_K9");
									if (lb_anyway != null) 
									{
										((Control)lb_anyway).Visible = false;
									}									
								} else if (((Control)pan_detpanel.TextControlsVal[i]).Name == "K10" && i_nivaa < 10) 
								{
									((Control)pan_detpanel.TextControlsVal[i]).Visible = false;
									cJTLabel lb_anyway = (cJTLabel)GetControl("LABEL_K10");
									if (lb_anyway != null) 
									{
										((Control)lb_anyway).Visible = false;
									}									
								}
							}							
							// The same level rule applies to the MIRRn_OBJID button edits for n
							// from 2 to 10, with no labels to hide.
							for (int i = 0; i < pan_detpanel.ButtonEdits.Count; i++) 
							{
								if (((Control)pan_detpanel.ButtonEdits[i]).Name == "MIRR2_OBJID" && i_nivaa < 2) 
								{
									((Control)pan_detpanel.ButtonEdits[i]).Visible = false;
								} else if (((Control)pan_detpanel.ButtonEdits[i]).Name == "MIRR3_OBJID" && i_nivaa < 3) 
								{
									((Control)pan_detpanel.ButtonEdits[i]).Visible = false;
								} else if (((Control)pan_detpanel.ButtonEdits[i]).Name == "MIRR4_OBJID" && i_nivaa < 4) 
								{
									((Control)pan_detpanel.ButtonEdits[i]).Visible = false;
								} else if (((Control)pan_detpanel.ButtonEdits[i]).Name == "MIRR5_OBJID" && i_nivaa < 5) 
								{
									((Control)pan_detpanel.ButtonEdits[i]).Visible = false;
								} else if (((Control)pan_detpanel.ButtonEdits[i]).Name == "MIRR6_OBJID" && i_nivaa < 6) 
								{
									((Control)pan_detpanel.ButtonEdits[i]).Visible = false;
								} else if (((Control)pan_detpanel.ButtonEdits[i]).Name == "MIRR7_OBJID" && i_nivaa < 7) 
								{
									((Control)pan_detpanel.ButtonEdits[i]).Visible = false;
								} else if (((Control)pan_detpanel.ButtonEdits[i]).Name == "MIRR8_OBJID" && i_nivaa < 8) 
								{
									((Control)pan_detpanel.ButtonEdits[i]).Visible = false;
								} else if (((Control)pan_detpanel.ButtonEdits[i]).Name == "MIRR9_OBJID" && i_nivaa < 9) 
								{
									((Control)pan_detpanel.ButtonEdits[i]).Visible = false;
								} else if (((Control)pan_detpanel.ButtonEdits[i]).Name == "MIRR10_OBJID" && i_nivaa < 10) 
								{
									((Control)pan_detpanel.ButtonEdits[i]).Visible = false;
								}
							}
							((Control)grp_master).Height = i_nivaa * 30 + 30;
							((Control)grp_master).Parent.Height = ((Control)grp_master).Height + 60;
						}
					} else if (dbval_object.ObjectCategory == "MOTTAK") 
					{
						// Each MOTTAK relation field gets a zoom button. FEIL_OBJECTID opens the
						// linked defect, and OBJECTID opens the linked work order.
						for (int i = 0; i < pan_detpanel.ButtonEdits.Count; i++) 
						{
							if (((Control)pan_detpanel.ButtonEdits[i]).Name.ToUpper() == "FEIL_OBJECTID") 
							{
								cJTCodeTextEdit txb_reldef = (cJTCodeTextEdit)pan_detpanel.ButtonEdits[i];
								// AddButton runs on every call of AdjustSpecialFields, which
								// GetData repeats on each reload.
								txb_reldef.AddButton("ZoomIn", "Get_F");
								txb_reldef.jtbuttoneditclick +=new EventHandler(txb_reldef_jtbuttoneditclick);
							} else 
							if (((Control)pan_detpanel.ButtonEdits[i]).Name.ToUpper() == "OBJECTID") 
							{
								cJTCodeTextEdit txb_relao = (cJTCodeTextEdit)pan_detpanel.ButtonEdits[i];
								txb_relao.AddButton("ZoomIn", "Get_J");
								txb_relao.jtbuttoneditclick +=new EventHandler(txb_relao_jtbuttoneditclick);
							}
						}
					} 
				}
			} catch {}
		}
        /// <summary>
        /// Opens the work order named in the field by raising a global Get event with a node of
        /// category J and type WORKORDER, built from the field's value.
        /// </summary>
        private void txb_relao_jtbuttoneditclick(object sender, EventArgs e) 
		{
		    cNodeType nt_new = new cNodeType();
			nt_new.NodeCode = ((cJTCodeTextEdit)sender).EditValue.ToString();
			nt_new.ObjectCategory = "J";
			nt_new.NodeType = "WORKORDER";
			cJTEvent jte = new cJTEvent(formactiveconn);
		    ArrayList order_of_args = new ArrayList();
		    order_of_args.Add(nt_new);
		    jte.PerformEvent("Get", order_of_args);
		}
        /// <summary>
        /// Opens the defect named in the field by raising a global Get event with a node of
        /// category F and type DEFECT.
        /// </summary>
        private void txb_reldef_jtbuttoneditclick(object sender, EventArgs e) 
		{
		    cNodeType nt_new = new cNodeType();
			nt_new.NodeCode = ((cJTCodeTextEdit)sender).EditValue.ToString();
			nt_new.ObjectCategory = "F";
			nt_new.NodeType = "DEFECT";
			cJTEvent jte = new cJTEvent(formactiveconn);
		    ArrayList order_of_args = new ArrayList();
		    order_of_args.Add(nt_new);
		    jte.PerformEvent("Get", order_of_args);
		}

		private void SetFields()
		{
		    if (dbval_object.ObjectFound && txb_proptype != null && pan_detpanel.PropertyGroup != null) 
			{
				dbval_object.DSObject.Tables[FormObjectTableName].Columns.Contains("objgrp_code");
			}
		}
		private void txb_objgrptype_jtcombochanged(object sender, EventArgs e) 
		{
		}
		/// <summary>
		/// Clears the selected group type only when the code really differs from its previous
		/// value, so re-selecting the same code keeps the type. It then reloads the type list for
		/// the new code, or for an empty code when the field was cleared.
		/// </summary>
		private void txb_objgrpcode_jtcombochanged(object sender, EventArgs e) 
		{
		    if (txb_objgrptype != null && !object.Equals(txb_objgrpcode.EditValue, txb_objgrpcode.OldEditValue)) 
			{			
		        txb_objgrptype.EditValue = null;
			}
		    // Both the list reload and the earlier clear depend on this code lookup, which is
		    // bound in SetDetPanel.
		    if (txb_objgrpcode != null && txb_objgrpcode.EditValue != null && txb_objgrpcode.EditValue.ToString().Length > 0) 
			{
				UpdateObjGrpTypeList(txb_objgrpcode.EditValue.ToString());
			} else 
			{
				UpdateObjGrpTypeList("");
			}
		}
		/// <summary>
		/// After a grid reports NodeAdded, refetches that grid's child table so the new row
		/// appears. FTA_TILT is reread by the ftadamlist_id of the first ftadamlist row. TILT_AO
		/// reuses the select command stored in objektklassedefinisjon.
		/// </summary>
		private void cObjectForm_jtaftertoolbarevent(object sender, EventArgs e) 
		{
			if (((cJTEventArgs)e).EventType == "NodeAdded") 
			{
				string s_listtype = ((cJTDetailGridControl)sender).ShowedListtype;
				if (s_listtype == "FTA_TILT") 
				{
					if (dbval_object.DSObject.Tables.Contains("fta_tilt")) 
					{
						// The table is emptied first so that, after the refill, it holds only the
						// freshly read rows.
						dbval_object.DSObject.Tables["fta_tilt"].Clear();
						DataSet ds_tmp = dbval_object.DSObject;
					    formactiveconn.GetDataSet(ref ds_tmp, "fta_tilt", "select * from tilst_tiltak where ftadamlist_id = " + ds_tmp.Tables["ftadamlist"].Rows[0]["ftadamlist_id"].ToString());
					}
				} 
				else if (s_listtype == "TILT_AO")
				{
					if (dbval_object.DSObject.Tables.Contains("tilt_ao")) 
					{
						dbval_object.DSObject.Tables["tilt_ao"].Clear();
						DataSet ds_tmp = dbval_object.DSObject;
						// The stored command is a template: "{objectid}" becomes the tiltak row's
						// objectid, and "_lang" becomes "_" plus the language suffix, so a column
						// written description_lang is read in the user's language.
						string s_get = HelpClasses.GetDBText("select select_kommando from objektklassedefinisjon where kategori = 'TILTAK' and child_kategori = 'TILT_AO'").ToString();
					    formactiveconn.GetDataSet(ref ds_tmp, "tilt_ao", s_get.Replace("{objectid}", ds_tmp.Tables["tiltak"].Rows[0]["objectid"].ToString()).Replace("_lang", "_" + cStartData.LangSuffix));
					}			
				}
			}
		}
		/// <summary>
		/// Dispatches grid toolbar events by name. GenFromStd syncs job specifications with a pick
		/// list of standard procedures. AddPRKObjects opens a dialog that adds outdoor objects and
		/// then reloads the record. Any other event not starting with CreateWorkOrder is re-raised
		/// globally with a node for the current record.
		/// </summary>
		protected void det_jttoolbarclicked(object sender, EventArgs e) 
		{
		    if (((cJTEventArgs)e).EventType == "GenFromStd") 
			{
		        string s_ret = "OK";
				try 
				{
					// Pending edits are settled first. "Save" writes through the data object
					// directly, not through this form's Save, and "Cancel" or "Reset" abandon the
					// action.
					string s_saveresult = SaveChanges();
					if (s_saveresult == "Save")
					{
						dbval_object.Save();
					}
					if (s_saveresult != "Cancel" && s_saveresult != "Reset") 
					{
						DataRow dr_source = dbval_object.DSObject.Tables[FormObjectTableName].Rows[0];
						cJTPickList jtpl = new cJTPickList();					
						// The source list is the standard procedures for this object group whose
						// type is empty or equal to the record's type. The destination list is the
						// procedures already used by this object's job specifications. Both are
						// ordered by their second column.
						string s_from = "select * from std_taskproc";
						string s_where = " where objgrp_code = '" +  dr_source["objgrp_code"].ToString().Replace("'", "''") + "' and (objgrp_type is null or objgrp_type = '" +  dr_source["objgrp_type"].ToString().Replace("'", "''") +"')";
						DataTable dt_source = new DataTable("Source");
						s_ret = formactiveconn.GetDataTable(ref dt_source, s_from + s_where + " order by 2");
						if (s_ret != "OK")
						{
							throw new cDBException(s_ret);
						}
						s_where = " where taskproc_code in (select taskproc_code from t29jobb_spesifikasjon where objid = " +  dr_source["objid"].ToString() + ")";
						DataTable dt_dest = new DataTable("Destination");
						s_ret = formactiveconn.GetDataTable(ref dt_dest, s_from + s_where + " order by 2");
						if (s_ret != "OK")
						{
							throw new cDBException(s_ret);
						}
						// The pick list shows the description in the user's language and keys each
						// entry by taskproc_code.
						jtpl.SetSourceData(dt_source, "description_" + cStartData.LangSuffix	, "taskproc_code");
						jtpl.SetDestinationData(dt_dest, "description_" + cStartData.LangSuffix	, "taskproc_code");
						if (jtpl.ShowDialog() == DialogResult.OK) 
						{
							// The chosen rows are taken as the complete wanted set of procedures.
							DataTable dt_genmtask = jtpl.ChosenData;
							foreach (DataRow dr_new in dt_genmtask.Rows) 
							{
								// Each chosen procedure not yet present among the loaded job
								// specifications is generated from its detail rows in isyindex
								// order; procedures already present are left untouched.
								bool b_exists = false;								
								foreach (DataRow dr_exist in dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows) 
								{
									if (dr_new["taskproc_code"].ToString() == dr_exist["taskproc_code"].ToString()) 
									{
										b_exists = true;
									}
								}
								if (!b_exists) 
								{
									DataTable dt_taskprocdets = new DataTable("DetRows");
									s_ret = formactiveconn.GetDataTable(ref dt_taskprocdets, "select * from std_taskproc_det where taskproc_code = '" +  dr_new["taskproc_code"].ToString().Replace("'", "''") + "' order by isyindex");
									if (s_ret != "OK")
									{
										throw new cDBException(s_ret);
									}
									DataRow[] dra_dets = dt_taskprocdets.Select();
									cStdMaintForm.GenerateJSFromStd(formactiveconn, dr_source["objid"].ToString(), dr_new["taskproc_code"].ToString(), dr_new["description_" + cStartData.LangSuffix].ToString(), dr_new["tasktype"].ToString(), dra_dets);
								}
							}
							// Loaded job specifications whose taskproc_code was not chosen are
							// then deleted. Specifications with an empty code are never removed.
							// Example: existing A and B with B and C chosen generates C and
							// deletes A.
							ArrayList al_del = new ArrayList();
							foreach (DataRow dr_exist in dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows) 
							{
								if (dr_exist["taskproc_code"].ToString().Length > 0) 
								{
									bool b_exists = false;								
									foreach (DataRow dr_new in dt_genmtask.Rows) 
									{
										if (dr_new["taskproc_code"].ToString() == dr_exist["taskproc_code"].ToString()) 
										{
											b_exists = true;
										}
									}
									if (!b_exists) 
									{
										al_del.Add(dr_exist);
									}
								}
							}
							if (al_del.Count > 0) 
							{								
								for (int i = 0; i < al_del.Count; i++) 
								{									
									cJobSpes ojs = new cJobSpes(formactiveconn,  ((DataRow)al_del[i])["objectid"].ToString());
									ojs.DeleteData();
									ojs.Save();
									// Each deletion is saved and committed on its own, so
									// deletions done before a later failure stay in the database.
									formactiveconn.Commit();
								}
							}
							// The job specification table is reread from the database so that both
							// the generated and the deleted rows show.
							string s_datasql = "select * from t29jobb_spesifikasjon where objid = " +  dr_source["objid"].ToString();
						    DataSet ds_tmp = dbval_object.DSObject;
							ds_tmp.Tables["t29jobb_spesifikasjon"].Clear();
						    s_ret = formactiveconn.GetDataSet(ref ds_tmp, "t29jobb_spesifikasjon", s_datasql);
							if (s_ret != "OK")
							{
								throw new cDBException(s_ret);
							}
						}
					}
				}				
				catch (cDBException ex)
				{
					// Database errors show their own message text; any other exception shows its
					// Message.
					cUserMessage.ShowMessage(ex.JTMessage);
				}
				catch (Exception ex)
				{
					cUserMessage.ShowMessage(ex.Message);
				}
			} else if (((cJTEventArgs)e).EventType == "AddPRKObjects") 
			{
				// The confirm variant of SaveChanges reports "Yes" when the user wants to save,
				// and that runs this form's full Save.
				string s_ret = SaveChanges(true);
				if (s_ret != "Cancel" && s_ret != "Reset") 
				{
					if (s_ret == "Yes") 
					{
						Save();
					}
					DataRow dr_source = dbval_object.DSObject.Tables[FormObjectTableName].Rows[0];
					// The node code is captured before the dialog because the whole dataset is
					// cleared and reloaded with it after OK.
					string s_nodecode = dr_source["proland_code"].ToString();
					cAddOutDoorObjects cdlg_aod = new cAddOutDoorObjects(formactiveconn, dr_source);			
					if (cdlg_aod.ShowDialog() == DialogResult.OK) 
					{
						dbval_object.DSObject.Clear();
						dbval_object.GetData(s_nodecode);					 
					}
				}
			} else if (!((cJTEventArgs)e).EventType.StartsWith("CreateWorkOrder")) 
			{
				// Forwarded events carry a node built from row 0 of the main table.
				ArrayList order_of_args = new ArrayList();
				DataRow dr_tmp = dbval_object.DSObject.Tables[FormObjectTableName].Rows[0];
				// This node uses the global active connection, not the form's own connection.
				cNodeType nt_new = new cNodeType(JTDBConn.cActiveConn.ActiveConn, dr_tmp, dr_tmp.Table.TableName);
				order_of_args.Add(nt_new);
				cJTEvent jte = new cJTEvent();
				jte.PerformEvent(((cJTEventArgs)e).EventType, order_of_args);
			}		
		}
		private void cb_std_maint_CheckedChanged(object sender, EventArgs e) 
		{
		    bool bCheck = ((cJTCheckEdit)sender).Checked;
		}
		/// <summary>
		/// Reacts to a new property type, outside Search mode and only after the lookup has
		/// painted. Empty values on both sides are normalised to the token "NULL" so that "no type"
		/// compares equal to itself. Leaving an empty type is accepted silently, while changing an
		/// existing type asks the user first. On yes, every property row is deleted and, for a real
		/// type, new ones are created and the panel is rebuilt; on no, the lookup text is reset.
		/// </summary>
		private void txb_proptype_jtcombochanged(object sender, EventArgs e) 
		{
		    if (s_formmode != "Search") 
			{				
			    // The column name comes from the control name in lower case, so the value is
			    // written to taskproc_code or utstyr_k to match the bound control.
			    string s_coln = ((cJTLookUpEdit)sender).Name.ToLower();
				if (b_equiptypepainted && dbval_object.DSObject.Tables[FormObjectTableName].Rows.Count > 0) 
				{
					string s_equip_type_org = dbval_object.DSObject.Tables[FormObjectTableName].Rows[0][s_coln].ToString();
					// A newly added row has nothing saved yet, so its current value counts as no
					// type and a new record never gets the confirmation question.
					if (dbval_object.DSObject.Tables[FormObjectTableName].Rows[0].RowState == DataRowState.Added) 
					{
						s_equip_type_org = "";
					}
					string s_equip_type_new = "";
					if (txb_proptype.EditValue != null) 
					{
						s_equip_type_new = txb_proptype.EditValue.ToString();
					}
					if (s_equip_type_new == null || s_equip_type_new.Length == 0) 
					{
						s_equip_type_new = "NULL";
					}
					if (s_equip_type_org == null || s_equip_type_org.Length == 0) 
					{
						s_equip_type_org = "NULL";
					}
					string s_chk = "No";
					if (s_equip_type_new != s_equip_type_org) 
					{						 
						if (s_equip_type_org == "NULL") 
						{
							s_chk = "Yes";
						} else 
						{
							s_chk = cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("ASKCHANGEEQUIPTYPE"), cStartData.JTFormTitle);
						}
						if (s_chk == "Yes") 
						{
							// Rows are deleted from the end backwards because Delete removes Added
							// rows from the collection at once; counting forward would skip rows.
							for (int i = dbval_object.DSObject.Tables["t137uts_tekn"].Rows.Count - 1; i > -1; i--) 
							{
								dbval_object.DSObject.Tables["t137uts_tekn"].Rows[i].Delete();
							}
							if (s_equip_type_new != "NULL") 
							{						
								// The new type is written into the row before NewProperties so the
								// properties and the panel are built for the value the record will
								// save.
								dbval_object.DSObject.Tables[FormObjectTableName].Rows[0][s_coln] = s_equip_type_new;					
								dbval_object.NewProperties(s_equip_type_new);
								pan_detpanel.UpdatePanelData(FormObjectID, FormCategory, s_equip_type_new);
							} else 
							{
								dbval_object.DSObject.Tables[FormObjectTableName].Rows[0][s_coln] = "";					
								pan_detpanel.UpdatePanelData(FormObjectID, FormCategory, "");
							}
						} else 
						{
							((Control)txb_proptype).Text = s_equip_type_org;
						}
					}
					// The form's property type is refreshed on every pass that reaches this point,
					// even when the value was unchanged or the change was declined.
					if (txb_proptype.EditValue != null) 
					{
						FormObjectPropType = txb_proptype.EditValue.ToString();
					} else 
					{
						FormObjectPropType = "";
					}
				}
			} 
		}
		private void txb_proptype_Paint(object sender, PaintEventArgs e) 
		{
			// Arms the change handler; from now on, type changes count as user edits.
			b_equiptypepainted = true;
		}

		/// <summary>
		/// Re-raises the panel's data-updated event globally with a node for row 0 of the main
		/// table. Nothing is sent while the table is missing or has no rows.
		/// </summary>
		private void pan_detpanel_jtdetpaneldataupdated(object sender, EventArgs e) 
		{
		    cJTEventArgs jea = (cJTEventArgs)e;
			cJTEvent jte = new cJTEvent(formactiveconn);
			if (dbval_object != null && FormObjectTableName != null && dbval_object.DSObject.Tables[FormObjectTableName] != null && dbval_object.DSObject.Tables[FormObjectTableName].Rows.Count > 0) 
			{
				DataRow dr_tmp = dbval_object.DSObject.Tables[FormObjectTableName].Rows[0];
				WELDEBEX.cNodeType nt_new = new WELDEBEX.cNodeType(formactiveconn, dr_tmp, FormObjectTableName);
				ArrayList order_of_args = new ArrayList();
				order_of_args.Add(nt_new);
				jte.PerformEvent(jea.EventType, order_of_args);
			}
		}
		/// <summary>
		/// Lets the user pick one media document from a list of values, reads that document's
		/// image_id, and stores it in the record's image_id column, or in bilde when image_id is
		/// absent, then refreshes the picture. Nothing changes unless exactly one item was picked
		/// and the main table has exactly one row. The new value is only in memory until the form
		/// is saved.
		/// </summary>
		private void mnu_image_Click(object sender, EventArgs e) 
		{		
		    string s_ret = "OK";
			try 
			{	
				ArrayList  result = cWinFunctions.ShowLOV(formactiveconn, "", "JTMediaS"); 
				if (result != null) 
				{
					if (result.Count == 1) 
					{
						cNodeType nt_node = (cNodeType)result[0];
						if (nt_node != null) 
						{
							int i_imageid = 0;
							// A failing lookup throws, and the catch below shows its message
							// without changing the record.
							s_ret = formactiveconn.GetInteger("select image_id from t110dok_dokument where objectid = " + nt_node.NodeCode, ref i_imageid);
							if (s_ret != "OK") 
							{			
								throw new cDBException(s_ret);
							}						
							if (FormObjectTableName != null && FormObjectTableName.Length > 0 && dbval_object.DSObject.Tables[FormObjectTableName] != null && dbval_object.DSObject.Tables[FormObjectTableName].Rows.Count == 1) 
							{
							    if (dbval_object.DSObject.Tables[FormObjectTableName].Columns.Contains("image_id"))
								{
									dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["image_id"] = i_imageid.ToString();
									pan_detpanel.UpdatePicture(i_imageid.ToString());
							    } else if (dbval_object.DSObject.Tables[FormObjectTableName].Columns.Contains("bilde"))
								{
									dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["bilde"] = i_imageid.ToString();
									pan_detpanel.UpdatePicture(i_imageid.ToString());
								}
							}
						}
					}
				}
			}
			catch (cDBException ex)
			{
				cUserMessage.ShowMessage(ex.JTMessage);
			}
			catch (Exception ex)
			{
				cUserMessage.ShowMessage(ex.Message);
			}		
		}		
        /// <summary>
        /// Loads through the base, then reapplies the per-record field adjustments so a reloaded
        /// record gets the right visibility, picture and map. The base result is returned
        /// unchanged.
        /// </summary>
        public override bool GetData(string s_nodecode) 
		{
			bool b_ret = base.GetData(s_nodecode);
			AdjustSpecialFields();
			if (pan_detpanel != null) 
			{
				bool b_equipgr = pan_detpanel.EquipGroupExists;
			}
			return b_ret;
		}		
        /// <summary>
        /// Saves either a saved search or an object record after a privilege check. A saved search
        /// asks for a unique name and saves through the base. An object record runs in one
        /// transaction: child-row deletions, job-specification quality and code setup, optional
        /// copying of edited main fields into standard properties, the base save, the
        /// standard-maintenance dialog, then direct SQL updates for changed quality and sizes. All
        /// of it commits together, or rolls back with a message.
        /// </summary>
        public override bool Save() 
		{
			bool b_ret= true;
			string s_ret = "";
			string s_priv = FormCategory;
			// The privilege key is the form category for one application type and the token "NULL"
			// for all others.
			if (cStartData.JTAppType != "FentaFen") 
			{
				s_priv = "NULL";
			}
			if (cStartData.CheckUpdatePriv(s_priv))
			{
				// The exact type is compared, so only a plain cUserQuery takes the saved-search
				// path.
				if (dbval_object != null && dbval_object.GetType() == typeof(cUserQuery)) 
				{
					try 
					{		  
						ArrayList qry_list = pan_detpanel.BuildQuery();
						// An empty query list saves nothing yet returns true.
						if (qry_list.Count > 0) 
						{
							((cUserQuery)dbval_object).QryList = qry_list;
							bool b_try = true;
							string s_queryname = ((cUserQuery)dbval_object).QueryName;

							// A null name is treated as empty so that the comparisons below are
							// valid.
							if (s_queryname == null) 
							{
								s_queryname = "";
							} 

							string s_input = "";
							bool b_ok = false;
							// Keeps asking until the outcome is settled. An empty name asks again.
							// The current name is accepted without a check and overwrites that
							// search. A new name is accepted only if CheckName does not report
							// "Exists". Cancel stops the loop and makes Save return false.
							while (b_try) 
							{
								cJTInputBox ib = new cJTInputBox(cJTApplicationText.GetMenuText("NAMEYOURSAVEDSEARCH"), s_queryname);
								if (ib.ShowDialog() == DialogResult.OK) 
								{
									s_input = ib.InputValue;	
									if (s_input.Length > 0) 
									{
										if (s_input !=  s_queryname) 
										{
											if (((cUserQuery)dbval_object).CheckName(s_input) == "Exists") 
											{
												cUserMessage.ShowMessage("Denne spørringen eksisterer allerede");
												b_try = true;
											} else 
											{
												b_try = false;
												b_ok = true;
											}
										} else
										{
											b_try = false;
											b_ok = true;
										}
									} else 
									{
										b_ok = false;
										b_try = true;
									}
								} else 
								{
									b_try = false;
									b_ok = false;
								}
								// Each prompt is disposed before the next round creates a fresh
								// one.
								ib.Dispose();
								ib = null;
							}
							if (b_ok) 
							{
								if (s_input !=  s_queryname) 
								{
									((cUserQuery)dbval_object).QueryName = s_input;
								}
								formactiveconn.BeginTransaction();
								b_ret = base.Save();
								// Other views are notified so lists of saved searches can refresh.
								SendEventFormUpdated("SavedSearchAdded");
							}
							else 
							{
								b_ret = false;
							}
						} 
					}		
					catch (Exception) 
					{
						// Any failure in the saved-search path returns false without a message.
						b_ret = false;
					}
				} else 
				{
				    bool b_stdvalasked = false;
					bool b_stdvalchanged = false;
					bool b_recalcQualAll = false;
					List<DataRow> paramChangedList = new List<DataRow>();
					string s_stdvalanswer = "NULL";
					DataRow[] changedEquipmentsWithQual = new DataRow[0];
					// Quality changes are captured before anything else touches row states.
					// PostFormDataSet first pushes pending editor values into the rows, then each
					// Modified uteobj row whose kvalitet differs from its original value is kept.
					if (dbval_object.DSObject.Tables.Contains("uteobj"))
					{
						PostFormDataSet();
						var result = from row in dbval_object.DSObject.Tables["uteobj"].AsEnumerable()
							where
							(row.RowState == DataRowState.Modified &&
							 (row["kvalitet", DataRowVersion.Original].ToString() != row["kvalitet"].ToString()))
							select row;

						if (result.Count() > 0)
						{
							b_recalcQualAll = true;
							changedEquipmentsWithQual = result.ToArray();
						}
					}

					// One transaction spans every step below; it is committed or rolled back only
					// at the end of this branch.
					formactiveconn.BeginTransaction();
					// Deleted child rows are removed through the data object first; a failure sets
					// b_ret, which blocks the base save and leads to rollback.
					if (dbval_object.DSObject.HasChanges(DataRowState.Deleted)) 
					{
						if (b_ret && dbval_object.DSObject.Tables.Contains("t29jobb_spesifikasjon")) 
						{
							b_ret = ((cGARDETOObject)dbval_object).DeleteChildRows("t29jobb_spesifikasjon");
						}
						if (b_ret && dbval_object.DSObject.Tables.Contains("uteobj")) 
						{
							b_ret = ((cGARDETOObject)dbval_object).DeleteChildRows("uteobj");
						}
					}

					// Modified uteobj rows whose areal, lengde or antall differ from their
					// original values are collected for UpdateT270 after the base save.
					if (b_ret && dbval_object.DSObject.Tables.Contains("uteobj"))
					{
						paramChangedList = dbval_object.DSObject.Tables["uteobj"].AsEnumerable()
							.Where(row => row.RowState == DataRowState.Modified &&
										  (row["areal", DataRowVersion.Original].ToString() != row["areal"].ToString() ||
										   row["lengde", DataRowVersion.Original].ToString() != row["lengde"].ToString() ||
										   row["antall", DataRowVersion.Original].ToString() != row["antall"].ToString()))
							.ToList();
					}

					// The owning object id comes from the first table present, in the order
					// uteanl, proland, uteobj, utstyr. The first two supply objectid and the
					// others objid; it stays empty when none exists.
					if (dbval_object.DSObject.Tables.Contains("t29jobb_spesifikasjon")) 
					{
						string s_objectid = "";
						if (dbval_object.DSObject.Tables.Contains("uteanl")) 
						{
							s_objectid = dbval_object.DSObject.Tables["uteanl"].Rows[0]["objectid"].ToString();
						} else if (dbval_object.DSObject.Tables.Contains("proland")) 
						{
							s_objectid = dbval_object.DSObject.Tables["proland"].Rows[0]["objectid"].ToString();
						} else if (dbval_object.DSObject.Tables.Contains("uteobj")) 
						{
							s_objectid = dbval_object.DSObject.Tables["uteobj"].Rows[0]["objid"].ToString();
						} else if (dbval_object.DSObject.Tables.Contains("utstyr")) 
						{
							s_objectid = dbval_object.DSObject.Tables["utstyr"].Rows[0]["objid"].ToString();
						}

						WELDEBEX.cJobSpes.SetJobSpecificationQuality(dbval_object.DSObject, formactiveconn, s_objectid);
					}

					WELDEBEX.cJobSpes.SetJobSpecificationTaskProcCode(dbval_object.DSObject.Tables["t29jobb_spesifikasjon"], formactiveconn);

					// For each live property row mapped to a main-table column other than
					// kvalitet, a differing value is a candidate only when both values are
					// non-empty and the main field itself was edited. The user is asked once, and
					// that answer applies to all rows; only "Yes" copies. Example: the field was 5
					// and is now 7 while the property holds 5, so the user is asked, and yes
					// writes 7 into tekn_verdi.
					if (pan_detpanel.HasStandardProperties && dbval_object != null && dbval_object.DSObject != null && dbval_object.DSObject.Tables["t137uts_tekn"] != null) 
					{
						foreach (DataRow dr_prop in dbval_object.DSObject.Tables["t137uts_tekn"].Rows) 
						{
							if (dr_prop.RowState != DataRowState.Deleted) 
							{
								string s_spestag = pan_detpanel.PropertyFieldMapping(dr_prop["tek_nr"].ToString());
								if (s_spestag.Length > 0 && dbval_object.DSObject.Tables[FormObjectTableName].Columns.Contains(s_spestag) && s_spestag.ToLower() != "kvalitet" && dr_prop["tekn_verdi"].ToString().Length > 0 && dbval_object.DSObject.Tables[FormObjectTableName].Rows[0][s_spestag].ToString().Length > 0 && dbval_object.DSObject.Tables[FormObjectTableName].Rows[0][s_spestag].ToString() != dr_prop["tekn_verdi"].ToString() && dbval_object.DSObject.Tables[FormObjectTableName].Rows[0][s_spestag].ToString() != dbval_object.DSObject.Tables[FormObjectTableName].Rows[0][s_spestag, DataRowVersion.Original].ToString()) 
								{
									if (!b_stdvalasked) 
									{
										s_stdvalanswer = cUserMessage.AskMessageYesNoCancel(cJTApplicationText.GetUserMessage("ASKCHANGESTDVALUES"), cStartData.JTAppMainName);
										b_stdvalasked = true;
									}
									if (s_stdvalanswer == "Yes") 
									{
										dr_prop["tekn_verdi"] = dbval_object.DSObject.Tables[FormObjectTableName].Rows[0][s_spestag];
										b_stdvalchanged = true;
									}
								}
							}
						}
						if (b_stdvalchanged) 
						{
							// The panel's property list is refreshed only when at least one value
							// was copied.
							pan_detpanel.UpdateProperties("Get");
						}
					}

					if (b_ret) 
					{
						// Runs only when the child deletions succeeded; the commit or rollback
						// follows below, after the extra updates.
						b_ret = base.Save(false);
					}

					// The standard-maintenance dialog opens only after a successful save when
					// std_vedl is now "J". The row must be newly added or have std_vedl changed,
					// and both objgrp_code and objgrp_type columns must exist.
					if (b_ret && b_stdmain_exists && dbval_object.DSObject.Tables[FormObjectTableName].Columns.Contains("std_vedl") && (dbval_object.DSObject.Tables[FormObjectTableName].Rows[0].RowState == DataRowState.Added || dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["std_vedl"] != dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["std_vedl", DataRowVersion.Original]) && dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["std_vedl"].ToString() == "J" && dbval_object.DSObject.Tables[FormObjectTableName].Columns.Contains("objgrp_code") && dbval_object.DSObject.Tables[FormObjectTableName].Columns.Contains("objgrp_type")) 
					{
						DataRow dr_main = dbval_object.DSObject.Tables[FormObjectTableName].Rows[0];
						cStdMaintForm stdform = new cStdMaintForm(formactiveconn, dr_main);
						stdform.ShowDialog();
					}

					// Oppdatering av utstyr
					if (b_ret & b_recalcQualAll) 
					{
						try 
						{
							string s_ret1 = "OK";
							string s_sql = "";			
							string s_sql1 = "";		
							string s_objid = "";
							string s_newval = "";
							int i_NumRowsAffected = 0;

							// Each equipment row with a changed quality gets three steps: the
							// specification update, the detail-value update, and a recalculation
							// of js_taskproc_code.
							foreach (DataRow dr in changedEquipmentsWithQual) 
							{
								s_objid = dr["objid"].ToString();
								s_newval = dr["kvalitet"].ToString();

								// Hovedkvalitet
								s_sql = "update t29jobb_spesifikasjon js set js.mwoprocclass_code = '" + s_newval.Replace("'", "''") + "' where js.objid = " + s_objid + " and (exists (select 1 from std_taskproc_det std where js.taskproc_code = std.taskproc_code and std.isyfieldmapping = 'kvalitet' and std.created_from_ns = 'J')" + " or not exists (select 1 from std_taskproc_det std2 where js.taskproc_code = std2.taskproc_code and std2.isyfieldmapping = 'kvalitet'))";
								i_NumRowsAffected = 0;    
								formactiveconn.NewNonQueryCommand(s_sql);
								s_ret1 = formactiveconn.ExecuteNonQuerySQL(ref i_NumRowsAffected);
								if (s_ret1 != "OK") 
								{
									throw new JTDBConn.cDBException(s_ret1);	 						  
								}

								//Egenskaps-vektene
								s_sql = "update t270jobb_det jd set jd.tekn_verdi = '" + s_newval.Replace("'", "''") + "' where exists (select 1 from t29jobb_spesifikasjon js join std_taskproc_det std on js.taskproc_code = std.taskproc_code where js.objid = " + s_objid + " and jd.objid = js.objectid and jd.tek_nr = std.isyindex and std.isyfieldmapping = 'kvalitet' and std.created_from_ns = 'J')";			 
								i_NumRowsAffected = 0;
								formactiveconn.NewNonQueryCommand(s_sql);
								s_ret1 = formactiveconn.ExecuteNonQuerySQL(ref i_NumRowsAffected);
								if (s_ret1 != "OK") 
								{
									throw new JTDBConn.cDBException(s_ret1);	 						  
								}

								// Selects the same set of job specifications as the first update
								// so that each one's js_taskproc_code can be recalculated.
								s_sql1 = "select * from t29jobb_spesifikasjon js where js.objid = " + s_objid + " and (exists (select 1 from std_taskproc_det std where js.taskproc_code = std.taskproc_code and std.isyfieldmapping = 'kvalitet' and std.created_from_ns = 'J')" + " or not exists (select 1 from std_taskproc_det std2 where js.taskproc_code = std2.taskproc_code and std2.isyfieldmapping = 'kvalitet'))";
								DataTable dt_qualProps = new DataTable();
								s_ret1 = formactiveconn.GetDataTable(ref dt_qualProps, s_sql1);
								if (s_ret1 != "OK") 
								{
									throw new JTDBConn.cDBException(s_ret1);	 						  
								}
								// Codes are wrapped in single quotes so they can form an IN list
								// for the standard-detail lookup.
								string[] taskprocCodes = dt_qualProps.AsEnumerable().Select(row => string.Format("'{0}'", row["taskproc_code"])).ToArray();
								var taskProcCodeQualPropDetails = WELDEBEX.cJobSpes.GetStandardDetailsForTaskProcCodes(formactiveconn, taskprocCodes);
								foreach (DataRow taskprocRow in dt_qualProps.AsEnumerable()) 
								{
									// SetDetailQuality returns the code for the new quality; the
									// database is written only when it differs from the stored
									// one.
									string taskprocCodeNew = WELDEBEX.cJobSpes.SetDetailQuality(taskprocRow.Field<string>("js_taskproc_code"), taskprocRow.Field<string>("taskproc_code"), s_newval, taskProcCodeQualPropDetails);
									if (taskprocCodeNew != taskprocRow.Field<string>("js_taskproc_code")) {
										s_sql = "update t29jobb_spesifikasjon set js_taskproc_code = '" + (taskprocCodeNew ?? "").Replace("'", "''") + "' where objectid = " + taskprocRow.Field<decimal>("objectid").ToString();
										i_NumRowsAffected = 0;
										formactiveconn.NewNonQueryCommand(s_sql);
										s_ret1 = formactiveconn.ExecuteNonQuerySQL(ref i_NumRowsAffected);
										if (s_ret1 != "OK") 
										{
											throw new JTDBConn.cDBException(s_ret1);	 						  
										}
									}
									// The loaded dataset is updated to match, so the AcceptChanges
									// after commit leaves the form showing the database values.
									// Rows are matched by objectid as text; when none matches, num
									// equals the row count and nothing is written.
									if (dbval_object.DSObject.Tables.Contains("t29jobb_spesifikasjon")) 
									{
										int num = 0;
										foreach (DataRow jobSpec in dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].AsEnumerable())
										{
											if (jobSpec.Field<double>("objectid").ToString() == taskprocRow.Field<decimal>("objectid").ToString()) 
											{
												break;
											}
											num++;
										}
										if (num < dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].AsEnumerable().Count()) 
										{
											dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[num]["mwoprocclass_code"] = s_newval;
											dbval_object.DSObject.Tables["t29jobb_spesifikasjon"].Rows[num]["js_taskproc_code"] = taskprocCodeNew;
										}
									}
								}
							}
						} catch (cDBException ex) {
							// An error keeps its message for the rollback notice below and stops
							// the later steps.
							s_ret = ex.JTMessage;
							b_ret = false;
						} catch (Exception ex) {
							s_ret = ex.Message;
							b_ret = false;
						}
					}

					if (b_ret && paramChangedList.Count > 0) 
					{
						try {
							// IDs are sent in batches of at most 1000 so each IN list stays within
							// that size.
							foreach (string equipmentIdString in ExtractEquipmentIDs(paramChangedList)) 
							{
								UpdateT270(equipmentIdString);
							}
						} catch (cDBException ex) {
							s_ret = ex.JTMessage;
							b_ret = false;
						} catch (Exception ex) {
							s_ret = ex.Message;
							b_ret = false;
						}
					}

					if (b_ret) 
					{
						// After the commit, every row is marked unchanged so the next save sends
						// only new edits.
						formactiveconn.Commit();
						 dbval_object.DSObject.AcceptChanges();
					} 
					else 
					{
						// Everything in this transaction is undone, and the collected message is
						// shown.
						formactiveconn.Rollback();	
						cUserMessage.ShowMessage(s_ret);
					}
				}
			} 
			else 
			{
				// Without the update privilege nothing is written, and the user is told why.
				cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
				b_ret = false;
			}
		    return b_ret;	
		}



		#region "Updates equipment characteristics"
			/// <summary>
			/// For job specifications of the given equipment whose procedure maps detail index 100
			/// to areal, antall or lengde, sets the t270 detail with tek_nr 100 to that equipment's
			/// current value of the mapped column. The argument is placed straight into an IN list
			/// and must be a comma-separated list of ids as ExtractEquipmentIDs builds it. A
			/// failure throws cDBException, and Save turns that into a rollback.
			/// </summary>
			private void UpdateT270(string equipmentIDString)
			{
				string sqlt270 = $@"Update t270jobb_det jd set jd.tekn_verdi=
										(select
											case lower(std.isyfieldmapping)
											when 'areal' then u.areal
											when 'antall' then u.antall 
											when 'lengde' then u.lengde
											end
											from t29jobb_spesifikasjon js
											join utstyr u on js.objid=u.objid
											join std_taskproc_det std on js.taskproc_code=std.taskproc_code and std.isyindex=100
											where js.objectid=jd.objid
											)
											where jd.tek_nr=100
											and exists
											(select 1 from t29jobb_spesifikasjon js2
											join std_taskproc_det std2 on js2.taskproc_code=std2.taskproc_code and std2.isyindex=100
											where js2.objid in ({equipmentIDString})
											and js2.objectid=jd.objid
											and lower(std2.isyfieldmapping) in ('areal','antall','lengde')
											)";
				formactiveconn.NewNonQueryCommand(sqlt270);
				int rowsAfected = 0;
				string result = formactiveconn.ExecuteNonQuerySQL(ref rowsAfected);
				if (result != "OK")
				{
					throw new cDBException(result);
				}
			}

			/// <summary>
			/// Extracts all equipment IDs from changedParkObjects
			/// Returns a list of strings where each string
			/// contains maximum of 1000 equipment IDs separated by ','.
			/// </summary>
			private List<string> ExtractEquipmentIDs(List<DataRow> changedParkObjects)
			{
				// Worked example: 2500 rows give chunks of 1000, 1000 and 500; exactly 1000 rows
				// give one chunk, because the split happens only when more than 1000 remain.
				List<string> listOfLists = new List<string>();
				bool run = true;
				int count = 0;
				while (run)
				{
					StringBuilder equipmentIDString_sb = new StringBuilder();
					// More than 1000 rows left means a full chunk is taken and the loop runs
					// again.
					if (changedParkObjects.Count - count > 1000)
					{
						for (int i = count; i < count+1000; i++)
						{
							equipmentIDString_sb.AppendFormat("{0},", changedParkObjects[i]["objid"].ToString());
						}
						count = count + 1000;
					}
					else
					{
						for (int i = count; i < changedParkObjects.Count; i++)
						{
							equipmentIDString_sb.AppendFormat("{0},", changedParkObjects[i]["objid"].ToString());
						}
						// The last, possibly short, chunk ends the loop; an empty input still
						// yields one empty string.
						run = false;
					}					
					// Each id is followed by a comma, and trimming drops the final one, so "1,2,"
					// becomes "1,2".
					listOfLists.Add(equipmentIDString_sb.ToString().Trim(','));
				}
				return listOfLists;
			} //End ExtractEquipmentIDs
		#endregion // Updates equipment characteristics
		#region "Calculates equipment quality"
			/// <summary>
			/// Test om forutstillinger for å kalkulere ny kvalitetsverdi er endret
			/// </summary>
			public static bool CheckQualityChanged(cDBConn conn, ref DataSet ds_obj, string s_objtablename, string s_dettablename, cDetPanel pan_detpanel) 
			{
				// Reports whether row 0 of the object table has a changed MWOPROCCLASS_CODE or
				// KVALITET, or has an edited kvalitet field that differs from a non-empty standard
				// property mapped to it. Column lookups in a DataTable ignore case, so lower-case
				// columns match. Row 0 must have an original version; a newly added row has none,
				// and reading it throws.
				bool b_ret = false;
				if (ds_obj.Tables[s_objtablename].Columns.Contains("MWOPROCCLASS_CODE")) 
				{
					if (ds_obj.Tables[s_objtablename].Rows[0]["MWOPROCCLASS_CODE", DataRowVersion.Original].ToString() != ds_obj.Tables[s_objtablename].Rows[0]["MWOPROCCLASS_CODE"].ToString()) 
					{
						b_ret = true;
					}			
				} 
				if (ds_obj.Tables[s_objtablename].Columns.Contains("KVALITET")) 
				{
					if (ds_obj.Tables[s_objtablename].Rows[0]["KVALITET", DataRowVersion.Original].ToString() != ds_obj.Tables[s_objtablename].Rows[0]["KVALITET"].ToString()) 
					{
						b_ret = true;
					}				
				} 
				if (pan_detpanel.HasStandardProperties && ds_obj != null && ds_obj.Tables[s_dettablename] != null) 
				{
					foreach (DataRow dr in ds_obj.Tables[s_dettablename].Rows) 
					{
						if (dr.RowState != DataRowState.Deleted) 
						{
							string s_spestag = pan_detpanel.PropertyFieldMapping(dr["tek_nr"].ToString());
							// Only properties mapped to kvalitet count here, the reverse of the
							// filter Save uses when copying other fields.
							if (s_spestag.Length > 0 && ds_obj.Tables[s_objtablename].Columns.Contains(s_spestag) && s_spestag.ToLower() == "kvalitet") 
							{
								if (dr["tekn_verdi"].ToString().Length > 0 && ds_obj.Tables[s_objtablename].Rows[0][s_spestag].ToString().Length > 0) 
								{
									if (ds_obj.Tables[s_objtablename].Rows[0][s_spestag].ToString() != dr["tekn_verdi"].ToString() && ds_obj.Tables[s_objtablename].Rows[0][s_spestag].ToString() != ds_obj.Tables[s_objtablename].Rows[0][s_spestag, DataRowVersion.Original].ToString()) 
									{
										b_ret = true;
									}
								}
							}
						}
					}
				}
				return b_ret;
			}
			/// <summary>
			/// Oppdater kvalitet/kvalitetsvekten i JOBB og T270 for angitt objekt
			/// </summary>
			public static bool UpdateQuality(cDBConn conn, ref DataSet ds_obj, string s_objtablename, cDetPanel pan_detpanel) 
			{
				// For uteanl and proland records only, checks whether any child equipment or
				// related job specification already carries a quality. If one does and the user
				// agrees, the main record's mwoprocclass_code overwrites every non-null quality in
				// utstyr, t29jobb_spesifikasjon and the kvalitet-mapped t270 details. Errors are
				// shown and make the result false; for other tables, or when nothing qualifies or
				// the user declines, the result is true.
				bool b_ret = false;
				string s_mainobject = "";
				string s_mainequipmentqual = "";
				string s_checkifnewequipment = "";
				if (s_objtablename.ToLower() == "uteanl" || s_objtablename.ToLower() == "proland") 
				{
					s_mainobject = ds_obj.Tables[s_objtablename].Rows[0]["objectid"].ToString();
					s_mainequipmentqual = ds_obj.Tables[s_objtablename].Rows[0]["mwoprocclass_code"].ToString();
					// Matches equipment whose parent is the main object, and job specifications of
					// the object or of its child equipment that have a process class or a filled
					// kvalitet detail.
					s_checkifnewequipment = "select 1 from dual where exists (select 1 from utstyr where kvalitet is not null and parent_objid = " + s_mainobject + ")" + " or exists (select 1 from t29jobb_spesifikasjon js where (objid = " + s_mainobject + " or objid in (select objid from utstyr where parent_objid = " + s_mainobject + ")) and (mwoprocclass_code is not null " + " or exists (select 1 from std_taskproc_det d, t270jobb_det v where d.isyindex = v.tek_nr and d.taskproc_code = js.taskproc_code and v.objid = js.objectid and d.isyfieldmapping = 'kvalitet' and v.tekn_verdi is not null)))";
				}
				string s_ret = "OK";
				try 
				{
					if (s_checkifnewequipment.Length > 0) 
					{
						DataTable dt_equips = new DataTable();
						s_ret = conn.GetDataTable(ref dt_equips, s_checkifnewequipment);
						if (s_ret != "OK") 
						{
							throw new cDBException(s_ret);	 
						}
						if (dt_equips.Rows.Count > 0) 
						{
							if (cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("QUALUPDATED"), cStartData.JTAppMainName) == "Yes") 
							{
								// Only non-null values are overwritten, so equipment without a
								// quality stays without one.
								string s_sql = "update utstyr set kvalitet = '" +  s_mainequipmentqual.Replace("'", "''") + "' where kvalitet is not null and parent_objid = " + s_mainobject;
								int i_NumRowsAffected = 0;    
								conn.NewNonQueryCommand(s_sql);
								s_ret = conn.ExecuteNonQuerySQL(ref i_NumRowsAffected);
								if (s_ret != "OK") 
								{
									throw new cDBException(s_ret);	 						  
								} 
								s_sql = "update t29jobb_spesifikasjon set mwoprocclass_code = '" + s_mainequipmentqual.Replace("'", "''") + "' where mwoprocclass_code is not null and (objid = " + s_mainobject + " or objid in (select objid from utstyr where parent_objid = " + s_mainobject + "))";    
								i_NumRowsAffected = 0;    
								conn.NewNonQueryCommand(s_sql);
								s_ret = conn.ExecuteNonQuerySQL(ref i_NumRowsAffected);
								if (s_ret != "OK") 
								{
									throw new cDBException(s_ret);	 						  
								} 			
								s_sql = "update t270jobb_det set tekn_verdi = '" +  s_mainequipmentqual.Replace("'", "''") + "' where tekn_verdi is not null and (objid, tek_nr) in (select js.objectid, d.isyindex from t29jobb_spesifikasjon js, std_taskproc_det d where js.taskproc_code = d.taskproc_code and d.isyfieldmapping = 'kvalitet' and (js.objid = " + s_mainobject + " or js.objid in (select objid from utstyr where parent_objid = " + s_mainobject + ")))";    
								i_NumRowsAffected = 0;    
								conn.NewNonQueryCommand(s_sql);
								s_ret = conn.ExecuteNonQuerySQL(ref i_NumRowsAffected);
								if (s_ret != "OK") 
								{
									throw new cDBException(s_ret);	 						  
								}
							}
						}
					}	
				} 
				catch (cDBException ex) 
				{
					s_ret = ex.JTMessage;
					cUserMessage.ShowMessage(ex.JTMessage);
				}
				catch (Exception ex) 
				{
					s_ret = ex.Message;
					cUserMessage.ShowMessage(ex.Message);
				}
				b_ret = s_ret == "OK";
				return b_ret;
			}
		#endregion // Calculates equipment quality

		/// <summary>
		/// Reloads the type choices for one group code. Each entry's display text is built as code,
		/// period, type, dash and description in the user's language; code A, type 1 and
		/// description X give "A. 1 - X".
		/// </summary>
		private void UpdateObjGrpTypeList(string s_objgrpcode)
		{
			if (txb_objgrptype != null) 
			{
				txb_objgrptype.UpdateDataFromSQL("select objgrp_type, objgrp_code || '. ' || objgrp_type || ' - ' || description_" + cStartData.LangSuffix + " from objgrptype where objgrp_code = '" +  s_objgrpcode.Replace("'", "''") + "' order by 1");
			}
		}
		#region "Email"
			/// <summary>
			/// Manual sending is the default for defect mail.
			/// </summary>
			internal static void SendAsDefectEMail(cDBConn activeconn, cNodeType node) 
			{
			    SendAsDefectEMail(activeconn, node, "MANUAL");
			}
			/// <summary>
			/// Builds and sends a defect or non-conformity mail from the first notification rule
			/// matching its category and the node's status. MANUAL uses rules not marked auto, and
			/// any other send type uses auto rules. With no matching rule, nothing happens and no
			/// message is shown. All errors are shown to the user rather than returned.
			/// </summary>
			internal static void SendAsDefectEMail(cDBConn activeconn, cNodeType node, string s_sendtype) 
			{
			    string s_ret = "OK";
				bool b_trace = cStartData.JTDebug == "J";
				try	
				{
				    string s_to_prsn = "";
					string s_cc_prsn = "";
					string s_to_dept = "";
					string s_cc_dept = "";
					string s_objcattype = node.ObjectCatType2;
					string s_category = "NC";
					// Category F maps to DE; every other category, A included, maps to NC.
					if (node.ObjectCategory == "F")
					{
						s_category = "DE";
					} else if (node.ObjectCategory == "A")
					{
						s_category = "NC";
					}
					string s_sql = "";
					if (s_sendtype == "MANUAL") 
					{
						s_sql = "select to_person, to_department, cc_person, cc_department, attachment, subject_" + cStartData.LangSuffix + ", body_" + cStartData.LangSuffix  + " from emailnotifications where (auto is null or auto <> 'J') and category = '" + s_category + "' and status = '" + (s_objcattype ?? "").Replace("'", "''") + "'";
					} else 
					{
						s_sql = "select to_person, to_department, cc_person, cc_department, attachment, subject_" + cStartData.LangSuffix + ", body_" + cStartData.LangSuffix  + " from emailnotifications where auto = 'J' and category = '" + s_category + "' and status = '" + (s_objcattype ?? "").Replace("'", "''") + "'";
					}
				
					DataTable dt_tmp0 = new DataTable();
					s_ret = activeconn.GetDataTable(ref dt_tmp0, s_sql);
					if (s_ret != "OK") 
					{		
						throw new cDBException(s_ret);
					}

					if (dt_tmp0.Rows.Count > 0) 
					{
						bool b_skipcc = cStartData.JTDebug == "J";
						// The defect is loaded to supply its number, date, responsible person,
						// creator and equipment for the mail.
						cDefect jtdef = new cDefect(activeconn, node.NodeCode);
						string s_nodename = node.NodeName;
						string s_objno = jtdef.DSObject.Tables["t119feil"].Rows[0]["avviknr"].ToString();
						DateTime dt_dato = new DateTime();					 
						try 
						{
							// A date that cannot be parsed leaves the default DateTime value in
							// the mail.
							dt_dato = Convert.ToDateTime(jtdef.DSObject.Tables["t119feil"].Rows[0]["dato"].ToString());
						} catch
						{					 
						}

						string s_ansvperson = jtdef.DSObject.Tables["t119feil"].Rows[0]["ansvarlig"].ToString();
						string s_optperson = jtdef.DSObject.Tables["t119feil"].Rows[0]["opprettet_av"].ToString();
						string s_objection_objectid = jtdef.DSObject.Tables["t119feil"].Rows[0]["objid"].ToString();
						string s_equipment_name = cCommonSQL.EquipmentName(activeconn, s_objection_objectid, false);

						string s_to_p = dt_tmp0.Rows[0]["to_person"].ToString();
						string s_to_d = dt_tmp0.Rows[0]["to_department"].ToString();
						string s_cc_p = dt_tmp0.Rows[0]["cc_person"].ToString();
						string s_cc_d = dt_tmp0.Rows[0]["cc_department"].ToString();
						string s_subject = dt_tmp0.Rows[0]["subject_" + cStartData.LangSuffix ].ToString();
						string s_body = dt_tmp0.Rows[0]["body_" + cStartData.LangSuffix ].ToString();
						string s_attach = "N";
						try 
						{
							// A missing attachment column leaves the flag at "N", so no report is
							// attached.
							s_attach = dt_tmp0.Rows[0]["attachment"].ToString();
						} catch 
						{
						}
						ArrayList aryTo = new ArrayList() ;
						ArrayList aryCC = new ArrayList() ;
						bool b_hasaddresscc = false;				
						// With neither a person nor a department as recipient, the text thrown
						// here is what the catch below shows.
						if (s_to_d.Length == 0 && s_to_p.Length == 0)
						{
							throw new Exception("CANNOTFINDVALIDADDRESSFORRECIP");
						}
						// The person field holds a role keyword; ANSVARLIG resolves the
						// responsible person by name and OPPRETTET_AV resolves the creator by user
						// id. Other values add no one.
						if (s_to_p.Length > 0) 
						{
							if (s_to_p == "ANSVARLIG") 
							{
								string sqlstr = "select person_t, epost from t146person where person_t = '" + s_ansvperson.Replace("'", "''") + "'";
								GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_to_prsn, ref s_to_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "TO");
							} else if (s_to_p == "OPPRETTET_AV") 
							{
								string sqlstr = "select person_t, epost from t146person where brukerid = '" + s_optperson.Replace("'", "''") + "'";
								GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_to_prsn, ref s_to_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "TO");
							} 

						}
						if (s_to_d.Length > 0) 
						{
							string sqlstr = "select person_t, epost from t146person where avd = '" + s_to_d.Replace("'", "''") + "'";
							GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_to_prsn, ref s_to_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "TO");
							}
						// CC recipients are added only after AddRecipient has set the flag; if it
						// is still false, the mail is abandoned with a no-recipient message.
						if (b_hasaddresscc) 
						{
							if (s_cc_p.Length > 0) 
							{
								if (s_cc_p == "ANSVARLIG") 
								{
									string sqlstr = "select person_t, epost from t146person where person_t = '" + s_ansvperson.Replace("'", "''") + "'";
									GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_cc_prsn, ref s_cc_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "CC");
								} else if (s_cc_p == "OPPRETTET_AV") 
								{
									string sqlstr = "select person_t, epost from t146person where brukerid = '" + s_optperson.Replace("'", "''") + "'";
									GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_cc_prsn, ref s_cc_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "CC");
								} 

							}
							if (s_cc_d.Length > 0) 
							{
								string sqlstr = "select person_t, epost from t146person where avd = '" + s_cc_d.Replace("'", "''") + "'";
								GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_cc_prsn, ref s_cc_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "CC");
							}
						} else 
						{
							throw new Exception(cJTApplicationText.GetUserMessage("EMAIL_NORECIPIENTFOUND"));
						}
						string s_sendagain = "";

						// When any department was addressed, a send-error label is placed before
						// the department names in the confirmation text.
						if (s_cc_dept.Length > 0 || s_to_dept.Length > 0) 
						{
							s_sendagain= "\n\n" + cJTApplicationText.GetUserMessage("EMAIL_ERRORONSEND") + ": ";
						}

						MemoryStream ms_pdf = null;	
						// "J" renders the node's detail report into a memory stream, which is
						// attached as a PDF.
						if (s_attach == "J") 
					    {
						    ArrayList order_of_args0 = new ArrayList();
						    order_of_args0.Add(node);
						    JTReports.cJTDetailReportForm jtdrf = new JTReports.cJTDetailReportForm(activeconn, order_of_args0, "MemoryStream", false);
							ms_pdf = jtdrf.MSPdfFile;						 
						}
						// The collected entries are cast to MailAddress, so AddRecipient must have
						// put only MailAddress objects in both lists.
						GARDETODefectMailMessage jtm = new GARDETODefectMailMessage(aryTo.Cast<System.Net.Mail.MailAddress>().Select(a => new MailRecipient { Address = a }).ToList(), aryCC.Cast<System.Net.Mail.MailAddress>().Select(a => new MailRecipient { Address = a }).ToList());
						jtm.CreateDefectNonConfEmail(ms_pdf, s_subject, s_body, node.NodeCode, node.NodeName, s_equipment_name, s_objno, "", dt_dato);
						// AUTOSEND sends over SMTP and confirms with the recipient names. MAILTO
						// opens a mailto link in the default mail program. Any other method builds
						// the mail but sends nothing.
						if (GARDETOMailMessage.MailSendingMethod == "AUTOSEND") 
						{
							GARDETOSmtpClient sndmsg = new GARDETOSmtpClient();
							sndmsg.SendEMail(jtm.JTMail);
							cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("EMAILSENT") + " " + s_to_prsn + s_cc_prsn + s_sendagain + s_to_dept + s_cc_dept);
						} else if (GARDETOMailMessage.MailSendingMethod == "MAILTO") 
						{		
							Process.Start(jtm.MailtoText);				 
						}
					} 
				} 
				catch (cDBException ex)
				{
					cUserMessage.ShowMessage(ex.JTMessage);
				}
				catch (Exception ex)
				{
					cUserMessage.ShowMessage(ex.Message);
				}
			}
			/// <summary>
			/// Manual sending is the default for work-order mail.
			/// </summary>
			internal static bool SendAsWorkOrderEMail(cDBConn activeconn, cNodeType node)
			{
				return SendAsWorkOrderEMail(activeconn, node, "MANUAL");
			}
			/// <summary>
			/// Builds and sends a work-order mail from the first rule matching category WO, the
			/// node's status and its approval state. MANUAL and auto rules are separated as for
			/// defects. Returns true once the mail has been built and handed to the configured
			/// sending method. It returns false when no rule matched or any step failed; such
			/// errors are shown, not thrown.
			/// </summary>
			internal static bool SendAsWorkOrderEMail(cDBConn activeconn, cNodeType node, string s_sendtype) 
			{
			    string s_ret = "OK";
				bool b_sent = false;
				bool trace = cStartData.JTDebug == "J";
				try	
				{
				    string s_to_prsn = "";
					string s_cc_prsn = "";
					string s_to_dept = "";
					string s_cc_dept = "";
					string s_objcattype = node.ObjectCatType2;
					string s_objstatus = node.SystemStatus;
					string s_sql = "";
					if (s_sendtype == "MANUAL") 
					{
						s_sql = "select to_person, to_department, cc_person, cc_department, attachment, subject_" + cStartData.LangSuffix + ", body_" + cStartData.LangSuffix  + " from emailnotifications where (auto is null or auto <> 'J') and " +
							"category = 'WO' and status = '"  + (s_objcattype ?? "").Replace("'", "''") + "' and approval = '" + (s_objstatus ?? "").Replace("'", "''") + "'";
					} else 
					{
						s_sql = "select to_person, to_department, cc_person, cc_department, attachment, subject_" + cStartData.LangSuffix + ", body_" + cStartData.LangSuffix  + " from emailnotifications where (auto = 'J') and category = 'WO' " +
							"and status = '"  + (s_objcattype ?? "").Replace("'", "''") + "' and approval = '" + (s_objstatus ?? "").Replace("'", "''") + "'";
					}
				
					DataTable dt_tmp0 = new DataTable();
					s_ret = activeconn.GetDataTable(ref dt_tmp0, s_sql);
					if (s_ret != "OK") 
					{		
						throw new cDBException(s_ret);
					}

					if (dt_tmp0.Rows.Count > 0) 
					{
						bool b_skipcc = cStartData.JTDebug == "J";
						WELDEBEX.cJob jtjob = new WELDEBEX.cJob(activeconn, node, "Get");
						// All work-order details come from row 0 of the job history table.
						string s_nodename = ((cObject)jtjob).DSObject.Tables["t24jobb_historikk"].Rows[0]["navn"].ToString();
						string s_direksjon = ((cObject)jtjob).DSObject.Tables["t24jobb_historikk"].Rows[0]["altjobb_k"].ToString();
					    string s_ansvperson = ((cObject)jtjob).DSObject.Tables["t24jobb_historikk"].Rows[0]["ansvarlig"].ToString();
					    string s_mainperson = ((cObject)jtjob).DSObject.Tables["t24jobb_historikk"].Rows[0]["ansv_utf"].ToString();
					    string s_execperson = ((cObject)jtjob).DSObject.Tables["t24jobb_historikk"].Rows[0]["ansv_utforelse"].ToString();
					    string s_optperson = ((cObject)jtjob).DSObject.Tables["t24jobb_historikk"].Rows[0]["opprettet_av"].ToString();
					    string s_safety = ((cObject)jtjob).DSObject.Tables["t24jobb_historikk"].Rows[0]["leder_sikk"].ToString();
						DateTime dt_duedate = new DateTime();					 
						try 
						{
							// A date that cannot be parsed leaves the default DateTime value in
							// the mail.
							dt_duedate = Convert.ToDateTime(((cObject)jtjob).DSObject.Tables["t24jobb_historikk"].Rows[0]["plan_dato"].ToString());
						} catch
						{					 
						}
						string s_objection_objectid = ((cObject)jtjob).DSObject.Tables["t24jobb_historikk"].Rows[0]["objid"].ToString();
						string s_equipment_name = cCommonSQL.EquipmentName(activeconn, s_objection_objectid, false);
						string s_omst_k = ((cObject)jtjob).DSObject.Tables["t24jobb_historikk"].Rows[0]["omstendig_k"].ToString();

						// The circumstance code is turned into its type text for the mail body.
						string s_omst_type = cCommonSQL.GetCircumstance(activeconn, s_omst_k);

						string s_to_p = dt_tmp0.Rows[0]["to_person"].ToString();
						string s_to_d = dt_tmp0.Rows[0]["to_department"].ToString();
						string s_cc_p = dt_tmp0.Rows[0]["cc_person"].ToString();
						string s_cc_d = dt_tmp0.Rows[0]["cc_department"].ToString();
						string s_subject = dt_tmp0.Rows[0]["subject_" + cStartData.LangSuffix ].ToString();
						string s_body = dt_tmp0.Rows[0]["body_" + cStartData.LangSuffix ].ToString();
						string s_attach = "N";
						try 
						{
							s_attach = dt_tmp0.Rows[0]["attachment"].ToString();
						} catch 
						{
						}
						ArrayList aryTo = new ArrayList() ;
						ArrayList aryCC = new ArrayList() ;
						bool b_hasaddresscc = false;				
						if (s_to_d.Length == 0 && s_to_p.Length == 0)
						{
							throw new Exception("CANNOTFINDVALIDADDRESSFORRECIP");
						}
						// Besides ANSVARLIG and OPPRETTET_AV, work orders accept ANSV_UTF,
						// ANSV_UTFORELSE, LEDER_SIKK and PERSONS. PERSONS adds everyone with hours
						// recorded on this work order in t219person_timer.
						if (s_to_p.Length > 0) 
						{
							if (s_to_p == "ANSVARLIG") 
							{
								string sqlstr = "select person_t, epost from t146person where person_t = '" + s_ansvperson.Replace("'", "''") + "'";
								GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_to_prsn, ref s_to_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "TO");
							} else if (s_to_p == "OPPRETTET_AV") 
							{
								string sqlstr = "select person_t, epost from t146person where brukerid = '" + s_optperson.Replace("'", "''") + "'";
								GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_to_prsn, ref s_to_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "TO");
							} else if (s_to_p == "ANSV_UTF") 
							{
								string sqlstr = "select person_t, epost from t146person where person_t = '" + s_mainperson.Replace("'", "''") + "'";
								GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_to_prsn, ref s_to_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "TO");
							} else if (s_to_p == "ANSV_UTFORELSE") 
							{
								string sqlstr = "select person_t, epost from t146person where person_t = '" + s_execperson.Replace("'", "''") + "'";
								GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_to_prsn, ref s_to_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "TO");
							} else if (s_to_p == "LEDER_SIKK") 
							{
								string sqlstr = "select person_t, epost from t146person where person_t = '" + s_safety.Replace("'", "''") + "'";
								GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_to_prsn, ref s_to_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "TO");
							} else if (s_to_p == "PERSONS") 
							{
								string sqlstr = "select person_t, epost from t146person where person_k in (select person_k from t219person_timer where objectid = " + node.NodeCode + ")";
								GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_to_prsn, ref s_to_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "TO");
							} 

						}
						if (s_to_d.Length > 0) 
						{
							string sqlstr = "select person_t, epost from t146person where avd = '" + s_to_d.Replace("'", "''") + "'";
							GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_to_prsn, ref s_to_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "TO");
						}
						// CC recipients are added only after AddRecipient has set the flag;
						// otherwise the mail is abandoned with a no-recipient message.
						if (b_hasaddresscc) 
						{
							if (s_cc_p.Length > 0) 
							{
								if (s_cc_p == "ANSVARLIG") 
								{
									string sqlstr = "select person_t, epost from t146person where person_t = '" + s_ansvperson.Replace("'", "''") + "'";
									GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_cc_prsn, ref s_cc_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "CC");
								} else if (s_cc_p == "OPPRETTET_AV") 
								{
									string sqlstr = "select person_t, epost from t146person where brukerid = '" + s_optperson.Replace("'", "''") + "'";
									GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_cc_prsn, ref s_cc_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "CC");
								} else if (s_cc_p == "ANSV_UTF") 
								{
									string sqlstr = "select person_t, epost from t146person where person_t = '" + s_mainperson.Replace("'", "''") + "'";
									GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_cc_prsn, ref s_cc_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "CC");
								} else if (s_cc_p == "ANSV_UTFORELSE") 
								{
									string sqlstr = "select person_t, epost from t146person where person_t = '" + s_execperson.Replace("'", "''") + "'";
									GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_cc_prsn, ref s_cc_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "CC");
								} else if (s_cc_p == "LEDER_SIKK") 
								{
									string sqlstr = "select person_t, epost from t146person where person_t = '" + s_safety.Replace("'", "''") + "'";
									GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_cc_prsn, ref s_cc_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "CC");
								} else if (s_cc_p == "PERSONS") 
								{
									string sqlstr = "select person_t, epost from t146person where person_k in (select person_k from t219person_timer where objectid = " + node.NodeCode + ")";
									GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_cc_prsn, ref s_cc_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "CC");
								} 

							}
							if (s_cc_d.Length > 0) 
							{
								string sqlstr = "select person_t, epost from t146person where avd = '" + s_cc_d.Replace("'", "''") + "'";
								GARDETOMailMessage.AddRecipient(ActiveDatabase.DatabaseHandler, ref s_cc_prsn, ref s_cc_dept, aryTo, aryCC, ref b_hasaddresscc, sqlstr, "CC");
							}
						} else 
						{
							throw new Exception(cJTApplicationText.GetUserMessage("EMAIL_NORECIPIENTFOUND"));
						}
						string s_sendagain = "";

						if (s_cc_dept.Length > 0 || s_to_dept.Length > 0) 
						{
							s_sendagain= "\n\n" + cJTApplicationText.GetUserMessage("EMAIL_ERRORONSEND") + ": ";
						}
						MemoryStream ms_pdf = null;	
						if (s_attach == "J") 
					    {
						    ArrayList order_of_args0 = new ArrayList();
						    order_of_args0.Add(node);
						    JTReports.cJTDetailReportForm jtdrf = new JTReports.cJTDetailReportForm(activeconn, order_of_args0, "MemoryStream", false);
							ms_pdf = jtdrf.MSPdfFile;						 
						}
						GARDETOWorkOrderMailMessage jtm = new GARDETOWorkOrderMailMessage(aryTo.Cast<System.Net.Mail.MailAddress>().Select(a => new MailRecipient { Address = a }).ToList(), aryCC.Cast<System.Net.Mail.MailAddress>().Select(a => new MailRecipient { Address = a }).ToList());
						// The second argument is passed as false, and the mail uses the history
						// name rather than the node name.
						jtm.CreateWorkOrderEmailNew(ms_pdf, false, s_subject, s_body, node.NodeCode, s_nodename, s_equipment_name, s_direksjon, dt_duedate, s_omst_type, "");
						if (GARDETOMailMessage.MailSendingMethod == "AUTOSEND") 
						{
							GARDETOSmtpClient sndmsg = new GARDETOSmtpClient();
							sndmsg.SendEMail(jtm.JTMail);
							cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("EMAILSENT") + " " + s_to_prsn + s_cc_prsn + s_sendagain + s_to_dept + s_cc_dept);
						} else if (GARDETOMailMessage.MailSendingMethod == "MAILTO") 
						{		
							Process.Start(jtm.MailtoText);				 
						}
						// Reached for every sending method, including one that sends nothing.
						b_sent = true;
					}
				} 
				catch (cDBException ex)
				{
					cUserMessage.ShowMessage(ex.JTMessage);
				}
				catch (Exception ex)
				{
					cUserMessage.ShowMessage(ex.Message);
				}
				return b_sent;
			}
			#region "Auto send message"
				/// <summary>
				/// Sends the automatic mail for a saved object when AutoMail allows it. For J, F
				/// and A nodes a PDF report is attached when one is needed. It then recurses into
				/// each related object: F and A are loaded as defects and J as jobs, and each gets
				/// the same check. Related objects of other categories are skipped.
				/// </summary>
				public static void CheckAutoSendEMail(cObject objsaved) 
				{
					ArrayList order_of_args;
					AutoMail am = new AutoMail(objsaved);
					if (am.SendEMailOK) 
					{
						if (am.NeedAttachment) 
						{
							if (am.MailNode.ObjectCategory == "J" || am.MailNode.ObjectCategory == "F" || am.MailNode.ObjectCategory == "A")
							{
								order_of_args = new ArrayList();
								order_of_args.Add(am.MailNode);
								JTReports.cJTDetailReportForm jtdrf = new JTReports.cJTDetailReportForm(JTDBConn.cActiveConn.ActiveConn, order_of_args, "MemoryStream", false);
								am.Attachment = jtdrf.MSPdfFile;						 
							}
						}
						am.SendEMail();
					}
					ArrayList al = am.RelatedObjects;
					if (al != null && al.Count > 0) 
					{
						for (int i = 0; i < al.Count; i++) 
						{
							WELDEBEX.cNodeType jtn = (WELDEBEX.cNodeType)al[i];
							if (jtn.ObjectCategory == "F" || jtn.ObjectCategory == "A") 
							{
								CheckAutoSendEMail(new WELDEBEX.cDefect(JTDBConn.cActiveConn.ActiveConn, jtn.NodeCode));
							} else if (jtn.ObjectCategory == "J") 
							{
								CheckAutoSendEMail(new WELDEBEX.cJob(JTDBConn.cActiveConn.ActiveConn, jtn.NodeCode));
							}
						}
					}
				}
			#endregion // Auto send message
		#endregion // Email
		#region "IISYObjectForm inplemetation"
		/// <summary>
		/// Fixed privilege answer for the property-form interface.
		/// </summary>
		public string ObjectUserPriv()
		{
			return "Slett";
		}
		public void UpdateForm(WELDEBEX.cNodeType jtnode)
		{
		}
		public void SaveForm()
		{
		}
		/// <summary>
		/// Always allows closing.
		/// </summary>
		public bool Close()
		{
			return true;
		}
		public void SetReadOnly(bool b_ro)
		{			
		}
		public string Category()
		{
			return cat;
		}
		#endregion // "IISYObjectForm inplemetation"
		#region "Form constructor"
        /// <summary>
        /// The first three characters of the event select New or Get, and the first six select
        /// Search. A Get with an empty or unloadable id throws DataNotFound, which disposes the
        /// form without a message. Search creates a query row marked SEARCH and, for UTEOBJ, then
        /// uses utstyr as the table name. An event shorter than six characters that starts with
        /// neither New nor Get makes Substring throw, which ends in the general handler and
        /// disposes the form.
        /// </summary>
        public cObjectForm(cDBConn conn, WELDEBEX.cNodeType jtnode, string s_category, string s_objevent) : base(conn, jtnode, s_category, s_objevent) 
		{
			try 
			{
				if (s_objevent.Substring(0, 3) == "New") 
				{
				    NewData(FormCategory, FormObjectID);
				} else if (s_objevent.Substring(0, 3) == "Get") 
				{
					if (FormObjectID != null && FormObjectID.Length > 0) 
					{
						if (!GetData(FormObjectID)) 
						{
							throw new Exception("DataNotFound"); 
						}
					} else 
					{
						throw new Exception("DataNotFound"); 
					}
				} else if (s_objevent.Substring(0, 6) == "Search") 
				{
					FormObjectTableName = "brukersporringer";
					if (jtnode != null) 
					{
						dbval_object.NewObject(jtnode.NodeCode, s_category, callingnode);
						// The form index points at the last row, the one NewObject just added.
						FormDSIndex = dbval_object.DSObject.Tables[FormObjectTableName].Rows.Count -1;
					} else 
					{
						dbval_object.NewObject("0", s_category, callingnode);
						FormDSIndex = dbval_object.DSObject.Tables[FormObjectTableName].Rows.Count -1;
					}
					if (dbval_object.DSObject.Tables[FormObjectTableName].Rows.Count > 0) 
					{
						dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["objvariant"] = "SEARCH";
					}
					if (s_category.ToUpper() == "UTEOBJ") 
					{
						// The table name is switched only after the query row has been created in
						// brukersporringer.
						FormObjectTableName = "utstyr";
					}
				}
				bool b_ret = SetDetPanel();
				if (!b_ret)
				{			
					// A panel that could not be built makes the form dispose itself.
					this.Dispose();
				}

				// A saved search reloads its stored query list and applies it to the panel's
				// fields.
				if (jtnode != null && jtnode.NodeType == "USERQUERY") 
				{		   
					GetData(jtnode.NodeCode);
					pan_detpanel.SetQuery(((cUserQuery)dbval_object).QryList, false);
				}
			} catch (cDBException ex) 
			{
				cUserMessage.ShowMessage(ex.JTMessage);
			} catch (Exception ex) 
			{		
				// DataNotFound and NoPrivilegies dispose the form quietly; any other exception
				// goes through the general handler first.
				if (ex.Message == "DataNotFound") 
				{		
					base.Dispose();		
				} else if (ex.Message == "NoPrivilegies") 
				{		
					base.Dispose();		
				} else 
				{
					cUserMessage.ExceptionHandling(ex);
					this.Dispose();
				}
			}
        }	
		#endregion // Form constructor

	}	
}
