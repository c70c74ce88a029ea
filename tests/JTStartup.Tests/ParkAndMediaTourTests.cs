/*
 * Seeds one district, one park, two outdoor objects, one process and one defect, then opens the
 * park main window on them. Each test then drives one part of that window as a user would and
 * reads what it shows. OpenPark deletes every row before it inserts it again, so a rerun, or a run
 * after a failed one, always starts from the same rows. Every test disposes the window in finally,
 * so a failed assertion does not leave it open for the tests that follow.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The park window (FentaFen) with a user's park data: a district, a park in it, two outdoor
    /// objects (utstyr of category UTEOBJ) with a process list (std_taskproc) and a defect on
    /// one of them. Rows use ids 1040000-1049999, codes S20G-.
    /// </summary>
    public class ParkAndMediaTourTests
    {
        private static Form OpenPark()
        {
            cDBConn conn = InstalledDatabase.Connect();
            // Rows are removed by the same keys they are inserted with below, so the inserts
            // cannot meet a duplicate key left by an earlier run.
            InstalledDatabase.Exec(conn, "delete from protown where objid = ?", 1040002);
            InstalledDatabase.Exec(conn, "delete from proland where objectid = ?", 1040003);
            InstalledDatabase.Exec(conn, "delete from utstyr where objid between ? and ?", 1040011, 1040012);
            InstalledDatabase.Exec(conn, "delete from t119feil where objectid = ?", 1040061);
            InstalledDatabase.Exec(conn, "delete from std_taskproc where taskproc_code = ?", "S20G-P1");
            InstalledDatabase.Exec(conn, "insert into protown (protown_code, name, objid) values (?, ?, ?)", "S20G-T1", "Sentrum S20G", 1040002);
            InstalledDatabase.Exec(conn, "insert into proland (proland_code, description, protown_code, objectid) values (?, ?, ?, ?)", "S20G-A1", "Byparken S20G", "S20G-T1", 1040003);
            // One template serves both objects. Both get group S20G/BENK, which the process
            // S20G-P1 below is stored for. They differ only in objid, name and utstyr_k (BENK or
            // TRE), and later tests use utstyr_k to tell which row was opened.
            string sql = "insert into utstyr (objid, parent_objid, kategori, nivaa, navn, proland_code, utstyr_k, objgrp_code, objgrp_type, opprettet_dato, timestamp) values (?, 0, 'UTEOBJ', 1, ?, 'S20G-A1', ?, 'S20G', 'BENK', ?, 1)";
            InstalledDatabase.Exec(conn, sql, 1040011, "Benk S20G", "BENK", System.DateTime.Today);
            InstalledDatabase.Exec(conn, sql, 1040012, "Eik S20G", "TRE", System.DateTime.Today);
            InstalledDatabase.Exec(conn, "insert into std_taskproc (taskproc_code, description_no, objgrp_code, objgrp_type) values (?, ?, ?, ?)", "S20G-P1", "Maling S20G", "S20G", "BENK");
            // The defect hangs on objid 1040011, the bench, so the defect list is expected to
            // carry its name "Knekt benk S20G".
            InstalledDatabase.Exec(conn, "insert into t119feil (objectid, objid, type, kategori, navn, dato, status, opprettet_av) values (?, ?, ?, ?, ?, ?, ?, ?)",
                1040061, 1040011, "F", "F", "Knekt benk S20G", System.DateTime.Today, "R", "DRAVORIA");
            conn.CloseDB();
            return InstalledDatabase.OpenMain("FentaFen");
        }

        [Fact]
        public void DefectLinkListsTheOpenDefects()
        {
            Form frm = OpenPark();
            try
            {
                // The stored query selects from t119feil unaliased: its field list is t119feil.*, not r.*.
                InstalledDatabase.ClickLink(frm, "Feil", "Åpne feilmeldinger");
                // Both a data value and a caption are checked: the rows must come back, and the
                // list's column captions must be applied.
                Assert.Contains("Knekt benk S20G", InstalledDatabase.Column(InstalledDatabase.List(frm), "navn"));
                Assert.Contains("Tittel", InstalledDatabase.Captions(InstalledDatabase.List(frm)));
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void DistrictNodeOfTheParkTreeShowsTheDistrict()
        {
            Form frm = OpenPark();
            try
            {
                // The node's rows are read as table BYDELER: its code is the category's key protown_code, not the objid.
                TreeNode node = InstalledDatabase.Child(InstalledDatabase.TreeRoot(frm, "Parkanlegg", "Bydeler"), "Sentrum S20G");
                // Setting SelectedNode and then pumping messages lets the window's selection
                // handling fill the detail panel before it is read.
                node.TreeView.SelectedNode = node;
                Application.DoEvents();
                Control detail = InstalledDatabase.Detail(frm);
                // S20G-T1 is the protown_code stored with "Sentrum S20G", so the detail is
                // expected to show that district's own row.
                Assert.Equal("S20G-T1", InstalledDatabase.Value(detail, "PROTOWN_CODE"));
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void NewParkObjectsListHasCaptionsAndOpensTheObject()
        {
            Form frm = OpenPark();
            try
            {
                InstalledDatabase.ClickLink(frm, "Parkanlegg", "Nye og endrede parkobjekter");
                SeldaNex.cJTListGrid list = InstalledDatabase.List(frm);
                // The captions must match exactly and in this order.
                Assert.Equal(new[] { "Navn", "Type", "Parkanlegg", "Opprettet", "Endret" }, InstalledDatabase.Captions(list));
                // Eik is chosen because its utstyr_k, TRE, differs from the bench's BENK. The
                // value read back therefore shows that the chosen row was opened, not just some
                // object.
                Form window = InstalledDatabase.OpenRow(list, "navn", "Eik S20G");
                Assert.Equal("TRE", InstalledDatabase.Value(window, "UTSTYR_K"));
                window.Dispose();
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void ParkObjectSearchFindsTheOutdoorObjects()
        {
            Form frm = OpenPark();
            try
            {
                // The search term is lower case while the names hold "S20G", so finding both
                // objects means the search ignores case.
                InstalledDatabase.Search(frm, "s20g", "Parkobjekter");
                SeldaNex.cJTListGrid list = InstalledDatabase.List(frm);
                // The names are sorted before they are compared, because the list's row order is
                // not checked here.
                Assert.Equal(new[] { "Benk S20G", "Eik S20G" }, InstalledDatabase.Column(list, "navn").OrderBy(s => s).ToArray());
                Assert.Contains("Parkanlegg", InstalledDatabase.Captions(list));
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void ParkObjectsProcessListShowsTheDescriptionsOfTheUsersLanguage()
        {
            Form frm = OpenPark();
            try
            {
                // The process field's select names description_lang: the column of the user's language.
                InstalledDatabase.Search(frm, "benk s20g", "Parkobjekter");
                // The bench is opened because its group, S20G/BENK, is the one the process S20G-P1
                // was stored for.
                Form window = InstalledDatabase.OpenRow(InstalledDatabase.List(frm), "navn", "Benk S20G");
                DataTable processes = (DataTable)((DevExpress.XtraEditors.LookUpEdit)window.Controls.Find("TASKPROC_CODE", true).Single()).Properties.DataSource;
                // Column 1 of the lookup's table holds the description. Only description_no was
                // filled for S20G-P1, so its text appears only if the user's language column is
                // description_no.
                Assert.Contains(processes.Rows.Cast<DataRow>(), r => r[1].ToString() == "Maling S20G");
                window.Dispose();
            }
            finally
            {
                frm.Dispose();
            }
        }
    }
}
