/*
 * Runs the jobs that the program's windows hand to its modules, directly against the installed
 * database, and checks the files, mails and rows they produce. A class fixture starts the main
 * window once, so the program is logged on for every test, and closes it after the last one.
 * AddParkTask builds a park with one piece of equipment and a job specification with detail rows,
 * used again by the export and synchronisation tests. LocalSmtp and PointMailAt send the program's
 * mail to a one-shot listener on the loopback address, so the sent text can be read back. Each
 * test deletes its own rows before it inserts them, so it can run again on the same database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The jobs the program's windows hand to the module parts (NS 3459 export, e-mail, message
    /// screens, equipment synchronisation, budget export), run through the handler the window calls
    /// on the installed database, logged on as the owner, with rows of ids 800000-899999.
    /// </summary>
    public class ModuleJobTests : IClassFixture<ModuleJobTests.LoggedOn>
    {
        /// <summary>
        /// The owner logged on to the installed database through the program's start (main window),
        /// once for these tests, closed after them.
        /// </summary>
        public sealed class LoggedOn : IDisposable
        {
            /// <summary>
            /// Kept open for the whole class; only the search test uses the window itself, the rest
            /// rely on the logon the start made.
            /// </summary>
            public readonly Form Main;

            public LoggedOn()
            {
                Main = InstalledDatabase.Start("JTAppType=FENRIVIO");
                // A start that gives anything but a main window fails the fixture's constructor,
                // and so every test of the class.
                Assert.True(Main is SeldaNex.GARDETOMain, string.Join(" | ", InstalledDatabase.Messages));
            }

            public void Dispose()
            {
                // Runs once, after the last test of the class.
                Main.Dispose();
            }
        }

        private readonly LoggedOn fixture;

        public ModuleJobTests(LoggedOn fixture)
        {
            // xunit hands the one shared fixture to each new instance of the class.
            this.fixture = fixture;
        }

        private static DataTable Select(cDBConn conn, string sql)
        {
            DataTable dt = new DataTable();
            // GetDataTable fills the table through ref and returns "OK" on success; any other text
            // fails here and shows that text.
            Assert.Equal("OK", conn.GetDataTable(ref dt, sql));
            return dt;
        }

        /// <summary>A job specification on a piece of equipment of a park, with a quantity and a keyword.</summary>
        private static void AddParkTask(cDBConn conn)
        {
            // Deletes dependent rows before the rows they point to: details, job specification,
            // equipment, park, then the procedure details, procedure and task type.
            foreach (string table in new[] { "t270jobb_det where objid = 800003", "t29jobb_spesifikasjon where objectid = 800003", "utstyr where objid = 800002", "proland where objectid = 800001", "std_taskproc_det where taskproc_code = 'H19B.1'", "std_taskproc where taskproc_code = 'H19B.1'", "std_tasktype where tasktype_code = 'H19BT'" })
                InstalledDatabase.Exec(conn, "delete from " + table);
            // Task type H19BT at level 1 is the parent of procedure H19B.1 at level 2.
            InstalledDatabase.Exec(conn, "insert into std_tasktype (tasktype_code, codelevel, description_no) values (:p0, 1, :p1)", "H19BT", "Skjøtsel av grøntanlegg");
            InstalledDatabase.Exec(conn, "insert into std_taskproc (taskproc_code, parent_code, codelevel, description_no) values (:p0, :p1, 2, :p2)", "H19B.1", "H19BT", "Klipping av plen");
            // Detail index 1 is a text field with no mapping; index 100 is a number field mapped
            // to areal.
            InstalledDatabase.Exec(conn, "insert into std_taskproc_det (taskproc_code, isyindex, description_no, fieldtype, isyfieldmapping) values (:p0, 1, :p1, :p2, null)", "H19B.1", "Klippehøyde", "TEXT");
            InstalledDatabase.Exec(conn, "insert into std_taskproc_det (taskproc_code, isyindex, description_no, fieldtype, isyfieldmapping) values (:p0, 100, :p1, :p2, :p3)", "H19B.1", "Areal", "NUMBER", "areal");
            // Park 800001 with town code H19BB and group code H19BG, which the export's town
            // filter and the synchronisation use.
            InstalledDatabase.Exec(conn, "insert into proland (objectid, proland_code, description, protown_code, prolandgroup_code) values (800001, :p0, :p1, :p2, :p3)", "H19BP", "Parken", "H19BB", "H19BG");
            // Equipment 800002 at level 3 under the park, in element group H19BE with type H19BE1.
            InstalledDatabase.Exec(conn, "insert into utstyr (objid, parent_objid, nivaa, kategori, navn, objgrp_code, objgrp_type) values (800002, 800001, 3, :p0, :p1, :p2, :p3)", "U", "Plenen", "H19BE", "H19BE1");
            // Job specification 800003 on the equipment, with procedure H19B.1 and the full task
            // code H19B.1.1 that the export writes as the post's ID.
            InstalledDatabase.Exec(conn, "insert into t29jobb_spesifikasjon (objectid, objid, jobbspes_k, ovskrift, kommentar, taskproc_code, js_taskproc_code) values (800003, 800002, :p0, :p1, :p2, :p3, :p4)", "H19BJ1", "Plenklipping i parken", "Hver uke", "H19B.1", "H19B.1.1");
            // tek_nr 1 and 100 match the two detail indexes: "5 cm" for the text field and 1250
            // for the area.
            InstalledDatabase.Exec(conn, "insert into t270jobb_det (objid, tek_nr, tekn_verdi) values (800003, 1, :p0)", "5 cm");
            InstalledDatabase.Exec(conn, "insert into t270jobb_det (objid, tek_nr, tekn_verdi) values (800003, 100, :p0)", "1250");
        }

        [Fact]
        public void NS3459ExportWritesThePriceRequestOfAJobSpecification()
        {
            {
                cDBConn conn = InstalledDatabase.Connect();
                AddParkTask(conn);
                // A fixed name in a temporary folder, shared only with this test.
                string file = Path.Combine(Path.GetTempPath(), "jtstartup-tests", "h19b-ns3459.xml");
                // Deleted first, so the File.Exists check can pass only on a file this run wrote.
                File.Delete(file);
                // What the wizard's Export button hands on: its fields and the town filter checked.
                NS3459Export.Controller.ExportController ec = new NS3459Export.Controller.ExportController
                {
                    FirmaName = "Parkvesenet", PersonName = "Ola", ExportInformation = "Plenklipping 2027", ExportFileName = file,
                    PostnrPlanLevelCodes = new Hashtable(), PostnrPlanLevelNames = new Hashtable(),
                    ProTownCode = new List<string> { "H19BB" }, ProlandGroupCode = new List<string>(), ProlandCode = new List<string>(),
                    ObjectGroupCode = new List<string>(), ObjectGroupType = new List<string>()
                };
                // Writes the file before it returns, which the next assert needs; only town H19BB
                // is in the filter and the other filter lists are empty.
                ec.ExportToNS3459();

                Assert.True(File.Exists(file));
                // Parsing the file back through the NS 3459 library shows it is readable and that
                // the information text went through unchanged.
                var read = (Welralio.ByggOffice.NS3459.v2012Lib.ns3459.NS3459)Welralio.ByggOffice.NS3459.v2012Lib.ClassFactory.FromXmlFile(file);
                Assert.Equal("Plenklipping 2027", read.Prisforesporsel.Generelt.Informasjon);
                // One post: the task's full code, its keyword and its area from the detail rows.
                string xml = File.ReadAllText(file);
                Assert.Contains("<ID>H19B.1.1</ID>", xml);
                Assert.Contains("<Tekst>5 cm</Tekst>", xml);
                Assert.Contains("<Mengde>1250</Mengde>", xml);
            }
        }

        [Fact]
        public void AJobSpecificationFoundBySearchOffersTheNS3459ExportInTheRibbon()
        {
            cDBConn conn = InstalledDatabase.Connect();
            // No objid: the job specification belongs to no equipment, and only its code is
            // searched for.
            InstalledDatabase.Exec(conn, "delete from t29jobb_spesifikasjon where objectid = 890003");
            InstalledDatabase.Exec(conn, "insert into t29jobb_spesifikasjon (objectid, jobbspes_k, ovskrift) values (890003, :p0, :p1)", "S19CJ1", "Smøring S19C");
            Form main = fixture.Main;
            // The shared main window is shown and its messages handled before its controls are
            // used.
            main.Show();
            Application.DoEvents();
            // The search module with only job specifications checked (a user's free text search).
            SeldaNex.cJTNavBarControl nav = InstalledDatabase.Find<SeldaNex.cJTNavBarControl>(main);
            // The search group is expanded and messages handled before the search control is
            // looked up in its container.
            nav.Groups["Search"].Expanded = true;
            Application.DoEvents();
            SeldaNex.cSearch search = InstalledDatabase.Find<SeldaNex.cSearch>(nav.Groups["Search"].ControlContainer);
            foreach (Control c in InstalledDatabase.All(search))
                if (c is SeldaNex.cJTCheckEdit) ((SeldaNex.cJTCheckEdit)c).Checked = c.Text == "Jobbspesifikasjoner";
            // A code search, run as the search form runs it.
            search.PerformSimpleSearchFormCode("S19CJ1");
            Application.DoEvents();

            // The row is a job specification (its isykategori) and gives the ribbon the JS menu elements.
            SeldaNex.cJTListGrid list = (SeldaNex.cJTListGrid)main.Controls.Find("ctl_list", true).Single();
            // The found row's node carries category JS.
            Assert.Equal("JS", list.FirstSelectedRowNode.ObjectCategory);
            SeldaNex.cJTRibbonControl ribbon = InstalledDatabase.Find<SeldaNex.cJTRibbonControl>(main);
            // The group named grp_node on the first ribbon page must hold an item whose Tag is
            // ExportToNS3459.
            var node = ribbon.Pages[0].Groups.Single(g => g.Name == "grp_node");
            Assert.Contains("ExportToNS3459", node.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Select(l => l.Item.Tag.ToString()));
        }

        /// <summary>
        /// A small SMTP listener on 127.0.0.1 (a free port): takes one mail and keeps its DATA text.
        /// </summary>
        internal sealed class LocalSmtp : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port; Port reads the one it picked once the
            /// listener has started.
            /// </summary>
            private readonly System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            private readonly System.Threading.Thread thread;
            /// <summary>
            /// Written by the listener thread and read by the test after Dispose has joined that
            /// thread.
            /// </summary>
            public string Data = "";
            public int Port { get { return ((System.Net.IPEndPoint)listener.LocalEndpoint).Port; } }

            public LocalSmtp()
            {
                // Started in the constructor, so Port is valid as soon as the object exists.
                listener.Start();
                // A background thread, so a listener still waiting never keeps the test process
                // alive.
                thread = new System.Threading.Thread(Serve) { IsBackground = true };
                thread.Start();
            }

            private void Serve()
            {
                try
                {
                    // Accepts exactly one connection; once it ends, the thread ends.
                    using (var client = listener.AcceptTcpClient())
                    using (var stream = client.GetStream())
                    using (var reader = new StreamReader(stream))
                    using (var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        // The greeting goes first, since the client waits for it before sending
                        // anything.
                        writer.WriteLine("220 localhost");
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // Commands are compared in upper case, so EHLO and helo are treated
                            // alike.
                            string cmd = line.ToUpperInvariant();
                            if (cmd.StartsWith("EHLO") || cmd.StartsWith("HELO"))
                                writer.WriteLine("250 localhost");
                            else if (cmd == "DATA")
                            {
                                writer.WriteLine("354 go on");
                                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                                // Collects the message lines up to the lone "." that ends DATA;
                                // each line is kept exactly as received.
                                while ((line = reader.ReadLine()) != null && line != ".")
                                    sb.AppendLine(line);
                                // Only the last message is kept if more than one DATA arrives.
                                Data = sb.ToString();
                                writer.WriteLine("250 queued");
                            }
                            else if (cmd == "QUIT")
                            {
                                writer.WriteLine("221 bye");
                                break;
                            }
                            else
                                writer.WriteLine("250 ok");
                        }
                    }
                }
                catch (Exception)
                {
                    // The listener was stopped with no mail.
                }
            }

            public void Dispose()
            {
                // Stopping the listener ends a waiting accept with an exception, which Serve
                // catches; Join then waits at most five seconds for the thread.
                listener.Stop();
                thread.Join(5000);
            }
        }

        /// <summary>jtparameters SMTPHost/SMTPPort pointed at the listener, read again by 004.</summary>
        internal static void PointMailAt(cDBConn conn, LocalSmtp smtp)
        {
            // Removes the rows by this class's keys and by name, so exactly one SMTPHost row and
            // one SMTPPort row remain after the inserts.
            InstalledDatabase.Exec(conn, "delete from jtparameters where nokkel in (800001, 800002)");
            InstalledDatabase.Exec(conn, "delete from jtparameters where parametername in ('SMTPHost', 'SMTPPort')");
            InstalledDatabase.Exec(conn, "insert into jtparameters (parametername, parametervalue, nokkel) values ('SMTPHost', :p0, 800001)", "127.0.0.1");
            InstalledDatabase.Exec(conn, "insert into jtparameters (parametername, parametervalue, nokkel) values ('SMTPPort', :p0, 800002)", smtp.Port.ToString());
            // The mail module keeps host and port in static fields; setting them to null makes it
            // read the new rows again.
            EMailManagement.HelperFunctions.UserMessages.SMTPHost = null;
            EMailManagement.HelperFunctions.UserMessages.SMTPPort = null;
            // All jtexternalsetup rows are replaced by one STANDARD row with AUTOSEND and a sender
            // address and name.
            InstalledDatabase.Exec(conn, "delete from jtexternalsetup");
            InstalledDatabase.Exec(conn, "insert into jtexternalsetup (inst_type, mail_sendtype, mail_fromaddresstype, mail_fromaddress, mail_fromname) values ('STANDARD', 'AUTOSEND', 'MUTUAL', :p0, :p1)", "drift@example.org", "Driftsavdelingen");
            // Person H19BP1 with the address the mail tests expect as the recipient.
            InstalledDatabase.Exec(conn, "delete from t146person where person_k = 'H19BP1'");
            InstalledDatabase.Exec(conn, "insert into t146person (person_k, person_t, epost, objectid) values ('H19BP1', 'Kari Nordmann', :p0, 800020)", "kari@example.org");
        }

        [Fact]
        public void WorkOrderMailGoesToTheResponsiblePersonWhenItsStatusChanged()
        {
            using (LocalSmtp smtp = new LocalSmtp())
            {
                cDBConn conn = InstalledDatabase.Connect();
                PointMailAt(conn, smtp);
                // The rule for work orders in status H19B: automatic ('J'), sent to the
                // responsible person.
                InstalledDatabase.Exec(conn, "delete from emailnotifications where category = 'WO' and status = 'H19B'");
                InstalledDatabase.Exec(conn, "insert into emailnotifications (category, status, auto, to_person, subject_no, body_no) values ('WO', 'H19B', 'J', 'ANSVARLIG', :p0, :p1)", "Ny arbeidsordre", "Du er ansvarlig for denne ordren.");
                InstalledDatabase.Exec(conn, "delete from t24jobb_historikk where objectid = 800010");
                // The responsible person is named by the same full name as the t146person row
                // above.
                InstalledDatabase.Exec(conn, "insert into t24jobb_historikk (objectid, objid, navn, status_k, ansvarlig, plan_dato) values (800010, 800002, :p0, 'H19B', 'Kari Nordmann', :p1)", "Skift lyspære i gangen", new DateTime(2027, 1, 4));

                // What a saved work order's AutoMail hands on (cObjectForm): the automatic mail of 004.
                using (EMailManagement.Controllers.MailController mail = new EMailManagement.Controllers.MailController("J", "800010", true))
                {
                    // The H19B rule applies and the order has not yet been mailed for that status.
                    Assert.True(mail.MailShouldBeSent);
                    string result = mail.SendEMail();
                    // The returned text names the recipient's address.
                    Assert.Contains("kari@example.org", result);
                }
                // Disposing joins the listener thread, so Data is complete before it is read.
                smtp.Dispose();
                Assert.Contains("To: \"Kari Nordmann\" <kari@example.org>", smtp.Data);
                Assert.Contains("Ny arbeidsordre", smtp.Data);
                // The work order is stamped as mailed with its status, so the next save sends no second mail.
                Assert.Equal("H19B;", Select(conn, "select epost_status from t24jobb_historikk where objectid = 800010").Rows[0][0].ToString());
            }
        }

        [Fact]
        public void EquipmentSynchronisationPutsTheParkUnderItsTownAndGroupInTheEquipmentTree()
        {
            cDBConn conn = InstalledDatabase.Connect();
            AddParkTask(conn);
            InstalledDatabase.Exec(conn, "delete from protown where objid = 800030");
            InstalledDatabase.Exec(conn, "delete from prolandgroup where objid = 800031");
            // Town and group rows for the park's codes H19BB and H19BG, each with its own objid.
            InstalledDatabase.Exec(conn, "insert into protown (protown_code, name, objid) values (:p0, :p1, 800030)", "H19BB", "Sentrum");
            InstalledDatabase.Exec(conn, "insert into prolandgroup (prolandgroup_code, group_name_no, objid) values (:p0, :p1, 800031)", "H19BG", "Parker");

            // The full synchronisation the explorer's SyncEquipTable runs (here without its progress window).
            new ModuleSynchronization.Controller.EquipmentSyncController().UpdateAllObjectsFromDBUpdate();

            // The park's own equipment row, with objid equal to the park's objectid.
            DataTable park = Select(conn, "select nivaa, utstyr_k, k1, k2, k3, navn from utstyr where objid = 800001");
            Assert.Equal(1, park.Rows.Count);
            Assert.Equal("PROLAND", park.Rows[0]["utstyr_k"].ToString());
            // k1 to k3 and navn are the town code, group code, park code and park name:
            // H19BB|H19BG|H19BP|Parken.
            Assert.Equal("H19BB|H19BG|H19BP|Parken", park.Rows[0]["k1"] + "|" + park.Rows[0]["k2"] + "|" + park.Rows[0]["k3"] + "|" + park.Rows[0]["navn"]);
            // The town gets its own equipment row at level 1, with its objid.
            Assert.Equal(1, Select(conn, "select objid from utstyr where objid = 800030 and utstyr_k = 'PROTOWN' and nivaa = 1").Rows.Count);
            // The park's equipment gets the park's keys and its element group as the next key.
            DataTable lawn = Select(conn, "select nivaa, k1, k3, k4 from utstyr where objid = 800002");
            // The equipment moves from level 3 to 4, and k4 is objgrp_code and objgrp_type joined
            // with a point, H19BE.H19BE1.
            Assert.Equal("4|H19BB|H19BP|H19BE.H19BE1", lawn.Rows[0]["nivaa"] + "|" + lawn.Rows[0]["k1"] + "|" + lawn.Rows[0]["k3"] + "|" + lawn.Rows[0]["k4"]);
        }

        [Fact]
        public void SavingARenamedParkEquipmentGivesItTheParksKeys()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from utstyr where objid in (850101, 850102)");
            // A park row that already holds its keys S19BB, S19BG and S19BP, with names in the _n
            // columns.
            InstalledDatabase.Exec(conn, "insert into utstyr (objid, parent_objid, nivaa, kategori, utstyr_k, navn, k1, k1_n, k2, k2_n, k3, k3_n) values (850101, 0, 3, 'U', 'PROLAND', :p0, 'S19BB', :p1, 'S19BG', :p2, 'S19BP', :p0)", "Byparken", "Sentrum", "Parker");
            // The bench sits at level 2 under the park, in element group S19BE with type S19BE1.
            InstalledDatabase.Exec(conn, "insert into utstyr (objid, parent_objid, nivaa, kategori, navn, objgrp_code, objgrp_type, timestamp) values (850102, 850101, 2, 'U', :p0, 'S19BE', 'S19BE1', '1')", "Benk");

            // What the equipment window's save does with a changed name: the park's keys are synchronised to it.
            WELDEBEX.cEquipment bench = new WELDEBEX.cEquipment(conn, "850102");
            // The rename is made in the object's data set, as the window's edit would make it.
            bench.DSObject.Tables["utstyr"].Rows[0]["navn"] = "Parkbenk";
            // Save returns "OK" on success; any other text fails here and shows that text.
            Assert.Equal("OK", bench.Save());

            DataTable row = Select(conn, "select nivaa, k1, k3, k4, k4_n from utstyr where objid = 850102");
            // After the save: level 4, the park's keys copied, k4 from the element group and k4_n
            // the new name, i.e. 4|S19BB|S19BP|S19BE.S19BE1|Parkbenk.
            Assert.Equal("4|S19BB|S19BP|S19BE.S19BE1|Parkbenk", row.Rows[0]["nivaa"] + "|" + row.Rows[0]["k1"] + "|" + row.Rows[0]["k3"] + "|" + row.Rows[0]["k4"] + "|" + row.Rows[0]["k4_n"]);
        }

        [Fact]
        public void BudgetExportWritesOneRowALineFromRow24WithTheMonthsFromColumnK()
        {
            string file = Path.Combine(Path.GetTempPath(), "jtstartup-tests", "h19b-budget.xlsx");
            // Deleted first, so the file read below is this run's.
            File.Delete(file);
            // One line; only its account and two month costs are checked below.
            ZendeRo.Models.BudgetMessageExportLine line = new ZendeRo.Models.BudgetMessageExportLine { Account = 6600, ResponsibleDepartment = "120", Object = "800", Project = 4711, WorkOrderCode = "1", Activity = "2" };
            // Month 0 is the first month; month 11, set below, is the last one checked.
            line.MonthCosts[0] = 1500.5m;
            line.MonthCosts[11] = 300m;

            // What the budget list's export hands on once its lines are built.
            ZendeRo.AgressoExcelExporter.ExportToExcel(new[] { line }, file);

            // Opened read-only; only the first worksheet part is looked at.
            using (var doc = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(file, false))
            {
                var sheet = doc.WorkbookPart.WorksheetParts.GetEnumerator();
                sheet.MoveNext();
                // Single: the sheet must hold exactly one row, the line's.
                var row = System.Linq.Enumerable.Single(System.Linq.Enumerable.OfType<DocumentFormat.OpenXml.Spreadsheet.Row>(sheet.Current.Worksheet.Descendants()));
                Assert.Equal(24u, row.RowIndex.Value);
                var cells = System.Linq.Enumerable.ToList(row.Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>());
                // Index 0 is C and index 6 is K, so month m lies at cell index 6 + m;
                // MonthCosts[11] is cells[17].
                Assert.Equal("C24", cells[0].CellReference.Value);
                Assert.Equal("6600", cells[0].CellValue.Text);
                Assert.Equal("K24", cells[6].CellReference.Value);
                // The decimal is written with a point as separator, 1500.5.
                Assert.Equal("1500.5", cells[6].CellValue.Text);
                Assert.Equal("300", cells[17].CellValue.Text);
            }
        }

        [Fact]
        public void ResourcePlanningSavesThePlannedDatesAndThePersonsHoursOfAWorkOrder()
        {
            cDBConn conn = InstalledDatabase.Connect();
            // Hours first, then the work order they belong to.
            InstalledDatabase.Exec(conn, "delete from t219person_timer where objectid = 800011");
            InstalledDatabase.Exec(conn, "delete from t24jobb_historikk where objectid = 800011");
            InstalledDatabase.Exec(conn, "insert into t24jobb_historikk (objectid, objid, navn, status_k) values (800011, 800002, :p0, 'R')", "Beskjæring av hekk");
            // The status goes from R to P with planned status H19B, and one task gives person
            // H19BP1 six hours on the first planned day.
            WELDEBEX.Repository.cJobWorkOrder wo = new WELDEBEX.Repository.cJobWorkOrder
            {
                UniqueId = "800011", Name = "Beskjæring av hekk", Status = "P", OldStatus = "R", PlannedStatus = "H19B",
                StartWorkDateTime = new DateTime(2027, 3, 1), FinishedWorkDateTime = new DateTime(2027, 3, 2),
                ResponsibleForWorkDone = new WELDEBEX.Repository.cJobResource("H19BP1", "Kari Nordmann", null),
                Tasks = new List<WELDEBEX.Repository.cJobWorkOrderTask> { new WELDEBEX.Repository.cJobWorkOrderTask { Resource = new WELDEBEX.Repository.cJobResource("H19BP1", "Kari Nordmann", null), PlannedDate = new DateTime(2027, 3, 1), WorkTime = 6m } }
            };

            // What the planning window's Save hands on (its WPF window is out of the build).
            ResourceManagement.ResourceManagementController.Instance.InitializeResourceManagementController(CommonLibraries.DatabaseManager.ActiveDatabase.DatabaseHandler);
            // The controller is set up on the active database handler before the save; the result
            // maps each work order id, here 800011 to 800011.
            Dictionary<string, string> saved = ResourceManagement.ResourceManagementController.Instance.SaveAllWorkOrdersAndResources(new System.Collections.ObjectModel.Collection<WELDEBEX.Repository.cJobWorkOrder> { wo });

            Assert.Equal("800011", saved["800011"]);
            DataTable job = Select(conn, "select status_k, plannedstatus, ansv_utforelse, plan_dato from t24jobb_historikk where objectid = 800011");
            // plan_dato takes the planned start date and ansv_utforelse the full name of the
            // person responsible for the work.
            Assert.Equal("P|H19B|Kari Nordmann|2027-03-01", job.Rows[0]["status_k"] + "|" + job.Rows[0]["plannedstatus"] + "|" + job.Rows[0]["ansv_utforelse"] + "|" + Convert.ToDateTime(job.Rows[0]["plan_dato"]).ToString("yyyy-MM-dd"));
            DataTable hours = Select(conn, "select person_k, timer_est from t219person_timer where objectid = 800011");
            Assert.Equal("H19BP1", hours.Rows[0]["person_k"].ToString());
            // The task's six hours are stored as person H19BP1's estimate on the order.
            Assert.Equal(6m, Convert.ToDecimal(hours.Rows[0]["timer_est"]));
        }

        [Fact]
        public void MailWithoutSMTPHostGivesTheProgramsMessage()
        {
            cDBConn conn = InstalledDatabase.Connect();
            // Both rows removed and the static host cleared, so the client finds no host anywhere.
            InstalledDatabase.Exec(conn, "delete from jtparameters where parametername in ('SMTPHost', 'SMTPPort')");
            EMailManagement.HelperFunctions.UserMessages.SMTPHost = null;
            // ThrowsAny accepts any exception type; only the message is checked.
            Exception e = Assert.ThrowsAny<Exception>(() => new EMailManagement.MailBase.GARDETOSmtpClient());
            Assert.Equal("E-posttjener (SMTP) er ikke angitt.", e.Message);
        }

        [Fact]
        public void DefectMailGoesToTheResponsiblePersonOnceForAStatus()
        {
            using (LocalSmtp smtp = new LocalSmtp())
            {
                cDBConn conn = InstalledDatabase.Connect();
                PointMailAt(conn, smtp);
                InstalledDatabase.Exec(conn, "delete from emailnotifications where category = 'DE' and status = 'H19B'");
                // An automatic ('J') rule for defects in status H19B, to the responsible person.
                InstalledDatabase.Exec(conn, "insert into emailnotifications (category, status, auto, to_person, subject_no, body_no) values ('DE', 'H19B', 'J', 'ANSVARLIG', :p0, :p1)", "Ny feilmelding", "Feil registrert.");
                InstalledDatabase.Exec(conn, "delete from t119feil where objectid = 800040");
                // Defect 800040 in status H19B, on the park's equipment, with the person above as
                // responsible.
                InstalledDatabase.Exec(conn, "insert into t119feil (objectid, objid, dato, type, navn, ansvarlig, status, feiltekst) values (800040, 800002, :p0, 'F', :p1, 'Kari Nordmann', 'H19B', :p2)", new DateTime(2027, 1, 4), "Lekkasje i taket", "Vann drypper i gangen");

                // What a saved defect's AutoMail hands on (cObjectForm).
                using (EMailManagement.Controllers.MailController mail = new EMailManagement.Controllers.MailController("F", "800040", true))
                {
                    // The H19B rule applies to a defect not yet mailed for that status.
                    Assert.True(mail.MailShouldBeSent);
                    Assert.Contains("kari@example.org", mail.SendEMail());
                }
                // Disposing joins the listener thread before Data is read.
                smtp.Dispose();
                Assert.Contains("Ny feilmelding", smtp.Data);
                // Stamped with the status: the same status sends no second mail.
                using (EMailManagement.Controllers.MailController again = new EMailManagement.Controllers.MailController("F", "800040", true))
                    Assert.False(again.MailShouldBeSent);
            }
        }

        [Fact]
        public void DefectMailFromTheDefectsMenuGoesToTheResponsiblePerson()
        {
            using (LocalSmtp smtp = new LocalSmtp())
            {
                cDBConn conn = InstalledDatabase.Connect();
                PointMailAt(conn, smtp);
                InstalledDatabase.Exec(conn, "delete from emailnotifications where category = 'DE' and status = 'S19B'");
                // The rule for S19B is manual ('N'), so it should enable the menu item but send
                // nothing on save.
                InstalledDatabase.Exec(conn, "insert into emailnotifications (category, status, auto, to_person, subject_no, body_no) values ('DE', 'S19B', 'N', 'ANSVARLIG', :p0, :p1)", "Feil meldt", "Se feilen.");
                InstalledDatabase.Exec(conn, "delete from t119feil where objectid = 850040");
                InstalledDatabase.Exec(conn, "insert into t119feil (objectid, objid, dato, type, navn, ansvarlig, status, feiltekst) values (850040, 800002, :p0, 'F', :p1, 'Kari Nordmann', 'S19B', :p2)", new DateTime(2027, 1, 4), "Lekkasje ved pumpe", "Vann på gulvet");
                // The node passes the defect as the menu does: category F, status S19B in
                // ObjectCatType2 and the defect's id in NodeCode.
                WELDEBEX.cNodeType defect = new WELDEBEX.cNodeType { ObjectCategory = "F", ObjectCatType2 = "S19B", NodeCode = "850040", NodeName = "Lekkasje ved pumpe" };

                // The defect menu's "send e-mail" item (enabled by the manual mail row of the defect's status).
                Assert.True(WELDEBEX.cDefect.ManualEmailIsDefined("S19B", "F"));
                // The event runs under the menu item's name and mails through the same listener.
                new SeldaNex.cJTEvent(conn).PerformEvent("SendDefectEMail", defect);
                smtp.Dispose();
                Assert.Contains("To: \"Kari Nordmann\" <kari@example.org>", smtp.Data);
                Assert.Contains("Feil meldt", smtp.Data);
            }
        }

        [Fact]
        public void NS3459WizardListsTheTownsAndExportsTheCheckedTownsTasks()
        {
            cDBConn conn = InstalledDatabase.Connect();
            // The wizard exports the park task built here.
            AddParkTask(conn);
            InstalledDatabase.Exec(conn, "delete from protown where objid = 800030");
            InstalledDatabase.Exec(conn, "insert into protown (protown_code, name, objid) values (:p0, :p1, 800030)", "H19BB", "Sentrum");
            string file = Path.Combine(Path.GetTempPath(), "jtstartup-tests", "h19b-wizard.xml");
            File.Delete(file);

            // Its controls are searched only among the wizard's direct children, not inside nested
            // containers.
            using (NS3459Export.View.ExportWizard wizard = new NS3459Export.View.ExportWizard())
            {
                wizard.Show();
                List<TextBox> texts = new List<TextBox>();
                List<CheckedListBox> lists = new List<CheckedListBox>();
                Button export = null;
                foreach (Control c in wizard.Controls)
                {
                    // Text boxes are used by their position in Controls: 0 the sender, 1 the
                    // person, 3 the file name.
                    if (c is TextBox) texts.Add((TextBox)c);
                    if (c is CheckedListBox) lists.Add((CheckedListBox)c);
                    if (c is Button && c.Text == "Eksporter") export = (Button)c;
                }
                // The first checked list holds the towns, listed by name.
                CheckedListBox towns = lists[0];
                int sentrum = -1;
                // Finds the index of the Sentrum item; it stays -1 if absent, which fails the next
                // assert.
                for (int i = 0; i < towns.Items.Count; i++)
                    if (towns.Items[i].ToString() == "Sentrum") sentrum = i;
                Assert.True(sentrum >= 0);
                towns.SetItemChecked(sentrum, true);
                texts[3].Text = file;
                Application.DoEvents();
                // Without a sender the NS 3459 runtime refuses the file and the wizard says why.
                texts[0].Text = "";
                export.PerformClick();
                // The refusal shows as the most recent of the collected messages.
                Assert.Contains("Eksporten kunne ikke skrives", InstalledDatabase.Messages[InstalledDatabase.Messages.Count - 1]);
                texts[0].Text = "Parkvesenet";
                texts[1].Text = "Ola";
                export.PerformClick();
            }

            string messages = string.Join(" | ", InstalledDatabase.Messages);
            // The success message names the exported file.
            Assert.True(messages.Contains("Prisforespørselen er eksportert til " + file), messages);
            Assert.Contains("<ID>H19B.1.1</ID>", File.ReadAllText(file));
            // The wizard keeps its choices for the next export.
            Assert.Equal(file, Select(conn, "select filnavn from ns3459setup where versjon = '1'").Rows[0][0].ToString());
        }

        [Fact]
        public void CadViewerOpensTheFloorDrawingOfAFloorOnTheDrawingEngine()
        {
            cDBConn conn = InstalledDatabase.Connect();
            string dwg = Path.Combine(Path.GetTempPath(), "jtstartup-tests", "h19b-floor.dwg");
            // A small file of fixed bytes at the drawing path, so a file exists there to open.
            File.WriteAllBytes(dwg, new byte[] { 0x41, 0x43, 0x31, 0x30, 0x32, 0x37 });
            InstalledDatabase.Exec(conn, "delete from fsdraw where fsdraw_id = '800050'");
            // drawing_name holds the full path of the file just written; floordrawing_flag is 'J'.
            InstalledDatabase.Exec(conn, "insert into fsdraw (fsdraw_id, drawing_name, description, floordrawing_flag) values ('800050', :p0, :p1, 'J')", dwg, "Plan 1. etasje");
            // The node of the floor whose drawing is opened, with category PROBLDFLOOR.
            WELDEBEX.cNodeType floor = new WELDEBEX.cNodeType { ObjectCategory = "PROBLDFLOOR", NodeCode = "H19BB1->01", NodeName = "1. etasje" };

            // What the floor's drawing panel (GARDETOCadControl) does with the floor's drawing.
            using (GaldeVik.CadViewer viewer = new GaldeVik.CadViewer(conn))
            {
                string opened = null;
                // The handler records the event type and parameter as "type:parameter".
                viewer.caddrawingchanged += (sender, e) => opened = ((WELDEBEX.cJTEventArgs)e).EventType + ":" + ((WELDEBEX.cJTEventArgs)e).EventParameter;
                viewer.OpenDrawing("800050", floor);
                // The event reports the drawing's id as its parameter.
                Assert.Equal("OpenDrawing:800050", opened);
                // A floor's drawing is titled as a floor plan (the renderer exists only once a drawing file was opened).
                Assert.Equal(NordeNia.cJTApplicationText.GetUserMessage("ETASJEPLAN"), viewer.Title);
            }
        }

        [Fact]
        public void IfcDocumentKeepsItsImportSetsAndAnImportWithoutIfcFileLoadsNoModel()
        {
            string file = Path.Combine(Path.GetTempPath(), "jtstartup-tests", "h19b-model.jt2go");
            NorbeVo.IFCDocument doc = new NorbeVo.IFCDocument();
            // One import set with an empty IfcPath and a project GUID.
            doc.ImportSets.Add(new NorbeVo.IFCImportSet { Uid = "h19b", IfcPath = "", ProjectGuid = "0YvctVUKr0kugbFTf53O9L" });
            // Saved to a temporary path and read back from the same path.
            doc.Save(file);

            NorbeVo.IFCDocument read = NorbeVo.IFCDocument.FromFile(file);
            // The read document's Path is the file it was loaded from.
            Assert.Equal(file, read.Path);
            Assert.Equal("0YvctVUKr0kugbFTf53O9L", read.ImportSets[0].ProjectGuid);
            // No IFC file: no model is asked of the viewer component, and none is returned.
            Assert.Null(read.ImportSets[0].GetModel(read));
        }
    }
}
