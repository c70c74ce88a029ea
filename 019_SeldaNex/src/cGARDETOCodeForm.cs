/*
 * Edits one code category in DevExpress grids: a master grid for the category and, for some
 * categories, one or more detail grids that share the same DataSet and dbval_object. For standard
 * task descriptions it keeps a list of detail rows whose standard value should be pushed into
 * existing tasks. Save writes that list through UpdateTaskFromCodes inside the same transaction as
 * the grid data. Toolbar events from the master grid start larger jobs: rebuilding the standard
 * task tables from an external standard database file and then regenerating object groups,
 * resetting a table to defaults, and granting table privileges on a BackgroundWorker behind a
 * small progress window. The rebuild relies on a fixed order: snapshot tables, delete generated
 * rows, insert new ones, copy user values back, commit, then a second transaction for the groups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraTab;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using SeldaNex.Dialogbilder;
using JTImageRes;
using JTUserMessage;

namespace SeldaNex
{
	public class cGARDETOCodeForm : cForm 
	{
		
         /// <summary>
         /// Read once when the type is first used. When true, the task queries match tasks on
         /// js_taskproc_code instead of taskproc_code by putting the "js_" prefix into the SQL
         /// format strings; when false the prefix is empty.
         /// </summary>
         private static bool updatealltasks = cStartData.GetJTParameterBool("UpdateAllTasksFromStandard");
         /// <summary>
         /// Read once per type load. When true, the master grid gets the
         /// "UpdateAllTasksForChosenCode" toolbar item for ISYKODE_STDSKJ, and the row-change
         /// handler keeps that item's caption in step with the focused code.
         /// </summary>
         private static bool allowupdatealltasks = cStartData.GetJTParameterBool("AllowUpdateAllTasksFromStd");
         
		/// <summary>
		/// Connection given to the constructor. Save begins, commits and rolls back on it, and
		/// UpdateTaskFromCodes runs its task updates and inserts through it.
		/// </summary>
		private cDBConn activeconn;
		/// <summary>
		/// The form's DataSet, passed by reference to every grid control so that the master grid
		/// and all detail grids work on tables of one DataSet.
		/// </summary>
		private DataSet ds_object;
		/// <summary>
		/// Every grid built by the constructor, the master first and then each detail grid.
		/// PostData walks this list to post pending cell edits before a save.
		/// </summary>
		private ArrayList a_detgrids;
		/// <summary>
		/// Set when the master grid reports a deleted row and cleared after a successful commit in
		/// Save.
		/// </summary>
		private bool b_gridviewisdirty;
		/// <summary>
		/// Node type of the node the form was opened for. It is passed to GetData to reload the
		/// grid after a reset to defaults.
		/// </summary>
		private string s_codetype;
		
		private cJTDetailGridControl gridC_master;
		private cJTDetailGridControl gridC_detail;
		
		private cJTGroupControl grp;
		
		/// <summary>
		/// Static, so one editor instance is shared by every form of this type.
		/// GetHiddenRepositoryItem builds it on first use.
		/// </summary>
		private static RepositoryItemButtonEdit hiddenRepositoryItem;
		/// <summary>
		/// The "update_std_val" column of the detail grid built last, or null when that grid has no
		/// such column. Its caption is rewritten whenever the master row changes.
		/// </summary>
		private GridColumn stdvalcol;

        /// <summary>
        /// Detail rows the user has chosen to push into existing tasks; each row is held at most
        /// once. Save keeps only the changed rows flagged "J" before calling UpdateTaskFromCodes.
        /// </summary>
        private List<DataRow> updateStandardValueRows;

        /// <summary>
        /// Filter handed to dbval_object.GetData. It is "%" for every row unless the constructor
        /// replaces it with a parent_code clause.
        /// </summary>
        private string whereclauseforGet = "%";

        /// <summary>
        /// Options for the privilege run. UpdateTablePriv sets them on the UI thread before the
        /// worker starts, and afterwards RunUpdate only reads them.
        /// </summary>
        private bool b_revoke = false;
        private bool b_otherdb = false;
        private bool b_updateonlymissing = false;
        private string otheruser = "";
        private string otherpwd = "";
        private string otherdb = "";

        /// <summary>
        /// The worker and the progress window controls are created anew for each privilege run.
        /// HideProgressBar disposes the window and clears the control fields.
        /// </summary>
        private BackgroundWorker bgw_konv;
        private XtraForm progrfrm;
        private MarqueeProgressBarControl progrbar;
        private LabelControl progrlabel;
        private SimpleButton cancelbtn;

        /// <summary>
        /// Raised after the "LagSkjMal" action whenever a master row was focused, whether or not a
        /// new task was imported.
        /// </summary>
        public event EventHandler codeformrefreshneeded;

		/// <summary>
		/// Builds the layout: a group control holding either the master grid alone or a vertical
		/// split with the master grid above and the detail grids below. The category string is the
		/// master grid's field id, and for the categories listed below it also decides which detail
		/// tables are added. Data is loaded through dbval_object before any grid is created.
		/// </summary>
		public cGARDETOCodeForm(cDBConn conn, cNodeType jtnode, string s_category_in, string s_jobevent) : base(conn, jtnode, s_category_in, s_jobevent)
		{
			string sfieldid_in = s_category_in;
			this.activeconn = conn;
			this.FormObjectID = jtnode.NodeCode;
			string sobjectid_in = jtnode.NodeCode;
			this.a_detgrids = new ArrayList();
            this.updateStandardValueRows = new List<DataRow>();

		    // Only ISYKODE_STDSKJ opened from a STD_TASKTYPE node loads a filtered set. Every
		    // other combination, including ISYKODE_STDSKJ opened from another object category,
		    // loads with the "%" filter.
		    if (sfieldid_in.ToUpper() == "ISYKODE_STDSKJ" && jtnode.ObjectCategory == "STD_TASKTYPE")
		    {
		        if (jtnode.ObjectCategory == "STD_TASKTYPE")
		        {
		            // For a node code ZK3 the clause becomes " where parent_code = 'ZK3'". A quote
		            // inside the code is doubled by EscapeSqlText.
		            this.whereclauseforGet= " where parent_code = '" + EscapeSqlText(jtnode.NodeCode) + "'";
		            dbval_object.GetData(this.whereclauseforGet);
		        }
		    }
		    else
		    {
		        dbval_object.GetData(this.whereclauseforGet);
		    }

			string s_tablename = sfieldid_in;
			// Categories of the form "ISYKODE...STD" are stored in JTPARAMETERS. The master grid
			// is therefore given that table name, while the category still serves as its field id.
			if(sfieldid_in.StartsWith("ISYKODE") && sfieldid_in.EndsWith("STD"))
			{
				s_tablename = "JTPARAMETERS";
			}
					
			this.s_codetype = jtnode.NodeType;
			// FormDataSet comes from the base class. Keeping it in ds_object lets it be passed by
			// reference to each grid constructor.
			this.ds_object = this.FormDataSet;

			this.grp = new cJTGroupControl();
			this.grp.Dock = DockStyle.Fill;
			this.grp.Text = " " + cJTApplicationText.GetMenuText("CODESFOR") + " " + jtnode.NodeName;

            var holder = new XtraUserControl();
            // The master grid places itself in holder. Its DBValObject is set to the form's
            // dbval_object, so grid changes go into the same data object that Save and the toolbar
            // actions use.
            gridC_master = new cJTDetailGridControl(activeconn, ref ds_object, sobjectid_in, sfieldid_in, "", s_tablename, false, 815, false, ref holder);
			gridC_master.Dock = DockStyle.Fill;
			gridC_master.DBValObject = dbval_object;
			// Row changes drive the rich-text save and load and the caption updates. Toolbar
			// clicks go to the dispatcher gridC_master_jttoolbarclicked.
			gridC_master.jtgridrowchanged += new EventHandler(gridC_master_jtgridrowchanged);
			gridC_master.jttoolbarclicked += new EventHandler(this.gridC_master_jttoolbarclicked);
            // These sizes only matter before docking; both layout branches below set holder to
            // DockStyle.Fill.
            holder.Left = 10;
            holder.Top = 30;
            holder.Width = 820;
            holder.Height = 370;
			
			a_detgrids.Add(gridC_master);

			
			// Detail tables chosen by category. An empty list leaves the master grid alone in the
			// group control.
			List<string> l_subtables = new List<string>();
            if (sfieldid_in.ToUpper() == "ISYKODE_OBJGRP")
            {
                l_subtables.Add("ISYKODE_OBJGRPTYPE");
            }
            else if (sfieldid_in.ToUpper() == "ISYKODE_STDSKJ")
            {
                // The bulk-update toolbar item is added only when the AllowUpdateAllTasksFromStd
                // parameter is set. The "show tasks" item is always added for this category.
                if (allowupdatealltasks)
                {
                    gridC_master.AddToolbarItem("UpdateAllTasksForChosenCode", "Oppdater oppgaver av denne typen", "GenJobPlanSmall");
                }

                gridC_master.AddToolbarItem("ShowTasksForThisCode", "Vis oppgaver for denne koden", "CalendarSmall");
                
                l_subtables.Add("ISYKODE_STDSKJDET");
            }
		    else if (sfieldid_in.ToUpper() == "STD_TASKPROC")
        	{
                l_subtables.Add("STD_TASKPROC_DET");
        	}
        	else if (sfieldid_in.ToUpper() == "ISYKODE_CCQAPROFILE")
        	{
        		l_subtables.Add("ISYKODE_CCQAPROFDET");
                l_subtables.Add("ISYKODE_CCASTCLSQA");
        	}
        	else if(sfieldid_in.ToUpper() == "ISYKODE_T280UTVIKLINGSSAKART")
        	{
                l_subtables.Add("ISYKODE_T281UTVIKLINGSSTATUS");
        		l_subtables.Add("ISYKODE_T284UTVIKLINGSSAKDET");
        	}
            else if(sfieldid_in.ToUpper() == "ISYKODE_MWOPROCPLAN")
        	{
        		l_subtables.Add("ISYKODE_MWOPLANPER");
            }
			
			// With detail tables, the master holder is docked into the upper panel of a split
			// container whose splitter starts at 500.
			if(l_subtables.Count > 0)
			{
                // The reduced height is also copied to the single detail container below, before
                // docking makes it fill its panel.
                holder.Height = 345;

				cJTSplitContainerControl h = new cJTSplitContainerControl();
				h.Horizontal = false;
				h.Dock = DockStyle.Fill;
				h.SplitterPosition = 500;
				grp.Controls.Add(h);
				
				holder.Dock = DockStyle.Fill;
				h.Panel1.Controls.Add(holder);
				
				XtraUserControl tabcntrl = null;
				cJTXtraTabControl xtratabcontrol=null;
				
				// Two or more detail tables get one tab page each. Exactly one detail table gets a
				// plain container with no tabs.
				if(l_subtables.Count > 1)
				{
					xtratabcontrol = new cJTXtraTabControl();
					xtratabcontrol.Dock = DockStyle.Fill;
					h.Panel2.Controls.Add(xtratabcontrol);
				}
				else
				{
					// Position and size are copied from holder and then overridden by
					// DockStyle.Fill once the container is added to the lower panel.
					XtraUserControl cntrl = new XtraUserControl();
					cntrl.Left = holder.Left;
					cntrl.Top = holder.Top + holder.Height + 15;
					cntrl.Width = holder.Width;
					cntrl.Height = holder.Height;
					cntrl.Dock = DockStyle.Fill;
					tabcntrl = cntrl;	
					h.Panel2.Controls.Add(cntrl);
				}
				
				foreach(string s_sT in l_subtables)
				{
					// In the tab case each pass creates a fresh page and container, so tabcntrl
					// points to the page for the table handled in this pass.
					if(xtratabcontrol != null)
					{
						cJTXtraTabPage newgtbtab = new cJTXtraTabPage();
						newgtbtab.Text = cJTApplicationText.GetUserMessage(s_sT);
						xtratabcontrol.TabPages.Add(newgtbtab);
						XtraUserControl userctrl = new XtraUserControl();
						userctrl.Dock = DockStyle.Fill;
						newgtbtab.Controls.Add(userctrl);
						
						tabcntrl = userctrl;                    
					}
					// Each detail grid also receives the master grid's binding source and the
					// table name. gridC_detail is overwritten on every pass, so afterwards it
					// refers to the last detail grid. The detail toolbar handler reads its focused
					// row from that field rather than from the sender.
					gridC_detail = new cJTDetailGridControl(activeconn, ref ds_object, sobjectid_in, s_sT, "", s_sT, false, 815, false, ref tabcntrl, gridC_master.GridBindingSource, s_sT);
					gridC_detail.Dock = DockStyle.Fill;
					gridC_detail.DBValObject = dbval_object;
                    gridC_detail.jttoolbarclicked += new EventHandler(gridC_detail_jttoolbarclicked);
                    var cjTActiveGridControl = gridC_detail.MainView as cJTGridView;
                    // The exact type check leaves any subclass of cJTGridView without the custom
                    // editor and the value-change handlers.
                    if (cjTActiveGridControl != null && cjTActiveGridControl.GetType() == typeof(cJTGridView))
                    {
                        cjTActiveGridControl.CustomRowCellEdit += cGARDETOCodeForm_CustomRowCellEdit;
                        cjTActiveGridControl.CellValueChanged += cGARDETOCodeForm_CellValueChanged;
                    }
                    // Reassigned on every pass. With several detail tables, stdvalcol ends up as
                    // the column of the last table, or null if that table has no such column.
                    this.stdvalcol = ((ColumnView)this.gridC_detail.MainView).Columns["update_std_val"];

                    if (stdvalcol != null)
                    {
                        // Placeholder caption. gridC_master_jtgridrowchanged replaces it with one
                        // that names the focused task code.
                        stdvalcol.Caption = "Oppdater oppgaver av type test...";
                    }
					a_detgrids.Add(gridC_detail);
				}
			}
			else
			{
				// No detail tables: holder fills the group directly.
				holder.Dock = DockStyle.Fill;
                grp.Dock = DockStyle.Fill;
				grp.Controls.Add(holder);
			}

			this.Controls.Add(grp);
        }

        /// <summary>
        /// Custom cell edit (used when standard value column)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cGARDETOCodeForm_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Applies only to the ISYKODE_STDSKJ category; other forms keep the grid's default
            // editors.
            if (this.FormCategory.ToUpper() != "ISYKODE_STDSKJ")
            {
                return;
            }

            // The update flag is hidden by swapping in the button editor that has no buttons and
            // no text editor. This happens for rows created from the standard, and for other rows
            // whose isyindex is outside 11..20 and below 200. For example, isyindex 15 stays
            // editable, 100 is hidden, 250 stays editable, and any row with created_from_ns "J" is
            // hidden.
            if (e.Column.FieldName.ToUpper() == "UPDATE_STD_VAL")
            {
                var rowView = sender as ColumnView;
                DataRow stdRow = rowView.GetDataRow(e.RowHandle);
                bool createdFromNs = stdRow["created_from_ns"].ToString() == "J";

                int gardetoIndex = 0;
                // A non-numeric or empty isyindex leaves gardetoIndex at 0, which falls in the
                // hidden range.
                int.TryParse(stdRow["isyindex"].ToString(), out gardetoIndex);
                if (createdFromNs || ((gardetoIndex < 11 || gardetoIndex > 20) && gardetoIndex < 200))
                {
                    e.RepositoryItem = GetHiddenRepositoryItem();
                }
            }
            else if (e.Column.FieldName.ToUpper() == "DEF_VALUE")
            {
                DataRow defValRow = (sender as ColumnView).GetDataRow(e.RowHandle) as DataRow;
                // Only COMBOBOX detail rows get a lookup editor; other fieldtypes keep the
                // column's default editor. A new editor is built each time the grid asks for this
                // cell's editor.
                if (defValRow["fieldtype"].ToString() == "COMBOBOX")
                {
                    // The column's Tag must hold a cControl; a Tag of another type makes this cast
                    // throw.
                    cControl jtcntrl = (cControl)(sender as ColumnView).Columns["def_value"].Tag;

                    var reComboLookup = new cJTRepositoryItemLookUpEditor(activeconn, "ISYKODE_STDSKJ",
                                                                          "Standardverdi", 150, jtcntrl);
                    // Delete or Backspace clears the editor's value to null, and the empty
                    // NullText then shows a blank cell.
                    reComboLookup.KeyDown += reLookUp_KeyDown;
                    reComboLookup.NullText = string.Empty;
                    // Value list for this detail. For taskproc_code ZK3.1 and isyindex 2, the SQL
                    // selects value_text and the description column for the current language
                    // suffix from std_taskproc_det_values where taskproc_code = 'ZK3.1' and
                    // isyindex = 2.
                    string s_lovlist = string.Concat("select value_text, description_", cStartData.LangSuffix, " from std_taskproc_det_values where taskproc_code = '", EscapeSqlText(defValRow["taskproc_code"].ToString()), "' and isyindex = ", defValRow["isyindex"]);
                    reComboLookup.PopulateCombo(s_lovlist, true);
                    e.RepositoryItem = reComboLookup;
                }
            }
        }


        /// <summary>
        /// Setting EditValue to null empties the lookup cell, which would otherwise only accept a
        /// value from its list.
        /// </summary>
        private void reLookUp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                (sender as BaseEdit).EditValue = null; 
            }
        }

        private void cGARDETOCodeForm_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only ISYKODE_STDSKJ, and only the update flag and default value columns, take part
            // in the tracking list; other edits return at once.
            if (this.FormCategory.ToUpper() != "ISYKODE_STDSKJ" || (e.Column.FieldName.ToUpper() != "UPDATE_STD_VAL" && e.Column.FieldName.ToUpper() != "DEF_VALUE"))
            {
                return;
            }

            var rowView = sender as ColumnView;
            DataRow currentRow = (DataRow)rowView.GetDataRow(e.RowHandle);
            // && binds tighter than ||, so this reads: the flag was just set to "J", or the
            // default value changed on a row whose flag is already "J". In both cases the affected
            // tasks have to be checked again against the new value.
            if (e.Column.FieldName.ToUpper() == "UPDATE_STD_VAL" && e.Value as string == "J" || e.Column.FieldName.ToUpper() == "DEF_VALUE" && currentRow["UPDATE_STD_VAL"].ToString() == "J")
            {
                try
                {
	                // Groups the tek values already stored at this isyindex in tasks of this code,
	                // or of the code with "A" appended, skipping tasks whose blokker_stdupd
	                // (defaulted to 'N' through gardetoNvl) is 'J'. The result has one row per
	                // distinct value, with its count and its length, ordered by length.
	                string querystring = string.Format("select count(PARLEN.lth) cnt,PARLEN.lth,PARLEN.val from (select length(jd.tekn_verdi) lth,jd.tekn_verdi val from t270jobb_det jd where jd.tek_nr={0} and jd.tekn_verdi is not null and exists (select 1 from t29jobb_spesifikasjon js where " + gardetoDBC.gardetoNvl("js.blokker_stdupd", "'N'") + " <> 'J' and jd.objid=js.objectid and (js.{2}taskproc_code='{1}' or js.{2}taskproc_code='{1}A'))) PARLEN group by PARLEN.lth,PARLEN.val order by 2", currentRow["isyindex"], EscapeSqlText(currentRow["taskproc_code"].ToString()), updatealltasks ? "js_" : "");
					DataTable result = new DataTable();
					// A status other than "OK" becomes a cDBException, which the catch below
					// shows, and the tracking list is left as it was.
					string retval = activeconn.GetDataTable(ref result, querystring);
					if(retval!="OK")
					{
						throw new cDBException(retval);
					}
					// More than one distinct stored value means the tasks differ, so the user is
					// asked before they are overwritten. With zero or one distinct value the row
					// is tracked without a question.
					if(result.Rows.Count > 1)
					{
						string answer = cUserMessage.AskMessageYesNo(CreateQuestionString(result, currentRow["def_value"].ToString()), "GARDETO Park");
						// "Yes" tracks the row once. Any other answer removes it, so a row
						// confirmed earlier is dropped again when the user now declines.
						if(answer == "Yes")
						{
		                    if (updateStandardValueRows.Contains(currentRow) == false)
		                    {
		                        updateStandardValueRows.Add(currentRow);
		                    }
						}
						else
						{
		                    updateStandardValueRows.Remove(currentRow);
						}
						
					}
					else
					{
                        if (updateStandardValueRows.Contains(currentRow) == false)
	                    {
	                        updateStandardValueRows.Add(currentRow);
	                    }
					}
	            }
	            catch(cDBException jtdbe)
	            {
	            	cUserMessage.ShowMessage(jtdbe.JTMessage);
	            }
	            catch(Exception JtApe)
	            {
	            	throw;
	            }
            }
            else if (e.Column.FieldName.ToUpper() == "UPDATE_STD_VAL")
            {
                // Clearing the flag to "N", to empty text or to DBNull stops tracking the row; any
                // other value leaves the list unchanged.
                if (e.Value as string == "N" || e.Value as string == "" || e.Value == System.DBNull.Value)
                {
                    updateStandardValueRows.Remove(currentRow);
                }
            }
        }

		/// <summary>
		/// Builds the confirmation text. It starts with a header giving the number of distinct
		/// stored values, then has one tab-indented line per value showing its count and the value,
		/// and ends with a question quoting the new default.
		/// </summary>
		private string CreateQuestionString(DataTable  affectedValues, string newStandardValue)
		{
			StringBuilder questionsb = new StringBuilder(string.Format("Det finnes {0} forskjellige verdier for denne parameteren i bruk.\n", affectedValues.Rows.Count));
			foreach(DataRow row in affectedValues.Rows)
			{
				string val = row["val"].ToString();
				// Values longer than 25 characters are shortened to their first 22 characters
				// followed by "...(" and the full length. A 40-character value prints as its first
				// 22 characters and then "...(40".
				if(val.Length > 25)
				{
					val = string.Format("{0}...({1}", val.Substring(0,22), row["lth"]);
				}
				questionsb.Append(string.Format("\t{0} stk - {1} \n", row["cnt"], val));
			}
			questionsb.Append(string.Format("Vil du overskrive disse med ny standardverdien '{0}'?", newStandardValue));
			return questionsb.ToString();
			
		}
		
		/// <summary>
		/// Created on first use and reused after that. Clearing Buttons and disabling the text
		/// editor gives a cell with nothing to edit, which is how CustomRowCellEdit hides the
		/// update flag.
		/// </summary>
		private RepositoryItem GetHiddenRepositoryItem()
		{
			if(hiddenRepositoryItem == null)
			{
                hiddenRepositoryItem = new RepositoryItemButtonEdit();
                hiddenRepositoryItem.Buttons.Clear();
				hiddenRepositoryItem.TextEditStyle = TextEditStyles.DisableTextEditor;
			}
			
			return hiddenRepositoryItem;
		}

        /// <summary>
        /// Returns "" for null; otherwise it doubles every single quote so the value can sit inside
        /// a quoted SQL literal, e.g. a'b becomes a''b.
        /// </summary>
        private static string EscapeSqlText(string s_value)
        {
            return s_value == null ? "" : s_value.Replace("'", "''");
        }

        /// <summary>
        /// Handles detail-grid toolbar events. Every error ends as a message to the user and is not
        /// rethrown.
        /// </summary>
        private void gridC_detail_jttoolbarclicked(object sender, EventArgs e)
		{
			try
			{
				cJTEventArgs myEventArgs = (cJTEventArgs)e;
				if(myEventArgs.EventType.IndexOf("EditMatrices") > -1)
				{
					cNodeType fnode = gridC_detail.FocusedRowNode;
					if(fnode.NodeRow != null && fnode.NodeRow["fieldtype"].ToString() == "COMBOBOX")
					{
					}
				}
				else if(myEventArgs.EventType == "DeleteTaskDetail")
				{
					// DeleteTaskDetail removes the value list of the focused detail row from the
					// database at once, then only marks the grid row deleted, so the detail row
					// itself leaves the database when the DataSet is next saved. With no focused
					// row, the null row throws and the catch below shows the message.
					DataRow focusedrow = ((ColumnView)gridC_detail.MainView).GetFocusedDataRow();
					HelpClasses.RunDeleteCommand("delete from std_taskproc_det_values where taskproc_code = '" + EscapeSqlText(focusedrow["taskproc_code"].ToString()) + "' and isyindex = " + focusedrow["isyindex"].ToString());
					focusedrow.Delete();
				}
			}
            catch (cDBException jtdbe)
            {
                cUserMessage.ShowMessage(jtdbe.JTMessage);
            }
            catch (Exception JtApe)
            {
                cUserMessage.ShowMessage(JtApe.Message);
            }
		}
        /// <summary>
        /// Dispatches master toolbar actions by event type. Some types are matched with IndexOf, so
        /// the type may carry extra text; others must match exactly. Any exception in any branch
        /// rolls back the form connection and rejects every pending change in the DataSet,
        /// including unrelated grid edits.
        /// </summary>
        private void gridC_master_jttoolbarclicked(object sender, EventArgs e)
		{
            String sttilbake = "";
            String snsversion = "";
            String s_filename = "";

			string retval = "OK";
			try
			{
				cJTEventArgs myEventArgs = (cJTEventArgs)e;
                if (myEventArgs.EventType.IndexOf("GenSkjFromStd") > -1)
                {
                	
                	// Rebuilding from the standard is allowed only when the login user equals the
                	// database owner, compared without regard to case.
                	if(cStartData.JTUser.ToUpper() == cStartData.DBOwner.ToUpper())
                	{
                		// With this parameter set, the file goes into the *_raw tables through
                		// ReadRawTaskFromStandard, and the live standard tables are left alone.
                		if(cStartData.GetJTParameter("ReadRawTaskFromStandard") == "true")
                		{
							this.ReadRawTaskFromStandard();
                		}
                		else
                		{
                		
                    	cJTWarning confirmform = new cJTWarning("Vil du generere standard skjøtselsbeskrivelse på nytt?" + Environment.NewLine + " Standardoppgavene som er definert i systemet kan bli endret hvis dette gjøres."
                                                , cJTApplicationText.GetUserMessage("YES")
                                                , cJTApplicationText.GetUserMessage("NO")
                                                , cJTImageRes.GetJTImage("DeleteLarge"));
                    	// Declining the warning or cancelling the file dialog returns before any
                    	// table or grid row is touched.
                    	if(confirmform.ShowDialog() == DialogResult.OK)
                    	{
                            try
                    		{
                    			OpenFileDialog ofdialog = new OpenFileDialog();
                                if (ofdialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                				{
                    				s_filename = ofdialog.FileName;
                				}
                				else
                				{
                					return;
                				}
                			}
                            catch (Exception exc)
                            {
                                cUserMessage.ShowMessage(exc.Message);
                                return;
                            }
                    		
							// Every row of every DataSet table is marked deleted, so the grids
							// show empty tables during the rebuild. These marks are not saved in
							// this branch: RejectChanges restores them on failure, and
							// AcceptChanges later drops them from the DataSet.
							foreach(DataTable contblehold in this.dbval_object.DSObject.Tables)
							{
								foreach(DataRow contrefresh in contblehold.Rows)
								{
									contrefresh.Delete();
								}
							}
							// Version stored for task type ZK1 before the rebuild. It is compared
							// with "201400" to decide whether the code migrations run.
							retval = formactiveconn.GetText("select ns_version from std_tasktype where tasktype_code = 'ZK1'", ref sttilbake); 

							if(retval != "OK")
							{
								throw new cDBException(retval);
							}
                            
                            // Version read from the chosen file. If the file cannot be read, the
                            // deleted marks are undone; nothing else has changed at this point.
                            if (!GetNewNSVersion(s_filename, out snsversion))
                            {
                                this.dbval_object.DSObject.RejectChanges();
                                return;
                            }
                            
							// Snapshot copies of the four standard tables, taken before anything
							// is deleted. Later steps copy def_value, lovsql, object_task,
							// stdtekst and quality_code back from these copies, matching rows by
							// taskproc_code and isyindex.
							HelpClasses.RunSQLCommand("drop table std_taskproc_det_values_temp");
							HelpClasses.RunSQLCommand("create table std_taskproc_det_values_temp as select * from std_taskproc_det_values");
							HelpClasses.RunSQLCommand("drop table std_taskproc_det_temp");
							HelpClasses.RunSQLCommand("create table std_taskproc_det_temp as select * from std_taskproc_det");
							HelpClasses.RunSQLCommand("drop table std_taskproc_temp");
							HelpClasses.RunSQLCommand("create table std_taskproc_temp as select * from std_taskproc");
							HelpClasses.RunSQLCommand("drop table std_tasktype_temp");
							HelpClasses.RunSQLCommand("create table std_tasktype_temp as select * from std_tasktype");

							// The transaction starts after the snapshots (a create table commits), so the
							// migration below is rolled back with the rebuild when the generation fails.
							formactiveconn.BeginTransaction();

                            // Migrations run only when the new file version starts with 2014 or
                            // 2015 and the stored version sorts before "201400" as a string, e.g.
                            // stored "201201" with new "2015xx". A new version shorter than four
                            // characters makes Substring throw into the catch, which rolls back.
                            if (snsversion.Substring(0, 4) == "2014" || snsversion.Substring(0, 4) == "2015")
                            {
                                if (String.Compare(sttilbake, "201400") < 0)
                                {
                                    // These six statements drop the detail rows described as
                                    // 'Driftssesong' and move the 'Andre krav' row down one index,
                                    // for ZJ4.21 procedures outside the listed subcodes. Task
                                    // values, user-made detail rows and the snapshot copy are
                                    // changed alike, so the later copy-back by isyindex still
                                    // finds matching rows.
                                    HelpClasses.RunUpdateCommand("delete from t270jobb_det jd where exists (select 1 from t29jobb_spesifikasjon js " +
                                                                 " inner join std_taskproc_det std on js.taskproc_code=std.taskproc_code and jd.tek_nr=std.isyindex " +
                                                                 " where jd.objid=js.objectid " +
                                                                 " and std.description_no like 'Driftssesong%' " +
                                                                 " and js.taskproc_code like 'ZJ4.21%' and js.taskproc_code not like 'ZJ4.2127%' " +
                                                                 " and js.taskproc_code not like 'ZJ4.216812%' and js.taskproc_code not like 'ZJ4.216813%')");
                                    HelpClasses.RunUpdateCommand("update t270jobb_det jd set jd.tek_nr=tek_nr-1 where exists (select 1 from t29jobb_spesifikasjon js " +
                                                                 " inner join std_taskproc_det std on js.taskproc_code=std.taskproc_code and jd.tek_nr=std.isyindex " +
                                                                 " where jd.objid=js.objectid " +
                                                                 " and std.description_no like 'Andre krav%' " +
                                                                 " and js.taskproc_code like 'ZJ4.21%' and js.taskproc_code not like 'ZJ4.2127%' " +
                                                                 " and js.taskproc_code not like 'ZJ4.216812%' and js.taskproc_code not like 'ZJ4.216813%')");
                                    HelpClasses.RunUpdateCommand("delete from std_taskproc_det where nvl(created_from_ns,'N') != 'J' and description_no like 'Driftssesong%' " +
                                                                 "and taskproc_code like 'ZJ4.21%' and taskproc_code not like 'ZJ4.2127%' " +
                                                                 "and taskproc_code not like 'ZJ4.216812%' and taskproc_code not like 'ZJ4.216813%'");
                                    HelpClasses.RunUpdateCommand("update std_taskproc_det set isyindex=isyindex-1 where nvl(created_from_ns,'N') != 'J' and description_no like 'Andre krav%' " +
                                                                 "and taskproc_code like 'ZJ4.21%' and taskproc_code not like 'ZJ4.2127%' " +
                                                                 "and taskproc_code not like 'ZJ4.216812%' and taskproc_code not like 'ZJ4.216813%'");
                                    HelpClasses.RunUpdateCommand("delete from std_taskproc_det_temp where description_no like 'Driftssesong%' " +
                                                                 "and taskproc_code like 'ZJ4.21%' and taskproc_code not like 'ZJ4.2127%' " +
                                                                 "and taskproc_code not like 'ZJ4.216812%' and taskproc_code not like 'ZJ4.216813%'");
                                    HelpClasses.RunUpdateCommand("update std_taskproc_det_temp set isyindex=isyindex-1 where description_no like 'Andre krav%' " +
                                                                 "and taskproc_code like 'ZJ4.21%' and taskproc_code not like 'ZJ4.2127%' " +
                                                                 "and taskproc_code not like 'ZJ4.216812%' and taskproc_code not like 'ZJ4.216813%'");
                                }
                            }

							// Generated rows are deleted child-first (values, details, procedures,
							// types) and only where created_from_ns is 'J', so user-made rows
							// survive the rebuild.
							int i_tempcounter = -1;
							formactiveconn.NewNonQueryCommand("delete from std_taskproc_det_values where taskproc_code in (select taskproc_code from std_taskproc where created_from_ns = 'J')");
							retval = formactiveconn.ExecuteNonQuerySQL(ref i_tempcounter);
							if (retval != "OK")
							{
								throw new cDBException(retval);
							}
							
							formactiveconn.NewNonQueryCommand("delete from std_taskproc_det where taskproc_code in (select taskproc_code from std_taskproc where created_from_ns = 'J')");
							retval = formactiveconn.ExecuteNonQuerySQL(ref i_tempcounter);
							if (retval != "OK")
							{
								throw new cDBException(retval);
							}

							formactiveconn.NewNonQueryCommand("delete from std_taskproc where created_from_ns = 'J'");
							retval = formactiveconn.ExecuteNonQuerySQL(ref i_tempcounter);
							if (retval != "OK")
							{
								throw new cDBException(retval);
							}

							formactiveconn.NewNonQueryCommand("delete from std_tasktype where created_from_ns = 'J'");
							retval = formactiveconn.ExecuteNonQuerySQL(ref i_tempcounter);
                            if (retval != "OK")
							{
								throw new cDBException(retval);
							}

                        	
                            // A failed generation rolls back the migration and deletes above and
                            // restores the grid rows marked deleted.
                            if (!this.GenerateTaskFromStandard(s_filename))
                            {
                                formactiveconn.Rollback();
                                this.dbval_object.DSObject.RejectChanges();
                                return;
                            }

							retval = cJTDBUpdate.UpgradeOtherRequirements(formactiveconn, "Type");
							if (retval != "OK")
							{
								throw new cDBException(retval);
							}

                            // Second migration, run after the new rows exist. Codes ZJ4.22 become
                            // ZJ4.27 and their details at indexes 12..16 move up one; ZK6.21
                            // becomes ZK6.2. The change covers user-made standard rows, snapshots,
                            // equipment, task specifications and task values.
                            if (snsversion.Substring(0, 4) == "2014" || snsversion.Substring(0, 4) == "2015")
                            {
                                if (String.Compare(sttilbake, "201400") < 0)
                                {
                                    HelpClasses.RunUpdateCommand("update t270jobb_det jd set jd.tekn_verdi=null where jd.tek_nr in (14) and exists (select 1 from t29jobb_spesifikasjon js where jd.objid=js.objectid and (js.taskproc_code like 'ZJ4.216812%' or js.taskproc_code like 'ZJ4.216813%') )");

                                    HelpClasses.RunUpdateCommand("update std_taskproc_det_temp set description_no=null where isyindex in (14) and (taskproc_code like 'ZJ4.216812%' or taskproc_code like 'ZJ4.216813%') )");

                                    // Only rows not created from the standard are renamed here;
                                    // the generated rows were just inserted under the codes from
                                    // the new file.
                                    HelpClasses.RunUpdateCommand("update std_taskproc_det_values set taskproc_code= replace(taskproc_code,'ZJ4.22','ZJ4.27') where nvl(created_from_ns,'N') != 'J' and taskproc_code like 'ZJ4.22%'");
                                    // The index shift runs before the rename on the next line
                                    // because it selects rows by the old 'ZJ4.22' prefix, which
                                    // the rename removes.
                                    HelpClasses.RunUpdateCommand("update std_taskproc_det set isyindex=isyindex+1 where nvl(created_from_ns,'N') != 'J' and taskproc_code like 'ZJ4.22%' and isyindex in (12,13,14,15,16)");
                                    HelpClasses.RunUpdateCommand("update std_taskproc_det set taskproc_code= replace(taskproc_code,'ZJ4.22','ZJ4.27') where nvl(created_from_ns,'N') != 'J' and taskproc_code like 'ZJ4.22%'");
                                    HelpClasses.RunUpdateCommand("update std_taskproc set taskproc_code= replace(taskproc_code,'ZJ4.22','ZJ4.27') where nvl(created_from_ns,'N') != 'J' and taskproc_code like 'ZJ4.22%'");
                                    HelpClasses.RunUpdateCommand("Update utstyr set objgrp_code = replace(objgrp_code,'ZJ4.22','ZJ4.27') where objgrp_code like 'ZJ4.22%'");
                                    // Task values are shifted before the task specifications are
                                    // renamed on the next line, since the subquery finds those
                                    // tasks by the old 'ZJ4.22' code.
                                    HelpClasses.RunUpdateCommand("update t270jobb_det jd set jd.tek_nr=jd.tek_nr+1 where jd.tek_nr in (12,13,14,15,16) and exists (select 1 from t29jobb_spesifikasjon js where jd.objid=js.objectid and js.taskproc_code like 'ZJ4.22%')");
                                    HelpClasses.RunUpdateCommand("Update t29jobb_spesifikasjon set taskproc_code=replace(taskproc_code,'ZJ4.22','ZJ4.27'),js_taskproc_code=replace(js_taskproc_code,'ZJ4.22','ZJ4.27'),jobbspes_k=replace(jobbspes_k,'ZJ4.22','ZJ4.27') where taskproc_code like 'ZJ4.22%'");
                                    HelpClasses.RunUpdateCommand("Update std_taskproc_det_temp set isyindex=isyindex+1 where taskproc_code like 'ZJ4.22%' and isyindex in (12,13,14,15,16)");
                                    HelpClasses.RunUpdateCommand("Update std_taskproc_det_temp set taskproc_code=replace(taskproc_code,'ZJ4.22','ZJ4.27') where taskproc_code like 'ZJ4.22%'");
                                    HelpClasses.RunUpdateCommand("Update std_taskproc_temp set taskproc_code=replace(taskproc_code,'ZJ4.22','ZJ4.27') where taskproc_code like 'ZJ4.22%'");
                                    HelpClasses.RunUpdateCommand("update std_taskproc_det_values set taskproc_code= replace(taskproc_code,'ZK6.21','ZK6.2') where nvl(created_from_ns,'N') != 'J' and taskproc_code like 'ZK6.21%'");
                                    HelpClasses.RunUpdateCommand("update std_taskproc_det set taskproc_code= replace(taskproc_code,'ZK6.21','ZK6.2') where nvl(created_from_ns,'N') != 'J' and taskproc_code like 'ZK6.21%'");
                                    HelpClasses.RunUpdateCommand("update std_taskproc set taskproc_code= replace(taskproc_code,'ZK6.21','ZK6.2') where nvl(created_from_ns,'N') != 'J' and taskproc_code like 'ZK6.21%'");
                                    HelpClasses.RunUpdateCommand("Update t29jobb_spesifikasjon set taskproc_code=replace(taskproc_code,'ZK6.21','ZK6.2'),js_taskproc_code=replace(js_taskproc_code,'ZK6.21','ZK6.2'),jobbspes_k=replace(jobbspes_k,'ZK6.21','ZK6.2') where taskproc_code like 'ZK6.21%'");
                                    HelpClasses.RunUpdateCommand("Update std_taskproc_det_temp set taskproc_code=replace(taskproc_code,'ZK6.21','ZK6.2') where taskproc_code like 'ZK6.21%'");
                                    HelpClasses.RunUpdateCommand("Update std_taskproc_temp set taskproc_code=replace(taskproc_code,'ZK6.21','ZK6.2') where taskproc_code like 'ZK6.21%'");
                                }
                            }

                            // Copy-back from the snapshot: each live detail row gets the value
                            // from the snapshot row with the same taskproc_code and isyindex. A
                            // row with no match gets null, because a scalar subquery that finds no
                            // row yields null.
                            HelpClasses.RunUpdateCommand("update std_taskproc_det s set def_value = (select def_value from std_taskproc_det_temp t where t.taskproc_code = s.taskproc_code and t.isyindex = s.isyindex)");
							HelpClasses.RunUpdateCommand("update std_taskproc_det s set lovsql = (select lovsql from std_taskproc_det_temp t where t.taskproc_code = s.taskproc_code and t.isyindex = s.isyindex)");
							HelpClasses.RunUpdateCommand("update std_taskproc_det s set object_task = (select object_task from std_taskproc_det_temp t where t.taskproc_code = s.taskproc_code and t.isyindex = s.isyindex)");
							// Procedure-level columns are copied back by taskproc_code alone.
							HelpClasses.RunUpdateCommand("update std_taskproc s set stdtekst = (select stdtekst from std_taskproc_temp t where t.taskproc_code = s.taskproc_code)");
							HelpClasses.RunUpdateCommand("update std_taskproc s set quality_code = (select quality_code from std_taskproc_temp t where t.taskproc_code = s.taskproc_code)");				
														
							// Accepting removes the rows marked deleted earlier from the DataSet
							// without any database write; the database rows were already replaced
							// by the SQL above.
							this.dbval_object.DSObject.AcceptChanges();
								
							// NB !! Commit gridden ellers blir den rullet til 0 når trans. startes
							formactiveconn.Commit();
							
                            // A second transaction regenerates the object groups. The standard
                            // tables are already committed, so a failure from here on rolls back
                            // only the group changes.
                            formactiveconn.BeginTransaction();
							
							foreach (DataTable contblehold in this.dbval_object.DSObject.Tables)
							{
								foreach (DataRow contrefresh in contblehold.Rows)
								{
									contrefresh.Delete();
								}
							}

							i_tempcounter = -1;
							// Only groups, group types and subgroups flagged genfromstd = 'J' are
							// removed; groups entered by users stay.
							formactiveconn.NewNonQueryCommand("delete from objgrp where genfromstd = 'J'");
							retval = formactiveconn.ExecuteNonQuerySQL(ref i_tempcounter);
							if (retval != "OK")
							{
								throw new cDBException(retval);
							}

							formactiveconn.NewNonQueryCommand("delete from objgrptype where genfromstd = 'J'");
							retval = formactiveconn.ExecuteNonQuerySQL(ref i_tempcounter);
							if (retval != "OK")
							{
								throw new cDBException(retval);
							}

							formactiveconn.NewNonQueryCommand("delete from objsubgrp where genfromstd = 'J'");
							retval = formactiveconn.ExecuteNonQuerySQL(ref i_tempcounter);
							if (retval != "OK")
							{
								throw new cDBException(retval);
							}
                            // Errors inside the generator are rethrown and reach the outer catch,
                            // which rolls back this second transaction.
                            GenerateObjectGroupsFromStandard();	
							formactiveconn.Commit();
							this.dbval_object.DSObject.AcceptChanges();
							// Reloads with "%", i.e. every row, regardless of whereclauseforGet.
							this.dbval_object.GetData("%");

                            cUserMessage.ShowMessage("Standard skjøtselbeskrivelser og elementgrupper er generert på nytt.");
                    	}
                    	}
                	}
                	else
                	{
                		cUserMessage.ShowMessage("Du må være innlogget som bruker " + cStartData.DBOwner + " for å utføre dette");
                	}
                }
                else if (myEventArgs.EventType.IndexOf("LagSkjMal") > -1)
                {
                	// SaveChanges answers "Save", "Cancel" or something else. "Save" saves first,
                	// "Cancel" stops, and any other answer goes on without saving.
                	string answer = this.SaveChanges();
                	bool bdone = false;
					if(answer == "Save")
					{
						this.Save();
					}
					else if(answer == "Cancel")
					{
						bdone = true;
					}

					if(bdone == false)
					{
	                    DataRow focusedtask = ((ColumnView)this.gridC_master.MainView).GetFocusedDataRow();
	                    if (focusedtask != null)
	                    {
	                    	string s_u = "Yes";
	                    	// A task that was not imported from the standard needs an extra yes
	                    	// before it is used as a template.
	                    	if(focusedtask["created_from_ns"].ToString() != "J")
							{
		                        s_u = cUserMessage.AskMessageYesNo("Denne oppgaven er ikke hentet fra Norsk Standard - vil du allikevel bruke denne?", "GARDETO Park");
		                    }

	                    	if(s_u == "Yes")
	                    	{
		                        // The dialog receives the focused taskproc_code. On OK, the first
		                        // row of its std_taskproc table is imported into the master table
		                        // with that row's state kept. The dialog is disposed either way.
		                        NyStandardParkOppgave nystdf = new NyStandardParkOppgave(focusedtask["taskproc_code"].ToString());
		                        if (nystdf.ShowDialog() == DialogResult.OK)
		                        {
		                            focusedtask.Table.ImportRow(nystdf.ParkTaskDataSet.Tables["std_taskproc"].Rows[0]);
		                        }
		                        nystdf.Dispose();
		                    }
                            if (codeformrefreshneeded != null)
                            {
                                codeformrefreshneeded(this, new EventArgs());
                            }
	                    }
                    }
                }
                
                else if (myEventArgs.EventType.IndexOf("ResetToDefault") > -1)
                {
                    // The event type carries the table after the first underscore, e.g.
                    // "ResetToDefault_abc" gives "abc". That same text names the DataSet table to
                    // empty and is passed to ExecuteTextFile.
                    int i = myEventArgs.EventType.IndexOf("_");
                    if (i > 0)
                    {
                        string s_sql = myEventArgs.EventType.Substring(i + 1);
						// Nothing happens when IsNotDevelopmentDB reports false.
						if(cStartData.IsNotDevelopmentDB(activeconn))
						{
	                        // Rows are deleted and saved only when the table has rows and the user
	                        // confirms. The default script after this block runs whatever the
	                        // answer.
	                        if(ds_object.Tables[s_sql].Rows.Count > 0)
	                        {
		                        if(cUserMessage.AskMessageYesNo(cJTApplicationText.GetUserMessage("RESETTODEFAULTWARNING"), cStartData.JTAppMainName) == "Yes")
		                        {
			                        foreach(DataRow deleterow in ds_object.Tables[s_sql].Rows)
			                        {
			                        	deleterow.Delete();
			                        }
			                        this.dbval_object.Save();
		                        }
	                        }
	                        
		                    // A new cJTDBUpdate is opened with the current login. The script runs
		                    // only when its status is "OK", and the grid is then reloaded with the
		                    // node type as argument.
		                    cJTDBUpdate update2 = new cJTDBUpdate(cStartData.JTUser, cStartData.JTPwd, cStartData.JTDBName);
		                    if (update2.DBStatus == "OK")
		                    {
		                        update2.ExecuteTextFile(s_sql);
								this.dbval_object.GetData(this.s_codetype);
		                    }
	                    }
                    }

                }
                else if(myEventArgs.EventType == "UpdateTabRolesDBPriv")
                {
                    // false is the full run, which may revoke first; true handles only tables that
                    // have no grants.
                    UpdateTablePriv(false);
                }
                else if (myEventArgs.EventType == "UpdateTabRolesDBPrivMissingTables")
                {
                    UpdateTablePriv(true);
                }
                else if (myEventArgs.EventType == "DeleteStdTask")
                {
                	// Deleting a standard task collects its detail rows in stdskjdet first and
                	// deletes them afterwards, because Delete on an Added row removes it from the
                	// Rows collection being enumerated. Each detail's value list is removed from
                	// the database at once, while the details and the task are only marked deleted
                	// in the DataSet.
                	DataRow focusedtask = ((ColumnView)this.gridC_master.MainView).GetFocusedDataRow();
                	System.Collections.ArrayList deleterows = new ArrayList();
                	foreach(DataRow tobedeleted in ds_object.Tables["stdskjdet"].Rows)
                	{
                		// Columns of a row already marked deleted cannot be read, so such rows are
                		// skipped.
                		if(tobedeleted.RowState != DataRowState.Deleted)
                		{
                			if(focusedtask["taskproc_code"].ToString() == tobedeleted["taskproc_code"].ToString())
                			{
                				deleterows.Add(tobedeleted);
                				HelpClasses.RunDeleteCommand("delete from std_taskproc_det_values where taskproc_code = '" + EscapeSqlText(focusedtask["taskproc_code"].ToString()) + "' and isyindex = " + tobedeleted["isyindex"].ToString());
                			}
                		}
                	}
                	for(int i=0;i<deleterows.Count;i++)
                	{
                		((DataRow)deleterows[i]).Delete();
                	}
                	focusedtask.Delete();
                }
                else if (myEventArgs.EventType == "UpdateAllTasksForChosenCode")
                {
                	DataRow focusedtask = ((ColumnView)this.gridC_master.MainView).GetFocusedDataRow();

                	// Flagged detail rows of the focused task. The question shows the number of
                	// unblocked tasks with this code or the code plus "A". The update runs only on
                	// "Yes" and when at least one row is flagged, though the question is asked
                	// even when none is.
                	DataRow[] updaterows = ds_object.Tables["stdskjdet"].Select(string.Format("update_std_val = 'J' and taskproc_code = '{0}'", EscapeSqlText(focusedtask["taskproc_code"].ToString())));
                	if(cUserMessage.AskMessageYesNo(HelpClasses.GetDBInt(string.Format("select count(*) from t29jobb_spesifikasjon where " + gardetoDBC.gardetoNvl("blokker_stdupd", "'N'") + " <> 'J' and ({0}taskproc_code = '{1}' or {0}taskproc_code = '{1}A')", updatealltasks ? "js_" : "", EscapeSqlText(focusedtask["taskproc_code"].ToString()))).ToString() + " oppgaver vil oppdateres - vil du fortsette?", "GARDETO Park") == "Yes" && updaterows.Length > 0)
                	{
                        List<DataRow> rows = new List<DataRow>();
                        for(int i=0;i<updaterows.Length;i++)
                        {
                        	rows.Add(updaterows[i]);
                        }	 
                        // UpdateTaskFromCodes returns a status string; anything but "OK" is thrown
                        // so the catch below rolls back and rejects changes.
                        retval =  UpdateTaskFromCodes(true, rows); 
                        if(retval != "OK")
                        {
                        	throw new cDBException(retval);
                        }              	                        
                	}
                }
                else if (myEventArgs.EventType == "ShowTasksForThisCode")
                {
                	// Raises "ShowTasksForThisCode" with a PRKSKJ node carrying the focused code.
                	DataRow focusedtask = ((ColumnView)this.gridC_master.MainView).GetFocusedDataRow();
                    cJTEvent evnt = new cJTEvent();
                    cNodeType node = new cNodeType();
                    node.ObjectCategory = "PRKSKJ";
                    node.NodeCode = focusedtask["taskproc_code"].ToString();
                    evnt.PerformEvent("ShowTasksForThisCode", node);
                }
            }
            catch (cDBException jtdbe)
            {
            	formactiveconn.Rollback();
                this.dbval_object.DSObject.RejectChanges();
                cUserMessage.ShowMessage(jtdbe.JTMessage);
            }
            catch (Exception JtApe)
            {
            	formactiveconn.Rollback();
                this.dbval_object.DSObject.RejectChanges();
                cUserMessage.ShowMessage(JtApe.Message);
            }
        }

        /// <summary>
        /// Runs on the UI thread: it asks its questions, stores the answers in fields, then starts
        /// RunUpdate on the worker.
        /// </summary>
        private void UpdateTablePriv(bool b_missing)
        {
            this.b_updateonlymissing = b_missing;
            this.b_revoke = false;
            this.b_otherdb = false;
            // Only the full run may revoke first; the missing-tables run never revokes.
            if (!this.b_updateonlymissing)
            {
                this.b_revoke = cUserMessage.AskMessageYesNo("Vil du først fjerne alle nåværende rettigheter for tabeller?", "GARDETO DravoRia") == "Yes";
            }
            
            // Choosing another source database is offered only when the Windows account name
            // contains a fixed text. The login, password and database name entered there go into
            // the fields that RunUpdate reads.
            if(WindowsIdentity.GetCurrent().Name.ToLower().Contains("fendarenad"))
            {
            	if(cUserMessage.AskMessageYesNo("Vil du hente oppsett av rettigheter fra en annen database?", "GARDETO DravoRia") == "Yes")
            	{
					Dialogbilder.LogonExternal lgf = new Dialogbilder.LogonExternal();
					if(lgf.ShowDialog() == DialogResult.OK)
					{
						this.otheruser = lgf.Brukernavn;
						this.otherpwd = lgf.Passord;
						this.otherdb = lgf.Database;
						this.b_otherdb = true;
					}
            	}
            }
            this.bgw_konv = new BackgroundWorker();
            this.bgw_konv.WorkerSupportsCancellation = true;
            this.bgw_konv.WorkerReportsProgress = true;

            this.bgw_konv.DoWork += new DoWorkEventHandler(bgw_konv_DoWork);
            this.bgw_konv.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_konv_RunWorkerCompleted);
            this.bgw_konv.ProgressChanged += new ProgressChangedEventHandler(bgw_konv_ProgressChanged);

            // The progress window opens modeless before the worker starts, so it exists when the
            // first progress report arrives.
            ShowProgressBar();
            this.bgw_konv.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread. Progress is a single number: 0..100 while revoking, and 100
        /// plus the percentage while granting. bgw_konv_ProgressChanged turns the two ranges into
        /// two different labels.
        /// </summary>
        private string RunUpdate()
        {
            this.bgw_konv.ReportProgress(0);
            
            int i_count = 0;
            int i_teller = 0;
            int lastreported = 1;
            //Fjerne eventuelle rettigheter
            if (this.b_revoke)
            {
                // Full revoke: every table owned by the database owner, and for each table every
                // grantee found in dba_tab_privs.
                DataTable dt_tabs = HelpClasses.GetDataTable("select table_name from dba_tables where owner = '" + cStartData.DBOwner.ToUpper() + "' order by 1"); 
                i_count = dt_tabs.Rows.Count;
                i_teller = 0;
                lastreported = 1;
                foreach (DataRow dr_tab in dt_tabs.Rows)
                {
                    DataTable dt_privs;
                    
                    
                    dt_privs = HelpClasses.GetDataTable("select grantee from dba_tab_privs where table_name = '" + dr_tab[0].ToString() + "' order by 1"); 
                    
                    
                    foreach (DataRow dr_priv in dt_privs.Rows)
                    {
                        string sql = "revoke all on " + dr_tab[0].ToString() + " from " + dr_priv[0].ToString();
                        string s_retval = "OK";

                        // A failure in one statement is caught and only kept in s_retval, so one
                        // failing revoke does not stop the others.
                        try
                        {
                            int ireccount = 0;
                            cActiveConn.ActiveConn.NewNonQueryCommand(sql);
                            s_retval = cActiveConn.ActiveConn.ExecuteNonQuerySQL(ref ireccount);
                            
                            if (s_retval != "OK")
                            {
                                throw new cDBException(s_retval);
                            };
                        }
                        catch (cDBException jtdbe)
                        {
                            s_retval = jtdbe.JTMessage;
                        }
                        catch (Exception JtApe)
                        {
                            
                            s_retval = JtApe.Message;
                        }
                    }
                    // The reported value moves up by at most one per table. With 200 tables, once
                    // three tables are done 1.5 % exceeds 1, so 2 is reported; the check runs
                    // before i_teller counts the current table.
                    if (((float)i_teller / (float)i_count) * 100 > lastreported)
                    {
                        lastreported += 1;
                        this.bgw_konv.ReportProgress(lastreported);
                    }
                    i_teller += 1;
                }
            }

            //Add privileges from the role table
            DataTable dt_actrights;
            
            cDBConn actobjconn = null;
            
            // Grant rows may come from another database. If that connection's status is not "OK",
            // actobjconn stays null. The GRANT statements below always run on
            // cActiveConn.ActiveConn.
            if (this.b_otherdb)
            {
                cDBConn tempkonverteringsactivconn = new cDBConn(this.otheruser, this.otherdb, this.otherpwd, null, null);
                if (tempkonverteringsactivconn.DBStatus() == "OK")
                {
                    actobjconn = tempkonverteringsactivconn;
                    
                }
            }
            else
            {
                actobjconn = cActiveConn.ActiveConn;
            }
            dt_actrights = null;
            if (this.b_updateonlymissing)
            {
                // Missing-only run: takes the owner's tables that have no row in dba_tab_privs and
                // appends the role rows for each of them into one table built by CreateDataTable.
                DataTable dt_missingtabs = HelpClasses.GetDataTable("select table_name from dba_tables where owner = '" + cStartData.DBOwner.ToUpper() + "' and table_name not in (select table_name from dba_tab_privs where owner = '" + cStartData.DBOwner.ToUpper() + "') order by 1");
                dt_actrights = HelpClasses.CreateDataTable("gardeto_roller_tabeller");
                foreach(DataRow dr_mis in dt_missingtabs.Rows)
                {
                    HelpClasses.GetDataForTable(actobjconn, ref dt_actrights, "select * from gardeto_roller_tabeller where tabell_navn = '" + dr_mis[0].ToString() + "'");
                }
            }
            else
            {
                dt_actrights = HelpClasses.GetDataTable(actobjconn, "select * from gardeto_roller_tabeller");
            }
            
            if (dt_actrights != null)
            {

                i_count = dt_actrights.Rows.Count;
                i_teller = 0;
                lastreported = 1;

                foreach (DataRow dr_actright in dt_actrights.Rows)
                {
                    string sql = "";
                    // The text "NULL" in felt_navn marks a grant on the whole table; any other
                    // value is put in parentheses as a column list. Right SELECT, table T and role
                    // R give "GRANT SELECT ON T TO R"; with felt_navn "A" the statement is "GRANT
                    // SELECT (A) ON T TO R".
                    if (dr_actright["felt_navn"].ToString() == "NULL")
                    {
                        sql = "GRANT " + dr_actright["rettighet"].ToString() + " ON " + dr_actright["tabell_navn"].ToString() + " TO " + dr_actright["rolle_navn"].ToString();
                    }
                    else
                    {
                        sql = "GRANT " + dr_actright["rettighet"].ToString() + " (" + dr_actright["felt_navn"].ToString() + ") ON " + dr_actright["tabell_navn"].ToString() + " TO " + dr_actright["rolle_navn"].ToString();
                    }

                    string s_retval = "OK";

                    try
                    {
                        int ireccount = 0;
                        cActiveConn.ActiveConn.NewNonQueryCommand(sql);
                        s_retval = cActiveConn.ActiveConn.ExecuteNonQuerySQL(ref ireccount);
                        
                        if (s_retval != "OK")
                        {
                            throw new cDBException(s_retval);
                        };
                    }
                    catch (cDBException jtdbe)
                    {
                        s_retval = jtdbe.JTMessage;
                    }
                    catch (Exception JtApe)
                    {
                        
                        s_retval = JtApe.Message;
                    }
                    
                    if (((float)i_teller / (float)i_count) * 100 > lastreported)
                    {
                        lastreported += 1;
                        // The 100 offset puts grant progress into the 101..200 range.
                        this.bgw_konv.ReportProgress(lastreported + 100);
                    }
                    i_teller += 1;
                }
            }

            // Always "OK"; errors from individual statements are not reported back.
            return "OK";
        }

        #region Progressbar methods

        /// <summary>
        /// Builds a fixed-size modeless window centred on the screen, with a marquee bar, a status
        /// label and a cancel button. The control box is hidden, so the window cannot be closed
        /// from its title bar.
        /// </summary>
        private void ShowProgressBar()
        {
            this.progrfrm = new XtraForm();
            this.progrfrm.ControlBox = false;
            this.progrfrm.MaximizeBox = false;
            this.progrfrm.MinimizeBox = false;
            this.progrfrm.StartPosition = FormStartPosition.CenterScreen;
            this.progrfrm.Size = new Size(500, 150);

            this.progrbar = new MarqueeProgressBarControl();
            this.progrbar.Location = new Point(10, 10);
            this.progrbar.Size = new Size(480, 30);
            this.progrfrm.Controls.Add(this.progrbar);

            this.progrlabel = new LabelControl();
            this.progrlabel.Location = new Point(10, 50);
            this.progrlabel.Font = cJTFonts.HeaderFont();
            this.progrlabel.Size = new Size(480, 30);
            this.progrfrm.Controls.Add(this.progrlabel);

            this.cancelbtn = new SimpleButton();
            this.cancelbtn.Location = new Point(150, 80);
            this.cancelbtn.Size = new Size(200, 30);
            this.cancelbtn.Text = "Avbryt";
            this.cancelbtn.Click += new EventHandler(cancelbtn_Click);
            this.progrfrm.Controls.Add(this.cancelbtn);

            this.progrfrm.Show();
        }

        /// <summary>
        /// Closes and disposes the window and clears all four control fields, so a later
        /// UpdateProgress would find progrlabel null.
        /// </summary>
        private void HideProgressBar()
        {
            this.progrfrm.Close();
            this.progrfrm.Dispose();
            this.progrfrm = null;
            this.progrbar = null;
            this.progrlabel = null;
            this.cancelbtn = null;
        }

        /// <summary>
        /// CancelAsync sets CancellationPending on the worker.
        /// </summary>
        private void cancelbtn_Click(object sender, EventArgs e)
        {
            if (this.bgw_konv.WorkerSupportsCancellation)
            {
                this.bgw_konv.CancelAsync();
            }
        }

        /// <summary>
        /// Called from ProgressChanged, which BackgroundWorker raises on the thread that started it
        /// (here the UI thread), so the label can be set directly.
        /// </summary>
        private void UpdateProgress(string s_text)
        {
            this.progrlabel.Text = s_text;
        }

        /// <summary>
        /// For example, 57 shows the revoke label with 57 % and 157 shows the grant label with 57
        /// %. Values above 200 give an empty label.
        /// </summary>
        private void bgw_konv_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string updatelabel = "";
            if (e.ProgressPercentage <= 100)
            {
                updatelabel = "Fjerner rettigheter for tabeller " + e.ProgressPercentage.ToString() + " % utført";
            }
            else if (e.ProgressPercentage <= 200)
            {
                updatelabel = "Legger til rettigheter for tabeller " + (e.ProgressPercentage - 100).ToString() + " % utført";
            }
            
            this.UpdateProgress(updatelabel);
        }

        /// <summary>
        /// An exception from RunUpdate arrives here as e.Error and is shown; the window is closed
        /// in every case.
        /// </summary>
        private void bgw_konv_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            this.HideProgressBar();
        }

        private void bgw_konv_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = RunUpdate();
        }

		#endregion

		
        /// <summary>
        /// Called when the master grid's row changes or a row is deleted. EventParameter holds the
        /// new row handle and EventParameter2 the previous one; -1 means no row.
        /// </summary>
        private void gridC_master_jtgridrowchanged(object sender, EventArgs e)
		{
			try
			{
				cJTEventArgs jte_arg = (cJTEventArgs)e;
				if(jte_arg.EventType == "RowDeleted")
				{
					this.b_gridviewisdirty = true;
				}
                cDetPanel det_panel = this.gridC_master.GridControlDetPanel;
                // For each rich-text field of the detail panel, a transaction is opened and the
                // field's format and text are posted and saved for the row being left; the field
                // is then loaded for the new row.
                if (det_panel !=null && det_panel.RTFEditRibbonFields != null)
                {
                   
	                int i_curr_rowhandle = Convert.ToInt32(jte_arg.EventParameter);
	                int i_old_rowhandle = Convert.ToInt32(jte_arg.EventParameter2);

	                // riktekst
	                for (int i_RE = 0; i_RE < det_panel.RTFEditRibbonFields.Count; i_RE++)
	                {
	                    cJTRichEditControlRibbon action2 = (cJTRichEditControlRibbon)det_panel.RTFEditRibbonFields[i_RE];
	                    if (i_old_rowhandle > -1)
	                    {
	                        this.formactiveconn.BeginTransaction();
	                        this.PostRTFFormat(action2, i_old_rowhandle);
	                        this.SaveRTFText(action2, i_old_rowhandle);
	                    }
	                    if (i_curr_rowhandle > -1)
	                    {
	                        this.GetOneRTFFieldData(action2, i_curr_rowhandle, "-1");
	                    }
	                }
                }				
				// Captions follow the focused task code, e.g. a focused code ZK3.1 gives a column
				// caption ending in "ZK3.1". The wording depends on the UpdateAllTasksFromStandard
				// parameter, which is read again here.
				if(this.stdvalcol != null)
				{
					DataRow newrow = ((ColumnView)this.gridC_master.MainView).GetDataRow(((ColumnView)this.gridC_master.MainView).FocusedRowHandle);
					if(newrow != null)
					{
						if(cStartData.GetJTParameterBool("UpdateAllTasksFromStandard"))
						{
							this.stdvalcol.Caption = "Oppdater oppgaver av type " + newrow["taskproc_code"].ToString();						
						}
						else
						{
							this.stdvalcol.Caption = "Oppdater oppgaver opprettet fra " + newrow["taskproc_code"].ToString();
						}
						
						if(allowupdatealltasks)
						{
							this.gridC_master.ChangeToolbarItem("UpdateAllTasksForChosenCode", "UpdateAllTasksForChosenCode", "Oppdater oppgaver av type " + newrow["taskproc_code"].ToString(), "GenJobPlanSmall", true);
						}
					}
				}
				
            }
            
			catch (Exception JtApe)
			{
				cUserMessage.ShowMessage(JtApe.Message);
			}
		}

		/// <summary>
		/// Save checks the update right on "koder" and opens a transaction. It then posts the grid
		/// edits and pushes the tracked standard values through UpdateTaskFromCodes, which also
		/// saves the DataSet, and commits. Any error rolls back, and the method returns false.
		/// </summary>
		public override bool Save()
		{
			bool b_retval = true;
            string s_retval = "OK";
			try
			{
                if (cStartData.CheckUpdatePriv("koder"))
				{
					this.activeconn.BeginTransaction();
                    // Posting first puts values still held in grid editors into the DataSet before
                    // the filter below compares row versions.
                    this.PostData();
                    
                    
                    string tablename = "";
                    if(ds_object != null && ds_object.Tables.Count > 0)
                    {
                        tablename = ds_object.Tables[0].TableName.ToLower();
                    }
                    // When the first table is one of these four language tables, the task update
                    // step is skipped.
                    if(tablename != "engelsk" && tablename != "svensk" && tablename != "dansk" && tablename != "spansk")
                    {
                    	// Keeps tracked rows that are new or whose flag or default value differs
                    	// from the original, and whose flag is now "J". RowState is tested first,
                    	// so Added rows, which have no Original version, never reach the Field
                    	// calls.
                    	var filteredRows = from row in updateStandardValueRows
                                           where (row.RowState == DataRowState.Added
                                                  || row.Field<string>("update_std_val", DataRowVersion.Current) != row.Field<string>("update_std_val", DataRowVersion.Original)
                                                  || row.Field<string>("def_value", DataRowVersion.Current) != row.Field<string>("def_value", DataRowVersion.Original)
                                                 ) && row["update_std_val"].ToString() == "J"
                                           select row;


                    	// The status string from UpdateTaskFromCodes becomes a cDBException, so
                    	// the catch rolls back both the task updates and the grid save.
                    	s_retval = UpdateTaskFromCodes(false, filteredRows.ToList());
                        if (s_retval != "OK")
                        {
						    throw new cDBException(s_retval);
                        }
                	}
				}
                else
                {
                    cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOTPRIV"));
                    b_retval = false;
                }
                if (s_retval != "OK")
                {
                    b_retval = false;
                    cUserMessage.ShowMessage(s_retval);
                }
                else
                {
                    // Commits only when every step reported "OK".
                    this.activeconn.Commit();
                    this.b_gridviewisdirty = false;
                }
            }
            catch (cDBException jtdbe)
            {
            	this.activeconn.Rollback();
                b_retval = false;
                cUserMessage.ShowMessage(jtdbe.JTMessage);
            }
            catch (Exception JtApe)
            {
                this.activeconn.Rollback();
                b_retval = false;
                cUserMessage.ExceptionHandling(JtApe);
            }
			return b_retval;
		}


        /// <summary>
        /// For each detail row, sets tek value number isyindex to def_value in every unblocked task
        /// with that procedure code or the code plus "A", then inserts the value for such tasks
        /// that lack it. Afterwards it applies the "Andre krav" answer to js_taskproc_code, fills
        /// the group defaults and saves the DataSet. Errors are returned as a message string, not
        /// thrown.
        /// </summary>
        private string UpdateTaskFromCodes(bool updateall, List<DataRow> rowsToUpdate)
        {
            string retval = "OK";
            try
            {
				int numbervar = -1;

				string jsadditem = "";
	            string addtaskproc = "";
				
        		foreach(DataRow angittstdupd in rowsToUpdate)
        		{
					// Remembers the def_value of the last row mapped to "andrekrav". addtaskproc
					// is set from every row, so it holds the code of the last row in the list.
					if(angittstdupd["isyfieldmapping"].ToString() == "andrekrav")
					{
						jsadditem = angittstdupd["def_value"].ToString();
					}
	
        			// Example: taskproc_code ZK3.1, isyindex 12 and def_value "Ja" set tek_nr 12
        			// to 'Ja' in unblocked tasks whose code (or js_ code) is ZK3.1 or ZK3.1A.
        			string query = string.Format("Update t270jobb_det jd set jd.tekn_verdi='{0}' where jd.tek_nr={1} and exists (select 1 from t29jobb_spesifikasjon js where " + gardetoDBC.gardetoNvl("js.blokker_stdupd", "'N'") + " <> 'J' and jd.objid=js.objectid and (js.{3}taskproc_code='{2}' or js.{3}taskproc_code='{2}A'))", EscapeSqlText(angittstdupd["def_value"].ToString()), angittstdupd["isyindex"], EscapeSqlText(angittstdupd["taskproc_code"].ToString()), updatealltasks ? "js_" : "");
					this.activeconn.NewUpdateCommand(query);
					numbervar = -1;
	               	retval = this.activeconn.ExecuteUpdateSQL(ref numbervar);
	               	if(retval != "OK")
					{
	               		throw new cDBException(retval);
	               	}
	               	
                    // The insert covers tasks matched the same way that have no t270jobb_det row
                    // for this tek_nr yet, so every matched task ends with the value in that slot.
                    string insertquery = string.Format("Insert into t270jobb_det (objid,tek_nr,tekn_verdi) (select js.objectid,{0},'{1}' from t29jobb_spesifikasjon js where " + gardetoDBC.gardetoNvl("js.blokker_stdupd", "'N'") + " <> 'J' and (js.{3}taskproc_code='{2}' or js.{3}taskproc_code='{2}A') and not exists (select 1 from t270jobb_det jd  where jd.objid=js.objectid and jd.tek_nr={0}))", angittstdupd["isyindex"], EscapeSqlText(angittstdupd["def_value"].ToString()), EscapeSqlText(angittstdupd["taskproc_code"].ToString()), updatealltasks ? "js_" : "");
					this.activeconn.NewInsertCommand(insertquery);
					numbervar = -1;
	               	retval = this.activeconn.ExecuteInsertSQL(ref numbervar);
	               	if(retval != "OK")
					{
	               		throw new cDBException(retval);
	               	}
	               	addtaskproc = angittstdupd["taskproc_code"].ToString();
        		}
				
         		if(jsadditem.Length > 0)
        		{
               		string updateadd = "";
               		// A trailing "A" is removed first, so "ZK3.1A" and "ZK3.1" both give the base
               		// code ZK3.1.
               		if(addtaskproc.EndsWith("A"))
               		{
               			updateadd = addtaskproc.Substring(0, addtaskproc.Length - 1);
               		}
               		else
               		{
               			updateadd = addtaskproc;
               		}

	               	// "Ja" appends "A" to the js_taskproc_code of unblocked tasks still on the
	               	// base code (ZK3.1 becomes ZK3.1A). "Nei" strips the last character from those
	               	// on the base code plus "A". Any other answer changes nothing.
	               	if(jsadditem == "Ja")
					{
	               		HelpClasses.RunUpdateCommand(string.Format("update t29jobb_spesifikasjon set js_taskproc_code = js_taskproc_code || 'A' where " + gardetoDBC.gardetoNvl("blokker_stdupd", "'N'") + " <> 'J' and js_taskproc_code = '{0}'", EscapeSqlText(updateadd)));
					}
					else if(jsadditem == "Nei")
					{
	               		HelpClasses.RunUpdateCommand(string.Format("update t29jobb_spesifikasjon set js_taskproc_code = substr(js_taskproc_code, 1, length(js_taskproc_code)-1) where " + gardetoDBC.gardetoNvl("blokker_stdupd", "'N'") + " <> 'J' and length(js_taskproc_code) > 1 and js_taskproc_code = '{0}A'", EscapeSqlText(updateadd)));
					}
        		}       	       	
                
                // Group rows need their defaults before the DataSet is saved on the next line.
                this.UpdateDataForElementGroups();
                
        		retval = this.dbval_object.Save();
            }
            catch (cDBException jtdbe)
            {
                retval = jtdbe.JTMessage;
            }
            catch (Exception JtApe)
            {
                retval = JtApe.Message;
            }
            return retval;
        }

		/// <summary>
		/// Gives new objgrp and objgrptype rows that have no active_flag the values active_flag 1
		/// and module PRK7. If objgrp is not in the DataSet, the method returns before looking at
		/// objgrptype.
		/// </summary>
		private void UpdateDataForElementGroups()
		{
            if (!dbval_object.DSObject.Tables.Contains("objgrp"))
            {
                return;
            }

            var addedRows = from row in this.dbval_object.DSObject.Tables["objgrp"].AsEnumerable()
                            where row.RowState == DataRowState.Added && row["active_flag"] == System.DBNull.Value
                            select row;

            foreach (DataRow row in addedRows)
            {
                row["active_flag"] = 1;
                row["fsmodule"] = "PRK7";
            }

            if (!dbval_object.DSObject.Tables.Contains("objgrptype"))
            {
                return;
            }

            var addedRowsType = from row in this.dbval_object.DSObject.Tables["objgrptype"].AsEnumerable()
                            where row.RowState == DataRowState.Added && row["active_flag"] == System.DBNull.Value
                            select row;

            foreach (DataRow row in addedRowsType)
            {
                row["active_flag"] = 1;
                row["fsmodule"] = "PRK7";
            }

		}

		/// <summary>
		/// Grid controls post their pending edits first. Then every table's binding ends its
		/// current edit, so values from both cell editors and bound form fields reach the DataSet.
		/// </summary>
		private void PostData()
		{
            string s_tablename;
			//Post changes in detail grids
			for(int i=0;i<this.a_detgrids.Count;i++)
			{
				((cJTDetailGridControl)a_detgrids[i]).PostDataChanges();
			}
			

			for(int iTab = 0; iTab < this.FormDataSet.Tables.Count; iTab++)
			{
				s_tablename = this.FormDataSet.Tables[iTab].TableName.ToString();
				this.BindingContext[this.FormDataSet, s_tablename].EndCurrentEdit();
			}
		}

        /// <summary>
        /// Keys of the groups already inserted during the current GenerateObjectGroupsFromStandard
        /// run; null until the first insert.
        /// </summary>
        private Hashtable ht_insertedtypes;
        
        /// <summary>
        /// Inserts one generated group row: level "1" into objgrp, "2" into objgrptype with a unit
        /// type, "3" into objsubgrp. Each row gets genfromstd 'J' so the next rebuild can delete
        /// it. Errors are shown and swallowed, so the rebuild goes on.
        /// </summary>
        private void InsertOneObjType(string s_level, string s_code1, string s_code2, string s_desc, string s_unit)
        {
        	string retval = "OK";
        	try
        	{
        		if(this.ht_insertedtypes == null)
        		{
        			this.ht_insertedtypes = new Hashtable();
        		}
        		// The key is made from the level and lower-cased codes, so codes differing only in
        		// case count as one. The set is cleared at the start of each group rebuild, so a key
        		// inserted once is skipped on later calls in the same rebuild.
        		string near_key = s_level + "#" + s_code1.ToLower() + "#" + s_code2.ToLower();
        		if(!ht_insertedtypes.ContainsKey(near_key))
        		{
        			string code1 = EscapeSqlText(s_code1);
        			string code2 = EscapeSqlText(s_code2);
        			string desc = EscapeSqlText(s_desc);
        			string unit = EscapeSqlText(s_unit);
		            // Example: ("2", "ZB", "1", "Veger med fast dekke", "lengde") inserts into
		            // objgrptype the values 'ZB', '1', the description, 'en:' plus the
		            // description, 'J', 'PRK7', 1 and 'lengde'. s_code2 and s_unit play no part
		            // for level "1".
		            string s_command = "insert into objgrp (objgrp_code, description_no, description_en, genfromstd, fsmodule, active_flag) values ('"
		                + code1 + "', '" + desc + "', 'en:"+desc+"', 'J', 'PRK7', 1)";
		            if(s_level == "2")
		            {
			            s_command = "insert into objgrptype (objgrp_code, objgrp_type, description_no, description_en, genfromstd, fsmodule, active_flag, unittype) values ('"
			                + code1  + "', '" + code2 + "', '" + desc + "', 'en:"+desc+"', 'J', 'PRK7', 1, '" + unit + "')";
		            }
		            else if(s_level == "3")
		            {
			            s_command = "insert into objsubgrp (objgrp_code, objsubgrp_code, description_no, description_en, genfromstd) values ('"
			                + code1  + "', '" + code2 + "', '" + desc + "', 'en:"+desc+"', 'J')";
		            }

		            int i_records = -1;

		            formactiveconn.NewInsertCommand(s_command);
		            retval = formactiveconn.ExecuteInsertSQL(ref i_records);
		            if (retval != "OK")
		            {
		                throw new cDBException(retval);
		            }
					// The key is recorded only after a successful insert, so a failed insert is
					// tried again if the same key comes up later.
					ht_insertedtypes.Add(near_key, near_key);
        		}
        	}
            catch (cDBException jtdbe)
            {
                cUserMessage.ShowMessage(jtdbe.JTMessage);
            }
            catch (Exception JtApe)
            {
                cUserMessage.ShowMessage(JtApe.Message);
            }
        }
        /// <summary>
        /// Fills object groups from the rebuilt standard tables and sets each procedure's
        /// objgrp_code and objgrp_type from fixed codes, code prefixes and words in description_no.
        /// It runs inside the caller's transaction and rethrows database errors. Its statements run
        /// in order, so a later update overwrites an earlier one for the same procedure.
        /// </summary>
        private void GenerateObjectGroupsFromStandard()
        {
        	string retval = "OK";
        	string sttilbake = "";

            bool makedifferenceforvinterdrift = true;
            this.ht_insertedtypes = null;
            	
        	try
        	{
				int i_rowscount = 0;
            	// The version of task type ZK1.1 sets makedifferenceforvinterdrift. "201201" sorts
            	// before "201400" and gives true, which selects the ZJ4.22 grouping. "201502"
            	// gives false, which selects the ZJ4.27, ZJ4.33 and ZJ4.37 groupings.
            	retval = formactiveconn.GetText("select ns_version from std_tasktype where tasktype_code = 'ZK1.1'", ref sttilbake); 
            	if(retval != "OK")
            	{
                	throw new cDBException(retval);
            	}
                if (String.Compare(sttilbake, "201400") < 0)
                {
                    makedifferenceforvinterdrift = true;
                }
                else
                {
                    makedifferenceforvinterdrift = false;
                }
			//Veger
			InsertOneObjType("1", "ZB", "", "Veger", "");
			InsertOneObjType("2", "ZB", "1", "Veger med fast dekke", "lengde");
			InsertOneObjType("2", "ZB", "2", "Veger med grusdekke", "lengde");

            // Every ZB procedure first goes to type 1; the next statement moves those with "grus"
            // in the description to type 2, so the order of the two statements matters.
            string updatecommand = "update std_taskproc set objgrp_code = 'ZB', objgrp_type = '1' where taskproc_code like 'ZB%'";
            
            formactiveconn.NewNonQueryCommand(updatecommand);
            retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}

            updatecommand = "update std_taskproc set objgrp_type = '2' where taskproc_code like 'ZB%' and description_no like '%grus%'";
            
            formactiveconn.NewNonQueryCommand(updatecommand);
            retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}

			//Gang og kjøreareal
			InsertOneObjType("1", "ZK3", "", "Gang og kjørearealer", "");

            // ZK3 matches parent_code exactly, while ZK6 below matches every parent beginning with
            // ZK6.
            updatecommand =  "update std_taskproc set objgrp_code = 'ZK3' where parent_code = 'ZK3'";
            
            formactiveconn.NewNonQueryCommand(updatecommand);
            retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}
			
			
			//Avfallshåndtering
			InsertOneObjType("1", "ZK6", "", "Avfallshåndtering", "");

            updatecommand = "update std_taskproc set objgrp_code = 'ZK6' where parent_code like 'ZK6%'";
            
            formactiveconn.NewNonQueryCommand(updatecommand);
            retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}

			//Møblering
            updatecommand = "update std_taskproc set objgrp_code = 'ZK3' where taskproc_code like 'ZK7%' and description_no like '% gang%'";
            formactiveconn.NewNonQueryCommand(updatecommand);
            retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}
            
            updatecommand = "update std_taskproc set objgrp_code = 'ZK4' where taskproc_code like 'ZK7%' and description_no like '%lekeutstyr%'";
            formactiveconn.NewNonQueryCommand(updatecommand);
            retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}
            
            updatecommand = "update std_taskproc set objgrp_code = 'ZK5.1' where taskproc_code like 'ZK7%' and description_no like '% utstyr%'";
            formactiveconn.NewNonQueryCommand(updatecommand);
            retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}
            
            updatecommand = "update std_taskproc set objgrp_code = 'ZK5.2' where taskproc_code like 'ZK7%' and description_no like '%installasjoner%'";
            formactiveconn.NewNonQueryCommand(updatecommand);
            retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}
            
            updatecommand = "update std_taskproc set objgrp_code = 'ZK5.3' where taskproc_code like 'ZK7%' and description_no like '%konstruksjoner%'";
            formactiveconn.NewNonQueryCommand(updatecommand);
            retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}
            
            // These patterns contain no % or _, so LIKE matches only that exact text; '-' and 'x'
            // have no special meaning to LIKE.
            updatecommand = "update std_taskproc set objgrp_code = 'ZK3' where taskproc_code like 'ZK7.1---'";
            formactiveconn.NewNonQueryCommand(updatecommand);
            retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}
            updatecommand = "update std_taskproc set objgrp_code = 'ZK4.4' where taskproc_code like 'ZK7.2-xx'";
            formactiveconn.NewNonQueryCommand(updatecommand);
            retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}
            updatecommand = "update std_taskproc set objgrp_code = 'ZK5.1' where taskproc_code like 'ZK7.3-xx'";
            formactiveconn.NewNonQueryCommand(updatecommand);
            retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}
            updatecommand = "update std_taskproc set objgrp_code = 'ZK5.2' where taskproc_code like 'ZK7.4-xx'";
            formactiveconn.NewNonQueryCommand(updatecommand);
            retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}
            updatecommand = "update std_taskproc set objgrp_code = 'ZK5.3' where taskproc_code like 'ZK7.5-xx'";
            formactiveconn.NewNonQueryCommand(updatecommand);
            retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}

			
			//Fotball
            if (makedifferenceforvinterdrift)
            {
                updatecommand = "update std_taskproc set objgrp_code = 'ZJ4.22' where taskproc_code like 'ZJ%' and description_no like '%av utstyr%'";
                formactiveconn.NewNonQueryCommand(updatecommand);
                retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
                if (retval != "OK")
                {
                    throw new cDBException(retval);
                }
            }
            else
            {
                updatecommand = "update std_taskproc set objgrp_code = 'ZJ4.27' where taskproc_code like 'ZJ%' and description_no like '%av utstyr%sommer%'";
                formactiveconn.NewNonQueryCommand(updatecommand);
                retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
                if (retval != "OK")
                {
                    throw new cDBException(retval);
                }

                updatecommand = "update std_taskproc set objgrp_code = 'ZJ4.33' where taskproc_code like 'ZJ%' and description_no like '%av%baner%vinter%'";
                formactiveconn.NewNonQueryCommand(updatecommand);
                retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
                if (retval != "OK")
                {
                    throw new cDBException(retval);
                }

                updatecommand = "update std_taskproc set objgrp_code = 'ZJ4.37' where taskproc_code like 'ZJ%' and description_no like '%av utstyr%vinter%'";
                formactiveconn.NewNonQueryCommand(updatecommand);
                retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
                if (retval != "OK")
                {
                    throw new cDBException(retval);
                }
            }

            // Procedures under ZK8 all go to group ZK.
            updatecommand = "update std_taskproc set objgrp_code = 'ZK' where parent_code = 'ZK8'";
            formactiveconn.NewNonQueryCommand(updatecommand);
            retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}

			DataSet tasktypeds = new DataSet();
			// Level-4 types, except those under ZK6 or ZJ, each become a top-level group with a
			// shortened name, and their procedures get that type as group.
			string sqltekst = "select * from std_tasktype where (parent_code <> 'ZK6' and parent_code not like 'ZJ%') and codelevel = 4 order by tasktype_code";
			retval = formactiveconn.GetDataSet(ref tasktypeds, "std_tasktype", sqltekst);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}
			
			foreach(DataRow row in tasktypeds.Tables["std_tasktype"].Rows)
			{
				// For example, "Skjøtsel av plen" becomes "plen" and then "Plen". A description
				// that is empty after the removals makes Substring throw, which ends the rebuild
				// through the rethrow.
				string desc = row["description_no"].ToString().ToLower();
				desc = desc.Replace("skjøtsel av ", "");
				desc = desc.Replace("ettersyn og drift av ", "");
				desc = desc.Substring(0,1).ToUpper() + desc.Substring(1).ToLower();
				InsertOneObjType("1", row["tasktype_code"].ToString(), "", desc,"");
				updatecommand = "update std_taskproc set objgrp_code = parent_code where parent_code = '" + row["tasktype_code"].ToString() + "'";
				formactiveconn.NewNonQueryCommand(updatecommand);
				retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
				if(retval != "OK")
				{
					throw new cDBException(retval);
				}
			}
			//Fotball
            if (makedifferenceforvinterdrift)
            {
                InsertOneObjType("1", "ZJ4.21", "", "Utendørs baner og dekker", "");
                InsertOneObjType("1", "ZJ4.22", "", "Utstyr for idrettsanlegg", "");
            }
            else
            {
                InsertOneObjType("1", "ZJ4.21", "", "Utendørs baner og dekker - sommerdrift", "");
                InsertOneObjType("1", "ZJ4.27", "", "Utstyr for idrettsanlegg - sommerdrift", "");
                InsertOneObjType("1", "ZJ4.311", "", "Alpinanlegg", "");
                InsertOneObjType("1", "ZJ4.313", "", "Løyper og andre områder for langrenn og skileik", "");
                InsertOneObjType("1", "ZJ4.315", "", "Hoppbakke", "");
                InsertOneObjType("1", "ZJ4.32", "", "Utendørs isanlegg", "");
                InsertOneObjType("1", "ZJ4.33", "", "Kunstgressbaner - vinterdrift", "");
                InsertOneObjType("1", "ZJ4.37", "", "Utstyr for idrett- og aktivitetsanlegg - vinterdrift", "");
            }
			
			tasktypeds = new DataSet();
			// Level-6 ZJ4 types become group types under their parent, with the last character of
			// the type code as the type code. Under ZJ4.31, the type code itself becomes the group
			// and there is no type.
			sqltekst = "select * from std_tasktype where parent_code like 'ZJ4%' order by tasktype_code";
			retval = formactiveconn.GetDataSet(ref tasktypeds, "std_tasktype", sqltekst);
			if(retval != "OK")
			{
				throw new cDBException(retval);
			}
			
			foreach(DataRow row in tasktypeds.Tables["std_tasktype"].Rows)
			{
				if(row["codelevel"].ToString() == "6")
				{
					string desc = row["description_no"].ToString().ToLower();
					desc = desc.Replace("drift og vedlikehold av ", "");
					desc = desc.Substring(0,1).ToUpper() + desc.Substring(1).ToLower();
					if(row["parent_code"].ToString() != "ZJ4.31" && row["created_from_ns"].ToString() == "J")
					{
						// Example: type ZJ4.2131 with parent ZJ4.213 gives group type ('ZJ4.213',
						// '1'), and procedures under ZJ4.2131 get those two codes. Only types
						// created from the standard add a group type row, but the update runs for
						// all of them.
						InsertOneObjType("2", row["parent_code"].ToString(), row["tasktype_code"].ToString().Substring(row["tasktype_code"].ToString().Length - 1), desc, "");
					}
					if(row["parent_code"].ToString() != "ZJ4.31")
					{
						updatecommand = "update std_taskproc set objgrp_code = '" + row["parent_code"].ToString() + "', objgrp_type = '" + row["tasktype_code"].ToString().Substring(row["tasktype_code"].ToString().Length - 1) + "' where parent_code = '" + row["tasktype_code"].ToString() + "'";
					}
					else
					{
						updatecommand = "update std_taskproc set objgrp_code = '" + row["tasktype_code"].ToString() + "', objgrp_type = null where parent_code = '" + row["tasktype_code"].ToString() + "'";
					}
					formactiveconn.NewNonQueryCommand(updatecommand);
					retval = formactiveconn.ExecuteNonQuerySQL(ref i_rowscount);
					if(retval != "OK")
					{
						throw new cDBException(retval);
					}
				}
			}
            tasktypeds = new DataSet();
            sqltekst = "select * from std_taskproc_det order by taskproc_code, isyindex";
            retval = formactiveconn.GetDataSet(ref tasktypeds, "std_taskproc_det", sqltekst);
            if (retval != "OK")
            {
                throw new cDBException(retval);
            }

            if (tasktypeds.Tables["std_taskproc_det"].Rows.Count > 0)
            {
                foreach (DataRow row in tasktypeds.Tables["std_taskproc_det"].Rows)
                {
                    // For ZK and ZJ procedures whose detail is mapped to objgrp_type, each value
                    // from the standard becomes a group type. The group code comes from the prefix
                    // list below, or else from the first five characters (e.g. ZK2.11 gives
                    // ZK2.1). The type code is value_text, and the unit is the procedure's
                    // unittype.
                    string codecode = row["taskproc_code"].ToString();
                    if (row["isyfieldmapping"].ToString() == "objgrp_type")
                    {
                        if (row["taskproc_code"].ToString().StartsWith("ZK") || row["taskproc_code"].ToString().StartsWith("ZJ"))
                        {
                            if (row["taskproc_code"].ToString().StartsWith("ZK3"))
                            {
                                codecode = "ZK3";
                            }
                            else if (row["taskproc_code"].ToString().StartsWith("ZK6"))
                            {
                                codecode = "ZK6";
                            }
                            else if (row["taskproc_code"].ToString().StartsWith("ZJ4.22"))
                            {
                                codecode = "ZJ4.22";
                            }
                            else if (row["taskproc_code"].ToString().StartsWith("ZJ4.27"))
                            {
                                codecode = "ZJ4.27";
                            }
                            else if (row["taskproc_code"].ToString().StartsWith("ZJ4.311"))
                            {
                                codecode = "ZJ4.311";
                            }
                            else if (row["taskproc_code"].ToString().StartsWith("ZJ4.313"))
                            {
                                codecode = "ZJ4.313";
                            }
                            else if (row["taskproc_code"].ToString().StartsWith("ZJ4.315"))
                            {
                                codecode = "ZJ4.315";
                            }
                            else if (row["taskproc_code"].ToString().StartsWith("ZJ4.33"))
                            {
                                codecode = "ZJ4.33";
                            }
                            else if (row["taskproc_code"].ToString().StartsWith("ZJ4.37"))
                            {
                                codecode = "ZJ4.37";
                            }
                            else
                            {
                                codecode = codecode.Substring(0, 5);
                            }
                            string s_unit = "";
                            retval = formactiveconn.GetText("select unittype from std_taskproc where taskproc_code = '" + row["taskproc_code"].ToString() + "'", ref s_unit);
                            if (retval != "OK")
                            {
                                throw new cDBException(retval);
                            }
                            DataSet tempvalueds = new DataSet();
                            string sqlvalues = "select * from std_taskproc_det_values where taskproc_code = '" + row["taskproc_code"].ToString() + "' and isyindex = " + row["isyindex"].ToString() + " order by value_code";
                            retval = formactiveconn.GetDataSet(ref tempvalueds, "std_taskproc_det_values", sqlvalues);
                            if (retval != "OK")
                            {
                                throw new cDBException(retval);
                            }
                            if (tempvalueds.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow valuerow in tempvalueds.Tables[0].Rows)
                                {
                                    if (valuerow["created_from_ns"].ToString() == "J")
                                    {
                                        InsertOneObjType("2", codecode, valuerow["value_text"].ToString(), valuerow["description_no"].ToString(), s_unit);
                                    }
                                }
                            }
                        }
                    }
                }
				// Fixed group types, added only when std_taskproc_det has rows; keys already
				// inserted are skipped by the cache.
				InsertOneObjType("2", "ZK2.1", "1", "Plen", "areal");
				InsertOneObjType("2", "ZK2.2", "1", "Grasbakke", "areal");
				InsertOneObjType("2", "ZK4.1", "1", "Hele lekeplassarealer", "rund sum");
				InsertOneObjType("2", "ZK4.2", "1", "Sandkasser", "antall");
            }		
        	}
            catch (cDBException jtdbe)
            {
                throw;
            }
            catch (Exception JtApe)
            {
                throw;
            }
        }

        /// <summary>
        /// Opens the chosen file as a database, using the AccessProvider parameter as provider
        /// (OLEDB when it is unset), and reads its version. It returns true with that version only
        /// when this succeeds. The file connection is closed if open and disposed in every case.
        /// </summary>
        private bool GetNewNSVersion(string sFileName, out string sNewVersion)
        {
        	
            string retval = "OK";
            string nskode = "";
            bool b_retval = false;
            cDBConn nsfil = null;
            sNewVersion = "";

            try
            {
                string nsprovider = cStartData.GetJTParameter("AccessProvider");
                if (string.IsNullOrEmpty(nsprovider))
                {
                    nsprovider = "OLEDB";
                }
                nsfil = new cDBConn(sFileName, nsprovider, "MSAccess");
                string sstatus = nsfil.DBStatus();
                if (sstatus == "OK")
                {
			        retval = nsfil.GetText("select versjon from versjon", ref nskode);

                    if (retval != "OK")
                    {
                        throw new cDBException(retval);
                    }
                	sNewVersion = nskode;
                	b_retval = true;
                }
                else
                {
                	// When the file cannot be opened, its status is shown and the method returns
                	// false with an empty version.
                	MessageBox.Show("Klarte ikke å åpne NS3420-databasen (versjon): " + sstatus);
                }

            }
        	catch (cDBException jtdbe)
        	{
        		// Database errors are shown; other exceptions leave the method after the finally
        		// block has run.
        		cUserMessage.ShowMessage(jtdbe.JTMessage);
        	}
		  	finally
		  	{
		   		if(nsfil != null)
		   		{
		    		if(nsfil.DBStatus() == "OK")
		    		{
		    			nsfil.CloseDB();
		    		}
		    		nsfil.Dispose();
		   		}
		  	}
        	return b_retval;
        }

        /// <summary>
        /// Reads the standard file's headings, specification texts and value matrices, turns them
        /// into new rows for the four standard tables in an in-memory DataSet, inserts those rows,
        /// then fills fixed std_text values. Returns true only when all of this succeeds. Errors
        /// are shown and give false, and the caller then rolls back.
        /// </summary>
        private bool GenerateTaskFromStandard(string sFileName)
        {
        	
            string retval = "OK";
            bool b_retval = false;
            cDBConn nsfil = null;

            try
            {
                string nsprovider = cStartData.GetJTParameter("AccessProvider");
                if (string.IsNullOrEmpty(nsprovider))
                {
                    nsprovider = "OLEDB";
                }
                nsfil = new cDBConn(sFileName, nsprovider, "MSAccess");
                string sstatus = nsfil.DBStatus();
                if (sstatus == "OK")
                {
                	string s_nsversion = "";
			        retval = nsfil.GetText("select versjon from versjon", ref s_nsversion);

                    if (retval != "OK")
                    {
                        throw new cDBException(retval);
                    }
                    
			        DataSet stmpDS = new DataSet();
			        // The DUMMY selects load each live table with its columns, so the new rows
			        // have the columns that the insert commands are generated from.
			        string insttsql = "select * from std_tasktype where tasktype_code = 'DUMMY'";

			        retval = formactiveconn.GetDataSet(ref stmpDS, "std_tasktype", insttsql);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        
			        insttsql = "select * from std_taskproc where taskproc_code = 'DUMMY'";

			        retval = formactiveconn.GetDataSet(ref stmpDS, "std_taskproc", insttsql);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        
			        insttsql = "select * from std_taskproc_det where taskproc_code = 'DUMMY'";

			        retval = formactiveconn.GetDataSet(ref stmpDS, "std_taskproc_det", insttsql);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        
			        insttsql = "select * from std_taskproc_det_values where taskproc_code = 'DUMMY'";

			        retval = formactiveconn.GetDataSet(ref stmpDS, "std_taskproc_det_values", insttsql);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        
			        DataSet nstmpDS = new DataSet();

			        // Only section 'Z' of the file is read, and the matrix cells of row 1 are left
			        // out by rad > 1.
			        retval = nsfil.GetDataSet(ref nstmpDS, "overskrift", "select * from overskrift where hefteid = 'Z' order by overskriftid");
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        //spestekst
			        retval = nsfil.GetDataSet(ref nstmpDS, "spestekst", "select * from spestekst where hefteid = 'Z' order by overskriftid, spestekstid");
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        //spesteksthovtekst
			        retval = nsfil.GetDataSet(ref nstmpDS, "spesteksthovtekst", "select * from spesteksthovtekst where hefteid = 'Z' order by overskriftid, spestekstid, hovtekstid");
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        //spestekstundertekst
			        retval = nsfil.GetDataSet(ref nstmpDS, "spestekstundertekst", "select * from spestekstundertekst where hefteid = 'Z' order by overskriftid, spestekstid, suttekstid");
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        //spesmatcelle
			        retval = nsfil.GetDataSet(ref nstmpDS, "spesmatcelle", "select * from spesmatcelle where hefteid = 'Z' and rad > 1 order by overskriftid, avsnittid, avsnummer, kolonne, rad");
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        foreach (DataRow nsrow in nstmpDS.Tables["overskrift"].Rows)
			        {
			            DataRow taskmrow = stmpDS.Tables["std_tasktype"].NewRow();
			            // The heading id with a "Z" prefix becomes the type code. The parent is
			            // the code without its last character and without dots at its ends. "K3.1"
			            // gives ZK3.1 with parent ZK3, "K" gives ZK with parent Z, and an empty id
			            // gives "Z" with no parent.
			            taskmrow["tasktype_code"] = "Z" + nsrow["overskriftid"].ToString().Trim();
			            if (taskmrow["tasktype_code"].ToString().Length > 1)
			            {
			            	char[] trimchar = new char[1];
			            	trimchar[0] = '.';
			            	string accode = taskmrow["tasktype_code"].ToString();
			                taskmrow["parent_code"] = accode.Substring(0, accode.Length-1).Trim(trimchar);
			            }
			            taskmrow["codelevel"] = nsrow["ovrnivaa"];

			            taskmrow["description_no"] = nsrow["ovrtekst"];
			            taskmrow["description_en"] = "en:" + nsrow["ovrtekst"];
			            taskmrow["created_from_ns"] = "J";
			            taskmrow["ns_version"] = s_nsversion;
			            taskmrow["ns_code"] = nsrow["overskriftid"].ToString();

			            stmpDS.Tables["std_tasktype"].Rows.Add(taskmrow);
			        }
			        foreach (DataRow nsrow in nstmpDS.Tables["spestekst"].Rows)
			        {
			        	// The procedure code joins the heading id and the spec text id after "Z":
			        	// heading "K3.1" with text "2" gives ZK3.12.
			        	string spcode = "Z" + nsrow["overskriftid"].ToString().Trim() + nsrow["spestekstid"].ToString().Trim();
			            // Main texts of this spec text, in hovtekstid order. This order decides
			            // which text names the procedure and how the details are numbered.
			            DataRow[] hovrows = nstmpDS.Tables["spesteksthovtekst"].Select("overskriftid = '" + nsrow["overskriftid"].ToString() + "' and spestekstid='" + nsrow["spestekstid"].ToString() + "'", "hovtekstid");
			            //unittype
			            string mengderegel = nsrow["stkmengderegel"].ToString();

			            DataRow taskpmrow = null;
			            taskpmrow = stmpDS.Tables["std_taskproc"].NewRow();
			            taskpmrow["parent_code"] = "Z" + nsrow["overskriftid"].ToString().Trim();
			            taskpmrow["taskproc_code"] = spcode;
			            taskpmrow["created_from_ns"] = "J";
			            taskpmrow["ns_version"] = s_nsversion;
			            taskpmrow["ns_code"] = nsrow["overskriftid"].ToString();
			            taskpmrow["unittype"] = mengderegel.ToLower();
			            
			            stmpDS.Tables["std_taskproc"].Rows.Add(taskpmrow);
			            
			            // Matrix details are numbered 1, 2, 3 in order; sortorder only grows when
			            // a matrix detail is added.
			            int sortorder = 1;
			            foreach(DataRow hovtextrow in hovrows)
			            {
			            	// Texts of one character or less are skipped. A kept text gets a
			            	// capital first letter, the rest in lowercase, and its trailing colons
			            	// removed.
			            	if (hovtextrow["shttekst"].ToString().Trim().Length > 1)
			            	{
			                    string description = hovtextrow["shttekst"].ToString().Trim().Substring(0, 1).ToUpper() + hovtextrow["shttekst"].ToString().Trim().Substring(1).ToLower().TrimEnd(':');

			                    // A text that refers to a matrix becomes a COMBOBOX detail with a
			                    // value list. The first text without a matrix names the procedure,
			                    // and later ones are appended to that name after " - ".
			                    if (hovtextrow["shtspesmathefteid"].ToString().Trim().Length > 0)
		                    	{
		                    		//netto values
				                    DataRow matrecrow = stmpDS.Tables["std_taskproc_det"].NewRow();
				                    matrecrow["taskproc_code"] = spcode;
				                    matrecrow["isyindex"] = sortorder;
				                    matrecrow["fieldtype"] = "COMBOBOX";
									matrecrow["description_no"] = description;
									matrecrow["description_en"] = "en:" + description;
									// The mapping is chosen by how the description starts.
									// objgrp_type is given only to the first matrix detail, and
									// only for the listed words.
									if(description.StartsWith("Lokalisering"))
									{
										matrecrow["isyfieldmapping"] = "sted";
									}
									else if(description.StartsWith("Kvalitet"))
									{
										matrecrow["isyfieldmapping"] = "kvalitet";
									}
									else if(description.StartsWith("Aktivitet") || description.Contains("Idrett") || description.Contains("idrett"))
									{
										matrecrow["isyfieldmapping"] = "idrett";
									}
									else if(sortorder == 1)
									{
										if(description.StartsWith("Type") || description.StartsWith("Anlegg") || description.StartsWith("Underlag") || description.StartsWith("Utstyr"))
										{
											matrecrow["isyfieldmapping"] = "objgrp_type";
										}
									}
				                    matrecrow["created_from_ns"] = "J";
				                    matrecrow["ns_version"] = s_nsversion;
				                    stmpDS.Tables["std_taskproc_det"].Rows.Add(matrecrow);
		                    		
		                    		
		                    		//Values
			                        DataRow[] spesmatrows = nstmpDS.Tables["spesmatcelle"].Select("overskriftid = '" + hovtextrow["shtspesmatoverskriftid"].ToString() + "' and avsnittid = '" + hovtextrow["shtspesmatavsnittid"].ToString() + "' and avsnummer = " + hovtextrow["shtspesmatavsnummer"].ToString(), "kolonne, rad");

			                        Hashtable temphashtable = new Hashtable();
			                        for (int iSM = 0; iSM < spesmatrows.Length; iSM++)
			                        {
			                            s_matvalues temprowvalue;
			                            // Cells are gathered per row number: column 1 gives the
			                            // value and column 2 the text. s_matvalues is a struct, so
			                            // the changed copy has to be stored back into the
			                            // hashtable at the end of each pass.
			                            if (temphashtable.ContainsKey(spesmatrows[iSM]["rad"].ToString()))
			                            {
			                                temprowvalue = (s_matvalues)temphashtable[spesmatrows[iSM]["rad"].ToString()];
			                            }
			                            else
			                            {
			                                temprowvalue = new s_matvalues();
			                                temphashtable.Add(spesmatrows[iSM]["rad"].ToString(), temprowvalue);
			                            }

			                            temprowvalue.i_row = Convert.ToInt32(spesmatrows[iSM]["rad"]);

			                            if (spesmatrows[iSM]["kolonne"].ToString() == "1")
			                            {
			                                temprowvalue.s_value = spesmatrows[iSM]["smctekst"].ToString();
			                            }
			                            else if (spesmatrows[iSM]["kolonne"].ToString() == "2")
			                            {
			                                temprowvalue.s_text = spesmatrows[iSM]["smctekst"].ToString();
			                            }

			                            temphashtable[spesmatrows[iSM]["rad"].ToString()] = temprowvalue;
			                        }
			                        // Hashtable order is not defined, so value rows are not added
			                        // in row order; value_code keeps the row number.
			                        foreach (object ochash in temphashtable.Keys)
			                        {
			                            s_matvalues newvalue = (s_matvalues)temphashtable[ochash];

			                            DataRow newValuerow = stmpDS.Tables["std_taskproc_det_values"].NewRow();

			                            newValuerow["taskproc_code"] = spcode;
			                            newValuerow["isyindex"] = sortorder;
			                            newValuerow["value_code"] = newvalue.i_row.ToString();
			                            newValuerow["value_text"] = newvalue.s_value;
			                            newValuerow["fieldtype"] = "TEKST";
			                            // Texts starting with "KVALITETSKLASSE", in any case, keep
			                            // their full text in std_text and get a short description.
			                            // "KVALITETSKLASSE 1 ..." gives "K" plus characters 1..16
			                            // in lowercase, i.e. "Kvalitetsklasse 1".
			                            if (newvalue.s_text.ToUpper().StartsWith("KVALITETSKLASSE"))
			                            {
				                            newValuerow["description_no"] = "K" + newvalue.s_text.Substring(1, 16).ToLower();
				                            newValuerow["description_en"] = "en:K" + newvalue.s_text.Substring(1, 16).ToLower();
				                            newValuerow["std_text"] = newvalue.s_text;
			                            }
			                            else
			                            {
				                            // Other texts get a capital first letter and the rest
				                            // in lowercase; std_text is left empty.
				                            newValuerow["description_no"] = newvalue.s_text.Substring(0, 1).ToUpper() + newvalue.s_text.Substring(1).ToLower();
				                            newValuerow["description_en"] = "en:" + newValuerow["description_no"].ToString();
			                            }
			                            newValuerow["created_from_ns"] = "J";
			                            newValuerow["ns_version"] = s_nsversion;
			                            stmpDS.Tables["std_taskproc_det_values"].Rows.Add(newValuerow);
			                        }
			                        sortorder++;
			                    }
			                    else if (taskpmrow["description_no"].ToString().Length == 0)
			                    {
			                    	taskpmrow["description_no"] = description;
			                    	taskpmrow["description_en"] = "en:" + description;
			                    	// The task type letter depends on how the text starts, or on
			                    	// "skjøtsel" appearing anywhere in it: E, R or S, otherwise D.
			                    	if(description.StartsWith("Ettersyn"))
			                    	{
			                    		taskpmrow["tasktype"] = "E";
			                    	}
			                    	else if(description.StartsWith("Renhold"))
			                    	{
			                    		taskpmrow["tasktype"] = "R";
			                    	}
			                    	else if(description.ToLower().Contains("skjøtsel"))
			                    	{
			                    		taskpmrow["tasktype"] = "S";
			                    	}
			                    	else
			                    	{
			                    		taskpmrow["tasktype"] = "D";
			                    	}
			                    }
			                    else
			                    {
				                    taskpmrow["description_no"] = taskpmrow["description_no"].ToString()+ " - " + hovtextrow["shttekst"].ToString().Trim().ToLower();
				                    taskpmrow["description_en"] = taskpmrow["description_en"].ToString() + " - " + hovtextrow["shttekst"].ToString().Trim().ToLower();
			                    }
			            	}
			            }

			            //Mengde
			            taskpmrow = null;
			            
			            // Each procedure also gets a quantity detail at isyindex 100 with the
			            // file's unit. For ZJ4.3112--, a rule of "km2" with a unit of "Areal" has
			            // the two values exchanged.
			            string hovunit = nsrow["stkenhet"].ToString();
			            if(spcode == "ZJ4.3112--" && mengderegel == "km2" && hovunit == "Areal")
			            {
			            	mengderegel = "Areal";
			            	hovunit = "km2";
			            }
			            DataRow matrerow = stmpDS.Tables["std_taskproc_det"].NewRow();
			            matrerow["taskproc_code"] = spcode;
			            matrerow["isyindex"] = 100;
			            matrerow["fieldtype"] = "NUMBER";
			            matrerow["unit"] = hovunit;
			            // The mapping is chosen from the quantity rule in this order: exactly
			            // "areal", containing "lengde", containing "rund sum", the ZK5.323x case,
			            // otherwise "antall". For example, "Lengde" maps to lengde and "Stk" maps
			            // to antall.
			            if (mengderegel.ToLower() == "areal")
			            {
			                matrerow["isyfieldmapping"] = "areal";
			            }
			            else if (mengderegel.ToLower().Contains("lengde"))
			            {
			                matrerow["isyfieldmapping"] = "lengde";
			            }
			            else if (mengderegel.ToLower().Contains("rund sum"))
			            {
			                matrerow["isyfieldmapping"] = "rundsum";
			            }
			            else if (mengderegel.ToLower().Contains("samlet lengde"))
			            {
			            	matrerow["isyfieldmapping"] = "lengde";
			            }
			            else if (mengderegel.ToLower().Contains("mengderegel") && spcode == "ZK5.323x")
			            {
			                matrerow["isyfieldmapping"] = "areal";
			                matrerow["unit"] = "m²";
			                mengderegel = "Areal";
			            }
			            else
			            {
			                matrerow["isyfieldmapping"] = "antall";
			            }
			            // The rule text becomes the description, so the ZK5.323x case is described
			            // as "Areal".
			            matrerow["description_no"] = mengderegel.TrimEnd(':');
			            matrerow["description_en"] = "en:" + mengderegel.TrimEnd(':');
			            matrerow["created_from_ns"] = "J";
			            matrerow["ns_version"] = s_nsversion;
			            stmpDS.Tables["std_taskproc_det"].Rows.Add(matrerow);
			            
			            
						//Kommentar
			            DataRow[] undertextrows = nstmpDS.Tables["spestekstundertekst"].Select("overskriftid = '" + nsrow["overskriftid"].ToString() + "' and spestekstid='" + nsrow["spestekstid"].ToString() + "'", "suttekstid");
			            // Sub-texts follow as TEKST details numbered from 11. The one named
			            // exactly "Andre krav" becomes a COMBOBOX mapped to "andrekrav", the
			            // mapping that UpdateTaskFromCodes checks.
			            sortorder = 11;
			            foreach(DataRow kommentarrow in undertextrows)
			            {
			            	DataRow newkommentarrow = stmpDS.Tables["std_taskproc_det"].NewRow();
				            newkommentarrow["taskproc_code"] = spcode;
				            newkommentarrow["isyindex"] = sortorder;
				            newkommentarrow["fieldtype"] = "TEKST";
			            	newkommentarrow["description_no"] = kommentarrow["suttekst"].ToString().TrimEnd(':');
			            	newkommentarrow["description_en"] = "en:" + kommentarrow["suttekst"].ToString().TrimEnd(':');
				            newkommentarrow["created_from_ns"] = "J";
				            newkommentarrow["ns_version"] = s_nsversion;
				            if (newkommentarrow["description_no"].ToString() == "Andre krav")
				            {
				                newkommentarrow["fieldtype"] = "COMBOBOX";
				                newkommentarrow["isyfieldmapping"] = "andrekrav";
				            }
				            stmpDS.Tables["std_taskproc_det"].Rows.Add(newkommentarrow);
			            	sortorder++;
			            }
			        }

			        // Parents are inserted before children: types, procedures, details, values.
			        // Field and parameter lists are generated from the DataSet table, so each
			        // insert uses exactly that table's columns.
			        string sqlstring = "Insert into std_tasktype (" + cGenerateCommands.GenerateFieldList(stmpDS, "std_tasktype") + ") values (" + cGenerateCommands.GenerateInsertParamsList(stmpDS, "std_tasktype") + ")";
			        formactiveconn.NewInsertCommand(sqlstring);
			        cGenerateCommands.GenerateParameters(cActiveConn.ActiveConn, stmpDS, "std_tasktype", "Insert");
			        DataTable tempinsqtbl = stmpDS.Tables["std_tasktype"];
			        retval = formactiveconn.InsertIntoTable(ref tempinsqtbl);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        tempinsqtbl = null;

			        sqlstring = "Insert into std_taskproc (" + cGenerateCommands.GenerateFieldList(stmpDS, "std_taskproc") + ") values (" + cGenerateCommands.GenerateInsertParamsList(stmpDS, "std_taskproc") + ")";
			        formactiveconn.NewInsertCommand(sqlstring);
			        cGenerateCommands.GenerateParameters(cActiveConn.ActiveConn, stmpDS, "std_taskproc", "Insert");
			        tempinsqtbl = stmpDS.Tables["std_taskproc"];
			        retval = formactiveconn.InsertIntoTable(ref tempinsqtbl);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        tempinsqtbl = null;

			        sqlstring = "Insert into std_taskproc_det (" + cGenerateCommands.GenerateFieldList(stmpDS, "std_taskproc_det") + ") values (" + cGenerateCommands.GenerateInsertParamsList(stmpDS, "std_taskproc_det") + ")";
			        formactiveconn.NewInsertCommand(sqlstring);
			        cGenerateCommands.GenerateParameters(cActiveConn.ActiveConn, stmpDS, "std_taskproc_det", "Insert");
			        tempinsqtbl = stmpDS.Tables["std_taskproc_det"];
			        retval = formactiveconn.InsertIntoTable(ref tempinsqtbl);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        tempinsqtbl = null;

			        sqlstring = "Insert into std_taskproc_det_values (" + cGenerateCommands.GenerateFieldList(stmpDS, "std_taskproc_det_values") + ") values (" + cGenerateCommands.GenerateInsertParamsList(stmpDS, "std_taskproc_det_values") + ")";
			        formactiveconn.NewInsertCommand(sqlstring);
			        cGenerateCommands.GenerateParameters(cActiveConn.ActiveConn, stmpDS, "std_taskproc_det_values", "Insert");
			        tempinsqtbl = stmpDS.Tables["std_taskproc_det_values"];
			        retval = formactiveconn.InsertIntoTable(ref tempinsqtbl);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        tempinsqtbl = null;
			        int i_upd = 0;
			        //std_text from updates
			        string s_text = "Før kampstart skal banen være oppmerket i henhold til enhver tid gjeldende bestemmelse fra Norges fotballforbund, se gjeldende spilleregler Regel 1 – Spillebanen."+Environment.NewLine+"MERKNAD Link til Regel 1 – Spillebanen ligger under punkt 2 Normative referanser."+Environment.NewLine+"Graset i banen skal ha sunn vekst, tett markdekke og godt utviklet rotsystem gjennom hele vekstsesongen."+Environment.NewLine+"Markdekkingsgraden skal være minst 95 % utenfor målfeltet i vekstssesongen, og åpne flekker skal ikke være større enn 100 cm²."+Environment.NewLine+"Jordforbedring og gjødsling skal utføres ifølge analyseresultatet (pH- og næringsstatus)."+Environment.NewLine+"Grashøyden skal ikke være mer enn 55 mm."+Environment.NewLine+"Ved kampstart skal banen ha en maksimal klippehøyde på 35 mm. Klippehøyden skal være lik over hele banen."+Environment.NewLine+"Avklipp skal ikke forekomme."+Environment.NewLine+"Tofrøblada ugras skal ikke forekomme."+Environment.NewLine+"Løv skal ikke forekomme ved kampstart."+Environment.NewLine+"Oppbygging av filtlag skal forebygges."+Environment.NewLine+"Dødt plantemateriale/filtlag skal fjernes ved vertikalskjæring."+Environment.NewLine+"Reparasjonssåing skal foretas fortløpende."+Environment.NewLine+"Overvann skal ikke forekomme under normale nedbørsforhold."+Environment.NewLine+"Banen skal luftes ved perforering av vekstmassen."+Environment.NewLine+"Resåing skal utføres etter avtale med oppdragsgiver."+Environment.NewLine+"Banen skal ikke ha planhetsavvik på mer enn 20 mm på 3 meter. Utbedring av mindre avvik skal utføres fortløpende. Større avvik meldes oppdragsgiver. Skader som medfører fare skal omgående sikres.";
			        // Each of these updates writes a fixed text into std_text of one value row
			        // (value_text 1, 2 or 3 at isyindex 1) of the named procedures. It only
			        // touches rows whose stored std_text is shorter than 20 characters, so longer
			        // texts already present stay.
			        string s_sql = "update std_taskproc_det_values set std_text = '"+s_text+"' where taskproc_code in ('ZJ4.2121-') and isyindex = 1 and value_text = '1' and length(std_text) < 20";

			        formactiveconn.NewNonQueryCommand(s_sql);
			        retval = formactiveconn.ExecuteNonQuerySQL(ref i_upd);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        s_text = "Graset i banen skal ha sunn vekst."+Environment.NewLine+"Markdekkingsgraden skal være minst 80 % utenfor målfeltet i vekstsesongen."+Environment.NewLine+"Jordforbedring og gjødsling skal utføres ifølge analyseresultatet (pH- og næringsstatus)."+Environment.NewLine+"Grashøyden skal ikke være mer enn 80 mm."+Environment.NewLine+"MERKNAD: Klippehøyden kan variere etter brukskrav og årstid."+Environment.NewLine+"Ved kampstart skal banen ha en maksimal klippehøyde på 35 mm. Klippehøyden skal være lik over hele banen."+Environment.NewLine+"Avklipp i klumper skal ikke forekomme."+Environment.NewLine+"Oppbygging av filtlag skal forebygges."+Environment.NewLine+"Tofrøblada ugras skal ikke utkonkurrere graset og ikke preget helhetsinntrykket."+Environment.NewLine+"Dødt plantemateriale/filtlag skal fjernes ved vertikalskjæring."+Environment.NewLine+"Overvann skal ikke forekomme under normale nedbørsforhold."+Environment.NewLine+"Banen skal luftes ved perforering av vekstmassen."+Environment.NewLine+"Resåing skal utføres etter avtale med oppdragsgiver."+Environment.NewLine+"Banen skal ha en jevn overflate."+Environment.NewLine+"Tilleggsmerking på banen skal utføres etter avtale med oppdragsgiver.";
			        s_sql = "update std_taskproc_det_values set std_text = '"+s_text+"' where taskproc_code in ('ZJ4.2121-') and isyindex = 1 and value_text = '2' and length(std_text) < 20";

			        formactiveconn.NewNonQueryCommand(s_sql);
			        retval = formactiveconn.ExecuteNonQuerySQL(ref i_upd);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        s_text = "Graset i banen skal ha sunn vekst og god markdekkingsgrad i hele vekstsesongen."+Environment.NewLine+"Grashøyden skal ikke være mer enn 100 mm."+Environment.NewLine+"MERKNAD: Klippehøyden kan variere etter brukskrav og årstid."+Environment.NewLine+"Spilleflaten skal ikke skjemmes av avklipp i klumper.";
			        s_sql = "update std_taskproc_det_values set std_text = '"+s_text+"' where taskproc_code in ('ZJ4.2121-') and isyindex = 1 and value_text = '3' and length(std_text) < 20";

			        formactiveconn.NewNonQueryCommand(s_sql);
			        retval = formactiveconn.ExecuteNonQuerySQL(ref i_upd);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        s_text = "Før kampstart skal banen være oppmerket i henhold til enhver tid gjeldende bestemmelse fra Norges fotballforbund, se gjeldende spilleregler Regel 1 – Spillebanen."+Environment.NewLine+"MERKNAD Link til Regel 1 – Spillebanen ligger under punkt 2 Normative referanser."+Environment.NewLine+"Banen skal slåddes to ganger i uken."+Environment.NewLine+"Topprensing skal utføres annenhver uke i driftssesongen."+Environment.NewLine+"MERKNAD Uønsket materiale som snus, tyggegummi, løv, barnåler m.v. fjernes."+Environment.NewLine+"Løsgjøring av granulat skal gjennomføres i kombinasjon med, eller før topprensing av banen."+Environment.NewLine+"MERKNAD Løsgjøring utføres i samsvar med kunstgressleverandørens anvisninger.";
			        s_sql = "update std_taskproc_det_values set std_text = '"+s_text+"' where taskproc_code in ('ZJ4.2131-') and isyindex = 1 and value_text = '1' and length(std_text) < 20";

			        formactiveconn.NewNonQueryCommand(s_sql);
			        retval = formactiveconn.ExecuteNonQuerySQL(ref i_upd);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        s_text = "Banen skal slåddes to ganger i uken."+Environment.NewLine+"Topprensing skal utføres tre ganger i driftssesongen."+Environment.NewLine+"MERKNAD Uønsket materiale som snus, tyggegummi, løv, barnåler m.v. fjernes."+Environment.NewLine+"Løsgjøring av granulat skal gjennomføres i kombinasjon med, eller før topprensing av banen."+Environment.NewLine+"MERKNAD Løsgjøring utføres i samsvar med kunstgressleverandørens anvisninger.";
			        s_sql = "update std_taskproc_det_values set std_text = '"+s_text+"' where taskproc_code in ('ZJ4.2131-') and isyindex = 1 and value_text = '2' and length(std_text) < 20";

			        formactiveconn.NewNonQueryCommand(s_sql);
			        retval = formactiveconn.ExecuteNonQuerySQL(ref i_upd);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        s_text = "Behov for vedlikehold/reparasjoner meldes oppdragsgiver.";
			        s_sql = "update std_taskproc_det_values set std_text = '"+s_text+"' where taskproc_code in ('ZJ4.2131-') and isyindex = 1 and value_text = '3' and length(std_text) < 20";

			        formactiveconn.NewNonQueryCommand(s_sql);
			        retval = formactiveconn.ExecuteNonQuerySQL(ref i_upd);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        s_text = "Toppdekket skal ha jevn tykkelse og tilfredsstillende fasthet."+Environment.NewLine+"Overflatens planhet skal være <= 20 mm på 3 m lengde."+Environment.NewLine+"Banen skal slåddes for å gjenopprette kravet til planhet og fasthet."+Environment.NewLine+"Slådding skal utføres slik at toppdekkets fraksjoner blandes."+Environment.NewLine+"Fraksjoner fra underliggende lag skal ikke forekomme i toppdekket."+Environment.NewLine+"Ugras skal ikke forekomme."+Environment.NewLine+"Løv skal fjernes når det er til sjenanse for funksjonen/aktiviteten.";
			        s_sql = "update std_taskproc_det_values set std_text = '"+s_text+"' where taskproc_code in ('ZJ4.2141-','ZJ4.2142-') and isyindex = 1 and value_text = '1' and length(std_text) < 20";

			        formactiveconn.NewNonQueryCommand(s_sql);
			        retval = formactiveconn.ExecuteNonQuerySQL(ref i_upd);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

					s_text = "Overflatens planhet skal være <= 40 mm på 3 m lengde."+Environment.NewLine+"Banen skal slåddes for å gjenopprette kravet til planhet og fasthet."+Environment.NewLine+"Utførelsen skal oppnå nødvendig fasthet til bruken."+Environment.NewLine+"Ugras skal fjernes når det er til sjenanse for funksjonen/aktiviteten.";
			        s_sql = "update std_taskproc_det_values set std_text = '"+s_text+"' where taskproc_code in ('ZJ4.2141-','ZJ4.2142-') and isyindex = 1 and value_text = '2' and length(std_text) < 20";

			        formactiveconn.NewNonQueryCommand(s_sql);
			        retval = formactiveconn.ExecuteNonQuerySQL(ref i_upd);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

					s_text = "Toppdekket skal ha jevn overflate. Toppdekkets planhet skal være <= 6 mm på 3 m lengde."+Environment.NewLine+"Toppdekket skal være fast, men ikke hardt."+Environment.NewLine+"Toppdekket skal være fuktig og ikke uttørket. Vanning utføres etter kosting, og hele dekktykkelsen skal gjennombløtes."+Environment.NewLine+"Ved supplering av toppdekke skal det benyttes knust materiale av samme kvalitet som det eksisterende toppdekket. Dette skal utføres med løsing i overflaten for å få god sammenbinding."+Environment.NewLine+"Toppdekkets tykkelse skal være minst 20 mm og ikke mer enn 30 mm. Når toppdekkets tykkelse blir mindre enn 20 mm, skal det tilføres ekstra masse av samme kvalitet som eksisterende dekke."+Environment.NewLine+"Fortløpende ettersyn og reparasjoner av skader i toppdekket skal utføres."+Environment.NewLine+"Fast merking kontrolleres daglig og nødvendige reparasjoner utføres uten unødig opphold.Ugras skal ikke forekomme.";
			        s_sql = "update std_taskproc_det_values set std_text = '"+s_text+"' where taskproc_code in ('ZJ4.2143-') and isyindex = 1 and value_text = '1' and length(std_text) < 20";

			        formactiveconn.NewNonQueryCommand(s_sql);
			        retval = formactiveconn.ExecuteNonQuerySQL(ref i_upd);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

					s_text = "Toppdekkets planhet skal være <= 12 mm på 3 m lengde."+Environment.NewLine+"Slådding og valsing hver vår og deretter slådding når overflaten overstiger kravet om planhet."+Environment.NewLine+"Reparasjoner av toppdekket utføres uten unødig opphold."+Environment.NewLine+"Nødvendig overflatebehandling som valsing og vanning utføres én gang per år."+Environment.NewLine+"Ugras skal fjernes når det er til sjenanse for funksjonen/aktiviteten.";
			        s_sql = "update std_taskproc_det_values set std_text = '"+s_text+"' where taskproc_code in ('ZJ4.2143-') and isyindex = 1 and value_text = '2' and length(std_text) < 20";

			        formactiveconn.NewNonQueryCommand(s_sql);
			        retval = formactiveconn.ExecuteNonQuerySQL(ref i_upd);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        s_text = "Selvdrenerende dekker skal  dyprengjøres årlig."+Environment.NewLine+"MERKNAD Dyprengjøring utføres i henhold til stedlige forhold."+Environment.NewLine+"Reststoffer og restmaterialer fra renhold fjernes."+Environment.NewLine+"Overflaten skal rengjøres hver uke ved suging, lett feiing, spyling eller blåsing."+Environment.NewLine+"Overflatens planhet skal være <= 6 mm på 4 m lengde. Avvik ut over dette meldes oppdragsgiver."+Environment.NewLine+"Dekkets tykkelse skal være minst 10 mm."+Environment.NewLine+"Overflaten skal være fri for fremmedlegemer (avklipp, sand, grus, løv, tyggegummi, snus m.v.)."+Environment.NewLine+"MERKNAD Sand, grus, løv, og andre nedbrytbare stoffer reduserer dekkets levetid."+Environment.NewLine+"Banen skal kontrolleres for skader før driftssesongen, før viktige idrettsarrangement og minst hver 2. måned."+Environment.NewLine+"Banen skal kontrolleres for skader etter arrangement av annen kategori enn idrett.";
			        s_sql = "update std_taskproc_det_values set std_text = '"+s_text+"' where taskproc_code in ('ZJ4.21512-','ZJ4.21522-') and isyindex = 1 and value_text = '1' and length(std_text) < 20";

			        formactiveconn.NewNonQueryCommand(s_sql);
			        retval = formactiveconn.ExecuteNonQuerySQL(ref i_upd);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        s_text = "Overflaten skal rengjøres årlig ved suging, lett feiing, spyling eller blåsing."+Environment.NewLine+"Banen skal kontrolleres for skader før driftssesongen, før viktige idrettsarrangement og minst hver 2. måned."+Environment.NewLine+"Banen skal kontrolleres for skader etter arrangement av annen kategori enn idrett.";
			        s_sql = "update std_taskproc_det_values set std_text = '"+s_text+"' where taskproc_code in ('ZJ4.21512-','ZJ4.21522-') and isyindex = 1 and value_text = '2' and length(std_text) < 20";

			        formactiveconn.NewNonQueryCommand(s_sql);
			        retval = formactiveconn.ExecuteNonQuerySQL(ref i_upd);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        // Reached only after every insert and update returned "OK".
			        b_retval = true;
                }
                else
                {
                	MessageBox.Show("Klarte ikke å åpne NS3420-databasen: " + sstatus);
                }

            }
        	catch (cDBException jtdbe)
        	{
        		// Errors are shown and the method returns false; the caller then rolls back its
        		// transaction and restores the grid rows.
        		cUserMessage.ShowMessage(jtdbe.JTMessage);
        	}
            catch (Exception JtApe)
            {
                cUserMessage.ShowMessage(JtApe.Message);
            }
		  	finally
		  	{
		   		// The file connection is closed if open and disposed, whether the method succeeded
		   		// or not.
		   		if(nsfil != null)
		   		{
		    		if(nsfil.DBStatus() == "OK")
		    		{
		    			nsfil.CloseDB();
		    		}
		    		nsfil.Dispose();
		   		}
		  	}
        	return b_retval;
        }
		/// <summary>
		/// Per-row buffer for matrix cells: i_row is the row number, s_value the column-1 cell and
		/// s_text the column-2 cell.
		/// </summary>
		private struct s_matvalues
		{
			public int i_row;
            public string s_value;
            public string s_text;
		}
		/// <summary>
		/// Imports the standard file into the *_raw tables only. After confirmation and a file
		/// choice, the four raw tables are dropped and recreated with the live tables' columns,
		/// then filled in one transaction by GenerateRawTaskFromStandard and committed.
		/// </summary>
		private void ReadRawTaskFromStandard()
        {
            string s_filename = "";

            cJTWarning confirmform = new cJTWarning("Vil du lese inn standard skjøtselsbeskrivelse til interne tabeller?" + Environment.NewLine + " Kun til internt bruk. Typeregisteret vil ikke bli endret."
            				, cJTApplicationText.GetUserMessage("YES")
            				, cJTApplicationText.GetUserMessage("NO")
            				, cJTImageRes.GetJTImage("DeleteLarge"));
			if(confirmform.ShowDialog() == DialogResult.OK)
			{		
	            try
	            {
	            	OpenFileDialog ofdialog = new OpenFileDialog();
	                if (ofdialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
	            		s_filename = ofdialog.FileName;
					}
					else
					{
						return;
					}
	            }
	            catch (Exception exc)
	            {
	                cUserMessage.ShowMessage(exc.Message);
	                return;
	            }
	
				HelpClasses.RunSQLCommand("drop table std_taskproc_det_values_raw");
	            // Create-as-select copies the live table's columns, together with any rows whose
	            // code is 'DUMMY'. The raw inserts later use field lists taken from the live
	            // tables, so the two column layouts must match.
	            HelpClasses.RunSQLCommand("create table std_taskproc_det_values_raw as select * from std_taskproc_det_values where taskproc_code='DUMMY'");
				HelpClasses.RunSQLCommand("drop table std_taskproc_det_raw");
	            HelpClasses.RunSQLCommand("create table std_taskproc_det_raw as select * from std_taskproc_det where taskproc_code='DUMMY'");
				HelpClasses.RunSQLCommand("drop table std_taskproc_raw");
	            HelpClasses.RunSQLCommand("create table std_taskproc_raw as select * from std_taskproc where taskproc_code='DUMMY'");
				HelpClasses.RunSQLCommand("drop table std_tasktype_raw");
	            HelpClasses.RunSQLCommand("create table std_tasktype_raw as select * from std_tasktype where tasktype_code='DUMMY'");
	            	
				// The transaction starts after the drop and create statements.
				formactiveconn.BeginTransaction();
            	
                // On failure the transaction is rolled back and pending DataSet changes are
                // rejected.
                if (!this.GenerateRawTaskFromStandard(s_filename))
                {
                    formactiveconn.Rollback();
                    this.dbval_object.DSObject.RejectChanges();
                    return;
                }
				
                // NB !! Commit gridden ellers blir den rullet til 0 når trans. startes
				formactiveconn.Commit();
				
            	cUserMessage.ShowMessage("Interntabeller 'std_xxx.._raw' er inneholder nå NS3420 standarden.");
        	
			}

        }
        /// <summary>
        /// Same conversion of the standard file as GenerateTaskFromStandard, but the rows go into
        /// the *_raw tables. The km2/Areal exchange is not applied, and no std_text values are
        /// filled afterwards.
        /// </summary>
        private bool GenerateRawTaskFromStandard(string sFileName)
        {
        	
            string retval = "OK";
            bool b_retval = false;
            cDBConn nsfil = null;

            try
            {
                string nsprovider = cStartData.GetJTParameter("AccessProvider");
                if (string.IsNullOrEmpty(nsprovider))
                {
                    nsprovider = "OLEDB";
                }
                nsfil = new cDBConn(sFileName, nsprovider, "MSAccess");
                string sstatus = nsfil.DBStatus();
                if (sstatus == "OK")
                {
                	string s_nsversion = "";
			        retval = nsfil.GetText("select versjon from versjon", ref s_nsversion);

                    if (retval != "OK")
                    {
                        throw new cDBException(retval);
                    }
                    
			        DataSet stmpDS = new DataSet();
			        // The schemas come from the live tables, since the raw tables were created
			        // from them.
			        string insttsql = "select * from std_tasktype where tasktype_code = 'DUMMY'";

			        retval = formactiveconn.GetDataSet(ref stmpDS, "std_tasktype", insttsql);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        
			        insttsql = "select * from std_taskproc where taskproc_code = 'DUMMY'";

			        retval = formactiveconn.GetDataSet(ref stmpDS, "std_taskproc", insttsql);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        
			        insttsql = "select * from std_taskproc_det where taskproc_code = 'DUMMY'";

			        retval = formactiveconn.GetDataSet(ref stmpDS, "std_taskproc_det", insttsql);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        
			        insttsql = "select * from std_taskproc_det_values where taskproc_code = 'DUMMY'";

			        retval = formactiveconn.GetDataSet(ref stmpDS, "std_taskproc_det_values", insttsql);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        
			        DataSet nstmpDS = new DataSet();

			        retval = nsfil.GetDataSet(ref nstmpDS, "overskrift", "select * from overskrift where hefteid = 'Z' order by overskriftid");
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        //spestekst
			        retval = nsfil.GetDataSet(ref nstmpDS, "spestekst", "select * from spestekst where hefteid = 'Z' order by overskriftid, spestekstid");
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        //spesteksthovtekst
			        retval = nsfil.GetDataSet(ref nstmpDS, "spesteksthovtekst", "select * from spesteksthovtekst where hefteid = 'Z' order by overskriftid, spestekstid, hovtekstid");
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        //spestekstundertekst
			        retval = nsfil.GetDataSet(ref nstmpDS, "spestekstundertekst", "select * from spestekstundertekst where hefteid = 'Z' order by overskriftid, spestekstid, suttekstid");
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        //spesmatcelle
			        retval = nsfil.GetDataSet(ref nstmpDS, "spesmatcelle", "select * from spesmatcelle where hefteid = 'Z' and rad > 1 order by overskriftid, avsnittid, avsnummer, kolonne, rad");
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }

			        foreach (DataRow nsrow in nstmpDS.Tables["overskrift"].Rows)
			        {
			            DataRow taskmrow = stmpDS.Tables["std_tasktype"].NewRow();
			            // Same code rules as the live import: heading "K3.1" gives ZK3.1 with
			            // parent ZK3.
			            taskmrow["tasktype_code"] = "Z" + nsrow["overskriftid"].ToString().Trim();
			            if (taskmrow["tasktype_code"].ToString().Length > 1)
			            {
			            	char[] trimchar = new char[1];
			            	trimchar[0] = '.';
			            	string accode = taskmrow["tasktype_code"].ToString();
			                taskmrow["parent_code"] = accode.Substring(0, accode.Length-1).Trim(trimchar);
			            }
			            taskmrow["codelevel"] = nsrow["ovrnivaa"];

			            taskmrow["description_no"] = nsrow["ovrtekst"];
			            taskmrow["description_en"] = "en:" + nsrow["ovrtekst"];
			            taskmrow["created_from_ns"] = "J";
			            taskmrow["ns_version"] = s_nsversion;
			            taskmrow["ns_code"] = nsrow["overskriftid"].ToString();

			            stmpDS.Tables["std_tasktype"].Rows.Add(taskmrow);
			        }                  	
			        foreach (DataRow nsrow in nstmpDS.Tables["spestekst"].Rows)
			        {
			        	// The procedure code comes from the heading and text ids, e.g. "K3.1" and
			        	// "2" give ZK3.12.
			        	string spcode = "Z" + nsrow["overskriftid"].ToString().Trim() + nsrow["spestekstid"].ToString().Trim();
			            DataRow[] hovrows = nstmpDS.Tables["spesteksthovtekst"].Select("overskriftid = '" + nsrow["overskriftid"].ToString() + "' and spestekstid='" + nsrow["spestekstid"].ToString() + "'", "hovtekstid");
			            //unittype
			            string mengderegel = nsrow["stkmengderegel"].ToString();

			            DataRow taskpmrow = null;
			            taskpmrow = stmpDS.Tables["std_taskproc"].NewRow();
			            taskpmrow["parent_code"] = "Z" + nsrow["overskriftid"].ToString().Trim();
			            taskpmrow["taskproc_code"] = spcode;
			            taskpmrow["created_from_ns"] = "J";
			            taskpmrow["ns_version"] = s_nsversion;
			            taskpmrow["ns_code"] = nsrow["overskriftid"].ToString();
			            taskpmrow["unittype"] = mengderegel.ToLower();
			            
			            stmpDS.Tables["std_taskproc"].Rows.Add(taskpmrow);
			            
			            int sortorder = 1;
			            foreach(DataRow hovtextrow in hovrows)
			            {
			            	if (hovtextrow["shttekst"].ToString().Trim().Length > 1)
			            	{
			                    string description = hovtextrow["shttekst"].ToString().Trim().Substring(0, 1).ToUpper() + hovtextrow["shttekst"].ToString().Trim().Substring(1).ToLower().TrimEnd(':');

			                    // Matrix texts become COMBOBOX details numbered from 1. The first
			                    // other text names the procedure, and later ones are appended to
			                    // that name.
			                    if (hovtextrow["shtspesmathefteid"].ToString().Trim().Length > 0)
		                    	{
		                    		//netto values
				                    DataRow matrecrow = stmpDS.Tables["std_taskproc_det"].NewRow();
				                    matrecrow["taskproc_code"] = spcode;
				                    matrecrow["isyindex"] = sortorder;
				                    matrecrow["fieldtype"] = "COMBOBOX";
									matrecrow["description_no"] = description;
									matrecrow["description_en"] = "en:" + description;
									if(description.StartsWith("Lokalisering"))
									{
										matrecrow["isyfieldmapping"] = "sted";
									}
									else if(description.StartsWith("Kvalitet"))
									{
										matrecrow["isyfieldmapping"] = "kvalitet";
									}
									else if(description.StartsWith("Aktivitet") || description.Contains("Idrett") || description.Contains("idrett"))
									{
										matrecrow["isyfieldmapping"] = "idrett";
									}
									else if(sortorder == 1)
									{
										if(description.StartsWith("Type") || description.StartsWith("Anlegg") || description.StartsWith("Underlag") || description.StartsWith("Utstyr"))
										{
											matrecrow["isyfieldmapping"] = "objgrp_type";
										}
									}
				                    matrecrow["created_from_ns"] = "J";
				                    matrecrow["ns_version"] = s_nsversion;
				                    stmpDS.Tables["std_taskproc_det"].Rows.Add(matrecrow);
		                    		
		                    		
		                    		//Values
			                        DataRow[] spesmatrows = nstmpDS.Tables["spesmatcelle"].Select("overskriftid = '" + hovtextrow["shtspesmatoverskriftid"].ToString() + "' and avsnittid = '" + hovtextrow["shtspesmatavsnittid"].ToString() + "' and avsnummer = " + hovtextrow["shtspesmatavsnummer"].ToString(), "kolonne, rad");

			                        Hashtable temphashtable = new Hashtable();
			                        for (int iSM = 0; iSM < spesmatrows.Length; iSM++)
			                        {
			                            s_matvalues temprowvalue;
			                            // Struct copies are stored back after each cell, as in
			                            // GenerateTaskFromStandard.
			                            if (temphashtable.ContainsKey(spesmatrows[iSM]["rad"].ToString()))
			                            {
			                                temprowvalue = (s_matvalues)temphashtable[spesmatrows[iSM]["rad"].ToString()];
			                            }
			                            else
			                            {
			                                temprowvalue = new s_matvalues();
			                                temphashtable.Add(spesmatrows[iSM]["rad"].ToString(), temprowvalue);
			                            }

			                            temprowvalue.i_row = Convert.ToInt32(spesmatrows[iSM]["rad"]);

			                            if (spesmatrows[iSM]["kolonne"].ToString() == "1")
			                            {
			                                temprowvalue.s_value = spesmatrows[iSM]["smctekst"].ToString();
			                            }
			                            else if (spesmatrows[iSM]["kolonne"].ToString() == "2")
			                            {
			                                temprowvalue.s_text = spesmatrows[iSM]["smctekst"].ToString();
			                            }

			                            temphashtable[spesmatrows[iSM]["rad"].ToString()] = temprowvalue;
			                        }
			                        foreach (object ochash in temphashtable.Keys)
			                        {
			                            s_matvalues newvalue = (s_matvalues)temphashtable[ochash];

			                            DataRow newValuerow = stmpDS.Tables["std_taskproc_det_values"].NewRow();

			                            newValuerow["taskproc_code"] = spcode;
			                            newValuerow["isyindex"] = sortorder;
			                            newValuerow["value_code"] = newvalue.i_row.ToString();
			                            newValuerow["value_text"] = newvalue.s_value;
			                            newValuerow["fieldtype"] = "TEKST";
			                            // Quality-class texts keep their full text in std_text.
			                            if (newvalue.s_text.ToUpper().StartsWith("KVALITETSKLASSE"))
			                            {
				                            newValuerow["description_no"] = "K" + newvalue.s_text.Substring(1, 16).ToLower();
				                            newValuerow["description_en"] = "en:K" + newvalue.s_text.Substring(1, 16).ToLower();
				                            newValuerow["std_text"] = newvalue.s_text;
			                            }
			                            else
			                            {
				                            newValuerow["description_no"] = newvalue.s_text.Substring(0, 1).ToUpper() + newvalue.s_text.Substring(1).ToLower();
				                            newValuerow["description_en"] = "en:" + newValuerow["description_no"].ToString();
			                            }
			                            newValuerow["created_from_ns"] = "J";
			                            newValuerow["ns_version"] = s_nsversion;
			                            stmpDS.Tables["std_taskproc_det_values"].Rows.Add(newValuerow);
			                        }
			                        sortorder++;
			                    }
			                    else if (taskpmrow["description_no"].ToString().Length == 0)
			                    {
			                    	taskpmrow["description_no"] = description;
			                    	taskpmrow["description_en"] = "en:" + description;
			                    	if(description.StartsWith("Ettersyn"))
			                    	{
			                    		taskpmrow["tasktype"] = "E";
			                    	}
			                    	else if(description.StartsWith("Renhold"))
			                    	{
			                    		taskpmrow["tasktype"] = "R";
			                    	}
			                    	else if(description.ToLower().Contains("skjøtsel"))
			                    	{
			                    		taskpmrow["tasktype"] = "S";
			                    	}
			                    	else
			                    	{
			                    		taskpmrow["tasktype"] = "D";
			                    	}
			                    }
			                    else
			                    {
				                    taskpmrow["description_no"] = taskpmrow["description_no"].ToString()+ " - " + hovtextrow["shttekst"].ToString().Trim().ToLower();
				                    taskpmrow["description_en"] = taskpmrow["description_en"].ToString() + " - " + hovtextrow["shttekst"].ToString().Trim().ToLower();
			                    }
			            	}
			            }

			            //Mengde
			            taskpmrow = null;
			            
			            string hovunit = nsrow["stkenhet"].ToString();
			            
			            DataRow matrerow = stmpDS.Tables["std_taskproc_det"].NewRow();
			            matrerow["taskproc_code"] = spcode;
			            // Quantity detail at isyindex 100; here the unit is taken from the file
			            // unchanged.
			            matrerow["isyindex"] = 100;
			            matrerow["fieldtype"] = "NUMBER";
			            matrerow["unit"] = hovunit;
			            if (mengderegel.ToLower() == "areal")
			            {
			                matrerow["isyfieldmapping"] = "areal";
			            }
			            else if (mengderegel.ToLower().Contains("lengde"))
			            {
			                matrerow["isyfieldmapping"] = "lengde";
			            }
			            else if (mengderegel.ToLower().Contains("rund sum"))
			            {
			                matrerow["isyfieldmapping"] = "rundsum";
			            }
			            else if (mengderegel.ToLower().Contains("samlet lengde"))
			            {
			            	matrerow["isyfieldmapping"] = "lengde";
			            }
			            else if (mengderegel.ToLower().Contains("mengderegel") && spcode == "ZK5.323x")
			            {
			                matrerow["isyfieldmapping"] = "areal";
			                matrerow["unit"] = "m²";
			                mengderegel = "Areal";
			            }
			            else
			            {
			                matrerow["isyfieldmapping"] = "antall";
			            }
			            matrerow["description_no"] = mengderegel.TrimEnd(':');
			            matrerow["description_en"] = "en:" + mengderegel.TrimEnd(':');
			            matrerow["created_from_ns"] = "J";
			            matrerow["ns_version"] = s_nsversion;
			            stmpDS.Tables["std_taskproc_det"].Rows.Add(matrerow);
			            
			            
						//Kommentar
			            DataRow[] undertextrows = nstmpDS.Tables["spestekstundertekst"].Select("overskriftid = '" + nsrow["overskriftid"].ToString() + "' and spestekstid='" + nsrow["spestekstid"].ToString() + "'", "suttekstid");
			            // Sub-text details are numbered from 11, with "Andre krav" mapped to
			            // andrekrav.
			            sortorder = 11;
			            foreach(DataRow kommentarrow in undertextrows)
			            {
			            	DataRow newkommentarrow = stmpDS.Tables["std_taskproc_det"].NewRow();
				            newkommentarrow["taskproc_code"] = spcode;
				            newkommentarrow["isyindex"] = sortorder;
				            newkommentarrow["fieldtype"] = "TEKST";
			            	newkommentarrow["description_no"] = kommentarrow["suttekst"].ToString().TrimEnd(':');
			            	newkommentarrow["description_en"] = "en:" + kommentarrow["suttekst"].ToString().TrimEnd(':');
				            newkommentarrow["created_from_ns"] = "J";
				            newkommentarrow["ns_version"] = s_nsversion;
				            if (newkommentarrow["description_no"].ToString() == "Andre krav")
				            {
				                newkommentarrow["fieldtype"] = "COMBOBOX";
				                newkommentarrow["isyfieldmapping"] = "andrekrav";
				            }
				            stmpDS.Tables["std_taskproc_det"].Rows.Add(newkommentarrow);
			            	sortorder++;
			            }
			        }

			        // Inserts into the raw tables in parent-to-child order, with field lists from
			        // the live-table schemas.
			        string sqlstring = "Insert into std_tasktype_raw (" + cGenerateCommands.GenerateFieldList(stmpDS, "std_tasktype") + ") values (" + cGenerateCommands.GenerateInsertParamsList(stmpDS, "std_tasktype") + ")";
			        formactiveconn.NewInsertCommand(sqlstring);
			        cGenerateCommands.GenerateParameters(cActiveConn.ActiveConn, stmpDS, "std_tasktype", "Insert");
			        DataTable tempinsqtbl = stmpDS.Tables["std_tasktype"];
			        retval = formactiveconn.InsertIntoTable(ref tempinsqtbl);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        tempinsqtbl = null;

			        sqlstring = "Insert into std_taskproc_raw (" + cGenerateCommands.GenerateFieldList(stmpDS, "std_taskproc") + ") values (" + cGenerateCommands.GenerateInsertParamsList(stmpDS, "std_taskproc") + ")";
			        formactiveconn.NewInsertCommand(sqlstring);
			        cGenerateCommands.GenerateParameters(cActiveConn.ActiveConn, stmpDS, "std_taskproc", "Insert");
			        tempinsqtbl = stmpDS.Tables["std_taskproc"];
			        retval = formactiveconn.InsertIntoTable(ref tempinsqtbl);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        tempinsqtbl = null;

			        sqlstring = "Insert into std_taskproc_det_raw (" + cGenerateCommands.GenerateFieldList(stmpDS, "std_taskproc_det") + ") values (" + cGenerateCommands.GenerateInsertParamsList(stmpDS, "std_taskproc_det") + ")";
			        formactiveconn.NewInsertCommand(sqlstring);
			        cGenerateCommands.GenerateParameters(cActiveConn.ActiveConn, stmpDS, "std_taskproc_det", "Insert");
			        tempinsqtbl = stmpDS.Tables["std_taskproc_det"];
			        retval = formactiveconn.InsertIntoTable(ref tempinsqtbl);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        tempinsqtbl = null;

			        sqlstring = "Insert into std_taskproc_det_values_raw (" + cGenerateCommands.GenerateFieldList(stmpDS, "std_taskproc_det_values") + ") values (" + cGenerateCommands.GenerateInsertParamsList(stmpDS, "std_taskproc_det_values") + ")";
			        formactiveconn.NewInsertCommand(sqlstring);
			        cGenerateCommands.GenerateParameters(cActiveConn.ActiveConn, stmpDS, "std_taskproc_det_values", "Insert");
			        tempinsqtbl = stmpDS.Tables["std_taskproc_det_values"];
			        retval = formactiveconn.InsertIntoTable(ref tempinsqtbl);
			        if (retval != "OK")
			        {
			            throw new cDBException(retval);
			        }
			        tempinsqtbl = null;

			        // True only after all four inserts have succeeded.
			        b_retval = true;
                }
                else
                {
                	MessageBox.Show("Klarte ikke å åpne NS3420-databasen: " + sstatus);
                }

            }
            catch (cDBException jtdbe)
            {
                cUserMessage.ShowMessage(jtdbe.JTMessage);
            }
            catch (Exception JtApe)
            {
                cUserMessage.ShowMessage(JtApe.Message);
            }
            
		  	finally
		  	{
		   		// The file connection is closed if open and disposed on every path.
		   		if(nsfil != null)
		   		{
		    		if(nsfil.DBStatus() == "OK")
		    		{
		    			nsfil.CloseDB();
		    		}
		    		nsfil.Dispose();
		   		}
		  	}
        	return b_retval;
        }
	}
}
