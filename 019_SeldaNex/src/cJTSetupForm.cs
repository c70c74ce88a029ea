/*
 * Shows one configuration table from the database in an editable grid, chosen by a configuration
 * type string passed to the constructor. The constructor loads the table into the shared DataSet
 * `ds` through `GetDataSet` before building the grid, because the grid control is given that
 * DataSet. For the two prompt-text types it then sets the grid's default sorting and grouping. The
 * grid's toolbar Save event commits the pending edit and calls `SaveSetupData`, which flags edited
 * prompt rows before handing `ds` to `cObjectConfig` for saving. `CopyFormDef` and `CopyListDef`
 * clone a whole definition under new key values.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using JTDBConn;
using JTImageRes.Properties;
using NordeNia;
using WELDEBEX;
using JTUserMessage;
using SeldaNex.TestOgDebug;

namespace SeldaNex
{
	public class cJTSetupForm : cForm
	{
		/// <summary>
		/// Grid bound to `ds`; its focused row is where the copy methods read their source
		/// definition.
		/// </summary>
		private cJTDetailGridControl gridC_master;
		private GroupControl grp;
		private cObjectConfig objconf;
		/// <summary>
		/// Holds the single table loaded for this form, so the copy methods can use `Tables[0]`.
		/// </summary>
		private DataSet ds;
		/// <summary>
		/// Configuration type key. `GetDataSet` matches it as a substring, while
		/// `SetSortingAndGrouping` and `CopySetupData` need an exact match.
		/// </summary>
		private string s_konfigtype;

		/// <summary>
		/// Fills table `s_tablename` in `ds` from `s_sql`. Any status other than "OK" is turned
		/// into a message box rather than an exception, so callers carry on with whatever the table
		/// holds.
		/// </summary>
		private void GetOneTable(string s_tablename, string s_sql)
		{
			string s_ret = "OK";
			try
			{
				s_ret = formactiveconn.GetDataSet(ref ds, s_tablename, s_sql);
				if (s_ret != "OK")
					throw new cDBException(s_ret);
			}
			catch (cDBException dbe)
			{
				cUserMessage.ShowMessage(dbe.JTMessage);
			}
			catch (Exception exc)
			{
				cUserMessage.ShowMessage(exc.Message);
			}
		}

		private void SaveSetupData()
		{
			string s_ret = "OK";
			try
			{
				DataTable t210defjt_cpy = null;
				DataTable t210impdef_cpy = null;
				// Rows changed by the user in either prompt-text table are marked with
				// brukerendret = "J" before saving. Rows that were only added or deleted keep
				// their value.
				if (ds.Tables["objektledetekster"] != null)
				{
					foreach (DataRow dr in ds.Tables["objektledetekster"].Rows)
						if (dr.RowState == DataRowState.Modified)
						{
							dr["brukerendret"] = "J";
							dr.EndEdit();
						}
				}
				if (ds.Tables["listledetekster"] != null)
				{
					foreach (DataRow dr in ds.Tables["listledetekster"].Rows)
						if (dr.RowState == DataRowState.Modified)
						{
							dr["brukerendret"] = "J";
							dr.EndEdit();
						}
				}
				// The two copy tables start as null and are passed by reference to the save
				// routine. They are not read after the call.
				s_ret = objconf.SaveSetupData(formactiveconn, ref ds, ref t210defjt_cpy, ref t210impdef_cpy);
				if (s_ret != "OK")
					throw new cDBException(s_ret);
			}
			catch (cDBException dbe)
			{
				cUserMessage.ShowMessage(dbe.JTMessage);
			}
			catch (Exception exc)
			{
				cUserMessage.ShowMessage(exc.Message);
			}
		}

		private void GetDataSet()
		{
			// The first key found in `s_konfigtype` wins, so a type containing several keys loads
			// only the earliest one in this chain. A type matching none leaves `ds` empty.
			if (s_konfigtype.IndexOf("OBJEKTLEDETEKSTER") > -1)
				GetOneTable("objektledetekster", objconf.sel_objektledetekster);
			else if (s_konfigtype.IndexOf("LISTLEDETEKSTER") > -1)
				GetOneTable("listledetekster", objconf.sel_listledetekster);
			else if (s_konfigtype.IndexOf("PROGRAMTEKSTER") > -1)
				GetOneTable("programtekster", objconf.sel_programtekster);
			else if (s_konfigtype.IndexOf("OBJEKTKONFIG") > -1)
				GetOneTable("objektkonfig", objconf.sel_objektkonfig);
			else if (s_konfigtype.IndexOf("JTPARAMETERS") > -1)
				GetOneTable("jtparameters", objconf.sel_jtparameters);
			else if (s_konfigtype.IndexOf("T200OBJ_HIER") > -1)
				GetOneTable("t200obj_hier", objconf.sel_t200obj_hier + " order by kategori, nivaa");
			else if (s_konfigtype.IndexOf("DBUPDATELOG") > -1)
				GetOneTable("dbupdatelog", objconf.sel_dbupdatelog + " order by dato_oppdatert desc");
			else if (s_konfigtype.IndexOf("JT_USERS") > -1)
				GetOneTable("jt_users", "select bruker, os_bruker, maskin from jt_users order by bruker");
		}

		/// <summary>
		/// Uses exact equality, so only the plain "OBJEKTLEDETEKSTER" and "LISTLEDETEKSTER" types
		/// get these defaults. Any other type keeps the grid's own layout.
		/// </summary>
		private void SetSortingAndGrouping(string s_konfigtype)
		{
			if (s_konfigtype == "OBJEKTLEDETEKSTER")
			{
				// The changes are wrapped in `BeginDataUpdate`/`EndDataUpdate` so the view redraws
				// once, not after each sort or group change.
				gridC_master.MainView.BeginDataUpdate();
				((GridView)gridC_master.MainView).ClearSorting();
				int i = 0;
				foreach (GridColumn gcol in ((GridView)gridC_master.MainView).Columns)
				{
					// Sorts by the first four columns in the view's column order. The list-text
					// branch below sorts by the first three.
					if (i < 4)
						gcol.SortIndex = i;
					++i;
				}
				((GridView)gridC_master.MainView).ClearGrouping();
				foreach (GridColumn gcol in ((GridView)gridC_master.MainView).Columns)
				{
					// Groups by category, then variant, matching the columns by lowercase column
					// name.
					if (gcol.Name.ToLower() == "colkategori")
						gcol.GroupIndex = 0;
					if (gcol.Name.ToLower() == "colvariant")
						gcol.GroupIndex = 1;
				}
				gridC_master.MainView.EndDataUpdate();
			}
			else if (s_konfigtype == "LISTLEDETEKSTER")
			{
				gridC_master.MainView.BeginDataUpdate();
				((GridView)gridC_master.MainView).ClearSorting();
				int i = 0;
				foreach (GridColumn gcol in ((GridView)gridC_master.MainView).Columns)
				{
					if (i < 3)
						gcol.SortIndex = i;
					++i;
				}
				((GridView)gridC_master.MainView).ClearGrouping();
				foreach (GridColumn gcol in ((GridView)gridC_master.MainView).Columns)
				{
					if (gcol.Name.ToLower() == "collisttype")
						gcol.GroupIndex = 0;
					if (gcol.Name.ToLower() == "collistnavn")
						gcol.GroupIndex = 1;
				}
				gridC_master.MainView.EndDataUpdate();
			}
		}

		/// <summary>
		/// An empty `s_konf` leaves the form without a connection, data or grid, so every other
		/// member would find its fields null.
		/// </summary>
		public cJTSetupForm(cDBConn conn, string s_konf)
		{
			this.s_konfigtype = s_konf;
			if (this.s_konfigtype.Length > 0)
			{
				this.formactiveconn = conn;
				this.FormCategory = this.s_konfigtype;
				this.objconf = new cObjectConfig();
				this.ds = new DataSet();
				// Must run before the grid is created, because the grid receives `ds` by reference
				// and builds its columns from the loaded table.
				this.GetDataSet();
				this.grp = new GroupControl();
				this.grp.Dock = DockStyle.Fill;
				var usercontrol = new XtraUserControl();
				this.gridC_master = new cJTDetailGridControl(formactiveconn, ref this.ds, null, "KONFIG", "", s_konfigtype,
				                                             false, 815, false, ref usercontrol);
				((GridView)this.gridC_master.MainView).OptionsView.ColumnAutoWidth = false;
				// Called after the grid exists, since it works on the grid's columns.
				this.SetSortingAndGrouping(s_konfigtype);
				usercontrol.Dock = DockStyle.Fill;
				this.gridC_master.jttoolbarclicked += new EventHandler(this.gridC_master_jttoolbarclicked);
				this.grp.Controls.Add(usercontrol);
				this.Controls.Add(this.grp);
			}
		}

		/////////////////////////////////////////////////////////////////////////
		//Funksjon:   CopyListDef
		//
		/////////////////////////////////////////////////////////////////////////
		private void CopyListDef()
		{
			// The copy source is the focused grid row, mapped to its index in the DataSet table.
			int rowindex = this.gridC_master.FocusedRowDSIndex;
			DataRow dr = (DataRow) this.ds.Tables[0].Rows[rowindex];
			string s_newlisttype = null;
			string s_newlistnavn = null;
			bool ok = true;
			//Hent nytt listetype
			cJTInputBox inp = new cJTInputBox("Angi ny listetype", dr["listtype"].ToString());
			// The same input box is reused for both prompts, and the second prompt is shown even
			// when the first was cancelled. Either cancel sets `ok` to false, so nothing is
			// copied.
			inp.ShowDialog();
			if (inp.DialogResult == DialogResult.OK)
				s_newlisttype = inp.InputValue;
			else
				ok = false;
			//Hent nytt listenavn
			inp.TextLabel = "Angi nytt listenavn";
			inp.InputValue = dr["listnavn"].ToString();
			inp.ShowDialog();
			if (inp.DialogResult == DialogResult.OK)
				s_newlistnavn = inp.InputValue;
			else
				ok = false;
			//Hvis alt ok, kopier verdiene
			if (ok)
			{
				//Verdiene kan være like, men ikke begge
				if (s_newlisttype != dr["listtype"].ToString() || s_newlistnavn != dr["listnavn"].ToString())
				{
					// An empty list type or list name gets the same message as an unchanged key.
					if (s_newlisttype.Length > 0 && s_newlistnavn.Length > 0)
					{
						DataSet dskopi = new DataSet();
						DataTable dtcopyfrom = HelpClasses.CreateDataTable("listledetekster");
						DataTable dtcopyto = HelpClasses.CreateDataTable("listledetekster");
						dskopi.Tables.Add(dtcopyto);
						// Reads the full source definition from the database, not from the grid,
						// doubling single quotes in the key values. Example: type "A" and name "X"
						// renamed to name "Y" copies every A/X row as A/Y.
						cActiveConn.ActiveConn.GetDataTable(ref dtcopyfrom,
						                                    "select * from listledetekster where listtype = '" +
						                                    dr["listtype"].ToString().Replace("'", "''") + "' and listnavn = '" +
						                                    dr["listnavn"].ToString().Replace("'", "''") + "'");
						foreach (DataRow df in dtcopyfrom.Rows)
						{
							DataRow dt = dtcopyto.NewRow();
							// Copies only the columns of the freshly created target table, then
							// overwrites the two key columns.
							foreach (DataColumn dc in dtcopyto.Columns)
								dt[dc.ColumnName] = df[dc.ColumnName];
							dt["listtype"] = s_newlisttype;
							dt["listnavn"] = s_newlistnavn;
							dtcopyto.Rows.Add(dt);
						}
						// Writes the copies straight to the database, independent of `ds` and the
						// Save button.
						HelpClasses.InsertIntoTable(dskopi, "listledetekster");
					}
					else
						cUserMessage.ShowMessage("Du må endre noen av verdiene for å opprette en ny definisjon");
				}
				else
					cUserMessage.ShowMessage("Du må endre noen av verdiene for å opprette en ny definisjon");
			}
		}

		/////////////////////////////////////////////////////////////////////////
		//Funksjon:   CopyFormDef
		//	Lager en ny def ut fra den som er valgt
		/////////////////////////////////////////////////////////////////////////
		private void CopyFormDef()
		{
			int rowindex = this.gridC_master.FocusedRowDSIndex;
			DataRow dr = (DataRow) this.ds.Tables[0].Rows[rowindex];
			string s_newkategori = null;
			string s_newvariant = null;
			string s_newskjermopplosning = null;
			string s_newbrukerid = null;
			bool ok = true;
			//Hent ny kategori
			cJTInputBox inp = new cJTInputBox("Angi ny kategori", dr["kategori"].ToString());
			inp.ShowDialog();
			if (inp.DialogResult == DialogResult.OK)
				s_newkategori = inp.InputValue;
			else
				ok = false;
			//Hent ny variant
			inp.TextLabel = "Angi ny variant";
			inp.InputValue = dr["variant"].ToString();
			inp.ShowDialog();
			if (inp.DialogResult == DialogResult.OK)
				s_newvariant = inp.InputValue;
			else
				ok = false;
			//Hent ny skjermoppløsning
			inp.TextLabel = "Angi ny skjermoppløsning";
			inp.InputValue = dr["skjermopplosning"].ToString();
			inp.ShowDialog();
			if (inp.DialogResult == DialogResult.OK)
				s_newskjermopplosning = inp.InputValue;
			else
				ok = false;
			//Hent ny brukerid
			inp.TextLabel = "Angi ny brukerid";
			inp.InputValue = dr["brukerid"].ToString();
			inp.ShowDialog();
			if (inp.DialogResult == DialogResult.OK)
				s_newbrukerid = inp.InputValue;
			else
				ok = false;
			//Hvis alt ok, kopier postene
			if (ok)
			{
				//Verdiene kan være like, men ikke begge
				if (s_newkategori != dr["kategori"].ToString() || s_newvariant != dr["variant"].ToString() ||
				    s_newskjermopplosning != dr["skjermopplosning"].ToString() || s_newbrukerid != dr["brukerid"].ToString())
				{
					// Collects every in-memory row sharing the focused row's four key values, so
					// the whole definition is cloned, not just one row.
					DataRow[] drarr = ds.Tables[0].Select("kategori='" + dr["kategori"].ToString() + "' and variant='" +
					                                      dr["variant"].ToString() + "' and skjermopplosning='" +
					                                      dr["skjermopplosning"].ToString() + "' and brukerid='" +
					                                      dr["brukerid"].ToString() + "'");
					for (int i = 0; i < drarr.Length; ++i)
					{
						// Each new row is added to `ds.Tables[0]` only. Nothing is written to the
						// database here.
						DataRow newdr = ds.Tables[0].NewRow();
						DataRow dr1 = drarr[i];
						foreach (DataColumn dc in ds.Tables[0].Columns)
						{
							newdr[dc.ColumnName] = dr1[dc.ColumnName];
						}
						newdr["kategori"] = s_newkategori;
						newdr["variant"] = s_newvariant;
						newdr["skjermopplosning"] = s_newskjermopplosning;
						newdr["brukerid"] = s_newbrukerid;
						ds.Tables[0].Rows.Add(newdr);
					}
				}
				else
					cUserMessage.ShowMessage("Du må endre noen av verdiene for å opprette en ny definisjon");
			}
		}

		/// <summary>
		/// Dispatches on the exact configuration type. Types other than the two prompt-text types
		/// do nothing.
		/// </summary>
		private void CopySetupData()
		{
			if (this.s_konfigtype == "OBJEKTLEDETEKSTER")
				this.CopyFormDef();
			else if (this.s_konfigtype == "LISTLEDETEKSTER")
				this.CopyListDef();
		}

		/// <summary>
		/// Toolbar events from the grid arrive as `cJTEventArgs`, and `EventType` selects the
		/// action.
		/// </summary>
		private void gridC_master_jttoolbarclicked(object sender, EventArgs e)
		{
			cJTEventArgs ev = (cJTEventArgs) e;
			if (ev.EventType == "CopyDef")
			{
				var kopierliste = new KopierListe();
				kopierliste.ShowDialog();
			}
			else if (ev.EventType == "Save")
			{
				// Closing the editor and updating the current row push a pending cell edit into
				// its DataRow. Without this, the row would not yet be Modified and would miss the
				// "J" flag and the save.
				this.gridC_master.MainView.CloseEditor();
				this.gridC_master.MainView.UpdateCurrentRow();
				this.SaveSetupData();
			}
		}
	}
}
