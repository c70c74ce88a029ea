/*
 * Links a CAD entity picked in a floor drawing to a database object, either a piece of equipment
 * or a room. The constructor takes the picked entity keys and the building and floor codes from
 * the event arguments, and shows two links. The equipment link opens a selection list and writes
 * the entity handle and drawing id to each chosen equipment row. The room link replaces the form
 * content with a grid of the floor's rooms, where one toolbar item writes the handle to the
 * focused room and another reloads the grid with every room on the floor. Only the first found key
 * is ever used, and both paths end by setting DialogResult to OK, which closes the form when it is
 * shown modally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using JTUserMessage;
using JTWin32;
using SeldaNex;
using GaldeVik;

namespace SeldaNex.Dialogbilder
{
    public class RelateCadToObject : XtraForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Entity keys from the event. The field stays null when the event carries no object, and
        /// then neither link action writes anything.
        /// </summary>
        private List<CadEntityKey> foundkeys;
        /// <summary>
        /// Building and floor codes that limit the room grid to the floor shown in the drawing.
        /// </summary>
        private string s_currentbld;
        private string s_currentfloor;

        private cJTDetailGridControl gridrom;
        /// <summary>
        /// Holds the probldrom table behind gridrom. It is created in hlroom_Click, so the grid
        /// toolbar handler only runs after that click has built it.
        /// </summary>
        private System.Data.DataSet _DataModel;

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

            this.Text = "RelateCadToObject";

        }


        #endregion


        public RelateCadToObject(cJTEventArgs e)
        {
            if (e.EventObject != null)
            {
                foundkeys = (List<CadEntityKey>)e.EventObject;
            }
            s_currentbld = e.EventParameter2;
            s_currentfloor = e.EventParameter3;

            InitializeComponent();

            this.StartPosition = FormStartPosition.Manual;
            // Places the small window 100 pixels left of and 40 pixels above the mouse pointer.
            this.Location = new Point(Cursor.Position.X - (100), Cursor.Position.Y - (40));

            cJTLinkLabel jtlink1 = new cJTLinkLabel();
            jtlink1.Location = new Point(10, 10);
            jtlink1.Text = "Rom";
            jtlink1.Click += new EventHandler(hlroom_Click);
            this.Controls.Add(jtlink1);

            cJTLinkLabel jtlink2 = new cJTLinkLabel();
            jtlink2.Location = new Point(10, 40);
            jtlink2.Text = "Anleggskomponent";
            jtlink2.Click += new EventHandler(hlequip_Click);
            this.Controls.Add(jtlink2);

            this.Size = new Size(250, 150);

        }

        /// <summary>
        /// Writes the first key's handle and drawing id to every equipment node chosen in the list.
        /// Nodes whose category is not U are skipped. Each update runs separately, so a failure
        /// shows a message and the loop continues with the next node. DialogResult is set to OK
        /// whether or not anything was written.
        /// </summary>
        private void hlequip_Click(object sender, EventArgs e)
        {

            if (foundkeys != null && foundkeys.Count > 0)
            {
                string s_handle = foundkeys[0].Handle;
                string s_fsdraw = foundkeys[0].FileId;
                //Velg utstyr
                string s_where = "";

                System.Collections.ArrayList AvailableNodes = cWinFunctions.ShowLOV(cActiveConn.ActiveConn,
                    s_where, "FOLDER_U");
                if (AvailableNodes != null)
                {
                    for (int ii = 0; ii < AvailableNodes.Count; ii++)
                    {
                        cNodeType node = (cNodeType)AvailableNodes[ii];
                        if (node != null)
                        {
                            if (node.ObjectCategory == "U")
                            {
                                string s_result = "OK";
                                try
                                {
                                    int i_rows_affected = -1;

                                    // Single quotes in the handle are doubled and a null handle is
                                    // sent as empty text. The drawing id and objid are placed
                                    // unquoted, so both must be numeric text.
                                    string s_sql = "update utstyr set cad_object_handle = '" + (s_handle ?? "").Replace("'", "''") + "', " +
                                        "fm_fsdraw_id = " + s_fsdraw + " " +
                                        "where objid = " + node.NodeCode;

                                    cActiveConn.ActiveConn.NewUpdateCommand(s_sql);
                                    s_result = cActiveConn.ActiveConn.ExecuteUpdateSQL(ref i_rows_affected);

                                    // A non-OK result is turned into a cDBException so it reaches
                                    // the same message path as errors thrown by the connection.
                                    if (s_result != "OK")
                                    {
                                        throw new cDBException(s_result);
                                    }

                                }
                                catch (cDBException dbex)
                                {
                                    cUserMessage.ShowMessage(dbex.JTMessage);

                                }
                                catch (Exception ex)
                                {
                                    cUserMessage.ShowMessage(ex.Message);

                                }

                            }
                        }
                    }
                }

            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Replaces the two links with a room grid. Controls.Clear removes the links, the form
        /// grows to 1000 by 1000, and the grid is filled with rooms on the current building and
        /// floor that have no CAD handle yet. Null building or floor codes become empty text, which
        /// matches no room that has a non-empty code.
        /// </summary>
        private void hlroom_Click(object sender, EventArgs e)
        {
            this.Controls.Clear();
            this.Size = new Size(1000, 1000);

            DevExpress.XtraEditors.XtraUserControl userctrl = new XtraUserControl();

            // Tabell med romdata
            _DataModel = new DataSet();
            DataTable currenttable = HelpClasses.CreateDataTable("probldrom");
            _DataModel.Tables.Add(currenttable);

            string s_sql = "select r.* from probldrom r " +
                "where r.cad_object_handle is null " +
                "and r.probld_code = '" + (s_currentbld ?? "").Replace("'", "''") + "' " +
                "and r.probldfloor_code = '" + (s_currentfloor ?? "").Replace("'", "''") + "'";
            cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "probldrom", s_sql);
            gridrom = new cJTDetailGridControl(ref _DataModel, "PROBLDROM", ref userctrl);
            gridrom.HideToolbarItem("NewRel");
            gridrom.HideToolbarItem("Delete");
            gridrom.AddToolbarItem("RelToRoom", cJTApplicationText.GetUserMessage("RelToRoom"), "CoinSmall");
            gridrom.AddToolbarItem("ShowAllRooms", cJTApplicationText.GetUserMessage("ShowAllRooms"), "CoinSmall");
            gridrom.HandleToolbarEvent = false;
            gridrom.jttoolbarclicked += new EventHandler(gridrom_jttoolbarclicked);
            userctrl.Dock = DockStyle.Fill;

            DevExpress.XtraEditors.GroupControl groupbox1 = new GroupControl();
            groupbox1.Size = new Size(600, 480);
            groupbox1.Location = new Point(620, 590);
            groupbox1.Controls.Add(userctrl);
            groupbox1.Dock = DockStyle.Fill;
            this.Controls.Add(groupbox1);

            this.Refresh();
        }

        private void gridrom_jttoolbarclicked(object sender, EventArgs e)
        {
            cJTEventArgs jt = (cJTEventArgs)e;
            if (jt.EventType.StartsWith("RelToRoom"))
            {
                if (foundkeys != null && foundkeys.Count > 0)
                {
                    // Rooms get only the handle, with no drawing id. A room's drawing is reached
                    // through its floor's fm_fsdraw_id, which is how the double-click lookup in
                    // ShowFloorDrawing joins them.
                    string s_handle = foundkeys[0].Handle;
                    string s_fsdraw = foundkeys[0].FileId;

                    // The focused grid row supplies the key pair, probldrom_code and probld_code,
                    // that the update matches on.
                    DataRow selectedrow = ((DevExpress.XtraGrid.Views.Grid.GridView)gridrom.MainView).GetFocusedDataRow();

                    string s_result = "OK";
                    try
                    {
                        int i_rows_affected = -1;

                        string s_sql = "update probldrom set cad_object_handle = '" + (s_handle ?? "").Replace("'", "''") + "' " +
                            "where probldrom_code = '" + selectedrow["probldrom_code"].ToString().Replace("'", "''") + "' " +
                            "and probld_code = '" + selectedrow["probld_code"].ToString().Replace("'", "''") + "'";

                        cActiveConn.ActiveConn.NewUpdateCommand(s_sql);
                        s_result = cActiveConn.ActiveConn.ExecuteUpdateSQL(ref i_rows_affected);

                        if (s_result != "OK")
                        {
                            throw new cDBException(s_result);
                        }

                    }
                    catch (cDBException dbex)
                    {
                        cUserMessage.ShowMessage(dbex.JTMessage);

                    }
                    catch (Exception ex)
                    {
                        cUserMessage.ShowMessage(ex.Message);

                    }
                    // Set after the attempt whether it succeeded or not, so the dialog closes even
                    // after an error message has been shown.
                    this.DialogResult = DialogResult.OK;
                }
            }
            else if (jt.EventType.StartsWith("ShowAllRooms"))
            {
                // The table is emptied before the reload so the grid shows only the new result.
                // This query drops the handle-is-null condition, so rooms that are already linked
                // appear and can be linked again, which overwrites their handle.
                _DataModel.Tables[0].Clear();
                string s_sql = "select r.* from probldrom r " +
                    "where r.probld_code = '" + (s_currentbld ?? "").Replace("'", "''") + "' " +
                    "and r.probldfloor_code = '" + (s_currentfloor ?? "").Replace("'", "''") + "'";
                cActiveConn.ActiveConn.GetDataSet(ref _DataModel, "probldrom", s_sql);
            }
        }
    }
}
