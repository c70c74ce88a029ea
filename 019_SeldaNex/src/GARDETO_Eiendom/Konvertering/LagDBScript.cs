/*
 * Converts the navigation setup stored in an Access config database into rows for the target
 * metadata tables (object class definitions, object and list captions, menu items) and writes SQL
 * script files that recreate the source owner's tables, keys, indexes, grants and synonyms.
 * btn_converttojt_Click opens three connections, gives the DataSet the empty target tables, opens
 * the script writers and calls ConvertToJT. ConvertToJT walks every node, adds its rows, registers
 * the tables it touches in ht_tables, and repeats the script passes until no newly referenced
 * table is left without a table script. The StreamWriter fields and the dedupe hashtables are
 * state that all the script and row methods share, so the writers must be open before any script
 * method runs. Other buttons export a dictionary snapshot to XML, compare two such exports or two
 * Access config files, and copy rows from several config databases into the active connection
 * while logging key conflicts.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using JTDBConn;
using WELDEBEX;


namespace SeldaNex.GARDETO_Eiendom.Konvertering
{
    public partial class LagDBScript : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// ReadConfigdb needs exactly two tables here: isyeconfigtabs, listing the config tables by
        /// tabellnavn, and isyeconfigtabkeys, giving each table's key columns as tabellnavn and
        /// nokkel pairs.
        /// </summary>
        private DataSet ds_configs;
        /// <summary>
        /// Recreated on each import in btn_readconfig_Click. It holds the isyeconfiglog table plus
        /// one table per config table. ReadExistingOracleConfig fills each of those tables and
        /// ReadConfigdb then appends new rows to it before the insert.
        /// </summary>
        private DataSet ds_object;
        /// <summary>
        /// Assigned and closed within each conversion run. Only CheckIfTableInDB uses it, to see
        /// whether a table already exists under the fixed owner named in its query.
        /// </summary>
        private cDBConn dravoriaconn;
        /// <summary>
        /// Connection to the source owner's database. Every dictionary query in the script methods
        /// and in FinnPrimaerNokkel goes through it.
        /// </summary>
        private cDBConn isyeconn;
        /// <summary>
        /// Assigned only in btn_converttojt_Click. Every method that reads the config database
        /// through it (node, field, tool and caption lookups) depends on that assignment having
        /// happened.
        /// </summary>
        private cDBConn configconn;
        private DataTable dt_tabs;
        /// <summary>
        /// Each writer is one script file opened per conversion run. The script methods write to
        /// them without null checks, so they must be open before ConvertToJT runs. confile receives
        /// the primary and foreign key statements.
        /// </summary>
        private StreamWriter confile;
        /// <summary>
        /// Receives one insert-select per table, which copies the rows over the database link named
        /// in the statement.
        /// </summary>
        private StreamWriter insertfile;
        /// <summary>
        /// Receives one delete per scripted table, which empties the table again.
        /// </summary>
        private StreamWriter deletedatafile;
        /// <summary>
        /// Receives the CREATE TABLE statements written by LeggTilTabell.
        /// </summary>
        private StreamWriter tabfile;
        /// <summary>
        /// Receives CREATE INDEX statements. Primary key indexes are excluded because confile
        /// already creates them.
        /// </summary>
        private StreamWriter indfile;
        private StreamWriter grtfile;
        private StreamWriter synfile;
        /// <summary>
        /// Receives one DROP TABLE per scripted table.
        /// </summary>
        private StreamWriter dropfile;
        /// <summary>
        /// Receives one DROP CONSTRAINT per primary or foreign key written to confile.
        /// </summary>
        private StreamWriter dropconfile;
        /// <summary>
        /// Receives cleanup deletes for the metadata rows this run generates, written per node,
        /// list, menu and object class.
        /// </summary>
        private StreamWriter deletefile;
        /// <summary>
        /// GetNodeSetup and GetToolPerformance query only when this is non-empty.
        /// </summary>
        public string s_db;
        /// <summary>
        /// Labels used in GetErrorMessage texts. A row missing from the second source is reported
        /// "in " plus s_db2, and a row missing from the first is reported "in " plus s_db1.
        /// CompareDatabases sets both to file names without extension, and btn_compconfdb_Click
        /// sets them to full paths.
        /// </summary>
        private string s_db1 = "";
        private string s_db2 = "";
        private bool b_tablesadded = true;

        /// <summary>
        /// Upper-cased primary key constraint names collected by LeggTilPrimarNokkel.
        /// LagIndekserScript skips indexes with these names, so keys must be scripted before
        /// indexes in each pass. The table is cleared after each conversion.
        /// </summary>
        private Hashtable ht_pkkeys = new Hashtable();
        /// <summary>
        /// Set to true just before the group pass in LagSkjermbilder and back to false right after
        /// it.
        /// </summary>
        public  bool b_isygroup = true;
        /// <summary>
        /// Lower-cased, trimmed names of tables already placed in isyetabeller by AddTable, so each
        /// grid or list table is added once. Cleared at the start and at the end of a conversion.
        /// </summary>
        private Hashtable ht_isyetables = new Hashtable();

        /// <summary>
        /// Dedupe keys for the AddRow helpers. Each helper adds a row only for a key it has not
        /// seen, and records the key afterwards.
        /// </summary>
        private Hashtable ht_objledetekster = new Hashtable();
        private Hashtable ht_listledetekster = new Hashtable();
        private Hashtable ht_objklasser = new Hashtable();
        private Hashtable ht_menyer = new Hashtable();

        /// <summary>
        /// Maps an upper-cased table name to a boxed TablesToScript. Unboxing gives a copy, so
        /// every change to a flag must be stored back with ht_tables[name] = value, or the next
        /// pass sees the old flags.
        /// </summary>
        private Hashtable ht_tables = new Hashtable();
        /// <summary>
        /// Dedupe keys for AddRowRotnoder and AddRowObjkonf respectively.
        /// </summary>
        private Hashtable htrotnoder = new Hashtable();
        private Hashtable htobjkonf = new Hashtable();

        /// <summary>
        /// Per-table progress flags for one conversion run. Each script kind is written at most
        /// once per table across the repeated passes in ConvertToJT. b_tablefailed marks a table
        /// the owner's dba_tables did not list. b_existsinjt is set when the same name already
        /// exists under DRAVORIA.
        /// </summary>
        private struct TablesToScript
        {
            /// <summary>
            /// Holds the same upper-cased name as the ht_tables key under which the struct is
            /// stored.
            /// </summary>
            public string s_tablename;
            public bool b_tabscript;
            public bool b_pkscript;
            public bool b_fkscript;
            public bool b_indscript;
            public bool b_synscript;
            public bool b_grtscript;
            public bool b_tablefailed;
            public bool b_existsinjt;
        }

        /// <summary>
        /// Sets default connection, owner and path values, then hooks up the handlers that
        /// InitializeComponent does not wire. The designer wires only confdb_konv.Click and
        /// btn_converttojt.Click.
        /// </summary>
        public LagDBScript()
        {
            InitializeComponent();
            // dbeier is the owner whose dictionary every script query reads. bruker, passord and
            // db open the source connection.
            this.bruker.EditValue = "isyemaster55";
            this.passord.EditValue = "<password>";
            this.dbeier.EditValue = "isyemaster55";
            this.db.EditValue = "isyeprod";
            // Every script file and the dictionary XML export are written into this folder.
            this.savepath.EditValue = "C:\\GARDETOEiendom\\SQL";
            this.path_config.EditValue= @"C:\GARDETOEiendom";
            this.txb_jtmodul.EditValue = "GARDETOEiendom";
            this.confdb_konv.EditValue = "C:\\GARDETOEiendom\\Standardsett\\4_Kostnad (Drift og vedlikehold)\\CPRO\\ISYE55_ora_CPRO.mdb";

            this.savepath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.savepath_ButtonClick);
            this.btn_lagscript.Click += new EventHandler(this.btn_lagscript_Click);

            this.comp_1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.comp_1_ButtonClick);
            this.comp_2.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.comp_2_ButtonClick);
            this.btn_compdb.Click += new EventHandler(this.btn_compdb_Click);
            this.btn_lagxml.Click += new EventHandler(this.btn_lagxml_Click);
            this.btn_compconfdb.Click += new EventHandler(this.btn_compconfdb_Click);
            this.confdb_1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.confdb_1_ButtonClick);
            this.confdb_2.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.confdb_2_ButtonClick);
            this.btn_readconfig.Click += new EventHandler(this.btn_readconfig_Click);
            this.path_config.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.path_config_ButtonClick);

            ds_configs = new DataSet();
        }

        /// <summary>
        /// The folder field takes SelectedPath regardless of which button closed the dialog.
        /// </summary>
        private void path_config_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.ProgramFiles;
            folderBrowserDialog1.ShowDialog();
            this.path_config.EditValue = folderBrowserDialog1.SelectedPath;
        }

        /// <summary>
        /// Lets the user pick several config database files and runs ReadConfigdb on each into one
        /// shared log table. The log rows are then inserted through the active connection. The wait
        /// cursor is reset in finally however the method ends.
        /// </summary>
        private void btn_readconfig_Click(object sender, EventArgs e)
        {
            string s_retval = "OK";
            this.Cursor = Cursors.WaitCursor;
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();

                if (this.path_config.EditValue != null)
                    dialog.InitialDirectory = this.path_config.EditValue.ToString();
                else
                    dialog.InitialDirectory = @"C:\GARDETOEiendom";

                dialog.Multiselect = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (dialog.FileNames.Length > 0)
                    {
                        // A fresh DataSet per import keeps tables and rows from an earlier import
                        // out of this one.
                        ds_object = new DataSet();
                        DataTable dt_result = new DataTable("isyeconfiglog");
                        dt_result.Columns.Add("databasenavn", typeof(string));
                        dt_result.Columns.Add("tabellnavn", typeof(string));
                        dt_result.Columns.Add("nokkel", typeof(string));
                        dt_result.Columns.Add("melding", typeof(string));
                        ds_object.Tables.Add(dt_result);

                        // All files write into the same dt_result, so the log names each file
                        // through its databasenavn column.
                        for (int i = 0; i < dialog.FileNames.Length; i++)
                        {
                            string s_path = dialog.FileNames[i];
                            ReadConfigdb(s_path, ref dt_result);
                        }

                        // The insert text and its parameters are generated from the isyeconfiglog
                        // schema built above, so its column names must match the target table.
                        string s_insert = "Insert into isyeconfiglog (" + cGenerateCommands.GenerateFieldList(ds_object, "isyeconfiglog") + ") values (" + cGenerateCommands.GenerateInsertParamsList(ds_object, "isyeconfiglog") + ")";
                        cActiveConn.ActiveConn.NewInsertCommand(s_insert);
                        cGenerateCommands.GenerateParameters(cActiveConn.ActiveConn, ds_object, "isyeconfiglog", "Insert", null);

                        DataTable dt_isyeconfiglog = ds_object.Tables["isyeconfiglog"];
                        s_retval = cActiveConn.ActiveConn.InsertIntoTable(ref dt_isyeconfiglog);
                        if (s_retval != "OK")
                            throw new cDBException(s_retval);
                    }
                }
            }
            catch { }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads every row of s_table from the active connection into ds_object and indexes the
        /// rows by a composite key. Example: table T, key columns a and b, and a row with a=5 and
        /// b='x' give "#5#x" in the loop and "T##5#x" after the prefix. The first row with a given
        /// key wins. With no key columns nothing is read and the map is empty. Errors are shown,
        /// and the map built so far is returned.
        /// </summary>
        private Hashtable ReadExistingOracleConfig(string s_table, ArrayList al_keys)
        {
            string s_retval = "OK";
            Hashtable ht_result = new Hashtable();
            try
            {
                if (al_keys.Count > 0)
                {
                    // This fill also creates ds_object's table for s_table, which ReadConfigdb
                    // later appends to and inserts from.
                    s_retval = cActiveConn.ActiveConn.GetDataSet(ref ds_object, s_table, "select * from " + s_table);
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    foreach (DataRow dr in ds_object.Tables[s_table].Rows)
                    {
                        string s_keys = "";
                        for (int i = 0; i < al_keys.Count; i++)
                        {
                            s_keys = s_keys + "#" + dr[al_keys[i].ToString()];
                        }
                        s_keys = s_table + "#" + s_keys;
                        if (!ht_result.ContainsKey(s_keys))
                            ht_result.Add(s_keys, dr);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return ht_result;
        }

        /// <summary>
        /// For every configured table that has key columns, compares the file's rows with those
        /// already in the active database. A row with an unseen key is copied into ds_object for
        /// the insert. A row whose key exists but whose values differ, compared column by column as
        /// strings, only gets a log row. Identical rows are ignored. s_path is recorded as the
        /// database name in the log.
        /// </summary>
        private void ReadConfigdb(string s_path, ref DataTable dt_result)
        {
            string s_retval = "OK";
            try
            {
                // Read configdatabases
                if ((configconn.DBStatus() == "OK") && (ds_configs != null) && (ds_configs.Tables.Count == 2))
                {

                    foreach (DataRow dr in ds_configs.Tables["isyeconfigtabs"].Rows)
                    {
                        // Collects the table's key column names from the key table. A table
                        // without key entries is skipped entirely.
                        DataRow[] drows = ds_configs.Tables["isyeconfigtabkeys"].Select("tabellnavn = '" + dr["tabellnavn"].ToString() + "'");
                        if (drows.Length > 0)
                        {
                            ArrayList al_keys = new ArrayList();
                            for (int i = 0; i < drows.Length; i++)
                            {
                                al_keys.Add(drows[i]["nokkel"].ToString());
                            }

                            string s_table = dr["tabellnavn"].ToString();
                            Hashtable ht_existing = ReadExistingOracleConfig(s_table, al_keys);

                            // An error while reading one table is logged in dt_result, and the
                            // method still runs the insert for that table and moves on to the
                            // next.
                            try
                            {
                                DataSet ds_temp = new DataSet();
                                s_retval = configconn.GetDataSet(ref ds_temp, s_table, "select * from " + s_table);
                                if (s_retval != "OK")
                                    throw new cDBException(s_retval);

                                foreach (DataRow dr_temp in ds_temp.Tables[s_table].Rows)
                                {
                                    string s_keys = "";
                                    for (int i = 0; i < al_keys.Count; i++)
                                    {
                                        s_keys = s_keys + "#" + dr_temp[al_keys[i].ToString()];
                                    }
                                    s_keys = s_table + "#" + s_keys;
                                    if (!ht_existing.ContainsKey(s_keys))
                                    {
                                        // Recording the key here means a later row with the same
                                        // key in the same file is compared against this one
                                        // instead of being added a second time.
                                        ht_existing.Add(s_keys, dr_temp);

                                        DataRow drow = ds_object.Tables[s_table].NewRow();
                                        // Only the file's columns are copied. A file column that
                                        // ds_object's table does not have makes the assignment
                                        // throw, and that table is then logged as failed.
                                        foreach (DataColumn dc in ds_temp.Tables[0].Columns)
                                        {
                                            drow[dc.ColumnName] = dr_temp[dc.ColumnName];
                                        }
                                        ds_object.Tables[s_table].Rows.Add(drow);
                                    }
                                    else
                                    {
                                        DataRow drsysconf = (DataRow)ht_existing[s_keys];
                                        bool b_add = false;
                                        foreach (DataColumn dc in ds_temp.Tables[0].Columns)
                                        {
                                            // Values are compared through ToString, so for example
                                            // 5 and "5" count as equal, and DBNull equals an empty
                                            // string.
                                            if (drsysconf[dc.ColumnName].ToString() != dr_temp[dc.ColumnName].ToString())
                                                b_add = true;
                                         }
                                        if (b_add)
                                        {
                                            DataRow drrow = dt_result.NewRow();
                                            drrow["databasenavn"] = s_path;
                                            drrow["tabellnavn"] = s_table;
                                            drrow["nokkel"] = s_keys;
                                            drrow["melding"] = "Nøkkelfelt eksisterer fra før, men er ikke lik - blir ikke lagt til";
                                            dt_result.Rows.Add(drrow);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                DataRow drrow = dt_result.NewRow();
                                drrow["databasenavn"] = s_path;
                                drrow["tabellnavn"] = s_table;
                                drrow["nokkel"] = "";
                                drrow["melding"] = ex.Message;
                                dt_result.Rows.Add(drrow);
                            }


                            // The insert command is rebuilt for each table from that table's
                            // schema in ds_object.
                            string s_insert = "Insert into " + s_table + " (" + cGenerateCommands.GenerateFieldList(ds_object, s_table) + ") values (" + cGenerateCommands.GenerateInsertParamsList(ds_object, s_table) + ")";
                            cActiveConn.ActiveConn.NewInsertCommand(s_insert);
                            cGenerateCommands.GenerateParameters(cActiveConn.ActiveConn, ds_object, s_table, "Insert", null);

                            DataTable dt_config = ds_object.Tables[s_table];
                            s_retval = cActiveConn.ActiveConn.InsertIntoTable(ref dt_config);
                            if (s_retval != "OK")
                                throw new cDBException(s_retval);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens both Access files, loads fsnav_node from each with fsnav_node_id aliased as
        /// nokkel, and compares them through CheckTables. Both connections are closed and disposed
        /// after the comparison when nothing has thrown.
        /// </summary>
        private void btn_compconfdb_Click(object sender, EventArgs e)
        {
            string s_retval = "OK";
            try
            {
                DataSet ds_result = new DataSet();
                DataTable dt_result = new DataTable();
                dt_result.Columns.Add("ViewName", typeof(string));
                dt_result.Columns.Add("ObjectName", typeof(string));
                dt_result.Columns.Add("ErrorText", typeof(string));
                ds_result.Tables.Add(dt_result);

                s_db1 = this.confdb_1.EditValue.ToString();
                s_db2 = this.confdb_2.EditValue.ToString();

                cDBConn dbconn1 = new cDBConn(this.confdb_1.EditValue.ToString(), "OLEDB", "MSAccess");
                cDBConn dbconn2 = new cDBConn(this.confdb_2.EditValue.ToString(), "OLEDB", "MSAccess");

                if ((dbconn1.DBStatus() == "OK") && (dbconn2.DBStatus() == "OK"))
                {
                    DataSet ds_conf1 = new DataSet();
                    DataSet ds_conf2 = new DataSet();

                    // CheckTables keys rows on a column named nokkel, and the alias gives
                    // fsnav_node one.
                    s_retval = dbconn1.GetDataSet(ref ds_conf1, "fsnav_node", "select fsnav_node_id as nokkel, * from fsnav_node");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);
                    s_retval = dbconn2.GetDataSet(ref ds_conf2, "fsnav_node", "select fsnav_node_id as nokkel, * from fsnav_node");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    CheckTables("fsnav_node", ds_conf1, ds_conf2, ref dt_result, true);
                }
                dbconn1.CloseDB();
                dbconn1.Dispose();
                dbconn2.CloseDB();
                dbconn2.Dispose();
            }
            catch (cDBException theException)
            {
                MessageBox.Show(theException.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Unlike the folder pickers, the file pickers change their field only when the dialog
        /// returns OK.
        /// </summary>
        private void confdb_2_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.confdb_2.EditValue = dialog.FileName;
            }
        }

        private void confdb_1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.confdb_1.EditValue = dialog.FileName;
            }
        }

        private void btn_lagxml_Click(object sender, EventArgs e)
        {
            // Write xml-file with database defition
            WriteDBDef();
        }

        private void btn_compdb_Click(object sender, EventArgs e)
        {
            CompareDatabases();
        }

        private void comp_2_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.comp_2.EditValue = dialog.FileName;
            }
        }

        private void comp_1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.comp_1.EditValue = dialog.FileName;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal. For example,
        /// ab'c becomes ab''c. Null gives an empty string. Callers add the surrounding quotes
        /// themselves.
        /// </summary>
        private static string SqlValue(string s_value)
        {
            if (s_value == null)
                return "";
            return s_value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true only when the fixed owner named in the query has a table with this
        /// upper-cased name. A failed query shows a message and returns false, so the table is then
        /// treated as absent.
        /// </summary>
        private bool CheckIfTableInDB(string s_table)
        {
            string s_retval = "OK";
            bool b_retval = false;
            try
            {
                DataSet ds_temp = new DataSet();

                s_retval = this.dravoriaconn.GetDataSet(ref ds_temp, "dba_tables", "select table_name as nokkel, table_name from dba_tables where owner = 'DRAVORIA' and table_name = '" + SqlValue(s_table.ToUpper()) + "' order by 1");
                if (s_retval != "OK")
                    throw new cDBException(s_retval);

                if ((ds_temp.Tables["dba_tables"] != null) && (ds_temp.Tables["dba_tables"].Rows.Count > 0))
                    b_retval = true;
            }
            catch (cDBException theException)
            {
                MessageBox.Show(theException.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return b_retval;
        }

        /// <summary>
        /// Writes the CREATE TABLE statement for a table, once per table. It also writes the
        /// matching copy, delete and drop lines, then sets b_tabscript. Columns come from the
        /// source owner's dictionary. The table must already be registered in ht_tables: unboxing a
        /// missing entry throws, and that error ends up in a message box.
        /// </summary>
        private void LeggTilTabell(string s_table, string s_isyjtcat, string s_nav_node_id)
        {
            string s_retval = "OK";
            try
            {
                string eier = SqlValue(this.dbeier.EditValue.ToString());
                DataSet ds_temp = new DataSet();

                LagDBScript.TablesToScript tabscript = (LagDBScript.TablesToScript)ht_tables[s_table];

                // A table already scripted in an earlier pass is skipped, so the repeat loop in
                // ConvertToJT never writes a table twice.
                if (!tabscript.b_tabscript)
                {
                    tabfile.WriteLine("PROMPT Creating Table '" + s_table + "'");
                    tabfile.WriteLine("CREATE TABLE " + s_table);
                    tabfile.WriteLine("(");

                    //Get columns in isye for GARDETO-table
                    s_retval = this.isyeconn.GetDataSet(ref ds_temp, "dba_tab_columns", "select table_name || column_name || data_type || to_char(data_length) || to_char(nvl(data_precision,0)) || to_char(nvl(data_scale,0)) as nokkel, table_name, column_name, data_type, data_length, char_length, data_precision, data_scale, nullable, data_default from dba_tab_columns where owner = '" + eier.ToUpper() + "' and table_name = '" + SqlValue(s_table) + "' order by 1, 2");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    // first suppresses the leading comma on the first column. s_cols gathers the
                    // lower-case column names, one per line, for the data copy statement.
                    bool first = true;
                    string s_cols = "";

                    // Rows arrive in the order of the concatenated nokkel key, which begins with
                    // the column name, not in the order of the columns' positions in the table.
                    if ((ds_temp.Tables["dba_tab_columns"] != null) && (ds_temp.Tables["dba_tab_columns"].Rows.Count > 0))
                    {
                        foreach (DataRow dr_temp in ds_temp.Tables["dba_tab_columns"].Rows)
                        {
                            string s_row = "";

                            if (first)
                            {
                                first = false;
                                s_cols = dr_temp["column_name"].ToString().ToLower();
                            }
                            else
                            {
                                s_row = ",";
                                s_cols = s_cols + "\r\n, " + dr_temp["column_name"].ToString().ToLower();
                            }
                            s_row = s_row + dr_temp["column_name"].ToString().ToUpper();
                            s_row = s_row + " " + dr_temp["data_type"];

                            // Type suffix rules: VARCHAR2, CHAR and RAW use data_length, and
                            // NVARCHAR2 uses char_length, e.g. NAVN VARCHAR2(50). NUMBER gets
                            // (p,s) when the scale is non-zero, e.g. BELOP NUMBER(10,2), and (p)
                            // when the scale is 0 or empty, e.g. NUMBER(10). NUMBER gets no suffix
                            // when the precision is empty. Other types, such as DATE, get none.
                            if ((dr_temp["data_type"].ToString() == "VARCHAR2") || (dr_temp["data_type"].ToString() == "CHAR") || (dr_temp["data_type"].ToString() == "RAW"))
                            {
                                s_row = s_row + "(" + dr_temp["data_length"] + ")";
                            }
                            else if (dr_temp["data_type"].ToString() == "NVARCHAR2")
                            {
                                s_row = s_row + "(" + dr_temp["char_length"] + ")";
                            }
                            else if (dr_temp["data_type"].ToString() == "NUMBER")
                            {
                                if (dr_temp["data_precision"].ToString().Length > 0)
                                {
                                    if (dr_temp["data_scale"].ToString().Length > 0 && dr_temp["data_scale"].ToString() != "0")
                                        s_row = s_row + "(" + dr_temp["data_precision"] + "," + dr_temp["data_scale"].ToString() + ")";
                                    else
                                        s_row = s_row + "(" + dr_temp["data_precision"].ToString() + ")";
                                }
                            }

                            if (dr_temp["data_default"].ToString().Length > 0)
                            {
                                // VARCHAR2 defaults already carry their quotes in the dictionary
                                // text. Other types take the dictionary default text as it is.
                                if (dr_temp["data_type"].ToString() == "VARCHAR2")
                                {
                                    s_row = s_row + " DEFAULT " + dr_temp["data_default"].ToString().Trim();
                                }
                                else
                                {
                                    s_row = s_row + " DEFAULT " + dr_temp["data_default"].ToString().Trim() + " ";
                                }
                            }

                            // Only "N" in nullable adds NOT NULL. Any other value leaves the
                            // column nullable.
                            if (dr_temp["nullable"].ToString() == "N")
                            {
                                s_row = s_row + " NOT NULL";
                            }

                            tabfile.WriteLine(s_row);
                        }
                    }

                    //Finish table
                    tabfile.WriteLine(")");
                    // The table goes into the ISYE_DATA tablespace. The line holding only "/" ends
                    // the statement for the script runner.
                    tabfile.WriteLine("TABLESPACE ISYE_DATA");
                    tabfile.WriteLine("/");
                    tabfile.WriteLine("");

                    // Copies all rows from the same-named table over the database link. The
                    // explicit column list means column order in the two databases does not have
                    // to match. Example: for table KUNDE with columns id and navn, both lists read
                    // "id" then ", navn".
                    insertfile.WriteLine("insert into " + s_table.ToLower() + "(" + s_cols + ") (select " + s_cols + " from " + s_table.ToLower() + "@isyeprod);");
                    insertfile.WriteLine("");

                    // Empties the table again, for clearing data before a fresh copy.
                    deletedatafile.WriteLine("delete from " + s_table.ToLower() + ";");

                    dropfile.WriteLine("DROP TABLE " + s_table + ";");

                    ds_temp.Tables["dba_tab_columns"].Rows.Clear();
                    // The flag must be stored back into ht_tables because tabscript is an unboxed
                    // copy.
                    tabscript.b_tabscript = true;
                    ht_tables[s_table] = tabscript;
                }
            }
            catch (cDBException theException)
            {
                MessageBox.Show(theException.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads every table name of the source owner and, for each one registered in ht_tables,
        /// calls LeggTilTabell. The finally block then marks every registered table that still has
        /// no table script as failed and as scripted. This is what lets ConvertToJT's repeat loop
        /// stop for tables the owner does not have.
        /// </summary>
        private void LagTabellScript(string s_isyjtcat, string s_nav_node_id)
        {
            string s_retval = "OK";
            try
            {
                string eier = SqlValue(this.dbeier.EditValue.ToString());

                // Read all tables
                DataSet ds_temp = new DataSet();
                s_retval = this.isyeconn.GetDataSet(ref ds_temp, "dba_tables", "select table_name as nokkel, table_name from dba_tables where owner = '" + eier.ToUpper() + "' order by 1");
                if (s_retval != "OK")
                    throw new cDBException(s_retval);

                if ((ds_temp.Tables["dba_tables"] != null) && (ds_temp.Tables["dba_tables"].Rows.Count > 0))
                {
                    foreach (DataRow dr_temp in ds_temp.Tables["dba_tables"].Rows)
                    {
                        // Names are upper-cased to match the ht_tables keys.
                        string s_table = dr_temp["table_name"].ToString().ToUpper();

                        // Create script for all used tables
                        if ((ht_tables == null) || ht_tables.ContainsKey(s_table))
                        {
                            LeggTilTabell(s_table, s_isyjtcat, s_nav_node_id);
                        }
                    }
                }

            }
            catch (cDBException theException)
            {
                MessageBox.Show(theException.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Keys are copied out first because assigning ht_tables[key] while enumerating
                // ht_tables.Keys would invalidate the enumerator and throw.
                ArrayList al_tabkeys = new ArrayList();
                foreach (object o in ht_tables.Keys)
                {
                    al_tabkeys.Add(o.ToString());
                }

                for (int i = 0; i < al_tabkeys.Count; i++)
                {
                    LagDBScript.TablesToScript tabscript = (LagDBScript.TablesToScript)ht_tables[al_tabkeys[i].ToString()];
                    if (!tabscript.b_tabscript)
                    {
                        // A failed table is also marked as scripted, so it never triggers another
                        // pass. ConvertToJT later copies b_tablefailed into the tableskriptfailed
                        // column.
                        tabscript.b_tablefailed = true;
                        tabscript.b_tabscript = true;
                        ht_tables[al_tabkeys[i].ToString()] = tabscript;
                    }
                }
            }
        }

        /// <summary>
        /// Writes one ADD CONSTRAINT ... PRIMARY KEY statement per primary key of the table, with
        /// the index placed in ISYE_DATA_IND, plus a matching drop line in dropconfile. Runs once
        /// per table. Constraint names starting with SYS are left out. Each name is recorded in
        /// ht_pkkeys before the statement is written.
        /// </summary>
        private void LeggTilPrimarNokkel(string s_table, string s_isyjtcat, string s_nav_node_id)
        {
            string s_retval = "OK";
            try
            {
                string eier = SqlValue(this.dbeier.EditValue.ToString());
                DataSet ds_temp = new DataSet();


                // ======================================
                // Add key constraints (PRIMARY KEY)
                // ======================================
                LagDBScript.TablesToScript tabscript = (LagDBScript.TablesToScript)ht_tables[s_table];
                if (!tabscript.b_pkscript)
                {
                    s_retval = this.isyeconn.GetDataSet(ref ds_temp, "dba_constraints", "select table_name || constraint_name as nokkel, table_name, constraint_name, constraint_type, r_constraint_name from dba_constraints where owner = '" + eier.ToUpper() + "' and table_name = '" + SqlValue(s_table) + "' and constraint_type = 'P' and constraint_name not like 'SYS%' order by 1, 2");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    if (ds_temp.Tables["dba_constraints"].Rows.Count  > 0)
                    {
                        foreach (DataRow dr_cons in ds_temp.Tables["dba_constraints"].Rows)
                        {
                            if (dr_cons["constraint_type"].ToString() == "P")
                            {
                                //Save primary key names
                                if (!ht_pkkeys.ContainsKey(dr_cons["constraint_name"].ToString().ToUpper()))
                                {
                                    // LagIndekserScript checks this set, so the index created here
                                    // by USING INDEX is not scripted a second time.
                                    ht_pkkeys.Add(dr_cons["constraint_name"].ToString().ToUpper(), "");
                                }

                                confile.WriteLine("PROMPT Creating Primary Key on '" + s_table + "'");
                                confile.WriteLine("ALTER TABLE " + s_table);
                                confile.WriteLine("ADD (CONSTRAINT " + dr_cons["constraint_name"].ToString() + " PRIMARY KEY");
                                confile.WriteLine("(");

                                //Get columns in isye for GARDETO-table
                                s_retval = this.isyeconn.GetDataSet(ref ds_temp, "dba_cons_columns", "select table_name || constraint_name || column_name as nokkel, table_name, constraint_name, column_name from dba_cons_columns where owner = '" + eier.ToUpper() + "' and constraint_name = '" + SqlValue(dr_cons["constraint_name"].ToString()) + "' and constraint_name not like 'SYS%' order by 1, 2, 3");
                                if (s_retval != "OK")
                                    throw new cDBException(s_retval);

                                // Key columns come in the order of table||constraint||column, that
                                // is by column name. The foreign key method orders by position
                                // instead.
                                bool first = true;

                                if ((ds_temp.Tables["dba_cons_columns"] != null) && (ds_temp.Tables["dba_cons_columns"].Rows.Count > 0))
                                {
                                    foreach (DataRow dr_temp in ds_temp.Tables["dba_cons_columns"].Rows)
                                    {
                                        string s_row = "";
                                        {
                                            if (first)
                                            {
                                                first = false;
                                            }
                                            else
                                            {
                                                s_row = ",";
                                            }
                                            s_row = s_row + dr_temp["column_name"].ToString().ToUpper();
                                        }
                                        confile.WriteLine(s_row);
                                    }
                                }

                                //Finish table
                                confile.WriteLine(")");
                                confile.WriteLine("USING INDEX  TABLESPACE ISYE_DATA_IND)");
                                confile.WriteLine("/");
                                confile.WriteLine("");

                                // Each drop line names the same table and constraint as the
                                // statement just written.
                                dropconfile.WriteLine("ALTER TABLE " + s_table + " DROP CONSTRAINT " + dr_cons["constraint_name"].ToString());
                                dropconfile.WriteLine("/");
                                dropconfile.WriteLine("");

                                // The column rows are cleared so the next constraint's fill of
                                // dba_cons_columns in the same DataSet starts from an empty table.
                                ds_temp.Tables["dba_cons_columns"].Rows.Clear();
                            }
                        }
                    }

                   ds_temp.Tables["dba_constraints"].Rows.Clear();
                    // Set after all of the table's primary keys are written, and stored back
                    // because tabscript is a copy.
                    tabscript.b_pkscript = true;
                    ht_tables[s_table] = tabscript;
                }
            }

            catch (cDBException theException)
            {
                MessageBox.Show(theException.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// For each foreign key of the table, writes the constraint with the table's own columns
        /// and the referenced key's columns, then a DISABLE statement, plus a drop line in
        /// dropconfile. Runs once per table. A referenced table not yet tracked is registered in
        /// ht_tables and in dt_tabs with fromtype FK, so ConvertToJT's loop scripts it in a later
        /// pass.
        /// </summary>
        private void LeggTilFremmedNokkel(string s_table, string s_isyjtcat, string s_nav_node_id)
        {
            string s_retval = "OK";
            try
            {
                string eier = SqlValue(this.dbeier.EditValue.ToString());
                DataSet ds_temp = new DataSet();
                    // ======================================
                    // Add key constraints (FOREIGN KEY)
                    // ======================================
                    LagDBScript.TablesToScript tabscript = (LagDBScript.TablesToScript)ht_tables[s_table];
                    if (!tabscript.b_fkscript)
                    {
                        s_retval = this.isyeconn.GetDataSet(ref ds_temp, "dba_constraints", "select table_name || constraint_name as nokkel, table_name, constraint_name, constraint_type, r_constraint_name from dba_constraints where owner = '" + eier.ToUpper() + "' and table_name = '" + SqlValue(s_table) + "' and constraint_type = 'R' and constraint_name not like 'SYS%' order by 1, 2");
                        if (s_retval != "OK")
                            throw new cDBException(s_retval);

                        if (ds_temp.Tables["dba_constraints"].Rows.Count > 0)
                        {
                            foreach (DataRow dr_cons in ds_temp.Tables["dba_constraints"].Rows)
                            {
                                if (dr_cons["constraint_type"].ToString() == "R")
                                {
                                    confile.WriteLine("PROMPT Creating Foreign Key on '" + s_table + "'");
                                    confile.WriteLine("ALTER TABLE " + s_table);
                                    confile.WriteLine("ADD (CONSTRAINT " + dr_cons["constraint_name"].ToString() + " FOREIGN KEY");
                                    confile.WriteLine("(");

                                    //Get columns in isye for GARDETO-table
                                    s_retval = this.isyeconn.GetDataSet(ref ds_temp, "dba_cons_columns", "select table_name || constraint_name || column_name as nokkel, table_name, constraint_name, column_name from dba_cons_columns where owner = '" + eier.ToUpper() + "' and constraint_name = '" + SqlValue(dr_cons["constraint_name"].ToString()) + "' and constraint_name not like 'SYS%' order by position");
                                    if (s_retval != "OK")
                                        throw new cDBException(s_retval);

                                    // Both column lists are ordered by position, so the
                                    // referencing and referenced columns pair up one to one.
                                    bool first = true;

                                    if ((ds_temp.Tables["dba_cons_columns"] != null) && (ds_temp.Tables["dba_cons_columns"].Rows.Count > 0))
                                    {
                                        foreach (DataRow dr_temp in ds_temp.Tables["dba_cons_columns"].Rows)
                                        {
                                            string s_row = "";
                                            {
                                                if (first)
                                                {
                                                    first = false;
                                                }
                                                else
                                                {
                                                    s_row = ",";
                                                }
                                                s_row = s_row + dr_temp["column_name"].ToString().ToUpper();
                                            }
                                            confile.WriteLine(s_row);
                                        }
                                    }

                                    //Finish one part of the foreighn key
                                    confile.WriteLine(")");

                                    // The rows are cleared before the same DataSet table is filled
                                    // with the referenced key's columns.
                                    ds_temp.Tables["dba_cons_columns"].Rows.Clear();
                                    //Get data for other part of keys
                                    s_retval = this.isyeconn.GetDataSet(ref ds_temp, "dba_cons_columns", "select table_name || constraint_name || column_name as nokkel, table_name, constraint_name, column_name from dba_cons_columns where owner = '" + eier.ToUpper() + "' and constraint_name = '" + SqlValue(dr_cons["r_constraint_name"].ToString()) + "' and constraint_name not like 'SYS%' order by position");
                                    if (s_retval != "OK")
                                        throw new cDBException(s_retval);

                                    // This loop reads the columns of r_constraint_name, the key
                                    // that this foreign key points at.
                                    first = true;

                                    if ((ds_temp.Tables["dba_cons_columns"] != null) && (ds_temp.Tables["dba_cons_columns"].Rows.Count > 0))
                                    {
                                        foreach (DataRow dr_temp in ds_temp.Tables["dba_cons_columns"].Rows)
                                        {
                                            string s_row = "";
                                            if (first)
                                            {
                                                first = false;
                                                // The REFERENCES clause is written once, from the
                                                // first referenced row's table name.
                                                confile.WriteLine("REFERENCES " + dr_temp["table_name"].ToString());
                                                confile.WriteLine("(");

                                                // A new entry starts with b_tabscript false, which
                                                // makes ConvertToJT run all passes again.
                                                if (!ht_tables.ContainsKey(dr_temp["table_name"].ToString().ToUpper()))
                                                {
                                                    // Every field of a struct local must be assigned
                                                    // before the struct is stored, so a new
                                                    // TablesToScript field needs a value here and in
                                                    // ConvertToJT.
                                                    TablesToScript tabs;
                                                    tabs.s_tablename = dr_temp["table_name"].ToString().ToUpper();
                                                    tabs.b_fkscript = false;
                                                    tabs.b_grtscript = false;
                                                    tabs.b_indscript = false;
                                                    tabs.b_pkscript = false;
                                                    tabs.b_synscript = false;
                                                    tabs.b_tablefailed = false;
                                                    tabs.b_tabscript = false;

                                                    DataRow drnytab = dt_tabs.NewRow();
                                                    drnytab["tabellnavn"] = dr_temp["table_name"].ToString().ToLower().Trim();
                                                    drnytab["nav_node_id"] = s_nav_node_id;
                                                    drnytab["isyjtcat"] = s_isyjtcat;
                                                    drnytab["fromtype"] = "FK";

                                                    // existsinjt is set to "J" only for tables the fixed
                                                    // owner already has. The column stays null
                                                    // otherwise.
                                                    if (CheckIfTableInDB(dr_temp["table_name"].ToString().ToUpper()))
                                                    {
                                                        drnytab["existsinjt"] = "J";
                                                        tabs.b_existsinjt = true;
                                                    }
                                                    else
                                                        tabs.b_existsinjt = false;
                                                    ht_tables.Add(dr_temp["table_name"].ToString().ToUpper(), tabs);
                                                    dt_tabs.Rows.Add(drnytab);
                                                }
                                            }
                                            else
                                            {
                                                s_row = ",";
                                            }
                                            s_row = s_row + dr_temp["column_name"].ToString().ToUpper();
                                            confile.WriteLine(s_row);
                                        }
                                    }

                                    //Finish table
                                    confile.WriteLine(")");
                                    // The first ")" closes the referenced column list, and this
                                    // one closes the "ADD (" opened with the constraint name.
                                    confile.WriteLine(")");
                                    confile.WriteLine("/");
                                    confile.WriteLine("");

                                    // The constraint is disabled right after it is created, and a
                                    // disabled constraint is not checked. The data copy in
                                    // insertfile can therefore load tables in any order.
                                    confile.WriteLine("ALTER TABLE " + s_table + " DISABLE CONSTRAINT " + dr_cons["constraint_name"].ToString());
                                    confile.WriteLine("/");
                                    confile.WriteLine("");

                                    dropconfile.WriteLine("ALTER TABLE " + s_table + " DROP CONSTRAINT " + dr_cons["constraint_name"].ToString());
                                    dropconfile.WriteLine("/");
                                    dropconfile.WriteLine("");

                                    ds_temp.Tables["dba_cons_columns"].Rows.Clear();
                                }
                            }
                        }

                        ds_temp.Tables["dba_constraints"].Rows.Clear();
                        // Set after all foreign keys of the table are written, and stored back
                        // into ht_tables.
                        tabscript.b_fkscript = true;
                        ht_tables[s_table] = tabscript;
                    }
                }

            catch (cDBException theException)
            {
                MessageBox.Show(theException.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Walks the source owner's tables and, for each one in ht_tables, writes its primary key
        /// before its foreign keys. A foreign key can register new tables during the walk.
        /// Registered tables that come later in the owner's list get their keys in the same walk,
        /// and their table script comes in the next pass.
        /// </summary>
        private void LagNoklerScript(string s_isyjtcat, string s_nav_node_id)
        {
            string s_retval = "OK";
            try
            {
                string eier = SqlValue(this.dbeier.EditValue.ToString());
                DataSet ds_temp = new DataSet();

                // Read all tables
                s_retval = this.isyeconn.GetDataSet(ref ds_temp, "dba_tables", "select table_name as nokkel, table_name from dba_tables where owner = '" + eier.ToUpper() + "' order by 1");
                if (s_retval != "OK")
                    throw new cDBException(s_retval);

                if ((ds_temp.Tables["dba_tables"] != null) && (ds_temp.Tables["dba_tables"].Rows.Count > 0))
                {
                    foreach (DataRow dr_temp in ds_temp.Tables["dba_tables"].Rows)
                    {
                        string s_table = dr_temp["table_name"].ToString().ToUpper();
                        // Create script for all used tables
                        if ((ht_tables == null) || ht_tables.ContainsKey(s_table))
                        {
                            LeggTilPrimarNokkel(s_table, s_isyjtcat, s_nav_node_id);
                            LeggTilFremmedNokkel(s_table, s_isyjtcat, s_nav_node_id);
                        }
                    }
                }
            }
            catch (cDBException theException)
            {
                MessageBox.Show(theException.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// For each registered table, writes one CREATE INDEX per non-system index into the
        /// ISYE_DATA_IND tablespace. Runs once per table. Index names found in ht_pkkeys are
        /// skipped, which relies on LagNoklerScript having run first in the same pass.
        /// </summary>
        private void LagIndekserScript(string s_isyjtcat, string s_nav_node_id)
        {
            string s_retval = "OK";

            try
            {
                string eier = SqlValue(this.dbeier.EditValue.ToString());
                DataSet ds_temp = new DataSet();

                // Read all tables
                s_retval = this.isyeconn.GetDataSet(ref ds_temp, "dba_tables", "select table_name as nokkel, table_name from dba_tables where owner = '" + eier.ToUpper() + "' order by 1");
                if (s_retval != "OK")
                    throw new cDBException(s_retval);

                if ((ds_temp.Tables["dba_tables"] != null) && (ds_temp.Tables["dba_tables"].Rows.Count > 0))
                {
                    foreach (DataRow dr_temp in ds_temp.Tables["dba_tables"].Rows)
                    {
                        string s_table = dr_temp["table_name"].ToString().ToUpper();
                        // Create script for all used tables
                        if ((ht_tables == null) || ht_tables.ContainsKey(s_table))
                        {
                            LagDBScript.TablesToScript tabscript = (LagDBScript.TablesToScript)ht_tables[s_table];

                            if (!tabscript.b_indscript)
                            {
                                s_retval = this.isyeconn.GetDataSet(ref ds_temp, "dba_indexes", "select table_name || index_name as nokkel, table_name, index_name, index_type from dba_indexes where owner = '" + eier.ToUpper() + "' and table_name = '" + SqlValue(s_table) + "' and index_name not like 'SYS%' order by 1, 2");
                                if (s_retval != "OK")
                                    throw new cDBException(s_retval);

                                if (ds_temp.Tables["dba_indexes"].Rows.Count > 0)
                                {
                                    foreach (DataRow dr_ind in ds_temp.Tables["dba_indexes"].Rows)
                                    {
                                        // A match here means the index was already created by the
                                        // primary key's USING INDEX clause.
                                        if (!ht_pkkeys.ContainsKey(dr_ind["index_name"].ToString().ToUpper()))
                                        {
                                            indfile.WriteLine("PROMPT Creating Index '" + dr_ind["index_name"].ToString().ToUpper() + "'");
                                            indfile.WriteLine("CREATE INDEX " + dr_ind["index_name"].ToString().ToUpper() + " ON " + s_table);
                                            indfile.WriteLine("(");

                                            //Get columns in isye for GARDETO-table
                                            s_retval = this.isyeconn.GetDataSet(ref ds_temp, "dba_ind_columns", "select table_name || index_name || column_name as nokkel, table_name, index_name, column_name from dba_ind_columns where index_owner = '" + eier.ToUpper() + "' and index_name = '" + SqlValue(dr_ind["index_name"].ToString().ToUpper()) + "' and index_name not like 'SYS%' order by 1, 2, 3");
                                            if (s_retval != "OK")
                                                throw new cDBException(s_retval);

                                            // Index columns come in the order of
                                            // table||index||column, so by column name.
                                            bool first = true;

                                            if ((ds_temp.Tables["dba_ind_columns"] != null) && (ds_temp.Tables["dba_ind_columns"].Rows.Count > 0))
                                            {
                                                foreach (DataRow dr_temp2 in ds_temp.Tables["dba_ind_columns"].Rows)
                                                {
                                                    string s_row = "";
                                                    {
                                                        if (first)
                                                        {
                                                            first = false;
                                                        }
                                                        else
                                                        {
                                                            s_row = ",";
                                                        }
                                                        s_row = s_row + dr_temp2["column_name"].ToString().ToUpper();
                                                    }
                                                    indfile.WriteLine(s_row);
                                                }
                                            }

                                            //Finish table
                                            indfile.WriteLine(")");
                                            indfile.WriteLine("TABLESPACE ISYE_DATA_IND");
                                            indfile.WriteLine("/");
                                            indfile.WriteLine("");
                                            // Cleared so the next index's fill of dba_ind_columns
                                            // starts empty.
                                            ds_temp.Tables["dba_ind_columns"].Rows.Clear();
                                        }
                                    }
                                }

                                ds_temp.Tables["dba_indexes"].Rows.Clear();
                                // Set even when the table has no indexes, so the table is not
                                // queried again in later passes.
                                tabscript.b_indscript = true;
                                ht_tables[s_table] = tabscript;
                            }
                        }
                    }
                }
            }
            catch (cDBException theException)
            {
                MessageBox.Show(theException.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes a single GRANT of SELECT, UPDATE, INSERT and DELETE to the JT_HJELP role for each
        /// registered table, once per table.
        /// </summary>
        private void LagRettigheterScript(string s_isyjtcat, string s_nav_node_id)
        {
            string s_retval = "OK";

            try
            {
                string eier = SqlValue(this.dbeier.EditValue.ToString());
                DataSet ds_temp = new DataSet();

                // Read all tables
                s_retval = this.isyeconn.GetDataSet(ref ds_temp, "dba_tables", "select table_name as nokkel, table_name from dba_tables where owner = '" + eier.ToUpper() + "' order by 1");
                if (s_retval != "OK")
                    throw new cDBException(s_retval);

                if ((ds_temp.Tables["dba_tables"] != null) && (ds_temp.Tables["dba_tables"].Rows.Count > 0))
                {
                    foreach (DataRow dr_temp in ds_temp.Tables["dba_tables"].Rows)
                    {
                        string s_table = dr_temp["table_name"].ToString().ToUpper();
                        // Create script for all used tables
                        if ((ht_tables == null) || ht_tables.ContainsKey(s_table))
                        {
                            LagDBScript.TablesToScript tabscript = (LagDBScript.TablesToScript)ht_tables[s_table];

                            if (!tabscript.b_grtscript)
                            {
                                grtfile.WriteLine("GRANT SELECT, UPDATE, INSERT, DELETE ON " + s_table + " TO JT_HJELP;");
                                tabscript.b_grtscript = true;
                                ht_tables[s_table] = tabscript;
                            }
                        }
                    }
                }
            }
            catch (cDBException theException)
            {
                MessageBox.Show(theException.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes a DROP and then a CREATE PUBLIC SYNONYM pointing at owner.table, once per
        /// registered table. The owner text is escaped only inside the query, and the synonym line
        /// uses it upper-cased.
        /// </summary>
        private void LagSynonymerScript(string s_isyjtcat, string s_nav_node_id)
        {
            string s_retval = "OK";

            try
            {
                string eier = this.dbeier.EditValue.ToString();
                DataSet ds_temp = new DataSet();

                // Read all tables
                s_retval = this.isyeconn.GetDataSet(ref ds_temp, "dba_tables", "select table_name as nokkel, table_name from dba_tables where owner = '" + SqlValue(eier.ToUpper()) + "' order by 1");
                if (s_retval != "OK")
                    throw new cDBException(s_retval);

                if ((ds_temp.Tables["dba_tables"] != null) && (ds_temp.Tables["dba_tables"].Rows.Count > 0))
                {
                    foreach (DataRow dr_temp in ds_temp.Tables["dba_tables"].Rows)
                    {
                        string s_table = dr_temp["table_name"].ToString().ToUpper();
                        // Create script for all used tables
                        if ((ht_tables == null) || ht_tables.ContainsKey(s_table))
                        {
                            LagDBScript.TablesToScript tabscript = (LagDBScript.TablesToScript)ht_tables[s_table];

                            if (!tabscript.b_synscript)
                            {
                                synfile.WriteLine("DROP PUBLIC SYNONYM " + s_table + ";");
                                synfile.WriteLine("CREATE PUBLIC SYNONYM " + s_table + " FOR " + eier.ToUpper() + "." + s_table + ";");
                                synfile.WriteLine("");
                                tabscript.b_synscript = true;
                                ht_tables[s_table] = tabscript;
                            }
                        }
                    }
                }
            }
            catch (cDBException theException)
            {
                MessageBox.Show(theException.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens its own connection from the form fields and reads a fixed set of dictionary views
        /// for the owner into one DataSet. It writes the DataSet with its schema to savepath as
        /// owner plus "_isyedb.xml". CompareDatabases reads two such files, and CheckTables matches
        /// their rows on the nokkel columns built here.
        /// </summary>
        private void WriteDBDef()
        {
            DataSet ds_temp = new DataSet();
            string s_retval = "OK";
            try
            {
                cDBConn dbconn = new cDBConn(this.bruker.EditValue.ToString(), this.db.EditValue.ToString(), this.passord.EditValue.ToString(), null, null);
                string eier = SqlValue(this.dbeier.EditValue.ToString());

                if (dbconn.DBStatus() == "OK")
                {

                    // Each query adds a nokkel column that joins the identifying columns, for
                    // example table_name||column_name||data_type||lengths for columns. A change in
                    // length or precision therefore appears as a different key, not as a column
                    // difference.
                    s_retval = dbconn.GetDataSet(ref ds_temp, "dba_tables", "select table_name as nokkel, table_name from dba_tables where owner = '" + eier.ToUpper() + "' order by 1");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = dbconn.GetDataSet(ref ds_temp, "dba_tab_columns", "select table_name || column_name || data_type || to_char(data_length) || to_char(nvl(data_precision,0)) || to_char(nvl(data_scale,0)) as nokkel, table_name, column_name, data_type, data_length, data_precision, data_scale, nullable from dba_tab_columns where owner = '" + eier.ToUpper() + "' order by 1, 2");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = dbconn.GetDataSet(ref ds_temp, "dba_constraints", "select table_name || constraint_name as nokkel, table_name, constraint_name, constraint_type from dba_constraints where owner = '" + eier.ToUpper() + "' and constraint_name not like 'SYS%' order by 1, 2");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = dbconn.GetDataSet(ref ds_temp, "dba_cons_columns", "select table_name || constraint_name || column_name as nokkel, table_name, constraint_name, column_name from dba_cons_columns where owner = '" + eier.ToUpper() + "' and constraint_name not like 'SYS%' order by 1, 2, 3");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = dbconn.GetDataSet(ref ds_temp, "dba_indexes", "select table_name || index_name as nokkel, table_name, index_name, index_type from dba_indexes where owner = '" + eier.ToUpper() + "' and index_name not like 'SYS%' order by 1, 2");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = dbconn.GetDataSet(ref ds_temp, "dba_ind_columns", "select table_name || index_name || column_name as nokkel, table_name, index_name, column_name from dba_ind_columns where index_owner = '" + eier.ToUpper() + "' and index_name not like 'SYS%' order by 1, 2, 3");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    // Role and privilege queries filter on name patterns with JT_, not on the
                    // owner.
                    s_retval = dbconn.GetDataSet(ref ds_temp, "dba_roles", "select role as nokkel, role from dba_roles where role like 'JT_%' order by 1");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = dbconn.GetDataSet(ref ds_temp, "dba_role_privs", "select grantee || granted_role as nokkel, grantee, granted_role, admin_option, default_role from dba_role_privs where grantee like 'JT_%' and granted_role like 'JT_%' order by 1, 2");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = dbconn.GetDataSet(ref ds_temp, "dba_col_privs", "select grantee || table_name || column_name || grantor || privilege as nokkel, grantee, table_name, column_name, grantor, privilege, grantable from dba_col_privs where grantee like 'JT_%' order by 1, 2, 3, 4, 5");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = dbconn.GetDataSet(ref ds_temp, "dba_tab_privs", "select grantee || table_name || grantor || privilege as nokkel, grantee, table_name, grantor, privilege, grantable from dba_tab_privs where grantee like 'JT_%' order by 1, 2, 3, 4");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = dbconn.GetDataSet(ref ds_temp, "dba_views", "select view_name as nokkel, view_name from dba_views where owner = '" + eier.ToUpper() + "' order by 1");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = dbconn.GetDataSet(ref ds_temp, "dba_sequences", "select sequence_name as nokkel, sequence_name from dba_sequences where sequence_owner = '" + eier.ToUpper() + "' order by 1");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = dbconn.GetDataSet(ref ds_temp, "dba_synonyms", "select synonym_name as nokkel, synonym_name from dba_synonyms where owner = '" + eier.ToUpper() + "' order by 1");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = dbconn.GetDataSet(ref ds_temp, "dba_triggers", "select table_name || trigger_name as nokkel, table_name, trigger_name, trigger_type from dba_triggers where owner = '" + eier.ToUpper() + "' order by 1");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = dbconn.GetDataSet(ref ds_temp, "dba_objects", "select object_name || object_type as nokkel, object_name, object_type from dba_objects where owner = '" + eier.ToUpper() + "' and (object_type = 'FUNCTION' or object_type = 'PROCEDURE' or object_type = 'PACKAGE' or object_type = 'PACKEAGE_BODY') order by 1");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    // WriteSchema stores the column types with the data, so ReadXml in
                    // CompareDatabases restores the same columns.
                    ds_temp.WriteXml(Path.Combine(this.savepath.EditValue.ToString(), this.dbeier.EditValue.ToString() + "_isyedb.xml"), XmlWriteMode.WriteSchema);
                }
            }
            catch (cDBException theException)
            {
                MessageBox.Show(theException.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Adds one result row for an object found in only one source. b_master true means the row
        /// came from the first source and is missing in the second, so the text ends with s_db2.
        /// Example: table ORDRE only in the first source and s_db2 "test" give "Table does not
        /// exist in test". dba_tables rows are named by table_name, and all others by nokkel.
        /// </summary>
        public void GetErrorMessage(string s_tab, DataRow dr, bool b_master, ref DataTable dt_result)
        {
            DataRow dr_new = dt_result.NewRow();
            dr_new["ViewName"] = s_tab;
            if (s_tab.ToLower() == "dba_tables")
            {
                dr_new["ObjectName"] = dr["table_name"].ToString();
                dr_new["ErrorText"] = "Table does not exist ";
            }
            else
            {
                dr_new["ObjectName"] = dr["nokkel"].ToString();
                dr_new["ErrorText"] = "Object does not exist ";
            }

            if (b_master)
                dr_new["ErrorText"] = dr_new["ErrorText"].ToString() + "in " + s_db2;
            else
                dr_new["ErrorText"] = dr_new["ErrorText"].ToString() + "in " + s_db1;

            dt_result.Rows.Add(dr_new);
        }

        /// <summary>
        /// Matches the rows of table s_tab in the two DataSets by their nokkel value. Keys only in
        /// ds2 are reported against s_db1, and keys only in ds1 against s_db2. For shared keys,
        /// each ds1 column that ds2 also has is compared, giving one result row per differing
        /// column. A duplicate nokkel within one DataSet makes Hashtable.Add throw. If ds2 lacks
        /// the table, every ds1 row is reported missing.
        /// </summary>
        public void CheckTables(string s_tab, DataSet ds1, DataSet ds2, ref DataTable dt_result, bool b_checkcol)
        {
            Hashtable ht_conf1 = new Hashtable();
            Hashtable ht_conf2 = new Hashtable();

            if (ds1.Tables[s_tab] != null)
            {
                foreach (DataRow dr_conf in ds1.Tables[s_tab].Rows)
                {
                    ht_conf1.Add(dr_conf["nokkel"].ToString(), dr_conf);
                }
            }

            if (ds2.Tables[s_tab] != null)
            {
                foreach (DataRow dr_conf in ds2.Tables[s_tab].Rows)
                {
                    ht_conf2.Add(dr_conf["nokkel"].ToString(), dr_conf);
                    if (!ht_conf1.ContainsKey(dr_conf["nokkel"].ToString()))
                    {
                        GetErrorMessage(s_tab, dr_conf, false, ref dt_result);
                    }
                }
            }

            foreach (object o in ht_conf1.Keys)
            {
                if (!ht_conf2.ContainsKey(o))
                {
                    GetErrorMessage(s_tab, (DataRow)ht_conf1[o], true, ref dt_result);
                }
                else
                {
                    DataRow dr_conf1 = (DataRow)ht_conf1[o];
                    DataRow dr_conf2 = (DataRow)ht_conf2[o];
                    foreach (DataColumn dc in ds1.Tables[s_tab].Columns)
                    {
                        // object.Equals compares the boxed values, so DBNull equals DBNull, and
                        // equal numbers of different types count as different.
                        if (ds2.Tables[s_tab].Columns.Contains(dc.ColumnName) && !object.Equals(dr_conf1[dc.ColumnName], dr_conf2[dc.ColumnName]))
                        {
                            DataRow dr = dt_result.NewRow();
                            dr["ViewName"] = s_tab;
                            dr["ObjectName"] = o.ToString();
                            dr["ErrorText"] = "Differences in column " + dc.ColumnName;
                            dt_result.Rows.Add(dr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the two XML files chosen in comp_1 and comp_2 and runs CheckTables for every table
        /// of the first file. Tables present only in the second file are not visited. The file
        /// names without extension become the labels in the messages.
        /// </summary>
        public void CompareDatabases()
        {
            try
            {
                DataSet ds_result = new DataSet();
                DataTable dt_result = new DataTable();
                dt_result.Columns.Add("ViewName", typeof(string));
                dt_result.Columns.Add("ObjectName", typeof(string));
                dt_result.Columns.Add("ErrorText", typeof(string));
                ds_result.Tables.Add(dt_result);


                DataSet ds_1 = new DataSet();
                DataSet ds_2 = new DataSet();

                this.s_db1 = Path.GetFileNameWithoutExtension(this.comp_1.EditValue.ToString());
                this.s_db2 = Path.GetFileNameWithoutExtension(this.comp_2.EditValue.ToString());

                ds_1.ReadXml(this.comp_1.EditValue.ToString());
                ds_2.ReadXml(this.comp_2.EditValue.ToString());

                foreach (DataTable dt in ds_1.Tables)
                {
                    CheckTables(dt.TableName, ds_1, ds_2, ref dt_result, false);
                }

                ds_1.Dispose();
                ds_2.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Acts only on the Tabeller choice. It opens tabfile at savepath plus "Test_tab.sql", e.g.
        /// C:\dir\Test_tab.sql, and runs LagTabellScript with a null category and node. Other
        /// choices in comboBoxEdit1 do nothing.
        /// </summary>
        private void btn_lagscript_Click(object sender, EventArgs e)
        {
            if (this.comboBoxEdit1.EditValue.ToString() == "Tabeller")
            {
                tabfile = new StreamWriter(Path.Combine(this.savepath.EditValue.ToString(),"Test") + "_tab.sql");
                LagTabellScript(null, null);
            }
        }

        /// <summary>
        /// As with path_config, the field takes SelectedPath regardless of the dialog result.
        /// </summary>
        private void savepath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.ShowDialog();
            this.savepath.EditValue = folderBrowserDialog1.SelectedPath;
        }

        /// <summary>
        /// Returns the table's primary key columns joined by commas in key position order, e.g.
        /// "ID,LINJE" for a two-column key. Returns an empty string when the table has no primary
        /// key or the query fails. AddObjectClassDef stores the result in pk_felt.
        /// </summary>
        private string FinnPrimaerNokkel(string s_table)
        {
            string s_retval = "OK";
            string s_key = "";
            try
            {
                string eier = SqlValue(this.dbeier.EditValue.ToString());
                DataSet ds_temp = new DataSet();
                s_retval = this.isyeconn.GetDataSet(ref ds_temp, "pk_col", "select col.column_name from dba_constraints con, dba_cons_columns col where con.owner = col.owner and con.table_name = col.table_name and con.constraint_name = col.constraint_name and con.owner = '" + eier.ToUpper() + "' and con.table_name = '" + SqlValue(s_table.ToUpper()) + "' and con.constraint_type = 'P' order by col.position");
                if (s_retval != "OK")
                    throw new cDBException(s_retval);

                bool b_frst = true;

                if ((ds_temp.Tables["pk_col"] != null) && (ds_temp.Tables["pk_col"].Rows.Count > 0))
                {
                    foreach (DataRow drow in ds_temp.Tables["pk_col"].Rows)
                    {
                        if (b_frst)
                            s_key = drow[0].ToString();
                        else
                            s_key = s_key + "," + drow[0].ToString();

                        b_frst = false;
                    }
                }
            }
            catch (cDBException theException)
            {
                MessageBox.Show(theException.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return s_key;
        }

        /// <summary>
        /// Adds a row to isyetabeller the first time a lower-cased, trimmed name is seen, recording
        /// the node, the category and how the table was found (GRID or LOV). Empty names are
        /// skipped. ConvertToJT turns isyetabeller rows into ht_tables entries after
        /// LagSkjermbilder, which is how grid and list tables get scripted.
        /// </summary>
        private void AddTable(ref DataSet ds, string s_isyjtcat, string s_nav_node_id, string s_table, string s_from)
        {
            if ((s_table.Length > 0) && !ht_isyetables.ContainsKey(s_table.ToLower().Trim()))
            {
                ht_isyetables.Add(s_table.ToLower().Trim(), s_table);
                DataTable dt_tab = ds.Tables["isyetabeller"];
                DataRow dr_new = dt_tab.NewRow();
                dr_new["tabellnavn"] = s_table.Trim();
                dr_new["nav_node_id"] = s_nav_node_id;
                dr_new["isyjtcat"] = s_isyjtcat;
                dr_new["fromtype"] = s_from;
                dt_tab.Rows.Add(dr_new);
            }
        }

        /// <summary>
        /// Finds table names in a list query by cutting at each " from " and taking the text up to
        /// " inner join " or " where ". The search is case-insensitive. Example: "select navn from
        /// kunde where id = 1" gives kunde. A FROM part followed by neither WHERE nor INNER JOIN
        /// adds nothing.
        /// </summary>
        private void AddTableFromListSelect(ref DataSet ds, string s_isyjtcat, string s_nav_node_id, string s_sql_in)
        {
            string s_sql = s_sql_in;
            for (int i_start = s_sql.ToLower().IndexOf(" from "); i_start > 0; i_start = s_sql.ToLower().IndexOf(" from "))
            {
                // 6 is the length of " from ", so s_sql now starts at the first table name.
                s_sql = s_sql.Substring(i_start + 6);
                int i_whr = s_sql.ToLower().IndexOf(" where ");
                int i_join = s_sql.ToLower().IndexOf(" inner join ");
                // The join branch applies only when an INNER JOIN comes before any WHERE. Example:
                // "select * from a inner join b on a.id = b.id where x = 1" gives a, then b, the
                // text between " inner join " and " on ".
                if ((i_join > 0) && ((i_join < i_whr) || (i_whr < 0)))
                {
                    int i_join_del = s_sql.ToLower().IndexOf(" on ");
                    if (i_join > 0)
                    {
                        string s_join_table = s_sql.Substring(0, i_join);
                        AddTable(ref ds, s_isyjtcat, s_nav_node_id, s_join_table.Trim(), "LOV");
                        // 12 is the length of " inner join ". The second table is taken only when
                        // " on " comes after it.
                        if (i_join_del > (i_join + 12))
                        {
                            string s_join_table2 = s_sql.Substring(i_join + 12, i_join_del - i_join - 12);
                            AddTable(ref ds, s_isyjtcat, s_nav_node_id, s_join_table2.Trim(), "LOV");
                        }
                    }
                    // continue skips the WHERE branch, and the loop then looks for the next " from
                    // " in the text that remains.
                    continue;
                }
                else if (i_whr > 0)
                {
                    // Save data after FROM
                    string s_table = s_sql.Substring(0, i_whr);
                    AddTable(ref ds, s_isyjtcat, s_nav_node_id, s_table.Trim(), "LOV");
                }
            }
        }

        /// <summary>
        /// Looks up the Norwegian text for a text number in fmtlocalization. The id itself is the
        /// fallback when the config connection is not OK or the lookup fails. A returned value of
        /// NOTVALID becomes an empty caption. Errors are swallowed.
        /// </summary>
        public string GetCaption(string s_id)
        {
            string s_caption = s_id;
            string s_retval = "OK";
            try
            {
                if (this.configconn.DBStatus() == "OK")
                {
                    s_retval = this.configconn.GetText("select norwegian from fmtlocalization where fmttxt_nmbr = '" + SqlValue(s_id) + "'", ref s_caption);
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);
                }
            }
            catch (cDBException theException)
            {
                s_retval = theException.JTMessage;
            }
            catch (Exception ex)
            {
                s_retval = ex.Message;
            }
            if (s_caption == "NOTVALID")
                s_caption = "";
            return s_caption;
        }

        /// <summary>
        /// Maps a field type id from the config database to a target field type: 1 gives NUMBER, 5
        /// DATO, 6 CHECKBOX, 7 Tekst2 and 9 TIME. Every other id, including unknown ones, gives
        /// Tekst.
        /// </summary>
        private string GetFieldType(string s_id, bool b_fromlist)
        {
            if (s_id == "1")
                return "NUMBER";
            else if (s_id == "2")
                return "Tekst";
            else if (s_id == "3")
                return "Tekst";
            else if (s_id == "4")
                return "Tekst";
            else if (s_id == "5")
                return "DATO";
            else if (s_id == "6")
                return "CHECKBOX";
            else if (s_id == "7")
                return "Tekst2";
            else if (s_id == "8")
                return "Tekst";
            else if (s_id == "9")
                return "TIME";
            else if (s_id == "10")
                return "Tekst";
            else if (s_id == "11")
                return "Tekst";
            else
                return "Tekst";
        }

        private void AddRowObjektledetekster(DataTable dt, DataRow drnew)
        {
            // Example: kategori "Bygg" with feltnavn "NAVN" gives the key "bygg->navn".
            string s_key = drnew["kategori"].ToString().ToLower() + "->" + drnew["feltnavn"].ToString().ToLower();
            // The key is kategori->feltnavn in lower case. The first row for a key deletes any
            // stored database row with that key when saving to the database is on, and is then
            // added. Later duplicates in the same run are dropped, so the first row generated
            // wins. ht_objledetekster is never cleared in the code shown, so keys persist across
            // runs of the form.
            if (!ht_objledetekster.ContainsKey(s_key))
            {
                if (cb_savetodb.Checked)
                {
                    string s_del = "delete from objektledetekster where lower(kategori) = '" + SqlValue(drnew["kategori"].ToString().ToLower()) + "' and lower(feltnavn) = '" + SqlValue(drnew["feltnavn"].ToString().ToLower()) + "'";
                    cActiveConn.ActiveConn.NewNonQueryCommand(s_del);
                    int i = 0;
                    cActiveConn.ActiveConn.ExecuteNonQuerySQL(ref i);
                }

                dt.Rows.Add(drnew);
                ht_objledetekster.Add(s_key, "");
            }
        }

        /// <summary>
        /// Uses the same dedupe-and-replace pattern, keyed on listtype-&gt;listnavn-&gt;indeks,
        /// e.g. "detail-&gt;node7-&gt;0". The delete compares indeks as an unquoted number, so
        /// indeks must hold a numeric value. These keys also persist across runs.
        /// </summary>
        private void AddRowListledetekster(DataTable dt, DataRow drnew)
        {
            string s_key = drnew["listtype"].ToString().ToLower() + "->" + drnew["listnavn"].ToString().ToLower() + "->" + drnew["indeks"].ToString().ToLower();
            if (!ht_listledetekster.ContainsKey(s_key))
            {
                if (cb_savetodb.Checked)
                {
                    string s_del = "delete from listledetekster where lower(listtype) = '" + SqlValue(drnew["listtype"].ToString().ToLower()) + "' and lower(listnavn) = '" + SqlValue(drnew["listnavn"].ToString().ToLower()) + "' and indeks = " + drnew["indeks"].ToString();
                    cActiveConn.ActiveConn.NewNonQueryCommand(s_del);
                    int i = 0;
                    cActiveConn.ActiveConn.ExecuteNonQuerySQL(ref i);
                }

                dt.Rows.Add(drnew);
                ht_listledetekster.Add(s_key, "");
            }
        }

        /// <summary>
        /// Turns the fields of a navigation node into list column rows: DETAIL rows when b_folder
        /// is false, FOLDER rows when it is true. Field source tables are registered as GRID and
        /// tables in picklist queries as LOV. Cleanup lines for both list types go to deletefile.
        /// Needs a non-empty s_confdb and an open config connection. Errors come back as the
        /// returned message instead of being thrown.
        /// </summary>
        public string GetListsISYE(ref DataSet ds, string s_isyjtcat, string s_nav_node_id, string s_listsql, string s_confdb, bool b_folder)
        {
            string s_retval = "OK";

            try
            {
                DataTable dt_listledetekster = ds.Tables["listledetekster"];

                if ((s_confdb.Length > 0) && (this.configconn.DBStatus() == "OK"))
                {
                    DataSet ds_temp = new DataSet();
                    string s_sql_field = "select * from fsnav_field where fsnav_node_id = '" + SqlValue(s_nav_node_id) + "' order by sorting";
                    s_retval = this.configconn.GetDataSet(ref ds_temp, "fsnav_field", s_sql_field);
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);
                    // A node without fields gets no rows and no cleanup lines.
                    if (ds_temp.Tables[0].Rows.Count > 0)
                    {
                        int i_sort = 0;
                        // Both list types of the node are cleared in the cleanup script, whichever
                        // type this call builds.
                        deletefile.WriteLine("delete from listledetekster where listtype = 'DETAIL' and listnavn = '" + s_nav_node_id + "';");
                        deletefile.WriteLine("delete from listledetekster where listtype = 'FOLDER' and listnavn = '" + s_nav_node_id + "';");
                        foreach (DataRow dr_field in ds_temp.Tables[0].Rows)
                        {
                            DataRow dr_new = null;
                            if (!b_folder)
                            {
                                dr_new = dt_listledetekster.NewRow();
                                dr_new["isytype"] = "ISYEKONV";
                                dr_new["listtype"] = "DETAIL";
                                dr_new["listnavn"] = s_nav_node_id;
                                dr_new["indeks"] = i_sort;
                                dr_new["brukerprofil"] = "STANDARD";
                                dr_new["brukerid"] = "DRAVORIA";
                                dr_new["overskrift_no"] = GetCaption(dr_field["fmttxt_nmbr"].ToString());
                                dr_new["overskrift_en"] = dr_new["overskrift_no"];
                                // DETAIL rows use the node id as tabellnavn. FOLDER rows below use
                                // the field's source table.
                                dr_new["tabellnavn"] = s_nav_node_id;
                                AddTable(ref ds, s_isyjtcat, s_nav_node_id, dr_field["source_table"].ToString(), "GRID");
                                dr_new["feltnavn"] = dr_field["name"].ToString().ToLower();
                                dr_new["felttype"] = GetFieldType(dr_field["fsnav_fieldtype_id"].ToString(), true);

                                // Picklist type "1" with a list_select text makes the field a
                                // LISTBOX combo whose query is that text. The tables named in that
                                // query are registered as LOV.
                                if (dr_field["list_select"].ToString().Length > 0 && (dr_field["fsnav_picklist_type_id"].ToString()  == "1"))
                                {
                                    dr_new["felttype"] = "COMBOBOX";
                                    dr_new["lovtype"] = "LISTBOX";
                                    dr_new["lovsql"] = dr_field["list_select"].ToString();
                                    AddTableFromListSelect(ref ds, s_isyjtcat, s_nav_node_id, dr_field["list_select"].ToString());
                                }
                                else
                                {
                                    dr_new["lovtype"] = "";
                                    dr_new["lovsql"] = "";
                                }

                                dr_new["vis"] = "J";
                                dr_new["kolonne"] = "J";
                                dr_new["visformreport"] = "B";
                                dr_new["modul"] = "ISYEIENDOM";
                                dr_new["overskrift_se"] = DBNull.Value;
                                dr_new["overskrift_de"] = DBNull.Value;
                                dr_new["overskrift_es"] = DBNull.Value;
                                dr_new["overskrift_fr"] = DBNull.Value;
                                dr_new["xpos"] = DBNull.Value;
                                dr_new["ypos"] = DBNull.Value;
                                dr_new["bredde"] = 100;
                                dr_new["hoyde"] = DBNull.Value;
                                dr_new["xpos_l"] = DBNull.Value;
                                dr_new["ypos_l"] = DBNull.Value;
                                dr_new["bredde_l"] = DBNull.Value;
                                dr_new["hoyde_l"] = DBNull.Value;
                                dr_new["dspsql"] = DBNull.Value;
                                dr_new["listsql"] = DBNull.Value;
                                dr_new["defaultvalue"] = DBNull.Value;
                                dr_new["obligatorisk"] = DBNull.Value;
                                dr_new["validatetype"] = DBNull.Value;
                                dr_new["validatesql"] = DBNull.Value;
                                dr_new["maxlength"] = DBNull.Value;
                                dr_new["ikonnavn"] = DBNull.Value;
                                dr_new["calculate"] = DBNull.Value;
                                dr_new["tooltip_no"] = DBNull.Value;
                                dr_new["tooltip_en"] = DBNull.Value;
                                dr_new["tooltip_se"] = DBNull.Value;
                                dr_new["tooltip_de"] = DBNull.Value;
                                dr_new["tooltip_es"] = DBNull.Value;
                                dr_new["tooltip_fr"] = DBNull.Value;
                                dr_new["radindeks"] = DBNull.Value;
                                dr_new["sorteringsindeks"] = DBNull.Value;
                                dr_new["sorteringsretning"] = DBNull.Value;
                                AddRowListledetekster(dt_listledetekster, dr_new);
                                dr_new = null;
                            }
                            else
                            {
                                dr_new = dt_listledetekster.NewRow();
                                dr_new["isytype"] = "ISYEKONV";
                                dr_new["listtype"] = "FOLDER";
                                dr_new["listnavn"] = s_nav_node_id;
                                dr_new["indeks"] = i_sort;
                                // Only the first FOLDER row (indeks 0) carries the node's list
                                // SQL. Text longer than 4000 characters is cut to its first 3990,
                                // and text of 4000 or fewer is kept whole.
                                if (i_sort == 0)
                                {
                                    if (s_listsql.Length > 4000)
                                        dr_new["listsql"] = s_listsql.Substring(0, 3990);
                                    else
                                        dr_new["listsql"] = s_listsql;
                                }
                                dr_new["brukerprofil"] = "STANDARD";
                                dr_new["brukerid"] = "DRAVORIA";
                                dr_new["overskrift_no"] = GetCaption(dr_field["fmttxt_nmbr"].ToString());
                                dr_new["overskrift_en"] = dr_new["overskrift_no"];
                                dr_new["tabellnavn"] = dr_field["source_table"].ToString();
                                AddTable(ref ds, s_isyjtcat, s_nav_node_id, dr_field["source_table"].ToString(), "GRID");
                                dr_new["feltnavn"] = dr_field["name"].ToString().ToUpper();
                                dr_new["felttype"] = GetFieldType(dr_field["fsnav_fieldtype_id"].ToString(), true);
                                // For picklist fields, the FOLDER row shows a display value:
                                // feltnavn becomes dsp_ plus the lower-cased name, and dspsql
                                // takes list_select_row.
                                if (dr_field["list_select_row"].ToString().Length > 0 && ( dr_field["fsnav_picklist_type_id"].ToString() == "1"))
                                {
                                    dr_new["feltnavn"] = "dsp_" + dr_field["name"].ToString().ToLower();
                                    dr_new["felttype"] = "DSP";
                                    dr_new["dspsql"] = dr_field["list_select_row"].ToString();
                                    AddTableFromListSelect(ref ds, s_isyjtcat, s_nav_node_id, dr_field["list_select_row"].ToString());
                                }
                                else
                                {
                                    dr_new["feltnavn"] = dr_field["name"].ToString().ToLower();
                                    dr_new["lovtype"] = "";
                                    dr_new["lovsql"] = "";
                                }
                                dr_new["vis"] = "J";
                                dr_new["kolonne"] = "J";
                                dr_new["visformreport"] = "B";
                                dr_new["modul"] = "ISYEIENDOM";
                                AddRowListledetekster(dt_listledetekster, dr_new);
                            }
                            // i_sort counts every field, so indeks runs 0, 1, 2 and on in the
                            // sorting order of fsnav_field.
                            i_sort++;
                        }
                    }
                }
            }
            catch (cDBException theException)
            {
                s_retval = theException.JTMessage;
            }
            catch (Exception ex)
            {
                s_retval = ex.Message;
            }
            return s_retval;
        }

        /// <summary>
        /// Builds object caption rows for one part of a screen. With b_groups true it reads one row
        /// per group, adds a GROUP box for each, and recurses to lay out that group's fields. A
        /// name starting with TAB_ adds only one DETAIL row for that tab. Any other name lays out
        /// the fields of that group on a four-column grid. Errors come back as the returned
        /// message.
        /// </summary>
        public string GetFieldsISYE(ref DataSet ds, string s_groupfield, string s_isyjtcat, string s_nav_node_id, bool b_groups, string s_confdb)
        {
            string s_retval = "OK";

            try
            {
                DataTable dt_objledetekster = ds.Tables["objektledetekster"];

                if ((s_confdb.Length > 0) && (this.configconn.DBStatus() == "OK"))
                {
                    DataSet ds_temp = new DataSet();
                    string s_sql_field = "select * from fsnav_field where fsnav_node_id = '" + SqlValue(s_nav_node_id) + "' and group_title_txtnmbr = '" + SqlValue(s_groupfield) + "' order by sorting";
                    // GRP_MAIN stands for the fields without a group title, whether null or empty.
                    if (s_groupfield == "GRP_MAIN")
                        s_sql_field = "select * from fsnav_field where fsnav_node_id = '" + SqlValue(s_nav_node_id) + "' and (group_title_txtnmbr is null or group_title_txtnmbr = '') order by sorting";
                    
                    
                    bool b_gettabs = false;
                    if (b_groups)
                    {
                        // Group mode reads one row per group title. Its smallest sorting orders
                        // the groups, and its colspan sum sizes the box.
                        s_sql_field = "select group_title_txtnmbr, min(sorting) as sortering, sum(colspan) as col_count from fsnav_field where fsnav_node_id = '" + SqlValue(s_nav_node_id) + "' group by group_title_txtnmbr order by 2";
                    }
                    else if (s_groupfield.StartsWith("TAB_"))
                    {
                        // For a TAB_ name, the method adds one DETAIL row pointing at the child
                        // node and stops there.
                        b_gettabs = true;
                    }
                    s_retval = this.configconn.GetDataSet(ref ds_temp, "fsnav_field", s_sql_field);
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);
                    if (b_gettabs)
                    {
                        // Add tabpage
                        DataRow dr_new1 = dt_objledetekster.NewRow();
                        dr_new1["isytype"] = "ISYEKONV";
                        dr_new1["kategori"] = s_isyjtcat;
                        dr_new1["nivaa"] = 1;
                        dr_new1["variant"] = "STD";
                        dr_new1["skjermopplosning"] = "DEFAULT";
                        dr_new1["brukerid"] = "DRAVORIA";
                        dr_new1["ledetekst_no"] = "";
                        dr_new1["ledetekst_en"] = "";
                        // Substring(4) drops the "TAB_" prefix, so "TAB_123" gives feltnavn and
                        // listtype "123", the child node id.
                        dr_new1["feltnavn"] = s_groupfield.Substring(4);
                        dr_new1["tabellnavn"] = "";
                        dr_new1["felttype"] = "DETAIL";
                        dr_new1["tabpage"] = s_groupfield;
                        dr_new1["listtype"] = s_groupfield.Substring(4);
                        dr_new1["lovtype"] = "";
                        dr_new1["lovsql"] = "";
                        dr_new1["validatetype"] = "";
                        dr_new1["validatesql"] = "";
                        dr_new1["xpos"] = 10;
                        dr_new1["ypos"] = 10;
                        dr_new1["bredde"] = 1000;
                        dr_new1["hoyde"] = 500;
                        dr_new1["xpos_l"] = DBNull.Value;
                        dr_new1["ypos_l"] = DBNull.Value;
                        dr_new1["bredde_l"] = DBNull.Value;
                        dr_new1["hoyde_l"] = DBNull.Value;
                        dr_new1["webcol"] = DBNull.Value;
                        dr_new1["webrow"] = DBNull.Value;
                        dr_new1["vis"] = "J";
                        dr_new1["obligatorisk"] = DBNull.Value;
                        dr_new1["font"] = DBNull.Value;
                        dr_new1["tooltip_no"] = DBNull.Value;
                        dr_new1["tooltip_en"] = DBNull.Value;
                        dr_new1["feltlengde"] = DBNull.Value;
                        dr_new1["oppdaterbart"] = DBNull.Value;
                        dr_new1["defaultverdi"] = DBNull.Value;
                        dr_new1["modul"] = "ISYEIENDOM";
                        dr_new1["visformreport"] = "B";
                        dr_new1["sortering"] = 1;
                        AddRowObjektledetekster(dt_objledetekster, dr_new1);

                    }
                    else if (ds_temp.Tables[0].Rows.Count > 0)
                    {
                        // The layout uses a four-column grid of 30-pixel rows starting at y 25.
                        // Each column has a label x and a field x, 130 apart: column 0 at 10 and
                        // 140, column 1 at 260 and 390, column 2 at 510 and 640, and column 3 at
                        // 760 and 890.
                        int i_sort = 1;
                        int i_col = 0;
                        //Start pos Text
                        int i_start_y = 25;
                        int i_posx_text1 = 140;
                        int i_poxy_text3 = 10;
                        int i_width = 1000;
                        int i_height = 30;
                        foreach (DataRow dr_field in ds_temp.Tables[0].Rows)
                        {
                            if (b_groups)
                            {
                                // A group's height is the truncated quarter of its colspan total,
                                // plus two, times 30. Example: col_count 9 gives (2 + 2) * 30 =
                                // 120.
                                i_height = ((Convert.ToInt32(Math.Truncate(Convert.ToDouble(dr_field["col_count"])/4))) + 2) * 30;
                            }
                            else
                            {
                                int i_col_span = Convert.ToInt32(dr_field["colspan"]);

                                // A field that does not fit in the columns left on the row wraps
                                // to the next row. Example with colspans 1, 2, 2: the first field
                                // goes to column 0 with width 100. The second goes to column 1
                                // with width 350, leaving i_col at 3. The third needs 3 + 2 = 5 >
                                // 4, so y grows by 30 and it starts again at column 0.
                                if ((i_col + i_col_span) > 4)
                                {
                                    i_start_y = i_start_y + 30;
                                    i_col = 0;
                                }
                                // Width by span: 1 gives 100, 2 gives 350, 3 gives 650, and any
                                // other value, including 0 or more than 3, gives 850.
                                if (i_col_span == 1)
                                    i_width = 100;
                                else if (i_col_span == 2)
                                    i_width = 350;
                                else if (i_col_span == 3)
                                    i_width = 650;
                                else
                                    i_width = 850;

                                if (i_col == 0)
                                {
                                    i_poxy_text3 = 10;
                                    i_posx_text1 = 140;
                                }
                                else if (i_col == 1)
                                {
                                    i_poxy_text3 = 260;
                                    i_posx_text1 = 390;
                                }
                                else if (i_col == 2)
                                {
                                    i_poxy_text3 = 510;
                                    i_posx_text1 = 640;
                                }
                                else
                                {
                                    i_poxy_text3 = 760;
                                    i_posx_text1 = 890;
                                }
                                i_col = i_col + i_col_span;
                            }

                            string s_group = dr_field["group_title_txtnmbr"].ToString();
                            // A null or empty group title maps to GRP_MAIN, the name that the
                            // recursive call turns into the null-or-empty filter.
                            if (s_group.Length == 0)
                                s_group = "GRP_MAIN";
                            if (b_groups)
                            {
                                DataRow dr_new1 = dt_objledetekster.NewRow();
                                dr_new1["isytype"] = "ISYEKONV";
                                dr_new1["kategori"] = s_isyjtcat;
                                dr_new1["nivaa"] = 1;
                                dr_new1["variant"] = "STD";
                                dr_new1["skjermopplosning"] = "DEFAULT";
                                dr_new1["brukerid"] = "DRAVORIA";
                                dr_new1["ledetekst_no"] = GetCaption(s_group);
                                dr_new1["ledetekst_en"] = dr_new1["ledetekst_no"];
                                dr_new1["feltnavn"] = s_group;
                                dr_new1["tabellnavn"] = "";
                                dr_new1["felttype"] = "GROUP";
                                dr_new1["tabpage"] = s_groupfield;
                                dr_new1["listtype"] = "";
                                dr_new1["lovtype"] = "";
                                dr_new1["lovsql"] = "";
                                dr_new1["validatetype"] = "";
                                dr_new1["validatesql"] = "";
                                dr_new1["xpos"] = 10;
                                dr_new1["ypos"] = i_start_y;
                                dr_new1["bredde"] = 1000;
                                dr_new1["hoyde"] = i_height;
                                dr_new1["xpos_l"] = DBNull.Value;
                                dr_new1["ypos_l"] = DBNull.Value;
                                dr_new1["bredde_l"] = DBNull.Value;
                                dr_new1["hoyde_l"] = DBNull.Value;
                                dr_new1["webcol"] = DBNull.Value;
                                dr_new1["webrow"] = DBNull.Value;
                                dr_new1["vis"] = "J";
                                dr_new1["obligatorisk"] = DBNull.Value;
                                dr_new1["font"] = DBNull.Value;
                                dr_new1["tooltip_no"] = DBNull.Value;
                                dr_new1["tooltip_en"] = DBNull.Value;
                                dr_new1["feltlengde"] = DBNull.Value;
                                dr_new1["oppdaterbart"] = DBNull.Value;
                                dr_new1["defaultverdi"] = DBNull.Value;
                                dr_new1["visformreport"] = "B";
                                dr_new1["modul"] = "ISYEIENDOM";
                                dr_new1["sortering"] = i_sort;
                                AddRowObjektledetekster(dt_objledetekster, dr_new1);
                                //Add new height for new group
                                i_start_y = i_start_y + i_height + 10;
                                // The recursive call has its own counters, so the group's fields
                                // start again at y 25 and sortering 1.
                                GetFieldsISYE(ref ds, s_group, s_isyjtcat, s_nav_node_id, false, s_confdb);
                            }
                            else
                            {
                                DataRow dr_new = dt_objledetekster.NewRow();
                                dr_new["isytype"] = "ISYEKONV";
                                dr_new["kategori"] = s_isyjtcat;
                                dr_new["nivaa"] = 1;
                                dr_new["variant"] = "STD";
                                dr_new["skjermopplosning"] = "DEFAULT";
                                dr_new["brukerid"] = "DRAVORIA";
                                dr_new["ledetekst_no"] = GetCaption(dr_field["fmttxt_nmbr"].ToString());
                                dr_new["ledetekst_en"] = dr_new["ledetekst_no"];
                                // Screen field names are upper-cased here, while list rows use
                                // lower case.
                                dr_new["feltnavn"] = dr_field["name"].ToString().ToUpper();
                                dr_new["tabellnavn"] = "";
                                dr_new["tabpage"] = s_groupfield;
                                dr_new["felttype"] = GetFieldType(dr_field["fsnav_fieldtype_id"].ToString(), false);
                                dr_new["listtype"] = "";
                                if (dr_field["list_select"].ToString().Length > 0 && (dr_field["fsnav_picklist_type_id"].ToString() == "1"))
                                {
                                    dr_new["felttype"] = "COMBOBOX";
                                    dr_new["lovtype"] = "LISTBOX";
                                    dr_new["lovsql"] = dr_field["list_select"].ToString();
                                    AddTableFromListSelect(ref ds, s_isyjtcat, s_nav_node_id, dr_field["list_select"].ToString());
                                }
                                else
                                {
                                    dr_new["lovtype"] = "";
                                    dr_new["lovsql"] = "";
                                }
                                dr_new["validatetype"] = "";
                                dr_new["validatesql"] = "";

                                // xpos is the field's x and xpos_l its label's x. Outside group
                                // mode, hoyde stays at its initial 30.
                                dr_new["xpos"] = i_posx_text1;
                                dr_new["ypos"] = i_start_y;
                                dr_new["bredde"] = i_width;
                                dr_new["hoyde"] = i_height;
                                dr_new["xpos_l"] = i_poxy_text3;
                                dr_new["ypos_l"] = DBNull.Value;
                                dr_new["bredde_l"] = DBNull.Value;
                                dr_new["hoyde_l"] = DBNull.Value;
                                dr_new["webcol"] = DBNull.Value;
                                dr_new["webrow"] = DBNull.Value;
                                dr_new["vis"] = "J";
                                dr_new["obligatorisk"] = DBNull.Value;
                                dr_new["font"] = DBNull.Value;
                                dr_new["tooltip_no"] = DBNull.Value;
                                dr_new["tooltip_en"] = DBNull.Value;
                                dr_new["feltlengde"] = DBNull.Value;
                                dr_new["oppdaterbart"] = DBNull.Value;
                                dr_new["defaultverdi"] = DBNull.Value;
                                dr_new["visformreport"] = "B";
                                dr_new["modul"] = "ISYEIENDOM";
                                dr_new["sortering"] = i_sort;
                                AddRowObjektledetekster(dt_objledetekster, dr_new);
                            }
                            i_sort ++;
                        }
                    }
                }
            }
            catch (cDBException theException)
            {
                s_retval = theException.JTMessage;
            }
            catch (Exception ex)
            {
                s_retval = ex.Message;
            }
            return s_retval;
        }

        /// <summary>
        /// Adds a single OBJECTDETAILS row, 1000 by 700, for the category. LagSkjermbilder calls it
        /// when no groups or tabs were added.
        /// </summary>
        public string GetNonTabsISYE(ref DataSet ds, string s_isyjtcat, string s_nav_node_id, string s_confdb)
        {
            string s_retval = "OK";
            try
            {
                DataTable dt_objledetekster = ds.Tables["objektledetekster"];
                // Add tabpage
                DataRow dr_new = dt_objledetekster.NewRow();
                dr_new["isytype"] = "ISYEKONV";
                dr_new["kategori"] = s_isyjtcat;
                dr_new["nivaa"] = 1;
                dr_new["variant"] = "STD";
                dr_new["feltnavn"] = "OBJECTDETAILS";
                dr_new["skjermopplosning"] = "DEFAULT";
                dr_new["brukerid"] = "DRAVORIA";
                dr_new["felttype"] = "OBJECTDETAILS";
                dr_new["sortering"] = 1;
                dr_new["vis"] = "J";
                dr_new["visformreport"] = "B";
                dr_new["modul"] = "ISYEIENDOM";
                dr_new["ledetekst_no"] = "";
                dr_new["ledetekst_en"] = "";
                dr_new["bredde"] = 1000;
                dr_new["hoyde"] = 700;
                AddRowObjektledetekster(dt_objledetekster, dr_new);
            }
            catch (cDBException theException)
            {
                s_retval = theException.JTMessage;
            }
            catch (Exception ex)
            {
                s_retval = ex.Message;
            }
            return s_retval;
        }

        /// <summary>
        /// Reads the child nodes of the node and adds one TABPAGE row per child, named TAB_ plus
        /// the child id. Then each child's fields, lists, toolbar and object class are built.
        /// Errors come back as the returned message.
        /// </summary>
        public string GetTabsISYE(ref DataSet ds, string s_isyjtcat, string s_nav_node_id, string s_confdb)
        {
            string s_retval = "OK";
            try
            {
                DataTable dt_objledetekster = ds.Tables["objektledetekster"];
                if ((s_confdb.Length > 0) && (this.configconn.DBStatus() == "OK"))
                {
                    DataSet ds_temp = new DataSet();
                    s_retval = this.configconn.GetDataSet(ref ds_temp, "fsnav_node_parent", "select p.detail, p.client_windows, p.fsnav_node_child_id, n.fmttxt_nmbr, n.source_table, n.select_stmt, n.caption, n.icon from fsnav_node n, fsnav_node_parent p where n.fsnav_node_id = p.fsnav_node_child_id and p.fsnav_node_parent_id = '" + SqlValue(s_nav_node_id) + "'");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);
                    if (ds_temp.Tables[0].Rows.Count > 0)
                    {
                        int i_sort = 1;
                        foreach (DataRow dr_field in ds_temp.Tables[0].Rows)
                        {
                            // Add tabpage
                            DataRow dr_new = dt_objledetekster.NewRow();
                            dr_new["isytype"] = "ISYEKONV";
                            dr_new["kategori"] = s_isyjtcat;
                            dr_new["nivaa"] = 1;
                            dr_new["variant"] = "STD";
                            // The TAB_ prefix here is what GetFieldsISYE tests for when it is
                            // called with the same name below.
                            dr_new["feltnavn"] = "TAB_" + dr_field["fsnav_node_child_id"].ToString();
                            dr_new["skjermopplosning"] = "DEFAULT";
                            dr_new["brukerid"] = "DRAVORIA";
                            dr_new["felttype"] = "TABPAGE";
                            dr_new["sortering"] = i_sort;
                            dr_new["vis"] = "J";
                            dr_new["visformreport"] = "B";
                            dr_new["modul"] = "ISYEIENDOM";
                            dr_new["ledetekst_no"] = GetCaption(dr_field["fmttxt_nmbr"].ToString());
                            dr_new["ledetekst_en"] = dr_new["ledetekst_no"];
                            dr_new["bredde"] = 1000;
                            dr_new["hoyde"] = 700;
                            AddRowObjektledetekster(dt_objledetekster, dr_new);
                            i_sort++;

                            // Each child is handled in this order: its DETAIL row, its DETAIL list
                            // columns, its toolbar items with b_ribbon false, and its object class
                            // definition, which is neither main nor node.
                            GetFieldsISYE(ref ds, "TAB_" + dr_field["fsnav_node_child_id"].ToString(), s_isyjtcat, s_nav_node_id, false, s_confdb);
                            GetListsISYE(ref ds, s_isyjtcat, dr_field["fsnav_node_child_id"].ToString(), dr_field["select_stmt"].ToString(), s_confdb, false);
                            GetToolsISYE(ref ds, s_isyjtcat, dr_field["fsnav_node_child_id"].ToString(), false, s_confdb);
                            AddObjectClassDef(ref ds, s_isyjtcat, dr_field["fsnav_node_child_id"].ToString(), dr_field["source_table"].ToString(), dr_field["select_stmt"].ToString(), dr_field["caption"].ToString(), dr_field["icon"].ToString(), false, false);
                        }
                    }
                }
            }
            catch (cDBException theException)
            {
                s_retval = theException.JTMessage;
            }
            catch (Exception ex)
            {
                s_retval = ex.Message;
            }
            return s_retval;
        }

        public string AddSamleMapper(ref DataSet ds, string s_isyjtcat, string s_nav_node_id, string s_confdb)
        {
            string s_retval = "OK";

            try
            {
                DataTable dt_jtmenyelementer = ds.Tables["jtmenyelementer"];

                if ((s_confdb.Length > 0) && (this.configconn.DBStatus() == "OK"))
                {
                    DataSet ds_temp = new DataSet();
                    string s_sql_field = "select t.* from fs_tools t, fs_nav_tools n where n.tool_code = t.tool_code and n.fsnav_node_id = '" + SqlValue(s_nav_node_id) + "' order by n.sorting";
                    s_retval = this.configconn.GetDataSet(ref ds_temp, "fsnav_field", s_sql_field);
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    if (ds_temp.Tables[0].Rows.Count > 0)
                    {
                        DataRow[] drrows = ds_temp.Tables[0].Select("parent_tool_code is null");

                    }
                }
            }
            catch (cDBException theException)
            {
                s_retval = theException.JTMessage;
            }
            catch (Exception ex)
            {
                s_retval = ex.Message;
            }
            return s_retval;
        }

        /// <summary>
        /// Uses the same dedupe-and-replace pattern, keyed on
        /// kategori-&gt;child_kategori-&gt;ds_tabellnavn. The delete runs only when saving to the
        /// database is checked.
        /// </summary>
        private void AddRowObjektklasser(DataTable dt, DataRow drnew)
        {
            string s_key = drnew["kategori"].ToString().ToLower() + "->" + drnew["child_kategori"].ToString().ToLower() + "->" + drnew["ds_tabellnavn"].ToString().ToLower();
            if (!ht_objklasser.ContainsKey(s_key))
            {
                if (cb_savetodb.Checked)
                {
                    string s_del = "delete from objektklassedefinisjon where lower(kategori) = '" + SqlValue(drnew["kategori"].ToString().ToLower()) + "' and lower(child_kategori) = '" + SqlValue(drnew["child_kategori"].ToString().ToLower()) + "' and lower(ds_tabellnavn) = '" + SqlValue(drnew["ds_tabellnavn"].ToString().ToLower()) + "'";
                    cActiveConn.ActiveConn.NewNonQueryCommand(s_del);
                    int i = 0;
                    cActiveConn.ActiveConn.ExecuteNonQuerySQL(ref i);
                }

                dt.Rows.Add(drnew);
                ht_objklasser.Add(s_key, "");
            }
        }

        /// <summary>
        /// Builds one object class definition row unless the active database already has a STD row
        /// matching the category, table and child. ds_tabellnavn and isye_nav_node_id take the
        /// child node id, db_tabellnavn the real table, pk_felt the table's primary key columns,
        /// and ikon the icon prefixed with "isye". A cleanup line goes to deletefile. Any error
        /// ends the method without a row or message.
        /// </summary>
        private void AddObjectClassDef(ref DataSet ds, string s_isyjtcat, string s_nav_node_id_childen, string s_table, string s_sql, string s_caption, string s_ikon, bool b_main, bool b_node)
        {
            string s_retval = "OK";
            try
            {
                DataSet ds_temp = new DataSet();
                s_retval = cActiveConn.ActiveConn.GetDataSet(ref ds_temp, "objektklassedefinisjon", "select '1' from objektklassedefinisjon where upper(kategori) = '" + SqlValue(s_isyjtcat.ToUpper()) + "' and variant = 'STD' and upper(ds_tabellnavn) = '" + SqlValue(s_table.ToUpper()) + "' and upper(child_kategori) = '" + SqlValue(s_nav_node_id_childen.ToUpper()) + "'");
                if (s_retval != "OK")
                    throw new cDBException(s_retval);

                if (ds_temp.Tables[0].Rows.Count == 0)
                {
                    DataTable dt_objklasser = ds.Tables["objektklassedefinisjon"];
                    DataRow dr = dt_objklasser.NewRow();
                    dr["isytype"] = "ISYEKONV";
                    dr["kategori"] = s_isyjtcat;
                    dr["variant"] = "STD";
                    dr["child_kategori"] = s_nav_node_id_childen;
                    dr["ds_tabellnavn"] = s_nav_node_id_childen;
                    dr["db_tabellnavn"] = s_table;
                    // The select text is cut to 3990 characters only when it is longer than 4000.
                    if (s_sql.Length > 4000)
                        dr["select_kommando"] = s_sql.Substring(0, 3990);
                    else
                        dr["select_kommando"] = s_sql;
                    dr["navn_felter"] = s_caption;
                    dr["ikon"] = "isye" + s_ikon;
                    dr["pk_felt"] = FinnPrimaerNokkel(s_table);
                    dr["isye_nav_node_id"] = s_nav_node_id_childen;
                    
                    // hovedtabell and node stay unset unless their flags are true. ConvertToJT
                    // passes b_main true, and b_node true when the node's detail value is "0".
                    if (b_main)
                        dr["hovedtabell"] = "J";
                    if(b_node)
                    dr["node"] = "J";
                    
                    AddRowObjektklasser(dt_objklasser, dr);
                    deletefile.WriteLine("delete from objektklassedefinisjon where kategori = '" + s_isyjtcat + "' and ds_tabellnavn = '" + s_table + "' and child_kategori = '" + s_nav_node_id_childen + "';");
                }
            }
            catch (cDBException theException)
            {
                s_retval = theException.JTMessage;
            }
            catch (Exception ex)
            {
                s_retval = ex.Message;
            }
        }

        public string GetMainSetupISYE(cDBConn conn, ref DataSet ds, string scat, string s_variant)
        {
            string s_retval = "OK";
            try
            {
                string s_basefields = "ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, feltnavn, felttype, listtype, sortering";
                string s_fields = "select " + s_basefields + " from objektledetekster";
                s_retval = conn.GetDataSet(ref ds, "objektledetekster", s_fields + " where kategori = 'ISYEDUMMY'");
                if (s_retval != "OK")
                    throw new cDBException(s_retval);
                // Add tabpage
                DataTable dt_objledetekster = ds.Tables["objektledetekster"];
                DataRow dr_new = dt_objledetekster.NewRow();
                dr_new["isytype"] = "ISYEKONV";
                dr_new["sortering"] = 1;
                dr_new["feltnavn"] = "MAIN";
                dr_new["felttype"] = "MAIN";
                AddRowObjektledetekster(dt_objledetekster, dr_new);
            }
            catch (cDBException theException)
            {
                s_retval = theException.JTMessage;
            }
            catch (Exception ex)
            {
                s_retval = ex.Message;
            }
            return s_retval;
        }

        public string GetNodeSetup(cDBConn conn, ref DataSet ds, string scat, string s_conf)
        {
            string s_retval = "OK";
            try
            {
                if ((s_db.Length > 0) && (this.configconn.DBStatus() == "OK"))
                {
                    DataSet ds_temp = new DataSet();
                    s_retval = this.configconn.GetDataSet(ref ds_temp, "fsnav_node_parent", "select p.detail, p.client_windows, p.fsnav_node_child_id, n.fmttxt_nmbr from fsnav_node n, fsnav_node_parent p where n.fsnav_node_id = p.fsnav_node_child_id and p.fsnav_node_parent_id = '" + SqlValue(scat) + "'");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);
                }
            }
            catch (cDBException theException)
            {
                s_retval = theException.JTMessage;
            }
            catch (Exception ex)
            {
                s_retval = ex.Message;
            }
            return s_retval;
        }

        /// <summary>
        /// Uses the same dedupe-and-replace pattern, keyed on kategori-&gt;navn, so one tool code
        /// appears once per category. The delete runs only when saving to the database is checked.
        /// </summary>
        private void AddRowMenyer(DataTable dt, DataRow drnew)
        {
            string s_key = drnew["kategori"].ToString().ToLower() + "->" + drnew["navn"].ToString().ToLower();
            if (!ht_menyer.ContainsKey(s_key))
            {
                if (cb_savetodb.Checked)
                {
                    string s_del = "delete from jtmenyelementer where lower(kategori) = '" + SqlValue(drnew["kategori"].ToString().ToLower()) + "' and lower(navn) = '" + SqlValue(drnew["navn"].ToString().ToLower()) + "'";
                    cActiveConn.ActiveConn.NewNonQueryCommand(s_del);
                    int i = 0;
                    cActiveConn.ActiveConn.ExecuteNonQuerySQL(ref i);
                }

                dt.Rows.Add(drnew);
                ht_menyer.Add(s_key, "");
            }
        }

        /// <summary>
        /// Adds one menu row per tool in drows, each followed at once by its children, by
        /// recursion. i_sort is shared by ref, so sortering follows that depth-first order.
        /// Example: top-level A with children A1 and A2, then B, gives A=1, A1=2, A2=3, B=4.
        /// </summary>
        private void AddMenuItems(ref DataTable dt, DataSet ds_temp, string s_isyjtcat, string s_nav_node_id, DataRow[] drows, bool b_ribbon, string s_confdb, ref int i_sort)
        {
            foreach (DataRow dr in drows)
            {
                DataRow dr_new = dt.NewRow();
                dr_new["isytype"] = "ISYEKONV";
                // Ribbon items belong to the category, and detail toolbar items belong to the
                // node.
                if (b_ribbon)
                {
                    dr_new["kategori"] = s_isyjtcat; 
                }
                else
                    dr_new["kategori"] = s_nav_node_id;
                dr_new["nivaa"] = 1;
                dr_new["sortering"] = i_sort;
                dr_new["ledetekst_no"] = GetCaption(dr["fmttxt_nmbr"].ToString());
                // hendelse is "ISYETOOL" + type_code + "_" + the tool's node id, or its tool code
                // when it has no node. For example, type 3 and node 42 give ISYETOOL3_42. Without
                // a type_code, no hendelse is set.
                if (dr["type_code"].ToString().Length > 0)
                {
                    if(dr["fsnav_node_id"].ToString().Length > 0)
                        dr_new["hendelse"] = "ISYETOOL" + dr["type_code"].ToString() + "_" + dr["fsnav_node_id"].ToString(); 
                    else
                        dr_new["hendelse"] = "ISYETOOL" + dr["type_code"].ToString() + "_" + dr["tool_code"].ToString();
                }
                dr_new["ikon"] = "isye" + dr["icon"].ToString();
                dr_new["navn"] = dr["tool_code"].ToString();
                dr_new["tilhorer"] = dr["parent_tool_code"].ToString();
                string s_comm = dr["command"].ToString();
                // Commands longer than 3900 characters keep only their first 3900.
                if (s_comm.Length > 3900)
                    s_comm = s_comm.Substring(0, 3900);
                dr_new["kommando"] = s_comm;
                dr_new["modul"] = "ISYEIENDOM";
                // Children are rows of the same result whose parent_tool_code equals this
                // tool_code. Having any makes this item a dropdown.
                DataRow[] drworder = ds_temp.Tables[0].Select("parent_tool_code = '" + dr["tool_code"].ToString() + "'");
                bool b_hasorder = false;
                if (drworder.Length > 0)
                    b_hasorder = true;
                if (b_ribbon)
                {
                    dr_new["variant"] = "STD";
                    if (b_hasorder)
                        dr_new["type"] = "MENYELEMENTDROPDOWN";
                    else
                        dr_new["type"] = "MENYELEMENT";
                    dr_new["menytype"] = "POPUPANDTOOLBAR";
                }
                else
                {
                    dr_new["variant"] = "STD";
                    if (b_hasorder)
                        dr_new["type"] = "BARDROPDOWN";
                    else
                        dr_new["type"] = "BARITEM";
                    dr_new["menytype"] = "DETTOOLBAR";
                }
                dr_new["startgruppe"] = "J";
                dr_new["brukerid"] = "%";
                AddRowMenyer(dt, dr_new);
                i_sort++;
                // The children are added right after their parent and continue the same numbering.
                if (b_hasorder)
                    AddMenuItems(ref dt, ds_temp, s_isyjtcat, s_nav_node_id, drworder, b_ribbon, s_confdb, ref i_sort);
            }
        }

        /// <summary>
        /// Reads the tools linked to the node in link order and passes the top-level ones, those
        /// with no parent_tool_code, to AddMenuItems, which adds their children. A cleanup line for
        /// the category's level-1 menu rows goes to deletefile. Its variant filter is STD for the
        /// ribbon and the node id otherwise. Numbering restarts at 1 on each call.
        /// </summary>
        public string GetToolsISYE(ref DataSet ds, string s_isyjtcat, string s_nav_node_id, bool b_ribbon, string s_confdb)
        {
            string s_retval = "OK";

            try
            {
                DataTable dt_jtmenyelementer = ds.Tables["jtmenyelementer"];

                if ((s_confdb.Length > 0) && (this.configconn.DBStatus() == "OK"))
                {
                    DataSet ds_temp = new DataSet();

                    string s_sql_field = "select t.* from fs_tools t, fs_nav_tools n where n.tool_code = t.tool_code and n.fsnav_node_id = '" + SqlValue(s_nav_node_id) + "' order by n.sorting";
                    s_retval = this.configconn.GetDataSet(ref ds_temp, "fsnav_field", s_sql_field);
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    if (ds_temp.Tables[0].Rows.Count > 0)
                    {
                        DataRow[] drrows = ds_temp.Tables[0].Select("parent_tool_code is null");
                        if (b_ribbon)
                            deletefile.WriteLine("delete from jtmenyelementer where kategori = '" + s_isyjtcat + "' and nivaa = 1 and variant = 'STD';");
                        else
                            deletefile.WriteLine("delete from jtmenyelementer where kategori = '" + s_isyjtcat + "' and nivaa = 1 and variant = '" + s_nav_node_id + "';");
                        int i_sort = 1;
                        AddMenuItems(ref dt_jtmenyelementer, ds_temp, s_isyjtcat, s_nav_node_id, drrows, b_ribbon, s_confdb, ref i_sort);
                    }
                }
            }
            catch (cDBException theException)
            {
                s_retval = theException.JTMessage;
            }
            catch (Exception ex)
            {
                s_retval = ex.Message;
            }
            return s_retval;
        }

        /// <summary>
        /// Finds the tool row for the category, then the navigation node it points to, and adds
        /// fs_tools and fsnav_node to ds. It needs s_db non-empty and an open config connection.
        /// Otherwise nothing is read and OK is returned.
        /// </summary>
        public string GetToolPerformance(ref DataSet ds, string s_isyecat, string s_conf)
        {
            string s_retval = "OK";

            try
            {
                if ((s_db.Length > 0) && (this.configconn.DBStatus() == "OK"))
                {
                    string s_toolcode = s_isyecat;
                    // A category beginning with GARDETO has its first four characters removed to get
                    // the tool code, only when it is longer than 4.
                    if (s_toolcode.ToUpper().StartsWith("GARDETO"))
                    {
                        if (s_toolcode.Length > 4)
                            s_toolcode = s_toolcode.Substring(4);
                    }

                    string s_sql_field = "select t.* from fs_tools t where t.tool_code = '" + SqlValue(s_toolcode) + "'";
                    s_retval = this.configconn.GetDataSet(ref ds, "fs_tools", s_sql_field);
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        string s_nodeid = ds.Tables[0].Rows[0]["fsnav_node_id"].ToString();
                        s_sql_field = "select t.* from fsnav_node t where t.fsnav_node_id = '" + SqlValue(s_nodeid) + "'";
                        s_retval = this.configconn.GetDataSet(ref ds, "fsnav_node", s_sql_field);
                        if (s_retval != "OK")
                            throw new cDBException(s_retval);

                    }
                }
            }
            catch (cDBException theException)
            {
                s_retval = theException.JTMessage;
            }
            catch (Exception ex)
            {
                s_retval = ex.Message;
            }
            return s_retval;
        }

        /// <summary>
        /// Builds the screen rows for one node in this order: a MAIN row, the group boxes with
        /// their fields, the tab pages of child nodes, a placeholder when none of those added
        /// anything, and finally the ribbon menu items. Errors are swallowed.
        /// </summary>
        private void LagSkjermbilder(ref DataSet ds, string s_nav_node_id, string s_isyjtcat)
        {
            try
            {
                DataTable dt_objledetekster = ds.Tables["objektledetekster"];
                // Add tabpage
                DataRow dr_new = dt_objledetekster.NewRow();
                dr_new["isytype"] = "ISYEKONV";
                dr_new["kategori"] = s_isyjtcat;
                dr_new["nivaa"] = 1;
                dr_new["variant"] = "STD";
                dr_new["feltnavn"] = "MAIN";
                dr_new["skjermopplosning"] = "DEFAULT";
                dr_new["brukerid"] = "DRAVORIA";
                dr_new["felttype"] = "MAIN";
                dr_new["sortering"] = 1;
                dr_new["vis"] = "J";
                dr_new["visformreport"] = "B";
                dr_new["modul"] = "ISYEIENDOM";
                AddRowObjektledetekster(dt_objledetekster, dr_new);
                // The cleanup line removes this category's STD screen rows for brukerid DRAVORIA.
                deletefile.WriteLine("delete from objektledetekster where kategori = '" + s_isyjtcat + "' and nivaa = 1 and variant = 'STD' and skjermopplosning = 'DEFAULT' and brukerid = 'DRAVORIA';");
                int i_rows = dt_objledetekster.Rows.Count;

                // b_isygroup is true only around the group pass, and GetFieldsISYE receives it as
                // its b_groups argument.
                b_isygroup = true;
                GetFieldsISYE(ref ds, "MAIN", s_isyjtcat, s_nav_node_id, b_isygroup, this.confdb_konv.EditValue.ToString());
                b_isygroup = false;
                GetTabsISYE(ref ds, s_isyjtcat, s_nav_node_id, this.confdb_konv.EditValue.ToString());
                // Only the MAIN row was added if neither the group pass nor GetTabsISYE added
                // anything. The screen then gets one OBJECTDETAILS placeholder. The count is
                // compared with the one taken after the MAIN row, so earlier nodes do not count.
                if (dt_objledetekster.Rows.Count == i_rows)
                    GetNonTabsISYE(ref ds, s_isyjtcat, s_nav_node_id, this.confdb_konv.EditValue.ToString());
                // The ribbon toolbar rows use the category as kategori.
                GetToolsISYE(ref ds, s_isyjtcat, s_nav_node_id, true, this.confdb_konv.EditValue.ToString());
            }
            catch (cDBException theException)
            {
                string s_retval = theException.JTMessage;
            }
            catch (Exception ex)
            {
                string s_retval = ex.Message;
            }
        }

        private void LagHierarki(ref DataSet ds, string s_nav_node_id, string s_isyjtcat)
        {
            string s_retval = "OK";
            try
            {
                s_retval = cActiveConn.ActiveConn.GetDataSet(ref ds, "jtrotnoder", "select * from jtrotnoder where modul = 'ISYEDUMMY'");
                if (s_retval != "OK")
                    throw new cDBException(s_retval);

                s_retval = cActiveConn.ActiveConn.GetDataSet(ref ds, "objektkonfig", "select * from objektkonfig where kategori = 'ISYEDUMMY'");
                if (s_retval != "OK")
                    throw new cDBException(s_retval);

                s_retval = cActiveConn.ActiveConn.GetDataSet(ref ds, "jt_objsamlemapper", "select * from jt_objsamlemapper where objtypeid = 'ISYEDUMMY'");
                if (s_retval != "OK")
                    throw new cDBException(s_retval);
            }
            catch (cDBException theException)
            {
                s_retval = theException.JTMessage;
            }
            catch (Exception ex)
            {
                s_retval = ex.Message;
            }
        }

        /// <summary>
        /// Runs only when some table has added rows. Every table except isyetabeller is inserted
        /// with a command built from its own schema, each in its own transaction. A failure rolls
        /// back and reports that table alone, and the loop goes on with the next table.
        /// </summary>
        private void SaveToDB(ref DataSet ds)
        {
            if (ds.HasChanges(DataRowState.Added))
            {
                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    DataTable dt = ds.Tables[i];
                    if (dt.TableName != "isyetabeller")
                    {
                        string s_add;
                        string s_retval = "OK";

                        try
                        {
                            cActiveConn.ActiveConn.BeginTransaction();
                            s_add = "Insert into " + dt.TableName + " (" + cGenerateCommands.GenerateFieldList(ds, dt.TableName) + ") values (" + cGenerateCommands.GenerateInsertParamsList(ds, dt.TableName) + ")";
                            cActiveConn.ActiveConn.NewInsertCommand(s_add);

                            cGenerateCommands.GenerateParameters(cActiveConn.ActiveConn, ds, dt.TableName, "Insert", null);
                            s_retval = cActiveConn.ActiveConn.InsertIntoTable(ref dt);
                            if (s_retval != "OK")
                                throw new cDBException(s_retval);

                            cActiveConn.ActiveConn.Commit();
                        }
                        catch (Exception ex)
                        {
                            cActiveConn.ActiveConn.Rollback();
                            MessageBox.Show((ex.Message));
                        }
                    }
                }
            }
        }

        private void btn_converttojt_Click(object sender, EventArgs e)
        {
            string s_retval = "OK";
            try
            {
                // Nothing happens unless the config database field points at an existing file.
                if ((this.confdb_konv.EditValue != null) && File.Exists(this.confdb_konv.EditValue.ToString()))
                {
                    // Three connections per run. dravoriaconn checks which tables already exist
                    // under DRAVORIA, isyeconn reads the source owner's dictionary, and configconn
                    // opens the Access config database.
                    dravoriaconn = new cDBConn("DRAVORIA", NordeNia.cStartData.JTDBName, "<password>", null, null);
                    isyeconn = new cDBConn(this.bruker.EditValue.ToString(), this.db.EditValue.ToString(), this.passord.EditValue.ToString(), null, null);
                    configconn = new cDBConn(this.confdb_konv.EditValue.ToString(), "OLEDB", "MSAccess");

                    DataSet ds = new DataSet();

                    // isyetabeller lists the tables the conversion touches. It is the only table
                    // in ds that is not loaded from the database, and SaveToDB skips it.
                    dt_tabs = new DataTable("isyetabeller");
                    dt_tabs.Columns.Add(new DataColumn("tabellnavn", typeof(string)));
                    dt_tabs.Columns.Add(new DataColumn("nav_node_id", typeof(string)));
                    dt_tabs.Columns.Add(new DataColumn("isyjtcat", typeof(string)));
                    dt_tabs.Columns.Add(new DataColumn("fromtype", typeof(string)));
                    dt_tabs.Columns.Add(new DataColumn("existsinjt", typeof(string)));
                    dt_tabs.Columns.Add(new DataColumn("tableskriptfailed", typeof(string)));
                    ds.Tables.Add(dt_tabs);
                    // Starting with an empty set lets tables seen in an earlier run be added to
                    // isyetabeller again.
                    this.ht_isyetables.Clear();


                    // Each fill uses a filter on ISYEDUMMY to give ds the target table with its
                    // columns. The row methods call NewRow on these tables, and a missing table
                    // would make them fail.
                    s_retval = cActiveConn.ActiveConn.GetDataSet(ref ds, "objektklassedefinisjon", "select * from objektklassedefinisjon where kategori = 'ISYEDUMMY'");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = cActiveConn.ActiveConn.GetDataSet(ref ds, "jtrotnoder", "select * from jtrotnoder where rotnodekategori = 'ISYEDUMMY'");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = cActiveConn.ActiveConn.GetDataSet(ref ds, "objektkonfig", "select * from objektkonfig where kategori = 'ISYEDUMMY'");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = cActiveConn.ActiveConn.GetDataSet(ref ds, "objektledetekster", "select * from objektledetekster where kategori = 'ISYEDUMMY'");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = cActiveConn.ActiveConn.GetDataSet(ref ds, "listledetekster", "select * from listledetekster where listtype = 'ISYEDUMMY'");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    s_retval = cActiveConn.ActiveConn.GetDataSet(ref ds, "jtmenyelementer", "select * from jtmenyelementer where kategori = 'ISYEDUMMY'");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);

                    // All script files share this prefix, e.g. ISYEKONV_tab.sql under savepath. A
                    // StreamWriter opened on a path overwrites any file of that name from an
                    // earlier run.
                    string s_downtime = "ISYEKONV";

                    insertfile = new StreamWriter(Path.Combine(this.savepath.EditValue.ToString(), s_downtime) + "_insert.sql");
                    deletedatafile = new StreamWriter(Path.Combine(this.savepath.EditValue.ToString(), s_downtime) + "_deletedata.sql");
                    tabfile = new StreamWriter(Path.Combine(this.savepath.EditValue.ToString(), s_downtime) + "_tab.sql");
                    confile = new StreamWriter(Path.Combine(this.savepath.EditValue.ToString(), s_downtime) + "_con.sql");
                    dropconfile = new StreamWriter(Path.Combine(this.savepath.EditValue.ToString(), s_downtime) + "_dropcon.sql");
                    grtfile = new StreamWriter(Path.Combine(this.savepath.EditValue.ToString(), s_downtime) + "_grt.sql");
                    indfile = new StreamWriter(Path.Combine(this.savepath.EditValue.ToString(), s_downtime) + "_ind.sql");
                    synfile = new StreamWriter(Path.Combine(this.savepath.EditValue.ToString(), s_downtime) + "_syn.sql");
                    deletefile = new StreamWriter(Path.Combine(this.savepath.EditValue.ToString(), s_downtime) + "_deletefrom.sql");
                    dropfile = new StreamWriter(Path.Combine(this.savepath.EditValue.ToString(), s_downtime) + "_drop.sql");
                    // ConvertToJT reads every node of the config database itself, starting from an
                    // empty root id.
                    ConvertToJT(ref ds, "", true);
                    dropfile.Close();

                    // The grids are bound only after all scripting, so they show every row
                    // collected over all nodes.
                    this.dt_tabs.AcceptChanges();
                    this.tabeller.DataSource = dt_tabs;
                    this.obj_def.DataSource = ds.Tables["objektklassedefinisjon"];
                    this.obj_tekst.DataSource = ds.Tables["objektledetekster"];
                    this.list_tekst.DataSource = ds.Tables["listledetekster"];
                    this.menyer.DataSource = ds.Tables["jtmenyelementer"];

                    dravoriaconn.CloseDB();
                    dravoriaconn.Dispose();
                    isyeconn.CloseDB();
                    isyeconn.Dispose();
                    configconn.CloseDB();
                    configconn.Dispose();

                    // Clearing these three lets the next run script every table again. The row
                    // dedupe hashtables are left as they are.
                    ht_tables.Clear();
                    ht_pkkeys.Clear();
                    ht_isyetables.Clear();

                }
            }
            catch (cDBException theException)
            {
                MessageBox.Show(theException.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Closing here runs whether or not the conversion succeeded and flushes whatever
                // was written so far.
                if (insertfile != null) insertfile.Close();
                if (deletedatafile != null) deletedatafile.Close();
                if (tabfile != null) tabfile.Close();
                if (confile != null) confile.Close();
                if (dropconfile != null) dropconfile.Close();
                if (indfile != null) indfile.Close();
                if (grtfile != null) grtfile.Close();
                if (synfile != null) synfile.Close();
                if (deletefile != null) deletefile.Close();
            }
        }

        /// <summary>
        /// Dedupes on rotnodekategori-&gt;rotnodekode. Unlike most of the AddRow helpers, the
        /// delete runs whether or not saving to the database is checked.
        /// </summary>
        private void AddRowRotnoder(DataTable dt, DataRow drnew)
        {
            string s_key = drnew["rotnodekategori"].ToString().ToLower() + "->" + drnew["rotnodekode"].ToString().ToLower();
            if (!htrotnoder.ContainsKey(s_key))
            {
                string s_del = "delete from jtrotnoder where lower(rotnodekategori) = '" + SqlValue(drnew["rotnodekategori"].ToString().ToLower()) + "' and lower(rotnodekode) = '" + SqlValue(drnew["rotnodekode"].ToString().ToLower()) + "'";
                cActiveConn.ActiveConn.NewNonQueryCommand(s_del);
                int i = 0;
                cActiveConn.ActiveConn.ExecuteNonQuerySQL(ref i);

                dt.Rows.Add(drnew);
                htrotnoder.Add(s_key, "");
            }
        }

        /// <summary>
        /// Dedupes on kategori alone, so each category gets one objektkonfig row. The delete runs
        /// unconditionally.
        /// </summary>
        private void AddRowObjkonf(DataTable dt, DataRow drnew)
        {
            string s_key = drnew["kategori"].ToString().ToLower();
            if (!htobjkonf.ContainsKey(s_key))
            {
                string s_del = "delete from objektkonfig where lower(kategori) = '" + SqlValue(drnew["kategori"].ToString().ToLower()) + "'";
                cActiveConn.ActiveConn.NewNonQueryCommand(s_del);
                int i = 0;
                cActiveConn.ActiveConn.ExecuteNonQuerySQL(ref i);

                dt.Rows.Add(drnew);
                htobjkonf.Add(s_key, "");
            }
        }

        /// <summary>
        /// For each node of the config database, adds its object class, folder list, screens and
        /// menus, and registers every table those steps touched. It then repeats the table, key,
        /// index, synonym and grant passes until every tracked table has a table script. Rows are
        /// saved per node when the checkbox is set. At the end, tables that could not be scripted
        /// are flagged in isyetabeller.
        /// </summary>
        private void ConvertToJT(ref DataSet ds, string s_root_id, bool b_root)
        {
            string s_retval = "OK";
            try
            {
                string s_rootid = s_root_id;
                string s_isycat = s_rootid;
                if (this.configconn.DBStatus() == "OK")
                {
                    DataSet ds_nodes = new DataSet();
                    // Every node is read, joined to its parent link for detail and ordering, and
                    // sorted by that link's sorting.
                    s_retval = this.configconn.GetDataSet(ref ds_nodes, "fsnav_node", "select n.fsnav_node_id, n.fmttxt_nmbr, n.select_stmt, n.source_table, n.icon, n.caption, p.detail, p.supress_class_level FROM fsnav_node AS n LEFT JOIN fsnav_node_parent AS p ON n.fsnav_node_id = p.fsnav_node_child_id order by p.sorting");
                    if (s_retval != "OK")
                        throw new cDBException(s_retval);
                    if (ds_nodes.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr_field in ds_nodes.Tables[0].Rows)
                        {
                            string s_tab1 = dr_field["source_table"].ToString();

                            s_rootid = dr_field["fsnav_node_id"].ToString();
                            // Every node is added as a main object class definition with itself as
                            // both category and child. It is flagged as a node when its parent
                            // link's detail is "0".
                            AddObjectClassDef(ref ds, s_rootid, s_rootid, s_tab1.ToLower().Trim(), dr_field["select_stmt"].ToString(), dr_field["caption"].ToString(), dr_field["icon"].ToString(), true, (dr_field["detail"].ToString() == "0"));
                            GetListsISYE(ref ds, s_isycat, s_rootid, dr_field["select_stmt"].ToString(), this.confdb_konv.EditValue.ToString(), true);
                            // From here on, the node's own id serves as its category.
                            s_isycat = s_rootid;


                            // Nodes without a source table get no screens and register no tables.
                            if (s_tab1.Length > 0)
                            {
                                if (!ht_isyetables.ContainsKey(s_tab1.ToLower().Trim()))
                                {
                                    ht_isyetables.Add(s_tab1.ToLower().Trim(), s_tab1);
                                }
                                // A row is added for every such node even when an earlier node had
                                // the same table. ht_tables, keyed by the upper-cased name, still
                                // holds one entry.
                                DataRow drnytab = dt_tabs.NewRow();
                                drnytab["tabellnavn"] = s_tab1.ToLower().Trim();
                                drnytab["nav_node_id"] = s_rootid;
                                drnytab["isyjtcat"] = s_isycat;
                                drnytab["fromtype"] = "OBJEKT";

                                dt_tabs.Rows.Add(drnytab);
                                LagSkjermbilder(ref ds, s_rootid, s_isycat);

                                // Registers every isyetabeller row not yet tracked, with all
                                // script flags false and existsinjt taken from the lookup. These
                                // include the grid and list tables that GetListsISYE and
                                // LagSkjermbilder just added.
                                foreach (DataRow dr in dt_tabs.Rows)
                                {
                                    if (!ht_tables.ContainsKey(dr["tabellnavn"].ToString().ToUpper()))
                                    {
                                        TablesToScript tabs;
                                        tabs.s_tablename = dr["tabellnavn"].ToString().ToUpper();
                                        tabs.b_fkscript = false;
                                        tabs.b_grtscript = false;
                                        tabs.b_indscript = false;
                                        tabs.b_pkscript = false;
                                        tabs.b_synscript = false;
                                        tabs.b_tablefailed = false;
                                        tabs.b_tabscript = false;

                                        if (CheckIfTableInDB(dr["tabellnavn"].ToString().ToUpper()))
                                        {
                                            dr["existsinjt"] = "J";
                                            tabs.b_existsinjt = true;
                                        }
                                        else
                                            tabs.b_existsinjt = false;
                                        ht_tables.Add(dr["tabellnavn"].ToString().ToUpper(), tabs);
                                    }
                                }
                            }

                            // Repeats the five passes while any tracked table lacks a table
                            // script. Example: pass one scripts A and B. B's foreign key to C
                            // registers C with b_tabscript false, so a second pass scripts C, or
                            // marks it failed if the owner has no C. The loop stops after a pass
                            // that registers no new table.
                            bool finnished = false;

                            while (!finnished)
                            {
                                finnished = true;
                                LagTabellScript(s_isycat, s_rootid);
                                LagNoklerScript(s_isycat, s_rootid);
                                LagIndekserScript(s_isycat, s_rootid);
                                LagSynonymerScript(s_isycat, s_rootid);
                                LagRettigheterScript(s_isycat, s_rootid);

                                foreach (object o in ht_tables.Keys)
                                {
                                    LagDBScript.TablesToScript tabscript = (LagDBScript.TablesToScript)ht_tables[o];
                                    if (!tabscript.b_tabscript)
                                    {
                                        finnished = false;
                                    }
                                }
                            }

                            // Saving happens once per node after its passes. The rows stay in ds
                            // for the grids.
                            if (cb_savetodb.Checked)
                                SaveToDB(ref ds);
                        }
                    }
                }
                // Tables that LagTabellScript could not find in the owner's list get "J" in
                // tableskriptfailed.
                foreach (DataRow dr in dt_tabs.Rows)
                {
                    if (ht_tables.ContainsKey(dr["tabellnavn"].ToString().ToUpper()))
                    {
                        LagDBScript.TablesToScript tabscript = (LagDBScript.TablesToScript)ht_tables[dr["tabellnavn"].ToString().ToUpper()];
                        if (tabscript.b_tablefailed)
                            dr["tableskriptfailed"] = "J";
                    }
                }
            }
            catch (cDBException theException)
            {
                MessageBox.Show(theException.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The designer wires this to Click, not ButtonClick, so a click anywhere on the editor
        /// opens the file dialog.
        /// </summary>
        private void confdb_konv_Click(object sender, EventArgs e)
        {

            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.confdb_konv.EditValue = dialog.FileName;
            }
        }
    }
}
