/*
 * Shows the drawing file behind a tree node together with its last scan, floor and counts of
 * scanned, imported and room rows, then deletes the selected kinds along with the drawing row
 * itself. The constructor resolves the file id and calls UpdateScanData, which fills the read-only
 * fields and records the building and floor codes that the delete handler reuses later. Both
 * buttons end the dialog by setting DialogResult.
 */
using System;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;

namespace GaldeVik.Import
{
    public partial class DeleteCad : DevExpress.XtraEditors.XtraForm
    {


        /// <summary>
        /// Holds the drawing's numeric id as text, or "" when the lookup fails, and is concatenated
        /// directly into every query.
        /// </summary>
        private string drawingid = "";
        /// <summary>
        /// The building and floor codes linked to the drawing, with single quotes doubled so they
        /// can sit inside SQL string literals; both stay "" when no floor row references the
        /// drawing.
        /// </summary>
        private string probld = "";
        private string probldfloor = "";

        public DeleteCad()
        {
            InitializeComponent();
        }


        public DeleteCad(WELDEBEX.cNodeType jtnode, string sevent) : this()
        {
            parentnode = jtnode;
            drawingid = WELDEBEX.cCadObject.GetFileID(JTDBConn.cActiveConn.ActiveConn, parentnode);
            long fileId;
            // An id that does not parse as a number is cleared, so the checks below treat it like
            // a missing drawing.
            if (!long.TryParse(drawingid, out fileId))
            {
                drawingid = "";
            }
            if (drawingid == "" || drawingid == "0")
            {
                btndelete.Enabled = false;
            }
            UpdateScanData();
        }


        private void UpdateScanData()
        {
            // Only a real id, neither "" nor "0", is queried; otherwise the text fields are
            // blanked.
            if (drawingid.Length > 0 && drawingid != "0")
            {
                drawing_name.EditValue = NordeNia.HelpClasses.GetDBText("select drawing_name from fsdraw where fsdraw_id = " + drawingid).ToString();

                string sqlcmd = "select max(date_run) from cadscan where fsdraw_id = " + drawingid;
                sist_skannet.EditValue = NordeNia.HelpClasses.GetDBText(sqlcmd).ToString();

                sqlcmd = "select max(fsuser_code) from cadscan where fsdraw_id = " + drawingid;
                skannet_av.EditValue = NordeNia.HelpClasses.GetDBText(sqlcmd).ToString();

                System.Data.DataTable datrom = NordeNia.HelpClasses.GetDataTable("select * from probldfloor where fm_fsdraw_id = " + drawingid);
                // Only the first floor row found for the drawing is used.
                if (datrom.Rows.Count > 0)
                {
                    probld = datrom.Rows[0]["probld_code"].ToString().Replace("'", "''");
                    probldfloor = datrom.Rows[0]["probldfloor_code"].ToString().Replace("'", "''");

                    floorname.EditValue = NordeNia.HelpClasses.GetDBText("select pro.name || ' - ' || probld.name || ' - ' || probldfloor.description from probldfloor inner join probld on probldfloor.probld_code = probld.probld_code left outer join pro on probld.pro_code = pro.pro_code where probldfloor.probld_code = '" + probld + "' and probldfloor.probldfloor_code = '" + probldfloor + "'").ToString();
                }

                drawing_name.EditValue = NordeNia.HelpClasses.GetDBText("select drawing_name from fsdraw where fsdraw_id = " + drawingid).ToString();
                antscan.EditValue = NordeNia.HelpClasses.GetDBInt("select count(*) from cadscan where fsdraw_id = " + drawingid);
                // Scan and import deletion are ticked by default, while room deletion is left
                // unticked unless the user checks it.
                slettscan.Checked = true;
                antimp.EditValue = NordeNia.HelpClasses.GetDBInt("select count(*) from cadimport where fsdraw_id = " + drawingid);
                slettimp.Checked = true;
                // Counts only rooms that carry a CAD object handle on the floor found above, which
                // are the same rows the delete handler removes.
                antrom.EditValue = NordeNia.HelpClasses.GetDBInt("select count(*) from probldrom where cad_object_handle is not null and probld_code = '" + probld + "' and probldfloor_code = '" + probldfloor + "'");
            }
            else
            {
                drawing_name.EditValue = "";
                sist_skannet.EditValue = "";
                skannet_av.EditValue = "";
                drawing_name.EditValue = "";
                floorname.EditValue = "";
            }
        }

        private WELDEBEX.cNodeType parentnode;

        /// <summary>
        /// Wired to btndelete: it runs the ticked deletions, unlinks the floor, then deletes the
        /// drawing row whatever was ticked.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (slettscan.Checked)
            {
                NordeNia.HelpClasses.RunDeleteCommand("delete from cadscan where fsdraw_id = " + drawingid);
            }
            if (slettimp.Checked)
            {
                NordeNia.HelpClasses.RunDeleteCommand("delete from cadimport where fsdraw_id = " + drawingid);
            }
            if (slettrom.Checked)
            {
                NordeNia.HelpClasses.RunDeleteCommand("delete from probldrom where cad_object_handle is not null and probld_code = '" + probld + "' and probldfloor_code = '" + probldfloor + "'");
            }
            // The floor's reference is cleared before the fsdraw row is deleted, so no probldfloor
            // row still points at the removed drawing.
            NordeNia.HelpClasses.RunUpdateCommand("update probldfloor set fm_fsdraw_id = null where fm_fsdraw_id = " + drawingid);
            NordeNia.HelpClasses.RunDeleteCommand("delete from fsdraw where fsdraw_id = " + drawingid);
            // Setting DialogResult closes a form that was shown with ShowDialog and tells the
            // caller the deletion ran.
            this.DialogResult = DialogResult.OK;
        }

        private void simpleButton1_Click_1(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
