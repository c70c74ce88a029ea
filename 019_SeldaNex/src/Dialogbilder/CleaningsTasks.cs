/*
 * Shows the ccromservice rows that match a condition from the caller in an editable grid, and
 * writes edits back to the database when the toolbar's Save item is clicked. The constructor loads
 * the data into the form's DataSet. The grid edits that same DataSet, and Save later checks it and
 * passes it to the table update, so all three work on one copy of the data. Save reports failures
 * as text, and the toolbar handler shows that text in a message box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using WELDEBEX;
using NordeNia;

namespace SeldaNex.Dialogbilder
{
    public class CleaningsTasks : DevExpress.XtraEditors.XtraForm
    {
        private System.Data.DataSet _DataModel;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// s_where is appended after WHERE exactly as given, so it must be a complete SQL
        /// condition; an empty string leaves a statement that ends in WHERE.
        /// </summary>
        public CleaningsTasks(string s_where)
        {
            this.InitializeComponent();

            this.Size = new Size(1000, 1000);

            string s_sql = "select * from ccromservice where " + s_where;

            _DataModel = new DataSet();
            // The named table is added to the DataSet first, and the load below then targets it by
            // the same name.
            DataTable currenttable = HelpClasses.CreateDataTable("ccromservice");
            _DataModel.Tables.Add(currenttable);

            cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "ccromservice", s_sql);

            cJTPanelControl panel1 = new cJTPanelControl();
            panel1.Dock = DockStyle.Fill;
            this.Controls.Add(panel1);

            DevExpress.XtraEditors.XtraUserControl userctrl = new DevExpress.XtraEditors.XtraUserControl();
            cJTDetailGridControl gridtasks = new cJTDetailGridControl(ref _DataModel, "CCROMSERVICE", ref userctrl);
            gridtasks.ShowGridAutoFilterRow = true;
            // With NewRel and Delete hidden, editing existing rows is the toolbar's only way to
            // change data, and modified rows are the only kind of change Save looks for.
            gridtasks.HideToolbarItem("NewRel");
            gridtasks.HideToolbarItem("Delete");
            gridtasks.HideToolbarItem("GenCCData");
            gridtasks.AddToolbarItem("Save", cJTApplicationText.GetUserMessage("Save"), "CoinSmall");
            gridtasks.HandleToolbarEvent = false;
            gridtasks.jttoolbarclicked += new EventHandler(gridtasksrooms_jttoolbarclicked);
            userctrl.Dock = DockStyle.Fill;

            DevExpress.XtraEditors.GroupControl groupbox1 = new DevExpress.XtraEditors.GroupControl();
            groupbox1.Size = new Size(600, 480);
            groupbox1.Location = new Point(10, 100);
            groupbox1.Text = cJTApplicationText.GetUserMessage("CPROBEHOV");
            groupbox1.Controls.Add(userctrl);
            groupbox1.Dock = DockStyle.Fill;
            panel1.Controls.Add(groupbox1);
        }

        /// <summary>
        /// Returns "OK" on success or when no row is modified. Otherwise it returns the error text:
        /// JTMessage from a cDBException and Message from any other exception. Callers therefore
        /// compare the result against "OK" instead of catching.
        /// </summary>
        public string Save()
        {
            string result = "OK";

            try
            {
                if (_DataModel.HasChanges(DataRowState.Modified))
                {

                    // Oppdater databasen
                    HelpClasses.UpdateTable(_DataModel, "ccromservice");
                }
            }
            catch (cDBException dbex)
            {
                result = dbex.JTMessage;
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return result;
        }

        private void gridtasksrooms_jttoolbarclicked(object sender, EventArgs e)
        {
            cJTEventArgs jt = (cJTEventArgs)e;
            // StartsWith matches any toolbar event type that begins with Save.
            if (jt.EventType.StartsWith("Save"))
            {
                string result = this.Save();
                if (result != "OK")
                {
                    MessageBox.Show(result);
                }
            }

        }

        /// <summary>
        /// Rydder opp - kall Dispose() manuelt før instansen frigjøres
        /// </summary>
        /// <param name="disposing">True for å rydde opp administrerte og ikke-administrerte ressurser, false for å rydde opp bare ikke-administrerte ressurser</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kode for Windows Form Designer
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "CleaningsTasks";
        }

        #endregion
    }
}
