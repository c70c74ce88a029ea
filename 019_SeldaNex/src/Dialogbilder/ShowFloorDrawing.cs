/*
 * Opens the floor plan drawing linked to a building floor in a CAD viewer and connects the
 * viewer's events to the rest of the application. The constructor resolves the floor node to a
 * drawing id and a file. Only when both exist does it create the viewer, subscribe its handlers,
 * open the drawing and set DrawingOk. Double-clicking an entity looks up the room linked to it and
 * opens that room. Toolbar events open the content list or other dialogs, and selection and
 * drawing changes are forwarded to the content list when one is shown. The content list in turn
 * reports marks that the viewer mirrors, so selection flows both ways between list and drawing.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using SeldaNex;
using GaldeVik;
using JTUserMessage;

namespace SeldaNex.Dialogbilder
{
    public class ShowFloorDrawing : XtraForm, System.IDisposable
    {
        private CadViewer cadViewer;

        private string s_currentcadfile_id = "";
        private WELDEBEX.cNodeType jtnode;

        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Stays false on every early return in the constructor, so a caller can tell that no
        /// viewer was created.
        /// </summary>
        public bool DrawingOk { get; private set; }


        public ShowFloorDrawing(cNodeType jtnode)
        {
            this.InitializeComponent();

            string s_probld = "";
            string s_floor = "";
            // A floor node code joins building and floor with "->". For "B1->2", IndexOf gives 2,
            // so the building is "B1" and the floor is the text from index 4, "2". Any other node
            // leaves both empty, and the constructor returns.
            if (jtnode != null && jtnode.ObjectCategory == "PROBLDFLOOR" && jtnode.NodeCode.Contains("->"))
            {
                s_probld = jtnode.NodeCode.Substring(0, jtnode.NodeCode.IndexOf("->"));
                s_floor = jtnode.NodeCode.Substring(jtnode.NodeCode.IndexOf("->") + 2);
            }

            if (s_probld.Length == 0 || s_floor.Length == 0)
            {
                return;
            }

            string s_fsdrawing_id = HelpClasses.GetDBText("select fm_fsdraw_id from probldfloor where probld_code = '" + s_probld.Replace("'", "''") + "' and probldfloor_code = '" + s_floor.Replace("'", "''") + "'").ToString();

            // An empty id means the floor has no linked drawing; the message is shown and the form
            // is left without a viewer.
            if (s_fsdrawing_id.Length == 0)
            {
                cUserMessage.ShowMessage("Det finnes ingen etasjeplantegning for denne etasjen.", cStartData.JTAppMainName); ;
                return;
            }

            string tempfilename = HelpClasses.GetDBText("select drawing_name from fsdraw where fsdraw_id = " + s_fsdrawing_id).ToString();

            // drawing_name is used as a file path, so the file is checked on disk before the
            // viewer tries to open it.
            if (!File.Exists(tempfilename))
            {
                cUserMessage.ShowMessage("Finner ikke etasjens etasjeplantegning: " + tempfilename, cStartData.JTAppMainName);
                return;
            }

            this.cadViewer = new CadViewer(cActiveConn.ActiveConn);
            this.cadViewer.OnSelectedEntities += new EventHandler<GaldeVik.CadViewerSelectionEventArgs>(this.cadViewer_OnSelectedEntities);
            this.cadViewer.OnDoubleClickEntity += new EventHandler<GaldeVik.CadViewerSelectionEventArgs>(this.cadViewer_OnDoubleClickEntity);
            this.cadViewer.cadtoolbarclicked += new EventHandler(cadViewer_cadtoolbarclicked);
            this.cadViewer.caddrawingchanged += new EventHandler(cadViewer_caddrawingchanged);
            this.cadViewer.Dock = DockStyle.Fill;
            this.Size = new System.Drawing.Size(1600, 1200);
            this.Controls.Add(this.cadViewer);

            this.cadViewer.OpenDrawing(s_fsdrawing_id, jtnode);

            this.DrawingOk = true;
            this.jtnode = jtnode;

            // Kept for the content list, which is refreshed against this drawing id each time it
            // is shown.
            this.s_currentcadfile_id = s_fsdrawing_id;

        }

        /// <summary>
        /// The class lists IDisposable again, so IDisposable calls and using blocks reach this
        /// method rather than Form.Dispose. It disposes the viewer first, which is null when the
        /// constructor returned early.
        /// </summary>
        public new void Dispose()
        {
            if (this.cadViewer != null)
            {
                this.cadViewer.Dispose();
            }
            base.Dispose();
        }

        private void cadViewer_OnDoubleClickEntity(object sender, GaldeVik.CadViewerSelectionEventArgs e)
        {
            if (e.EntityKeys.Count > 0)
            {
                string s_handle = e.EntityKeys[0].Handle;
                string s_fsdraw = e.EntityKeys[0].FileId;

                // Finds rooms whose handle matches, on a floor whose drawing is the entity's file.
                // The drawing id is placed unquoted in the query.
                DataTable test = HelpClasses.GetDataTable("select r.probldrom_code, r.probld_code from probldrom r, probldfloor f " +
                    "where r.probld_code = f.probld_code and r.probldfloor_code = f.probldfloor_code " +
                    "and r.cad_object_handle = '" + (s_handle ?? "").Replace("'", "''") + "' and f.fm_fsdraw_id = " + s_fsdraw);

                if (test.Rows.Count > 0)
                {
                    if (test.Rows.Count > 1)
                    {
                        cUserMessage.ShowMessage("Dette rommet er koblet mot mer enn et objekt i databasen - viser det første");
                    }

                    cNodeType n = new cNodeType();
                    n.ObjectCategory = "PROBLDROM";
                    // Columns are read by position from the select: [1] is probld_code and [0] is
                    // probldrom_code. Together they give the building->room code that a room node
                    // uses.
                    n.NodeCode = test.Rows[0][1].ToString() + "->" + test.Rows[0][0].ToString();

                    ArrayList editlist = new ArrayList();
                    editlist.Add(n);

                    cJTEvent ev = new cJTEvent();
                    ev.PerformEvent("Get", editlist);
                }
                else
                {
                    cUserMessage.ShowMessage("Dette rommet er ikke koblet mot et objekt i databasen");
                }


            }

        }

        private void cadViewer_cadtoolbarclicked(object sender, EventArgs e)
        {
            string s_evt = ((WELDEBEX.cJTEventArgs)e).EventType;
            if (s_evt.StartsWith("ShowContent"))
            {
                if (this.cadViewer != null)
                {
                    cJTCadContent cc;
                    // The content list is created only once, and its update event is subscribed
                    // only then, so the handler is attached a single time; later clicks reuse the
                    // viewer's list.
                    if (this.cadViewer.CadContentList == null)
                    {
                        cc = new cJTCadContent(cActiveConn.ActiveConn, jtnode);
                        cc.jtupdatedrawing += new EventHandler(cadlist_jtupdatedrawing);
                    }
                    else
                    {
                        cc = (cJTCadContent)this.cadViewer.CadContentList;
                    }
                    this.cadViewer.ShowContent(((WELDEBEX.cJTEventArgs)e).EventParameter, cc);
                    // The list is read back from the viewer after ShowContent, because the viewer
                    // holds the list it shows. It is refreshed for the current drawing only when
                    // present.
                    cc = (cJTCadContent)this.cadViewer.CadContentList;
                    if (cc != null)
                    {
                        cc.UpdateList(this.s_currentcadfile_id);
                    }
                }
            }
            else if (s_evt == "AddTeam")
            {
                // The remaining events are compared exactly, unlike ShowContent, which matches any
                // event type that begins with that text.
                AddCleaningTeam act = new AddCleaningTeam(((WELDEBEX.cJTEventArgs)e).EventObject);
                act.ShowDialog();
            }
            else if (s_evt == "ShowCadTextLegend")
            {
                CadTextIllustrationsForm cti = new CadTextIllustrationsForm((WELDEBEX.cJTEventArgs)e);
                cti.Show();
            }
            else if (s_evt == "RelateToCADObject")
            {
                // RelateCadToObject reads its entity keys, building code and floor code from these
                // same event arguments.
                RelateCadToObject rel = new RelateCadToObject((WELDEBEX.cJTEventArgs)e);
                rel.ShowDialog();
            }
        }

        private void cadViewer_OnSelectedEntities(object sender, GaldeVik.CadViewerSelectionEventArgs e)
        {
            if (this.cadViewer.CadContentList != null)
            {
                ((SeldaNex.cJTCadContent)this.cadViewer.CadContentList).AddToSelection(e);
            }

        }

        private void cadlist_jtupdatedrawing(object sender, EventArgs e)
        {
            if (this.cadViewer != null)
            {
                // Mirrors a mark set or cleared in the content list onto the drawing entity with
                // that handle; e must be a MarkedObjectsChangedEventArgs.
                cadViewer.UpdateSelection(((MarkedObjectsChangedEventArgs)e).CadHandle, ((MarkedObjectsChangedEventArgs)e).AddMark);
            }
        }

        private void cadViewer_caddrawingchanged(object sender, EventArgs e)
        {
            if (this.cadViewer.CadContentList != null)
            {
                ((SeldaNex.cJTCadContent)this.cadViewer.CadContentList).DrawingChanged(e);
            }

        }

        #region Kode for Windows Form Designer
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Text = "Etasjeplan";

        }

        #endregion


    }
}
