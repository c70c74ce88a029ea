/*
 * Hosts a CAD drawing viewer with a toolbar on top and a split container below it. The upper panel
 * holds the renderer; the lower panel is optional and holds content the caller supplies.
 * OpenDrawing reads the file name from the fsdraw table, opens a DrawingModel and attaches it to a
 * DrawingRenderer that is created on first use. It then fills the toolbar, loads imported objects
 * and the mark style, and replays this user's saved illustrations. Toolbar clicks go through
 * tb_ItemClicked, which acts on the renderer itself or forwards the event via cadtoolbarclicked.
 * Mouse selection updates foundKeys and ht_selectedobjects, which together hold the current
 * selection reported through OnSelectedEntities.
 */
namespace GaldeVik {
	using DevExpress.XtraEditors;
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Teigha.DatabaseServices;
	using System.IO;
	using System.Data;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using NordeNia;
	using JTUserMessage;
	using JTDBConn;
	using WELDEBEX;

    /// <summary>
    /// Many members use _renderer without a null check (MarkObject, UnmarkObject, UpdateDrawing,
    /// UpdateSelection), so they assume OpenDrawing has already created the renderer by opening an
    /// existing file.
    /// </summary>
    public class CadViewer : XtraUserControl {
		#region cadtoolbarclicked event
		/// <summary>
		/// Raised for Reset, ShowContent, EditTextIllustration, AddTeam and any other non-empty
		/// toolbar event type that is not handled here. Forwarded args usually carry foundKeys in
		/// EventObject and the building and floor codes in EventParameter2 and EventParameter3.
		/// </summary>
		public event EventHandler cadtoolbarclicked;
		#endregion

		#region caddrawingchanged event
		/// <summary>
		/// Raised at the end of every OpenDrawing call with type OpenDrawing and the drawing id,
		/// even when the drawing file was not found.
		/// </summary>
		public event EventHandler caddrawingchanged;
		#endregion

		private const int _pixelSearchMargin = 2;

        private System.ComponentModel.IContainer components;
        private PanelControl rendererHolder;

        private cDBConn activeconn;
		/// <summary>
		/// Tree node of the open drawing, set by OpenDrawing. RunCadReport and UpdateLegend
		/// dereference it, so OpenDrawing must run before them.
		/// </summary>
		private cNodeType currentnode;
		/// <summary>
		/// Legend area that UpdateLegend clears and refills with style swatches and labels.
		/// </summary>
		private XtraUserControl cad_desc;
		/// <summary>
		/// Content control supplied by the caller. It is captured on the first non-null call to
		/// ShowLegendAndContent and kept after that.
		/// </summary>
		private Control cad_content;
		/// <summary>
		/// Drawing type set in OpenDrawing for floor-like nodes: FLOOR, CPRO, PRK or FIREDRAWING.
		/// It selects the registry section for saved illustrations and the toolbar layout, and it
		/// keeps its previous value for other node categories.
		/// </summary>
		private string s_module;
		private bool b_showlegend;
		private bool b_showcontent;
		private SplitContainerControl mainsplit;
		/// <summary>
		/// Set by OpenDrawing: the file name read from fsdraw, the drawing id, and the building and
		/// floor parts of a 'building-&gt;floor' node code.
		/// </summary>
		private string s_currentfilename;
		private string s_currentfile_id;
		private string s_currentbld;
		private string s_currentfloor;
		private CadViewerToolbar tb;
		/// <summary>
		/// Keys found by the latest selection or by MarkConnectedObjects, exposed as SelectedKeys.
		/// Forwarded toolbar events put this same list object into EventObject, so later selections
		/// clear and refill the list those handlers hold.
		/// </summary>
		private List<CadEntityKey> foundKeys;
		/// <summary>
		/// Illustration codes applied to the current floor. They are stored per user in fsregistry
		/// as a comma-separated list and replayed when the drawing is opened.
		/// </summary>
		private List<string> currentillustrations;
		/// <summary>
		/// Opaque mid-grey (165,165,165), shared by the toolbar and the renderer and replaced by
		/// ChangeBackColor.
		/// </summary>
		private Color rendererBackColor = Color.FromArgb(255, 165, 165, 165);
		/// <summary>
		/// Rows from probldrom or utstyr for the current node. Box selection keeps only handles
		/// that appear in the cad_object_handle column of this table.
		/// </summary>
		private DataTable _isyeimportedobjects;

        /// <summary>
        /// Adds rendererHolder to mainsplit.Panel1, so mainsplit must already exist; the
        /// constructor creates it before calling this method.
        /// </summary>
        private void InitializeComponent() {
            this.rendererHolder = new DevExpress.XtraEditors.PanelControl();
            this.SuspendLayout();

            this.rendererHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rendererHolder.Location = new System.Drawing.Point(0, 0);
            this.rendererHolder.Name = "rendererHolder";
            this.rendererHolder.Size = new System.Drawing.Size(571, 395);
            this.rendererHolder.TabIndex = 1;
            this.mainsplit.Panel1.Controls.Add(this.rendererHolder);

            this.Name = "CadViewer";
            this.Size = new System.Drawing.Size(571, 420);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        public CadViewer(cDBConn conn) : base() {
            this.activeconn = conn;

			// mainsplit is built before InitializeComponent because that method places the
			// renderer holder in its first panel. It starts with only the drawing panel visible.
			mainsplit = new SplitContainerControl();
			mainsplit.Location = new Point(0, 0);
			mainsplit.Horizontal = false;
		    mainsplit.Dock = DockStyle.Fill;
			mainsplit.SplitterPosition = 500;
			mainsplit.PanelVisibility = SplitPanelVisibility.Panel1;

			this.InitializeComponent();

            this.Controls.Add(this.mainsplit);

			// toolbar
			tb = new CadViewerToolbar(rendererBackColor);
			// Every toolbar action is dispatched through tb_ItemClicked.
			tb.ItemClicked += new EventHandler(tb_ItemClicked);
			tb.Dock = DockStyle.Top;
			// The toolbar is added after mainsplit. WinForms docks controls in reverse order of
			// addition, so the Top-docked toolbar claims the top edge first and the Fill split
			// takes the remaining space.
			this.Controls.Add(tb);

			// content
			cad_desc = new XtraUserControl();
			cad_desc.Height = 100;
			cad_desc.Dock = DockStyle.Bottom;
			cad_desc.BackColor = Color.White;

			foundKeys = new List<CadEntityKey>();

			// No renderer exists yet at this point, so SetNoneMode only resets the toolbar mode
			// and font size.
			this.SetNoneMode();

			ht_selectedobjects = new Hashtable();
        }

        /// <summary>
        /// Dispose(false) skips all managed cleanup and only reaches the base class.
        /// </summary>
        ~CadViewer() {
            this.Dispose(false);
        }

		public Control CadContentList { get { return cad_content; } }

		/// <summary>
		/// 'new' hides the inherited parameterless Dispose, so which method runs depends on the
		/// static type of the reference. Both paths end in Dispose(true) and suppress finalization.
		/// </summary>
		public new void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the model and both mouse routes. The renderer is not disposed directly; it is a
        /// child control of rendererHolder and is released through the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}

				if (_model != null) {
					_model.Dispose();
					_model = null;
				}

				// The active route is stopped before the route objects are disposed, because
				// CurrentMouseRout refers to one of them.
				if (this.CurrentMouseRout != null) {
				this.CurrentMouseRout.Stop();
				}

				if (_navigationMouseRoute != null) {
					_navigationMouseRoute.Dispose();
					_navigationMouseRoute = null;
				}

				if (_selectionMouseRoute != null) {
					_selectionMouseRoute.Dispose();
					_selectionMouseRoute = null;
				}
			}

