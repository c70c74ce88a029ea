/*
 * Lists the tables owned by one fixed schema and writes, for each table the user selects, an SQL
 * script of insert statements that rebuilds its rows. The constructor loads the table names into a
 * multi-select list. The button handler then handles one table at a time: it queries all rows,
 * asks for a target file, formats each value by column type, writes one insert per row, and then
 * appends update statements that restore line breaks that were replaced by a placeholder.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using JTDBConn;
using WELDEBEX;
using NordeNia;
using SeldaNex;

using DevExpress.XtraEditors;

namespace SeldaNex
{
    public partial class cJTGenerateScript : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Hides the file name box, so the save dialog supplies file names instead. If the table
        /// query fails, the constructor returns before binding, so the list stays empty.
        /// </summary>
        public cJTGenerateScript()
        {
            InitializeComponent();
            textEdit2.Visible = false;

            string stext = "select table_name from dba_tables where owner = 'DRAVORIA' order by 1";
            System.Data.DataSet dbs = new System.Data.DataSet();

            // GetDataSet reports success with the string "OK" and returns any other text on
            // failure.
            if (JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref dbs, "dba_tables", stext) != "OK")
            {
                MessageBox.Show("Missing privilegies to see system tables");
                return;
            }

            // MultiExtended lets several tables be picked, and each picked table is written to its
            // own file.
            listBoxControl1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            listBoxControl1.DataSource = dbs.Tables["dba_tables"];
            listBoxControl1.DisplayMember = "TABLE_NAME";
            listBoxControl1.ValueMember = "TABLE_NAME";

        }

        /// <summary>
        /// Each selected table gets its own query, save dialog and file. Cancelling the dialog
        /// skips only that table.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            foreach (DataRowView drv in listBoxControl1.SelectedItems)
            {
                // Column 0 is TABLE_NAME, the only column the constructor's query returns.
                string stablename = drv[0].ToString();
                System.Data.DataSet ds = new System.Data.DataSet();
                string stext = "select * from " + stablename + " order by 1";

                string errmsg = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds, stablename, stext);

                if (errmsg == "OK")
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Filter = "sql files (*.sql)|*.sql|All files (*.*)|*.*";
                    saveFileDialog1.FilterIndex = 1;
                    saveFileDialog1.RestoreDirectory = true;
                    // Suggests the lower-cased table name as the file name, e.g. ORDERS becomes
                    // orders.sql.
                    saveFileDialog1.FileName = stablename.ToLower() + ".sql";

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        string sfilename = saveFileDialog1.FileName;
                        string sColumns = "";

                        // Keyed by column name, so a column is recorded once however many rows
                        // hold line breaks in it.
                        Hashtable htNewLine = new Hashtable();

                        // The column list is built only while the first row is processed, because
                        // every row shares the same columns. A table with no rows yields an empty
                        // file.
                        bool bisfirst = true;

                        System.IO.StreamWriter textWriter = new System.IO.StreamWriter(sfilename);

                        foreach (System.Data.DataRow r in ds.Tables[0].Rows)
                        {
                            string sValuestring = "";

                            foreach (System.Data.DataColumn c in r.Table.Columns)
                            {
                                if (bisfirst)
                                {
                                    if (sColumns.Length == 0)
                                        sColumns = c.ColumnName;
                                    else
                                        sColumns = sColumns + ", " + c.ColumnName;
                                }
                                // DBNull.ToString() gives an empty string, so a null text column
                                // is written as '' while null dates and other types become null.
                                // Quotes inside text are doubled, e.g. O'Brien becomes 'O''Brien'.
                                string s_tmpvalue = "";
                                // sjekk på datatype
                                if (c.DataType == typeof(System.String))
                                    s_tmpvalue = "'" + r[c.ColumnName].ToString().Replace("'", "''") + "'";
                                else if (c.DataType == typeof(DateTime))
                                {
                                    if (r[c.ColumnName].ToString().Length == 0)
                                    {
                                        s_tmpvalue = "null";
                                    }
                                    else
                                    {
                                        string s_date = "to_date('";
                                        DateTime dt = System.Convert.ToDateTime(r[c.ColumnName]);
                                        // Date and time of day are both kept, e.g. 03.07.2020 14:30
                                        // becomes
                                        // to_date('03.07.2020 14:30:00','dd.mm.yyyy hh24:mi:ss').
                                        s_tmpvalue = s_date + dt.ToString("dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "','dd.mm.yyyy hh24:mi:ss')";
                                    }
                                }
                                else
                                {
                                    // Other types use their default ToString. The comma-to-dot
                                    // step turns a culture-formatted 12,50 into 12.50.
                                    s_tmpvalue = r[c.ColumnName].ToString();
                                    if (s_tmpvalue.Length == 0)
                                    {
                                        s_tmpvalue = "null";
                                    }

                                    if (s_tmpvalue.IndexOf(",") > -1)
                                    {
                                        s_tmpvalue = s_tmpvalue.Replace(",", ".");
                                    }

                                    // Only the exact text 0.00 collapses to 0.
                                    if (s_tmpvalue == "0.00")
                                    {
                                        s_tmpvalue = "0";
                                    }
                                }

                                // Replacing CRLF with #crlf# keeps each insert on one line of the
                                // file, and the column is remembered so the update below can
                                // restore the break.
                                if (s_tmpvalue.IndexOf("\r\n") > -1)
                                {
                                    s_tmpvalue = s_tmpvalue.Replace("\r\n", "#crlf#");
                                    if (!htNewLine.ContainsKey(c.ColumnName))
                                        htNewLine.Add(c.ColumnName, c.ColumnName);
                                }
                                // Values are joined in column order, matching sColumns, e.g.
                                // insert into orders(ID, NAME) values(1, 'x');
                                if (sValuestring.Length == 0)
                                    sValuestring = s_tmpvalue;
                                else
                                    sValuestring = sValuestring + ", " + s_tmpvalue;
                            }

                            bisfirst = false;
                            string s_insertstring = "insert into " + stablename.ToLower() + "(" + sColumns + ") values(" + sValuestring + ");";

                            textWriter.WriteLine(s_insertstring);
                        }

                        // These updates come after all inserts, so they turn #crlf# back into
                        // chr(13) || chr(10) in the rows just inserted.
                        foreach (object o in htNewLine.Keys)
                        {
                            textWriter.WriteLine("update " + stablename + " set " + htNewLine[o].ToString() + " = replace(" + htNewLine[o].ToString() + ",'#crlf#', chr(13) || chr(10));");
                        }

                        textWriter.Close();
                    }
                    saveFileDialog1.Dispose();
                    saveFileDialog1 = null;
                }
                else
                {
                    // On a failed query the error text is shown and the loop moves on to the next
                    // selected table.
                    MessageBox.Show(errmsg);
                }
            }
        }
    }
}
