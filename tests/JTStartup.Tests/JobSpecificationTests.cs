/*
 * Seeds job specifications and their linked rows into the shared installed database, starts the
 * program as FENRIVIO and checks what a user meets: the focused job spec's detail form and ribbon
 * group, the NS 3459 export wizard reached from the list's right-click menu, a work order made
 * from a job spec, and a job spec saved from a received case. Each test first deletes the rows it
 * inserts, so a rerun on the same database starts from the same state. Data is always written
 * before the program starts, and the main window is shown before FocusJobSpec so that its list
 * binds rows. Failures report the texts gathered in InstalledDatabase.Messages.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// FENRIVIO's module "Jobbspesifikasjoner": its root lists every job specification, the
    /// focused one shows in the detail panel, and the list's right-click "Eksport av
    /// prisforespørsel (NS 3459)" opens the export wizard. Rows use ids 950000-959999.
    /// </summary>
    public class JobSpecificationTests
    {
        /// <summary>A job specification on the lawn of a park in the town "Sentrum S19E", with a keyword and an area.</summary>
        private static void AddParkTask(cDBConn conn)
        {
            // Deletes go from dependent rows to the rows they point at: details, job specs,
            // equipment, land, town, then procedure details, procedure and task type.
            foreach (string table in new[] { "t270jobb_det where objid = 950003", "t29jobb_spesifikasjon where objectid in (950003, 950004)", "utstyr where objid = 950002", "proland where objectid = 950001", "protown where objid = 950030", "std_taskproc_det where taskproc_code = 'S19E.1'", "std_taskproc where taskproc_code = 'S19E.1'", "std_tasktype where tasktype_code = 'S19ET'" })
                InstalledDatabase.Exec(conn, "delete from " + table);
            // The task type S19ET is the top of a two-level code tree; the procedure S19E.1 below
            // it names S19ET as its parent.
            InstalledDatabase.Exec(conn, "insert into std_tasktype (tasktype_code, codelevel, description_no) values (:p0, 1, :p1)", "S19ET", "Skjøtsel av grøntanlegg");
            InstalledDatabase.Exec(conn, "insert into std_taskproc (taskproc_code, parent_code, codelevel, description_no) values (:p0, :p1, 2, :p2)", "S19E.1", "S19ET", "Klipping av plen");
            InstalledDatabase.Exec(conn, "insert into std_taskproc_det (taskproc_code, isyindex, description_no, fieldtype, isyfieldmapping) values (:p0, 1, :p1, :p2, null)", "S19E.1", "Klippehøyde", "TEXT");
            // The detail numbered 100 maps to the field "areal"; the job spec's detail rows below
            // use the same numbers, 1 and 100, giving "5 cm" and 1250.
            InstalledDatabase.Exec(conn, "insert into std_taskproc_det (taskproc_code, isyindex, description_no, fieldtype, isyfieldmapping) values (:p0, 100, :p1, :p2, :p3)", "S19E.1", "Areal", "NUMBER", "areal");
            // The town's name "Sentrum S19E" is the item the export wizard's town list must offer.
            InstalledDatabase.Exec(conn, "insert into protown (protown_code, name, objid) values (:p0, :p1, 950030)", "S19EB", "Sentrum S19E");
            InstalledDatabase.Exec(conn, "insert into proland (objectid, proland_code, description, protown_code, prolandgroup_code) values (950001, :p0, :p1, :p2, :p3)", "S19EP", "Parken S19E", "S19EB", "S19EG");
            // The lawn 950002 hangs under the park 950001 through parent_objid.
            InstalledDatabase.Exec(conn, "insert into utstyr (objid, parent_objid, nivaa, kategori, navn) values (950002, 950001, 3, :p0, :p1)", "U", "Plenen S19E");
            // The job spec sits on the lawn; its js_taskproc_code S19E.1.1 is what the exported
            // XML must carry as an ID.
            InstalledDatabase.Exec(conn, "insert into t29jobb_spesifikasjon (objectid, objid, jobbspes_k, ovskrift, taskproc_code, js_taskproc_code) values (950003, 950002, :p0, :p1, :p2, :p3)", "S19EJ1", "Plenklipping S19E", "S19E.1", "S19E.1.1");
            // One more before it in the list, so that choosing the root does not focus it already.
            InstalledDatabase.Exec(conn, "insert into t29jobb_spesifikasjon (objectid, jobbspes_k, ovskrift) values (950004, :p0, :p1)", "S19EJ0", "Kantklipping S19E");
            InstalledDatabase.Exec(conn, "insert into t270jobb_det (objid, tek_nr, tekn_verdi) values (950003, 1, :p0)", "5 cm");
            InstalledDatabase.Exec(conn, "insert into t270jobb_det (objid, tek_nr, tekn_verdi) values (950003, 100, :p0)", "1250");
        }

        /// <summary>The module's root "Alle jobbspesifikasjoner" chosen and the job spec's row focused in the list.</summary>
        private static SeldaNex.cJTListGrid FocusJobSpec(Form main)
        {
            SeldaNex.cJTNavBarControl nav = InstalledDatabase.Find<SeldaNex.cJTNavBarControl>(main);
            // DoEvents lets the expansion's queued messages run before the group's tree is
            // searched.
            nav.Groups["Jobbspesifikasjoner"].Expanded = true;
            Application.DoEvents();
            TreeView tree = InstalledDatabase.Find<TreeView>(nav.Groups["Jobbspesifikasjoner"].ControlContainer);
            // Choosing the root fills the list named ctl_list with every job spec.
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Alle jobbspesifikasjoner");
            Application.DoEvents();
            SeldaNex.cJTListGrid list = (SeldaNex.cJTListGrid)main.Controls.Find("ctl_list", true).Single();
            ColumnView view = (ColumnView)list.MainView;
            // Single fails the test if S19EJ1 is missing from the list or appears twice.
            view.FocusedRowHandle = Enumerable.Range(0, list.RowsCount).Single(i => view.GetDataRow(i)["jobbspes_k"].ToString() == "S19EJ1");
            Application.DoEvents();
            return list;
        }

        [Fact]
        public void AFocusedJobSpecificationShowsInTheDetailPanelAndItsMenuInTheRibbon()
        {
            AddParkTask(InstalledDatabase.Connect());
            using (Form main = InstalledDatabase.Start("JTAppType=FENRIVIO"))
            {
                // Shown first, as a grid binds its rows only in a shown window.
                main.Show();
                FocusJobSpec(main);
                SeldaNex.cJobSpecificationForm form = InstalledDatabase.Find<SeldaNex.cJobSpecificationForm>(main);
                Assert.True(form != null, string.Join(" | ", InstalledDatabase.Messages));
                Assert.Contains(InstalledDatabase.All(form), c => c.Text == "Plenklipping S19E");
                SeldaNex.cJTRibbonControl ribbon = InstalledDatabase.Find<SeldaNex.cJTRibbonControl>(main);
                // The first ribbon page holds the group grp_node, whose caption is the focused
                // node's name and whose items carry their action names as tags.
                var node = ribbon.Pages[0].Groups.Single(g => g.Name == "grp_node");
                Assert.Contains("ExportToNS3459", node.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Select(l => l.Item.Tag.ToString()));
                Assert.Equal("Plenklipping S19E", node.Text);
                // The user sees the item: on the group's strip (not in its overflow) and not below the page's visible area.
                ToolStripItem export = InstalledDatabase.All(ribbon).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Text == "Eksport av prisforespørsel (NS 3459)");
                Assert.Equal(ToolStripItemPlacement.Main, export.Placement);
                // The strip's parent's parent is the ribbon page; the item's bounds go to screen
                // and then to the page's client coordinates, so Top below 0 or Bottom past the
                // page's height means part of it is clipped.
                Control page = export.Owner.Parent.Parent;
                System.Drawing.Rectangle shown = page.RectangleToClient(export.Owner.RectangleToScreen(export.Bounds));
                Assert.True(shown.Top >= 0 && shown.Bottom <= page.ClientSize.Height, shown + " in " + page.ClientSize);
            }
        }

        [Fact]
        public void TheListsRightClickNS3459ItemOpensTheWizardWhoseExportWritesTheXml()
        {
            AddParkTask(InstalledDatabase.Connect());
            string file = Path.Combine(Path.GetTempPath(), "jtstartup-tests", "s19e-ns3459.xml");
            File.Delete(file);
            using (Form main = InstalledDatabase.Start("JTAppType=FENRIVIO"))
            {
                main.Show();
                SeldaNex.cJTListGrid list = FocusJobSpec(main);
                // The menu is shown once so its items are there, the export item is kept, and the
                // menu is closed before the item is clicked.
                list.ContextMenuStrip.Show(list, 5, 5);
                Application.DoEvents();
                ToolStripItem item = list.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Eksport av prisforespørsel (NS 3459)");
                list.ContextMenuStrip.Close();

                // The wizard is modal: a timer of the window's thread fills it in and presses Eksporter.
                using (Timer timer = new Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) =>
                    {
                        // Ticks before the wizard opens find no wizard and wait for the next tick.
                        NS3459Export.View.ExportWizard wizard = Application.OpenForms.OfType<NS3459Export.View.ExportWizard>().FirstOrDefault();
                        if (wizard == null) return;
                        timer.Stop();
                        // The text boxes are filled by their order in the wizard's controls; the
                        // fourth takes the output path.
                        TextBox[] texts = wizard.Controls.OfType<TextBox>().ToArray();
                        texts[0].Text = "Parkvesenet";
                        texts[1].Text = "Ola";
                        texts[2].Text = "Plenklipping S19E 2027";
                        texts[3].Text = file;
                        CheckedListBox towns = wizard.Controls.OfType<CheckedListBox>().First();
                        // IndexOf gives -1 if the town is not offered, and checking item -1
                        // throws.
                        towns.SetItemChecked(towns.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf("Sentrum S19E"), true);
                        wizard.Controls.OfType<Button>().Single(b => b.Text == "Eksporter").PerformClick();
                        // Closing a wizard still open ends the modal loop, so the click below
                        // returns even when the export stops early.
                        if (wizard.Visible) wizard.Close();
                    };
                    timer.Start();
                    // PerformClick blocks while the modal wizard runs; the timer ticks on this
                    // same thread inside the wizard's message loop.
                    item.PerformClick();
                }
            }

            // The program reports a finished export only as a message, kept in Messages while
            // message boxes are suppressed.
            string messages = string.Join(" | ", InstalledDatabase.Messages);
            Assert.True(messages.Contains("Prisforespørselen er eksportert til " + file), messages);
            // Reading the file back with the NS 3459 library also checks that the XML parses as
            // that format.
            var read = (Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NS3459)Welralio.ByggOffice.NS3459.v2012Lib.ClassFactory.FromXmlFile(file);
            Assert.Equal("Plenklipping S19E 2027", read.Prisforesporsel.Generelt.Informasjon);
            Assert.Contains("<ID>S19E.1.1</ID>", File.ReadAllText(file));
        }

        [Fact]
        public void AWorkOrderFromAJobSpecificationWithADocumentIsSavedWithTheDocument()
        {
            cDBConn conn = InstalledDatabase.Connect();
            // Rows go from the document link up to the equipment, the reverse of the inserts
            // below.
            foreach (string table in new[] { "t132dok_jobb where dok_ref = 'S19ED1'", "t110dok_dokument where objectid = 950042", "t29jobb_spesifikasjon where objectid = 950041", "utstyr where objid = 950040" })
                InstalledDatabase.Exec(conn, "delete from " + table);
            InstalledDatabase.Exec(conn, "insert into utstyr (objid, parent_objid, kategori, nivaa, navn, k1, k2, k3) values (950040, 1, :p0, 3, :p1, :p2, :p3, :p4)", "U", "Pumpe S19E", "ANDREBYDELER", "ANDREANLEGG", "S19EU");
            InstalledDatabase.Exec(conn, "insert into t29jobb_spesifikasjon (objectid, objid, jobbspes_k, ovskrift) values (950041, 950040, :p0, :p1)", "S19EJ2", "Smøring S19E");
            InstalledDatabase.Exec(conn, "insert into t110dok_dokument (objectid, dok_ref, rev, dok_tittel) values (950042, :p0, :p1, :p2)", "S19ED1", "0", "Smøreplan S19E");
            // This row ties the document S19ED1 to the job spec through the job spec's objectid
            // 950041.
            InstalledDatabase.Exec(conn, "insert into t132dok_jobb (objectid, dok_ref, rev) values (950041, :p0, :p1)", "S19ED1", "0");
            using (Form main = InstalledDatabase.Start("JTAppType=FENRIVIO"))
            {
                // As a defect makes its work order from a job specification (cDefectMail.AddJob).
                WELDEBEX.cNodeType spec = new WELDEBEX.cNodeType { NodeCode = "950041", JSCode = "950041", NodeName = "Smøring S19E", ObjectCategory = "JS", NodeLevel = 1, NodeDate = System.DateTime.Today };
                WELDEBEX.cNodeType equipment = new WELDEBEX.cNodeType { NodeCode = "950040", ObjectCategory = "U" };
                WELDEBEX.cJob job = new WELDEBEX.cJob(JTDBConn.cActiveConn.ActiveConn);
                DataSet ds = null;

                // The work order must land on the equipment 950040 and bring the job spec's
                // document link along under the work order's own objectid.
                Assert.Equal("OK", job.CreateJob(spec, equipment, ref ds, true, "New_WorkOrderFromTemplate"));
                Assert.Equal("950040", WELDEBEX.cDBQuery.Text(conn, "select objid from t24jobb_historikk where objectid = ?", job.ObjectID));
                Assert.Equal("S19ED1", WELDEBEX.cDBQuery.Text(conn, "select dok_ref from t132dok_jobb where objectid = ?", job.ObjectID));
            }
        }

        [Fact]
        public void AJobSpecificationMadeFromAReceivedCaseMarksTheCaseAsInWork()
        {
            cDBConn conn = InstalledDatabase.Connect();
            // Both the case and any job spec with code S52J1 left by an earlier run are removed.
            InstalledDatabase.Exec(conn, "delete from t142mottak where melding_id = 950051");
            InstalledDatabase.Exec(conn, "delete from t29jobb_spesifikasjon where jobbspes_k = 'S52J1'");
            // The case starts in status R.
            InstalledDatabase.Exec(conn, "insert into t142mottak (melding_id, status, mottatt_av, merknad) values (950051, :p0, :p1, :p2)", "R", "S52", "Lekkasje S52");
            using (InstalledDatabase.Start("JTAppType=FENRIVIO"))
            {
                // The program is started so that its active connection and settings exist while
                // the job spec is built on the test's own connection.
                WELDEBEX.cJobSpes js = new WELDEBEX.cJobSpes(conn, "JS", 1);
                DataRow row = js.DSObject.Tables["t29jobb_spesifikasjon"].NewRow();
                row["jobbspes_k"] = "S52J1";
                row["ovskrift"] = "Tetting S52";
                js.DSObject.Tables["t29jobb_spesifikasjon"].Rows.Add(row);
                // A MOTTAK node with the case's id tells the new job spec which received case it
                // comes from.
                Assert.True(js.SetInitData(new WELDEBEX.cNodeType { NodeType = "MOTTAK", NodeCode = "950051" }, row));

                Assert.Equal("OK", js.Save());
                // Saving moves the case to status W and writes the new job spec's objectid into
                // the case.
                Assert.Equal("W", WELDEBEX.cDBQuery.Text(conn, "select status from t142mottak where melding_id = 950051"));
                Assert.Equal(WELDEBEX.cDBQuery.Text(conn, "select objectid from t29jobb_spesifikasjon where jobbspes_k = 'S52J1'"), WELDEBEX.cDBQuery.Text(conn, "select objectid from t142mottak where melding_id = 950051"));
            }
        }

        [Fact]
        public void AJobSpecificationsDataSetRelatesItsDetailRowsAndLinkedJobSpecs()
        {
            // The relation tables' keys (objid, objectid_a, objectid_b) take the type of the job
            // spec's objectid, or the data set is not made and no form can load a job spec.
            WELDEBEX.cJobSpes js = new WELDEBEX.cJobSpes(InstalledDatabase.Connect(), "JS", 1);
            // A null DSObject means the data set could not be made.
            Assert.NotNull(js.DSObject);
            foreach (string relation in new[] { "rel_t270jobb_det", "t73rel_jobbspes_a", "t73rel_jobbspes_b" })
                Assert.True(js.DSObject.Relations.Contains(relation), relation);
        }
    }
}