			base.Dispose(disposing);
        }

		/// <summary>
		/// Dispatches on the toolbar event type. Nothing at all happens until a renderer exists,
		/// which requires one drawing file to have been opened. Types starting with ShowLegend are
		/// absorbed here, and any other non-empty type is forwarded with the selection and the
		/// building and floor codes.
		/// </summary>
		private void tb_ItemClicked(object sender, EventArgs e) {
			if (_renderer != null) {
				// The cast assumes the toolbar always raises cJTEventArgs. EventNode is set to the
				// current node before any forwarding, so handlers of Reset and ShowContent receive
				// it.
				cJTEventArgs jte = (cJTEventArgs)e;
				string s_eventtype = jte.EventType;
				string s_eventparameter = jte.EventParameter;
				jte.EventNode = currentnode;
				if (s_eventtype == "Select") {
					try {
						// set selection mode
						if (this.IsDrawingOpen()) {
							this.SetSelectionMode();
						}
					} catch (Exception ex) {
						cUserMessage.ShowMessage(ex.Message);
					}
				} else if (s_eventtype == "Pan") {
					try {
						// set pan mode
						if (this.IsDrawingOpen()) {
							this.SetNavigationMode();
						}
					} catch (Exception ex) {
						cUserMessage.ShowMessage(ex.Message);
					}
				} else if (s_eventtype == "ZoomIn") {
					try {
						if (_renderer != null) {
							// ZoomIn scales by 1/0.9 ≈ 1.111 and ZoomOut by 0.9, so one click in
							// followed by one click out returns to the same scale.
							_renderer.Zoom(1 / 0.9);
						}
					} catch (Exception ex) {
						cUserMessage.ShowMessage(ex.Message);
					}
				} else if (s_eventtype == "ZoomOut") {
					try {
						if (_renderer != null) {
							_renderer.Zoom(0.9);
						}
					} catch (Exception ex) {
						cUserMessage.ShowMessage(ex.Message);
					}
				} else if (s_eventtype == "FitSelection") {
					// fit the zoom to the selected area
					try {
						_renderer.FitHilites();
					} catch (Exception ex) {
						cUserMessage.ShowMessage(ex.Message);
					}
				} else if (s_eventtype == "FitExtents") {
					// fit the zoom to whole drawing
					try {
						_renderer.FitExtents();
					} catch (Exception ex) {
						cUserMessage.ShowMessage(ex.Message);
					}
				} else if (s_eventtype == "Print") {
					// print current drawing
					try {
						if (this.IsDrawingOpen()) {
							_renderer.Print();
						}
					} catch (Exception ex) {
						cUserMessage.ShowMessage(ex.Message);
					}
				} else	if (s_eventtype == "Reset") {
					// Reset clears legends, illustrations, highlights and both selection
					// collections before notifying listeners. It then redraws and sets the font
					// size back to 10 on both the toolbar and the renderer.
					this._renderer.ClearCadLegends();
					this.ClearCurrentIllustrations();
					this._renderer.ClearHilites();
					this.ht_selectedobjects.Clear();
					this.foundKeys.Clear();
					if (this.cadtoolbarclicked != null) {
						this.cadtoolbarclicked(sender, e);
					}
					this._renderer.RefreshScreen();
					this.tb.FontSize = "10";
					this._renderer.setFontSize(10);
				} else if (s_eventtype == "LayoutChanged") {
					// layout changed
					if (this.IsDrawingOpen()
						&& !string.IsNullOrEmpty(this.tb.LayoutName)
						&& _model.CurrentLayoutName != this.tb.LayoutName
						) 
					{
						// A layout switch needs the graphics re-initialised. The comparison above
						// skips this when the toolbar names the layout already shown.
						this._model.CurrentLayoutName = this.tb.LayoutName;
						this._renderer.InitializeGraphics();
					}
				} else if (s_eventtype == "FontChanged") {
					// The toolbar font size text must parse as an integer. Unlike most branches,
					// this one does not catch exceptions.
					int fontsize = int.Parse(tb.FontSize);
					this._renderer.setFontSize(fontsize);
					this._renderer.RefreshScreen();
				} else if (s_eventtype == "LayersChanged") {
					// toggle layer visibility
					try {
						string mylayer = tb.LayersName;
						// The layer list is rebuilt after the toggle so its visibility icons match
						// the model.
						this._model.ToggleLayerVisibility(mylayer);
						this.UpdateLayersList();
						this._renderer.RefreshScreen();
					} catch (Exception ex) {
						cUserMessage.ShowMessage(ex.Message);
					}
				} else if (s_eventtype.StartsWith("ShowLegend")) {

				} else if (s_eventtype.StartsWith("ShowContent")) {
					if (this.cadtoolbarclicked != null) {
						this.cadtoolbarclicked(sender, e);
					}
				} else if (s_eventtype.StartsWith("IllustrateDrawing")) {
					// illustrate drawing - run a cadreport
					this.RunCadReport(s_eventparameter);
				}  else if (s_eventtype.StartsWith("ChangeBackColor")) {
					// EventObject must hold a boxed Color; the cast throws on anything else.
					rendererBackColor = (Color)(((cJTEventArgs)e).EventObject);
					_renderer.BackColor = rendererBackColor;
					_renderer.Refresh();
				} else if (s_eventtype == "EditTextIllustration") {
					if (cadtoolbarclicked != null) {
						// A new args object with type ShowCadTextLegend is sent instead of the
						// toolbar's own args.
						cJTEventArgs jtargs = new cJTEventArgs();
						jtargs.EventType = "ShowCadTextLegend";
						jtargs.EventNode = currentnode;
						jtargs.EventParameter2 = this.s_currentbld;
						jtargs.EventParameter3 = this.s_currentfloor;
						cadtoolbarclicked(this, jtargs);
					}
				} else if (s_eventtype == "MarkConnectedObjects") {
					// mark all imported objects
					string sql = "";
					// Handles come from probldrom when a floor references this drawing id,
					// otherwise from utstyr. Every row is appended to foundKeys, but
					// ht_selectedobjects de-duplicates the marking, so a handle returned twice is
					// marked once yet appears twice in foundKeys.
					if (NordeNia.HelpClasses.GetDBInt("select count(*) from probldfloor where fm_fsdraw_id = '" + EscapeSql(this.s_currentfile_id) + "'") > 0) {
						sql = "select r.cad_object_handle from probldrom r, probldfloor f where r.cad_object_handle is not null and r.probld_code = f.probld_code and r.probldfloor_code = f.probldfloor_code and f.fm_fsdraw_id = '" + EscapeSql(s_currentfile_id) + "'";
					} else if (NordeNia.HelpClasses.GetDBInt("select count(*) from utstyr where fm_fsdraw_id = '" + EscapeSql(this.s_currentfile_id) + "'") > 0) {
						sql = "select cad_object_handle from utstyr where cad_object_handle is not null and fm_fsdraw_id = '" + EscapeSql(this.s_currentfile_id) + "'";
					} else {
						sql = "select cad_object_handle from utstyr where cad_object_handle is not null and fm_fsdraw_id = '" + EscapeSql(this.s_currentfile_id) + "'";
					}
					DataTable objecttable = NordeNia.HelpClasses.GetDataTable(sql);
					// Existing highlights and the illustration list are cleared first, so the
					// drawing shows only the connected objects.
					this.UnmarkAllObjects();
					this.ht_selectedobjects.Clear();
					// Falls back to the default style when GetMarkStyle loaded no floor style.
					FSMarkStyle fsstyle = this.currentmarkstyle;
					if (fsstyle == null)
					    fsstyle = FSMarkStyle.DefaultStyle;
					this.foundKeys.Clear();
					foreach (DataRow row in objecttable.Rows) {
						CadEntityKey objectkey = new CadEntityKey(row[0].ToString());
						if (!ht_selectedobjects.ContainsKey(objectkey.Handle)) {
							this.MarkObject(objectkey, fsstyle, null, null);
							ht_selectedobjects.Add(objectkey.Handle, objectkey);
						}
						foundKeys.Add(new CadEntityKey(objectkey.Handle, s_currentfile_id));
					}
					this.UpdateDrawing();
					if (this.OnSelectedEntities != null) {
						// The second argument is true here; box and click selection pass
						// AddToSelection in that position.
						CadViewerSelectionEventArgs e2 = new CadViewerSelectionEventArgs(foundKeys, true);
						this.OnSelectedEntities(this, e2);
					}
				} else if (s_eventtype.StartsWith("AddTeam")) {
                    // AddTeam forwards only when there is a current selection; otherwise the user
                    // gets a message instead.
                    if (cadtoolbarclicked != null && foundKeys.Count > 0) {
						cJTEventArgs jtargs = new cJTEventArgs();
						jtargs.EventType = s_eventtype;
						jtargs.EventParameter = s_eventparameter;
						jtargs.EventObject = foundKeys;
						cadtoolbarclicked(sender, jtargs);
					} else {
						cUserMessage.ShowMessage("Du må først velge rom i tegningen");
					}
                } else if (s_eventtype.Length > 0 && cadtoolbarclicked != null) {
					cJTEventArgs jtargs = new cJTEventArgs();
					jtargs.EventType = s_eventtype;
					jtargs.EventParameter = s_eventparameter;
					jtargs.EventObject = foundKeys;
					jtargs.EventParameter2 = this.s_currentbld;
					jtargs.EventParameter3 = this.s_currentfloor;
					cadtoolbarclicked(sender, jtargs);
                }
			}
		}

