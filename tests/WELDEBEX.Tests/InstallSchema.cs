using System;
using System.Diagnostics;
using System.IO;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using Xunit;

namespace WELDEBEX.Tests
{
    /// <summary>
    /// A database of its own (weldebex_install_tests) with the tables, keys and sequences of the
    /// install's scripts (017_WELDEBEX/DBscripts), the stand-in's built-ins and the dictionary
    /// views; made anew once per run. Rows come from each test.
    /// </summary>
    public static class InstallSchema
    {
        private static readonly Lazy<cDBConn> conn = new Lazy<cDBConn>(Setup);

        /// <summary>The connection, made the active one, with messages kept from the screen.</summary>
        public static cDBConn Connect()
        {
            cActiveConn.ActiveConn = conn.Value;
            cUserMessage.SuppressMessages = true;
            return conn.Value;
        }

        private static cDBConn Setup()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "db", "start-standin.sh")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            string sock = "mariadb --no-defaults --protocol=socket --socket=$STANDIN_DATADIR/mariadb.sock -uroot ";
            Process p = Process.Start(new ProcessStartInfo("bash", "-c \". db/standin.env && " + sock + "-e 'drop database if exists weldebex_install_tests; create database weldebex_install_tests' && " +
                sock + "weldebex_install_tests < db/standin-setup.sql\"") { UseShellExecute = false, WorkingDirectory = root });
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            cDBConn c = new cDBConn("dravoria", "WELDEBEX_INSTALL_TESTS", "dravoria", "Oracle.NET", "Oracle");
            Assert.Equal("OK", c.DBStatus());
            foreach (string script in new[] { "jt_seq", "jt_setuptabs_tab", "jt_kodetabs_tab", "jt_lobtabs_tab", "jt_datatabs_tab", "isye_tabeller", "jt_analysemodul",
                "jt_setuptabs_con", "jt_kodetabs_con", "jt_lobtabs_con", "jt_datatabs_con", "isyfdvtabcolumns" })
            {
                foreach (string sql in File.ReadAllText(Path.Combine(root, "017_WELDEBEX", "DBscripts", script + ".sql")).Split(';'))
                {
                    string text = "";
                    foreach (string line in sql.Split('\n'))
                        if (!line.TrimStart().StartsWith("--")) text += line + "\n";
                    if (text.Trim().Length > 0)
                        Exec(c, text);
                }
            }
            // The one sequence of isye_seq (TABLE ID, made by the install's ExecuteSequenceFile) the tests draw from.
            Exec(c, "create sequence proorg__proorg_id start with 1");
            return c;
        }

        public static void Exec(cDBConn c, string sql)
        {
            int rows = 0;
            c.NewNonQueryCommand(sql);
            string s_ret = c.ExecuteNonQuerySQL(ref rows);
            Assert.True(s_ret == "OK", sql + ": " + s_ret);
        }
    }
}
