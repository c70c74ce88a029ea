/*
 * Shows, for one lease, the matching records held in a separate database file whose path the user
 * types into a text box. Clicking the button reads the lease's leasepro, leaseadd and leaserep
 * rows from the main database through NordeNia.HelpClasses.GetDataTable. It then uses each row's
 * old_id or ecorep_id to query the file database for dbo_leie, dbo_tblLeieTerminPris and
 * dbo_tblkunde rows. Those rows go into three tables of one shared DataSet. All three grids are
 * bound to that DataSet, and each grid picks its table through DataMember only after a load has
 * created the tables.
 */
namespace SeldaNex.Egenskapsbilder
{
    public class OkerData : DevExpress.XtraEditors.XtraForm
    {
		private DevExpress.XtraEditors.TextEdit textEdit4;
		
		private DevExpress.XtraGrid.GridControl gridleie;
		private DevExpress.XtraGrid.GridControl gridtermin;
		private DevExpress.XtraGrid.GridControl gridkunde;
		
		private System.Data.DataSet _DataModel;
		private string lealease_id;
		
		/// <summary>
		/// Stores the lease id for later clicks and builds the layout: a top strip holding the path
		/// box and the button, and below it the leie grid on top, with the termin and kunde grids
		/// stacked under it.
		/// </summary>
		public OkerData(string in_lealease_id)
		{
            DevExpress.XtraEditors.PanelControl searchPanel = new DevExpress.XtraEditors.PanelControl();
            searchPanel.Dock = System.Windows.Forms.DockStyle.Top;
			
            lealease_id = in_lealease_id;
			
			this.textEdit4 = new DevExpress.XtraEditors.TextEdit();
			// A default path the user can overwrite; the click handler reads whatever text is
			// present at click time.
			this.textEdit4.EditValue = "C:\\sql\\sample_customer\\data\\OkerSeptember2013.mdb";
			this.textEdit4.Location = new System.Drawing.Point(10,10);
			this.textEdit4.Name = "textEdit4";
			this.textEdit4.Width = 300;
			this.textEdit4.TabIndex = 17;
			
			searchPanel.Controls.Add(this.textEdit4);
			
            cJTPanelControl _pan_toolbarpanel = new cJTPanelControl();
            _pan_toolbarpanel.Dock = System.Windows.Forms.DockStyle.Top;
            _pan_toolbarpanel.Height = 50;
            cJTButton okbut = new cJTButton();

            okbut.Size = new System.Drawing.Size(130, 30);
            okbut.Text = "Hent Okerdata";
            okbut.Location = new System.Drawing.Point(320,10);
            okbut.Click += new System.EventHandler(this.btn_ok_Click);
            searchPanel.Controls.Add(okbut);
			
			_DataModel = new System.Data.DataSet();
			this.gridleie = new DevExpress.XtraGrid.GridControl();
			this.gridleie.Dock = System.Windows.Forms.DockStyle.Fill;
			
			//set the data, datamember must be set further down towards the end
			this.gridleie.DataSource = this._DataModel;
			
			DevExpress.XtraGrid.Views.Grid.GridView gvleie = new DevExpress.XtraGrid.Views.Grid.GridView();
    		gvleie.OptionsView.ColumnAutoWidth = false;
			
			this.gridleie.MainView = gvleie;
			
			this.gridtermin = new DevExpress.XtraGrid.GridControl();
			this.gridtermin.Dock = System.Windows.Forms.DockStyle.Fill;
			
			//set the data, datamember must be set further down towards the end
			this.gridtermin.DataSource = this._DataModel;
			
			DevExpress.XtraGrid.Views.Grid.GridView gvtermin = new DevExpress.XtraGrid.Views.Grid.GridView();
    		gvtermin.OptionsView.ColumnAutoWidth = false;
			
			this.gridtermin.MainView = gvtermin;
			
			this.gridkunde = new DevExpress.XtraGrid.GridControl();
			this.gridkunde.Dock = System.Windows.Forms.DockStyle.Fill;
			
			//set the data, datamember must be set further down towards the end
			this.gridkunde.DataSource = this._DataModel;
			
			DevExpress.XtraGrid.Views.Grid.GridView gvkunde = new DevExpress.XtraGrid.Views.Grid.GridView();
    		gvkunde.OptionsView.ColumnAutoWidth = false;
			
			this.gridkunde.MainView = gvkunde;
			
			// Horizontal = false stacks Panel1 above Panel2, and the first 300 pixels go to the
			// leie grid.
			cJTSplitContainerControl ctrSpli = null;
			ctrSpli = new cJTSplitContainerControl();
        	ctrSpli.Dock = System.Windows.Forms.DockStyle.Fill;
			ctrSpli.Horizontal = false;
        	ctrSpli.SplitterPosition = 300;
			
			cJTSplitContainerControl gridspl = null;
			gridspl = new cJTSplitContainerControl();
			gridspl.Dock = System.Windows.Forms.DockStyle.Fill;
			gridspl.Horizontal = false;
  		  	gridspl.SplitterPosition = 300;
			
			ctrSpli.Panel1.Controls.Add(this.gridleie);
			ctrSpli.Panel2.Controls.Add(gridspl);
			
			gridspl.Panel1.Controls.Add(this.gridtermin);
			gridspl.Panel2.Controls.Add(this.gridkunde);
			
			this.Controls.Add(ctrSpli);
			
			// The search panel is added after the Fill splitter, so docking lays it out first
			// along the top and the splitter fills the remaining area.
			this.Controls.Add(searchPanel);
			
			this.Size = new System.Drawing.Size(1000,800);
			// Set after Size, so the client area, not the outer frame, ends up 1000 by 800.
			this.ClientSize = new System.Drawing.Size(1000,800);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		}