		/// <summary>
		/// Looks up the code and its '_X' companion in cadillust and joins their command texts in
		/// code order. For code A with rows A and A_X, this gives ' cmdA cmdA_X'. Node placeholders
		/// are resolved with FindWhere, the query is run (or text illustration values are built),
		/// and each returned handle is highlighted by RenderFeatureMap. All exceptions are caught
		/// and dropped without a message.
		/// </summary>
		public void RunCadReport(string s_param) {
			string s_res = "OK";

			try {
				DataTable dtResult = new DataTable();
				string s_sql = "select command, textillustration from cadillust where cadillust_code = '" + EscapeSql(s_param) + "' or cadillust_code = '" + EscapeSql(s_param) + "_X' order by cadillust_code";
				s_res = activeconn.GetDataTable(ref dtResult, s_sql);
				if (s_res != "OK") {
					throw new cDBException(s_res);
				}
				if (dtResult != null && dtResult.Rows.Count > 0) {
					// add to currentillustrations
					if (this.currentillustrations == null) this.currentillustrations = new List<string>();
					// The code is recorded before its command runs, so it is saved and replayed
					// even if the report then fails. The Contains check keeps each code only once.
					if (!this.currentillustrations.Contains(s_param)) this.currentillustrations.Add(s_param);
					// get command
					bool textillustration = false;
					string s_command = "";
					foreach (DataRow ro in dtResult.Rows) {
						s_command = s_command + " " + ro["command"].ToString();
						// textillustration reflects only the last row. When both rows exist that
						// is the '_X' row, because order by sorts 'A' before 'A_X'.
						textillustration = ro["textillustration"].ToString() == "J";
					}
					if (s_command.Length > 0 && currentnode.NodeRow != null) {
						DataSet data = new DataSet();
						if (!textillustration) {
							// Replaces placeholders such as {probld_code} with the node's key
							// values before the query is run.
							s_command = CadViewer.FindWhere(currentnode, s_command);
							s_res = activeconn.GetDataSet(ref data, "cadreport", s_command);
							if (s_res != "OK") {
								throw new cDBException(s_res);
							}
						} else {
						    s_res = CadTextIllustrations.GetTextIllustrationValues(ref data, currentnode, s_command);
							if (s_res != "OK") {
								throw new cDBException(s_res);
							}
						}
						// Only the table named cadreport is checked here, while RenderFeatureMap
						// reads Tables[0]; the two match when cadreport is the first table in the
						// DataSet.
						if (data.Tables["cadreport"] != null && data.Tables["cadreport"].Rows.Count > 0) {
							// update legend with description
							bool update_marked_object = data.Tables["cadreport"].Columns.Contains("MARKTYPE");
							if (!update_marked_object && !textillustration) {
								_renderer.AddCadLegend(this.activeconn, currentnode, s_param);
							}
							// update featuremap
							this.RenderFeatureMap(data);
						}
					}
				}
			} catch (cDBException) {
			} catch (System.Exception) {
			}

		}
		
		/// <summary>
		/// Shows a wait form while marking each row's CAD_OBJECT_HANDLE, using a style built from
		/// the row and the LEGEND_TITLE value; rows with an empty handle are skipped. Both columns
		/// must exist. Any exception ends the loop silently, and the finally block always closes
		/// the wait form.
		/// </summary>
		private void RenderFeatureMap(DataSet dataSet) {
			JTWaitForm waitform = new JTWaitForm(cJTApplicationText.GetUserMessage("UPDATEDRAWING"));
			try {
				waitform.Show();
				waitform.Refresh();
				if (dataSet != null) {
					// Whether MARKTYPE is present decides, for every row, which FSMarkStyle
					// constructor is used.
					bool showlegend = dataSet.Tables[0].Columns.Contains("MARKTYPE");
					foreach (DataRow dr in dataSet.Tables[0].Rows) {
						string cad_object_handle = FSConvert.ToString(dr["CAD_OBJECT_HANDLE"]);
						if (!string.IsNullOrEmpty(cad_object_handle)) {
							CadEntityKey key = new CadEntityKey(cad_object_handle);
							string legend = FSConvert.ToString(dr["LEGEND_TITLE"]);
							FSMarkStyle fsstyle = null;
							if (showlegend)
								fsstyle = new FSMarkStyle(dr, true);
							else
								fsstyle = new FSMarkStyle(dr);
							MarkObject(key, fsstyle, legend, null);
						}
					}
					// A single redraw after all rows, rather than one per object.
					UpdateDrawing();
				}
			} catch {
			} finally {
				waitform.Close();
			}
		}

