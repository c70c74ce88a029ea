/*
 * Lists the rooms, the equipment and, for CPROCADPLAN nodes, the ccromservice task rows that are
 * placed on one CAD drawing, and keeps their check marks in step with the drawing's selection. The
 * constructor builds a DataSet and tab pages with detail grids; DrawingChanged empties the data
 * and UpdateList refills it from the database for the drawing's file id. Marked rows are tracked
 * per table in hashtables keyed by DataTable row index; AddToSelection and grid check changes fill
 * them and ClearSelection empties them. Room check changes are passed on through the
 * jtupdatedrawing event with the row's CAD handle, and Save writes the rooms table back.
 */
#region Using

using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using WELDEBEX;
using NordeNia;
using JTDBConn;
using JTUserMessage;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

#endregion

namespace SeldaNex
{
	/// <summary>
	/// Carries one mark change to jtupdatedrawing subscribers: the row index in the owning
	/// DataTable, whether the row was marked (true) or unmarked (false), and the row's
	/// cad_object_handle so the CAD side can find the entity.
	/// </summary>
	public class MarkedObjectsChangedEventArgs : EventArgs
	{
		public int DSIndex;
		public bool AddMark;
		public string CadHandle;

        public MarkedObjectsChangedEventArgs(int i_ds, bool b_add, string s_handle)
		{
			this.DSIndex = i_ds;
			this.AddMark = b_add;
            this.CadHandle = s_handle;
			
		}
	}
	
	/// <summary>
	/// Owns its own DataSet (_DataModel), so every grid, hashtable and row index here refers to
	/// tables created in the constructor or filled by UpdateList.
	/// </summary>
	public class cJTCadContent : cJTPanelControl
	{
        #region Links to controls
        private cJTDetailGridControl gridrooms;
        private cJTDetailGridControl gridequip;
        private cJTDetailGridControl gridtasks;
        #endregion

        #region Members
		/// <summary>
        /// Used to save info about items marked for selection in rooms lists
		/// </summary>
		private Hashtable ht_markedrows_r;
		/// <summary>
		/// Used to save info about items marked for selection in equipment lists
		/// </summary>
		private Hashtable ht_markedrows_u;
        /// <summary>
        /// Used to save info about items marked for selection in tasks lists
        /// </summary>
        private Hashtable ht_markedrows_t;

        /// <summary>
        /// dtrooms always exists after construction; dtcpro exists only for CPROCADPLAN nodes;
        /// dtequip stays null until UpdateList finds equipment for a drawing. Code that touches
        /// these tables null-checks them for this reason.
        /// </summary>
        private DataTable dtrooms;
        private DataTable dtequip;
        private DataTable dtcpro;

        /// <summary>
        /// The node passed to the constructor; its ObjectCategory decides whether the task tab is
        /// built and whether UpdateList loads tasks.
        /// </summary>
        private cNodeType callingnode;
        #endregion
        
        #region properties
        private DataSet _DataModel;

        #endregion

        #region Events
        /// <summary>
        /// Backing delegate for jtupdatedrawing; it is raised directly with
        /// MarkedObjectsChangedEventArgs, so handlers must cast the EventArgs.
        /// </summary>
        event EventHandler gl;
        public event EventHandler jtupdatedrawing
        {
            add { gl += value; }
            remove { gl -= value; }
        }
        #endregion

        /// <summary>
        /// Turns a stored cell value into a check state: "-1", "1", "j" and "J" show as checked,
        /// and anything else shows as unchecked, including null and DBNull. Setting Handled stops
        /// the editor from applying its own mapping.
        /// </summary>
        protected void reCheckBox_QueryCheckStateByValue(object sender, DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventArgs e)
        {
            switch (e.Value!=null? e.Value.ToString():null)
            {
                case "-1":
                case "1":
                case "j":
                case "J":
                    e.CheckState = System.Windows.Forms.CheckState.Checked;
                    break;
                default:
                    e.CheckState = System.Windows.Forms.CheckState.Unchecked;
                    break;
            }
            e.Handled = true;
        }

