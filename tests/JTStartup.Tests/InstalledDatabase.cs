using System;
using System.Data;
using System.Diagnostics;
using System.IO;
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
        public const string Name = "JTSTARTUP_TESTS";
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
        /// What a start needs of this machine: TEMP (the ini file's folder) and no message box
        /// waiting for a click; the messages are kept in cUserMessage.
        /// </summary>
        public static void Session()
        {
            System.Environment.SetEnvironmentVariable("TEMP", Path.Combine(Path.GetTempPath(), "jtstartup-tests"));
            Directory.CreateDirectory(System.Environment.GetEnvironmentVariable("TEMP"));
            JTUserMessage.cUserMessage.SuppressMessages = true;
        }

        private static DataTable Install()
        {
            Session();
            Mariadb("drop database if exists " + Name + "; create database " + Name, null);
            Mariadb(null, Path.Combine(Root, "db", "standin-setup.sql"));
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

        /// <summary>A connection to the installed database as the program's owner account.</summary>
        public static cDBConn Connect()
        {
            Assert.NotNull(Errors);
            cDBConn conn = new cDBConn("dravoria", Name, "dravoria", "Oracle.NET", "Oracle");
            Assert.Equal("OK", conn.DBStatus());
            return conn;
        }
    }
}