		/// <summary>
		/// Builds the legend from cadillust.legendsql. The SQL of the code and of its '_X' variant
		/// are joined, FindWhere substitutes the node keys and ReplaceSQLText any further
		/// placeholders. Each result row becomes a 100x20 style swatch with a 140-wide label to its
		/// left. Errors are swallowed, which can leave the legend empty.
		/// </summary>
		public void UpdateLegend(string s_param) {
			string s_res = "OK";

			try {
				// Clear content
				if (cad_desc.Controls.Count > 0) cad_desc.Controls.Clear();
				DataTable dtResult = new DataTable();
				string s_sql = "select legendsql from cadillust where cadillust_code = '" + EscapeSql(s_param) + "' or cadillust_code = '" + EscapeSql(s_param) + "_X' order by cadillust_code";
				s_res = activeconn.GetDataTable(ref dtResult, s_sql);
				if (s_res != "OK") {
					throw new cDBException(s_res);
				}
				if (dtResult != null && dtResult.Rows.Count > 0) {
					// get command
					string s_command = "";
					foreach (DataRow ro in dtResult.Rows) {
						s_command = s_command + " " + ro["legendsql"].ToString();
					}
					if (s_command.Length > 0 && currentnode.NodeRow != null) {
						s_command = CadViewer.FindWhere(currentnode, s_command);
						s_command = WELDEBEX.cJTGetDataLists.ReplaceSQLText(activeconn, s_command, null, null, null, null);
						DataSet data = new DataSet();
						s_res = activeconn.GetDataSet(ref data, "cadreport", s_command);
						if (s_res != "OK") {
							throw new cDBException(s_res);
						}
						if (data.Tables["cadreport"] != null && data.Tables["cadreport"].Rows.Count > 0) {
							// update legend with description
							int x = 150;
							int y = 10;
							foreach (DataRow ro in data.Tables["cadreport"].Rows) {
								if (y > 90) {
									y = 10;
									x = x + 300;
								}
								JTStyleView view = new JTStyleView(ro, new Size(100, 20));
								string s_desc = "";
								// The label takes the first column that exists, in this order: the
								// language-suffixed description, description, name, cadtable_name.
								// If none exists it stays empty.
								if (ro.Table.Columns.Contains("description_" + cStartData.LangSuffix)) {
									s_desc = ro["description_" + cStartData.LangSuffix].ToString();
								} else if (ro.Table.Columns.Contains("description")) {
									s_desc = ro["description"].ToString();
								} else if (ro.Table.Columns.Contains("name")) {
									s_desc = ro["name"].ToString();
								} else if (ro.Table.Columns.Contains("cadtable_name")) {
									s_desc = ro["cadtable_name"].ToString();
								}
								DevExpress.XtraEditors.LabelControl lb = new DevExpress.XtraEditors.LabelControl();
								lb.Text = s_desc;
								lb.Size = new Size(140, 20);
								lb.Location = new Point(x - 140, y);
								view.Location = new Point(x, y);
								cad_desc.Controls.Add(view);
								cad_desc.Controls.Add(lb);
								y = y + 30;
							}
						}
					}
				}
			} catch (cDBException) {
			} catch (System.Exception) {
			}

		}

		/// <summary>
		/// The first non-null control passed in is kept for the life of the viewer, and later
		/// controls are ignored. When content is shown, it is added to the second panel only once,
		/// and the splitter moves to 800 only on that first add.
		/// </summary>
		public void ShowLegendAndContent(Control ctl_content)
		{
			if (cad_content == null && ctl_content != null) {
				cad_content = ctl_content;
				cad_content.Dock = DockStyle.Fill;
			}
			if (b_showcontent) {
				if (!mainsplit.Panel2.Controls.Contains(cad_content)) {
					cad_content.Dock = DockStyle.Fill;
					mainsplit.Panel2.Controls.Add(cad_content);
					mainsplit.SplitterPosition = 800;
				}
				mainsplit.PanelVisibility = SplitPanelVisibility.Both;
			} else {
				mainsplit.PanelVisibility = SplitPanelVisibility.Panel1;
			}
		}

		/// <summary>
		/// Only the exact string "On" enables the flag; any other value, null included, disables
		/// it.
		/// </summary>
		public void ShowLegend(string s_param)
		{
			if (s_param == "On") {
				b_showlegend = true;					
			} else {
				b_showlegend = false;
			}
		}

		/// <summary>
		/// Same "On" rule as ShowLegend, but the panel layout is applied at once.
		/// </summary>
		public void ShowContent(string s_param, Control ctl_content)
		{
			if (s_param == "On") {
				b_showcontent = true;					
			} else {
				b_showcontent = false;
			}
			this.ShowLegendAndContent(ctl_content);
		}

		/// <summary>
		/// Adds or removes one handle from the marked selection from outside the viewer, without
		/// touching foundKeys. On add, the object is marked again even if already selected, with
		/// markRoom on only around that call. On remove, only its highlight is dropped.
		/// </summary>
		public void UpdateSelection(string s_handle, bool b_add) {
			CadEntityKey objectkey = new CadEntityKey(s_handle);
			if (b_add) {
				if (!ht_selectedobjects.ContainsKey(objectkey.Handle)) {
					ht_selectedobjects.Add(objectkey.Handle, objectkey);
				}
				setMarkRoom(true);
				if (currentmarkstyle != null)
					MarkObject(objectkey, this.currentmarkstyle, "", null);
				else
					MarkObject(objectkey, FSMarkStyle.DefaultStyle, "", null);
				setMarkRoom(false);
			} else {
				ht_selectedobjects.Remove(objectkey.Handle);
				this.UnmarkObject(objectkey);
			}
			this.UpdateDrawing();
		}

		/// <summary>
		/// Maps each handle string to its CadEntityKey for every marked selected object. It works
		/// as a set for toggling marks and for avoiding a second mark on the same handle.
		/// </summary>
		Hashtable ht_selectedobjects;

		public Hashtable SelectedObjects 
		{
			get { return this.ht_selectedobjects; }
		}

		public List<CadEntityKey> SelectedKeys
		{
			get { return this.foundKeys; }
		}

		/// <summary>
		/// The setter replaces the table used to filter selection; GetImportedObjects also
		/// overwrites it when a drawing is opened.
		/// </summary>
		public DataTable ISYEImportedObjects
		{
			get { return null; }
			set { this._isyeimportedobjects = value; }
		}

		public ContextMenuStrip ContextMenu
		{
			get { return this.ContextMenuStrip; }
			set { this.ContextMenuStrip = value; }
		}