        /// <summary>
        /// The reverse mapping, used when the user ticks a box. The Tag prefix chooses the stored
        /// form, and "CHECKBOXN2" must be tested before "CHECKBOXN" because the longer prefix also
        /// starts with the shorter one. For example, Tag "CHECKBOXN2_X" stores 1, "CHECKBOXN_X"
        /// stores -1, and no tag stores "J". Every value stored here is read back as checked by the
        /// handler above.
        /// </summary>
        protected void reCheckBox_QueryValueByCheckState(object sender, DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventArgs e)
        {
            switch (e.CheckState)
            {
                case System.Windows.Forms.CheckState.Checked:
                    DevExpress.XtraEditors.CheckEdit cEdit = sender as DevExpress.XtraEditors.CheckEdit;
                    if (cEdit.Properties != null && cEdit.Properties.Tag!=null && cEdit.Properties.Tag.ToString().StartsWith("CHECKBOXN2"))
                        e.Value = 1;
                    else if (cEdit.Properties != null && cEdit.Properties.Tag != null && cEdit.Properties.Tag.ToString().StartsWith("CHECKBOXN"))
                        e.Value = -1;
                    else
                        e.Value = "J";
                    break;
                default:
                    // Unchecked and indeterminate both clear the cell to DBNull, which the mapping
                    // above reads as unchecked.
                    e.Value = System.DBNull.Value;
                    break;
            }
            e.Handled = true;
        }
        #region cTor

        public cJTCadContent(cDBConn conn, cNodeType jtnode)
			: base()
		{
            this.callingnode = jtnode;

			// 
			// markedrows-hashtables
			// 
			ht_markedrows_r = new Hashtable();
			ht_markedrows_u = new Hashtable();
            ht_markedrows_t = new Hashtable();

			// create data model
			_DataModel = new DataSet();
			// The added "checkbox" column exists only in memory; Save names it when writing
			// probldrom, and AddToSelection and ClearSelection write the mark into it.
			_DataModel.Tables.Add(HelpClasses.CreateDataTable("probldrom"));
			_DataModel.Tables["probldrom"].Columns.Add(new System.Data.DataColumn("checkbox", typeof(System.String)));
            dtrooms= _DataModel.Tables["probldrom"];

            cJTXtraTabControl tabControl1 = new cJTXtraTabControl();
            tabControl1.Dock = DockStyle.Fill;

            // The task tab is created first, so for CPROCADPLAN nodes it comes before the room
            // tab; the task grid is not hooked to any check-change handler here.
            if (jtnode.ObjectCategory == "CPROCADPLAN")
            {
                _DataModel.Tables.Add(HelpClasses.CreateDataTable("ccromservice"));
                _DataModel.Tables["ccromservice"].Columns.Add(new System.Data.DataColumn("checkbox", typeof(System.String)));
                dtcpro = _DataModel.Tables["ccromservice"];

                cJTXtraTabPage cpage = new cJTXtraTabPage();
                cpage.Text = "Renholdsoppgaver";
                tabControl1.TabPages.Add(cpage);
                
                DevExpress.XtraEditors.XtraUserControl guitask = new DevExpress.XtraEditors.XtraUserControl();

                // The grid binds through _DataModel by reference, so later refills of the
                // ccromservice table by UpdateList show up in it.
                this.gridtasks = new cJTDetailGridControl(ref _DataModel, "CCROMSERVICE", ref guitask, null, true, false);
                this.gridtasks.MultiSelect = true;

                guitask.Dock = DockStyle.Fill;

                cpage.Controls.Add(guitask);
            }

            cJTXtraTabPage roompage = new cJTXtraTabPage();
            roompage.Text = "Rom";
            tabControl1.TabPages.Add(roompage);

            DevExpress.XtraEditors.XtraUserControl guiliste = new DevExpress.XtraEditors.XtraUserControl();

            this.gridrooms = new cJTDetailGridControl(ref _DataModel, "PROBLDROMCAD", ref guiliste, null, false, false);
            // Only the room grid reports check changes; they flow through
            // reCheckBox_CheckedChangedRooms to jtupdatedrawing.
            this.gridrooms.jtcheckboxchanged += new EventHandler(reCheckBox_CheckedChangedRooms);
            this.gridrooms.MultiSelect = true;
            this.gridrooms.ShowGridAutoFilterRow = true;

            guiliste.Dock = DockStyle.Fill;

            roompage.Controls.Add(guiliste);
            

            Controls.Add(tabControl1);
		}

