/*
 * Runs a search form whose detail panel holds search fields; it can save the filled-in criteria as
 * a named user query or reopen a saved one. The constructor sets the panel variant, builds the
 * panel and wires the lookup, MRU and date editors in SetDetPanel. It then either loads a saved
 * query or restores the criteria left in the last form of the same category. Dispose writes the
 * current criteria and equipment-field mode into two static tables keyed by category. Those tables
 * live for the whole process and are shared by every instance, so criteria carry from one form to
 * the next.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
namespace SeldaNex
{
	public class cSearchForm : cForm
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Category to the query list built by the panel, written in Dispose and read back by the
		/// constructor. It stays null until the first form closes with at least one criterion.
		/// </summary>
		private static System.Collections.Hashtable prev_queries;
		/// <summary>
		/// Category to the equipment-field mode ("checked", "text" or empty) in use when the form
		/// closed. It is filled in Dispose together with prev_queries.
		/// </summary>
		private static System.Collections.Hashtable prev_equipfieldstype;
		/// <summary>
		/// Category of the most recently opened search form. It serves as a fallback key when the
		/// current category has nothing stored.
		/// </summary>
		private static string s_lastcat = "";
		private System.Windows.Forms.ContextMenu mnu_doc;
		private SeldaNex.cJTLookUpEdit txb_equiptype;
		private SeldaNex.cJTLookUpEdit txb_objgrpcode;
		private SeldaNex.cJTLookUpEdit txb_objgrptype;
		private SeldaNex.cJTLookUpEdit txb_plantgroup;
		private SeldaNex.cJTLookUpEdit txb_plant;
		/// <summary>
		/// Last equipment type seen by txb_equiptype_Validating, normalised to "NULL" when blank.
		/// It lets that handler skip panel reloads when the value has not changed.
		/// </summary>
		private string s_oldtype;
		/// <summary>
		/// Created only when the panel has equipment search fields; otherwise it stays null and the
		/// mode restore in the constructor is skipped.
		/// </summary>
		private cJTEquipSearchFields eq_search;

		/// <summary>
		/// Loads the saved user query for the node into dbval_object and always reports success.
		/// </summary>
		public override bool GetData(string s_nodecode)
		{
			dbval_object.GetData(s_nodecode);
			return true;
		}

		/// <summary>
		/// Event text passed to the constructor; SetDetPanel reads it to choose the panel variant.
		/// </summary>
		private string searcheventText;

        public cSearchForm(JTDBConn.cDBConn conn, WELDEBEX.cNodeType jtnode, string s_category, string s_event) : base(conn, jtnode, s_category, s_event)
        {
            try
            {
                InitializeComponent();
                FormCategory = s_category;
                // This has to be set before SetDetPanel runs on the next line, because the variant
                // choice in SetDetPanel depends on it.
                searcheventText = s_event;
                if (!SetDetPanel())
                {
                    Dispose();
                }

                // A USERQUERY node reopens a stored search, so its criteria come from the database
                // instead of from the static tables.
                if (jtnode.NodeType == "USERQUERY")
                {
                    GetData(jtnode.NodeCode);
                    SetQuery(((WELDEBEX.cUserQuery)dbval_object).QryList);
                }
                else
                {
                    NewRecord(jtnode.NodeCode, s_category);
                    // The equipment-field mode is restored whatever the UsePreviousSearch
                    // parameter says; only the criteria below depend on that parameter.
                    if ((prev_equipfieldstype != null) && (eq_search != null))
                    {
                        string s_eftype = "";
                        // Falls back to the previous form's category. For example, opening
                        // category B with nothing stored for B, right after a form of category A,
                        // reuses A's mode.
                        if (prev_equipfieldstype.ContainsKey(s_category))
                        {
                            s_eftype = prev_equipfieldstype[s_category].ToString();
                        }
                        else if (prev_equipfieldstype.ContainsKey(s_lastcat))
                        {
                            s_eftype = prev_equipfieldstype[s_lastcat].ToString();
                        }

                        if (s_eftype == "checked")
                        {
                            eq_search.SwitchToCheckedFields();
                        }
                        else if (s_eftype == "text")
                        {
                            eq_search.SwitchToTextFields();
                        }
                    }
                    // Criteria are restored only when the parameter is "J", and with the same
                    // category-then-last-category fallback as the mode above.
                    if (NordeNia.cStartData.GetJTParameter("UsePreviousSearch") == "J")
                    {
                        if ((prev_queries != null))
                        {
                            if (prev_queries.ContainsKey(s_category))
                            {
                                SetQuery((System.Collections.ArrayList)prev_queries[s_category]);
                            }
                            else if (prev_queries.ContainsKey(s_lastcat))
                            {
                                SetQuery((System.Collections.ArrayList)prev_queries[s_lastcat]);
                            }
                        }
                    }
                }
                // This is updated only after the restore, so the fallback lookups above still see
                // the category of the form opened before this one.
                s_lastcat = s_category;
                mnu_doc = new ContextMenu();
                this.ContextMenu = mnu_doc;
            }
            catch (JTDBConn.cDBException cdbex)
            {
                JTUserMessage.cUserMessage.ShowMessage(cdbex.JTMessage);

            }
            catch (Exception einit)
            {
                // Known failure cases arrive as plain exceptions told apart by their Message text.
                // A missing file also rolls back the form's connection, and the other two known
                // cases just dispose the form.
                if (einit.Message == "FileNotFound")
                {
                    formactiveconn.Rollback();
                    Dispose();
                }
                else if (einit.Message == "DataNotFound")
                {
                    Dispose();
                }
                else if (einit.Message == "NoPrivilegies")
                {
                    Dispose();
                }
                else
                {
                    JTUserMessage.cUserMessage.ExceptionHandling(einit);
                }
            }
        }

        public override string SaveChanges()
        {
            return base.SaveChanges();
        }

		public void SetQuery(System.Collections.ArrayList qrylist)
		{
			pan_detpanel.SetQuery(qrylist, false);
		}

		public override string ValidateForm(string s_event)
		{
			return "OK";
		}

		/// <summary>
		/// Returns true with nothing saved when the panel yields no criteria. Otherwise it asks for
		/// a name in a loop until the user enters a usable name or cancels. Any exception makes it
		/// return false.
		/// </summary>
		public override bool Save()
		{
			bool f_ok = true;

			try
			{
				System.Collections.ArrayList qrylist;

				qrylist = pan_detpanel.BuildQuery();
				if (qrylist.Count > 0)
				{
					((WELDEBEX.cUserQuery)dbval_object).QryList = qrylist;
					// The loop repeats when the name is empty or already taken, and ends on an
					// accepted name or on Cancel.
					bool f_redo_namenot_ok = true;
					string s_oldname = ((WELDEBEX.cUserQuery)dbval_object).QueryName;

					if (s_oldname == null)
					{
						s_oldname = "";
					}
					string s_newname = "";
					bool f_input_ok = false;
					while (f_redo_namenot_ok)
					{
						NordeNia.cJTInputBox nameinput = new NordeNia.cJTInputBox(NordeNia.cJTApplicationText.GetMenuText("NAMEYOURSAVEDSEARCH"), s_oldname );
						if (nameinput.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							s_newname = nameinput.InputValue;
							if (s_newname.Length > 0)
							{
								// Keeping the existing name skips CheckName, so re-saving a query
								// under its own name is not rejected as a duplicate.
								if (s_newname != s_oldname)
								{
									// A name that CheckName reports as "Exists" shows a message
									// and prompts again.
									if (((WELDEBEX.cUserQuery)dbval_object).CheckName(s_newname) == "Exists")
									{
										JTUserMessage.cUserMessage.ShowMessage("Denne spørringen eksisterer allerede");
										f_redo_namenot_ok = true;
									}
									else
									{
										f_redo_namenot_ok = false;
										f_input_ok = true;
									}
								}
								else
								{
									f_redo_namenot_ok = false;
									f_input_ok = true;
								}
							}
							else
							{
								f_redo_namenot_ok = true;
								f_input_ok = false;
							}
						}
						else
						{
							// Cancel leaves f_input_ok false, so Save returns false without
							// touching the database.
							f_redo_namenot_ok = false;
							f_input_ok = false;
						}
						nameinput.Dispose();
						nameinput = null;
					}
					if (f_input_ok)
					{
						if (s_newname != s_oldname)
						{
							((WELDEBEX.cUserQuery)dbval_object).QueryName = s_newname;
						}
						// A transaction is opened before base.Save. SendEventFormUpdated is raised
						// whatever base.Save returned.
						formactiveconn.BeginTransaction();
						f_ok = base.Save();
						SendEventFormUpdated("SavedSearchAdded");
					}
					else
					{
						f_ok = false;
					}
				}
			}
			catch (Exception)
			{
                f_ok = false;
			}
			return f_ok;
		}

		public override void NewRecord(string s_nodecode, string scat)
		{
			// A new object is created only when dbval_object exists and the node code is
			// non-empty; otherwise the call does nothing.
			if ((dbval_object != null) && (s_nodecode != null) && (s_nodecode.Length > 0))
				dbval_object.NewObject(s_nodecode, scat, callingnode);
		}

		/// <summary>
		/// The variant has to be chosen before base.SetDetPanel, which builds the panel from it.
		/// Tasks searches in FentaFen use their own layout.
		/// </summary>
		protected override bool SetDetPanel()
		{
			if ((NordeNia.cStartData.JTAppType == "FentaFen") && (searcheventText == "Search_Tasks"))
			{
				FormObjectVariant = "SEARCHPRKSKJ";
			}
			else
			{
				FormObjectVariant = "SEARCH";
			}
			s_image_id = null;
			// The handlers below are attached only when the base panel was built; if it fails, the
			// constructor disposes the form.
			bool f_ok = base.SetDetPanel();
			if (f_ok)
			{
				
				pan_detpanel.jtdetpaneldataupdated += new System.EventHandler(this.pan_detpanel_jtdetpaneldataupdated);
				Controls.Add(pan_detpanel);
				if (pan_detpanel.TextControlsVal != null)
				{
					for (int i_loop = 0; i_loop < pan_detpanel.TextControlsVal.Count; i_loop++)
					{
						// Matching uses the exact runtime type name, so a subclass of
						// cJTLookUpEdit with this name would not be picked up.
						if ((((Control)pan_detpanel.TextControlsVal[i_loop]).Name.ToUpper() == "UTSTYR_K") && (pan_detpanel.TextControlsVal[i_loop].GetType().ToString() == "SeldaNex.cJTLookUpEdit"))
						{
							txb_equiptype = (cJTLookUpEdit) pan_detpanel.TextControlsVal[i_loop];
							txb_equiptype.EditValueChanged += new System.EventHandler(this.txb_equiptype_Validating);
						}
					}

				}
				if (pan_detpanel.HasEquipSearchFields)
				{
					eq_search = new cJTEquipSearchFields(formactiveconn, pan_detpanel, "U");
                    if (NordeNia.cStartData.JTAppType != "FentaFen")
                    {
                        // Outside FentaFen the equipment combos are filled for "U"; in FentaFen
                        // they are left as created.
                        eq_search.SetCombos("U");
                    }
				}
				if (pan_detpanel.MRUEdits != null)
				{
					for (int mru = 0; mru < pan_detpanel.MRUEdits.Count; mru++)
					{
						if (((Control)pan_detpanel.MRUEdits[mru]).Name.ToUpper() == "K1")
						{
							cJTMRUEdit k1 = (cJTMRUEdit)pan_detpanel.MRUEdits[mru];
							cJTLabel lab_k1 = (cJTLabel)GetControl("LABEL_K1");
							// Hierarchy level n (K1..K10) is shown only when MaxShownLevel is at
							// least n. For example, MaxShownLevel 3 keeps K1 to K3 and hides K4 to
							// K10. Labels are optional.
							if (NordeNia.cStartData.MaxShownLevel > 0)
							{
								if ((lab_k1 != null))
								{
									lab_k1.Text = WELDEBEX.cCommonSQL.EquipLevelPrompt(formactiveconn, "U", "1");
								}
							}
							else
							{
								k1.Visible = false;
								if (lab_k1 != null) lab_k1.Visible = false;
							}
						}
						else if (((Control)pan_detpanel.MRUEdits[mru]).Name.ToUpper() == "K2")
						{
							cJTMRUEdit k2 = (cJTMRUEdit)pan_detpanel.MRUEdits[mru];
							cJTLabel lab_k2 = (cJTLabel)GetControl("LABEL_K2");
							if (NordeNia.cStartData.MaxShownLevel > 1)
							{
								if ((lab_k2 != null))
								{
									lab_k2.Text = WELDEBEX.cCommonSQL.EquipLevelPrompt(formactiveconn, "U", "2");
								}
							}
							else
							{
								k2.Visible = false;
								if (lab_k2 != null) lab_k2.Visible = false;
							}

						}
						else if (((Control)pan_detpanel.MRUEdits[mru]).Name.ToUpper() == "K3")
						{
							cJTMRUEdit k3 = (cJTMRUEdit)pan_detpanel.MRUEdits[mru];
							cJTLabel lab_k3 = (cJTLabel)GetControl("LABEL_K3");
							if (NordeNia.cStartData.MaxShownLevel > 2)
							{
								if ((lab_k3 != null))
								{
									lab_k3.Text = WELDEBEX.cCommonSQL.EquipLevelPrompt(formactiveconn, "U", "3");
								}
							}
							else
							{
								k3.Visible = false;
								if (lab_k3 != null) lab_k3.Visible = false;
							}
						}
						else if (((Control)pan_detpanel.MRUEdits[mru]).Name.ToUpper() == "K4")
						{
							cJTMRUEdit k4 = (cJTMRUEdit)pan_detpanel.MRUEdits[mru];
							cJTLabel lab_k4 = (cJTLabel)GetControl("LABEL_K4");
							if (NordeNia.cStartData.MaxShownLevel > 3)
							{
								if ((lab_k4 != null))
								{
									lab_k4.Text = WELDEBEX.cCommonSQL.EquipLevelPrompt(formactiveconn, "U", "4");
								}
							}
							else
							{
								k4.Visible = false;
								if (lab_k4 != null) lab_k4.Visible = false;
							}
						}
						else if (((Control)pan_detpanel.MRUEdits[mru]).Name.ToUpper() == "K5")
						{
							cJTMRUEdit k5 = (cJTMRUEdit)pan_detpanel.MRUEdits[mru];
							cJTLabel lab_k5 = (cJTLabel)GetControl("LABEL_K5");
							if (NordeNia.cStartData.MaxShownLevel > 4)
							{
								if ((lab_k5 != null))
								{
									lab_k5.Text = WELDEBEX.cCommonSQL.EquipLevelPrompt(formactiveconn, "U", "5");
								}
							}
							else
							{
								k5.Visible = false;
								if (lab_k5 != null) lab_k5.Visible = false;
							}
						}
						else if (((Control)pan_detpanel.MRUEdits[mru]).Name.ToUpper() == "K6")
						{
							cJTMRUEdit k6 = (cJTMRUEdit)pan_detpanel.MRUEdits[mru];
							cJTLabel lab_k6 = (cJTLabel)GetControl("LABEL_K6");
							if (NordeNia.cStartData.MaxShownLevel > 5)
							{
								if ((lab_k6 != null))
								{
									lab_k6.Text = WELDEBEX.cCommonSQL.EquipLevelPrompt(formactiveconn, "U", "6");
								}
							}
							else
							{
								k6.Visible = false;
								if (lab_k6 != null) lab_k6.Visible = false;
							}

						}
						else if (((Control)pan_detpanel.MRUEdits[mru]).Name.ToUpper() == "K7")
						{
							cJTMRUEdit k7 = (cJTMRUEdit)pan_detpanel.MRUEdits[mru];
							cJTLabel lab_k7 = (cJTLabel)GetControl("LABEL_K7");
							if (NordeNia.cStartData.MaxShownLevel > 6)
							{
								if ((lab_k7 != null))
								{
									lab_k7.Text = WELDEBEX.cCommonSQL.EquipLevelPrompt(formactiveconn, "U", "7");
								}
							}
							else
							{
								k7.Visible = false;
								if (lab_k7 != null) lab_k7.Visible = false;
							}
						}
						else if (((Control)pan_detpanel.MRUEdits[mru]).Name.ToUpper() == "K8")
						{
							cJTMRUEdit k8 = (cJTMRUEdit)pan_detpanel.MRUEdits[mru];
							cJTLabel lab_k8 = (cJTLabel)GetControl("LABEL_K8");
							if (NordeNia.cStartData.MaxShownLevel > 7)
							{
								if ((lab_k8 != null))
								{
									lab_k8.Text = WELDEBEX.cCommonSQL.EquipLevelPrompt(formactiveconn, "U", "8");
								}
							}
							else
							{
								k8.Visible = false;
								if (lab_k8 != null) lab_k8.Visible = false;
							}
						}
						else if (((Control)pan_detpanel.MRUEdits[mru]).Name.ToUpper() == "K9")
						{
							cJTMRUEdit k9 = (cJTMRUEdit)pan_detpanel.MRUEdits[mru];
							cJTLabel lab_k9 = (cJTLabel)GetControl("LABEL_K9");
							if (NordeNia.cStartData.MaxShownLevel > 8)
							{
								if ((lab_k9 != null))
								{
									lab_k9.Text = WELDEBEX.cCommonSQL.EquipLevelPrompt(formactiveconn, "U", "9");
								}
							}
							else
							{
								k9.Visible = false;
								if (lab_k9 != null) lab_k9.Visible = false;
							}
						}
						else if (((Control)pan_detpanel.MRUEdits[mru]).Name.ToUpper() == "K10")
						{
							cJTMRUEdit k10 = (cJTMRUEdit)pan_detpanel.MRUEdits[mru];
							cJTLabel lab_k10 = (cJTLabel)GetControl("LABEL_K10");
							if (NordeNia.cStartData.MaxShownLevel > 9)
							{
								if ((lab_k10 != null))
								{
									lab_k10.Text = WELDEBEX.cCommonSQL.EquipLevelPrompt(formactiveconn, "U", "10");
								}
							}
							else
							{
								k10.Visible = false;
								if (lab_k10 != null) lab_k10.Visible = false;
							}
						}

					}					

				}
				
				if (pan_detpanel.LookupEdits != null)
				{
					for (int look = 0; look < pan_detpanel.LookupEdits.Count; look++)
					{
						if (((Control)pan_detpanel.LookupEdits[look]).Name.ToUpper() == "UTSTYR_K")
						{
							if (pan_detpanel.LookupEdits[look].GetType().ToString() == "SeldaNex.cJTLookUpEdit")
							{
								txb_equiptype = (cJTLookUpEdit)pan_detpanel.LookupEdits[look];
								txb_equiptype.EditValueChanged += new System.EventHandler(this.txb_equiptype_Validating);
							}
						}
						else if (((Control)pan_detpanel.LookupEdits[look]).Name.ToUpper() == "OBJGRP_CODE")
						{
							txb_objgrpcode = (cJTLookUpEdit)pan_detpanel.LookupEdits[look];
							txb_objgrpcode.jtcombochanged += new System.EventHandler(this.txb_objgrpcode_jtcombochanged);
						}
						else if (((Control)pan_detpanel.LookupEdits[look]).Name.ToUpper() == "OBJGRP_TYPE")
						{
							txb_objgrptype = (cJTLookUpEdit)pan_detpanel.LookupEdits[look];
							txb_objgrptype.jtcombochanged += new System.EventHandler(this.txb_objgrptype_jtcombochanged);
							// The type list is filled once here with no code chosen, and refilled
							// whenever txb_objgrpcode changes.
							UpdateObjGrpTypeList("");
						}
						else if (((Control)pan_detpanel.LookupEdits[look]).Name.ToUpper() == "K1")
						{
							txb_plantgroup = (cJTLookUpEdit)pan_detpanel.LookupEdits[look];
							txb_plantgroup.jtcombochanged += new System.EventHandler(this.Txb_plantgroup_jtcombochanged);
						}
						else if (((Control)pan_detpanel.LookupEdits[look]).Name.ToUpper() == "K2")
						{
							txb_plant = (cJTLookUpEdit)pan_detpanel.LookupEdits[look];
							txb_plant.jtcombochanged += new System.EventHandler(this.Txb_plant_jtcombochanged);
						}

					}

				}
				
				if ((pan_detpanel.DateEdits != null) && (pan_detpanel.DateEdits.Count > 0))
				{
					for (int i_loop = 0; i_loop < pan_detpanel.DateEdits.Count; i_loop++)
					{	
						
						// Each date editor keeps its control definition in Tag, and its
						// DefaultValue supplies the starting date.
						NordeNia.cControl jtc = (NordeNia.cControl)((Control)pan_detpanel.DateEdits[i_loop]).Tag;
						
						try
						{
							// An empty default clears the editor. A default that
							// Convert.ToDateTime cannot parse also ends with a cleared editor,
							// through the catch.
							if (jtc.DefaultValue.Length > 0)
							{
								((cJTDateEdit)pan_detpanel.DateEdits[i_loop]).EditValue = System.Convert.ToDateTime(jtc.DefaultValue);
							}
							else
							{
								((cJTDateEdit)pan_detpanel.DateEdits[i_loop]).EditValue = null;
							}
						}
						catch 
						{
							((cJTDateEdit)pan_detpanel.DateEdits[i_loop]).EditValue = null;
						}
						
					}

				}

			}
			return f_ok;
		}

		private void Txb_plant_jtcombochanged(object sender, System.EventArgs e)
		{
			
		}

		private void Txb_plantgroup_jtcombochanged(object sender, System.EventArgs e)
		{
			// Group id "0" means no filter. An empty or missing objectid, or one that does not
			// parse as a long, falls back to it.
			string s_groupid = "0";
			DataRowView kval = (DataRowView)txb_plantgroup.Properties.GetDataSourceRowByKeyValue(txb_plantgroup.EditValue);
			if (kval != null)
			{
				s_groupid = kval["objectid"].ToString().Length > 0 ? kval["objectid"].ToString() : "0";
			}
			long l_groupid;
			if (!long.TryParse(s_groupid, out l_groupid))
			{
				s_groupid = "0";
			}
			// With group 0 the condition "0 = 0" holds, so every level-2 plant row is listed. With
			// group 15 only rows whose parent_objid is 15 are.
			txb_plant.UpdateDataFromSQL("select distinct k2 kode, navn, objid objectid, k2 || ' - ' || navn disp from utstyr where nivaa = 2 and (parent_objid = " + s_groupid + " or " + s_groupid + " = 0) order by 1");

		}

		/// <summary>
		/// Reloads the panel data for the chosen equipment type, but only when the type differs
		/// from the last one seen.
		/// </summary>
		private void txb_equiptype_Validating(object sender, System.EventArgs e)
		{
			string s_newtype = string.Empty;
			if (txb_equiptype.EditValue != null)
			{
				s_newtype = txb_equiptype.EditValue.ToString();
			}

			// Null and empty both become "NULL", so moving from no value to an empty value counts
			// as no change. For example, old null and new "" both give "NULL", and the panel is
			// not reloaded.
			if (s_newtype == null || s_newtype.Length == 0)
				s_newtype = "NULL";

			if (s_oldtype == null || s_oldtype.Length == 0)
				s_oldtype = "NULL";

			if (s_newtype != s_oldtype)
			{
				pan_detpanel.UpdatePanelData(FormObjectID, FormCategory, s_newtype, true);
			}
			s_oldtype = s_newtype;

			
		}

		private void txb_objgrpcode_jtcombochanged(object sender, System.EventArgs e)
		{
			// A new code clears the chosen type, so a type picked under the previous code does not
			// stay selected.
			if (txb_objgrptype != null && !object.Equals(txb_objgrpcode.EditValue, txb_objgrpcode.OldEditValue))
			{
				txb_objgrptype.EditValue = null;
			}
			
			if ((txb_objgrpcode.EditValue != null) && (txb_objgrpcode.EditValue.ToString().Length > 0))
			{
				UpdateObjGrpTypeList(txb_objgrpcode.EditValue.ToString());				
			}
			else
			{
				UpdateObjGrpTypeList("");				
			}
		}


		private void UpdateObjGrpTypeList(string objGrpCode)
		{
			if (txb_objgrptype != null)
			{
				// The description column is picked by the language suffix. Single quotes in the
				// code are doubled to keep the string literal intact, and a null code is treated
				// as empty.
				txb_objgrptype.UpdateDataFromSQL("select objgrp_type, objgrp_code || '. ' || objgrp_type || ' - ' || description_" + NordeNia.cStartData.LangSuffix + " from objgrptype where objgrp_code = '" + (objGrpCode ?? "").Replace("'", "''") + "' order by 1");
			}
		}
	


		private void txb_objgrptype_jtcombochanged(object sender, System.EventArgs e)
		{
		}

		private void pan_detpanel_jtdetpaneldataupdated(object sender, System.EventArgs e)
		{
		}
	
		/// <summary>
		/// Before the usual disposal, the current criteria are stored for the form's category. A
		/// form closed with no criteria leaves the earlier stored entries for that category
		/// unchanged.
		/// </summary>
		protected override void Dispose( bool disposing )
		{

			System.Collections.ArrayList srchfields;
			srchfields = pan_detpanel.BuildQuery();
			string s_eftype = "";
			if ((eq_search != null) && ((eq_search.EquipFieldsType != null)))
			{
				s_eftype = eq_search.EquipFieldsType;

			}
			// The mode is stored only when the query is stored, so the two tables keep the same
			// set of categories.
			if (srchfields.Count > 0)
			{
				if ((prev_queries != null))
				{
					if (prev_queries.ContainsKey(FormCategory))
					{
						prev_queries[FormCategory] = srchfields;
					}
					else
					{
						prev_queries.Add(FormCategory, srchfields);
					}

				}
				else
				{
					prev_queries = new System.Collections.Hashtable();
					prev_queries.Add(FormCategory, srchfields);
				}
				if ((prev_equipfieldstype != null))
				{
					if (prev_equipfieldstype.ContainsKey(FormCategory))
					{
						prev_equipfieldstype[FormCategory] = s_eftype;
					}
					else
					{
						prev_equipfieldstype.Add(FormCategory, s_eftype);
					}

				}
				else
				{
					prev_equipfieldstype = new System.Collections.Hashtable();
					prev_equipfieldstype.Add(FormCategory, s_eftype);
				}

			}
		
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// cSearchForm
			// 
			this.Name = "cSearchForm";

		}
		#endregion



		private void btn_save_Click(object sender, System.EventArgs e)
		{
			Save();
			// The parent is disposed whatever Save returns, including when the user cancels the
			// name prompt.
			Parent.Dispose();
		}

		private void btn_cancel_Click(object sender, System.EventArgs e)
		{
			Parent.Dispose();	
		}


	}
}