        /// <summary>
        /// Accepts optional whitespace and a sign around digits that fit in a long, for example
        /// "42" or "-7". It rejects "", "12a" and "99999999999999999999", which overflows a long.
        /// The value is checked before it is spliced into query text.
        /// </summary>
        private static bool IsNumericId(string value)
        {
            long number;
            return long.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out number);
        }

        private void btn_cancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btn_ok_Click(object sender, System.EventArgs e)
        {
			// create DSN-less connection to the old Access database
			JTDBConn.cDBConn myOldConn = new JTDBConn.cDBConn(this.textEdit4.EditValue.ToString(),"OLEDB","MSAccess");
			
			// Any status other than "OK" is only shown to the user; no data is loaded, but the
			// connection is still closed at the end.
			if (myOldConn.DBStatus() != "OK")
			{
				System.Windows.Forms.MessageBox.Show(myOldConn.DBStatus());
			}
     
			else if (lealease_id.Length > 0 && IsNumericId(lealease_id))
			{
				
				System.Data.DataTable _lealeaseprotable = NordeNia.HelpClasses.GetDataTable("select * from leasepro where lealease_id = " + lealease_id);
				System.Data.DataTable _leaseaddtable = NordeNia.HelpClasses.GetDataTable("select * from leaseadd where lealease_id = " + lealease_id);
				System.Data.DataTable _lealeaserep = NordeNia.HelpClasses.GetDataTable("select * from leaserep where lealease_id = " + lealease_id);
				
				// Drops the previous load, so each click rebuilds the three tables from scratch.
				_DataModel.Tables.Clear();
				
				System.Data.DataTable _tab1 = new System.Data.DataTable("dbo_leie");
				_DataModel.Tables.Add(_tab1);
				
				System.Data.DataTable _tab3 = new System.Data.DataTable("dbo_tblkunde");
				_DataModel.Tables.Add(_tab3);
				
				System.Data.DataTable _tab2 = new System.Data.DataTable("dbo_tblLeieTerminPris");
				_DataModel.Tables.Add(_tab2);
				
				foreach (System.Data.DataRow _row in _lealeaseprotable.Rows)
				{
					
					// An empty or DBNull old_id turns into "" and fails the check, so that row
					// adds nothing.
					if (IsNumericId(_row["old_id"].ToString()))
					{
						myOldConn.GetDataTable(ref _tab1, "select * from dbo_leie where id = " + _row["old_id"].ToString());
						myOldConn.GetDataTable(ref _tab2, "select * from dbo_tblLeieTerminPris where leieid = " + _row["old_id"].ToString());
					}
					
				}
                
				foreach (System.Data.DataRow _row in _leaseaddtable.Rows)
				{
					if (IsNumericId(_row["old_id"].ToString()))
					{
						myOldConn.GetDataTable(ref _tab1, "select * from dbo_leie where id = " + _row["old_id"].ToString());
						myOldConn.GetDataTable(ref _tab2, "select * from dbo_tblLeieTerminPris where leieid = " + _row["old_id"].ToString());
					}
				}
				
				foreach (System.Data.DataRow _row in _lealeaserep.Rows)
				{
					if (IsNumericId(_row["ecorep_id"].ToString()))
					{
						// ecorep_id from leaserep is matched against kundeid in the customer
						// table.
						myOldConn.GetDataTable(ref _tab3, "select * from dbo_tblkunde where kundeid = " + _row["ecorep_id"].ToString());
					}
				}
				
				// Assigned only now, because the named tables exist in the DataSet only after the
				// steps above.
				gridleie.DataMember = "dbo_leie";
				gridtermin.DataMember = "dbo_tblLeieTerminPris";
				gridkunde.DataMember = "dbo_tblkunde";
			}
			
			// Runs on both branches, so the file connection is closed even after a failed status.
			myOldConn.CloseDB();
			myOldConn = null;
        }
	
    }
}
