/*
 * Holds two pickers for "proground" records. NyProGround builds a borderless entry form whose
 * fields come from objektledetekster metadata rows. It binds those fields to a single new row by
 * matching each control's lowercase name to a column, and inserts that row on OK, after which
 * ProGroundCode holds the stored code. AddNewProGround lists every proground row in a multi-select
 * grid and hands the chosen codes back through ChosenProGrounds. Its toolbar can open NyProGround,
 * and a successful creation closes the picker with just the new code selected.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using System.Data;

using DevExpress.XtraEditors;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using WELDEBEX;
using JTDBConn;
using NordeNia;

namespace SeldaNex.Dialogbilder
{
    /// <summary>
    /// A borderless dialog without a control box that creates one proground row; only its OK and
    /// Cancel buttons close it.
    /// </summary>
    public class NyProGround: XtraForm
    {
        private DevExpress.XtraEditors.GroupControl grp_reg;
        private DataSet _DataModel;
        /// <summary>
        /// Stays null until an insert succeeds, so callers should read ProGroundCode only after an
        /// OK result.
        /// </summary>
        private string s_proground_code;
        public string ProGroundCode
        {
            get
            {
                return this.s_proground_code;
            }
        }

        /// <summary>
        /// Copies a row's column values into the generated editors, matching on control name
        /// lowercased; every matching control must be a BaseEdit or the cast throws.
        /// </summary>
        private void SetFromDataRow(DataRow dr)
        {
            foreach (Control c in grp_reg.Controls)
            {
                if (dr.Table.Columns.Contains(c.Name.ToLower()))
                {
                    ((DevExpress.XtraEditors.BaseEdit)c).EditValue = dr[c.Name.ToLower()];
                }
            }
        }

        /// <summary>
        /// Writes the editors back into the single row created in the constructor, turning null or
        /// empty values into DBNull so that blank fields are stored as database nulls.
        /// </summary>
        private void SetDataRow()
        {
            DataRow dr = _DataModel.Tables["proground"].Rows[0];


            foreach (Control c in grp_reg.Controls)
            {
                if (dr.Table.Columns.Contains(c.Name.ToLower()))
                {
                    if (((DevExpress.XtraEditors.BaseEdit)c).EditValue != null &&
                        ((DevExpress.XtraEditors.BaseEdit)c).EditValue.ToString().Length > 0)
                    {
                        dr[c.Name.ToLower()] = ((DevExpress.XtraEditors.BaseEdit)c).EditValue;
                    }
                    else
                    {
                        dr[c.Name.ToLower()] = System.DBNull.Value;
                    }
                }
            }

        }

         private void btncancel_Click(System.Object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnok_Click(System.Object sender, System.EventArgs e)
        {
            this.SetDataRow();
            // The row is filled just before this call, so the insert sees the current editor
            // values.
            string s_retur = HelpClasses.InsertIntoTable(_DataModel, "proground");
            if (s_retur == "OK")
            {
                // Reads proground_code back from the same row after the insert.
                this.s_proground_code = this._DataModel.Tables["proground"].Rows[0]["proground_code"].ToString();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                MessageBox.Show(s_retur);
            }
        }

         public NyProGround()
        {
            this.StartPosition = FormStartPosition.CenterParent;
            cJTPanelControl bpanel = new cJTPanelControl();
            bpanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            bpanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            bpanel.Height = 45;

            DevExpress.XtraEditors.SimpleButton btn_ok = new DevExpress.XtraEditors.SimpleButton();
            btn_ok.Size = new Size(60, 25);
            btn_ok.Location = new Point(175, 10);
            btn_ok.Text = cJTApplicationText.GetUserMessage("OK");
            btn_ok.Click += new System.EventHandler(this.btnok_Click);

            bpanel.Controls.Add(btn_ok);

            DevExpress.XtraEditors.SimpleButton btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            btn_cancel.Size = new Size(60, 25);
            btn_cancel.Location = new Point(255, 10);
            btn_cancel.Text = cJTApplicationText.GetUserMessage("CANCEL");
            btn_cancel.Click += new System.EventHandler(this.btncancel_Click);

            bpanel.Controls.Add(btn_cancel);

            this.Size = new Size(490, 450);
            this.ClientSize = new Size(490, 450);

            this.ShowIcon = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.CloseBox = false;
            this.FormBorderStyle = FormBorderStyle.None;

            grp_reg = new DevExpress.XtraEditors.GroupControl();
            grp_reg.Dock = DockStyle.Fill;
            grp_reg.Size = new Size(490, 390);
            grp_reg.Location = new System.Drawing.Point(0, 0);
                

            this.Controls.Add(grp_reg);

            // Builds one editor per metadata row (shown ones of category PROGROUND on GRP_MAIN, in
            // sortering order) inside grp_reg; their names must match proground column names for
            // SetDataRow to bind them.
            cDetPanel cdetp_1 = new cDetPanel(cActiveConn.ActiveConn);
            DataSet ds_detarbbedr = new DataSet();
            cActiveConn.ActiveConn.GetDataSet(ref ds_detarbbedr, "objektledetekster", "select * from objektledetekster where vis = 'J' and kategori = 'PROGROUND' and tabpage = 'GRP_MAIN' order by sortering");

            cdetp_1.AddFieldsForGroup(grp_reg, ref ds_detarbbedr);

            _DataModel = new DataSet();
            // Creates the table layout and one empty row, which SetDataRow relies on existing at
            // index 0.
            _DataModel.Tables.Add(HelpClasses.CreateDataTable("proground"));
            _DataModel.Tables["proground"].Rows.Add(_DataModel.Tables["proground"].NewRow());
            

            this.Controls.Add(bpanel);


        }
    }

	/// <summary>
	/// A dialog that lists all proground rows for multiple selection and returns the chosen codes.
	/// </summary>
	public class AddNewProGround: XtraForm
	{
		/// <summary>
		/// Caches the result of ChosenProGrounds, and the toolbar handler sets it directly after a
		/// new record is created.
		/// </summary>
		private ArrayList al_codes;


		private cJTDetailGridControl gridproground;
        private DataSet _DataModel;
        private System.ComponentModel.IContainer components;

        public ArrayList ChosenProGrounds
        {
            get
            {
                // The selection is read only on the first access and cached, so later reads return
                // the same list; with nothing selected it is empty.
                if (al_codes == null)
                {
                    al_codes = new ArrayList();
                    int[] selectedRows = ((GridView)gridproground.MainView).GetSelectedRows();
                    if (selectedRows.Length > 0)
                    {
                        for (int i = 0; i < selectedRows.Length; i++)
                        {
                            al_codes.Add(((GridView)gridproground.MainView).GetDataRow(selectedRows[i])["proground_code"].ToString());
                        }
                    }
                }
                return al_codes;
            }
        }

        public AddNewProGround(cObject dbval_object)
        {
            InitializeComponent();
            cJTPanelControl bpanel = new cJTPanelControl();
            bpanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            bpanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            bpanel.Height = 45;

            DevExpress.XtraEditors.SimpleButton btn_ok = new DevExpress.XtraEditors.SimpleButton();
            btn_ok.Size = new Size(60, 25);
            btn_ok.Location = new Point(175, 10);
            btn_ok.Text = cJTApplicationText.GetUserMessage("OK");
            btn_ok.Click += new System.EventHandler(this.btnok_Click);

            bpanel.Controls.Add(btn_ok);

            DevExpress.XtraEditors.SimpleButton btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            btn_cancel.Size = new Size(60, 25);
            btn_cancel.Location = new Point(255, 10);
            btn_cancel.Text = cJTApplicationText.GetUserMessage("CANCEL");
            btn_cancel.Click += new System.EventHandler(this.btncancel_Click);

            bpanel.Controls.Add(btn_cancel);

            _DataModel = new DataSet();

            _DataModel.Tables.Add(HelpClasses.CreateDataTable("proground"));
            // Fills the prepared proground table with every database row, so the grid offers all
            // records.
            cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "proground", "select * from proground");


            DevExpress.XtraEditors.XtraUserControl control_0 = new DevExpress.XtraEditors.XtraUserControl();

            gridproground = new cJTDetailGridControl(ref _DataModel, "PROGROUND", ref control_0, null, false, true);
            gridproground.MultiSelect = true;
            gridproground.ShowGridAutoFilterRow = true;

            gridproground.HideToolbarItem("NewRel");
            gridproground.HideToolbarItem("Delete");
            
            gridproground.AddToolbarItem("NewProGround", cJTApplicationText.GetUserMessage("NEWPROGROUND"),"NewSmall");

            // Turning off the grid's own toolbar handling sends toolbar clicks to
            // gridproground_jttoolbarclicked instead.
            gridproground.HandleToolbarEvent = false;
            gridproground.jttoolbarclicked += new System.EventHandler(this.gridproground_jttoolbarclicked);

            control_0.Dock = DockStyle.Fill;
            this.Controls.Add(control_0);

            this.Controls.Add(bpanel);

            this.Size = new Size(1000, 1000);
        }

        private void gridproground_jttoolbarclicked(Object sender, EventArgs e)
        {
            cJTEventArgs gridev = (cJTEventArgs)e;

            // Matches on the start of the event type, so only its prefix decides which branch
            // runs.
            if (gridev.EventType.StartsWith("ShowProGround"))
            {
                cJTEvent jtev = new cJTEvent();
                ArrayList evpar = new ArrayList();
                evpar.Add(gridproground.FirstSelectedRowNode);
                // Passes the first selected row's node to a "Get" event.
                jtev.PerformEvent("Get", evpar);
            }
            else if (gridev.EventType.StartsWith("NewProGround"))
            {
                NyProGround nyp = new NyProGround();
                if (nyp.ShowDialog() == DialogResult.OK)
                {
                    if (nyp.ProGroundCode != null &&
                        nyp.ProGroundCode.Length > 0)
                    {
                        // Replaces any selection with just the new code before closing, so
                        // ChosenProGrounds returns that one code.
                        this.al_codes = new ArrayList();
                        this.al_codes.Add(nyp.ProGroundCode);
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        private void btncancel_Click(System.Object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnok_Click(System.Object sender, System.EventArgs e)
        {
            // Closes without reading the grid; the selection is read later when ChosenProGrounds
            // is first accessed.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

		/// <summary>
		/// Clean up any resources being used.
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
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "AddNewProGround";
        }
		#endregion
	}
}
