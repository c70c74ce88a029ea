/*
 * Hosts a list grid of tasks or calendar entries on the home screen. The constructor takes the
 * panel type from the PanQuery's tablename, builds a padded scrolling panel and fills it by type.
 * GetMyTasks rebuilds the grid from one brukersporringer row, grid events are filtered and
 * forwarded through homeitemclick, and PerformEvent routes Save to the grid and other events to
 * the selected rows or to cJTEvent. The nested ChooseDataList dialog picks a list entry and a
 * width.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
using System.Data;

using NordeNia;
using WELDEBEX;
using JTDBConn;
using SeldaNex;
using JTUserMessage;

namespace SeldaNex
{
	public partial class cJTTaskPanelControl : cJTHomeItem
	{
		/// <summary>
		/// Set once in the constructor; its tablename decides the panel type.
		/// </summary>
		private cObject.PanQuery qry_loc;

		/// <summary>
		/// The current grid. It is replaced on each reload, after its layout has been saved.
		/// </summary>
		private cJTListGrid task_grid;

		public event EventHandler homeitemclick;


		/// <summary>
		/// Raises TaskPanelClicked with this panel's Name as the payload.
		/// </summary>
		private void task_grid_Click(object sender, EventArgs e)
		{
			if (homeitemclick != null)
				homeitemclick(sender, new cJTEventArgs("TaskPanelClicked", this.Name));

		}

		/// <summary>
		/// Expands every group once grouping ends; the sender must be a cJTGridView.
		/// </summary>
		private void cJTTaskPanelControl_EndGrouping(object sender, System.EventArgs e)
		{
			((cJTGridView)sender).ExpandAllGroups();
		}

		/// <summary>
		/// Always clears the old content first. A null or empty id then leaves the panel empty.
		/// </summary>
		public void GetMyTasks(string s_usrqry_id)
		{
			string errmsg = "OK";

			try
			{
				// Saves the old grid's layout before its controls are removed and the grid is
				// replaced.
				if (homeitempanel.Controls.Count > 0)
				{
					if (task_grid != null)
						task_grid.SaveLayout(null);

					homeitempanel.Controls.Clear();
				}

				if (s_usrqry_id != null && s_usrqry_id.Length > 0)
				{
					task_grid = new cJTListGrid(activeconn);
					task_grid.jtlistgridperformevent += new EventHandler(task_grid_jtlistgridperformevent);

					// Ids above 1000000000 mark the grid as HomeUserDefined, e.g. 1000000005,
					// while 950 gives Home.
					if (cFunctions.ObjectIdToInt(s_usrqry_id) > 1000000000)
					{
						task_grid.ParentFormType = "HomeUserDefined";
					}
					else
					{
						task_grid.ParentFormType = "Home";
					}
					task_grid.Name = "mytasks";
					task_grid.Click += new EventHandler(task_grid_Click);
					System.Data.DataSet ds = new System.Data.DataSet();

					// The id goes through ObjectIdToInt before concatenation, so only an integer
					// reaches the SQL.
					string stext = "select brukerid, indeks, kategori, navn, navn_no, navn_en, navn_se, navn_de, navn_es, navn_fr, xml_id, parent_objectid, objvariant, sql_tekst, objtabell from brukersporringer where indeks = " + cFunctions.ObjectIdToInt(s_usrqry_id).ToString();

					errmsg = activeconn.GetDataSet(ref ds, "brukersporringer", stext);

					if (errmsg != "OK")
						throw new cDBException(errmsg);

					if (ds != null && ds.Tables.Count > 0 && ds.Tables["brukersporringer"] != null)
					{
						foreach (DataRow r in ds.Tables[0].Rows)
						{
							cNodeType sp = new cNodeType(activeconn, r, "brukersporringer");
							// Every shown row updates the grid and the header, so with several
							// rows the last one sets the header.
							if (sp.AllowShow)
							{
								task_grid.UpdateFromNode(sp);
								homeitemheader.Text = " " + sp.NodeName;
							}
						}
					}
					// The handler is attached only after UpdateFromNode, so updates raised while
					// the grid is filled are not forwarded.
					task_grid.jtlistgridupdated += new EventHandler(mytasks_SelectedIndexChanged);

					task_grid.Dock = DockStyle.Fill;
					homeitempanel.Controls.Add(task_grid);
				}
			}
			catch (cDBException e)
			{
				cUserMessage.ShowMessage(e.JTMessage);
			}
			catch (Exception e)
			{
				cUserMessage.ShowMessage(e.Message);
			}
		}

		/// <summary>
		/// Always uses the Home form type and fills the grid through GetWorkOrders rather than a
		/// brukersporringer row.
		/// </summary>
		private void GetMyWorkOrders(string s_mytasktype)
		{
			if (task_grid != null)
				task_grid.SaveLayout(null);

			task_grid = new cJTListGrid(activeconn);

			task_grid.jtlistgridperformevent += new EventHandler(task_grid_jtlistgridperformevent);

			task_grid.ParentFormType = "Home";
			task_grid.Name = "mytasks";

			task_grid.Click += new EventHandler(task_grid_Click);
			task_grid.GetWorkOrders(s_mytasktype);
			task_grid.jtlistgridupdated += new EventHandler(mytasks_SelectedIndexChanged);

			task_grid.Dock = DockStyle.Fill;
			homeitempanel.Controls.Add(task_grid);
		}



		/// <summary>
		/// The panel's Tag holds the whole QryList. The type calendar loads calendar tasks, tasks
		/// or hometasks loads tasks, and any other type leaves the panel empty.
		/// </summary>
		private void CreateMyTasksPanel(cObject.PanQuery qry_loc)
		{
			homeitemheader = new cJTLabel();
			homeitemheader.AutoSizeMode = LabelAutoSizeMode.Vertical;
			homeitemheader.Height = 40;
			homeitemheader.Font = cJTFonts.JTBoldFont(cJTFonts.JTFontSize + 6);
			homeitemheader.Text = " " + usr_qry.QueryName;

			homeitempanel = new cJTPanelControl();
			homeitempanel.Tag = usr_qry.QryList;

			homeitempanel.Padding = new Padding(10);
			homeitempanel.AutoScroll = true;

			if (s_paneltype == "calendar")
			{
				GetCalendarTasks();
			}

			if ((s_paneltype == "tasks") || (s_paneltype == "hometasks"))
			{
				GetMyTasks();
			}
		}

		/// <summary>
		/// Forwards only three event types and drops all others. The args are cast to cJTEventArgs.
		/// </summary>
		private void mytasks_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (homeitemclick != null)
			{
				cJTEventArgs eMyArgs = (cJTEventArgs)e;
				if (eMyArgs.EventType == "ListSelectionChanged")
				{
					homeitemclick(sender, e);
				}
				else if (eMyArgs.EventType == "ListSelectedUpdateStatusBar")
				{
					homeitemclick(sender, e);
				}
				else if (eMyArgs.EventType == "GetFromListGrid")
				{
					homeitemclick(sender, e);
				}
			}
		}

		public override void PerformEvent(string s_event)
		{
			// Saves only when SaveChanges answers Save. Without a grid, Save falls through to the
			// else branch and goes to cJTEvent.
			if (s_event == "Save" && task_grid != null)
			{
				if (task_grid.SaveChanges() == "Save")
				{
					task_grid.Save();
				}
			}
			else
			{
				// Other events act on the grid's selected rows; with no grid or no selection,
				// cJTEvent handles them for this panel.
				if (task_grid != null && task_grid.SelectedRowsCount > 0)
				{
					task_grid.ViewJTItem(s_event);
				}
				else
				{
					cJTEvent evt = new cJTEvent(activeconn, this);
					evt.PerformEvent(s_event);
				}
			}
		}

		/// <summary>
		/// Reloads by panel type and ignores the parameters.
		/// </summary>
		public override void UpdatePanel(string s_event, string s_param, cDBConn conn)
		{
			if (s_paneltype == "calendar")
			{
				GetCalendarTasks();
			}
			else if ((s_paneltype == "tasks") || (s_paneltype == "hometasks"))
			{
				GetMyTasks();
			}
		}

		public override string Name
		{
			// Returns Calendar only for the exact type Calendar; otherwise it returns Tasks
			// followed by the query id, e.g. Tasks42.
			get
			{
				if (s_paneltype == "Calendar")
					return "Calendar";
				else
					return "Tasks" + usr_qry.ObjectID.ToString();
			}
		}

		/// <summary>
		/// qry_loc_in must be non-null because its tablename is read at once. Fields are set before
		/// CreateMyTasksPanel uses them.
		/// </summary>
		public cJTTaskPanelControl(cDBConn conn, cUserQuery qry, cObject.PanQuery qry_loc_in)
		{
			qry_loc = qry_loc_in;
			activeconn = conn;
			s_paneltype = qry_loc.tablename;
			usr_qry = qry;

			CreateMyTasksPanel(qry_loc);
		}

		/// <summary>
		/// A small modal dialog that offers a list entry and a width.
		/// </summary>
		private class ChooseDataList : DevExpress.XtraEditors.XtraForm
		{
			private cJTLookUpEdit com_list;
			private cJTTextEdit txb_w;

			public string ChosenValue
			{
				get
				{
					// Returns an empty string when nothing is chosen.
					if (com_list != null && com_list.EditValue != null)
						return com_list.EditValue.ToString();
					else
						return "";
				}
			}

			public int ChosenWidth
			{
				get
				{
					// Returns 0 when no width has been entered.
					if (txb_w != null && txb_w.EditValue != null)
						return cFunctions.ObjectIdToInt(txb_w.EditValue.ToString());
					else
						return 0;
				}
			}

			public ChooseDataList()
				: base()
			{
				this.StartPosition = FormStartPosition.CenterParent;
				this.Size = new System.Drawing.Size(530, 180);

				// Offers entries with indeks from 801 to 999 or above 2000000. The index text is
				// the value and the name in the current language is shown, sorted by name.
				string s_sel = "select to_char(indeks), navn_" + cStartData.LangSuffix + " from brukersporringer where (indeks > 800 and indeks < 1000) or indeks > 2000000 order by 2";

				com_list = new cJTLookUpEdit(cActiveConn.ActiveConn, s_sel);
				com_list.Location = new System.Drawing.Point(100, 30);
				com_list.Width = 400;

				this.Controls.Add(com_list);

				cJTLabel lab = new cJTLabel();
				lab.Location = new System.Drawing.Point(10, 30);
				lab.Width = 85;
				lab.Text = cJTApplicationText.GetUserMessage("MList");

				this.Controls.Add(lab);

				cJTLabel lab2 = new cJTLabel();
				lab2.Location = new System.Drawing.Point(10, 60);
				lab2.Width = 85;
				lab2.Text = cJTApplicationText.GetUserMessage("WIDTHDLIST");

				this.Controls.Add(lab2);

				txb_w = new cJTTextEdit();
				txb_w.Location = new System.Drawing.Point(100, 60);
				txb_w.Width = 100;

				this.Controls.Add(txb_w);

				cJTButton btn_Ok = new cJTButton();
				btn_Ok.Text = cJTApplicationText.GetUserMessage("OK");
				btn_Ok.Size = new System.Drawing.Size(100, 25);
				btn_Ok.Location = new System.Drawing.Point(100, 90);
				btn_Ok.Click += new EventHandler(btn_ok_Click);

				cJTButton btn_Cancel = new cJTButton();
				btn_Cancel.Text = cJTApplicationText.GetUserMessage("CANCEL");
				btn_Cancel.Size = new System.Drawing.Size(100, 25);
				btn_Cancel.Location = new System.Drawing.Point(300, 90);
				btn_Cancel.Click += new EventHandler(btn_cancel_Click);

				this.Controls.Add(btn_Cancel);
				this.Controls.Add(btn_Ok);

			}

			/// <summary>
			/// Setting DialogResult closes a form shown with ShowDialog and reports the choice to
			/// the caller.
			/// </summary>
			private void btn_cancel_Click(object sender, EventArgs e)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}

			private void btn_ok_Click(object sender, EventArgs e)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}

		}

	}
}