        #endregion
        #region event handlers

        /// <summary>
        /// eventhandler
        ///		Set mark info for a items i data set
        ///		Used by rooms data set
        /// </summary>
        private void reCheckBox_CheckedChangedRooms(object sender, System.EventArgs e)
        {
            // The grid row is turned into a data-source index so it can address dtrooms.Rows and
            // the hashtable; -1 means no row is selected, and the change is then ignored without
            // raising the event.
            int i = gridrooms.MainView.GetDataSourceRowIndex(gridrooms.FirstSelectedRowIndex);
            if (i > -1)
            {
                CheckEdit c_sender = (CheckEdit)sender;
                if (c_sender.Checked)
                {
                    // The ContainsKey guard is needed because Hashtable.Add throws on a duplicate
                    // key, for example when the same row is ticked twice.
                    if (!ht_markedrows_r.ContainsKey(i))
                        ht_markedrows_r.Add(i, i);
                }
                else
                {
                    if (ht_markedrows_r.ContainsKey(i))
                        ht_markedrows_r.Remove(i);
                }

                if (dtrooms != null)
                {
                    // The CAD handle is read from the same row index, so subscribers can mark or
                    // unmark the matching entity in the drawing.
                    string hand = dtrooms.Rows[i]["cad_object_handle"].ToString();
                    //invoke
                    if (gl != null)
                        gl(sender, new MarkedObjectsChangedEventArgs(i, c_sender.Checked, hand));

                }

            }

        }

        /// <summary>
        /// Called by cadcontroller when a drawing is updated
        /// </summary>
        public void DrawingChanged(EventArgs ev_args)
        {
            // Old rows are dropped before reloading, and each table's marks are cleared with it,
            // because the stored row indexes would otherwise point at rows of the new drawing.
            if(dtrooms!=null)
            {
                dtrooms.Clear();
                ht_markedrows_r.Clear();
            }
            if(dtequip!=null)
            {
                dtequip.Clear();
                ht_markedrows_u.Clear();
            }
            if (dtcpro!=null)
            {
                dtcpro.Clear();
                ht_markedrows_t.Clear(); ;
            }

            // The event arguments must be a cJTEventArgs whose EventParameter holds the drawing's
            // file id; any other type throws an InvalidCastException here.
            UpdateList(((cJTEventArgs)ev_args).EventParameter);
        }

