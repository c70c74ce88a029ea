/*
 * Provides the equipment detail form on top of cForm. The constructor reads the event string,
 * creates a new record through NewData or loads one through GetData, and picks FormObjectVariant
 * from the event, the category, the "nivaa" level and the "utstyr_k" structure code. SetDetPanel
 * then finds named controls in the detail panel, hooks their events and calls SetFields to set up
 * the budget grids. Paint handlers set "painted" flags so that change handlers only count changes
 * made once a control has drawn, and Save reads those flags to push owner, status and approved
 * changes to child records. Focused-row handlers fill read-only budget totals, and the static
 * MoveIndivid moves or creates individuals for a tree node.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

using JTDBConn;
using NordeNia;
using WELDEBEX;
using JTUserMessage;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace SeldaNex {
	/// <summary>
    /// cEquipForm inherits the functionality of cForm
    /// which is a general form type used in Tjenesteplan
    /// cEqiupForm is a form demonstrating how cForm specializes
    /// general functionality for object specific types
	/// </summary>
    public class cEquipForm : cForm
    {
        /// <summary>
        /// Read-only total boxes found by name ("TOT_BUD", "TOT_INCCOST" and so on) in the detail
        /// panel of the "BUD" grid during SetDetPanel. Any of them stays null when the panel has no
        /// control of that name, and FocusedBudgetRowChanged checks each one for null before
        /// writing to it.
        /// </summary>
        private cJTTextEdit txb_totBudget;
        private cJTTextEdit txb_totIncurredCost;
        private cJTTextEdit txb_totPlannedCost;
        private cJTTextEdit txb_totOrderedCost;
        private cJTTextEdit txb_totRest;
        private cJTTextEdit txb_totCost;

        /// <summary>
        /// Totals from the most recent FocusedBudgetRowChanged pass. They are fields rather than
        /// locals because the total cost and the remainder are computed from the values the earlier
        /// steps of the same pass stored here.
        /// </summary>
        private double d_totInc = 0;
        private double d_totPlan = 0;
        private double d_totOrd = 0;
        private double d_totCost = 0;
        private double d_totBud = 0;

        /// <summary>
        /// Counterparts of the budget total boxes, found in the detail panel of the "BUD_H" grid
        /// and filled by FocusedBudgetHistoryRowChanged.
        /// </summary>
        private cJTTextEdit txb_totHistBudget;
        private cJTTextEdit txb_totHistIncurredCost;
        private cJTTextEdit txb_totHistPlannedCost;
        private cJTTextEdit txb_totHistOrderedCost;
        private cJTTextEdit txb_totHistRest;
        private cJTTextEdit txb_totHistCost;

        /// <summary>
        /// Totals for the history grid. They are kept apart from the "BUD" totals so that
        /// refreshing one tab never feeds the sums of the other.
        /// </summary>
        private double d_totHistInc = 0;
        private double d_totHistPlan = 0;
        private double d_totHistOrd = 0;
        private double d_totHistCost = 0;
        private double d_totHistBud = 0;

        /// <summary>
        /// Lookup edits bound in SetDetPanel by the control names "UTSTYR_K", "EIER" and "STATUS".
        /// Each stays null when the panel has no such control.
        /// </summary>
        private cJTLookUpEdit txb_equiptype;
        private cJTLookUpEdit txb_equipowner;
        private cJTLookUpEdit txb_equipstatus;
        /// <summary>
        /// Each painted flag is set by any Paint of its control. The matching changed flag is set
        /// by the change event only when the painted flag is already true, so a change raised
        /// before the control has ever drawn is ignored. Save reads the changed flags and clears
        /// the owner, status and approved flags once it has handled them.
        /// </summary>
        private bool b_approvedchanged = false;
        private bool b_approvedpainted = false;
        private bool b_ownerchanged = false;
        private bool b_ownerpainted = false;
        private bool b_statuspainted = false;
        private bool b_statuschanged = false;
        /// <summary>
        /// Check edits for "INDIVIDOPPF" and "GODKJENT", assigned in SetDetPanel. b_chbind_painted
        /// gates chb_individ_CheckedChanged in the same way as the other painted flags.
        /// </summary>
        private cJTCheckEdit chb_individ;
        private cJTCheckEdit chb_approved;
        private bool b_chbind_painted = false;
        /// <summary>
        /// The "UTS_KODE" text edit and its "LABEL_UTS_KODE" label. Both SetDetPanel and GetData
        /// rebind the edit to the level-dependent "k" column of "utstyr".
        /// </summary>
        private cJTTextEdit txb_equipcode;
        private cJTLabel lab_equipcode;
        private bool b_equiptypepainted = false;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Grids named "BUD", "BUDCOST" and "BUD_H", found in the panel's ListGrids. SetFields
        /// configures them, and ReleaseDetPanel unhooks the handlers SetFields added.
        /// </summary>
        private cJTDetailGridControl budget;
        private cJTDetailGridControl budget_cost;
        private cJTDetailGridControl budget_history;
        /// <summary>
        /// The panel's tab control and its "TAB_BUD" and "TAB_BUDHIST" pages. The page objects are
        /// kept even after they are removed from the control, so InitializeEqBudget can insert them
        /// again later.
        /// </summary>
        private cJTXtraTabControl tab_control;
        private cJTXtraTabPage tabpage_budget;
        private cJTXtraTabPage tabpage_budget_history;
        /// <summary>
        /// b_budgetshowing tracks whether the budget tabs are in the tab control: GetData sets it
        /// from the "budsjett" column, and SetFields, DisableEqBudget and InitializeEqBudget act on
        /// it and update it. b_budgetInitialized is false while GetData runs, so the focused-row
        /// handlers skip their database totals during loading.
        /// </summary>
        private bool b_budgetshowing = false;
        private bool b_budgetInitialized = false;
        /// <summary>
        /// Cost-type filters passed to the planned and ordered cost queries. All three start true
        /// and are switched by the "VELGPERS", "VELGART" and "VELGDIV" check boxes in
        /// pan_detpanel_jtdetpaneldataupdated.
        /// </summary>
        private bool b_includepers = true;
        private bool b_includeart = true;
        private bool b_includediv = true;
        /// <summary>
        /// Position of "TAB_BUD" in the tab control as found in SetDetPanel. It stays -1 when the
        /// page is absent, and InitializeEqBudget then appends the page instead of inserting it.
        /// </summary>
        private int i_budgettab_index = -1;

        /// <summary>
        /// Read-only views of the three cost filters for code outside the form. They can change
        /// only through the panel check boxes.
        /// </summary>
        public bool IncludePersCost
        {
            get { return b_includepers; }
        }

        public bool IncludeArtCost
        {
            get { return b_includeart; }
        }

        public bool IncludeDivCost
        {
            get { return b_includediv; }
        }

		/// <returns>bool : True or False</returns>
		public override bool Save() {
			
			// Saving needs update privilege on "utstyr". Without it the user sees "NOTPRIV" and
			// the method returns false before any transaction or base save.
			if (NordeNia.cStartData.CheckUpdatePriv("utstyr")){
				// Each propagation choice stays false unless the user answers "Yes" to its prompt
				// below. When the loaded record has no children, no prompt is shown and none of
				// the child updates runs.
				bool b_moveindivs = false;
				bool b_changestatus = false;
				bool b_changeapproved = false;

                // if the selected properties is changed, the individual must be set manually for those who changed
                if(dbval_object != null    &&
                   dbval_object.DSObject != null &&
                   dbval_object.DSObject.Tables["utstyr"] != null &&
                   dbval_object.DSObject.Tables["utstyr"].Rows.Count>0 && 
                   WELDEBEX.cEquipment.HasChildren(formactiveconn, dbval_object.DSObject.Tables["utstyr"].Rows[0]["objid"].ToString()) ) 
                {
					// There is one Yes/No prompt per changed flag, and a flag only gets its prompt
					// if the user changed that control after it painted. The answers are collected
					// before any database work, so the questions never appear in the middle of a
					// transaction.
					if (b_ownerchanged) 
						if (JTUserMessage.cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("CHANGEOWNER"), NordeNia.cStartData.JTAppMainName) == "Yes")
							b_moveindivs = true;
					if (b_statuschanged) 
						if (JTUserMessage.cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("CHANGEEQUIPSTATUS"), NordeNia.cStartData.JTAppMainName) == "Yes")
							b_changestatus = true;
					if (b_approvedchanged) 
						if (JTUserMessage.cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("CHANGEEQUIPAPPROVED"), NordeNia.cStartData.JTAppMainName) == "Yes")
							b_changeapproved = true;
				}

				// Start a transaction if not one has been started already
				formactiveconn.BeginTransaction();
				
				// The local copy of the form mode is taken before base.Save, so the "New" test
				// after the save sees the mode that was in effect when Save started.
				string s_formmode = this.s_formmode;
				// Always Save the original data
				// Because saving the substructure here could
				// preceed saving the master structure
				bool b_save = base.Save();
				
				// Now we have a new object, and we update the panel according to
				// this
				if (b_save) {
					// A record saved from "New" mode has its panel reloaded with FormObjectID,
					// FormCategory and FormObjectPropType. This happens before the child updates,
					// which also use FormObjectID.
					if (s_formmode == "New") pan_detpanel.UpdatePanelData(FormObjectID, FormCategory, FormObjectPropType);
		            // The new owner comes from the lookup's EditValue, or an empty string when the
		            // control or its value is null. UpdateEquipOwner runs in a transaction of its
		            // own that is rolled back unless the call returns "OK". The changed flag is
		            // cleared on both outcomes.
		            if (b_moveindivs) {
				        string S_tmpobject = "";
                        if(txb_equipowner != null && txb_equipowner.EditValue != null) {
                            S_tmpobject = txb_equipowner.EditValue.ToString();
                        }
                        // Each child update opens its own transaction after the base save. A
                        // rollback here therefore only undoes this one update, not the record
                        // saved by base.Save.
                        formactiveconn.BeginTransaction();
                        if (WELDEBEX.cEquipment.UpdateEquipOwner(formactiveconn, FormObjectID, S_tmpobject) != "OK") {
                            formactiveconn.Rollback();
                        } else {
                            formactiveconn.Commit();
                        }
                        
                        b_ownerchanged = false;
                    }

                    // Status propagation uses the same pattern as the owner: the value comes from
                    // the status lookup, falling back to an empty string, and UpdateEquipStatus
                    // must return "OK" for a commit.
                    if (b_changestatus) {
                        string S_tmpobject = "";
                        if(txb_equipstatus != null && txb_equipstatus.EditValue != null) {
                            S_tmpobject = txb_equipstatus.EditValue.ToString();
                        }
                        formactiveconn.BeginTransaction();
                        if (WELDEBEX.cEquipment.UpdateEquipStatus(formactiveconn, FormObjectID, S_tmpobject) != "OK") {
                            formactiveconn.Rollback();
                        } else {
                            formactiveconn.Commit();
                        }
                        b_statuschanged = false;
                    } else if (b_statuschanged) {
                        string S_tmpobject = "";
                        if(txb_equipstatus != null && txb_equipstatus.EditValue != null) {
                            S_tmpobject = txb_equipstatus.EditValue.ToString();
                        }
                        formactiveconn.BeginTransaction();
                        if (cJobSpes.UpdateAOSStatus(formactiveconn, FormObjectID, S_tmpobject, "", false) != "OK") {
                            formactiveconn.Rollback();
                        } else {
                            formactiveconn.Commit();
                        }
                    }

                    // The approved value is read from the saved row's "godkjent" column, not from
                    // the check box. So the value propagated is the one base.Save stored.
                    if (b_changeapproved) {
                        string S_tmpobject = dbval_object.DSObject.Tables["utstyr"].Rows[0]["godkjent"].ToString();
                        formactiveconn.BeginTransaction();
                        if (WELDEBEX.cEquipment.UpdateEquipApprovedStatus(formactiveconn, FormObjectID, S_tmpobject) != "OK") {
                            formactiveconn.Rollback();
                        } else {
                            formactiveconn.Commit();
                        }
                        b_approvedchanged = false;
                    }
                }

				// Only the base save decides the return value. A rolled-back child update still
				// returns true when base.Save succeeded.
				return b_save;
			} else {
				JTUserMessage.cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
				return false;
			}
		}

        /// <summary>
        /// Get object from the database
        /// </summary>
        /// <param name="s_nodecode">
        /// object key
        /// </param>
        /// <returns>
        /// bool : True if the object is found
        /// </returns>
        public override bool GetData(string s_nodecode) {
            // The budget flag is lowered before base.GetData and raised again at the end, whatever
            // the result. While it is low, the focused-row handlers skip the database totals.
            bool b_ret = false;
            b_budgetInitialized = false;
            b_ret = base.GetData(s_nodecode);
            if(b_ret) {
                // The category and "nivaa" of the loaded row decide which "k" column the code edit
                // binds to.
                string ss_category = dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["kategori"].ToString();
                if(txb_equipcode != null) {
                    int i_nivaa = NordeNia.cFunctions.ObjectIdToInt(dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["nivaa"]);
                    // Only category "U" uses the level: level n of 1 or more binds to "k" + n, and
                    // a level below 1 binds to "k1". Every other category binds to "k1". For
                    // example, "U" with nivaa 3 gives "utstyr.k3", while any other category with
                    // nivaa 3 gives "utstyr.k1".
                    string s_ieark = "k1";
                    if( ss_category == "U" ) {
                        if(i_nivaa < 1) {
                            s_ieark = "k1";
                        } else {
                            s_ieark = "k" + i_nivaa.ToString();
                        }
                    }
                    // Existing bindings are cleared first. WinForms throws when a second binding
                    // targets the same property, and SetDetPanel or an earlier GetData has already
                    // bound EditValue.
                    txb_equipcode.DataBindings.Clear();
                    txb_equipcode.DataBindings.Add("EditValue", dbval_object.DSObject, "utstyr." + s_ieark);

                    // The label prompt text comes from cCommonSQL.EquipLevelPrompt for the
                    // category and level, so it follows the same level as the bound column.
                    if(lab_equipcode != null) lab_equipcode.PromptText = cCommonSQL.EquipLevelPrompt(formactiveconn, ss_category, i_nivaa.ToString());
                }

                // The image id is stored on the form and also pushed to the panel picture.
                // mnu_image_Click later changes the same column.
                this.s_image_id = FormDataSet.Tables[FormObjectTableName].Rows[0]["image_id"].ToString();

                if(pan_detpanel != null) { pan_detpanel.UpdatePicture(dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["image_id"].ToString()); }

                // The level defaults to 10 when the table has no "nivaa" column or the value is
                // empty. Otherwise it is converted with Convert.ToInt32.
                string tmp_struct = FormDataSet.Tables[FormObjectTableName].Rows[0]["utstyr_k"].ToString();
                int tmp_level = 10;
                if(FormDataSet.Tables[FormObjectTableName].Columns.Contains("nivaa")) {
                    if(FormDataSet.Tables[FormObjectTableName].Rows[0]["nivaa"].ToString().Length > 0) {
                        tmp_level = Convert.ToInt32(FormDataSet.Tables[FormObjectTableName].Rows[0]["nivaa"]);
                    } else {
                        tmp_level = 10;
                    }
                } else {
                    tmp_level = 10;
                }
                // The variant is only chosen for the "utstyr" table and a non-empty "utstyr_k".
                // Otherwise FormObjectVariant keeps the value the constructor gave it.
                if(FormObjectTableName.ToLower() == "utstyr") {
                    if(tmp_struct.Length > 0) {
                        // For code plan "EBL" and category "U", the variant depends on the level
                        // relative to NoOfEquipLevels. With 10 levels: level 3 gives "EQUIPGROUP",
                        // 5 gives "AREA", 6 gives "GROUP". Level 8 uses the structure code when it
                        // is "STD"; otherwise it uses the "StdKatIkkeKomp" parameter if set, and
                        // the structure code if not. Other plans and categories use the structure
                        // code directly.
                        if(cStartData.CodePlanName == "EBL") {
                            if(ss_category == "U") {
                                if(tmp_level < cStartData.NoOfEquipLevels - 5) {
                                    FormObjectVariant = "EQUIPGROUP";
                                } else if(tmp_level == (cStartData.NoOfEquipLevels - 5)) {
                                    FormObjectVariant = "AREA";
                                } else if(tmp_level == (cStartData.NoOfEquipLevels - 4)) {
                                    FormObjectVariant = "GROUP";
                                } else {
                                    if(tmp_struct.Length > 0) {
                                        if(tmp_struct == "STD") {
                                            FormObjectVariant = tmp_struct;
                                        } else {
                                            // The parameter replaces any structure code other than
                                            // "STD" at component levels. An unset or empty
                                            // parameter keeps the code from the row.
                                            string tmp_stdkat = cStartData.GetJTParameter("StdKatIkkeKomp");
                                            if(tmp_stdkat != null && tmp_stdkat.Length > 0) {
                                                FormObjectVariant = tmp_stdkat;
                                            } else {
                                                FormObjectVariant = tmp_struct;
                                            }
                                        }
                                    } else {
                                        FormObjectVariant = "";
                                    }
                                }
                            } else {
                                FormObjectVariant = tmp_struct;
                            }
                        } else {
                            FormObjectVariant = tmp_struct;
                        }
                    }
                }
                // Inside the try, a "budsjett" value of "J" marks the budget tabs to be shown;
                // this method never clears the flag. Missing columns end up in the empty catch and
                // leave the variant as already chosen.
                try {
                    if(FormObjectTableName.ToLower() == "utstyr") {
                        if(FormDataSet.Tables[FormObjectTableName].Rows[0]["budsjett"].ToString() == "J") {
                            b_budgetshowing = true;
                        }
                        // For FormCategory "EIENDOM", the level overrides any variant chosen
                        // above: "1" gives STD, "2" GNR, "3" BNR, "4" FNR, "5" SNR, and any other
                        // value STD.
                        if(FormCategory == "EIENDOM") {
                            string tmpNivaa = FormDataSet.Tables[FormObjectTableName].Rows[0]["nivaa"].ToString();
                            if(tmpNivaa == "1") {
                                FormObjectVariant = "STD";
                            } else if(tmpNivaa == "2") {
                                FormObjectVariant = "GNR";
                            } else if(tmpNivaa == "3") {
                                FormObjectVariant = "BNR";
                            } else if(tmpNivaa == "4") {
                                FormObjectVariant = "FNR";
                            } else if(tmpNivaa == "5") {
                                FormObjectVariant = "SNR";
                            } else {
                                FormObjectVariant = "STD";
                            }
                        }
                    }
                } catch {
                    // tmp_struct not found, just let FormObjectVariant be the default value
                }
            }

            // Raised even when base.GetData returned false, so focus events after a failed load
            // are not suppressed.
            b_budgetInitialized = true;

            return b_ret;
        }

		/// <summary>
        /// Initialize a new object
		/// </summary>
		/// <param name="scat">
        /// transaction variant, passed to the object
		/// </param>
		/// <param name="scode">
		/// key value for the object 
		/// </param>
		/// <returns>
		/// void
		/// </returns>
        public override void NewData(string scat, string scode) {
			
			// The base creates the new row. An empty table afterwards is treated as missing
			// privilege and raised as a cDBException. The constructor's cDBException handler shows
			// its message without disposing the form.
			base.NewData(scat, scode);

			if ( dbval_object.DSObject.Tables[FormObjectTableName].Rows.Count == 0) {
				throw new JTDBConn.cDBException("NoPrivilegies");
			}
        }

        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="conn">Connection object</param>
        public cEquipForm(cDBConn conn) : base() {
        }

        /// <summary>
        /// Convenience overload that opens the form as a top-level form by passing b_sub as false.
        /// </summary>
        public cEquipForm(cDBConn conn, cNodeType jtnode, string s_category, string s_objevent) : this(conn, jtnode, s_category, s_objevent, false) {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="conn">Connection object</param>
        /// <param name="jtnode">Node object</param>
        /// <param name="s_dbobj">Database object type</param>
        public cEquipForm(cDBConn conn, cNodeType jtnode, string s_category, string s_objevent, bool b_sub) : base(conn, jtnode, s_category, s_objevent, b_sub) {
            // The first three characters of s_objevent choose between creating ("New") and loading
            // ("Get"). An event shorter than three characters makes Substring throw, which ends in
            // the general catch: ExceptionHandling runs and the form is disposed.
            try {
				if( s_objevent.Substring(0,3) == "New")
				{
					// This privilege check only covers new records and runs before NewData. The
					// plain "NoPrivilegies" Exception it throws makes the catch dispose the form
					// and set CancelFormShow.
					if(!NordeNia.cStartData.CheckUpdatePriv("utstyr"))
					{
						JTUserMessage.cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
						throw new Exception("NoPrivilegies");
					}

					// "New_Equip" alone gives variant "STD". A longer "New_Equip…" event takes its
					// upper-cased suffix as both variant and property type. For example,
					// "New_EquipArea" yields "AREA", "New_EquipGroup" yields "GROUP" and
					// "New_EquipEquipGroup" yields "EQUIPGROUP", the same values the explicit
					// branches below assign.
					if ( s_objevent == "New_Equip" ) {
                        FormObjectVariant = "STD";
                    } else if ( s_objevent.Length > 9 && s_objevent.Substring(0, 9) == "New_Equip" ) {
                        FormObjectVariant = s_objevent.Substring(9).ToUpper();
                        FormObjectPropType = FormObjectVariant;
                    } else if (s_objevent == "New_EquipEquipGroup") {
                        FormObjectVariant = "EQUIPGROUP";
                        FormObjectPropType = FormObjectVariant;
                    } else if (s_objevent == "New_EquipArea") {
                        FormObjectVariant = "AREA";
                        FormObjectPropType = FormObjectVariant;
                    } else if (s_objevent == "New_EquipGroup") {
                        FormObjectVariant = "GROUP";
                        FormObjectPropType = FormObjectVariant;
                    } else if (s_objevent == "New_Property") {
						if ( jtnode.NodeLevel == 1 ) {
							FormObjectVariant = "GNR";
						} else if ( jtnode.NodeLevel == 2 ) {
							FormObjectVariant = "BNR";
						} else if ( jtnode.NodeLevel == 3 ) {
							FormObjectVariant = "FNR";
						} else if ( jtnode.NodeLevel == 4 ) {
							FormObjectVariant = "SNR";
						} else if ( jtnode.NodeLevel == -99 ) {
							FormObjectVariant = "STD";
						}
 					}

					// A new individual under a node that is not an object is created with the
					// category joined to the node code and key "0". Every other new record uses
					// FormCategory and FormObjectID.
					if(s_objevent == "New_Individ" && jtnode.IsObject == false) {
						NewData(FormCategory + jtnode.NodeCode, "0");
					} else {
						NewData(FormCategory, FormObjectID);
					}

					// These steps seed the row NewData just created. Plain "New_Equip" only sets
					// "fysiskutstyr" to "J". Suffix events write the variant into "utstyr_k" and
					// load its properties through NewProperties. The three named events get
					// explicit NewProperties calls.
					if (s_objevent == "New_Equip") {
                        FormDataSet.Tables[FormObjectTableName].Rows[0]["fysiskutstyr"] = "J";
                    } else if (s_objevent.Length > 9 && s_objevent.Substring(0, 9) == "New_Equip" && s_objevent != "New_EquipEquipGroup" && s_objevent != "New_EquipArea" && s_objevent != "New_EquipGroup") 
					{
                        FormDataSet.Tables[FormObjectTableName].Rows[0]["utstyr_k"] = FormObjectVariant;
                        this.dbval_object.NewProperties(FormObjectVariant);
                    } 
					else if (s_objevent == "New_EquipEquipGroup") 
					{
                        FormDataSet.Tables[FormObjectTableName].Rows[0]["utstyr_k"] = FormObjectVariant;
                        this.dbval_object.NewProperties("EQUIPGROUP");
                    } 
					else if (s_objevent == "New_EquipArea") 
					{
                        FormDataSet.Tables[FormObjectTableName].Rows[0]["utstyr_k"] = FormObjectVariant;
                        // Under "EBL" with more than 6 levels, a new area gets nivaa
                        // NoOfEquipLevels - 5. That is exactly the level GetData maps back to
                        // "AREA"; with 10 levels, for example, nivaa becomes 5.
                        if(cStartData.CodePlanName == "EBL" && cStartData.NoOfEquipLevels > 6 ) FormDataSet.Tables[FormObjectTableName].Rows[0]["nivaa"] = cStartData.NoOfEquipLevels - 5;
                        this.dbval_object.NewProperties("AREA");
                    } 
					else if (s_objevent == "New_EquipGroup") 
					{
                        FormDataSet.Tables[FormObjectTableName].Rows[0]["utstyr_k"] = FormObjectVariant;
                        this.dbval_object.NewProperties("GROUP");
                    }
          
                } 
				else if(s_objevent.Substring(0,3) == "Get") 
				{
				// An "RCMKOMM" node presets the variant before loading. GetData only replaces it
				// when the loaded "utstyr" row has a structure code or the category is "EIENDOM".
				if ( jtnode.ObjectCatType == "RCMKOMM" ) {
				FormObjectVariant = "RCMKOMM";
                    }
					// A failed load throws "DataNotFound", which the catch turns into disposing
					// the form without a message.
					if(!GetData(FormObjectID)) {
						throw new Exception("DataNotFound");
					}
				}

				// The panel is built only after the data and the variant are settled, because
				// SetDetPanel reads both. If it fails, the form disposes itself.
				if ( !SetDetPanel() ) {
					this.Dispose();
				}
			}
    		catch(cDBException dbex)
			{
				// Database errors, including the "NoPrivilegies" raised by NewData, only show
				// their JTMessage. The form is not disposed on this path.
				JTUserMessage.cUserMessage.ShowMessage(dbex.JTMessage);
			}
			catch(Exception e)
			{
				// Plain exceptions are told apart by their message text. "DataNotFound" and
				// "NoPrivilegies" dispose quietly, the latter also cancelling the show; anything
				// else is reported through ExceptionHandling before disposal.
				if (e.Message == "DataNotFound") {
					this.Dispose();
				} else if (e.Message == "NoPrivilegies") {
					this.Dispose();
					this.CancelFormShow = true;
				} else {
					JTUserMessage.cUserMessage.ExceptionHandling(e);
					this.Dispose();
				}
			}
        }

        /// <summary>
        /// Variant "EMPTY" skips building the panel, so the method returns false and the
        /// constructor disposes the form. Otherwise the base builds the panel, and this override
        /// wires up its named controls.
        /// </summary>
        protected override bool SetDetPanel() {
            bool b_ret = false;
            string S_kode = string.Empty;
            // Everything after this test only runs for a real variant, including the final
            // SetFields call.
            if (FormObjectVariant != "EMPTY") {
                b_ret = base.SetDetPanel();
                if (b_ret) {

                    // Tilordne knyttegruppen til detaljpanelet
                    pan_detpanel.jtdetpaneldataupdated += new EventHandler(pan_detpanel_jtdetpaneldataupdated);

                    // The data-updated handler is attached before the panel is added to the form.
                    // It forwards the cost-filter and "BUDSJETT" check-box changes to this form.
                    this.Controls.Add(pan_detpanel);

					// writes events for the text controls
					for (int i=0;i<pan_detpanel.TextControlsVal.Count;++i){
                        //is created when pan_detpanel is initialised and has further build supporting complete panel (e.g. textelebels)
						if (((System.Windows.Forms.Control)pan_detpanel.TextControlsVal[i]).Name.ToUpper() == "UTS_KODE"){
							// The code edit gets the same "k" column binding as in GetData, except
							// that category "ADM" also follows the level here. For example, "ADM"
							// with nivaa 2 binds "utstyr.k2".
							txb_equipcode = (cJTTextEdit)pan_detpanel.TextControlsVal[i];
                            lab_equipcode = (cJTLabel)GetControl("LABEL_UTS_KODE");
                            if(dbval_object.DSObject.Tables[FormObjectTableName].Rows.Count > 0) {
							    string S_category = dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["kategori"].ToString();
                                int i_nivaa = NordeNia.cFunctions.ObjectIdToInt(dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["nivaa"]);
                                // The level column rule only applies to categories "U" and "ADM".
                                // Every other category binds to "k1".
                                string s_ieark = "k1";
                                if(S_category == "U" || S_category == "ADM") {
                                    if(i_nivaa < 1) {
                                        s_ieark = "k1";
                                    } else {
                                        s_ieark = "k" + i_nivaa.ToString();
                                    }
                                }
                                // Clearing first avoids a second binding to EditValue when the
                                // panel is rebuilt on the same edit.
                                txb_equipcode.DataBindings.Clear();
                                txb_equipcode.DataBindings.Add("EditValue", dbval_object.DSObject, "utstyr." + s_ieark);
							
								// Bruke kodeplan for prompttekst med plassjektenr.
								S_kode = lab_equipcode.Text;
								if(lab_equipcode != null) lab_equipcode.PromptText = cCommonSQL.EquipLevelPrompt(formactiveconn, S_category, i_nivaa.ToString());
							
								// For category "DP", the label text captured before PromptText was
								// set is written back to Text.
								if(S_category == "DP")
								{
									lab_equipcode.Text = S_kode;
								}
                            }
						}
					}

					//writes events for the the lookupedits (combobox)
					for(int i=0; i < pan_detpanel.LookupEdits.Count; ++i) {
						// Controls are matched by upper-cased name. Each matched lookup gets a
						// Paint handler that sets its painted flag and a jtcombochanged handler
						// that records a change only after that.
						if (((System.Windows.Forms.Control)pan_detpanel.LookupEdits[i]).Name.ToUpper() == "UTSTYR_K") {
							txb_equiptype = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];
							((System.Windows.Forms.Control)txb_equiptype).Paint += new System.Windows.Forms.PaintEventHandler(txb_equiptype_Paint);
							txb_equiptype.jtcombochanged += new System.EventHandler(txb_equiptype_jtvalidate);
						} else 	if (((System.Windows.Forms.Control)pan_detpanel.LookupEdits[i]).Name.ToUpper() == "EIER") {
							txb_equipowner = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];
							((System.Windows.Forms.Control)txb_equipowner).Paint += new System.Windows.Forms.PaintEventHandler(txb_equipowner_Paint);
							txb_equipowner.jtcombochanged += new System.EventHandler(txb_equipowner_jtcombochanged);
						} else 	if (((System.Windows.Forms.Control)pan_detpanel.LookupEdits[i]).Name.ToUpper() == "STATUS") {
							txb_equipstatus = (cJTLookUpEdit)pan_detpanel.LookupEdits[i];
							// Users who are not administrators get a read-only status lookup, so
							// its change flag can only be set for administrators.
							if (!cStartData.CheckIfAdmin()) txb_equipstatus.Properties.ReadOnly = true;
							((System.Windows.Forms.Control)txb_equipstatus).Paint += new System.Windows.Forms.PaintEventHandler(txb_equipstatus_Paint);
							txb_equipstatus.jtcombochanged += new System.EventHandler(txb_equipstatus_jtcombochanged);
						}
					}

					//writes events for the the combobox)
					for(int i=0; i < pan_detpanel.CheckEdits.Count; ++i) {
						// The same painted/changed pairing is used for the "INDIVIDOPPF" and
						// "GODKJENT" check edits.
						if (((System.Windows.Forms.Control)pan_detpanel.CheckEdits[i]).Name.ToUpper() == "INDIVIDOPPF") {
							chb_individ = (cJTCheckEdit)pan_detpanel.CheckEdits[i];
							((System.Windows.Forms.Control)chb_individ).Paint += new System.Windows.Forms.PaintEventHandler(chb_individ_Paint);
							chb_individ.CheckedChanged += new System.EventHandler(chb_individ_CheckedChanged);
						} else if (((System.Windows.Forms.Control)pan_detpanel.CheckEdits[i]).Name.ToUpper() == "GODKJENT") {
							chb_approved = (cJTCheckEdit)pan_detpanel.CheckEdits[i];
							((System.Windows.Forms.Control)chb_approved).Paint += new System.Windows.Forms.PaintEventHandler(chb_approved_Paint);
							chb_approved.CheckedChanged += new System.EventHandler(chb_approved_CheckedChanged);
						}
					}

                    // Bruker hele bildet som "knappen" for å velge bilde)
                    // som legges til utstyret hvis det er "nytt"
                    if(pan_detpanel.THB != null) {
                        // The picture gets a context menu with a single "CONNIMAGE" item at index
                        // 0. ReleaseDetPanel later unhooks the click through MenuItems[0], so it
                        // depends on that position.
                        ContextMenu cmnu_image = new ContextMenu();
                        MenuItem mnu_image = new MenuItem();
                        mnu_image.Text = cJTApplicationText.GetUserMessage("CONNIMAGE");
                        mnu_image.Click += new System.EventHandler(mnu_image_Click);
                        mnu_image.Index = 0;
                        cmnu_image.MenuItems.Add(0, mnu_image);
                        pan_detpanel.THB.ContextMenu = cmnu_image;
                    }

                    // sets events for the Alert grid to make autowidth handling for deviation grid ugodkjent avvik
                    if(pan_detpanel.ListGrids != null) {
                        for(int i = 0; i < pan_detpanel.ListGrids.Count; ++i) {
                            // The total boxes in the "BUD" detail panel are made read-only. Their
                            // text is always computed by FocusedBudgetRowChanged and never typed
                            // in.
                            if(((System.Windows.Forms.Control)pan_detpanel.ListGrids[i]).Name.ToUpper() == "BUD") {
                                budget = (cJTDetailGridControl)pan_detpanel.ListGrids[i];
                                if(budget.GridControlDetPanel != null && budget.GridControlDetPanel.TextControlsVal != null) {
                                    for(int j = 0; j < budget.GridControlDetPanel.TextControlsVal.Count; ++j) {
                                        if(((System.Windows.Forms.Control)budget.GridControlDetPanel.TextControlsVal[j]).Name.ToUpper() == "TOT_BUD") {
                                            txb_totBudget = (cJTTextEdit)budget.GridControlDetPanel.TextControlsVal[j];
                                            txb_totBudget.Properties.ReadOnly = true;
                                    	} else if(((System.Windows.Forms.Control)budget.GridControlDetPanel.TextControlsVal[j]).Name.ToUpper() == "TOT_INCCOST") {
                                            txb_totIncurredCost = (cJTTextEdit)budget.GridControlDetPanel.TextControlsVal[j];
                                            txb_totIncurredCost.Properties.ReadOnly = true;
                                    	} else if(((System.Windows.Forms.Control)budget.GridControlDetPanel.TextControlsVal[j]).Name.ToUpper() == "TOT_PLANCOST") {
                                            txb_totPlannedCost = (cJTTextEdit)budget.GridControlDetPanel.TextControlsVal[j];
                                            txb_totPlannedCost.Properties.ReadOnly = true;
                                    	} else if(((System.Windows.Forms.Control)budget.GridControlDetPanel.TextControlsVal[j]).Name.ToUpper() == "TOT_ORDCOST") {
                                            txb_totOrderedCost = (cJTTextEdit)budget.GridControlDetPanel.TextControlsVal[j];
                                            txb_totOrderedCost.Properties.ReadOnly = true;
                                    	} else if(((System.Windows.Forms.Control)budget.GridControlDetPanel.TextControlsVal[j]).Name.ToUpper() == "TOT_REST") {
                                            txb_totRest = (cJTTextEdit)budget.GridControlDetPanel.TextControlsVal[j];
                                            txb_totRest.Properties.ReadOnly = true;
                                    	} else if(((System.Windows.Forms.Control)budget.GridControlDetPanel.TextControlsVal[j]).Name.ToUpper() == "TOT_COST") {
                                            txb_totCost = (cJTTextEdit)budget.GridControlDetPanel.TextControlsVal[j];
                                            txb_totCost.Properties.ReadOnly = true;
                                        }
                                    }
                                }
                            } else if(((System.Windows.Forms.Control)pan_detpanel.ListGrids[i]).Name.ToUpper() == "BUDCOST") {
                                // The "BUDCOST" grid is only stored here; SetFields sets its view
                                // options.
                                budget_cost = (cJTDetailGridControl)pan_detpanel.ListGrids[i];
                            } else if(((System.Windows.Forms.Control)pan_detpanel.ListGrids[i]).Name.ToUpper() == "BUD_H") {
                                // The history detail panel gets the same read-only total boxes. In
                                // addition, every memo edit in it is made read-only.
                                budget_history = (cJTDetailGridControl)pan_detpanel.ListGrids[i];
                                if(budget_history.GridControlDetPanel != null) {
                                    if(budget_history.GridControlDetPanel.TextControlsVal != null) {
                                        for(int j = 0; j < budget_history.GridControlDetPanel.TextControlsVal.Count; ++j) {
                                            if(((System.Windows.Forms.Control)budget_history.GridControlDetPanel.TextControlsVal[j]).Name.ToUpper() == "TOT_BUD") {
                                                txb_totHistBudget = (cJTTextEdit)budget_history.GridControlDetPanel.TextControlsVal[j];
                                                txb_totHistBudget.Properties.ReadOnly = true;
                                        	} else if(((System.Windows.Forms.Control)budget_history.GridControlDetPanel.TextControlsVal[j]).Name.ToUpper() == "TOT_INCCOST") {
                                                txb_totHistIncurredCost = (cJTTextEdit)budget_history.GridControlDetPanel.TextControlsVal[j];
                                                txb_totHistIncurredCost.Properties.ReadOnly = true;
                                        	} else if(((System.Windows.Forms.Control)budget_history.GridControlDetPanel.TextControlsVal[j]).Name.ToUpper() == "TOT_PLANCOST") {
                                                txb_totHistPlannedCost = (cJTTextEdit)budget_history.GridControlDetPanel.TextControlsVal[j];
                                                txb_totHistPlannedCost.Properties.ReadOnly = true;
                                        	} else if(((System.Windows.Forms.Control)budget_history.GridControlDetPanel.TextControlsVal[j]).Name.ToUpper() == "TOT_ORDCOST") {
                                                txb_totHistOrderedCost = (cJTTextEdit)budget_history.GridControlDetPanel.TextControlsVal[j];
                                                txb_totHistOrderedCost.Properties.ReadOnly = true;
                                        	} else if(((System.Windows.Forms.Control)budget_history.GridControlDetPanel.TextControlsVal[j]).Name.ToUpper() == "TOT_REST") {
                                                txb_totHistRest = (cJTTextEdit)budget_history.GridControlDetPanel.TextControlsVal[j];
                                                txb_totHistRest.Properties.ReadOnly = true;
                                        	} else if(((System.Windows.Forms.Control)budget_history.GridControlDetPanel.TextControlsVal[j]).Name.ToUpper() == "TOT_COST") {
                                                txb_totHistCost = (cJTTextEdit)budget_history.GridControlDetPanel.TextControlsVal[j];
                                                txb_totHistCost.Properties.ReadOnly = true;
                                            }
                                        }
                                    }
                                    if(budget_history.GridControlDetPanel.MemoEdits != null) {
                                        for(int j = 0; j < budget_history.GridControlDetPanel.MemoEdits.Count; ++j) {
									        // bare for å gjøre alt "read only"
											((cJTMemoEdit)budget_history.GridControlDetPanel.MemoEdits[j]).Properties.ReadOnly = true;
                                        }
                                    }
                                }
                            } else if(((System.Windows.Forms.Control)pan_detpanel.ListGrids[i]).Name.ToUpper() == "ALERT_U") {
                                // Grids named "ALERT_U" or containing "RESSURSER" have column
                                // auto-width turned off. If the main view is not a GridView, the
                                // cast fails and the empty catch ignores it.
                                cJTDetailGridControl gridcontrol = (cJTDetailGridControl)pan_detpanel.ListGrids[i];
                                try {
                                    ((GridView)gridcontrol.MainView).OptionsView.ColumnAutoWidth = false;
                                } catch {
                                    // report even smaller error
                                }
                            } else if( ((System.Windows.Forms.Control)pan_detpanel.ListGrids[i]).Name.ToUpper().IndexOf("RESSURSER") > -1  ) {
                                cJTDetailGridControl gridcontrol = (cJTDetailGridControl)pan_detpanel.ListGrids[i];
                                try {
                                    ((GridView)gridcontrol.MainView).OptionsView.ColumnAutoWidth = false;
                                } catch {
                                    // report even smaller error
                                }
                            } else if (((System.Windows.Forms.Control)pan_detpanel.ListGrids[i]).Name.ToUpper().IndexOf("TILSTAND") > -1) {
                                cJTDetailGridControl gridcontrol = (cJTDetailGridControl)pan_detpanel.ListGrids[i];
                                // Grids whose name contains "TILSTAND" switch to list view when
                                // the "ShowCondInList" parameter is "J".
                                if(cStartData.GetJTParameter("ShowCondInList") == "J") {
                                    gridcontrol.ToggleListView();
                                }
                            } else if(((System.Windows.Forms.Control)pan_detpanel.ListGrids[i]).Name.ToUpper().IndexOf("DEFORMASJON") > -1 ||
                                        ((System.Windows.Forms.Control)pan_detpanel.ListGrids[i]).Name.ToUpper().IndexOf("LEKKASJE") > -1 ||
                                        ((System.Windows.Forms.Control)pan_detpanel.ListGrids[i]).Name.ToUpper().IndexOf("NEDBOR") > -1 ||
                                        ((System.Windows.Forms.Control)pan_detpanel.ListGrids[i]).Name.ToUpper().IndexOf("PORE") > -1 ||
                                        ((System.Windows.Forms.Control)pan_detpanel.ListGrids[i]).Name.ToUpper().IndexOf("VANNSTAND") > -1) {
                                cJTDetailGridControl gridcontrol = (cJTDetailGridControl)pan_detpanel.ListGrids[i];
                                // The measurement grids whose names are matched above switch to
                                // list view when "ShowMeasurePointsInList" is "J".
                                if(cStartData.GetJTParameter("ShowMeasurePointsInList") == "J") {
                                    gridcontrol.ToggleListView();
                                }
                            }
                        }
                    }

                    // Changing the selected tab recomputes the totals. The loop records the budget
                    // tab's index so InitializeEqBudget can later put it back in the same place.
                    if(pan_detpanel.PanTabControl != null) {
                        tab_control = (cJTXtraTabControl)pan_detpanel.PanTabControl;
                        tab_control.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(tab_control_SelectedPageChanged);
                        for(int iXtraTab = 0; iXtraTab < tab_control.TabPages.Count; ++iXtraTab) {
                            cJTXtraTabPage tabpage = (cJTXtraTabPage)tab_control.TabPages[iXtraTab];
                            if(tabpage.Name.ToUpper() == "TAB_BUD") {
                                tabpage_budget = tabpage;
                                i_budgettab_index = iXtraTab;
							} else if(tabpage.Name.ToUpper() == "TAB_BUDHIST") {
                                tabpage_budget_history = tabpage;
                            }
                        }
                    }
				}
				
				// SetFields only runs in "Get" or "New" mode and after the loops above, because it
				// configures the grids and tab pages those loops found.
				if (s_formmode == "Get" || s_formmode == "New" )
					SetFields();

			}
			return b_ret;
        }

		/// <summary>
		/// A change counts only after the check box has painted. Save reads the flag to decide
		/// whether to ask about propagating the approved value.
		/// </summary>
		private void chb_approved_CheckedChanged(object sender, System.EventArgs e) {
			if (b_approvedpainted) {
				// Her har brukeren klikket på den
				b_approvedchanged = true;
			}
		}

		/// <summary>
		/// Any paint sets the flag for good. From then on, every approved change is treated as a
		/// user change.
		/// </summary>
		private void chb_approved_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			b_approvedpainted = true;
		}

		/// <summary>
		/// Same gate as the other lookups. The flag leads Save either to UpdateEquipStatus or to
		/// UpdateAOSStatus.
		/// </summary>
		private void txb_equipstatus_jtcombochanged(object sender, System.EventArgs e) {
			if (b_statuspainted) {
				// Her har brukeren klikket på den
				b_statuschanged = true;
			}
		}

		private void txb_equipstatus_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			b_statuspainted = true;
		}

		/// <summary>
		/// \brief Subrutine for å frigjøre event på komponenter
		/// </summary>
		protected void ReleaseDetPanel() {
			
			// Handlers are removed by building new delegates for the same target and method. These
			// compare equal to the ones added, so the subscriptions the form made are taken off
			// the panel's controls.
			if ( pan_detpanel != null) {

				// Frigjører knyttegruppen fra detaljpanelet
				pan_detpanel.jtdetpaneldataupdated -= new EventHandler(pan_detpanel_jtdetpaneldataupdated);
			
				// Frigjøre for å unngå event for tomt panel
				if(txb_equiptype != null) {
					((System.Windows.Forms.Control)txb_equiptype).Paint -= new System.Windows.Forms.PaintEventHandler(txb_equiptype_Paint);
					txb_equiptype.jtcombochanged -= new System.EventHandler(txb_equiptype_jtvalidate);
					txb_equiptype = null;
				} else if(txb_equipowner != null) {
					((System.Windows.Forms.Control)txb_equipowner).Paint -= new System.Windows.Forms.PaintEventHandler(txb_equipowner_Paint);
					txb_equipowner.jtcombochanged -= new System.EventHandler(txb_equipowner_jtcombochanged);
					txb_equipowner = null;
				}


                if (chb_individ != null)
                {
                    ((System.Windows.Forms.Control)chb_individ).Paint -= new System.Windows.Forms.PaintEventHandler(chb_individ_Paint);
                    chb_individ.CheckedChanged -= new System.EventHandler(chb_individ_CheckedChanged);
                    chb_individ = null;
                }
                if (txb_equipcode != null)
                    txb_equipcode = null;
                if (lab_equipcode != null)
                    lab_equipcode = null;

                // Unhooks the image click from the first item of the THB context menu that
                // SetDetPanel created.
                if (pan_detpanel.THB != null)
                    pan_detpanel.THB.ContextMenu.MenuItems[0].Click -= new System.EventHandler(this.mnu_image_Click);

                if(tabpage_budget != null) tabpage_budget = null;
                if(tabpage_budget_history != null) tabpage_budget_history = null;
                // The grid handlers removed here are the ones SetFields attached. Their references
                // are nulled afterwards.
                if(budget != null) {
                    if(budget.MainView != null) {
                        ((GridView)budget.MainView).FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(FocusedBudgetRowChanged);
                        budget.jtgridcellvalidating -= new EventHandler(budget_jtgridcellvalidating);
                    }
                    budget = null;
                }
                if(budget_history != null) {
                    if(budget_history.MainView != null) {
                        ((GridView)budget_history.MainView).FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(FocusedBudgetHistoryRowChanged);
                    }
                    budget_history = null;
                }
                if(budget_cost != null) {
                    budget_cost = null;
                }
            }
		}

        private void txb_equipowner_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
			b_ownerpainted = true;
        }

        /// <summary>
        /// Owner changes count only after the lookup has painted. Save then asks whether to move
        /// the children's owner too.
        /// </summary>
        private void txb_equipowner_jtcombochanged(object sender, System.EventArgs e)
        {
			if (b_ownerpainted) {
				// Her har brukeren klikket på den
				b_ownerchanged = true;
			}
		}

        /// <summary>
        /// Opening a budget tab recomputes its totals for row handle 0. Errors, such as a grid that
        /// was never found, are swallowed by the empty catch.
        /// </summary>
        private void tab_control_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
            try {
                if(e.Page == tabpage_budget) {
                    FocusedBudgetRowChanged(sender, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(0, 0));
                } else if(e.Page == tabpage_budget_history) {
                    FocusedBudgetHistoryRowChanged(sender, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(0, 0));
                }
            } catch {
                // nothing
            }
        }

        /// <summary>\brief Funksjon som setter painted for Individoppf</summary>
        /// <param name="sender" cref="object">objektet som har oppdatert</param>
        /// <param name="e" cref="EventArgs">Eventargs</param>
        /// <returns>Void</returns>
        private void chb_individ_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            b_chbind_painted = true;
        }

        /// <summary>
        /// \brief Funksjon som setter flagg for endring av Individoppf
        ///        verdien lagres ved Save istedenfor Validating metoden
        ///        da det er en timing som ikke fungerer med validate.
        ///        Ved endring i individoppfølginger må lagringen være designet
        ///         slik at det utføres i en låst transaksjon, med størst
        ///         mulig sjanse for entydighet
        /// </summary>
        /// <param name="sender" cref="object">objektet som har oppdatert</param>
        /// <param name="e" cref="EventArgs">Eventargs</param>
        /// <returns>Void</returns>
        private void chb_individ_CheckedChanged(object sender, System.EventArgs e)
        {
			// Nothing happens until the check box has painted and a row exists. Only a value that
			// differs from the stored "individoppf" is acted on, so going back to the stored value
			// does no work.
			try {
				if (	b_chbind_painted &&
						dbval_object.DSObject.Tables[FormObjectTableName].Rows.Count > 0) {
                    string tmp_individ = dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["individoppf"].ToString();
					if (((DevExpress.XtraEditors.BaseEdit)((SeldaNex.cJTCheckEdit)sender)).EditValue.ToString() != tmp_individ)	{

						// individ not found, initialize a new object, insert data and move it to making
                        formactiveconn.BeginTransaction();
                        // Opens a transaction and loads the individual linked to this equipment
                        // before the child records are updated.
                        cIndividual local_indiv = new cIndividual(formactiveconn);
						local_indiv.GetData(FormObjectID, true);

						// When checked, the children are updated with "J". If exactly one
						// individual row was loaded, its "kode" is copied from the equipment row's
						// level column and saved.
						if(((cJTCheckEdit)sender).Checked) {
						WELDEBEX.cEquipment.UpdateChildIndivids(formactiveconn, FormObjectID, local_indiv.ObjectID, "J",null, null);							

						  // No individ has been assigned, the first time, we should insert the
						  // properties from the connected technunit.....
						  if(local_indiv.DSObject.Tables["t243individ"].Rows.Count == 1) {
							  // A level below 1 is raised to 1. For example, nivaa 4 copies "k4"
							  // and nivaa 0 copies "k1".
							  int i_tmplevel = System.Convert.ToInt32(dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["nivaa"].ToString());
							  if (i_tmplevel < 1) i_tmplevel = 1 ;
						    local_indiv.DSObject.Tables["t243individ"].Rows[0]["kode"] = dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["k" + i_tmplevel.ToString()].ToString();
						    local_indiv.Save();
						  }
						}
						else {
						// When unchecked, the children are updated with "N". If no individual row
						// exists, a new one of category "C" is created for FormObjectID and saved.
						WELDEBEX.cEquipment.UpdateChildIndivids(formactiveconn, FormObjectID, local_indiv.ObjectID, "N",null, null);

						// We need the functional location code if the individual is an object 
						// i.e. if it is used in the bom directly.
						if(local_indiv.DSObject.Tables["t243individ"].Rows.Count == 0) {
							local_indiv.NewObject(FormObjectID, "C", null);
							local_indiv.Save();
						}
						}
						local_indiv.Dispose();
					}
				}
			} catch (Exception ex) {
				// Any failure in this handler is shown to the user with the method name appended,
				// rather than being rethrown.
				JTUserMessage.cUserMessage.ShowMessage(ex.Message + " - Exception caught in cEquipForm - chb_individ_CheckedChanged()");
			}
        }


        /// <summary>
        /// The budget and history grids get a group panel, no auto-width and group footers that
        /// appear when a group is expanded. The budget grid also gets the focus and cell-validation
        /// handlers that ReleaseDetPanel removes later.
        /// </summary>
        private void SetFields() {
            if(budget != null && budget.MainView != null) {
                GridView budgetview = (GridView)budget.MainView;
                budgetview.OptionsView.ColumnAutoWidth = false;
                budgetview.OptionsView.ShowGroupPanel = true;
                budgetview.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(FocusedBudgetRowChanged);
                budget.jtgridcellvalidating += new EventHandler(budget_jtgridcellvalidating);
                budgetview.GroupFooterShowMode = GroupFooterShowMode.VisibleIfExpanded;
                // Each group footer shows the sum of the "bsum" column under that column,
                // formatted as currency with two decimals after the word "Totalt".
                DevExpress.XtraGrid.GridGroupSummaryItem budgetsum = new DevExpress.XtraGrid.GridGroupSummaryItem();
                budgetsum.FieldName = "bsum";
                budgetsum.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                budgetsum.DisplayFormat = "Totalt {0:c2}";
                budgetsum.ShowInGroupColumnFooter = budgetview.Columns["bsum"];
                budgetview.GroupSummary.Add(budgetsum);
            }
            if(budget_cost != null && budget_cost.MainView != null) {
                ((GridView)budget_cost.MainView).OptionsView.ColumnAutoWidth = false;
                ((GridView)budget_cost.MainView).OptionsView.ShowGroupPanel = true;
            }
            if(budget_history != null && budget_history.MainView != null) {
                GridView historyview = (GridView)budget_history.MainView;
                historyview.OptionsView.ColumnAutoWidth = false;
                historyview.OptionsView.ShowGroupPanel = true;
                historyview.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(FocusedBudgetHistoryRowChanged);
                historyview.GroupFooterShowMode = GroupFooterShowMode.VisibleIfExpanded;
                DevExpress.XtraGrid.GridGroupSummaryItem historysum = new DevExpress.XtraGrid.GridGroupSummaryItem();
                historysum.FieldName = "bsum";
                historysum.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                historysum.DisplayFormat = "Totalt {0:c2}";
                historysum.ShowInGroupColumnFooter = historyview.Columns["bsum"];
                historyview.GroupSummary.Add(historysum);
            }
            // Records without budget display lose both budget tabs here. The page objects stay in
            // their fields, so checking "BUDSJETT" can bring them back.
            if(!b_budgetshowing) {
                if(tabpage_budget != null) {
                    tab_control.TabPages.Remove(tabpage_budget);
                }
                if(tabpage_budget_history != null) {
                    tab_control.TabPages.Remove(tabpage_budget_history);
                }
                b_budgetshowing = false;
            }
        }

		/// <summary>
		/// Validates cells in the budget grid against budget revisions. The focused column's Tag
		/// must hold a cControl so that its FieldName can be read.
		/// </summary>
		private void budget_jtgridcellvalidating(object sender, System.EventArgs e) {

			DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs eedit = (DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs)e;

			cControl cc = (NordeNia.cControl)((GridView)budget.MainView).FocusedColumn.Tag;
			ColumnView cv = (ColumnView)budget.MainView;
			System.Data.DataRow Row = cv.GetDataRow(cv.FocusedRowHandle);

			if(Row != null) {
				string budYear = Row["aar"].ToString();
				string budPeriod = Row["periode"].ToString();
				string budRev = Row["rev"].ToString();

				// Checks depend on which of year, period and revision are filled. All three filled
				// means the revision check applies; year without revision only checks the period;
				// anything else is accepted unchecked.
				if(budYear.Length > 0 && budPeriod.Length > 0 && budRev.Length > 0) {
					// Once the row's year, period and revision point at a closed revision, every
					// column except the remark is locked; the edited cell is put back to its
					// original value and the edit is refused.
					if(!NordeNia.cFunctions.IsBudgetRevisionOpen(formactiveconn, budYear, budPeriod, budRev)) {
						if(cc.FieldName.ToLower() != "merknad") {
                            eedit.Valid = false;
							// A newly added row has no Original version, so the current value is
							// used instead of failing on the missing version.
							eedit.Value = Row.HasVersion(System.Data.DataRowVersion.Original) ? Row[cc.FieldName, System.Data.DataRowVersion.Original] : Row[cc.FieldName];
							eedit.ErrorText = NordeNia.cJTApplicationText.GetUserMessage("BUGREVISLOCKED");
							return;
						}
					} else {
						// Changing the year is checked with the new year and the row's period and
						// revision. Added rows are skipped, and so is their Original-version read,
						// which would fail because added rows have no original. A closed
						// combination reverts to the original year.
						if(cc.FieldName.ToLower() == "aar") {
							// aar skal være fritt så lenge det er snakk om en annen rad
							if(Row.RowState != System.Data.DataRowState.Added) {
								try {
									budYear = cv.EditingValue.ToString();
									if(!NordeNia.cFunctions.IsBudgetRevisionOpen(formactiveconn, budYear, budPeriod, budRev)) {
										eedit.Valid = false;
										eedit.Value = Row["aar", System.Data.DataRowVersion.Original];
										eedit.ErrorText = "Denne kombinasjonen er ikke gyldig";
									}
								} catch {
								}
							}
						} else if(cc.FieldName.ToLower() == "periode") {
							// Changing the period is checked in the same way as the year, using
							// the new period. An exception, such as a null EditingValue, is
							// swallowed and the edit is accepted.
							try {
								budPeriod = cv.EditingValue.ToString();
								if(!NordeNia.cFunctions.IsBudgetRevisionOpen(formactiveconn, budYear, budPeriod, budRev)) {
									eedit.Valid = false;
									eedit.Value = Row["periode", System.Data.DataRowVersion.Original];
									eedit.ErrorText = NordeNia.cJTApplicationText.GetUserMessage("NOTAVALIDBUDGETREV");
								}
							} catch {
							}
						}
					}
				} else if(budYear.Length > 0 && budRev.Length == 0) {
					// With a year but no revision, a non-empty period must have a valid revision.
					// A return of -1 from GetValidBudgetRevision clears the cell and refuses the
					// edit.
					if(cc.FieldName.ToLower() == "periode") {
						// sette default revision må sjekkes også
						budPeriod = cv.EditingValue.ToString();
						if(budPeriod.Length > 0 && NordeNia.cFunctions.GetValidBudgetRevision(formactiveconn, budYear, budPeriod) == -1) {
							eedit.Valid = false;
							eedit.Value = "";
							eedit.ErrorText = NordeNia.cJTApplicationText.GetUserMessage("NOTAVALIDBUDGETREV");
						}
					}
				}
			}
		}

		/// <summary>
		/// Computes the budget totals for the focused row's year, period, revision and account
		/// ("konto"). Nothing happens while GetData is loading or when the handle has no data row.
		/// </summary>
		private void FocusedBudgetRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {

			System.Data.DataRow toprow = ((DevExpress.XtraGrid.Views.Grid.GridView)budget.MainView).GetDataRow(e.FocusedRowHandle);

			if (toprow != null && b_budgetInitialized) {
				
				string budYear = toprow["aar"].ToString();
				string budPeriod = toprow["periode"].ToString();
				string budRev = toprow["rev"].ToString();
				string budKonto = toprow["konto"].ToString();

				// Accumulated budget
				if(txb_totBudget != null) {
					try {
						// The accumulated budget needs both year and revision. Without them the
						// box is cleared and d_totBud keeps its previous value.
						if(budYear.Length > 0 && budRev.Length > 0) {
							d_totBud = NordeNia.cFunctions.GetAccumulatedBudget(formactiveconn, FormObjectID, budYear, budPeriod, budRev, budKonto);
							txb_totBudget.Text = String.Format("{0:C}", d_totBud);
							string s1 = cJTApplicationText.GetUserMessage("TOOLTIPTOT_BUD");
							txb_totBudget.ToolTip = string.Format(s1, budYear, budKonto);
						} else {
							txb_totBudget.Text = "";
						}
					} catch {
						// handle problems: no such columns - do not show
						txb_totBudget.Text = "";
					}
				}
				if(txb_totIncurredCost != null) {
					// Incurred cost
					try {
                        // Incurred cost uses fixed flags. Only the planned and ordered queries
                        // below take the form's personnel, article and other-cost filters.
                        d_totInc = NordeNia.cFunctions.GetAccResourceUseIncurredForObject(formactiveconn, budYear, FormObjectID, budKonto, false, false, false, false, false, true, true);
						txb_totIncurredCost.Text = String.Format("{0:C}", d_totInc);
						string s1 = cJTApplicationText.GetUserMessage("TOOLTIPTOT_INCCOST");
						txb_totIncurredCost.ToolTip = string.Format(s1, budYear, budKonto);
					} catch {
						// handle problems: no such columns - do not show
						txb_totIncurredCost.Text = "";
					}
				}
				if(txb_totPlannedCost != null){
					// Planned cost
					try {
						// The filters come from the "VELG…" check boxes, so unchecking "VELGART",
						// for example, leaves article costs out of the planned total.
						d_totPlan = NordeNia.cFunctions.GetAccResourceUsePlannedForObject(formactiveconn, budYear, FormObjectID, budKonto, b_includepers,
																						b_includeart,
																						b_includediv,
																						true,
																						true,
																						false,
																						false);

						txb_totPlannedCost.Text = String.Format("{0:C}", d_totPlan);
						string s1 = cJTApplicationText.GetUserMessage("TOOLTIPTOT_PLANCOST");
						txb_totPlannedCost.ToolTip = string.Format(s1, budYear, budKonto);
					} catch {
						// handle problems: no such columns - do not show
						txb_totPlannedCost.Text = "";
					}
				}
				if(txb_totOrderedCost != null){
					// Ordered cost
					try {
						d_totOrd = NordeNia.cFunctions.GetAccResourceUseOrderedForObject(formactiveconn, budYear, FormObjectID, budKonto, b_includepers,
																					b_includeart,
																					b_includediv,
																					true,
																					true,
																					false,
																					false);

						txb_totOrderedCost.Text = String.Format("{0:C}", d_totOrd);
						string s1 = cJTApplicationText.GetUserMessage("TOOLTIPTOT_ORDCOST");
						txb_totOrderedCost.ToolTip = string.Format(s1, budYear, budKonto);
					} catch {
						// handle problems: no such columns - do not show
						txb_totOrderedCost.Text = "";
					}
				}


				if(txb_totCost != null){
					// All cost
					try {
						// Total cost is the sum of the three fields stored above, so it must come
						// after those queries. For example, 30000 incurred, 10000 ordered and
						// 20000 planned give 60000.
						d_totCost = d_totInc + d_totOrd + d_totPlan;
						txb_totCost.Text = String.Format("{0:C}", d_totCost);
						string s1 = cJTApplicationText.GetUserMessage("TOOLTIPTOT_COST");
						txb_totCost.ToolTip = string.Format(s1, budYear, budKonto);
					} catch {
						// handle problems: no such columns - do not show
						txb_totCost.Text = "";
					}
				}

				if(txb_totRest != null){
					// Restbeløp
					try {
						// The remainder is budget minus total cost. For example, a budget of
						// 100000 against a total cost of 60000 leaves 40000. "{0:C}" formats it in
						// the current culture's currency.
						double amt = d_totBud - d_totCost;
						txb_totRest.Text = String.Format("{0:C}", amt);
						string s1 = cJTApplicationText.GetUserMessage("TOOLTIPTOT_REST");
						txb_totRest.ToolTip = string.Format(s1, budYear, budKonto);
					} catch {
						// handle problems: no such columns - do not show
						txb_totRest.Text = "";
					}
				}
			}
		}

		/// <summary>
		/// Mirrors FocusedBudgetRowChanged for the "BUD_H" grid. It uses the same queries and
		/// filters but writes to the history fields and boxes.
		/// </summary>
		private void FocusedBudgetHistoryRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {

			// If the history grid was never found, this line throws. When called from
			// tab_control_SelectedPageChanged, that catch absorbs it.
			System.Data.DataRow toprow = ((DevExpress.XtraGrid.Views.Grid.GridView)budget_history.MainView).GetDataRow(e.FocusedRowHandle);

			if (toprow != null && b_budgetInitialized) {
				
				string budYear = toprow["aar"].ToString();
				string budPeriod = toprow["periode"].ToString();
				string budRev = toprow["rev"].ToString();
				string budKonto = toprow["konto"].ToString();

				// Accumulated budget
				if(txb_totHistBudget != null) {
					try {
						// As on the budget tab, the accumulated budget needs both year and
						// revision. Otherwise the box is cleared.
						if(budYear.Length > 0 && budRev.Length > 0) {
							d_totHistBud = NordeNia.cFunctions.GetAccumulatedBudget(formactiveconn, FormObjectID, budYear, budPeriod, budRev, budKonto);
							txb_totHistBudget.Text = String.Format("{0:C}", d_totHistBud);
							string s1 = cJTApplicationText.GetUserMessage("TOOLTIPTOT_BUD");
							txb_totHistBudget.ToolTip = string.Format(s1, budYear, budKonto);
						} else {
							txb_totHistBudget.Text = "";
						}
					} catch {
						// handle problems: no such columns - do not show
						txb_totHistBudget.Text = "";
					}
				}
				if(txb_totHistIncurredCost != null) {
					// Incurred cost
					try {
                        d_totHistInc = NordeNia.cFunctions.GetAccResourceUseIncurredForObject(formactiveconn, budYear, FormObjectID, budKonto, false, false, false, false, false, true, true);
						txb_totHistIncurredCost.Text = String.Format("{0:C}", d_totHistInc);
						string s1 = cJTApplicationText.GetUserMessage("TOOLTIPTOT_INCCOST");
						txb_totHistIncurredCost.ToolTip = string.Format(s1, budYear, budKonto);
					} catch {
						// handle problems: no such columns - do not show
						txb_totHistIncurredCost.Text = "";
					}
				}
				if(txb_totHistPlannedCost != null){
					// Planned cost
					try {
						d_totHistPlan = NordeNia.cFunctions.GetAccResourceUsePlannedForObject(formactiveconn, budYear, FormObjectID, budKonto, b_includepers,
																						b_includeart,
																						b_includediv,
																						true,
																						true,
																						false,
																						false);

						txb_totHistPlannedCost.Text = String.Format("{0:C}", d_totHistPlan);
						string s1 = cJTApplicationText.GetUserMessage("TOOLTIPTOT_PLANCOST");
						txb_totHistPlannedCost.ToolTip = string.Format(s1, budYear, budKonto);
					} catch {
						// handle problems: no such columns - do not show
						txb_totHistPlannedCost.Text = "";
					}
				}
				if(txb_totHistOrderedCost != null){
					// Ordered cost
					try {
						d_totHistOrd = NordeNia.cFunctions.GetAccResourceUseOrderedForObject(formactiveconn, budYear, FormObjectID, budKonto, b_includepers,
																			b_includeart,
																			b_includediv,
																			true,
																			true,
																			false,
																			false);

						txb_totHistOrderedCost.Text = String.Format("{0:C}", d_totHistOrd);
						string s1 = cJTApplicationText.GetUserMessage("TOOLTIPTOT_ORDCOST");
						txb_totHistOrderedCost.ToolTip = string.Format(s1, budYear, budKonto);
					} catch {
						// handle problems: no such columns - do not show
						txb_totHistOrderedCost.Text = "";
					}
				}


				if(txb_totHistCost != null){
					// All cost
					try {
						// The history total and remainder follow the same arithmetic as the budget
						// tab, using only the history fields.
						d_totHistCost = d_totHistInc + d_totHistOrd + d_totHistPlan;
						txb_totHistCost.Text = String.Format("{0:C}", d_totHistCost);
						string s1 = cJTApplicationText.GetUserMessage("TOOLTIPTOT_COST");
						txb_totHistCost.ToolTip = string.Format(s1, budYear, budKonto);
					} catch {
						// handle problems: no such columns - do not show
						txb_totHistCost.Text = "";
					}
				}

				if(txb_totHistRest != null){
					// Restbeløp
					try {
						double amt = d_totHistBud - d_totHistCost;
						txb_totHistRest.Text = String.Format("{0:C}", amt);
						string s1 = cJTApplicationText.GetUserMessage("TOOLTIPTOT_REST");
						txb_totHistRest.ToolTip = string.Format(s1, budYear, budKonto);
					} catch {
						// handle problems: no such columns - do not show
						txb_totHistRest.Text = "";
					}
				}
			}
		}

        private void txb_equiptype_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            b_equiptypepainted = true;
        }


		/// <summary>
		/// Connects an image chosen from the "JTMediaS" list to the record. Only a single selection
		/// is used; anything else does nothing.
		/// </summary>
		private void mnu_image_Click(object sender, EventArgs e) {
			string s_return = "OK";
			try {
				System.Collections.ArrayList object_node = cWinFunctions.ShowLOV(formactiveconn, "", "JTMediaS");
				if (object_node != null) {
					if (object_node.Count == 1) {
						// find the right technunit
						cNodeType jt_node = (cNodeType)object_node[0];
						if (jt_node != null) {
							int i_imageid = 0;

							// The node code is parsed to a long and written back from the parsed
							// number, so the SQL text only ever contains an integer. A code that
							// does not parse is raised as "InvalidNodeCode".
							long l_nodecode;
							if(!long.TryParse(jt_node.NodeCode, out l_nodecode)) {
								throw new cDBException("InvalidNodeCode");
							}
							// Reads the "image_id" of the chosen document. Any return other than
							// "OK" is raised and shown through the cDBException handler.
							s_return = formactiveconn.GetInteger("select image_id from t110dok_dokument where objectid = " + l_nodecode.ToString(), ref i_imageid);
							if(s_return != "OK") {
								throw new cDBException(s_return);
							}
							
							// The id is written only when the table holds exactly one row. The
							// picture updates at once, but the database only changes on the next
							// Save.
							if (this.dbval_object.DSObject.Tables[FormObjectTableName] != null) {
                                if (this.dbval_object.DSObject.Tables[FormObjectTableName].Rows.Count == 1) {
									this.dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["image_id"] = i_imageid;
									this.pan_detpanel.UpdatePicture(i_imageid.ToString());
								}
							}
						}
					}
				}

			} catch (cDBException e1) {
				JTUserMessage.cUserMessage.ShowMessage(e1.JTMessage);
			} catch (Exception e2) {
				JTUserMessage.cUserMessage.ShowMessage(e2.Message);
			}
		}

		/// <summary>
		/// Handles a change of the "UTSTYR_K" lookup, but only after it has painted and when a row
		/// exists. The old code and the new one are compared, with an empty value on either side
		/// replaced by the marker "NULL".
		/// </summary>
		private void txb_equiptype_jtvalidate(object sender, System.EventArgs e) {
			if (b_equiptypepainted) {
				if ( this.dbval_object.DSObject.Tables[FormObjectTableName].Rows.Count > 0 ) {
					string tmp_struct = this.dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["utstyr_k"].ToString();
					string tmp_n_struct = "";
					if(txb_equiptype.EditValue != null) tmp_n_struct = txb_equiptype.EditValue.ToString();
					
					if ( tmp_n_struct == null || tmp_n_struct.Length == 0 ) {
						tmp_n_struct = "NULL" ;
					} 
					if ( tmp_struct == null || tmp_struct.Length == 0 ) {
						tmp_struct = "NULL" ;
					}
					
					//tmp_n_struct, tmp_struct er eksisterende val, sett til n_struct.
					string S_confirm = "No" ;
					// A change away from an empty type needs no confirmation. Any other change
					// asks "ASKCHANGEEQUIPTYPE", and only "Yes" replaces the properties.
					if ( tmp_n_struct != tmp_struct ) {
						// Dersom den ikke er tom (innsetting) må det spørres
                        if(tmp_struct == "NULL") {
                            S_confirm = "Yes";
                        } else {
                            S_confirm = JTUserMessage.cUserMessage.AskMessageYesNo(NordeNia.cJTApplicationText.GetUserMessage("ASKCHANGEEQUIPTYPE"), NordeNia.cStartData.JTFormTitle);
                        }
						// tmp_struct,is empty, forget confirm!
						if ( S_confirm == "Yes" ) {
							// Slett eksisterende rader via dataset
							for(int i = this.dbval_object.DSObject.Tables["t137uts_tekn"].Rows.Count-1; i > -1; --i) {
								// Rows are deleted from the end. Deleting a row in Added state
								// removes it from the collection at once, and counting down keeps
								// the remaining indices valid.
								this.dbval_object.DSObject.Tables["t137uts_tekn"].Rows[i].Delete();
							}
							
							// A new type is written to "utstyr_k", its properties are created and
							// the panel is reloaded. Clearing the type empties the column and
							// reloads the panel with an empty type.
							if(tmp_n_struct != "NULL") {
								this.dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["utstyr_k"] = tmp_n_struct;

								// Ny innsetting i detaljpanelet
								this.dbval_object.NewProperties(tmp_n_struct);
										
						        // Innsetting av eve. egenskaper
						        this.pan_detpanel.UpdatePanelData(this.FormObjectID,this.FormCategory, tmp_n_struct);
								
							} else {
								// Her har brukeren slettet strukturtypen.
								// Det er nå helt enkelt å sette det til null.
								this.dbval_object.DSObject.Tables[FormObjectTableName].Rows[0]["utstyr_k"] = "";
								this.pan_detpanel.UpdatePanelData(this.FormObjectID,this.FormCategory, "");
							}
						} else {
							// Her må den gamle treekoden reinstalleres uten at det gjøres noen ting, uansett om det er null eller ikke
							((System.Windows.Forms.Control)txb_equiptype).Text = tmp_struct ;
						}
					}
					// The property type is always synced to the lookup's current value, including
					// after a declined change.
					if(txb_equiptype.EditValue != null)		FormObjectPropType = txb_equiptype.EditValue.ToString();
					else	FormObjectPropType = "";
				}
			}
		}


		/// <summary>
		/// Only check-box events are handled, identified by the event's type-name string. Each
		/// filter box updates its flag and reloads the panel with the current property type.
		/// </summary>
		private void pan_detpanel_jtdetpaneldataupdated(object sender, System.EventArgs e) {
            cJTEventArgs c_jtev = (cJTEventArgs)e;
            if(c_jtev.EventObjectType == "SeldaNex.cJTCheckEdit")
            {
                if (c_jtev.SenderName == "VELGPERS")
                {
                    b_includepers = ((cJTCheckEdit)sender).CheckState == CheckState.Checked;
                    pan_detpanel.UpdatePanelData(FormObjectID, FormCategory, FormObjectPropType);
                } else if (c_jtev.SenderName == "VELGART")
                {
                    b_includeart = ((cJTCheckEdit)sender).CheckState == CheckState.Checked;
                    pan_detpanel.UpdatePanelData(FormObjectID, FormCategory, FormObjectPropType);
                } else if (c_jtev.SenderName == "VELGDIV")
                {
                    b_includediv = ((cJTCheckEdit)sender).CheckState == CheckState.Checked;
                    pan_detpanel.UpdatePanelData(FormObjectID, FormCategory, FormObjectPropType);
                } else if (c_jtev.SenderName == "BUDSJETT") {
                    // "BUDSJETT" shows the budget tabs when checked. When unchecked, it deletes
                    // open budget rows and hides the tabs.
                    if(((cJTCheckEdit)sender).CheckState == CheckState.Checked) {
                        InitializeEqBudget();
                    } else {
                        DisableEqBudget();
                    }
                }
            }
		}
		
		/// <summary>
		/// Open budget rows are deleted only after loading has finished and when a row exists. A
		/// result other than "OK" is thrown, which also skips hiding the tabs, and the message is
		/// shown.
		/// </summary>
		private void DisableEqBudget() {
			try {
                // close all transactions: so we can access the table
                // in case the panel has changed, there must be a save before we delete
                if(b_budgetInitialized && this.dbval_object.DSObject.Tables[FormObjectTableName].Rows.Count > 0) {
                    // Requires the form's data object to be a cEquipment. Any other type throws an
                    // InvalidCastException that the catch shows as a message.
                    string s_returnVal = ((cEquipment)this.dbval_object).DeleteOpenBudgetRows();
                    if(s_returnVal != "OK") {
                        throw new Exception(s_returnVal);
                    }
                }
                // Both tabs are removed only when they are showing, and the flag is lowered so a
                // later InitializeEqBudget can add them again.
                if(b_budgetshowing) {
                    if(tabpage_budget != null) {
                        tab_control.TabPages.Remove(tabpage_budget);
                    }
                    if(tabpage_budget_history != null) {
                        tab_control.TabPages.Remove(tabpage_budget_history);
                    }
                    b_budgetshowing = false;
                }
			} catch(Exception dbex) {
                cUserMessage.ShowMessage(dbex.Message);
			}
		}

		/// <summary>
		/// Puts the tabs back only when they are hidden. For pages [P0, P1, BUD, HIST, P4] with
		/// index 2: the budget page goes back in at 2 and history at 3, restoring the order. When
		/// the index is past the end, the page is appended instead.
		/// </summary>
		private void InitializeEqBudget() {
			try {
                if(!b_budgetshowing) {
                    if(tabpage_budget != null) {
                        // The index is checked against the current page count. If the budget tab
                        // was last, for example [P0, BUD, HIST] with index 1, only one page
                        // remains after removal, so the budget page is appended and history then
                        // goes in at 2.
                        if(i_budgettab_index > -1 && i_budgettab_index < tab_control.TabPages.Count) {
                            tab_control.TabPages.Insert(i_budgettab_index, tabpage_budget);
                        } else {
                            tab_control.TabPages.Add(tabpage_budget);
                        }
                        // After the budget page is inserted, the panel width is increased by one.
                        pan_detpanel.Width = pan_detpanel.Width + 1;
                    }
                    if(tabpage_budget_history != null) {
                        if(i_budgettab_index > -1 && i_budgettab_index < tab_control.TabPages.Count) {
                            tab_control.TabPages.Insert(i_budgettab_index + 1, tabpage_budget_history);
                        } else {
                            tab_control.TabPages.Add(tabpage_budget_history);
                            pan_detpanel.Width = pan_detpanel.Width + 1;
                        }
                    }
                    b_budgetshowing = true;
                }
			} catch (Exception dbex) {
                // handle etc..
                cUserMessage.ShowMessage(dbex.Message);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Frigjøring av events och komponenter er viktig!
			ReleaseDetPanel();

            // ReleaseDetPanel runs before the disposing test, so panel events are unhooked on both
            // dispose paths. The base disposal comes last.
            if(disposing) {
                if(components != null)
                    components.Dispose();
            }
			base.Dispose(disposing);
		}

        /// <summary>
        /// Works out the individual for a tree node, then runs the move event chosen by s_event. It
        /// returns true only when the final Save returned "OK"; every failure is shown as a message
        /// and gives false.
        /// </summary>
        public static bool MoveIndivid(JTDBConn.cDBConn conn, WELDEBEX.cNodeType jtnode, string s_event) {
            string object_id = "";
            string s_return = "OK";
            string s_confirm = "Yes";
            bool b_modified = false;
            try {
                // find first individ, the same way as in cEquipForm, which has selected the individ. i.e.,
                // no change in parameters required when using the same utility function
                if(jtnode.ObjectCategory == "C") {
                    // For category "C", the node code is already the individual's id. Other
                    // categories other than "U" leave the id empty.
                    object_id = jtnode.NodeCode;
                } else if(jtnode.ObjectCategory == "U") {
                    // Find the individual, if not found, return to calling function
                    object_id = jtnode.NodeCode;
                    int i_objectid = 0;
                    long l_nodecode;
                    if(!long.TryParse(jtnode.NodeCode, out l_nodecode)) {
                        throw new cDBException("InvalidNodeCode");
                    }
                    // For category "U", the individual is the one whose "funksjon_objectid" equals
                    // the parsed node code. Its id replaces the node code.
                    s_return = conn.GetInteger("select objectid from t243individ where funksjon_objectid = " + l_nodecode.ToString(), ref i_objectid);
                    if(s_return != "OK") {
                        throw new cDBException(s_return);
                    }
                    object_id = i_objectid.ToString();
                    // Move all with the reason no components
                    if(s_event == "MoveToStore" && WELDEBEX.cEquipment.HasIndividualAssigned(conn, jtnode.NodeCode) == false) {
                        // On "MoveToStore" with no individual assigned, a warning is shown, but
                        // the move still continues.
                        cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("COMPMISSING"));
                    }
                }


                // find the individ
                cIndividual jt_ind = new cIndividual(conn, object_id);
                // Everything below acts only when the individual loaded. Otherwise only creating
                // one for a "U" node is possible.
                if(jt_ind.DSObject.Tables[0].Rows.Count > 0) {
                    // Moving to a plant asks "INDUSED1" when the individual already has a function
                    // object other than "0", and "INDMOVE" when it does not.
                    if(s_event == "MoveToPlant") {
                        if(jt_ind.FunctionObject.Length > 0 && jt_ind.FunctionObject != "0") {
                            s_confirm = cUserMessage.AskMessageYesNo(NordeNia.cJTApplicationText.GetUserMessage("INDUSED1"), NordeNia.cStartData.JTFormTitle);
                        } else {
                            s_confirm = cUserMessage.AskMessageYesNo(NordeNia.cJTApplicationText.GetUserMessage("INDMOVE"), NordeNia.cStartData.JTFormTitle);
                        }
                        if(s_confirm == "Yes") {
                            // The target comes from the "FOLDER_U_C" list, and a date dialog
                            // follows. A cancelled dialog throws "Cancel", which the cDBException
                            // handler does not display.
                            System.Collections.ArrayList lov = SeldaNex.cWinFunctions.ShowLOV(conn, "", "FOLDER_U_C");
                            if(lov != null) {
                                DateTime depmDate = DateTime.Now;
                                SeldaNex.cJTChooseDate frm_chosedate = new SeldaNex.cJTChooseDate();
                                if(frm_chosedate.ShowDialog() == DialogResult.OK)
                                    depmDate = frm_chosedate.ChosenDate;
                                else {
                                    // Cancelled!
                                    throw new cDBException("Cancel");
                                }
                                string s_storagecode = ((cNodeType)lov[0]).NodeCode;
                                // Both the move and the save must return "OK". The storage code
                                // goes in the second argument for a plant move, while a store move
                                // puts its target in the third.
                                s_return = jt_ind.Move(s_event, s_storagecode, "0", depmDate);
                                if(s_return != "OK") {
                                    throw new cDBException(s_return);
                                }
                                s_return = jt_ind.Save();
                                if(s_return != "OK") {
                                    throw new cDBException(s_return);
                                }
                                b_modified = true;
                            }
                        }
                    } else if(s_event == "MoveToStore") {
                        // Moving to store asks for no confirmation. Only choosing a "FOLDER_LAG"
                        // target and a date is needed.
                        System.Collections.ArrayList lov = new System.Collections.ArrayList();
                        lov = SeldaNex.cWinFunctions.ShowLOV(conn, "", "FOLDER_LAG");
                        if(lov != null && lov.Count > 0) {
                            DateTime depmDate = DateTime.Now;
                            SeldaNex.cJTChooseDate frm_chosedate = new SeldaNex.cJTChooseDate();
                            if(frm_chosedate.ShowDialog() == DialogResult.OK)
                                depmDate = frm_chosedate.ChosenDate;
                            else {
                                // Cancelled!
                                throw new cDBException("Cancel");
                            }
                            string s_storagetarget = ((cNodeType)lov[0]).NodeCode;
                            s_return = jt_ind.Move(s_event, "0", s_storagetarget, depmDate);
                            if(s_return != "OK") {
                                throw new cDBException(s_return);
                            }
                            s_return = jt_ind.Save();
                            if(s_return != "OK") {
                                throw new cDBException(s_return);
                            }
                            b_modified = true;
                        }
                    } else if(s_event == "MoveToDump") {
                        // Moving to the dump asks "INDDEL" first, and after confirmation a date.
                        // Neither location argument matters for this event.
                        s_confirm = cUserMessage.AskMessageYesNo(NordeNia.cJTApplicationText.GetUserMessage("INDDEL"), NordeNia.cStartData.JTFormTitle);
                        if(s_confirm == "Yes") {
                            {
                                DateTime depmDate = DateTime.Now;
                                SeldaNex.cJTChooseDate frm_chosedate = new SeldaNex.cJTChooseDate();
                                if(frm_chosedate.ShowDialog() == DialogResult.OK)
                                    depmDate = frm_chosedate.ChosenDate;
                                else {
                                    // Cancelled!
                                    throw new cDBException("Cancel");
                                }
                                // s_storagetarget not in use - does not matter which one
                                s_return = jt_ind.Move(s_event, "0", "0", depmDate);
                                if(s_return != "OK") {
                                    throw new cDBException(s_return);
                                }
                            }
                            s_return = jt_ind.Save();
                            if(s_return != "OK") {
                                throw new cDBException(s_return);
                            }
                            b_modified = true;
                        }
                    } else if(s_event == "AddIndivid") {
                        // Ask the user first
                        s_confirm = cUserMessage.AskMessageYesNo(NordeNia.cJTApplicationText.GetUserMessage("INDMOVE3"), NordeNia.cStartData.JTFormTitle);

                        // Adding an individual first moves the current one to store, dated now and
                        // with no dialog. Then a new individual of category "C" is created for the
                        // node.
                        if(s_confirm == "Yes") {
                            if(s_event == "AddIndivid") {
                                // s_storagetarget not in use - does not matter which one
                                s_return = jt_ind.Move("MoveToStore", "0", "0", DateTime.Now);
                                if(s_return != "OK") {
                                    throw new cDBException(s_return);
                                }
                            }
       
                            // Now create new individ
                            int i_functionobject = -1;
                            // A node code that does not convert to an int is rethrown with the
                            // method name appended, and the general handler shows it.
                            try {
                                i_functionobject = System.Convert.ToInt32(jtnode.NodeCode);
                            } catch(Exception ex) {
                                throw new Exception(ex.Message + " - Invalid nodecode for node in EquipForm.MoveIndivid");
                            }
                            jt_ind.NewObject(i_functionobject.ToString(), "C", null);
                            s_return = jt_ind.Save();
                            if(s_return != "OK") {
                                throw new cDBException(s_return);
                            }
                            b_modified = true;
                        }
                    }
                } else {
                    // When no individual exists, only "AddIndivid" on a "U" node does anything. It
                    // creates one after the user confirms "INDCREATE".
                    if(jtnode.ObjectCategory == "U" && s_event == "AddIndivid") {
                        // Ask the user first
                        s_confirm = cUserMessage.AskMessageYesNo(NordeNia.cJTApplicationText.GetUserMessage("INDCREATE"), NordeNia.cStartData.JTFormTitle);
                        if(s_confirm == "Yes") {
                            int i_functionobject = -1;
                            try {
                                i_functionobject = System.Convert.ToInt32(jtnode.NodeCode);
                            } catch(Exception ex) {
                                throw new Exception(ex.Message + " - Invalid nodecode for node in cEquipForm.MoveIndivid");
                            }
                            jt_ind.NewObject(i_functionobject.ToString(), "C", null);
                            s_return = jt_ind.Save();
                            if(s_return != "OK") {
                                throw new cDBException(s_return);
                            }
                            b_modified = true;
                        }
                    }
                }


            } catch(cDBException dbx) {
                // A cancel is quiet; every other database message is shown. In both cases the
                // method returns false unless a save already succeeded.
                if(dbx.JTMessage != "Cancel") {
                    cUserMessage.ShowMessage(dbx.JTMessage);
                }
            } catch(Exception ex) {
                cUserMessage.ShowMessage(ex.Message);
            }
            return b_modified;

        }

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// cEquipForm
			// 
			this.Name = "cEquipForm";
			this.ResumeLayout(false);
		}

		#endregion Component Designer generated code

	}
}