		/// <summary>
		/// Floor style loaded by GetMarkStyle; when it is null, callers use
		/// FSMarkStyle.DefaultStyle. Nothing resets it, so after a non-floor drawing is opened it
		/// still holds the last floor's style.
		/// </summary>
		FSMarkStyle currentmarkstyle;
		/// <summary>
		/// Set to true only around MarkObject calls made by selection. MarkObject copies it to the
		/// renderer for a single AddHilite call.
		/// </summary>
		bool markRoom = false;

		//valg om man vil markere rom i tegningen
		public bool MarkRoom() {
			return this.markRoom;
		}

		//valg om man vil markere rom i tegningen
		public void setMarkRoom(bool markRoom) {
			this.markRoom = markRoom;
		}

		/// <summary>
		/// The getter tolerates a missing renderer; the setter requires one.
		/// </summary>
		public string Title 
		{
			get {
				if (_renderer == null) {
					return null;
				}
				return _renderer.Title;	
			}
			set {
				_renderer.Title = value;
			}
		}

		/// <summary>
		/// Like Title, only reading is safe before a renderer exists.
		/// </summary>
		public IEnumerable<KeyValuePair<string, string>> TitleProperties
		{
			get {
				if (_renderer == null) {
					return null;
				}
				return _renderer.TitleProperties;
			}
			set
			{
                _renderer.TitleProperties = value;
			}
		}

		/// <summary>
		/// Stops the active mouse route, then detaches the model from the renderer before disposing
		/// it, so the renderer never keeps a disposed model. The renderer and toolbar stay for the
		/// next drawing.
		/// </summary>
		public void CloseDrawing() {
			this.SetNoneMode();
			if (_model != null) {
				if (_renderer != null) {
					_renderer.Model = null;
				}
				_model.Dispose();
				_model = null;
			}
		}

		//åpne tegning
		public void OpenDrawing(string drawingId, cNodeType jtnode) {
			// The previous floor's illustrations are saved under the old building and floor codes
			// before those codes change. Clearing first would save an empty list, so this order
			// matters.
			this.SaveIllustrations();
			this.ClearCurrentIllustrations();
			currentnode = jtnode;
			// Floor-like nodes set the module. For a node code like 'B1->F2' they also set
			// building 'B1' and floor 'F2' and load that floor's saved illustrations. For other
			// nodes, module, building and floor keep their previous values.
			if ((jtnode.ObjectCategory.StartsWith("CADPLAN") 
				&& jtnode.ParentCategory == "PROBLDFLOOR")
				|| jtnode.ObjectCategory == "PROBLDFLOOR"
				|| jtnode.ObjectCategory == "CPROCADPLAN"
				|| jtnode.ObjectCategory == "FIREDRAWING")
			{
				s_module = "FLOOR";
				if (jtnode.ObjectCategory == "CPROCADPLAN") {
					s_module = "CPRO";
				} else if (jtnode.ObjectCategory == "CADPLAN_PRK") {
					s_module = "PRK";
				} else if (jtnode.ObjectCategory == "FIREDRAWING") {
					// set the module to FIREDRAWING
					s_module = "FIREDRAWING";
				}
				int i_len = jtnode.NodeCode.IndexOf("->");
				if (i_len > 0) {
					s_currentbld = jtnode.NodeCode.Substring(0, i_len);
					s_currentfloor = jtnode.NodeCode.Substring(i_len + 2);
					this.GetIllustrations();
				}
			}
			this.s_currentfile_id = drawingId;
			try {
				// A lookup exception is ignored; the File.Exists check below then decides whether
				// a model is created.
				activeconn.GetText("select drawing_name from fsdraw where fsdraw_id = '" + EscapeSql(drawingId) + "'", ref s_currentfilename);
			} catch {}
			// close existing drawing
			this.CloseDrawing();
			if (File.Exists(s_currentfilename)) {
				// create model and renderer
				_model = new DrawingModel();
				_model.Open(drawingId, s_currentfilename);
				// The renderer and its mouse routes are created once, on the first successful
				// open, and reused after that.
				if (_renderer == null) {
					this.CreateRenderer();
				}
				_renderer.Model = _model;
				// initialize layouts!
				tb.UpdateLayoutList(_model.GetLayoutNames(), _model.CurrentLayoutName);
				this.UpdateLayersList();
				tb.UpdateIllustrations(s_module);
				// Every successfully opened drawing starts in pan mode.
				this.SetNavigationMode();
				// Imported objects, the mark style and the replayed illustrations all need the
				// model and renderer, so they come after the model is attached.
				this.GetImportedObjects(activeconn, jtnode);
				this.GetMarkStyle(activeconn, jtnode);
                this.UpdateCurrentIllustrations();
				// Floor drawings get title properties with property, building and floor names from
				// the database. The property entry is left out when its name is empty.
				if (jtnode.ObjectCategory == "PROBLDFLOOR" || jtnode.ParentCategory == "PROBLDFLOOR") {
					if (jtnode.NodeCode.Contains("->")) {
						string probld_code = jtnode.NodeCode.Substring(0, jtnode.NodeCode.IndexOf("->"));
						string probldfloor_code = jtnode.NodeCode.Substring(jtnode.NodeCode.IndexOf("->") + 2);
						string proname = NordeNia.HelpClasses.GetDBText("select pro.name from pro inner join probld on pro.pro_code = probld.pro_code where probld.probld_code = '" + EscapeSql(probld_code) + "'").ToString();
						string bldgname = NordeNia.HelpClasses.GetDBText("select name from probld where probld_code = '" + EscapeSql(probld_code) +"'").ToString();
						string floorname = NordeNia.HelpClasses.GetDBText("select description from probldfloor where probld_code = '" + EscapeSql(probld_code) + "' and probldfloor_code = '" + EscapeSql(probldfloor_code) +"'").ToString();
						Dictionary<string, string> items = new Dictionary<string, string>();
                        if (proname.Length > 0) {
						    items.Add("Eiendom", proname);
                        }
						items.Add("Bygning", bldgname);
						items.Add("Etasje", floorname);
						this.TitleProperties = items;
						Title = cJTApplicationText.GetUserMessage("ETASJEPLAN");
					}
					else {
						Title = jtnode.NodeName;
					}
				}
				else {
					Title = jtnode.NodeName;
				}
			}
			// Runs even when no file was opened.
			tb.UpdateToolbar(s_module);
			if (this.caddrawingchanged != null) {
				this.caddrawingchanged(this, new cJTEventArgs("OpenDrawing", drawingId));
			}
		}

		public void UpdateToolbar(string drawingType) {
			this.tb.UpdateToolbar(drawingType);
		}