        public void UpdateList(string s_file_id)
        {
            string db_ret = "OK";
            long fileId;
            // A file id that is not numeric returns without querying, and the tables stay empty
            // after DrawingChanged. The id text is concatenated into every query below.
            if (!long.TryParse(s_file_id, out fileId))
                return;
            try
            {
                string sql = "";
                // Tasks are loaded only for CPROCADPLAN nodes, and only when at least one floor
                // references this drawing.
                if (this.callingnode.ObjectCategory == "CPROCADPLAN" && HelpClasses.GetDBInt("select count(*) from probldfloor where fm_fsdraw_id = " + s_file_id) > 0)
                {
                    // Rewrites the shared task query by inserting a cad_object_handle sub-select
                    // just before its "from ccromservice" text, then joins rooms and floors so
                    // only tasks for rooms with a handle on this drawing remain. This depends on
                    // the base query containing that exact text and using the alias cc.
                    sql = WELDEBEX.Renhold.Renholdsoppgave.select_ccromservice.Replace("from ccromservice", ", (select r.cad_object_handle from probldrom r where r.probld_code = cc.probld_code and r.probldrom_code = cc.probldrom_code) as cad_object_handle from ccromservice")
                        + " inner join probldrom r on r.probld_code = cc.probld_code and r.probldrom_code = cc.probldrom_code " +
                          " inner join probldfloor f on r.probldfloor_code = f.probldfloor_code " +
                          " where r.cad_object_handle is not null and r.probld_code = f.probld_code " +
                          " and f.fm_fsdraw_id = " + s_file_id;
                    db_ret = cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "ccromservice", sql);
                    if (db_ret != "OK")
                        throw new cDBException(db_ret);
                }
                // Each table is loaded only when its count query finds rows, so an empty drawing
                // leaves the tables as DrawingChanged cleared them.
                if (HelpClasses.GetDBInt("select count(*) from probldfloor where fm_fsdraw_id = "+ s_file_id)>0)
                {
                    sql = "select r.* from probldrom r, probldfloor f where r.cad_object_handle is not null and r.probld_code = f.probld_code and r.probldfloor_code = f.probldfloor_code and f.fm_fsdraw_id = " + s_file_id;
                    db_ret = cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "probldrom", sql);
                    if (db_ret != "OK")
                        throw new cDBException(db_ret);
                }
                if (HelpClasses.GetDBInt("select count(*) from utstyr where fm_fsdraw_id = " + s_file_id) > 0)
                {
                    sql = "select * from utstyr where cad_object_handle is not null and fm_fsdraw_id = " + s_file_id;
                    db_ret = cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "utstyr", sql);                    
                    if (db_ret != "OK")
                        throw new cDBException(db_ret);

