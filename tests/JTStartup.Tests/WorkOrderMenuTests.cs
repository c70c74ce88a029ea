/*
 * Opens FENRIVIO's main window, goes to a stored list, focuses a row by its navn column and opens
 * the list's right-click menu to check which items it offers and what their events do to the row
 * in t24jobb_historikk or t119feil. Each test deletes and re-inserts its own rows by fixed ids
 * before the window opens, so reruns start from the same data, and disposes the window in finally.
 * Job reads a row back after an event, while Menu and Item find menu entries by their Tag. The
 * execute test also points mail at a local SMTP server and checks the message the status change
 * sends.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The right-click menus of work order and defect rows in FENRIVIO's lists, and the status
    /// events a work order's menu runs (cJTEvent's JobEvent through cJob.DecodeJobEvent) with the
    /// automatic mail after them. Rows use ids 2300000-2300999.
    /// </summary>
    public class WorkOrderMenuTests
    {
        /// <summary>
        /// Reads the row of id i_id back; Rows[0] throws when no row has that id.
        /// </summary>
        private static DataRow Job(cDBConn conn, int i_id)
        {
            DataTable dt = new DataTable();
            Assert.Equal("OK", conn.GetDataTable(ref dt, "select * from t24jobb_historikk where objectid = " + i_id));
            return dt.Rows[0];
        }

        /// <summary>The list's right-click menu as it opens on the row named s_name.</summary>
        private static ToolStripMenuItem[] Menu(Form frm, string s_name)
        {
            SeldaNex.cJTListGrid list = InstalledDatabase.List(frm);
            // The row handle is the row's index in the navn column; IndexOf gives -1 when no row
            // is named s_name.
            list.MainView.FocusedRowHandle = Array.IndexOf(InstalledDatabase.Column(list, "navn"), s_name);
            // Lets the grid handle the focus change before the menu is built for that row.
            Application.DoEvents();
            // OnOpening is protected, so it is called through reflection; this runs the opening
            // handlers for the focused row as a right-click would, without showing the menu.
            typeof(ToolStripDropDown).GetMethod("OnOpening", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list.ContextMenuStrip, new object[] { new System.ComponentModel.CancelEventArgs() });
            return list.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().ToArray();
        }

        private static ToolStripMenuItem Item(ToolStripMenuItem[] menu, string s_tag)
        {
            // Tags are compared with string.Equals, so an item whose Tag is not this string never
            // matches; the failure message lists every tag present.
            ToolStripMenuItem item = menu.FirstOrDefault(i => s_tag.Equals(i.Tag));
            Assert.True(item != null, s_tag + " not in " + string.Join(", ", menu.Select(i => i.Tag)));
            return item;
        }

        /// <summary>The quick execute and plan items of the menu: the parameters a user sets for them.</summary>
        private static void AllowQuickEvents(cDBConn conn, string s_value)
        {
            // Deleting both names first leaves exactly one row per name after the inserts,
            // whatever an earlier run left behind.
            InstalledDatabase.Exec(conn, "delete from jtparameters where parametername in ('AllowQuickExecution', 'AllowQuickPlan')");
            InstalledDatabase.Exec(conn, "insert into jtparameters (parametername, parametervalue, nokkel) values ('AllowQuickExecution', ?, 2300001)", s_value);
            InstalledDatabase.Exec(conn, "insert into jtparameters (parametername, parametervalue, nokkel) values ('AllowQuickPlan', ?, 2300002)", s_value);
        }

        [Fact]
        public void ExecuteFromAWorkOrderRowsMenuRecordsItAndMailsTheResponsiblePerson()
        {
            using (ModuleJobTests.LocalSmtp smtp = new ModuleJobTests.LocalSmtp())
            {
                cDBConn conn = InstalledDatabase.Connect();
                // Mail is pointed at the local server before the window opens, so the mail sent on
                // execute reaches it.
                ModuleJobTests.PointMailAt(conn, smtp);
                // J is needed for the execute item to be enabled; finally sets N again so other
                // tests see them off.
                AllowQuickEvents(conn, "J");
                // Executing finishes the work order (systemstatus L): the mail row of that status and approval.
                InstalledDatabase.Exec(conn, "delete from emailnotifications where category = 'WO' and status = 'U'");
                InstalledDatabase.Exec(conn, "insert into emailnotifications (category, status, approval, auto, to_person, subject_no, body_no) values ('WO', 'U', 'L', 'J', 'ANSVARLIG', ?, ?)", "Ferdig: #WorkOrderName#", "Arbeidsordren #WorkOrderName# er ferdig.");
                InstalledDatabase.Exec(conn, "delete from t24jobb_historikk where objectid = ?", 2300001);
                // Status A, systemstatus P and a deadline of today place the row in the "not
                // finished, due today or earlier" list opened below; ansvarlig is the person the
                // mail row sends to.
                InstalledDatabase.Exec(conn, "insert into t24jobb_historikk (objectid, jobbordre, navn, status_k, systemstatus, kategori, plan_dato, frist_ferdig_dato, ansvarlig) values (?, ?, ?, 'A', 'P', 'OH', sysdate, sysdate, ?)", 2300001, 2300001, "Service I23", "Kari Nordmann");
                Form frm = InstalledDatabase.OpenMain("FENRIVIO");
                try
                {
                    InstalledDatabase.ClickLink(frm, "Arbeidsordrer", "Ikke avsluttede arbeidsordrer med frist i dag eller tidligere");
                    ToolStripMenuItem execute = Item(Menu(frm, "Service I23"), "JobEvent_Execute");
                    Assert.True(execute.Enabled);
                    execute.PerformClick();
                    // Lets the event and the list refresh finish before the row is read back.
                    Application.DoEvents();
                    DataRow row = Job(conn, 2300001);
                    Assert.True(row["status_k"].ToString() == "U", row["status_k"] + " | " + string.Join(" | ", InstalledDatabase.Messages));
                    Assert.NotEqual(DBNull.Value, row["pabegynt_dato"]);
                    // rapp_id records the logged-on test user in upper case.
                    Assert.Equal("DRAVORIA", row["rapp_id"].ToString());
                    // The grid itself must show U at the row named Service I23, so the list was
                    // refreshed and not only the table.
                    Assert.Equal("U", InstalledDatabase.Column(InstalledDatabase.List(frm), "status_k")[Array.IndexOf(InstalledDatabase.Column(InstalledDatabase.List(frm), "navn"), "Service I23")]);
                    // Data is read only after the server is disposed.
                    smtp.Dispose();
                    Assert.Contains("To: \"Kari Nordmann\" <kari@example.org>", smtp.Data);
                    Assert.Contains("Subject: Ferdig: Service I23", smtp.Data);
                    Assert.Contains("Arbeidsordren Service I23 er ferdig.", smtp.Data);
                }
                finally
                {
                    frm.Dispose();
                    // Runs even when an assert fails: the mail row goes and the quick events are
                    // switched off again.
                    InstalledDatabase.Exec(conn, "delete from emailnotifications where category = 'WO' and status = 'U'");
                    AllowQuickEvents(conn, "N");
                }
            }
        }

        /// <summary>
        /// The other status items on rows of their status (name, status_k, systemstatus, item, then
        /// status_k and systemstatus as cJob.DecodeJobEvent leaves them); partly executed opens the
        /// work order with the status the event gives it (the parameter PartlyStatus, D in the install).
        /// </summary>
        [Fact]
        public void TheStatusItemsChangeTheRowAsTheJobEventsSay()
        {
            // Each case: navn, starting status_k and systemstatus, event tag, then the expected
            // status_k and systemstatus. Example: Avslutt I23 starts U/P and ends U/L, while
            // Avslutt planlagt I23 starts A/P and stays A/P under the same finish event.
            string[][] cases =
            {
                new[] { "Ikke utført I23", "A", "P", "JobEvent_NotExecuted", "I", "L" },
                new[] { "Under arbeid I23", "A", "P", "JobEvent_SetInProgress", "J", "P" },
                new[] { "Avslutt I23", "U", "P", "JobEvent_Finish", "U", "L" },
                new[] { "Klar I23", "A", "O", "JobEvent_ReadyForExec", "A", "P" },
                new[] { "Bestilt I23", "C", "B", "JobEvent_Plan", "A", "P" },
                new[] { "Bestilt utført I23", "C", "B", "JobEvent_Execute", "U", "L" },
                new[] { "Avslutt planlagt I23", "A", "P", "JobEvent_Finish", "A", "P" },
            };
            cDBConn conn = InstalledDatabase.Connect();
            for (int i = 0; i < cases.Length; i++)
            {
                // Case i uses id 2300010 + i (2300010 to 2300016), which is how its row is read
                // back below.
                InstalledDatabase.Exec(conn, "delete from t24jobb_historikk where objectid = ?", 2300010 + i);
                InstalledDatabase.Exec(conn, "insert into t24jobb_historikk (objectid, jobbordre, navn, status_k, systemstatus, kategori, plan_dato, frist_ferdig_dato) values (?, ?, ?, ?, ?, 'OH', sysdate, sysdate)", 2300010 + i, 2300010 + i, cases[i][0], cases[i][1], cases[i][2]);
            }
            Form frm = InstalledDatabase.OpenMain("FENRIVIO");
            try
            {
                InstalledDatabase.ClickLink(frm, "Arbeidsordrer", "Ikke avsluttede arbeidsordrer med frist i dag eller tidligere");
                SeldaNex.cJTListGrid list = InstalledDatabase.List(frm);
                string[] actual = new string[cases.Length];
                for (int i = 0; i < cases.Length; i++)
                {
                    list.MainView.FocusedRowHandle = Array.IndexOf(InstalledDatabase.Column(list, "navn"), cases[i][0]);
                    // The event runs straight on the focused row's nodes, not through the menu, so
                    // no item has to be enabled.
                    new SeldaNex.cJTEvent().PerformEvent(cases[i][3], list.SelectedRowNodes);
                    DataRow row = Job(conn, 2300010 + i);
                    // Results are gathered and compared once after the loop, so a failure shows
                    // every case's outcome together.
                    actual[i] = cases[i][0] + " " + row["status_k"] + row["systemstatus"];
                }
                Assert.Equal(cases.Select(c => c[0] + " " + c[4] + c[5]), actual);
                list.MainView.FocusedRowHandle = Array.IndexOf(InstalledDatabase.Column(list, "navn"), "Avslutt planlagt I23");
                // The job is loaded with the partly executed query on the focused A/P row; the
                // work order it builds must carry status D.
                WELDEBEX.cJob job = new WELDEBEX.cJob(conn, (WELDEBEX.cNodeType)list.SelectedRowNodes[0], "Get_WorkOrderAndExecutePartly");
                Assert.Equal("D", job.DSObject.Tables["t24jobb_historikk"].Rows[0]["status_k"].ToString());
            }
            finally
            {
                frm.Dispose();
            }
        }

        [Fact]
        public void AnExecutedWorkOrderHasTheHistoryMenuAndPlanningItLeavesItAsItWas()
        {
            cDBConn conn = InstalledDatabase.Connect();
            // Deleting by id and by name means the count of one below can only be this test's row.
            InstalledDatabase.Exec(conn, "delete from t24jobb_historikk where objectid = ? or navn = ?", 2300002, "Smøring I23");
            // An executed row: status U, systemstatus L, a start date of now and rapp_id, which
            // places it in the executed-in-the-last-30-days list.
            InstalledDatabase.Exec(conn, "insert into t24jobb_historikk (objectid, navn, status_k, systemstatus, pabegynt_dato, rapp_id) values (?, ?, 'U', 'L', sysdate, 'DRAVORIA')", 2300002, "Smøring I23");
            Form frm = InstalledDatabase.OpenMain("FENRIVIO");
            try
            {
                InstalledDatabase.ClickLink(frm, "Arbeidsordrer", "Utførte arbeidsordrer siste 30 dager");
                ToolStripMenuItem[] menu = Menu(frm, "Smøring I23");
                // Not executed is disabled on a row that is already executed.
                Assert.False(Item(menu, "JobEvent_NotExecuted").Enabled);
                // Plan is refused for an executed work order (its status U); a node without its status would plan a new one.
                new SeldaNex.cJTEvent().PerformEvent("JobEvent_Plan", InstalledDatabase.List(frm).SelectedRowNodes);
                DataRow row = Job(conn, 2300002);
                Assert.Equal("U", row["status_k"].ToString());
                Assert.Equal("L", row["systemstatus"].ToString());
                // Still exactly one row of that name: planning created no new work order.
                Assert.Equal("1", WELDEBEX.cDBQuery.Text(conn, "select count(*) from t24jobb_historikk where navn = ?", "Smøring I23"));
            }
            finally
            {
                frm.Dispose();
            }
        }

        /// <summary>A property's defect folder (Feil) in the property tree, shown with the user's setting samlemapper = Y.</summary>
        [Fact]
        public void ADefectRowOfAPropertyTreeFolderHasTheDefectMenu()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from pro where pro_code = ?", "I23-P1");
            InstalledDatabase.Exec(conn, "insert into pro (pro_code, name, objid) values (?, ?, ?)", "I23-P1", "Eiendom I23", 2300020);
            InstalledDatabase.Exec(conn, "delete from t119feil where objectid = ?", 2300021);
            InstalledDatabase.Exec(conn, "insert into t119feil (objectid, type, navn, dato, status, pro_code) values (?, 'F', ?, sysdate, 'R', ?)", 2300021, "Takfeil I23", "I23-P1");
            // The test user's samlemapper setting is turned on here and set back to null in
            // finally.
            InstalledDatabase.Exec(conn, "update t11bruker set samlemapper = 'Y' where upper(brukerid) = ?", "DRAVORIA");
            Form frm = InstalledDatabase.OpenMain("FENRIVIO");
            try
            {
                TreeNode root = InstalledDatabase.TreeRoot(frm, "Eiendom", "Alle eiendommer");
                // Child finds a node by its text; selecting the property's Feil folder fills the
                // list that the menu is then opened on.
                root.TreeView.SelectedNode = InstalledDatabase.Child(InstalledDatabase.Child(root, "Eiendom I23"), "Feil");
                Application.DoEvents();
                // Only checks that ShowEquip is offered; Item fails the test when it is missing.
                Item(Menu(frm, "Takfeil I23"), "ShowEquip");
            }
            finally
            {
                frm.Dispose();
                InstalledDatabase.Exec(conn, "update t11bruker set samlemapper = null where upper(brukerid) = ?", "DRAVORIA");
                // The property would come first in the other tests' property lists.
                InstalledDatabase.Exec(conn, "delete from t119feil where objectid = ?", 2300021);
                InstalledDatabase.Exec(conn, "delete from pro where pro_code = ?", "I23-P1");
            }
        }

        [Fact]
        public void ADefectRowHasTheDefectMenu()
        {
            MainWindowTourTests.Defect(2300003, "F", "Lekkasje I23");
            // The defect's equipment is in its objid.
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from utstyr where objid = ?", 2300030);
            // A top-level equipment row (parent 0, level 1) for the defect to point at through its
            // objid.
            InstalledDatabase.Exec(conn, "insert into utstyr (objid, parent_objid, kategori, nivaa, navn, timestamp) values (?, 0, 'U', 1, ?, 1)", 2300030, "Pumpe I23");
            InstalledDatabase.Exec(conn, "update t119feil set objid = ? where objectid = ?", 2300030, 2300003);
            Form frm = InstalledDatabase.OpenMain("FENRIVIO");
            try
            {
                InstalledDatabase.ClickLink(frm, "Feil", "Åpne feilmeldinger");
                ToolStripMenuItem[] menu = Menu(frm, "Lekkasje I23");
                Item(menu, "ShowEquip");
                // The mail item is a licensed module's (OUTLOOK), which the install does not list.
                Assert.DoesNotContain(menu, i => "SendDefectEMail".Equals(i.Tag));
                new SeldaNex.cJTEvent().PerformEvent("ShowEquip", InstalledDatabase.List(frm).SelectedRowNodes);
                // FormWindow is static and is read for the window that the ShowEquip event opened.
                Form window = SeldaNex.cJTEvent.FormWindow;
                Assert.True(window is SeldaNex.cObjectWindow && !window.IsDisposed, string.Join(" | ", InstalledDatabase.Messages));
                // The window must show the equipment linked through objid, not the defect's own
                // name.
                Assert.Equal("Pumpe I23", InstalledDatabase.Field(window, "NAVN"));
                window.Dispose();
            }
            finally
            {
                frm.Dispose();
            }
        }
    }
}
