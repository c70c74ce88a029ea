using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using JTDBConn;
using NordeNia;
using Xunit;

namespace JTStartup.Tests
{
    /// <summary>
    /// The program's database as its installer makes it: an empty stand-in database (App.config
    /// points the installer's alias XE at it), the Oracle built-ins of the stand-in, then the
    /// installer's database step (DortaZaInstall's "Update database"). Made once per test run.
    /// </summary>
    public static class InstalledDatabase
    {
        /// <summary>The database the installer's alias XE names in App.config.</summary>
        public static readonly string Name = System.Configuration.ConfigurationManager.AppSettings["OracleStandIn.Alias.XE"];
        private static readonly Lazy<DataTable> errors = new Lazy<DataTable>(Install);

        /// <summary>The install's error table (jt_errors.xml): one row a failed statement.</summary>
        public static DataTable Errors { get { return errors.Value; } }

        private static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "JTApplication.slnx")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        private static void Mariadb(string sql, string input)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mariadb", "--no-defaults --protocol=socket --socket=/var/tmp/jtapp-mariadb/mariadb.sock -uroot " + (input != null ? Name : "-e \"" + sql + "\""));
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = input != null;
            using (Process p = Process.Start(psi))
            {
                if (input != null)
                {
                    p.StandardInput.Write(File.ReadAllText(input));
                    p.StandardInput.Close();
                }
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }

        /// <summary>
        /// What a start needs of this machine: TEMP (the ini file's folder), a Desktop folder
        /// (where Mono's file dialog opens; on a machine without one it stops on a message box)
        /// and no message box waiting for a click; the messages are kept in cUserMessage.
        /// </summary>
        public static void Session()
        {
            Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop));
            if (watchdog == null)
                watchdog = new System.Threading.Timer(CloseUnansweredDialogs, null, 10000, 10000);
            System.Environment.SetEnvironmentVariable("TEMP", Path.Combine(Path.GetTempPath(), "jtstartup-tests"));
            Directory.CreateDirectory(System.Environment.GetEnvironmentVariable("TEMP"));
            JTUserMessage.cUserMessage.SuppressMessages = true;
        }

        private static DataTable Install()
        {
            Session();
            Mariadb("drop database if exists " + Name + "; create database " + Name, null);
            Mariadb(null, Path.Combine(Root, "db", "standin-setup.sql"));
            Mariadb(null, Path.Combine(Root, "db", "program-setup.sql"));
            // What the installer's start (JTAppType=DortaZaInstall DBProviderType=Oracle.NET DBProvider=Oracle) sets.
            cStartData.JTArgs = new System.Collections.Hashtable();
            cStartData.ParseJTParameter("DBProviderType=Oracle.NET", "commandline");
            cStartData.ParseJTParameter("DBProvider=Oracle", "commandline");
            cStartData.JTTempPath = Path.Combine(Path.GetTempPath(), "jtstartup-tests");
            Directory.CreateDirectory(cStartData.JTTempPath);
            string errorfile = cStartData.JTTempPath + "\\jt_errors.xml";
            File.Delete(errorfile);
            using (SeldaNex.DortaZaInstall installer = new SeldaNex.DortaZaInstall())
            {
                installer.GetType().GetMethod("UpdateDravoRiaDatabase", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(installer, null);
            }
            DataSet ds = new DataSet();
            ds.ReadXml(errorfile);
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        private static System.Threading.Timer watchdog;
        private static readonly System.Collections.Generic.Dictionary<System.Windows.Forms.Form, DateTime> dialogs = new System.Collections.Generic.Dictionary<System.Windows.Forms.Form, DateTime>();

        /// <summary>
        /// A modal dialog that no test answers would stop the whole run: one still open after a
        /// minute is cancelled, and its title kept in Messages, so that its test fails instead.
        /// </summary>
        private static void CloseUnansweredDialogs(object state)
        {
            try
            {
                foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray())
                {
                    if (!f.Modal || !f.IsHandleCreated)
                        dialogs.Remove(f);
                    else if (!dialogs.ContainsKey(f))
                        dialogs[f] = DateTime.Now;
                    else if (DateTime.Now - dialogs[f] > TimeSpan.FromMinutes(1))
                    {
                        lock (Messages)
                            Messages.Add("Closed a dialog no test answered: " + f.Text);
                        dialogs.Remove(f);
                        f.BeginInvoke(new Action(() => { f.DialogResult = System.Windows.Forms.DialogResult.Cancel; f.Close(); }));
                    }
                }
            }
            catch (InvalidOperationException)
            {
                // The forms changed while they were read: the next round reads them again.
            }
        }

        /// <summary>The texts the program's message boxes showed (cUserMessage, kept while suppressed).</summary>
        public static readonly System.Collections.Generic.List<string> Messages = new System.Collections.Generic.List<string>();

        private class MessageListener : System.Diagnostics.TraceListener
        {
            public override void Write(string message) { Messages.Add(message); }
            public override void WriteLine(string message) { Messages.Add(message); }
        }

        /// <summary>
        /// The program starts once a process: JTStart keeps the last logon, and a second start
        /// with it held would open the logon dialog. Each start here logs on anew.
        /// </summary>
        public static void ForgetLogon()
        {
            foreach (string s_field in new[] { "s_username", "s_password", "s_database" })
                typeof(JTStart).GetField(s_field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// Starts the program on the installed database as its Main does (the defaults Main sets,
        /// then JTStart.StartDravoRia with the command line), logged on as the owner; returns the
        /// window the start type opens (null for a start type that only acts).
        /// </summary>
        public static System.Windows.Forms.Form Start(params string[] args)
        {
            Assert.NotNull(Errors);
            Messages.Clear();
            ForgetLogon();
            // The previous start's connection ends as its process would (with it held, the 133 starts
            // of a run used up the connection pool: "All pooled connections are in use").
            if (JTDBConn.cActiveConn.ActiveConn != null)
                JTDBConn.cActiveConn.ActiveConn.CloseDB();
            if (Trace.Listeners.OfType<MessageListener>().Count() == 0)
                Trace.Listeners.Add(new MessageListener());
            cStartData.JTArgs = new System.Collections.Hashtable();
            cStartData.JTArgs.Add("DatabaseAlias", "");
            cStartData.JTArgs.Add("DBProvider", "");
            cStartData.JTArgs.Add("DBProviderType", "OLEDB");
            cStartData.JTArgs.Add("Logon", "Yes");
            cStartData.JTArgs.Add("Username", "");
            cStartData.JTArgs.Add("Password", "");
            string[] start = new[] { "Logon=No", "Username=dravoria", "Password=dravoria", "DatabaseAlias=" + Name, "DBProviderType=Oracle.NET", "DBProvider=Oracle" };
            return JTStart.StartDravoRia(start.Concat(args).ToArray(), System.Windows.Forms.Application.StartupPath);
        }

        /// <summary>The first control of type T: c itself or one inside it.</summary>
        public static T Find<T>(System.Windows.Forms.Control c) where T : System.Windows.Forms.Control
        {
            if (c is T) return (T)c;
            foreach (System.Windows.Forms.Control k in c.Controls)
            {
                T r = Find<T>(k);
                if (r != null) return r;
            }
            return null;
        }

        /// <summary>Every control inside ctl, at any depth.</summary>
        public static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control ctl)
        {
            foreach (System.Windows.Forms.Control c in ctl.Controls)
            {
                yield return c;
                foreach (System.Windows.Forms.Control d in All(c))
                    yield return d;
            }
        }

        /// <summary>A statement with its values as parameters, on the installed database.</summary>
        public static void Exec(cDBConn conn, string sql, params object[] values)
        {
            Assert.Equal("OK", WELDEBEX.cDBQuery.Execute(conn, sql, values));
        }

        /// <summary>A connection to the installed database as the program's owner account.</summary>
        public static cDBConn Connect()
        {
            Assert.NotNull(Errors);
            cDBConn conn = new cDBConn("dravoria", Name, "dravoria", "Oracle.NET", "Oracle");
            Assert.Equal("OK", conn.DBStatus());
            return conn;
        }

        /// <summary>A main window (GARDETOMain) of the start type, shown as a user sees it: a grid binds its rows only in a shown window.</summary>
        public static System.Windows.Forms.Form OpenMain(string apptype)
        {
            System.Windows.Forms.Form frm = Start("JTAppType=" + apptype);
            Assert.True(frm is SeldaNex.GARDETOMain, apptype + ": " + string.Join(" | ", Messages));
            frm.Show();
            System.Windows.Forms.Application.DoEvents();
            return frm;
        }

        /// <summary>The object form in the main window's detail panel, alive (a form with no layout disposes itself).</summary>
        public static SeldaNex.cObjectForm Detail(System.Windows.Forms.Form frm)
        {
            SeldaNex.cObjectForm detail = Find<SeldaNex.cObjectForm>(Find<SeldaNex.cJTNavBarContainer>(frm).ctl_main_splitcontainer.Panel2);
            Assert.True(detail != null && !detail.IsDisposed, string.Join(" | ", Messages));
            return detail;
        }

        /// <summary>The search module with only the given modules checked and the text typed.</summary>
        public static void Search(System.Windows.Forms.Form frm, string s_text, params string[] modules)
        {
            SeldaNex.cJTNavBarControl nav = Find<SeldaNex.cJTNavBarControl>(frm);
            nav.Groups["Search"].Expanded = true;
            System.Windows.Forms.Application.DoEvents();
            SeldaNex.cSearch search = Find<SeldaNex.cSearch>(nav.Groups["Search"].ControlContainer);
            foreach (SeldaNex.cJTCheckEdit box in All(search).OfType<SeldaNex.cJTCheckEdit>())
                box.Checked = modules.Contains(box.Text);
            Find<SeldaNex.cJTTextEdit>(search).Text = s_text;
            All(search).OfType<SeldaNex.cJTButton>().First(b => b.Text == "Søk").PerformClick();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>The captions of the list's visible columns.</summary>
        public static string[] Captions(SeldaNex.cJTListGrid list)
        {
            return list.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToArray();
        }

        /// <summary>The list's row whose field s_field holds s_value opened in its own window (the list's Get).</summary>
        public static System.Windows.Forms.Form OpenRow(SeldaNex.cJTListGrid list, string s_field, string s_value)
        {
            list.MainView.FocusedRowHandle = System.Array.IndexOf(Column(list, s_field), s_value);
            System.Windows.Forms.Application.DoEvents();
            list.ViewJTItem("Get");
            System.Windows.Forms.Application.DoEvents();
            System.Windows.Forms.Form window = SeldaNex.cJTEvent.FormWindow;
            Assert.True(window is SeldaNex.cObjectWindow && !window.IsDisposed, string.Join(" | ", Messages));
            return window;
        }

        /// <summary>The list grid beside the navigator (not a list inside a navigator group).</summary>
        public static SeldaNex.cJTListGrid List(System.Windows.Forms.Form frm)
        {
            return Find<SeldaNex.cJTListGrid>(Find<SeldaNex.cJTNavBarContainer>(frm).ctl_main_splitcontainer.Panel2);
        }

        /// <summary>The values of one field of the list's rows, in the list's order.</summary>
        public static string[] Column(SeldaNex.cJTListGrid list, string s_field)
        {
            return Enumerable.Range(0, list.MainView.RowCount).Select(i => list.MainView.GetDataRow(i)[s_field].ToString()).ToArray();
        }

        /// <summary>The text of the control named name inside c.</summary>
        public static string Field(System.Windows.Forms.Control c, string name)
        {
            System.Windows.Forms.Control[] found = c.Controls.Find(name, true);
            Assert.True(found.Length > 0, name + " | " + string.Join(" | ", Messages));
            return found[0].Text;
        }

        /// <summary>The child node named s_text, its parent expanded as a user does.</summary>
        public static System.Windows.Forms.TreeNode Child(System.Windows.Forms.TreeNode node, string s_text)
        {
            node.Expand();
            return node.Nodes.Cast<System.Windows.Forms.TreeNode>().First(n => n.Text == s_text);
        }

        /// <summary>Answers the program's file dialog with the file s_path, as a user types it and clicks Open.</summary>
        public static System.Windows.Forms.Timer PickFile(string s_path)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 300 };
            t.Tick += delegate
            {
                foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray())
                {
                    System.Windows.Forms.ComboBox name = All(f).OfType<System.Windows.Forms.ComboBox>().FirstOrDefault(c => c.DropDownStyle == System.Windows.Forms.ComboBoxStyle.DropDown);
                    System.Windows.Forms.Button open = All(f).OfType<System.Windows.Forms.Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Open");
                    if (name != null && open != null)
                    {
                        t.Stop();
                        name.Text = s_path;
                        open.PerformClick();
                        return;
                    }
                }
            };
            t.Start();
            return t;
        }

        /// <summary>The navigator link s_link of the module s_module clicked, as a user does.</summary>
        public static void ClickLink(System.Windows.Forms.Form frm, string s_module, string s_link)
        {
            SeldaNex.cJTNavBarControl nav = Find<SeldaNex.cJTNavBarControl>(frm);
            nav.Groups[s_module].Expanded = true;
            System.Windows.Forms.Application.DoEvents();
            System.Windows.Forms.Control link = All(nav.Groups[s_module].ControlContainer).First(c => c is SeldaNex.cJTLinkLabel && c.Text == s_link);
            typeof(System.Windows.Forms.Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(link, new object[] { EventArgs.Empty });
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>The value of the editor named s_name inside c, as text.</summary>
        public static string Value(System.Windows.Forms.Control c, string s_name)
        {
            return "" + ((DevExpress.XtraEditors.BaseEdit)c.Controls.Find(s_name, true).Single()).EditValue;
        }

        /// <summary>The root node named s_root of the module's tree, the module's group opened.</summary>
        public static System.Windows.Forms.TreeNode TreeRoot(System.Windows.Forms.Form frm, string s_module, string s_root)
        {
            SeldaNex.cJTNavBarControl nav = Find<SeldaNex.cJTNavBarControl>(frm);
            nav.Groups[s_module].Expanded = true;
            System.Windows.Forms.TreeView tree = Find<System.Windows.Forms.TreeView>(nav.Groups[s_module].ControlContainer);
            return tree.Nodes.Cast<System.Windows.Forms.TreeNode>().First(n => n.Text == s_root);
        }
    }
}