                    // dtequip is set only here, so it stays null until a drawing with equipment
                    // has been loaded.
                    dtequip = _DataModel.Tables["utstyr"];

                }

            }
            catch (cDBException dbe)
            {
                // Errors are shown to the user and not rethrown; tables loaded before the failing
                // query keep their rows.
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Saves the table to database.
        /// </summary>
        public bool Save()
        {
            string db_return = "OK";
            try
            {
                // Check the check-marks in the controls
                if(this.gridrooms!=null)
                {
                    // Ends any open cell edit and commits the focused row, so a check mark still
                    // in the editor reaches the DataTable before it is written.
                    this.gridrooms.MainView.CloseEditor();
                    this.gridrooms.MainView.UpdateCurrentRow();
                }
                if(this.gridtasks!=null)
                {
                    this.gridtasks.MainView.CloseEditor();
                    this.gridtasks.MainView.UpdateCurrentRow();
                }

				// Deletes, inserts and updates run in that order, and the first result other than
				// "OK" stops the rest. Only probldrom is written, and each call is passed the
				// in-memory "checkbox" column in its list.
				db_return = HelpClasses.DeleteFromTable(_DataModel, "probldrom", "probldrom", null, new List<string>(new string[]{"checkbox"}));
                if (db_return != "OK")
                    throw new cDBException(db_return);

				db_return = HelpClasses.InsertIntoTable(_DataModel, "probldrom", "probldrom", null, new List<string>(new string[] { "checkbox" }));
                if (db_return != "OK")
                    throw new cDBException(db_return);

				db_return = HelpClasses.UpdateTable(_DataModel, "probldrom", "probldrom", null, new List<string>(new string[] { "checkbox" }));
                if (db_return != "OK")
                    throw new cDBException(db_return);

            }
            catch (cDBException dbe)
            {
                db_return = dbe.JTMessage;
            }
            catch (Exception ex)
            {
                db_return = ex.Message;
            }

            // Returns true only when all three steps returned "OK"; the error text is kept in
            // db_return but not shown.
            return
                db_return == "OK";
        }

        /// <summary>
        /// Eventhandler, called when mark is changed for rooms
        /// </summary>		
        private void cJTCadContent_jtmarkedobjectschanged_r(object sender, System.EventArgs e)
        {
            int i = ((MarkedObjectsChangedEventArgs)e).DSIndex;
            bool b = ((MarkedObjectsChangedEventArgs)e).AddMark;

            if (b)
            {
                if (!ht_markedrows_r.ContainsKey(i))
                    ht_markedrows_r.Add(i, i);
            }
            else
                ht_markedrows_r.Remove(i);

            if (dtrooms != null)
            {
                string hand = dtrooms.Rows[i]["cad_object_handle"].ToString();
                //invoke
                if (gl != null)
                    gl(sender, new MarkedObjectsChangedEventArgs(i, b, hand));
            }
        }

        /// <summary>
        /// Eventhandler, called when mark is changed for tasks (task codes)
        /// </summary>	
        private void cJTCadContent_jtmarkedobjectschanged_t(object sender, System.EventArgs e)
        {
            int i = ((MarkedObjectsChangedEventArgs)e).DSIndex;
            bool b = ((MarkedObjectsChangedEventArgs)e).AddMark;

            if (b)
            {
                if (!ht_markedrows_t.ContainsKey(i))
                    ht_markedrows_t.Add(i, i);
            }
            else
                ht_markedrows_t.Remove(i);
            // The task rows carry cad_object_handle only because UpdateList adds it through the
            // sub-select.
            if (dtcpro != null)
            {
                string hand = dtcpro.Rows[i]["cad_object_handle"].ToString();
                //invoke
                if (gl != null)
                    gl(sender, new MarkedObjectsChangedEventArgs(i, b, hand));
            }


        }
        /// <summary>
        /// Eventhandler, called when mark is changed for equipment
        /// </summary>	
        private void cJTCadContent_jtmarkedobjectschanged_u(object sender, System.EventArgs e)
        {
            int i = ((MarkedObjectsChangedEventArgs)e).DSIndex;
            bool b = ((MarkedObjectsChangedEventArgs)e).AddMark;

            if (b)
            {
                if (!ht_markedrows_u.ContainsKey(i))
                    ht_markedrows_u.Add(i, i);
            }
            else
                ht_markedrows_u.Remove(i);


            if (dtequip != null)
            {
                string hand = dtequip.Rows[i]["cad_object_handle"].ToString();
                //invoke
                if (gl != null)
                    gl(sender, new MarkedObjectsChangedEventArgs(i, b, hand));
            }
        }
        /// <summary>
        /// Applies a selection made in the CAD viewer to the lists. An empty key list changes
        /// nothing, not even a clear; otherwise the old marks are removed first unless the
        /// selection is being extended. Unlike a grid change, this raises no jtupdatedrawing event.
        /// </summary>
        public void AddToSelection(GaldeVik.CadViewerSelectionEventArgs e)
        {
            if (e.EntityKeys.Count > 0)
            {
                if (!e.AddToSelection)
                    ClearSelection();

                System.Collections.ArrayList rowIndexes = new System.Collections.ArrayList();
                // Tables without a "checkbox" column are skipped. In the code shown that column is
                // added only to probldrom and ccromservice, so equipment rows can be marked only
                // if the loaded utstyr table brings its own.
                if (dtrooms != null && dtrooms.Columns.Contains("checkbox"))
                {
                    for (int i = 0; i < e.EntityKeys.Count; i++)
                    {
                        // Each handle is put in single quotes inside a DataTable filter, and one
                        // handle may match several rows. For example, handles A and B matching
                        // rows 3 and 7 collect the indexes [3, 7].
                        DataRow[] found = dtrooms.Select("cad_object_handle='" + e.EntityKeys[i].Handle + "'");
                        if (found.Length > 0)
                        {
                            for (int j = 0; j < found.Length; j++)
                            {
                                int n = dtrooms.Rows.IndexOf(found[j]);
                                rowIndexes.Add(n);
                            }
                        }
                    }
                }
                if (rowIndexes.Count > 0)
                {
                    for (int j = 0; j < rowIndexes.Count; j++)
                    {
                        // "J" is one of the values that reads back as checked; the hashtable guard
                        // keeps a row matched by repeated handles from being added twice.
                        dtrooms.Rows[(int)rowIndexes[j]]["checkbox"] = "J";
                        if (!ht_markedrows_r.ContainsKey(rowIndexes[j]))
                        {
                            ht_markedrows_r.Add(rowIndexes[j], rowIndexes[j]);
                        }
                    }
                }
                // The index list is reused for the next table, so it must be emptied before
                // equipment rows are collected.
                rowIndexes.Clear();

                if (dtequip != null && dtequip.Columns.Contains("checkbox") )
                {
                    for (int i = 0; i < e.EntityKeys.Count; i++)
                    {
                        DataRow[] found = dtequip.Select("cad_object_handle='" + e.EntityKeys[i].Handle + "'");
                        if (found.Length > 0)
                        {
                            for (int j = 0; j < found.Length; j++)
                            {
                                int n = dtequip.Rows.IndexOf(found[j]);
                                rowIndexes.Add(n);
                            }
                        }
                    }
                }
                if (rowIndexes.Count > 0)
                {
                    for (int j = 0; j < rowIndexes.Count; j++)
                    {
                        dtequip.Rows[(int)rowIndexes[j]]["checkbox"] = "J";
                        if (!ht_markedrows_u.ContainsKey(rowIndexes[j]))
                        {
                            ht_markedrows_u.Add(rowIndexes[j], rowIndexes[j]);
                        }
                    }
                }
                rowIndexes.Clear();

                if (dtcpro != null && dtcpro.Columns.Contains("checkbox"))
                {
                    for (int i = 0; i < e.EntityKeys.Count; i++)
                    {
                        DataRow[] found = dtcpro.Select("cad_object_handle='" + e.EntityKeys[i].Handle + "'");
                        if (found.Length > 0)
                        {
                            for (int j = 0; j < found.Length; j++)
                            {
                                int n = dtcpro.Rows.IndexOf(found[j]);
                                rowIndexes.Add(n);
                            }
                        }
                    }
                }
                if (rowIndexes.Count > 0)
                {
                    for (int j = 0; j < rowIndexes.Count; j++)
                    {
                        dtcpro.Rows[(int)rowIndexes[j]]["checkbox"] = "J";
                        if (!ht_markedrows_t.ContainsKey(rowIndexes[j]))
                        {
                            ht_markedrows_t.Add(rowIndexes[j], rowIndexes[j]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets every marked row to DBNull, which shows as unchecked, then empties each
        /// hashtable. This relies on the invariant that a table has marks only while it is loaded,
        /// which DrawingChanged keeps by clearing both together.
        /// </summary>
        public void ClearSelection()
        {
            foreach (int i_ds in ht_markedrows_r.Keys)
            {
                dtrooms.Rows[(int) ht_markedrows_r[i_ds]]["checkbox"] = DBNull.Value;
            }
            ht_markedrows_r.Clear();

            foreach (int i_ds in ht_markedrows_t.Keys)
            {
                dtcpro.Rows[(int)ht_markedrows_t[i_ds]]["checkbox"] = DBNull.Value;
            }
            ht_markedrows_t.Clear();

            foreach (int i_ds in ht_markedrows_u.Keys)
            {
                dtequip.Rows[(int)ht_markedrows_u[i_ds]]["checkbox"] = DBNull.Value;
            }
            ht_markedrows_u.Clear();
        }
        #endregion
	}
}
