/*
 * Shows a dialog where the user searches for vacant flats and rooms in a date range, with optional
 * property, building and floor filters, and moves rows between a results grid and a chosen grid.
 * The constructor builds the layout, lets cDetPanel generate the search editors from configuration
 * rows, and then SetSearchFields finds those editors by Name. btSearch_Click checks the dates and
 * builds filters through BuildWhere, fills one results table from a flat query and a room query,
 * and then drops rows that match CurrentRentals. The select and deselect buttons copy rows between
 * the two data sets. OK stamps the chosen lookup value on the chosen rows, while Cancel leaves
 * ChosenRentals null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

using NordeNia;
using JTDBConn;
using JTUserMessage;

using JTImageRes;

namespace SeldaNex
{
	/// <summary>
	/// Summary description for VacantRentalsUI.
	/// </summary>
	public class VacantRentalsUI : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Backs the right-hand grid through its single leasepro table. The cancel handler sets it
		/// to null, so after Cancel the ChosenRentals getter returns null.
		/// </summary>
		private System.Data.DataSet _chosenRentals = null;
		public System.Data.DataSet ChosenRentals
		{
			get
			{
				return _chosenRentals;
			}
		}
		/// <summary>
		/// Must be set before a search, because btSearch_Click loops over its Rows. It must also
		/// have string columns probld_code, probldflat_code, probldrom_code and probldfloor_code,
		/// which are compared with the result rows.
		/// </summary>
		public System.Data.DataTable CurrentRentals { get; set; }

		private DevExpress.XtraEditors.GroupControl _grpSearch;
		/// <summary>
		/// Backs the left-hand grid through its single LEAF_FREE table, which both search queries
		/// fill.
		/// </summary>
		private System.Data.DataSet _searchResults = null;
		private cJTDetailGridControl _gridVacantRentals = null;
		private cJTDetailGridControl _gridChosenRentals = null;
		/// <summary>
		/// These editors are assigned only by SetSearchFields. BuildWhere uses the Name of the
		/// three lookups as SQL column names.
		/// </summary>
		private cJTDateEdit _searchFrom = null;
		private cJTDateEdit _searchTo = null;
		private cJTLookUpEdit _proCode = null;
		private cJTLookUpEdit _proBldCode = null;
		private cJTLookUpEdit _proBldFloorCode = null;
		private List<cJTDateEdit> _dateFieldsList = null;
		private List<cJTLookUpEdit> _proFieldsList = null;
		/// <summary>
		/// Its value is written into LEAADD_ID on every chosen row when OK is pressed.
		/// </summary>
		private cJTLookUpEdit _leaAddLookUpEdit = null;
		private System.ComponentModel.IContainer components = null;

		public VacantRentalsUI()
		{
			// The form is 1600 by 800. The split container below reuses width for its size and for
			// its splitter position at 800.
			int width = 800 * 2;
			int heigth = 800;

			// Both data sets must exist before the grids are built, because the grid constructors
			// take them by ref.
			_searchResults = CreateDataSet("LEAF_FREE");
			_chosenRentals = CreateDataSet("LEASEPRO");

			InitializeComponent();

			//
			// Form
			//
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Size = new Size(width, heigth);
			this.ClientSize = new Size(width, heigth);
			this.ShowIcon = false;
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Text = cJTApplicationText.GetUserMessage("VACANTRENTALOBJECTS");

			//
			// Panel over grpSearch och grids
			//
			int buttonXPos = this.Size.Width / 2;
			// OK sits 10 px left of buttonXPos and Cancel 10 px right of it, so the pair centres
			// on the form's horizontal midpoint.
			cJTPanelControl panelButtons = new cJTPanelControl();
			panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			panelButtons.Dock = DockStyle.Bottom;
			panelButtons.Height = 45;

			DevExpress.XtraEditors.SimpleButton btnok = new DevExpress.XtraEditors.SimpleButton();
			btnok.Size = new Size(60, 25);
			btnok.Location = new Point(buttonXPos - 10 - btnok.Size.Width, 10);
			btnok.Text = cJTApplicationText.GetUserMessage("OK");
			btnok.Image = cJTImageRes.GetJTImage("NewSmall");
			btnok.ImageLocation = ImageLocation.MiddleLeft;
			btnok.Click += new System.EventHandler(this.btnok_Click);
			panelButtons.Controls.Add(btnok);

			DevExpress.XtraEditors.SimpleButton btncancel = new DevExpress.XtraEditors.SimpleButton();
			btncancel.Size = new Size(60, 25);
			btncancel.Location = new Point(buttonXPos + 10, 10);
			btncancel.Text = cJTApplicationText.GetUserMessage("CANCEL");
			btncancel.Image = cJTImageRes.GetJTImage("DeleteSmall");
			btncancel.ImageLocation = ImageLocation.MiddleLeft;
			btncancel.Click += new System.EventHandler(this.btncancel_Click);
			panelButtons.Controls.Add(btncancel);

			this.Controls.Add(panelButtons);

			//
			// Ladda till och ta bort rum buttons
			//
			DevExpress.XtraEditors.SimpleButton btnSelect = InsertButton(panelButtons, 60, 25, (buttonXPos / 2) - 30, 10, "", new System.EventHandler(this.btnSelect_Click));
			// The select button starts at buttonXPos/2 - 30. With buttonXPos at 800 it spans
			// 370–430, which centres the 60 px button under the middle of the left grid.
			btnSelect.Image = cJTImageRes.GetJTImage("Next");
			btnSelect.ImageLocation = ImageLocation.MiddleCenter;

			// The deselect button starts at buttonXPos + buttonXPos/2 - 30. With buttonXPos at 800
			// that is 1170, which centres it at 1200 under the right grid.
			DevExpress.XtraEditors.SimpleButton btnDeselect = InsertButton(panelButtons, 60, 25, buttonXPos + (buttonXPos / 2) - 30, 10, "", new System.EventHandler(this.btnDeselect_Click));
			btnDeselect.Image = cJTImageRes.GetJTImage("Previous");
			btnDeselect.ImageLocation = ImageLocation.MiddleCenter;

			//
			// Defined searchfields
			//
			_grpSearch = new DevExpress.XtraEditors.GroupControl();
			_grpSearch.Dock = DockStyle.Top;
			// The 130 px height is also used to place the split container just below this group.
			_grpSearch.Height = 130;
			this.Controls.Add(_grpSearch);

			cJTPanelControl pnlSearch = new cJTPanelControl();
			// Holds the search and clear buttons at a fixed position inside the search group.
			pnlSearch.Location = new Point(520, 25);
			pnlSearch.Height = 45;
			pnlSearch.Width = 250;
			_grpSearch.Controls.Add(pnlSearch);

			DevExpress.XtraEditors.SimpleButton btSearch = new DevExpress.XtraEditors.SimpleButton();
			btSearch.Size = new Size(100, 30);
			btSearch.Location = new Point(0, 0);
			btSearch.Text = cJTApplicationText.GetUserMessage("SearchButton");
			btSearch.Click += new EventHandler(btSearch_Click);
			btSearch.Image = cJTImageRes.GetJTImage("SearchSmall");
			btSearch.ImageLocation = ImageLocation.MiddleLeft;
			pnlSearch.Controls.Add(btSearch);

			// InsertButton looks up "ClearFields" as a message key and shows the raw key when no
			// text is found.
			DevExpress.XtraEditors.SimpleButton btClear = InsertButton(pnlSearch, 100, 30, 110, 0, "ClearFields", new EventHandler(btClear_Click));
			btClear.Image = cJTImageRes.GetJTImage("DeleteSmall");

			//
			// Defined objectfields
			//
			GroupControl grpAddGroup = new GroupControl();
			// Starts at the horizontal midpoint, 70 px down inside the search group.
			grpAddGroup.Location = new Point(buttonXPos, 70);
			grpAddGroup.Height = 55;
			grpAddGroup.Width = 300;
			grpAddGroup.Text = cJTApplicationText.GetUserMessage("LabelLEAADDGRP");
			this._grpSearch.Controls.Add(grpAddGroup); ;

			cJTLabel label = new cJTLabel();
			label.Location = new Point(10, 30);
			label.Width = 150;
			label.Text = cJTApplicationText.GetUserMessage("LabelLEAADD") + ":";
			grpAddGroup.Controls.Add(label);

			// The list is filled from leaaddtype and ordered by id. Each entry shows its
			// description followed by the id in parentheses.
			_leaAddLookUpEdit = new cJTLookUpEdit(cActiveConn.ActiveConn, "select leaadd_id, description || ' (' || " + cDBFunctions.to_char("leaadd_id") + " ||')' from leaaddtype order by 1");
			_leaAddLookUpEdit.Location = new Point(160, 30);
			_leaAddLookUpEdit.Width = 130;
			DataTable leaAddTable = (DataTable)_leaAddLookUpEdit.Properties.DataSource;
			// Preselects the first entry so OK has a value to stamp. If the table has no rows,
			// EditValue stays null and OK leaves LEAADD_ID alone. The cast requires the DataSource
			// to be a DataTable.
			_leaAddLookUpEdit.EditValue = leaAddTable.Rows.Count > 0 ? leaAddTable.Rows[0][_leaAddLookUpEdit.Properties.ValueMember] : null;
			_leaAddLookUpEdit.Name = label.Text;
			grpAddGroup.Controls.Add(_leaAddLookUpEdit);

			//
			// Search panel
			//
			cDetPanel detPanel = new cDetPanel(JTDBConn.cActiveConn.ActiveConn);
			DataSet ds = new DataSet();
			GetDataSet(ref ds, "objektledetekster", "select * from objektledetekster where vis = 'J' and kategori = '" + "LEAF_FREE" + "' and upper(tabpage) = '" + "SEACH_PARAM" + "' order by sortering");
			detPanel.AddFieldsForGroup(this._grpSearch, ref ds);
			
			// Must run after AddFieldsForGroup has created the editors. The next line dereferences
			// _searchTo, so a missing SEACH_TO_DATE editor throws here.
			SetSearchFields();
			// Blanks the end date, and BuildWhere reads its Text to choose the open-ended vacancy
			// test.
			_searchTo.DateTime = new DateTime();
			_searchTo.EditValue = "";

			DevExpress.XtraEditors.XtraUserControl uc = new DevExpress.XtraEditors.XtraUserControl();
			// Binds the left grid by ref to _searchResults, uses the LEAF_FREE layout, and places
			// the grid inside uc.
			_gridVacantRentals = new cJTDetailGridControl(ref _searchResults, "LEAF_FREE", ref uc, null, false);
			_gridVacantRentals.ShowGridGroupPanel = false;
			_gridVacantRentals.HandleToolbarEvent = false;
			// Each group row shows the obj_type text followed by a count summary. A group of 12
			// flats, for example, ends with "(12)".
			_gridVacantRentals.GroupByColumn("obj_type", DevExpress.XtraGrid.ColumnGroupInterval.DisplayText, DevExpress.Data.ColumnSortOrder.Ascending);
			cJTGridView grdVacantRentals = _gridVacantRentals.MainView as cJTGridView;
			grdVacantRentals.GroupFormat = "[#image]{1} {2}";
			DevExpress.XtraGrid.GridGroupSummaryItem summary = new DevExpress.XtraGrid.GridGroupSummaryItem();
			summary.FieldName = "obj_type";
			summary.SummaryType = DevExpress.Data.SummaryItemType.Count;
			summary.DisplayFormat = "({0})";
			grdVacantRentals.GroupSummary.Add(summary);
			// Multi-select lets one click move several rows. The built-in double-click handler is
			// replaced by one that opens the clicked object.
			_gridVacantRentals.MultiSelect = true;
			_gridVacantRentals.SetReadOnly();
			_gridVacantRentals.RemoveDoubleClickEvent();
			_gridVacantRentals.DoubleClick += new System.EventHandler(this._gridVacantRentals_DoubleClick);

			//
			// Grupptagen med grid med ledigar objekt
			//
			uc.Dock = DockStyle.Fill;

			DevExpress.XtraEditors.GroupControl grpVacant = new DevExpress.XtraEditors.GroupControl();
			grpVacant.Dock = DockStyle.Fill;
			grpVacant.Text = cJTApplicationText.GetUserMessage("VACANTRENTALOBJECTS");
			grpVacant.Controls.Add(uc);

			DevExpress.XtraEditors.XtraUserControl uc2 = new DevExpress.XtraEditors.XtraUserControl();
			// The right grid is bound to _chosenRentals and uses the LEASEPRO_VACANT layout; it is
			// otherwise set up like the left grid.
			_gridChosenRentals = new cJTDetailGridControl(ref _chosenRentals, "LEASEPRO_VACANT", ref uc2, null, false);
			_gridChosenRentals.ShowGridGroupPanel = false;
			_gridChosenRentals.HandleToolbarEvent = false;
			_gridChosenRentals.MultiSelect = true;
			_gridChosenRentals.SetReadOnly();
			_gridChosenRentals.RemoveDoubleClickEvent();
			_gridChosenRentals.DoubleClick += new System.EventHandler(this._gridChosenRentals_DoubleClick);
			uc2.Dock = DockStyle.Fill;

			DevExpress.XtraEditors.GroupControl grpChosen = new DevExpress.XtraEditors.GroupControl();
			grpChosen.Dock = DockStyle.Fill;
			grpChosen.Text = cJTApplicationText.GetUserMessage("CHOSENRENTALOBJECTS");
			grpChosen.Controls.Add(uc2);

			// The container is not docked. It has a fixed size of 1600 by 420, starts 5 px below
			// the search group, and has the vacant grid on the left and the chosen grid on the
			// right.
			cJTSplitContainerControl splitCont = new cJTSplitContainerControl();
			splitCont.Location = new Point(0, this._grpSearch.Height + 5);
			splitCont.Size = new Size(width, 420);
			splitCont.SplitterPosition = width / 2;

			splitCont.Panel1.Controls.Add(grpVacant);
			splitCont.Panel2.Controls.Add(grpChosen);

			this.Controls.Add(splitCont);
		}

		/// <summary>
		/// Compares obj_type with the translated PROBLDFLAT text, which btSearch_Click writes into
		/// flat rows; any other value is treated as a room. It then raises a "Get" event with a
		/// node code joined by "-&gt;". For example, building "B1" and flat "0101" give
		/// "B1-&gt;0101".
		/// </summary>
		private void ShowObject(DataRow dr)
		{
			if (dr["obj_type"].ToString() == cJTApplicationText.GetUserMessage("PROBLDFLAT"))
			{
				WELDEBEX.cNodeType nodeType = new WELDEBEX.cNodeType();
				nodeType.ObjectCategory = "PROBLDFLAT";
				nodeType.NodeCode = dr["probld_code"] + "->" + dr["probldflat_code"].ToString();

				cJTEvent evt = new cJTEvent();
				ArrayList cArr = new ArrayList();
				cArr.Add(nodeType);

				evt.PerformEvent("Get", cArr);
			}
			else
			{
				WELDEBEX.cNodeType nodeType = new WELDEBEX.cNodeType();
				nodeType.ObjectCategory = "PROBLDROM";
				nodeType.NodeCode = dr["probld_code"] + "->" + dr["probldrom_code"].ToString();

				cJTEvent evt = new cJTEvent();

				ArrayList cArr = new ArrayList();
				cArr.Add(nodeType);

				evt.PerformEvent("Get", cArr);
			}
		}

		private void _gridChosenRentals_DoubleClick(object sender, System.EventArgs e)
		{
			// Opens the first selected row of the chosen grid.
			DataRow dr = this._gridChosenRentals.FirstSelectedRowNode.NodeRow;
			this.ShowObject(dr);
		}

		private void _gridVacantRentals_DoubleClick(object sender, System.EventArgs e)
		{
			// Opens the first selected row of the vacant grid.
			DataRow dr = this._gridVacantRentals.FirstSelectedRowNode.NodeRow;
			this.ShowObject(dr);
		}

		/// <summary>
		/// Walks only the direct children of the search group and matches exact types, so
		/// subclasses of the editors are not picked up. The two lists are created on the first call
		/// only, and each call appends to them. The PRO_CODE and PROBLD_CODE lookups get change
		/// handlers, so choosing a property refills the buildings and choosing a building refills
		/// the floors.
		/// </summary>
		private void SetSearchFields()
		{
			if (_dateFieldsList == null)
				_dateFieldsList = new List<cJTDateEdit>();

			if (_proFieldsList == null)
				_proFieldsList = new List<cJTLookUpEdit>();

			foreach (Control c in this._grpSearch.Controls)
			{
				if (c.GetType() == typeof(cJTDateEdit))
				{
					switch (c.Name)
					{
						case "SEACH_FROM_DATE":
							_searchFrom = (cJTDateEdit)c;
							_dateFieldsList.Add(_searchFrom);
							break;
						case "SEACH_TO_DATE":
							_searchTo = (cJTDateEdit)c;
							_dateFieldsList.Add(_searchTo);
							break;
					}
				}
				else if (c.GetType() == typeof(cJTLookUpEdit))
				{
					switch (c.Name)
					{
						case "PRO_CODE":
							_proCode = (cJTLookUpEdit)c;
							this._proCode.EditValueChanged += new System.EventHandler(this._proCode_EditValueChanged);
							break;
						case "PROBLD_CODE":
							_proBldCode = (cJTLookUpEdit)c;
							this._proBldCode.EditValueChanged += new System.EventHandler(this._proBldCode_EditValueChanged);
							_proFieldsList.Add(_proBldCode);
							break;
						case "PROBLDFLOOR_CODE":
							_proBldFloorCode = (cJTLookUpEdit)c;
							_proFieldsList.Add(_proBldFloorCode);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Adds a sized and positioned button to parentControl and wires its click handler. The
		/// text is looked up as a message key, and the raw text is used when the lookup returns
		/// null or empty.
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton InsertButton(Control parentControl, int buttonWidth, int buttonHeight, int xPos, int yPos, string text, EventHandler eventHandler)
		{
			DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
			button.Size = new Size(buttonWidth, buttonHeight);
			button.Location = new Point(xPos, yPos);

			string buttonText = cJTApplicationText.GetUserMessage(text);
			if (buttonText != "" && buttonText != null)
				button.Text = cJTApplicationText.GetUserMessage(text);
			else
				button.Text = text;

			button.Click += eventHandler;
			parentControl.Controls.Add(button);

			return button;
		}

		/// <summary>
		/// LEAF_FREE gets columns that match the aliases of both search queries. LEASEPRO starts
		/// from the helper's leasepro table and adds the display columns it shares with LEAF_FREE.
		/// ImportRow copies values by column name, so only columns present in both tables travel
		/// between the grids. LEAADD_ID, which OK writes, is not added here, so it must come from
		/// the helper's table. Any other name yields a data set with no tables.
		/// </summary>
		private DataSet CreateDataSet(string tableName)
		{
			DataSet ds = new DataSet();

			switch (tableName)
			{
				case "LEAF_FREE":

					ds.Tables.Add(tableName);
					ds.Tables[tableName].Columns.Add(new DataColumn("obj_type", System.Type.GetType("System.String")));
					ds.Tables[tableName].Columns.Add(new DataColumn("vacant_from", System.Type.GetType("System.DateTime")));
					ds.Tables[tableName].Columns.Add(new DataColumn("rent_object", System.Type.GetType("System.String")));
					ds.Tables[tableName].Columns.Add(new DataColumn("rent_object_name", System.Type.GetType("System.String")));
					ds.Tables[tableName].Columns.Add(new DataColumn("pro_code", System.Type.GetType("System.String")));
					ds.Tables[tableName].Columns.Add(new DataColumn("probld_code", System.Type.GetType("System.String")));
					ds.Tables[tableName].Columns.Add(new DataColumn("probldrom_code", System.Type.GetType("System.String")));
					ds.Tables[tableName].Columns.Add(new DataColumn("probldfloor_code", System.Type.GetType("System.String")));
					ds.Tables[tableName].Columns.Add(new DataColumn("probldflat_code", System.Type.GetType("System.String")));
					ds.Tables[tableName].Columns.Add(new DataColumn("proflat_type", System.Type.GetType("System.String")));
					ds.Tables[tableName].Columns.Add(new DataColumn("area", System.Type.GetType("System.Double")));
					ds.Tables[tableName].Columns.Add(new DataColumn("proground_code", System.Type.GetType("System.String")));
					ds.Tables[tableName].Columns.Add(new DataColumn("rent_address_1", System.Type.GetType("System.String")));
					ds.Tables[tableName].Columns.Add(new DataColumn("rent_address_2", System.Type.GetType("System.String")));
					ds.Tables[tableName].Columns.Add(new DataColumn("proov_code", System.Type.GetType("System.String")));
					ds.Tables[tableName].Columns.Add(new DataColumn("prozip_code", System.Type.GetType("System.String")));
					ds.Tables[tableName].Columns.Add(new DataColumn("zip_township", System.Type.GetType("System.String")));
					ds.Tables[tableName].Columns.Add(new DataColumn("ecocost_code", System.Type.GetType("System.String")));
					break;
				case "LEASEPRO":
					ds.Tables.Add(HelpClasses.CreateDataTable("leasepro"));
					ds.Tables["leasepro"].Columns.Add(new DataColumn("rent_object", System.Type.GetType("System.String")));
					ds.Tables["leasepro"].Columns.Add(new DataColumn("rent_object_name", System.Type.GetType("System.String")));
					ds.Tables["leasepro"].Columns.Add(new DataColumn("rent_address_1", System.Type.GetType("System.String")));
					ds.Tables["leasepro"].Columns.Add(new DataColumn("rent_address_2", System.Type.GetType("System.String")));
					ds.Tables["leasepro"].Columns.Add(new DataColumn("prozip_code", System.Type.GetType("System.String")));
					ds.Tables["leasepro"].Columns.Add(new DataColumn("zip_township", System.Type.GetType("System.String")));
					ds.Tables["leasepro"].Columns.Add(new DataColumn("obj_type", System.Type.GetType("System.String")));
					break;
			}

			return ds;
		}

		/// <summary>
		/// Fills the named table through the active connection. A status other than "OK" becomes a
		/// cDBException, which is shown to the user and then swallowed, so the caller carries on
		/// with whatever ds holds. Any other exception is rethrown.
		/// </summary>
		private void GetDataSet(ref DataSet ds, string tableName, string sql)
		{
			string stat = "OK";
			try
			{
				stat = cActiveConn.ActiveConn.GetDataSet(ref ds, tableName, sql);

				if (stat != "OK")
					throw new cDBException(stat);
			}
			catch (cDBException dbException)
			{
				cUserMessage.ShowMessage(dbException.JTMessage);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal; for example a'b
		/// becomes a''b. Null becomes an empty string.
		/// </summary>
		private static string SqlValue(object value)
		{
			return value == null ? "" : value.ToString().Replace("'", "''");
		}

		/// <summary>
		/// Returns null after showing ERRORDATE when the from-date is empty, or when a to-date is
		/// given and lies before the from-date. Otherwise the vacancy test comes first. Without a
		/// to-date, a row passes if its occupancy ends before the from-date. With a to-date T, an
		/// occupancy A–B passes if B is before the from-date or A is after T. In both cases rows
		/// with no occupancy dates pass too. Each lookup filter with a value is then added with "
		/// and ".
		/// </summary>
		private string BuildWhere(string tableName)
		{
			StringBuilder whereString = new StringBuilder();

			if (_searchFrom.Text == "" || (_searchFrom.DateTime > _searchTo.DateTime && _searchTo.Text != ""))
			{
				cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("ERRORDATE"));
				return null;
			}

			//
			// Ledig yta av objektet under sökperioden, chosenrentals
			//
			if (_searchTo.Text == "")
			{
				whereString.Append("(" + tableName + ".occupied_to_date < " +
									cDBFunctions.to_date("'" + _searchFrom.DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'", "'YYYY-MM-DD HH24:MI:SS'") +
									" or (" + tableName + ".occupied_from_date is null and " + tableName + ".occupied_to_date is null))");
			}
			else
			{
				whereString.Append("((" + tableName + ".occupied_to_date < " + cDBFunctions.to_date("'" + _searchFrom.DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'", "'YYYY-MM-DD HH24:MI:SS'") +
									  " or " + tableName + ".occupied_from_date > " + cDBFunctions.to_date("'" + _searchTo.DateTime.ToString("yyyy-MM-dd HH:mm:ss") + "'", "'YYYY-MM-DD HH24:MI:SS'") + ")" +
									 " or (" + tableName + ".occupied_from_date is null and " + tableName + ".occupied_to_date is null))");
			}

			// The property filter always targets probld, which both search queries join.
			if (this._proCode.EditValue != "" && _proCode.EditValue != null)
			{
				whereString.Append(" and ");
				whereString.Append("probld." + _proCode.Name + " = '" + SqlValue(_proCode.EditValue) + "'");
			}
			if (this._proBldCode.EditValue != "" && _proBldCode.EditValue != null)
			{
				whereString.Append(" and ");
				whereString.Append(tableName + "." + _proBldCode.Name + " = '" + SqlValue(_proBldCode.EditValue) + "'");
			}
			// Only the room query filters by floor; the flat query selects no floor column.
			if (this._proBldFloorCode.EditValue != "" && _proBldFloorCode.EditValue != null && tableName.ToUpper() == "PROBLDROM")
			{
				whereString.Append(" and ");
				whereString.Append(tableName + "." + _proBldFloorCode.Name + " = '" + SqlValue(_proBldFloorCode.EditValue) + "'");
			}

			if (whereString.Length > 0)
				return whereString.ToString();
			else
				return null;
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			this.SelectObjects();
		}

		/// <summary>
		/// Sorts the selected row indexes ascending and imports those rows into the chosen table in
		/// grid order. It then reverses the array and removes the rows from the highest index down,
		/// so each removal leaves the positions still to be removed unchanged. For example, a
		/// selection of 2 and 5 is imported as 2, 5 and removed as 5, 2. An empty selection changes
		/// nothing.
		/// </summary>
		private void SelectObjects()
		{
			int[] index = _gridVacantRentals.SelectRowsIndexes;
			Array.Sort(index);

			for (int i = 0; i < index.Length; i++)
			{
				this._chosenRentals.Tables[0].ImportRow(((DataRowView)_gridVacantRentals.MainView.GetRow(index[i])).Row);
			}

			Array.Reverse(index);
			for (int j = 0; j < index.Length; j++)
			{
				this._searchResults.Tables[0].Rows.Remove(((DataRowView)_gridVacantRentals.MainView.GetRow(index[j])).Row);
			}

			// Om man inte sätter focusedrowHandle korrekt gör den att aktuell rad flyttas till botten, samt att lediga rum med mer än ett ledigt datum ramlar ur
			if (index.Length > 0)
				((DevExpress.XtraGrid.Views.Base.ColumnView)_gridVacantRentals.MainView).FocusedRowHandle = index[0];
		}

		/// <summary>
		/// Mirrors SelectObjects in the other direction: rows are imported into LEAF_FREE in
		/// ascending order and removed from the chosen table in descending order.
		/// </summary>
		private void btnDeselect_Click(object sender, System.EventArgs e)
		{
			int[] index = _gridChosenRentals.SelectRowsIndexes;
			Array.Sort(index);

			for (int i = 0; i < index.Length; i++)
			{
				this._searchResults.Tables[0].ImportRow(((DataRowView)_gridChosenRentals.MainView.GetRow(index[i])).Row);
			}

			Array.Reverse(index);
			for (int j = 0; j < index.Length; j++)
			{
				this._chosenRentals.Tables[0].Rows.Remove(((DataRowView)_gridChosenRentals.MainView.GetRow(index[j])).Row);
			}

			// Om man inte sätter focusedrowHandle korrekt gör den att aktuell rad flyttas till botten, samt att lediga rum med mer än ett ledigt datum ramlar ur
			if (index.Length > 0)
				((DevExpress.XtraGrid.Views.Base.ColumnView)_gridChosenRentals.MainView).FocusedRowHandle = index[0];
		}

		/// <summary>
		/// Resets every date editor that SetSearchFields collected and clears the three lookups.
		/// Clearing the property and building lookups can fire their change handlers, which refill
		/// the dependent lists.
		/// </summary>
		private void btClear_Click(object sender, System.EventArgs e)
		{
			foreach (cJTDateEdit date in _dateFieldsList)
			{
				date.DateTime = new DateTime();
				date.Text = "";
			}
			this._proCode.EditValue = null;
			this._proBldCode.EditValue = null;
			this._proBldFloorCode.EditValue = null;
		}

		private void btSearch_Click(object sender, System.EventArgs e)
		{
			// The first BuildWhere call also validates the dates, so a null result stops the
			// search before the results are cleared.
			string where = BuildWhere("PROBLDFLAT");
			if (where == null)
				return;

			// The table is cleared once, before both queries, and not between them, so flat rows
			// and room rows end up together in LEAF_FREE.
			_searchResults.Tables[0].Clear();

			GetDataSet(ref _searchResults, "LEAF_FREE",
						"select '"+cJTApplicationText.GetUserMessage("PROBLDFLAT")+"' as obj_type"+
							   #region Mappningar
							   ",flat_ident as rent_object"+
							   ",flat_ident as rent_object_name"+
							   ",bra as area"+
							   ",probld.pro_code"+
							   ",probldflat.probld_code"+
							   ",probldflat_code"+
							   ",probldflat.address_1 as rent_address_1"+
							   ",probldflat.address_2 as rent_address_2"+
							   ",case when probldflat.proov_code is not null then (select description from proov where proov_code=probldflat.proov_code) end proov_code" +
							   ",probld.prozip_code" +
							   ",case  when probld.prozip_code is not null then (select zip_township from prozip where prozip_code=probld.prozip_code) end zip_township" +
							   ",case when probldflat.ecocost_code is not null then probldflat.ecocost_code else probld.ecocost_code end ecocost_code"+
							   #endregion
						" from probldflat,probld " +
						"where probldflat.probld_code = probld.probld_code and " + where +
						"order by probldflat_code");

			where = BuildWhere("PROBLDROM");

			// The same inputs already passed validation above, so this call differs only in its
			// table name and the floor filter. The left join to probldflat supplies the flat
			// address and cost code when the room belongs to a flat; otherwise the building's
			// values are used.
			GetDataSet(ref _searchResults, "LEAF_FREE",
						"select '"+cJTApplicationText.GetUserMessage("PROBLDROM")+"' as obj_type" +
							   #region Mappningar
							   ",probld.name || ' - ' || probldrom_code || ' ' || probldrom.description as rent_object" +
							   ",probld.name||' - '||probldrom.probldrom_code || ' ' || probldrom.description ||' '|| probldrom.astclstype_code rent_object_name" +
							   ",probld.pro_code" +
							   ",probldrom.probld_code" +
							   ",probldrom_code" +
							   ",probldrom.nta as area" +
							   ",probldfloor_code" +
							   ",probldrom.probldflat_code" +
							   ",case"+
							   "	when probldrom.probldflat_code is not null then (select address_1 from probldflat where probld_code=probldrom.probld_code and probldflat_code=probldrom.probldflat_code)"+
							   "	when probldrom.probld_code is not null then probld.address_1"+
							   " end rent_address_1"+
							   ",probld.address_2 as rent_address_2" +
							   ",case when probldrom.proov_code is not null then (select description from proov where proov_code=probldrom.proov_code) end proov_code" +
							   ",probld.prozip_code" +
							   ",case  when probld.prozip_code is not null then (select zip_township from prozip where prozip_code=probld.prozip_code) end zip_township" +
							   ",case when probldrom.probldflat_code is not null and probldflat.ecocost_code is not null then probldflat.ecocost_code else probld.ecocost_code end ecocost_code" +
							   #endregion
						" from probldrom " +
						"INNER JOIN probld ON probldrom.probld_code = probld.probld_code " +
						"LEFT JOIN probldflat on probldrom.probldflat_code = probldflat.probldflat_code and probldrom.probld_code = probldflat.probld_code " +
						"where " + where + " order by probldrom_code");

			// Removes result rows that match a current rental on all four codes. Field<string>
			// turns DBNull into null, and null equals null here. For example, a current rental
			// with building B1, flat F1, and no room or floor removes the flat row B1/F1, but not
			// rooms inside that flat, whose room code is set. AcceptChanges commits the deletions
			// so the rows disappear from the grid.
			foreach (DataRow currentRental in CurrentRentals.Rows)
			{
				var searchTable = _searchResults.Tables["LEAF_FREE"].AsEnumerable();
				var toDelete = from row in searchTable
							   where row.Field<string>("probld_code") == currentRental.Field<string>("probld_code") &&
									 row.Field<string>("probldflat_code") == currentRental.Field<string>("probldflat_code") &&
									 row.Field<string>("probldrom_code") == currentRental.Field<string>("probldrom_code") &&
									 row.Field<string>("probldfloor_code") == currentRental.Field<string>("probldfloor_code")
							   select row;
				foreach (DataRow row in toDelete)
				{
					row.Delete();
				}
				_searchResults.AcceptChanges();
			}
		}

		/// <summary>
		/// Clears ChosenRentals before closing, so callers that get Cancel must not use it.
		/// </summary>
		private void btncancel_Click(object sender, System.EventArgs e)
		{
			this._chosenRentals = null;
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// When nothing has been chosen, the rows currently selected in the vacant grid are moved
		/// over first. Then, if any rows are chosen and the lookup holds a non-empty value, that
		/// value is stamped into LEAADD_ID on each row. The dialog returns OK even when no rows
		/// were chosen.
		/// </summary>
		private void btnok_Click(object sender, System.EventArgs e)
		{
			//
			// Är inget i chosenRentals ska man typ ha chosenRental==allRentrals
			//
			if (this._chosenRentals.Tables[0].Rows.Count == 0)
			{
				SelectObjects();
			}

			if (this._chosenRentals.Tables[0].Rows.Count > 0 && this._leaAddLookUpEdit.EditValue != null && this._leaAddLookUpEdit.EditValue.ToString().Length > 0)
			{
				foreach (DataRow row in _chosenRentals.Tables[0].Rows)
				{
					row["LEAADD_ID"] = this._leaAddLookUpEdit.EditValue;
				}
			}

			this.DialogResult = DialogResult.OK;
		}

		private void _proBldCode_EditValueChanged(object sender, EventArgs e)
		{
			// Lists the floors of the selected building whose delete_flag is 0; nvl makes a null
			// flag count as 0.
			this._proBldFloorCode.UpdateDataFromSQL("SELECT probldfloor_code, description FROM probldfloor WHERE probld_code = '" + SqlValue(_proBldCode.EditValue) + "' AND " + gardetoDBC.gardetoNvl("delete_flag", "0") + " = 0 order by 1");
		}

		private void _proCode_EditValueChanged(object sender, EventArgs e)
		{
			// Lists the buildings of the selected property whose delete_flag is 0, each shown as
			// its name with the code in parentheses. It then also updates the floor lookup, whose
			// entries belonged to a building of the previous property.
			this._proBldCode.UpdateDataFromSQL("SELECT probld_code,name||' ('||probld_code||')' FROM probld WHERE pro_code = '" + SqlValue(_proCode.EditValue) + "' AND " + gardetoDBC.gardetoNvl("delete_flag", "0") + " = 0 order by 1");
			this._proBldFloorCode.UpdateData("");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container created in InitializeComponent is released only on an
			// explicit dispose, not during finalization.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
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
            this.Text = "VacantRentalsUI";
		}
		#endregion			
	}
}
