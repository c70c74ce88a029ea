/*
 * Starts the program with list and print start types against one shared set of seeded rows, then
 * checks what the opened window's list or report preview shows. Seed inserts an equipment and its
 * related rows once per test process, and Start always seeds before it starts the program, so the
 * tests can run alone or in any order. StartList expects a window holding a list grid, turns the
 * grid's DataTable into one joined string per row and keeps the visible captions in a static field
 * for the caller. StartPreview expects no window and uses a timer to catch and close the report
 * preview while the start runs. The last test checks that list starts given no object get the
 * invalid-equipment message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using SeldaNex;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The start types that list an object's rows (work orders, history, defects, job specifications,
    /// the user's work orders, receipts) and the ones that only print, on rows of ids 300000-399999.
    /// </summary>
    public class ListStartTests
    {
        /// <summary>
        /// Static, so the inserts run once per test process even though every test goes through
        /// Seed; nothing resets the flag or deletes the rows.
        /// </summary>
        private static bool seeded;

        /// <summary>
        /// Equipment 300001 (alt_k H17B-ALT1) with a planned work order, two work orders (one done, one
        /// planned for today for the owner), a defect and a job specification; the owner's person H17B
        /// with hours on the planned work order; a receipt.
        /// </summary>
        private static void Seed()
        {
            // The flag is set only after the last insert, so if an insert throws it stays false
            // and the next test runs the whole seed again.
            if (seeded)
                return;
            cDBConn conn = InstalledDatabase.Connect();
            // Equipment 300001 is the row every list start below points at, and its alt_k value is
            // what the ShowHist test looks it up by.
            InstalledDatabase.Exec(conn, "insert into utstyr (objid, kategori, nivaa, navn, k1, k2, alt_k) values (?, ?, ?, ?, ?, ?, ?)", 300001, "U", 1, "H17B Pumpe", "H17B", ".", "H17B-ALT1");
            // Planned work order 300011, dated today; its title is the text ShowWO and
            // ShowMyWorkOrders look for.
            InstalledDatabase.Exec(conn, "insert into t100jobbplan (objectid, objid, jobbordre, overskrift, jobbnavn, status_k, systemstatus, forfdato) values (?, ?, ?, ?, ?, ?, ?, ?)", 300011, 300001, 300011, "H17B Smore pumpe", "H17B Smore pumpe", "P", "P", DateTime.Today);
            // A finished history row started and planned seven days back; ShowHist looks for its
            // name.
            InstalledDatabase.Exec(conn, "insert into t24jobb_historikk (objectid, objid, jobbordre, navn, status_k, systemstatus, ansvarlig, pabegynt_dato, plan_dato) values (?, ?, ?, ?, ?, ?, ?, ?, ?)", 300021, 300001, 300021, "H17B Skiftet pakning", "U", "L", "DRAVORIA", DateTime.Today.AddDays(-7), DateTime.Today.AddDays(-7));
            // A planned history row at ten o'clock today with the owner's user id as responsible;
            // PrintMyDay's preview must contain its name.
            InstalledDatabase.Exec(conn, "insert into t24jobb_historikk (objectid, objid, jobbordre, navn, status_k, systemstatus, ansvarlig, plan_dato) values (?, ?, ?, ?, ?, ?, ?, ?)", 300022, 300001, 300022, "H17B Kontroller lager", "P", "P", "DRAVORIA", DateTime.Today.AddHours(10));
            // The only defect of 300001, since ShowDefectList expects exactly one row.
            InstalledDatabase.Exec(conn, "insert into t119feil (objectid, objid, type, kategori, lopenr, navn, feiltekst, dato) values (?, ?, ?, ?, ?, ?, ?, ?)", 300031, 300001, "F", "F", 300031, "H17B Lekkasje", "Lekker olje", DateTime.Today);
            // The only job specification of 300001, since ShowAOSList expects exactly one row.
            InstalledDatabase.Exec(conn, "insert into t29jobb_spesifikasjon (objectid, objid, jobbspes_k, ovskrift, styringstype) values (?, ?, ?, ?, ?)", 300041, 300001, "H17BJS", "H17B Arlig service", "K");
            // Person H17B is tied to the owner's user id through brukerid.
            InstalledDatabase.Exec(conn, "insert into t146person (firma_k, person_k, person_t, brukerid, objectid) values (?, ?, ?, ?, ?)", "H17B", "H17B", "H17B Eier", "DRAVORIA", 300061);
            // Three estimated hours for person H17B on objectid 300011, the planned work order
            // above, which is how ShowMyWorkOrders reaches that order.
            InstalledDatabase.Exec(conn, "insert into t219person_timer (resid, objectid, person_k, timer_est) values (?, ?, ?, ?)", 300071, 300011, "H17B", 3);
            // Planned work orders with the owner responsible and with another user responsible (no hours).
            InstalledDatabase.Exec(conn, "insert into t100jobbplan (objectid, objid, jobbordre, jobbnavn, status_k, systemstatus, forfdato, ansvarlig) values (?, ?, ?, ?, ?, ?, ?, ?)", 300012, 300001, 300012, "H25 Egen ordre", "A", "P", DateTime.Today, "DRAVORIA");
            // Same as 300012 except another user is responsible, so ShowMyWorkOrders must leave it
            // out.
            InstalledDatabase.Exec(conn, "insert into t100jobbplan (objectid, objid, jobbordre, jobbnavn, status_k, systemstatus, forfdato, ansvarlig) values (?, ?, ?, ?, ?, ?, ?, ?)", 300013, 300001, 300013, "H25 Annens ordre", "A", "P", DateTime.Today, "ANNEN");
            // The receipt on 300001 that AddToJTDiary's list must show.
            InstalledDatabase.Exec(conn, "insert into t142mottak (melding_id, objid, status, dato, mottatt_av, merknad) values (?, ?, ?, ?, ?, ?)", 300051, 300001, "N", DateTime.Today, "H17B", "H17B Pakke mottatt");
            // The seeding connection is released before any start; no test uses it again.
            conn.Dispose();
            seeded = true;
        }

        /// <summary>The rows above, then the program started on them.</summary>
        private static Form Start(params string[] args)
        {
            // Seeding first means whichever test runs first creates the rows.
            Seed();
            return InstalledDatabase.Start(args);
        }

        /// <summary>The captions of the visible columns of the list StartList showed last.</summary>
        private static string[] captions;

        /// <summary>The rows the window's list shows, each as its column values joined.</summary>
        private static string[] StartList(params string[] args)
        {
            // The window is disposed in the finally block, so a failed assert leaves nothing open
            // for the next test.
            Form frm = Start(args);
            try
            {
                // A start that fails returns null; the messages the program collected become the
                // failure text, so the reason shows in the test output.
                Assert.True(frm != null, string.Join(" | ", InstalledDatabase.Messages));
                // Takes the first list grid anywhere in the window's control tree; a window with
                // none makes First throw.
                cJTListGrid grid = InstalledDatabase.All(frm).OfType<cJTListGrid>().First();
                // The rows come from the grid's DataSource; any source other than a DataTable
                // gives null here and fails the next assert.
                DataTable dt = grid.DataSource as DataTable;
                Assert.True(dt != null, string.Join(" | ", InstalledDatabase.Messages));
                // An empty list counts as a failure, since every list start here has seeded rows
                // to show.
                Assert.True(dt.Rows.Count > 0, string.Join(" | ", InstalledDatabase.Messages));
                // The captions are read only after the window is shown and its queued messages are
                // handled.
                frm.Show();
                Application.DoEvents();
                captions = InstalledDatabase.Captions(grid);
                // Each row becomes its values' ToString joined with ';', e.g. values 300011 and
                // "H17B Smore pumpe" give "300011;H17B Smore pumpe", so the tests match rows by
                // substring.
                return dt.Rows.Cast<DataRow>().Select(r => string.Join(";", r.ItemArray.Select(o => o.ToString()))).ToArray();
            }
            finally
            {
                if (frm != null)
                    frm.Dispose();
            }
        }

        /// <summary>The text of the report preview a start shows (the preview is closed as soon as it is open).</summary>
        private static string StartPreview(params string[] args)
        {
            // Stays null unless a tick finds a preview while the start runs.
            string text = null;
            // A Windows Forms timer ticks only while this thread runs a message loop, such as
            // during the preview; every 200 ms it looks for an open preview form.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // Only the print preview form type counts; if several are open, the first is used.
                var preview = Application.OpenForms.OfType<DevExpress.XtraPrinting.Preview.PrintPreviewFormEx>().FirstOrDefault();
                if (preview != null)
                {
                    // Takes the preview's text, then closes the preview so the start that opened
                    // it can finish.
                    text = preview.PrintControl.Text;
                    preview.Close();
                }
            };
            timer.Start();
            try
            {
                // A print start is expected to return no window; the preview is its only output.
                Assert.Null(Start(args));
            }
            finally
            {
                // Disposing stops the timer, so it cannot close the preview of a later test.
                timer.Dispose();
            }
            // Null text means no preview was open at any tick while the start ran.
            Assert.True(text != null, string.Join(" | ", InstalledDatabase.Messages));
            return text;
        }

        [Fact]
        public void ShowWOListsTheWorkOrdersOfTheEquipment()
        {
            // The equipment is given by objectid; only the planned work order's title is looked
            // for among the rows.
            string[] rows = StartList("JTAppType=ShowWO", "objectid=300001");
            Assert.Contains(rows, r => r.Contains("H17B Smore pumpe"));
            // The job plan list (JOBPLAN) shows its caption rows, not every column of t100jobbplan.
            Assert.Equal(new[] { "Ordrenummer", "Tittel", "Utstyr", "Jobbkode", "Status", "Forfall", "Ansvarlig", "Utførende" }, captions);
        }

        [Fact]
        public void ShowHistListsTheHistoryOfTheEquipmentFoundByAltK()
        {
            // The equipment is given by alt_k here instead of objectid.
            string[] rows = StartList("JTAppType=ShowHist", "altK=H17B-ALT1");
            Assert.Contains(rows, r => r.Contains("H17B Skiftet pakning"));
        }

        [Fact]
        public void ShowDefectListListsTheDefectsOfTheEquipment()
        {
            string[] rows = StartList("JTAppType=ShowDefectList", "objectid=300001");
            // Single holds only because the seed gives 300001 exactly one defect.
            Assert.Single(rows);
            Assert.Contains("H17B Lekkasje", rows[0]);
        }

        [Fact]
        public void ShowAOSListListsTheJobSpecificationsOfTheEquipment()
        {
            string[] rows = StartList("JTAppType=ShowAOSList", "objectid=300001");
            Assert.Single(rows);
            Assert.Contains("H17B Arlig service", rows[0]);
        }

        [Fact]
        public void ShowMyWorkOrdersListsTheWorkOrdersTheOwnersPersonHasHoursOn()
        {
            // No object is passed; the rows shown depend on the logged-on user, through person
            // hours and responsibility.
            string[] rows = StartList("JTAppType=ShowMyWorkOrders");
            Assert.Contains(rows, r => r.Contains("H17B Smore pumpe"));
            // The user is the one MyNameType (OracleUser, from the install's default data) names.
            Assert.Contains(rows, r => r.Contains("H25 Egen ordre"));
            // Work order 300013 has another responsible user and no hours, so it must be absent.
            Assert.DoesNotContain(rows, r => r.Contains("H25 Annens ordre"));
        }

        [Fact]
        public void AddToJTDiaryListsTheReceipts()
        {
            // No object is passed; the seeded receipt's remark must be among the rows.
            string[] rows = StartList("JTAppType=AddToJTDiary");
            Assert.Contains(rows, r => r.Contains("H17B Pakke mottatt"));
        }

        [Fact]
        public void PrintMyDayPreviewsTodaysWorkOrdersOfTheOwner()
        {
            // No object is passed; the row planned for ten o'clock today (300022) must be in the
            // preview.
            string text = StartPreview("JTAppType=PrintMyDay");
            Assert.Contains("H17B Kontroller lager", text);
        }

        [Fact]
        public void JTPrintObjectPreviewsTheDetailsOfTheObject()
        {
            // Given the equipment's id, the preview shows the equipment's details, including its
            // name.
            string text = StartPreview("JTAppType=JTPrintObject", "objectid=300001");
            Assert.Contains("H17B Pumpe", text);
        }

        [Fact]
        public void JTPrintObjectOfADefectPreviewsTheDefectReport()
        {
            // The same start given a defect's id previews the defect report instead, with its
            // title and the defect's name.
            string text = StartPreview("JTAppType=JTPrintObject", "objectid=300031");
            Assert.Contains("Feilrapport", text);
            Assert.Contains("H17B Lekkasje", text);
        }

        [Fact]
        public void AListWithNeitherObjectNorAltKGivesTheInvalidEquipmentMessage()
        {
            // The four list start types that need an equipment.
            foreach (string s_type in new[] { "ShowWO", "ShowHist", "ShowDefectList", "ShowAOSList" })
            {
                // Without objectid or altK each start returns no window.
                Assert.Null(Start("JTAppType=" + s_type));
                // The expected text is read from the program's own message table, so the test
                // follows its wording; EndsWith lets the collected message carry text before it.
                string s_message = NordeNia.cJTApplicationText.GetUserMessage("INVALIDEQUIPID");
                Assert.Contains(InstalledDatabase.Messages, m => m.EndsWith(s_message));
            }
        }
    }
}
