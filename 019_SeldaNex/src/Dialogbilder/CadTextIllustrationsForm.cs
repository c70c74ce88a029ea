/*
 * Builds the CAD legend dialog. It loads the current user's cadtext rows and cadparuser style rows
 * into one DataSet. If the user has no style rows, it first seeds them from the 'DRAVORIA' rows.
 * The first style row is shown as a preview strip above a grid over cadtext. The grid's Save,
 * AddNew and DeleteRow toolbar items all go to one handler, which edits or writes back that shared
 * DataSet, so the order in which tables are added to it matters.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;

using JTDBConn;
using NordeNia;
using WELDEBEX;
using JTUserMessage;

using GaldeVik;

namespace SeldaNex.Dialogbilder {
 public class CadTextIllustrationsForm : XtraForm {
   private IContainer components = null;

   /// <summary>
   /// Holds cadtext as Tables[0] and cadparuser as Tables[1]; the AddNew branch relies on that
   /// index order.
   /// </summary>
   private DataSet _DataModel;
   private cJTDetailGridControl gridcadtext;

   protected override void Dispose(bool disposing) {
     if (disposing && (components != null)) {
       components.Dispose();
     }
     base.Dispose(disposing);
   }


   private void InitializeComponent() {
     this.SuspendLayout();
     // 
     // CadTextIllustrationsForm
     // 
     this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
     this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
     this.ClientSize = new System.Drawing.Size(775, 440);
     this.Name = "CadTextIllustrationsForm";
     this.Text = "CadTextIllustrationsForm";
     this.ResumeLayout(false);

   }

   public CadTextIllustrationsForm(cJTEventArgs ev_args) {
     this.InitializeComponent();

     // The owner is the first form still open in the application; with no open form this indexer
     // throws.
     Form _owner = Application.OpenForms[0];
     this.Name = "CadTextIllustrationsForm";
     this.Owner = _owner;
     this.Text = "Tegnforklaring";
     this.MinimizeBox = false;
     this.MaximizeBox = false;
     this.Size = new System.Drawing.Size(680, 500);

     _DataModel = new DataSet();
     // Doubling single quotes lets a user code such as O'Neil sit inside the quoted SQL literals
     // below; a null user becomes an empty code.
     string s_user = (cStartData.JTUser ?? string.Empty).Replace("'", "''");
     DataTable tbl_cadtext = NordeNia.HelpClasses.CreateDataTable("cadtext");
     NordeNia.HelpClasses.GetDataForTable(cActiveConn.ActiveConn, ref tbl_cadtext, "select * from cadtext where fsuser_code = '" + s_user + "'");
     _DataModel.Tables.Add(tbl_cadtext);
     DataTable tbl_cadparuser = NordeNia.HelpClasses.CreateDataTable("cadparuser");
     NordeNia.HelpClasses.GetDataForTable(cActiveConn.ActiveConn, ref tbl_cadparuser, "select * from cadparuser where fsuser_code = '" + s_user + "'");
     // A user with no style row gets a copy of the 'DRAVORIA' rows under their own code, then the
     // table is read again so the new rows show.
     if (tbl_cadparuser.Rows.Count == 0) {
       NordeNia.HelpClasses.RunInsertCommand("insert into cadparuser (fsuser_code, description, fs_hatch, fs_bstyle, fs_bcolor, fs_pcolor, fs_layer, fs_scale, fs_pstyle, fs_pwidth, fs_alpha) (select '" + s_user + "', description, fs_hatch, fs_bstyle, fs_bcolor, fs_pcolor, fs_layer, fs_scale, fs_pstyle, fs_pwidth, fs_alpha from cadparuser where fsuser_code = 'DRAVORIA')");
       NordeNia.HelpClasses.GetDataForTable(cActiveConn.ActiveConn, ref tbl_cadparuser, "select * from cadparuser where fsuser_code = '" + s_user + "'");
     }
     _DataModel.Tables.Add(tbl_cadparuser);

     cJTPanelControl ctltop = new cJTPanelControl();
     ctltop.Height = 40;
     ctltop.Dock = DockStyle.Top;
     // If the 'DRAVORIA' copy added nothing, there is still no row, and the strip stays empty with
     // no preview or label.
     if (tbl_cadparuser.Rows.Count > 0) {
       DataRow dr = tbl_cadparuser.Rows[0];
       JTStyleView sv = new JTStyleView(dr, new System.Drawing.Size(100, 20));
       sv.Location = new System.Drawing.Point(110, 10);
       ctltop.Controls.Add(sv);
       cJTLabel ctllabel = new cJTLabel();
       ctllabel.Text = cJTApplicationText.GetUserMessage("TEXTILLCOLOR") + ":";
       ctllabel.Location = new System.Drawing.Point(10, 10);
       ctllabel.Width = 100;
       ctltop.Controls.Add(ctllabel);
     }

     cJTPanelControl goalpanel = new cJTPanelControl();
     goalpanel.Dock = DockStyle.Fill;
     this.Controls.Add(goalpanel);
     // The Fill panel must be added before the Top panel: WinForms docks the last-added control
     // first, so the 40-pixel strip takes the top and the fill panel gets the rest.
     this.Controls.Add(ctltop);

     XtraUserControl parent = new XtraUserControl();
     gridcadtext = new cJTDetailGridControl(ref _DataModel, "CADTEXT", ref parent, null, false, true);
     gridcadtext.HideToolbarItem("NewRel");
     gridcadtext.HideToolbarItem("Delete");
     gridcadtext.AddToolbarItem("Save", cJTApplicationText.GetUserMessage("MSave"), "SaveSmall");
     gridcadtext.AddToolbarItem("AddNew", cJTApplicationText.GetUserMessage("ADDILL"), "NewSmall");
     gridcadtext.AddToolbarItem("DeleteRow", cJTApplicationText.GetUserMessage("DeleteRow"), "DeleteSmall");
		 gridcadtext.ShowGridGroupPanel = false;
     gridcadtext.HandleToolbarEvent = false;
     gridcadtext.RemoveDoubleClickEvent();
     // The default double-click was removed just above, so with this empty handler a double-click
     // does nothing.
     gridcadtext.DoubleClick += new EventHandler(gridinvres_DoubleClick);
     // The three items added above are handled in gridinvres_jttoolbarclicked, matched by the
     // prefixes Save, AddNew and DeleteRow.
     gridcadtext.jttoolbarclicked += new EventHandler(gridinvres_jttoolbarclicked);

     parent.Dock = DockStyle.Fill;

     GroupControl gcctl = new GroupControl();
     gcctl.Size = new System.Drawing.Size(600, 480);
     gcctl.Location = new System.Drawing.Point(10, 100);
     gcctl.Controls.Add(parent);
     gcctl.Dock = DockStyle.Fill;

     goalpanel.Controls.Add(gcctl);
   }
   
   private void gridinvres_DoubleClick(object sender, EventArgs e) {
   }
   /// <summary>
   /// Each branch tests EventType by prefix in a separate if, so one event type can run more than
   /// one branch.
   /// </summary>
   private void gridinvres_jttoolbarclicked(object sender, EventArgs e) {
     cJTEventArgs ea = (cJTEventArgs)e;
     if (ea.EventType.StartsWith("Save")) {
       // CloseEditor and UpdateCurrentRow push a value still being typed in a cell into its
       // DataRow, so the writes below include it.
       gridcadtext.MainView.CloseEditor();
       gridcadtext.MainView.UpdateCurrentRow(); 
       NordeNia.HelpClasses.DeleteFromTable(_DataModel, "cadtext");
       NordeNia.HelpClasses.UpdateTable(_DataModel, "cadtext");
       NordeNia.HelpClasses.InsertIntoTable(_DataModel, "cadtext");
       NordeNia.HelpClasses.UpdateTable(_DataModel, "cadparuser");
     }
     if (ea.EventType.StartsWith("AddNew")) {
       DataRow dr = _DataModel.Tables[0].NewRow();
       // The row gets the raw user code, not the quote-doubled one, because it is a field value
       // and not SQL text.
       dr["fsuser_code"] = cStartData.JTUser;
       _DataModel.Tables[0].Rows.Add(dr);
     }
     if (ea.EventType.StartsWith("DeleteRow")) {
       ColumnView view = (ColumnView)gridcadtext.MainView;
       int[] indxs = view.GetSelectedRows();
       if (indxs.Length > 0) {
         // Rows are gathered by reference first and deleted afterwards, so deleting does not shift
         // the row handles still to be read. DataRow.Delete drops a newly added row outright and
         // marks a loaded row as Deleted for the next Save.
         System.Collections.ArrayList toDel = new System.Collections.ArrayList();
         for (int i = 0; i < indxs.Length; i++) {
           DataRow dr = view.GetDataRow(indxs[i]);
           if (dr != null) {
             toDel.Add(dr);
           }
         }
         for (int i = 0; i < toDel.Count; i++) {
           ((DataRow)toDel[i]).Delete();
         }
       }
       else {
         // Int32.MinValue is the grid's invalid row handle, so with nothing focused nothing is
         // deleted.
         if (view.FocusedRowHandle != Int32.MinValue) {
           view.DeleteRow(view.FocusedRowHandle);
         }
       }
     }
   }
 

 }
}
