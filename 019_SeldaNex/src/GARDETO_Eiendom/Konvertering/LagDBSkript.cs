/*
 * Generates an Oracle SQL*Plus script that recreates the tables of the DRAVORIA schema that are
 * not listed in jttabeller, reading their definitions from the dba_ dictionary views. A button
 * click runs LagTabellScript, which finds the tables, opens the shared tabfile writer and, for
 * each table in name order, calls LeggTilTabell, LeggTilPrimarNokkel and LeggTilSynonym. The three
 * helpers only write to tabfile, so they must run while it is open. Each method catches its own
 * errors and shows them in a message box, so a failing table does not stop the rest.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using JTDBConn;

namespace SeldaNex.GARDETO_Eiendom.Konvertering {
    public partial class LagDBSkript : XtraForm {

        /// <summary>
        /// Output writer shared by all the helpers; it is opened in LagTabellScript, closed in that
        /// method's finally block, and stays null until a run finds at least one table.
        /// </summary>
        private System.IO.StreamWriter tabfile;

        public LagDBSkript() {

            InitializeComponent();

        }

        /// <summary>
        /// Builds the whole script in one call; nothing is written until this button is clicked.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e) {

            LagTabellScript();

        }

        //Legg til primærnøkkelinformasjon
        private void LeggTilPrimarNokkel(String s_table) {

            String resultat = "OK";

            try {
                String s_eier = "DRAVORIA";

                DataSet ds = new DataSet();

                // Reads the table's primary key constraints, skipping any whose name begins with
                // SYS, so a table whose key has such a name gets no key statement in the script.
                resultat = cActiveConn.ActiveConn.GetDataSet(ref ds, "dba_constraints", 
                    "select table_name || constraint_name as nokkel, table_name, constraint_name, constraint_type, r_constraint_name "
                    + "from dba_constraints where owner = '" + s_eier.ToUpper() + "' and table_name = '" + s_table + "' and constraint_type = 'P' and constraint_name not like 'SYS%' order by 1, 2");

                // GetDataSet signals success by returning the text OK; any other text is treated
                // as the error message and wrapped in a cDBException.
                if (resultat != "OK")
                    throw new cDBException(resultat);

                if (ds.Tables["dba_constraints"].Rows.Count > 0) {
                    foreach (DataRow dr_temp in ds.Tables["dba_constraints"].Rows) {
                        if (dr_temp["constraint_type"].ToString() == "P")
                        {
                            // Produces ALTER TABLE T ADD (CONSTRAINT name PRIMARY KEY ( columns )
                            // USING INDEX TABLESPACE ISYE_DATA_IND), followed by a slash line that
                            // makes SQL*Plus run it.
                            tabfile.WriteLine("PROMPT Creating Primary Key on '" + s_table + "'");
                            tabfile.WriteLine("ALTER TABLE " + s_table + "");
                            tabfile.WriteLine("ADD (CONSTRAINT " + dr_temp["constraint_name"].ToString() + " PRIMARY KEY");
                            tabfile.WriteLine("(");
                            // Key columns are looked up by constraint name and ordered by the
                            // concatenated key, which for one constraint sorts them alphabetically
                            // by column name rather than by key position.
                            resultat = cActiveConn.ActiveConn.GetDataSet(ref ds, "dba_cons_columns", "select table_name || constraint_name || column_name as nokkel, table_name, constraint_name, column_name "
                                + "from dba_cons_columns where owner = '" + s_eier.ToUpper() + "' and constraint_name = '" + dr_temp["constraint_name"].ToString() + "' and constraint_name not like 'SYS%' order by 1, 2, 3");

                            if (resultat != "OK")
                                throw new cDBException(resultat);

                            // Comma-first list: the first column is written bare and each later
                            // one gets a leading comma, e.g. ID on one line and then ,NR on the
                            // next.
                            bool b_rotRow = true;
                            if ((ds.Tables["dba_cons_columns"] != null) && (ds.Tables["dba_cons_columns"].Rows.Count > 0)) {
                                foreach (DataRow dr_PK in ds.Tables["dba_cons_columns"].Rows) {
                                    String s_param = "";
                                    if (b_rotRow == true) {
                                        b_rotRow = false;
                                    }
                                    else {
                                        s_param = ",";
                                    }
                                    s_param = s_param + dr_PK["column_name"].ToString().ToUpper();
                                    tabfile.WriteLine(s_param);
                                }
                            }
                            tabfile.WriteLine(")");
                            tabfile.WriteLine("USING INDEX  TABLESPACE ISYE_DATA_IND)");
                            tabfile.WriteLine("/");
                            tabfile.WriteLine("");
                            // Emptied before the next constraint's columns are read into the same
                            // DataSet.
                            ds.Tables["dba_cons_columns"].Rows.Clear();
                        }
                    }
                }

                ds.Tables["dba_constraints"].Rows.Clear();
            }
            catch (cDBException x) {
                // Errors are shown and swallowed here, so LagTabellScript goes on to the synonym
                // and the next table.
                MessageBox.Show(x.JTMessage);
            }
            catch (Exception x) {
                MessageBox.Show(x.Message);
            }
        }

        // Legger til Public-Synonym
        private void LeggTilSynonym(String s_table) {

            try {

                // The drop comes before the create so the public synonym is replaced on each run;
                // these lines end with semicolons instead of the slash used for the other
                // statements.
                tabfile.WriteLine("DROP PUBLIC SYNONYM " + s_table + ";");
                tabfile.WriteLine("CREATE PUBLIC SYNONYM " + s_table + " FOR DRAVORIA." + s_table + ";");
                tabfile.WriteLine("");
            }
            catch (cDBException x) {
                MessageBox.Show(x.JTMessage);
            }
            catch (Exception x) {
                MessageBox.Show(x.Message);
            }
        }

        //Legg til tabelldefinisjon
        private void LeggTilTabell(String s_table) {

            String resultat = "OK";

            try {
                String s_eier = "DRAVORIA";
                tabfile.WriteLine("PROMPT Creating Table '" + s_table + "'");
                tabfile.WriteLine("CREATE TABLE " + s_table + "");
                tabfile.WriteLine("(");

                DataSet ds = new DataSet();

                // The sort key begins with table name and then column name, so columns are written
                // in alphabetical order rather than in their defined order.
                resultat = cActiveConn.ActiveConn.GetDataSet(ref ds, "dba_tab_columns", "select table_name || column_name || data_type || to_char(data_length) || to_char(nvl(data_precision,0)) || to_char(nvl(data_scale,0)) as nokkel, table_name, column_name, data_type, data_length, char_length, data_precision, data_scale, nullable, data_default "
                    + "from dba_tab_columns where owner = '" + s_eier.ToUpper() + "' and table_name = '" + s_table + "' order by 1, 2");

                if (resultat != "OK")
                    throw new cDBException(resultat);

                bool firstRow = true;
                String s_colnames = "";

                if ((ds.Tables["dba_tab_columns"] != null) && (ds.Tables["dba_tab_columns"].Rows.Count > 0)) {
                    foreach (DataRow dr_temp in ds.Tables["dba_tab_columns"].Rows) {
                        String s_param = "";

                        // Same comma-first scheme as the key columns: only the first column line
                        // lacks a leading comma.
                        if (firstRow == true) {
                            firstRow = false;
                            s_colnames = dr_temp["column_name"].ToString().ToLower();
                        }
                        else {
                            s_param = ",";
                            s_colnames = s_colnames + "\r\n, " + dr_temp["column_name"].ToString().ToLower();
                        }

                        s_param = s_param + dr_temp["column_name"].ToString().ToUpper();
                        s_param = s_param + " " + dr_temp["data_type"];
                        // The length suffix depends on the type: VARCHAR2, CHAR and RAW use the
                        // byte length, NVARCHAR2 the character length, and NUMBER with a precision
                        // gets (p,s), or (p) when the scale is empty or 0. For example, precision
                        // 10 with scale 2 gives NUMBER(10,2), and precision 5 with scale 0 gives
                        // NUMBER(5). DATE and NUMBER without a precision get no suffix.
                        if ((dr_temp["data_type"].ToString() == "VARCHAR2") || (dr_temp["data_type"].ToString() == "CHAR") || (dr_temp["data_type"].ToString() == "RAW"))
                            s_param = s_param + "(" + dr_temp["data_length"] + ")";
                        else if (dr_temp["data_type"].ToString() == "NVARCHAR2")
                            s_param = s_param + "(" + dr_temp["char_length"] + ")";
                        else if ((dr_temp["data_type"].ToString() == "NUMBER") && (dr_temp["data_precision"].ToString().Length > 0)) {
                            if ((dr_temp["data_scale"].ToString().Length > 0) && (dr_temp["data_scale"].ToString() != "0"))
                                s_param = s_param + "(" + dr_temp["data_precision"] + "," + dr_temp["data_scale"].ToString() + ")";
                            else
                                s_param = s_param + "(" + dr_temp["data_precision"].ToString() + ")";
                        }

                        // VARCHAR2 defaults not already quoted are wrapped in single quotes; all
                        // other defaults are written as they are stored in the dictionary.
                        if (dr_temp["data_default"].ToString().Length > 0) {
                            if ((dr_temp["data_type"].ToString() == "VARCHAR2") && !dr_temp["data_default"].ToString().Trim().StartsWith("'"))
                                s_param = s_param + " DEFAULT '" + dr_temp["data_default"].ToString().Trim() + "'";
                            else
                                s_param = s_param + " DEFAULT " + dr_temp["data_default"].ToString().Trim() + " ";
                        }

                        // The dictionary marks columns declared NOT NULL with N.
                        if (dr_temp["nullable"].ToString() == "N")
                            s_param = s_param + " NOT NULL";

                        tabfile.WriteLine(s_param);
                    }
                }

                tabfile.WriteLine(")");
                // Every table goes to tablespace JT_DATA, while its primary key index goes to
                // ISYE_DATA_IND.
                tabfile.WriteLine("TABLESPACE JT_DATA");
                tabfile.WriteLine("/");
                tabfile.WriteLine("");

                ds.Tables["dba_tab_columns"].Rows.Clear();
            }
            catch (cDBException x) {
                MessageBox.Show(x.JTMessage);
            }
            catch (Exception x) {
                MessageBox.Show(x.Message);
            }
        }

        //Lag tabellscript på nytt med nye tabeller
        private void LagTabellScript() {

            String resultat = "OK";

            try {
                String s_eier = "DRAVORIA";

                DataSet ds = new DataSet();

                // Selects the owner's tables whose names do not appear in jttabeller.tabellnavn,
                // ordered by name.
                resultat = cActiveConn.ActiveConn.GetDataSet(ref ds, "dba_tables", "select table_name from dba_tables where owner = '" + s_eier.ToUpper() + "' and table_name not in (select tabellnavn from jttabeller) order by 1");

                if (resultat != "OK")
                    throw new cDBException(resultat);

                if ((ds.Tables["dba_tables"] != null) && (ds.Tables["dba_tables"].Rows.Count > 0)) {
                    // The file is only created when at least one table is found; StreamWriter
                    // overwrites any existing file at this fixed path.
                    tabfile = new StreamWriter(@"c:\temp\isye_tabeller.sql");
                    foreach (DataRow dr_temp in ds.Tables["dba_tables"].Rows) {
                        String tabellnavn = dr_temp["table_name"].ToString().ToUpper();
                        // The order matters: the table must be created before its key is added and
                        // before its synonym points at it.
                        LeggTilTabell(tabellnavn);
                        LeggTilPrimarNokkel(tabellnavn);
                        LeggTilSynonym(tabellnavn);
                    }
                }
            }
            catch (cDBException x) {
                MessageBox.Show(x.JTMessage);
            }
            catch (Exception x) {
                MessageBox.Show(x.Message);
            }
            finally {
                // Closing on both success and error flushes what has been written so far to disk.
                if (tabfile != null)
                    tabfile.Close();
            }
        }

    }
}
