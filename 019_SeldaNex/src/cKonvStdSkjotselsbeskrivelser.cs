/*
 * A conversion tool for standard task texts. It loads std_taskproc rows whose code starts with ZZ,
 * or with ZK and has no created_from_ns, that have a stdtekst, along with their std_taskproc_det
 * rows, into one DataSet. The memo shows the stdtekst of the row at i_dsindex, which "Neste"
 * advances. "Konverter" parses that text into label and value pairs and shows them in the grid
 * without saving. "Konverter alle" parses every loaded row and replaces its detail rows in the
 * database with one 'Tekst' row per pair, keeping the in-memory detail table in step with each
 * write that succeeds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace SeldaNex
{
	/// <summary>
	/// Summary description for cKonvStdSkjotselsbeskrivelser.
	/// </summary>
	public class cKonvStdSkjotselsbeskrivelser : DevExpress.XtraEditors.XtraForm
	{
		private System.Data.DataSet ds_std;
		/// <summary>
		/// Created on the first Konverter call with columns ledetekst and verdi, then cleared and
		/// reused on later calls.
		/// </summary>
		private System.Data.DataTable dt_labels;

		/// <summary>
		/// Index of the std_taskproc row shown in the memo. It starts at 0 and only "Neste" changes
		/// it.
		/// </summary>
		private int i_dsindex;

		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private DevExpress.XtraEditors.MemoEdit memoEdit1;
		private DevExpress.XtraEditors.SimpleButton simpleButton3;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraEditors.SimpleButton simpleButton4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public cKonvStdSkjotselsbeskrivelser()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			string s_errmess;
			ds_std = new System.Data.DataSet();

			// Appended to both queries so the header and detail row sets are filtered alike.
			string s_where = "";
			s_errmess = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_std, 
				"std_taskproc", "select * from std_taskproc where (taskproc_code like 'ZZ%' or (taskproc_code like 'ZK%' and created_from_ns is null)) and stdtekst is not null " + s_where + " order by taskproc_code");
			if (s_errmess != "OK")
			{
				MessageBox.Show(s_errmess);
				return;
			}
			// Loaded into the same DataSet as a second named table, so Konverter can find the
			// detail rows of any header.
			s_errmess = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds_std, 
				"std_taskproc_det", "select taskproc_code, isyindex, fieldtype, description_no, def_value from std_taskproc_det where (taskproc_code like 'ZZ%' or (taskproc_code like 'ZK%' and created_from_ns is null)) " + s_where + " order by taskproc_code, isyindex");
			if (s_errmess != "OK")
			{
				MessageBox.Show(s_errmess);
				return;
			}

			// The memo starts with the first row's text.
			if (ds_std.Tables["std_taskproc"] != null && ds_std.Tables["std_taskproc"].Rows.Count > 0)
			{
				this.memoEdit1.EditValue = ds_std.Tables["std_taskproc"].Rows[i_dsindex]["stdtekst"].ToString();
			}
		}

		private void simpleButton3_Click(object sender, System.EventArgs e)
		{
			string s_stdtekst = this.memoEdit1.EditValue.ToString();
			// A CR is placed before every LF, so "a\nb" becomes "a\r\nb".
			if (s_stdtekst.IndexOf('\n') > -1)
			{
				string s_ch1 = '\n'.ToString();
				string s_ch2 = '\r'.ToString();
				s_stdtekst = s_stdtekst.Replace(s_ch1, s_ch2 + s_ch1);
				this.memoEdit1.EditValue = s_stdtekst;
			}
			
		}

		private void simpleButton1_Click(object sender, System.EventArgs e)
		{
			// Nothing is converted when the index lies past the loaded rows.
			if (ds_std.Tables["std_taskproc"] == null || ds_std.Tables["std_taskproc"].Rows.Count <= i_dsindex)
			{
				return;
			}
			// b_save is false, so this only fills dt_labels for preview.
			Konverter(i_dsindex, false);

			((DevExpress.XtraGrid.Views.Base.ColumnView)this.gridControl1.MainView).Columns.Clear();
			// The old columns and view are dropped before dt_labels is bound.
			this.gridControl1.MainView = null;
			this.gridControl1.DataSource = dt_labels;
		}

		private void Konverter(int i_tabindex, bool b_save)
		{
			if (dt_labels != null)
			{
				dt_labels.Clear();
			}
			else
			{
				dt_labels = new System.Data.DataTable();
				dt_labels.Columns.Add(new DataColumn("ledetekst", typeof(string)));
				dt_labels.Columns.Add(new DataColumn("verdi", typeof(string)));
			}


			string s_stdtekst = ds_std.Tables["std_taskproc"].Rows[i_tabindex]["stdtekst"].ToString();
			int i_pos;
			// Text without any LF leaves the separator empty, so no pairs are produced and
			// dt_labels stays empty.
			i_pos = s_stdtekst.IndexOf('\n');

			string s_lineseparator = "";


			if (i_pos > -1)
			{
				string s_ch1 = '\n'.ToString();
				string s_ch2 = '\r'.ToString();
				// The memo is rewritten with the CR LF form even during "Konverter alle".
				s_stdtekst = s_stdtekst.Replace(s_ch1, s_ch2 + s_ch1);
				this.memoEdit1.EditValue = s_stdtekst;
				s_lineseparator = s_ch2 + s_ch1;
			}

			if (s_lineseparator.Length > 0)
			{
				bool b_ok = true;
				while (b_ok)
				{
					string cs_tmp = s_stdtekst;
					int i_sepindex = cs_tmp.IndexOf(s_lineseparator);
					int i_semiindex = cs_tmp.IndexOf(":");
					// Each pass takes one chunk up to a separator, but a line with no colon is
					// joined to the line before it. Trace "A: 1\r\nB\r\nC: 2\r\nD: 3": the first
					// separator is at 4, and the next separator (7) comes before the next colon
					// (10), so the chunk runs to 7 and gives label "A" with value "1\r\nB". The
					// next passes give C/2 and D/3.
					int i_nextsepindex = cs_tmp.IndexOf(s_lineseparator, i_sepindex + 2);
					int i_nextsemiindex = cs_tmp.IndexOf(":", i_semiindex + 1);
					if (i_nextsepindex > -1 && i_nextsemiindex > -1)
					{
						if (i_nextsepindex < i_nextsemiindex)
						{
							// lineseparator before next semicolon - 2 in a row 
							// move to last lineseparator - to get the 1. line as one label
							bool b_run = true;
							i_sepindex = i_nextsepindex;
							while (b_run)
							{
								i_nextsepindex = cs_tmp.IndexOf(s_lineseparator, i_nextsepindex + 2);
								if (i_nextsepindex < i_nextsemiindex && i_nextsepindex > -1)
								{
									i_sepindex = i_nextsepindex;
								}
								else
									b_run = false;
							}
						}
					}

					// A separator at position 0 (text starting with a blank line) also ends the
					// loop, and all remaining text becomes one chunk.
					if (i_sepindex > 0)
					{
						cs_tmp = cs_tmp.Substring(0, i_sepindex);
						// A separator at the very end empties the text and makes this chunk the
						// last one.
						if (s_stdtekst.Length > i_sepindex + 2)
						{
							s_stdtekst = s_stdtekst.Substring(i_sepindex + 2);
						}
						else
						{
							s_stdtekst = "";
							b_ok = false;
						}
					}
					else
					{
						b_ok = false;
					}

					// cs_tmp set - now split

					i_semiindex = cs_tmp.IndexOf(":");
					string s_ledetekst = cs_tmp;
					string s_verdi = "";

					// A colon at position 0 counts as no colon, so the whole chunk becomes the
					// label.
					if (i_semiindex > 0)
					{
						// semicolon in line
						s_ledetekst = cs_tmp.Substring(0, i_semiindex);
						if (cs_tmp.Length > i_semiindex + 1)
						{
							s_verdi = cs_tmp.Substring(i_semiindex + 1);
						}
					}
					s_ledetekst = s_ledetekst.Trim();
					s_verdi = s_verdi.Trim();

					// Chunks that are empty after trimming add no row.
					if (s_ledetekst.Length > 0 || s_verdi.Length > 0)
					{
						DataRow dr_new = dt_labels.NewRow();
						dr_new["ledetekst"] = s_ledetekst;
						dr_new["verdi"] = s_verdi;
						dt_labels.Rows.Add(dr_new);
					}
				}
				
			}

			if (b_save && dt_labels != null && dt_labels.Rows.Count > 0)
			{
				// isyindex is renumbered from 1 for each converted header.
				int i_index = 1;
				string s_taskproc = ds_std.Tables["std_taskproc"].Rows[i_tabindex]["taskproc_code"].ToString();
				System.Data.DataTable dt_det = ds_std.Tables["std_taskproc_det"];
				if (dt_det != null)
				{
					System.Data.DataRow[] dra_rows = dt_det.Select("taskproc_code = '" + s_taskproc.Replace("'", "''") + "'");
					if (dra_rows.Length > 0)
					{
						// The existing detail rows are deleted one statement at a time. A failed
						// delete is shown and its row stays in dt_det, and the inserts still run.
						for (int ix = dra_rows.Length - 1; ix > -1; ix--)
						{
							int i_rowsaffected = 0;
							// The connection holds this command until ExecuteDeleteSQL runs it, so
							// the two calls must stay paired.
							JTDBConn.cActiveConn.ActiveConn.NewDeleteCommand("delete from std_taskproc_det where taskproc_code = '" + dra_rows[ix]["taskproc_code"].ToString().Replace("'", "''") + "' and isyindex = " + dra_rows[ix]["isyindex"].ToString());
							string s_errmess = JTDBConn.cActiveConn.ActiveConn.ExecuteDeleteSQL(ref i_rowsaffected);
							if (s_errmess != "OK")
							{
								JTUserMessage.cUserMessage.ShowMessage(s_errmess);
							}
							else
							{
								dt_det.Rows.Remove(dra_rows[ix]);
							}

						}
					}

					foreach (DataRow dr_new in dt_labels.Rows)
					{
						string s_sql = "insert into std_taskproc_det (taskproc_code, isyindex, fieldtype, description_no, def_value) values (";
						s_sql += "'" + s_taskproc.Replace("'", "''") + "',";			// taskproc_code
						s_sql += i_index.ToString() + ",";			// isyindex
						s_sql += "'Tekst',";		// fieldtype

						//description_no, 
						if ((dr_new["ledetekst"].ToString()).Length > 255)
						{
							s_sql += "'" + (dr_new["ledetekst"].ToString()).Substring(0,255).Replace("'", "''") + "',";		// description_no
						}
						else if (dr_new["ledetekst"].ToString().Length > 0)
						{
							s_sql += "'" + dr_new["ledetekst"].ToString().Replace("'", "''") + "',";		// description_no
						}
						else
							s_sql += "null,";

						//def_value
						if ((dr_new["verdi"].ToString()).Length > 1000)
						{
							s_sql += "'" + (dr_new["verdi"].ToString()).Substring(0,1000).Replace("'", "''") + "')";		// def_value
						}
						else if (dr_new["verdi"].ToString().Length > 0)
						{
							s_sql += "'" + dr_new["verdi"].ToString().Replace("'", "''") + "')";		// def_value
						}
						else
							s_sql += "null)";
						
						int i_rowsaffected = 0;
						JTDBConn.cActiveConn.ActiveConn.NewInsertCommand(s_sql);
						string s_errmess = JTDBConn.cActiveConn.ActiveConn.ExecuteInsertSQL(ref i_rowsaffected);
						if (s_errmess != "OK")
						{
							JTUserMessage.cUserMessage.ShowMessage(s_errmess);
						}
						else
						{
							// The in-memory detail row gets only its code and index, just enough
							// for a later Select by code to find it.
							DataRow dr_det = dt_det.NewRow();
							dr_det["taskproc_code"] = s_taskproc;
							dr_det["isyindex"] = i_index;
							dt_det.Rows.Add(dr_det);
						}
						// The index advances even after a failed insert, so a failure leaves a gap
						// in the numbering.
						i_index++;
					}
				}
			}

		}

		private void simpleButton2_Click(object sender, System.EventArgs e)
		{
			if (ds_std.Tables["std_taskproc"] != null && ds_std.Tables["std_taskproc"].Rows.Count > i_dsindex + 1)
			{
				i_dsindex++;
				this.memoEdit1.EditValue = ds_std.Tables["std_taskproc"].Rows[i_dsindex]["stdtekst"].ToString();
			}
		}

		/// <summary>
		/// Prepares a delete with ? placeholders on the shared connection. Any exception is
		/// swallowed.
		/// </summary>
		public void Set_std_taskproc_det_DeleteCommand()
		{
			try
			{

				string s_sql = "Delete from std_taskproc_det where taskproc_code = ? and isyindex = ?";
				JTDBConn.cActiveConn.ActiveConn.NewDeleteCommand(s_sql);
				JTDBConn.cActiveConn.ActiveConn.NewParameterOld("Delete","taskproc_code","varchar2",30);
				JTDBConn.cActiveConn.ActiveConn.NewParameterOld("Delete","isyindex","int",0);
			}
			catch (System.Exception)
			{
			}
		}
		/// <summary>
		/// Prepares a five-parameter insert with the same lengths that the literal inserts in
		/// Konverter truncate to. Any exception is swallowed.
		/// </summary>
		public void Set_std_taskproc_det_InsertCommand()
		{
			try
			{
				string s_sql = "insert into std_taskproc_det (taskproc_code, isyindex, fieldtype, description_no, def_value) values (?, ?, ?, ?, ?)";
				JTDBConn.cActiveConn.ActiveConn.NewInsertCommand(s_sql);
				JTDBConn.cActiveConn.ActiveConn.NewParameter("Insert","taskproc_code","varchar2",30);
				JTDBConn.cActiveConn.ActiveConn.NewParameter("Insert","isyindex","int",0);
				JTDBConn.cActiveConn.ActiveConn.NewParameter("Insert","fieldtype","varchar2",255);
				JTDBConn.cActiveConn.ActiveConn.NewParameter("Insert","description_no","varchar2",255);
				JTDBConn.cActiveConn.ActiveConn.NewParameter("Insert","def_value","varchar2",1000);
			}
			catch (System.Exception)
			{
			}
		}

		private void simpleButton4_Click(object sender, System.EventArgs e)
		{
			// Each call overwrites the memo and dt_labels. The grid is not rebound here and
			// i_dsindex is unchanged.
			System.Data.DataTable dt_tmp = ds_std.Tables["std_taskproc"];
			for (int i=0;i<dt_tmp.Rows.Count;i++)
			{
				Konverter(i ,true);
			}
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
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
			this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// simpleButton1
			// 
			this.simpleButton1.Location = new System.Drawing.Point(50, 351);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(106, 23);
			this.simpleButton1.TabIndex = 0;
			this.simpleButton1.Text = "Konverter";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// simpleButton2
			// 
			this.simpleButton2.Location = new System.Drawing.Point(50, 393);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(106, 23);
			this.simpleButton2.TabIndex = 1;
			this.simpleButton2.Text = "Neste";
			this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
			// 
			// memoEdit1
			// 
			this.memoEdit1.Location = new System.Drawing.Point(12, 12);
			this.memoEdit1.Name = "memoEdit1";
			this.memoEdit1.Size = new System.Drawing.Size(237, 271);
			this.memoEdit1.TabIndex = 2;
			// 
			// simpleButton3
			// 
			this.simpleButton3.Location = new System.Drawing.Point(50, 310);
			this.simpleButton3.Name = "simpleButton3";
			this.simpleButton3.Size = new System.Drawing.Size(106, 23);
			this.simpleButton3.TabIndex = 3;
			this.simpleButton3.Text = "Legg til linjeskift";
			this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
			// 
			// gridControl1
			// 
			this.gridControl1.Location = new System.Drawing.Point(308, 14);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(406, 269);
			this.gridControl1.TabIndex = 4;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
																										 this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			// 
			// simpleButton4
			// 
			this.simpleButton4.Location = new System.Drawing.Point(308, 351);
			this.simpleButton4.Name = "simpleButton4";
			this.simpleButton4.Size = new System.Drawing.Size(216, 23);
			this.simpleButton4.TabIndex = 5;
			this.simpleButton4.Text = "Konverter alle";
			this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
			// 
			// cKonvStdSkjotselsbeskrivelser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 485);
			this.Controls.Add(this.simpleButton4);
			this.Controls.Add(this.gridControl1);
			this.Controls.Add(this.simpleButton3);
			this.Controls.Add(this.memoEdit1);
			this.Controls.Add(this.simpleButton2);
			this.Controls.Add(this.simpleButton1);
			this.Name = "cKonvStdSkjotselsbeskrivelser";
			this.Text = "cKonvStdSkjotselsbeskrivelser";
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