		/// <summary>
		/// Image index 1 marks a visible layer and 0 a hidden one. _model must be set.
		/// </summary>
		private void UpdateLayersList() {
			IList<string> layerNames = _model.GetLayerNames();
			List<CadViewerToolbar.LayerNames> newLayerNames = new List<CadViewerToolbar.LayerNames>();
			foreach (string layerName in layerNames) {
				bool b_visible = _model.IsLayerVisible(layerName);
				CadViewerToolbar.LayerNames item;
				item.layername = layerName;
				item.imageindex = b_visible ? 1 : 0;
				newLayerNames.Add(item);
			}
			tb.UpdateLayerList(newLayerNames);
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal; for example a'b
		/// becomes a''b. null stays null.
		/// </summary>
		private static string EscapeSql(string value) {
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Builds a WHERE fragment for the node. Given s_insql, its {...} placeholders are first
		/// mapped to p_pkfield or p_objectid markers; given null, a default condition is chosen by
		/// category. For 'B1-&gt;F2', p_pkfield1_p becomes B1 and p_pkfield2_p becomes F2; a code
		/// without '-&gt;' fills p_objectid_p. Other categories or parents give an empty string.
		/// </summary>
		public static string FindWhere(cNodeType jtnode, string s_insql)
		{
			string s_wherestring = "";
			try {
				if (jtnode.ObjectCategory.StartsWith("CADPLAN") || jtnode.ObjectCategory == "PROBLDFLOOR" || jtnode.ObjectCategory == "CPROCADPLAN") {
					if (s_insql != null) {
						// fixed where-string
						if (jtnode.ParentCategory == "PROBLDFLOOR" || jtnode.ObjectCategory == "PROBLDFLOOR" || jtnode.ObjectCategory == "CPROCADPLAN") {
							s_wherestring = s_insql;
							s_wherestring = s_wherestring.Replace("{probld_code}", "p_pkfield1_p");
							s_wherestring = s_wherestring.Replace("{probldfloor_code}", "p_pkfield2_p");
						} else if (jtnode.ParentCategory == "PRO") {
							s_wherestring = s_insql;
							s_wherestring = s_wherestring.Replace("{pro_code}", "p_objectid_p");
						} else if (jtnode.ParentCategory == "UTEANL") {
							s_wherestring = s_insql;
							s_wherestring = s_wherestring.Replace("{proland_code}", "p_objectid_p");
						}
					} else if (jtnode.ParentCategory == "PROBLDFLOOR" || jtnode.ObjectCategory == "PROBLDFLOOR" || jtnode.ObjectCategory == "CPROCADPLAN") {
						s_wherestring = " probld_code = 'p_pkfield1_p' and probldfloor_code = 'p_pkfield2_p' ";
					} else if (jtnode.ParentCategory == "PRO") {
						s_wherestring = " pro_code = 'p_objectid_p' ";
					} else if (jtnode.ParentCategory == "UTEANL") {
						s_wherestring = " proland_code = 'p_objectid_p' ";
					}
					// Each pass fills the next p_pkfieldN_p and moves s_nodecode past the next
					// '->'. Whatever remains after the loop fills the following field.
					int i_len = jtnode.NodeCode.IndexOf("->");
					if (i_len > 0) {
						bool ready = false;
						string s_nodecode = jtnode.NodeCode;
						int i_ped = 1;
						while (!ready) {
							string s_rest = jtnode.NodeCode.Substring(0, i_len);
							if (s_nodecode.Length > i_len + 2) {
								s_nodecode = s_nodecode.Substring(i_len + 2);
							} else {
								ready = true;
							}
							s_wherestring = s_wherestring.Replace("p_pkfield" + i_ped.ToString() + "_p", EscapeSql(s_rest));
							i_len = s_nodecode.IndexOf("->");
							if (i_len < 1) {
								ready = true;
							}
							i_ped++;
						}
						if (s_nodecode.Length > 0) {
							s_wherestring = s_wherestring.Replace("p_pkfield" + i_ped.ToString() + "_p", EscapeSql(s_nodecode));
						}
					} else {
						s_wherestring = s_wherestring.Replace("p_objectid_p", EscapeSql(jtnode.NodeCode));
					}
				}
			} catch (cDBException dbe) {
				cUserMessage.ShowMessage(dbe.JTMessage);
			} catch (Exception e) {
				cUserMessage.ExceptionHandling(e);
			}
			return s_wherestring;
		}

		/// <summary>
		/// Loads the first probldfloor row matching the node's floor key into currentmarkstyle.
		/// Only floor nodes are considered, and an empty result keeps the previous style.
		/// </summary>
		private void GetMarkStyle(cDBConn conn, cNodeType jtnode) {
			string s_res = "OK";

			try {
				if ((jtnode.ObjectCategory.StartsWith("CADPLAN") 
					&& jtnode.ParentCategory == "PROBLDFLOOR")
					|| jtnode.ObjectCategory == "PROBLDFLOOR"
					)
				{
					// get primary key
					string s_where = FindWhere(jtnode, null);
					if (s_where.Length > 0) {
						string s_sql = "";
						if (jtnode.ParentCategory == "PROBLDFLOOR" || jtnode.ObjectCategory == "PROBLDFLOOR") {
							s_sql = "select * from probldfloor where " + s_where;
						}
						DataTable dt = new DataTable();
						if (s_sql.Length > 0) {
							s_res = conn.GetDataTable(ref dt, s_sql);
							if (s_res != "OK") {
								throw new cDBException(s_res);
							}
							if (dt.Rows.Count > 0) {
								DataRow row = dt.Rows[0];
								this.currentmarkstyle = new FSMarkStyle(row);
							}
						}
					}
				}
			} catch (cDBException dbe) {
				cUserMessage.ShowMessage(dbe.JTMessage);
			} catch (Exception e) {
				cUserMessage.ExceptionHandling(e);
			}
		}

		/// <summary>
		/// For plan and floor nodes, replaces _isyeimportedobjects with probldrom rows (floor
		/// parents) or utstyr rows (UTEANL). With any other parent the table becomes empty with no
		/// columns, so box selection finds nothing. Other node categories keep the previous table.
		/// </summary>
		private void GetImportedObjects(cDBConn conn, cNodeType jtnode) {
			string s_res = "OK";

			try {
				if (jtnode.ObjectCategory.StartsWith("CADPLAN") || jtnode.ObjectCategory.StartsWith("CPROCADPLAN") || jtnode.ObjectCategory == "PROBLDFLOOR") {
					// get primary key
					string s_where = FindWhere(jtnode, null);
					if (s_where.Length > 0) {
						string s_sql = "";
						if (jtnode.ParentCategory == "PROBLDFLOOR" || jtnode.ParentCategory == "CPROBLDFLOOR" || jtnode.ObjectCategory == "PROBLDFLOOR") {
							s_sql = "select * from probldrom where " + s_where;
						} else if (jtnode.ParentCategory == "UTEANL") {
							s_sql = "select * from utstyr where " + s_where;
						}
						this._isyeimportedobjects = new DataTable();
						if (s_sql.Length > 0) {
							s_res = conn.GetDataTable(ref this._isyeimportedobjects, s_sql);
							if (s_res != "OK") {
								throw new cDBException(s_res);
							}
						}
					}
				}
			} catch (cDBException dbe) {
				cUserMessage.ShowMessage(dbe.JTMessage);
			} catch (Exception e) {
				cUserMessage.ExceptionHandling(e);
			}
		}

		//markerer objektet som det har vært trykket på med hightlight
		public void MarkObject(CadEntityKey key, FSMarkStyle markStyle, string legendClass, string[] toolTips) {
			Brush brush = MarkStyleHelper.CreateBrush(markStyle);
			if (markStyle.Text != null) {
				_renderer.AddHilite(key.Handle, brush, markStyle.Text, markStyle.Sorting);
				tb.FontComboBoxEnabled = true;
				tb.ResetEnabled = true;
				return;
			}
			

			Pen pen = MarkStyleHelper.CreatePen(markStyle);
			_renderer.markRoom = MarkRoom();
            _renderer.AddHilite(key.Handle, pen, brush);
			_renderer.markRoom = false;
			tb.ResetEnabled = true;
		}

		//fjerner hightlighten fra objektet
		public void UnmarkObject(CadEntityKey key) {
			// Removes only the renderer highlight; callers keep ht_selectedobjects in step
			// themselves.
			_renderer.RemoveHilite(key.Handle);
		}

		/// <summary>
		/// Reads this user's saved list for the 'building-&gt;floor' key from fsregistry; the
		/// section is chosen by s_module. An empty value leaves the current list untouched.
		/// </summary>
		private void GetIllustrations() {
			if (this.s_currentbld != null && this.s_currentfloor != null
				&& s_currentbld.Length > 0 && s_currentfloor.Length > 0
				) {
				string s_bldflkey = s_currentbld + "->" + s_currentfloor;
				string s_sql = "";
               
                    s_sql = "CADillustrations";
                    if (this.s_module == "CPRO") {
                        s_sql = "CPROillustrations";
                    }
                
				s_sql = "select fsvalue from fsregistry where fsapplication = 'GARDETO FDV' and fssection = '" + s_sql + "' and fskey = '" + EscapeSql(s_bldflkey) + "' and fsuser_code = USER";
				string s_illustrations = HelpClasses.GetDBText(s_sql).ToString();
				if (s_illustrations.Length > 0) {
					if (this.currentillustrations == null) this.currentillustrations = new List<string>();
					// The stored codes replace the list; they are not merged into it.
					this.currentillustrations = new List<string>(s_illustrations.Split(new Char[] {','}));
				}
			}
		}

		/// <summary>
		/// Stores the comma-joined codes: an update when a row exists for this user, section and
		/// key, an insert otherwise. A null or empty list stores an empty value and keeps the row.
		/// </summary>
		private void SaveIllustrations()
		{
			if (this.s_currentbld != null && this.s_currentfloor != null
				&& s_currentbld.Length > 0 && s_currentfloor.Length > 0
				) {
				string s_value = EscapeSql(s_currentbld + "->" + s_currentfloor);
				string s_sql = "";
                
                    s_sql = "CADillustrations";
                    if (this.s_module == "CPRO") {
                        s_sql = "CPROillustrations";
                    }
                
				string s_count = "select count(*) from fsregistry where fsapplication = 'GARDETO FDV' and fssection = '" + s_sql + "' and fskey = '" + s_value + "' and fsuser_code = USER";
				string s_save = "";
				if (this.currentillustrations != null && this.currentillustrations.Count > 0) {
					s_save = EscapeSql(string.Join(",", this.currentillustrations.ToArray()));
				}
				if (HelpClasses.GetDBInt(s_count) > 0) {
					// s_sql still holds the section name here; it is read into the statement
					// before being overwritten by it.
					s_sql = "update fsregistry set fsvalue = '" + s_save + "' where fsapplication = 'GARDETO FDV' and fssection = '" + s_sql + "' and fskey = '" + s_value + "' and fsuser_code = USER";					
					HelpClasses.RunUpdateCommand(s_sql);
				} else {
					s_sql = "insert into fsregistry (fsapplication, fssection, fskey, fsuser_code, fsvalue) values ('GARDETO FDV', '" + s_sql + "', '" + s_value + "', USER, '" + s_save + "')";
					HelpClasses.RunInsertCommand(s_sql);
				}
			}
		}

		/// <summary>
		/// RunCadReport finds each replayed code already in the list, so the list is not modified
		/// while it is being enumerated.
		/// </summary>
		private void UpdateCurrentIllustrations() {
			if (this.currentillustrations != null) {
				foreach (string s_illust in this.currentillustrations) {
					this.RunCadReport(s_illust);
				}
			}
		}

		/// <summary>
		/// Empties the list without saving it, and closes an open form named
		/// CadTextIllustrationsForm (the last one found if there are several).
		/// </summary>
		public void ClearCurrentIllustrations() {
			if (this.currentillustrations != null) {
                this.currentillustrations.Clear();
			}
			// close text illustrations form if exists
			Form frm = null;
			foreach (Form f in Application.OpenForms) {
				if (f.Name == "CadTextIllustrationsForm") {
					frm = f;
				}
			}
			if (frm != null) frm.Close();
		}

		//fjerner hightlightet til alle objektene
		//ved fjerning av alle hightlightene så gjøres tegningen hvit igjen
		public void UnmarkAllObjects()	{
			// Clearing the illustration list here means replaced highlights are neither replayed
			// nor saved for this floor.
			_renderer.ClearCadLegends();
            this.ClearCurrentIllustrations();
            _renderer.ClearHilites();
		}

		//unmarkerer alle markerte rom
		public void UnmarkAllRooms() {
			_renderer.ClearMarkedRooms();
		}

		public void UpdateDrawing() {
			_renderer.RefreshScreen();
		}

		/// <summary>
		/// Returns null when no model is loaded; otherwise returns the analyzer's results for the
		/// current model.
		/// </summary>
		public IList<CadEntityInfo> Analyze() {
			IList<CadEntityInfo> result = null;

			if (_model != null) {
				Analyzer analyzer = new Analyzer(_model);
				analyzer.Analyze();
				result = analyzer.Results;
			}

			return result;
		}

		public void HideCadLegends() {
			if (_renderer != null)
				_renderer.HideCadLegends();
		}

		//clicker på mouse
		public event EventHandler<CadViewerSelectionEventArgs> OnSelectedEntities;
		public event EventHandler<CadViewerSelectionEventArgs> OnDoubleClickEntity;

		/// <summary>
		/// Renderer errors are shown in a message box; if showing it fails, the application's own
		/// message display is used instead.
		/// </summary>
		private void RendererReportErrorHandler(object sender, ReportErrorEventArgs args) {
			try {
                MessageBox.Show(args.Exception.Message);
			} catch (Exception e) {
				cUserMessage.ShowMessage(e.Message);
			}
		}

		/// <summary>
		/// Wired to both mouse routes, so double-click works in pan and selection mode alike. It
		/// reports only the closest entity, passing the imported-objects table to the search, and
		/// leaves highlights unchanged.
		/// </summary>
		void SelectionMouseRouteDoubleClick(object sender, SelectionEventArg e) {
			string euid = _model.FindClosestEntity(e.StartWorldX, e.StartWorldY, e.EndWorldX, e.EndWorldY, this._isyeimportedobjects, false);
			if (!string.IsNullOrEmpty(euid)) {
				CadEntityKey newkey = new CadEntityKey(euid, this.s_currentfile_id);
				if (OnDoubleClickEntity != null) {
					List<CadEntityKey> objectkeys = new List<CadEntityKey>();
					objectkeys.Add(newkey);
					CadViewerSelectionEventArgs e2 = new CadViewerSelectionEventArgs(objectkeys, false);
					OnDoubleClickEntity(this, e2);
				}
			}
		}

		/// <summary>
		/// While the renderer waits for a plot area, a dragged rectangle sets the print window
		/// instead of selecting. A drag collects entities inside it that are imported objects; a
		/// click (IsMinium) takes the closest one. Found keys toggle their marks. Old marks are
		/// cleared first unless AddToSelection is set and the click was not a drag that hit
		/// entities.
		/// </summary>
		void SelectionMouseRouteSelect(object sender, SelectionEventArg e) {
			try {
				Cursor.Current = Cursors.WaitCursor;

				if (_renderer.SetPlotWindowArea && !e.IsMinium) {
					_renderer.PlotWindowArea = new Extents2d(
						e.StartWorldX,
						e.StartWorldY,
						e.EndWorldX,
						e.EndWorldY
						);

					_renderer.Print();

					return;
				}

				// foundKeys empties even on a miss, so SelectedKeys becomes empty while the
				// existing marks stay.
				foundKeys.Clear();
				bool shouldRemove = false;
				if (!e.IsMinium) {
					IList<string> euids = _model.FindEntitiesWithin(
						e.StartWorldX,
						e.StartWorldY,
						e.EndWorldX,
						e.EndWorldY
						);
					if (euids != null && euids.Count > 0) {
						shouldRemove = true;
						foreach (string euid in euids) {
							// An entity counts only if the imported-objects table has columns and
							// contains its handle.
							if (this._isyeimportedobjects != null && this._isyeimportedobjects.Columns.Count > 0 && this._isyeimportedobjects.Select("cad_object_handle='" + EscapeSql(euid) + "'").Length > 0) {
								foundKeys.Add(new CadEntityKey(euid, s_currentfile_id));
							}
						}
					}
				} else {
					string euid = _model.FindClosestEntity(e.StartWorldX, e.StartWorldY, e.EndWorldX, e.EndWorldY, this._isyeimportedobjects, false);
					if (!string.IsNullOrEmpty(euid)) {
						foundKeys.Add(new CadEntityKey(euid, s_currentfile_id));
					}
				}
				if (foundKeys.Count > 0) {
					// Listeners are notified before the highlights change.
					if (OnSelectedEntities != null) {
						CadViewerSelectionEventArgs e2 = new CadViewerSelectionEventArgs(foundKeys, e.AddToSelection);
						OnSelectedEntities(this, e2);
					}
					if (!e.AddToSelection) {
						shouldRemove = true;
					}
					if (shouldRemove) {
						this.UnmarkAllRooms();
						this.UnmarkAllObjects();
						this.ht_selectedobjects.Clear();
					}
					foreach (CadEntityKey key in foundKeys) {
						if (ht_selectedobjects.ContainsKey(key.Handle)) {
							ht_selectedobjects.Remove(key.Handle);
							this.UnmarkObject(key);
						} else {
							ht_selectedobjects.Add(key.Handle, key);
                            setMarkRoom(true);
                            if (currentmarkstyle != null)
								MarkObject(key, currentmarkstyle, "", null);
							else
								MarkObject(key, FSMarkStyle.DefaultStyle, "", null);
							setMarkRoom(false);
						}
					}
				}
				this.UpdateDrawing();
			} catch (Exception ex) {
				cUserMessage.ShowMessage(ex.Message);
			}
		}

		/// <summary>
		/// Creates the renderer inside rendererHolder along with both mouse routes. Only the
		/// selection route raises Select; both routes share the double-click handler.
		/// </summary>
		private void CreateRenderer() {
			_renderer = new DrawingRenderer(this);
			_renderer.Dock = DockStyle.Fill;
			_renderer.BackColor = rendererBackColor;
			_renderer.ReportError += new ReportErrorEventHandler(RendererReportErrorHandler);
			rendererHolder.Controls.Add(_renderer);
			_navigationMouseRoute = new NavigationMouseRout(_renderer);
			_selectionMouseRoute = new SelectionMouseRout(_renderer);
			_selectionMouseRoute.Select +=
				new EventHandler<SelectionEventArg>(SelectionMouseRouteSelect);
			_selectionMouseRoute.DoubleClick +=
				new EventHandler<SelectionEventArg>(SelectionMouseRouteDoubleClick);
            _navigationMouseRoute.DoubleClick +=
                new EventHandler<SelectionEventArg>(SelectionMouseRouteDoubleClick);
		}

		private bool IsDrawingOpen() {
			return _renderer != null && _model != null;
		}

		/// <summary>
		/// Needs a renderer. The toolbar codes P, S and N stand for pan, select and none.
		/// </summary>
		private void SetNavigationMode() {
			tb.MouseMode = "P";
			_renderer.Cursor = Cursors.Hand;
			this.ActivateMouseRout(_navigationMouseRoute);
		}

		/// <summary>
		/// Entering select mode reports the model's first entity as a one-item selection right
		/// away, but only when a listener is attached. Nothing is marked, and _model must be set.
		/// </summary>
		public void SetSelectionMode() {
			tb.MouseMode = "S";
			_renderer.Cursor = Cursors.Arrow;
			this.ActivateMouseRout(_selectionMouseRoute);
			// call SelectionMouseRouteSelect in advance...
			foundKeys.Clear();
			string euid = _model.FindFirstEntity();
			if (!string.IsNullOrEmpty(euid) && this.OnSelectedEntities != null) {
				foundKeys.Add(new CadEntityKey(euid, s_currentfile_id));
				if (foundKeys.Count > 0) {
					CadViewerSelectionEventArgs e2 = new CadViewerSelectionEventArgs(foundKeys, false);
					this.OnSelectedEntities(this, e2);
				}
			}
		}

		/// <summary>
		/// Resets the toolbar mode and font and stops the current route. CurrentMouseRout keeps its
		/// value, and ActivateMouseRout starts a route only when that route is not active.
		/// </summary>
		private void SetNoneMode()
		{
			tb.MouseMode = "N";
			tb.FontSize = "10";
			if (_renderer != null) {
			_renderer.setFontSize(10);
				if (this.CurrentMouseRout != null) {
					this.CurrentMouseRout.Stop();
				}
			}
		}

		private MouseRout CurrentMouseRout { get; set; }

		/// <summary>
		/// Stops the previous route only if it differs from the new one, and starts the new one
		/// only if it is inactive, so repeated calls with the same route have no effect.
		/// </summary>
		private void ActivateMouseRout(MouseRout mouseRout) {
			if (this.CurrentMouseRout != null && this.CurrentMouseRout != mouseRout) {
				this.CurrentMouseRout.Stop();
			}
			this.CurrentMouseRout = mouseRout;
			if (this.CurrentMouseRout != null && !this.CurrentMouseRout.IsActive) {
				this.CurrentMouseRout.Start();
			}
		}

		/// <summary>
		/// _model is replaced for each drawing, while _renderer and both routes are created once
		/// and live until Dispose.
		/// </summary>
		private DrawingModel _model;
		private DrawingRenderer _renderer;
		private NavigationMouseRout _navigationMouseRoute;
		private SelectionMouseRout _selectionMouseRoute;
	}
}
