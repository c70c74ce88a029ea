/*
 * Rewrites the SQL text stored in configuration tables, but only when the database type is
 * "SQLServer". UpdateConfigTables calls the per-table update routines in a fixed order. Statements
 * pass through RunCommand, which can log them, execute them, or do both. In test mode,
 * UpdateBrukersporringer opens two log files before any statements are sent and closes them
 * afterwards. For each brukersporringer update, RunCommand writes the currently stored text to one
 * file and the new statement to the other.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using NordeNia;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace WELDEBEX.Installasjon
{
    public partial class gardetoConfigSQL
    {
        /// <summary>
        /// Decides whether RunCommand executes statements. It is independent of b_runtest, so a run
        /// can log only, execute only, or do both.
        /// </summary>
        private bool b_runupdatecommand;
        private bool b_runtest;
        /// <summary>
        /// Compared with the literal "SQLServer" in UpdateConfigTables. Any other value makes that
        /// method do nothing.
        /// </summary>
        private string databasetype;
        /// <summary>
        /// Receives the stored sql_tekst, while streamnew receives the replacement statement.
        /// RunCommand writes to them only when b_runtest is set, so they must already be open.
        /// </summary>
        private StreamWriter streamorg;
        private StreamWriter streamnew;
        private void RunCommand(string s_sql)
        {
            if (b_runtest)
            {
                if (s_sql.StartsWith("update brukersporringer"))
                {
                    // Takes the tail of the statement from "where brukerid" to a final number. For
                    // example, "update brukersporringer set ... where brukerid = 5 and indeks =
                    // 12" gives "where brukerid = 5 and indeks = 12", which is reused to select
                    // the current row. If the statement does not end in digits, the match is empty
                    // and nothing is logged.
                    string s_sql1 = Regex.Match(s_sql, @"where brukerid (.*?) \d+$").ToString();
                    if (s_sql1.Length > 0)
                    {
                        DataTable dt = HelpClasses.GetDataTable("select * from brukersporringer " + s_sql1);
                        if (dt.Rows.Count > 0)
                        {
                            // Only the first returned row is logged.
                            string ss = dt.Rows[0]["sql_tekst"].ToString();
                            string header = "brukerid: " + dt.Rows[0]["brukerid"].ToString() + " kategori: " + dt.Rows[0]["kategori"].ToString() + " indeks :" + dt.Rows[0]["indeks"].ToString();
                            // The same header goes into both files, with a blank line after each
                            // entry, so matching entries line up for comparison.
                            if (ss.Length > 0 && s_sql.Length > 0)
                            {
                                streamorg.WriteLine(header);
                                streamorg.WriteLine(ss);
                                streamorg.WriteLine("");
                                streamnew.WriteLine(header);
                                streamnew.WriteLine(s_sql);
                                streamnew.WriteLine("");
                            }
                        }
                    }
                }
            }
            // Runs after the logging, so a row's old text is read before it is overwritten.
            if (b_runupdatecommand)
            {
                RunDBUpdateCommand(s_sql);
            }
        }

        private void RunDBUpdateCommand(string s_sql) 
        {
            HelpClasses.RunUpdateCommand(s_sql);
        }

        public bool RunTest 
        {
            get{return b_runtest;}
            set{b_runtest = value;}
        }

        public void UpdateConfigTables()
        {
            if (databasetype == "SQLServer")
            {
                UpdateBrukersporringer();
                UpdateObjektklassedefinisjon();
                UpdateObjektledetekster();
                UpdateListledetekster();
                UpdateJT_Objsamlemapper();
                UpdateIsylov();
            }
        }

        public void UpdateBrukersporringer()
        {
            // The shared gardetoDBC.databasetype is swapped for the duration of a test run and
            // restored afterwards; if the update throws, the old value is not restored and the
            // writers stay open.
            string s_old_databasetype = gardetoDBC.databasetype;
            if (b_runtest)
            {
                // Each file is deleted and then opened for appending, so every test run starts
                // with empty files.
                string s_fil_orgsqlbs = "c:\\temp\\orgsqlbs.txt";
                string s_fil_newsqlbs = "c:\\temp\\newsqlbs.txt";
                if (File.Exists(s_fil_orgsqlbs))
                {
                    File.Delete(s_fil_orgsqlbs);
                }
                streamorg = new StreamWriter(s_fil_orgsqlbs, true, Encoding.Default);
                if (File.Exists(s_fil_newsqlbs))
                {
                    File.Delete(s_fil_newsqlbs);
                }
                streamnew = new StreamWriter(s_fil_newsqlbs, true, Encoding.Default);
                // The shared setting takes this instance's database type for the length of the
                // update.
                gardetoDBC.databasetype = databasetype;
            }
            UpdateBrukerSporringer_SQL_Tekst();
            if (b_runtest)
            {
                streamnew.Close();
                streamorg.Close();
                gardetoDBC.databasetype = s_old_databasetype;
            }
        }

        private void UpdateObjektklassedefinisjon()
        {
            UpdateObjektklassedefinisjon_ListSQL();
            UpdateObjektklassedefinisjon_Samlemapper();
            UpdateObjektklassedefinisjon_Select_Kommando();
         }

        private void UpdateObjektledetekster()
        {
            UpdateObjektledetekster_LovSQL();
            UpdateObjektledetekster_ValidateSQL();
        }

        private void UpdateListledetekster()
        {
            UpdateListledetekster_DspSQL();
            UpdateListledetekster_ListSQL();
            UpdateListledetekster_ValidateSQL();
            UpdateListledetekster_LovSQL();
        }

        private void UpdateJT_Objsamlemapper()
        {
            UpdateJT_Objsamlemapper_SQL();
        }

        private void UpdateIsylov()
        {
            UpdateIsylov_LovSQL();
        }

        private string InsertRows()
        {
            return "OK";
        }

        private List<int> GetIndexes()
        {
            // Collects the indeks of every brukersporringer row whose indeks is positive,
            // converted with Convert.ToInt32.
            return (from DataRow row in HelpClasses.GetDataTable("select indeks from brukersporringer where indeks > 0").AsEnumerable() select Convert.ToInt32(row["indeks"])).ToList();
        }

        private void InsertMissingRows()
        {
            List<int> l_indeks = GetIndexes();
        }

    }
}
