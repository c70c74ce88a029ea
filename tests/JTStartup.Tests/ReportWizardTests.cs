/*
 * Drives the report wizard the way a user does: from the main window's navigator link, through
 * choosing a report and a parameter, to the report preview. It also builds the wizard directly to
 * check its OK button and its parameter fields. RunWizard arms a timer before it clicks the link;
 * the timer waits for a visible wizard, answers it once and presses OK through Item. Preview then
 * polls the open forms for the text box the report shows. When a step fails,
 * InstalledDatabase.Messages becomes the failure text, so the application's own messages are
 * shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JTDBConn;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The report wizard as FENRIVIO's main window opens it: the navigator's "Rapporter" group, its
    /// link "Rapportveiviser" (event JTReports_Wizard), a report chosen in the wizard's tree, its
    /// parameter fields filled in, OK; the report's preview. Rows use ids 940000-949999.
    /// </summary>
    public class ReportWizardTests
    {
        private static ToolStripItem Item(Form frm, string s_tag)
        {
            // Items are searched across every ToolStrip of the form and matched by the Tag of the
            // bar item behind each item's link. Single fails unless exactly one item matches.
            return InstalledDatabase.All(frm).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>())
                .Single(i => i.Tag is DevExpress.XtraBars.BarItemLink && s_tag.Equals(((DevExpress.XtraBars.BarItemLink)i.Tag).Item.Tag));
        }

        /// <summary>Opens the wizard from the main window and answers it (report, parameter, OK) as a user does.</summary>
        private static void RunWizard(Form main, string s_report, string s_field, string s_value)
        {
            // The timer is armed before the link is clicked, so the wizard can be answered from a
            // tick while the click is still being handled.
            using (Timer t = new Timer { Interval = 200 })
            {
                t.Tick += delegate
                {
                    SeldaNex.cJTSpecialReportWizard w = Application.OpenForms.OfType<SeldaNex.cJTSpecialReportWizard>().FirstOrDefault(f => f.Visible);
                    if (w == null)
                        return;
                    // The timer is stopped first, so later ticks cannot answer the same wizard
                    // again while this one is being filled in.
                    t.Stop();
                    TreeView tree = InstalledDatabase.Find<TreeView>(w);
                    // The reports are children of the first top node, which must be expanded
                    // before one of them can be selected.
                    tree.Nodes[0].Expand();
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == s_report);
                    // A null s_field skips the parameter step, for reports that take none.
                    if (s_field != null)
                        ((DevExpress.XtraEditors.BaseEdit)InstalledDatabase.All(w).Single(c => c.Name == s_field)).EditValue = s_value;
                    Item(w, "DialogEnter").PerformClick();
                };
                t.Start();
                InstalledDatabase.ClickLink(main, "Rapporter", "Rapportveiviser");
            }
        }

        /// <summary>The text of the preview window (built by the report worker) that shows s_text; the window is closed.</summary>
        private static string Preview(string s_text)
        {
            // Up to 300 rounds of message pumping plus a 100 ms sleep, about 30 seconds in all,
            // give the report worker time to show its preview.
            for (int i = 0; i < 300; i++)
            {
                // Forms of type GARDETOMain are skipped, so the main window's own text boxes are
                // never taken for the preview.
                TextBox shown = Application.OpenForms.Cast<Form>().Where(f => !(f is SeldaNex.GARDETOMain)).SelectMany(f => InstalledDatabase.All(f).OfType<TextBox>())
                    .FirstOrDefault(b => b.Multiline && b.Text.Contains(s_text));
                if (shown != null)
                {
                    string s_shown = shown.Text;
                    // The preview is disposed once its text is read, so the next call cannot find
                    // the same window again.
                    shown.FindForm().Dispose();
                    return s_shown;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            // On time-out the collected messages are returned instead, so the failing Contains
            // shows them.
            return string.Join(" | ", InstalledDatabase.Messages);
        }

        [Fact]
        public void TheWizardOfTheMainWindowPreviewsAListAndTheRcmReport()
        {
            cDBConn conn = InstalledDatabase.Connect();
            InstalledDatabase.Exec(conn, "delete from t24jobb_historikk where objectid = ?", 940401);
            InstalledDatabase.Exec(conn, "delete from t163rcm_analyse where analyse_id = ?", 940402);
            InstalledDatabase.Exec(conn, "insert into t24jobb_historikk (objectid, objid, navn, status_k, jobbkat_k, forf_dato) values (?, ?, ?, ?, ?, ?)", 940401, 940400, "Skift filter S19D", "U", "S19DKAT", new DateTime(2026, 1, 10));
            InstalledDatabase.Exec(conn, "insert into t163rcm_analyse (analyse_id, revisjon, kommentar) values (?, ?, ?)", 940402, "1", "Pumpe S19D analysert");
            // The rows are committed and the connection disposed before the application starts, so
            // the application finds them when it reads.
            conn.Commit();
            conn.Dispose();

            using (Form main = InstalledDatabase.Start("JTAppType=FENRIVIO"))
            {
                // The messages serve as the assertion's text, so a start that ends in another kind
                // of window says why.
                Assert.True(main is SeldaNex.GARDETOMain, string.Join(" | ", InstalledDatabase.Messages));
                main.Show();
                Application.DoEvents();

                RunWizard(main, "Etterslep", null, null);
                Assert.Contains("Skift filter S19D", Preview("Etterslep"));
                // The analysis report takes the analysis id as its parameter, and its preview is
                // found by that same id, 940402.
                RunWizard(main, "Analyse av hendelser", "ANALYSE_ID", "940402");
                Assert.Contains("Pumpe S19D analysert", Preview("940402"));
            }
        }

        [Fact]
        public void OkWithoutAChosenReportKeepsTheWizardOpenAndOnlyAReportWithParameterRowsGetsFields()
        {
            // There is no main window here, so the session, the active connection and the user are
            // set directly. Messages is cleared so that only this wizard's messages are checked.
            InstalledDatabase.Session();
            cActiveConn.ActiveConn = InstalledDatabase.Connect();
            NordeNia.cStartData.JTUser = "dravoria";
            InstalledDatabase.Messages.Clear();
            using (SeldaNex.cJTSpecialReportWizard w = new SeldaNex.cJTSpecialReportWizard())
            {
                Item(w, "DialogEnter").PerformClick();
                // OK with no report chosen leaves DialogResult at None, which keeps the wizard
                // open, and raises the NOREPORTCHOSEN user message.
                Assert.Equal(DialogResult.None, w.DialogResult);
                Assert.Contains(InstalledDatabase.Messages, m => m.Contains(NordeNia.cJTApplicationText.GetUserMessage("NOREPORTCHOSEN")));

                TreeView tree = InstalledDatabase.Find<TreeView>(w);
                tree.Nodes[0].Expand();
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Etterslep");
                Assert.Equal("RAP_BLOG", w.ReportName);
                // Etterslep (RAP_BLOG) gets no ANALYSE_ID field. After the switch, the analysis
                // report gets exactly one, so fields appear only for a report with parameter rows.
                Assert.DoesNotContain(InstalledDatabase.All(w), c => c.Name == "ANALYSE_ID");
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Analyse av hendelser");
                Assert.Equal("RAP_RCM_DET", w.ReportName);
                Assert.Single(InstalledDatabase.All(w), c => c.Name == "ANALYSE_ID");
            }
        }
    }
}
