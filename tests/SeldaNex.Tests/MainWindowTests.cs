/*
 * Tests for the main window: the explorer's check of unsaved detail edits, startup with the
 * navigator, and a navigator link that opens a search that is then cancelled. The database tests
 * create seldanex_main and their tables themselves. They load start data into cStartData's private
 * static data set by reflection and set the process-wide active connection, then put both back
 * afterwards. Run and Table take the connection as a parameter, since this class has no shared
 * static one.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using NordeNia;
using SeldaNex;
using Xunit;

namespace SeldaNex.Tests
{
    /// <summary>
    /// The main window most start types open, after the start data a logon sets, against the
    /// test database seldanex_main (the licence check of the logon itself is not passed here).
    /// </summary>
    public class MainWindowTests
    {
        private static void Run(cDBConn db, string sql)
        {
            int rows = 0;
            db.NewNonQueryCommand(sql);
            Assert.Equal("OK", db.ExecuteNonQuerySQL(ref rows));
        }

        private static void Table(cDBConn db, string name, string columns, params string[] rows)
        {
            Run(db, "drop table if exists " + name);
            Run(db, "create table " + name + " (" + columns + ")");
            foreach (string row in rows)
                Run(db, "insert into " + name + " values (" + row + ")");
        }

        /// <summary>
        /// A form with no connection whose save prompt is always answered with Cancel.
        /// </summary>
        private class CancelledForm : cForm
        {
            public CancelledForm(WELDEBEX.cObject obj) : base((cDBConn)null)
            {
                dbval_object = obj;
            }

            // The user answers Cancel to the save prompt.
            public override string SaveChanges()
            {
                return "Cancel";
            }
        }

        [Fact]
        public void CancelledSavePromptKeepsTheFormsEdits()
        {
            DataSet ds = new DataSet();
            DataTable rom = ds.Tables.Add("rom");
            rom.Columns.Add("romnr");
            rom.Rows.Add("101");
            // AcceptChanges and then an edit leave the row modified, so the form has unsaved
            // changes.
            rom.AcceptChanges();
            rom.Rows[0]["romnr"] = "102";
            using (cJTExplorerTL explorer = new cJTExplorerTL())
            using (CancelledForm form = new CancelledForm(new WELDEBEX.cObject { DSObject = ds }))
            {
                // The form is put into the explorer's private detail form field, and the private
                // check is called on it by reflection.
                typeof(cJTExplorerTL).GetField("ctl_detform", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(explorer, form);
                object answer = typeof(cJTExplorerTL).GetMethod("CheckDetailForm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(explorer, null);
                Assert.Equal("Cancel", answer);
                // After Cancel the edit is still there; it was neither saved nor rolled back.
                Assert.Equal("102", rom.Rows.Cast<DataRow>().Single()["romnr"]);
            }
        }

        [Fact]
        public void MainWindowOpensWithItsNavigator()
        {
            Run(new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle"), "create database if not exists seldanex_main");
            cDBConn db = new cDBConn("dravoria", "SELDANEX_MAIN", "dravoria", "Oracle.NET", "Oracle");
            Table(db, "t11bruker", "brukerid varchar2(30), status varchar2(1), sprak varchar2(20), createjob_priv varchar2(1), rol_sup varchar2(1)", "'JTBRUKER', 'A', 'Norsk', 'J', 'N'");
            Table(db, "t131moduler", "modul varchar2(30)");
            // The parameter table holds one owner row.
            Table(db, "jtparameters", "parametername varchar2(100), parametervalue varchar2(2000)", "'DBOwner', 'DRAVORIA'");
            // One module for this app type, started as a tree.
            Table(db, "jtmoduler", "apptype varchar2(20), indeks number(3), modul varchar2(30), modulnavn_no varchar2(30), modulnavn_en varchar2(30), modulnavn_se varchar2(30), "
                + "modulnavn_de varchar2(30), modulnavn_es varchar2(30), modulnavn_fr varchar2(30), ikonnavn varchar2(20), starttype varchar2(30), detaljvisning varchar2(20), "
                + "startparam varchar2(50), startsql varchar2(200), jt6modul varchar2(30), modulrettighet varchar2(30)",
                "'FENRIVIO', 1, 'Eiendom', 'Eiendom', null, null, null, null, null, null, 'Tree', null, null, null, null, null");
            // One root node for that module.
            Table(db, "jtrotnoder", "modul varchar2(30), indeks number(3), rotnodekategori varchar2(20), rotnodenivaa number(3), rotnodetype varchar2(20), rotnodevariant varchar2(20), "
                + "rotnodenavn_no varchar2(30), rotnodenavn_en varchar2(30), rotnodenavn_se varchar2(30), rotnodenavn_de varchar2(30), rotnodenavn_es varchar2(30), rotnodenavn_fr varchar2(30), "
                + "rotnodekode varchar2(20), canexpand varchar2(1), userqueryid varchar2(20), icon1 varchar2(20), icon2 varchar2(20), modulrettighet varchar2(30)",
                "'Eiendom', 1, 'U', 1, 'NODE', 'Node', 'Eiendommer', null, null, null, null, null, '1', 'N', null, null, null, null");
            Table(db, "brukersporringer", "indeks number(10), brukerid varchar2(20), kategori varchar2(20), sql_tekst varchar2(200), navn varchar2(50), navn_no varchar2(50), "
                + "objtabell varchar2(30), objvariant varchar2(30), apptype varchar2(20)");
            cDBConn before = cActiveConn.ActiveConn;
            cActiveConn.ActiveConn = db;
            // What the logon's cStartData constructor would set after its licence check.
            DataSet setup = new DataSet();
            // Each query fills a table of its own name in the data set the start data is read
            // from.
            Assert.Equal("OK", db.GetDataSet(ref setup, "jtparameters", "select parametername, parametervalue from jtparameters"));
            Assert.Equal("OK", db.GetDataSet(ref setup, "t131moduler", "select modul from t131moduler"));
            Assert.Equal("OK", db.GetDataSet(ref setup, "t11bruker", "select * from t11bruker"));
            System.Reflection.FieldInfo startdata = typeof(cStartData).GetField("startdata", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // Puts the data set into the private static field by reflection, in place of the logon
            // step.
            startdata.SetValue(null, setup);
            cStartData.JTUser = "JTBRUKER";
            cStartData.JTDBName = "SELDANEX_MAIN";
            cStartData.UserLanguage = "Norsk";
            cStartData.JTAppType = "FENRIVIO";
            cStartData.JTFormTitle = cStartData.JTAppMainName;

            GARDETOMain main = new GARDETOMain("FENRIVIO", true, true);
            main.Show();
            // Lets queued window messages run so the window finishes loading before its controls
            // are searched.
            Application.DoEvents();
            cJTExplorerTL explorer = main.Controls.OfType<cJTExplorerTL>().Single();
            // Find with true searches all nested controls for the navigator by name.
            cJTNavBarControl navigator = explorer.Controls.Find("nav_main", true).OfType<cJTNavBarControl>().Single();
            Assert.True(navigator.Visible);
            // One navigator group for each module row, with the module's Norwegian name as
            // caption.
            Assert.Equal(new[] { "Eiendom" }, navigator.Groups.Cast<DevExpress.XtraNavBar.NavBarGroup>().Select(g => g.Caption).ToArray());
            // Disposing the FENRIVIO window closes the session's connection; the other tests' one comes back.
            main.Dispose();
            // Clears the start data so the next test begins without it.
            startdata.SetValue(null, null);
            cActiveConn.ActiveConn = before;
        }

        [Fact]
        public void CancelledSearchLinkGivesTheGroupItsLinksAndChartBack()
        {
            Run(new cDBConn("dravoria", "DRAVORIA", "dravoria", "Oracle.NET", "Oracle"), "create database if not exists seldanex_main");
            cDBConn db = new cDBConn("dravoria", "SELDANEX_MAIN", "dravoria", "Oracle.NET", "Oracle");
            Table(db, "t11bruker", "brukerid varchar2(30), status varchar2(1), sprak varchar2(20), rol_sup varchar2(1)", "'JTBRUKER', 'A', 'Norsk', 'N'");
            Table(db, "jtparameters", "parametername varchar2(100), parametervalue varchar2(2000)");
            Table(db, "jtmoduler", "apptype varchar2(20), indeks number(3), modul varchar2(30), modulnavn_no varchar2(30), modulnavn_en varchar2(30), modulnavn_se varchar2(30), "
                + "modulnavn_de varchar2(30), modulnavn_es varchar2(30), modulnavn_fr varchar2(30), ikonnavn varchar2(20), starttype varchar2(30), detaljvisning varchar2(20), "
                + "startparam varchar2(50), startsql varchar2(200), jt6modul varchar2(30), modulrettighet varchar2(30)",
                "'LINKTEST', 1, 'Tall', 'Tall', null, null, null, null, null, null, 'LinkChart', null, 'AVVIK', null, null, null");
            Table(db, "jtrotnoder", "modul varchar2(30), indeks number(3), rotnodekategori varchar2(20), rotnodenivaa number(3), rotnodetype varchar2(20), rotnodevariant varchar2(20), "
                + "rotnodenavn_no varchar2(30), rotnodenavn_en varchar2(30), rotnodenavn_se varchar2(30), rotnodenavn_de varchar2(30), rotnodenavn_es varchar2(30), rotnodenavn_fr varchar2(30), "
                + "rotnodekode varchar2(20), canexpand varchar2(1), userqueryid varchar2(20), icon1 varchar2(20), icon2 varchar2(20), modulrettighet varchar2(30)",
                "'Tall', 1, 'J', 1, 'SearchJ', 'Link', 'Søk', null, null, null, null, null, 'J', 'N', null, null, null, null");
            // One value for that measure type, so the chart has data.
            Table(db, "jtmaltall", "mttype varchar2(20), periode varchar2(10), verdi_tall number(10,2)", "'AVVIK', '2024-01', 4");
            // An empty search module table.
            Table(db, "jtsokemoduler", "apptype varchar2(20), indeks number(3), sokemodul varchar2(30), modul varchar2(30), sokemodulnavn_no varchar2(30), sokemodulnavn_en varchar2(30), "
                + "sokemodulnavn_se varchar2(30), sokemodulnavn_de varchar2(30), sokemodulnavn_es varchar2(30), sokemodulnavn_fr varchar2(30), fritekstnavn varchar2(30), "
                + "fritekstindeks number(3), avansertsok varchar2(1), ikonnavn varchar2(20), fritekston varchar2(1), fritekstsok varchar2(1), modulrettighet varchar2(30)");
            cDBConn before = cActiveConn.ActiveConn;
            cActiveConn.ActiveConn = db;
            DataSet setup = new DataSet();
            Assert.Equal("OK", db.GetDataSet(ref setup, "jtparameters", "select parametername, parametervalue from jtparameters"));
            Assert.Equal("OK", db.GetDataSet(ref setup, "t11bruker", "select * from t11bruker"));
            System.Reflection.FieldInfo startdata = typeof(cStartData).GetField("startdata", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            startdata.SetValue(null, setup);
            try
            {
                using (Form form = new Form())
                {
                    cJTNavBarControl navigator = new cJTNavBarControl(db, "LINKTEST");
                    navigator.jtnavtreechanged += (sender, e) => { };
                    form.Controls.Add(navigator);
                    form.Show();
                    Control group = navigator.Groups.Cast<DevExpress.XtraNavBar.NavBarGroup>().Single().ControlContainer;
                    // The group's direct children before the link is clicked, kept to compare
                    // afterwards.
                    Control[] shown = group.Controls.Cast<Control>().ToArray();
                    System.Func<Control, System.Collections.Generic.IEnumerable<Control>> all = null;
                    // Returns every nested control of c, depth first, each one before its own
                    // children.
                    all = c => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(all(k)));
                    Control link = all(group).OfType<cJTLinkLabel>().Single();
                    // OnClick is protected, so the click is raised by reflection.
                    typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(link, new object[] { System.EventArgs.Empty });
                    // Clicking the link adds a search control to the group.
                    Assert.Single(group.Controls.OfType<cSearch>());

                    // The cancel button sits in the group's last child.
                    group.Controls.Cast<Control>().Last().Controls.OfType<cJTButton>().Single().PerformClick(); // Avbryt
                    // After cancelling, the group holds the same controls in the same order as
                    // before the click.
                    Assert.Equal(shown, group.Controls.Cast<Control>().ToArray());
                    Assert.Single(all(group).OfType<JTCharts.cJTKPIChart>());
                    // The chart and the same link instance are back in the group.
                    Assert.Same(link, all(group).OfType<cJTLinkLabel>().Single());
                }
            }
            finally
            {
                // Start data and the active connection are restored even when an assertion failed.
                startdata.SetValue(null, null);
                cActiveConn.ActiveConn = before;
            }
        }
    }
}
