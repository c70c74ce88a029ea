/*
 * Provides an SQL editor form where a user types a statement, runs it, and saves a SELECT either
 * as a report row in objekter or as a datalist query row in brukersporringer. The constructors
 * choose the mode: a form opened on a RAPPORTER or user-query node loads the stored text and sets
 * b_updrep or b_upddlist, so the save buttons overwrite that row; otherwise the save buttons ask
 * for a name and insert a new row. Texts longer than 4000 characters are written as UTF-16 bytes
 * into BRUKER_XML, and the row keeps only a "SavedInBrukerXML:" marker with the blob id, which the
 * node constructor reverses on load. Running goes through ShowData, which shows SELECT results in
 * a grid dialog that the Excel export button reads from.
 */
using System;
using System.Windows.Forms;

using WELDEBEX;
using JTWin32;

using System.Data;

using JTDBConn;
using NordeNia;

using DevExpress.XtraEditors;

namespace SeldaNex
{
    public partial class cJTRunSQL : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Grid of the most recent result dialog opened by ShowData. btn_xls_Click exports from it,
        /// so each new run replaces what the export sees.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grid;
        /// <summary>
        /// List name used when saving a new report or datalist. Callers may set it, and the
        /// user-query constructor fills it from the kategori column. savereport_Click sets it to
        /// the new object id when it is empty, and that value stays on the form for later saves.
        /// </summary>
        public string ListName;
        /// <summary>
        /// Table name paired with ListName. It is filled from objtabell for standard queries, and
        /// savereport_Click defaults it to "ISYTABLENAME" when it is empty.
        /// </summary>
        public string TableName;
        /// <summary>
        /// True when the form was opened on a RAPPORTER node, so savereport_Click updates that
        /// objekter row instead of inserting a new report.
        /// </summary>
        private bool b_updrep = false;
        /// <summary>
        /// True when the form was opened on a user query whose code is at or above 1000000000, so
        /// savedatalist_Click updates that brukersporringer row instead of inserting one.
        /// </summary>
        private bool b_upddlist = false;
        /// <summary>
        /// Id of the BRUKER_XML row holding the loaded long text; -1 means the text lives directly
        /// in the table column. The save paths reset it to -1 after writing short text, so a later
        /// long save inserts a fresh blob.
        /// </summary>
        private int i_xmlidlongtext = -1;
        /// <summary>
        /// Node the form was opened on; its NodeCode is the key of the row updated on save. It is
        /// cleared for standard queries so that no save refers back to them.
        /// </summary>
        private cNodeType jtnode;
        private SimpleButton savereport;
        private SimpleButton savedatalist;

        /// <summary>
        /// Builds the designer controls, then adds four buttons stacked under the run button, each
        /// 30 pixels lower and the same size. With the run button at (620, 60), they land at y 90,
        /// 120, 150 and 180.
        /// </summary>
        public cJTRunSQL()
        {
            InitializeComponent();
            // Layout is suspended again while the extra buttons are added, so the form lays out
            // once at the end.
            SuspendLayout();

            int i_inc = 30;

            savedatalist = new DevExpress.XtraEditors.SimpleButton();
            savedatalist.Location = new System.Drawing.Point(simpleButton2.Location.X, simpleButton2.Location.Y + i_inc);
            savedatalist.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            savedatalist.Name = "savedatalist";
            savedatalist.Size = simpleButton2.Size;
            savedatalist.TabIndex = 4;
            savedatalist.Text = cJTApplicationText.GetUserMessage("SAVEUSERDL");
            savedatalist.Click += new System.EventHandler(this.savedatalist_Click);

            Controls.Add(savedatalist);

            savereport = new DevExpress.XtraEditors.SimpleButton();
            savereport.Location = new System.Drawing.Point(simpleButton2.Location.X, simpleButton2.Location.Y + (2 * i_inc));
            savereport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            savereport.Name = "savereport";
            savereport.Size = simpleButton2.Size;
            savereport.TabIndex = 4;
            savereport.Text = cJTApplicationText.GetUserMessage("SAVESPECREP");
            savereport.Click += new System.EventHandler(this.savereport_Click);

            Controls.Add(savereport);

            DevExpress.XtraEditors.SimpleButton viewparam = new DevExpress.XtraEditors.SimpleButton();
            viewparam.Location = new System.Drawing.Point(simpleButton2.Location.X, simpleButton2.Location.Y + (3 * i_inc));
            viewparam.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            viewparam.Name = "viewparam";
            viewparam.Size = simpleButton2.Size;
            viewparam.TabIndex = 4;
            viewparam.Text = cJTApplicationText.GetUserMessage("SHOWREPPAR");
            viewparam.Click += new System.EventHandler(this.viewparam_Click);

            Controls.Add(viewparam);

            DevExpress.XtraEditors.SimpleButton showhelp = new DevExpress.XtraEditors.SimpleButton();
            showhelp.Location = new System.Drawing.Point(simpleButton2.Location.X, simpleButton2.Location.Y + (4 * i_inc));
            showhelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            showhelp.Name = "showhelp";
            showhelp.Size = simpleButton2.Size;
            showhelp.TabIndex = 4;
            showhelp.Text = cJTApplicationText.GetUserMessage("SHOWHELP");
            showhelp.Click += new System.EventHandler(this.showhelp_Click);

            Controls.Add(showhelp);

            this.Icon = JTImageRes.cJTImageRes.GetJTIcon(NordeNia.cStartData.JTFormIcon);
            
            this.Text = @"SQL Editor";

            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Opens the editor prefilled with the given statement. No node is attached, so both save
        /// buttons insert new rows.
        /// </summary>
        public cJTRunSQL(string s_sql) : this()
        {
            if (memoEdit1 != null)
            {
                memoEdit1.EditValue = s_sql;
            }
        }


        /// <summary>
        /// Opens the editor on a tree node and loads its stored SQL: a RAPPORTER category reads
        /// merk from objekter, and a USERQUERY node type reads sql_tekst from brukersporringer. The
        /// category is tested first, so a node matching both is treated as a report. Any other node
        /// leaves the editor empty.
        /// </summary>
        public cJTRunSQL(cNodeType in_jtnode): this()
        {
            string s_sql = "";
            jtnode = in_jtnode;

            if (jtnode.ObjectCategory == "RAPPORTER")
            {
                b_updrep = true;
                DataTable dt = NordeNia.HelpClasses.GetDataTable(@"select * from objekter where objectid = " + jtnode.NodeCode);
                if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["merk"].ToString().Length > 0)
                {
                    s_sql = dt.Rows[0]["merk"].ToString();

                    // A stored value such as "SavedInBrukerXML:42" means the real text is in
                    // BRUKER_XML row 42. The 17-character prefix is stripped and the rest parsed
                    // as the id; a non-numeric rest makes Convert.ToInt32 throw a FormatException.
                    if (s_sql.StartsWith("SavedInBrukerXML:"))
                    {
                        i_xmlidlongtext = Convert.ToInt32(s_sql.Substring(17));

                        System.IO.MemoryStream ms = new System.IO.MemoryStream();

                        cDBDoc.GetTextFromDB(cActiveConn.ActiveConn,
                            ref ms,
                            i_xmlidlongtext,
                            "BRUKER_XML");

                        // If the blob read returns nothing, s_sql keeps the marker text and the
                        // editor shows it.
                        if (ms.Length > 0)
                        {
                            ms.Position = 0;
                            // The blob holds the string's UTF-16 code units, two bytes per
                            // character, as the save methods write them. Copying the bytes
                            // straight into a char array of half the length rebuilds the text; for
                            // example, 8002 bytes give 4001 characters.
                            byte[] b_binary = new System.IO.BinaryReader(ms).ReadBytes((int)ms.Length);
                            char[] c_string = new char[b_binary.Length / 2];
                            Buffer.BlockCopy(b_binary, 0, c_string, 0, b_binary.Length);
                            s_sql = new string(c_string);
                        }
                    }
                }

                // Retitles the save button to show that it now overwrites the loaded report.
                savereport.Text = "Update report definition";
            }
            else if (jtnode.NodeType == "USERQUERY")
            {
                b_upddlist = true;
                DataTable dt = NordeNia.HelpClasses.GetDataTable(@"select * from brukersporringer where indeks = " + jtnode.NodeCode);
                if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["sql_tekst"].ToString().Length > 0)
                {
                    s_sql = dt.Rows[0]["sql_tekst"].ToString();

                    // Same marker decoding as for reports: the id follows the 17-character prefix,
                    // and the blob's bytes become the editor text.
                    if (s_sql.StartsWith("SavedInBrukerXML:"))
                    {
                        i_xmlidlongtext = Convert.ToInt32(s_sql.Substring(17));

                        System.IO.MemoryStream ms = new System.IO.MemoryStream();

                        cDBDoc.GetTextFromDB(cActiveConn.ActiveConn,
                            ref ms,
                            i_xmlidlongtext,
                            "BRUKER_XML");

                        if (ms.Length > 0)
                        {
                            ms.Position = 0;
                            byte[] b_binary = new System.IO.BinaryReader(ms).ReadBytes((int)ms.Length);
                            char[] c_string = new char[b_binary.Length / 2];
                            Buffer.BlockCopy(b_binary, 0, c_string, 0, b_binary.Length);
                            s_sql = new string(c_string);
                        }
                    }
                    
                    // Node codes below 1000000000 are standard queries and are not edited in
                    // place. Their table and category are kept so that a save creates a new user
                    // copy under them, and the node and the update flag are dropped.
                    if (NordeNia.cFunctions.ObjectIdToInt(jtnode.NodeCode) < 1000000000)
                    {
                        TableName = dt.Rows[0]["objtabell"].ToString();
                        ListName = dt.Rows[0]["kategori"].ToString();
                        jtnode = null;
                        b_upddlist = false;
                    }
                }

                // Only user-owned queries still in update mode get the retitled button.
                if (b_upddlist)
                {
                    savedatalist.Text = "Update datalist query";
                }
            }

            if (memoEdit1 != null)
            {
                memoEdit1.EditValue = s_sql;
            }
        }

        /// <summary>
        /// Opens the help page in a separate, non-modal, topmost browser window. Script errors on
        /// the page are suppressed so they do not raise dialogs.
        /// </summary>
        private void showhelp_Click(object sender, EventArgs e)
        {
            XtraForm f_edit = new XtraForm();

            WebBrowser wb1 = new WebBrowser();

            wb1.ScriptErrorsSuppressed = true;
            wb1.Dock = DockStyle.Fill;

            string s_url =  "http://www.help.example/www/fdv/DortaZa/Rapporter/no/Datalisthelp.htm";

            wb1.Navigate(new Uri(s_url, UriKind.Absolute));

            f_edit.Controls.Add(wb1);

            f_edit.StartPosition = FormStartPosition.CenterScreen;
            f_edit.Size = new System.Drawing.Size(1000, 800);
            f_edit.TopMost = true;

            f_edit.Show();
        }

        /// <summary>
        /// Lists the report parameter definitions (category RAPPARAM, visformreport 'S') with the
        /// label column for the current language suffix. The query begins with "select ", so
        /// ShowData shows it in a grid.
        /// </summary>
        private void viewparam_Click(object sender, EventArgs e)
        {
            ShowData("select feltnavn, felttype, ledetekst_" + NordeNia.cStartData.LangSuffix + ", lovsql from objektledetekster where kategori = 'RAPPARAM' and visformreport = 'S' order by 1");
        }

        /// <summary>
        /// Saves the editor text as a report: update mode rewrites the loaded objekter row, and
        /// otherwise a name is asked for and a new row is inserted. Database failures arrive as
        /// cDBException and are shown with their JTMessage; other exceptions show their Message.
        /// </summary>
        private void savereport_Click(object sender, EventArgs e)
        {
            try
            {
                // Only text whose lower-cased form starts with "select " at position 0 is
                // accepted, so leading whitespace or any other first keyword is rejected with a
                // message.
                if (memoEdit1.EditValue != null && memoEdit1.EditValue.ToString().Length > 0 && memoEdit1.EditValue.ToString().ToLower().IndexOf(@"select ") == 0)
                {
                    if (b_updrep)     
                    {
                        string s_text = memoEdit1.EditValue.ToString();

                        // Texts over 4000 characters go to BRUKER_XML. The char data is copied as
                        // raw bytes, two per character, so 5000 characters become 10000 bytes.
                        if (s_text.Length > 4000)
                        {
                            byte[] b_textbinary = new byte[s_text.Length * 2];
                            Buffer.BlockCopy(s_text.ToCharArray(), 0, b_textbinary, 0, b_textbinary.Length);

                            System.IO.MemoryStream ms = new System.IO.MemoryStream(b_textbinary);
                            // If the text was loaded from a blob, that blob is overwritten in
                            // place and merk keeps its marker. Otherwise a new BRUKER_XML row is
                            // inserted, and merk is set to a marker carrying the id that
                            // InsertUserXML returned.
                            if (this.i_xmlidlongtext > -1)
                            {
                                cDBDoc.UpdateBlobText(cActiveConn.ActiveConn, ref ms, this.i_xmlidlongtext, "BRUKER_XML", "DOCUMENT", null);
                            }
                            else
                            {
                                int i_id = -1;
                                cDBDoc.InsertUserXML(cActiveConn.ActiveConn, ref i_id, ms, "xml", "");
                                s_text = "SavedInBrukerXML:" + i_id;

                                string s_return = NordeNia.HelpClasses.RunUpdateCommand(@"update objekter set merk = '" + s_text.Replace("'", "''") + @"' where objectid = " + jtnode.NodeCode);

                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                            }


                        }
                        else
                        {
                            // Short text is stored directly in merk, with single quotes doubled
                            // for the SQL literal. The blob id is then forgotten, so a later long
                            // save inserts a new blob instead of reusing the one merk no longer
                            // points to.
                            string s_return = NordeNia.HelpClasses.RunUpdateCommand(@"update objekter set merk = '" + s_text.Replace("'", "''") + @"' where objectid = " + jtnode.NodeCode);

                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            this.i_xmlidlongtext = -1;
                        }
                    }
                    else
                    {
                        string s_name = "";

                        // An empty or cancelled name leaves the database unchanged.
                        using (cJTInputBox dlg = new cJTInputBox(cJTApplicationText.GetUserMessage("NAMEYOURREPORT"), s_name))
                        {
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                s_name = dlg.InputValue;

                                if (s_name.Length > 0)
                                {
                                    // User reports take ids above 2000000000: the next id is one
                                    // past the current maximum, or 2000000001 when none exists.
                                    // For example, a maximum of 2000000005 gives 2000000006.
                                    int i_searchid = NordeNia.HelpClasses.GetDBInt(@"select max(objectid) from objekter where objectid > 2000000000");

                                    if (i_searchid > 2000000000)
                                    {
                                        ++i_searchid;
                                    }
                                    else
                                    {
                                        i_searchid = 2000000001;
                                    }

                                    // Defaults are written back to the public fields, so later
                                    // saves from this form reuse them.
                                    if (ListName == null || ListName.Length == 0) ListName = i_searchid.ToString();
                                    if (TableName == null || TableName.Length == 0) TableName = "ISYTABLENAME";

                                    string s_text = memoEdit1.EditValue.ToString();

                                    // Long text is stored as a blob, as in update mode, and merk
                                    // receives the marker instead of the text.
                                    if (s_text.Length > 4000)
                                    {
                                        int i_id = -1;

                                        byte[] b_textbinary = new byte[s_text.Length * 2];
                                        Buffer.BlockCopy(s_text.ToCharArray(), 0, b_textbinary, 0, b_textbinary.Length);

                                        System.IO.MemoryStream ms = new System.IO.MemoryStream(b_textbinary);

                                        cDBDoc.InsertUserXML(cActiveConn.ActiveConn, ref i_id, ms, "xml", "");
                                        s_text = "SavedInBrukerXML:" + i_id;
                                    }

                                    string s_safename = s_name.Replace("'", "''");

                                    // The kode column joins list and table names as "LRAP_" + list
                                    // + "{_}" + table; with both defaults this gives
                                    // "LRAP_2000000001{_}ISYTABLENAME". The report goes under
                                    // parent 60000, and the name fills navn and the three language
                                    // name columns.
                                    string s_insert = HelpClasses.RunInsertCommand(@"insert into objekter (objectid, kategori, parent_objectid, kode, merk, navn, timestamp, navn_no, navn_en, navn_se) values (" +
                                        i_searchid.ToString() +
                                        ", 'RAPPORTER', 60000, '" +
                                        "LRAP_" + ListName.Replace("'", "''") + "{_}" + TableName.Replace("'", "''") +
                                        "', '" + s_text.Replace("'", "''") +
                                        "', '" + s_safename +
                                        "', '0', '" +
                                        s_safename + "', '" +
                                        s_safename + "', '" +
                                        s_safename + "')");

                                    // RunInsertCommand reports success as "OK"; any other string
                                    // is the error text, which reaches the user through the
                                    // cDBException handler.
                                    if (s_insert != "OK") throw new cDBException(s_insert);
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Not valid sql-command");                    
                }
            }
            catch (cDBException dbex)
            {
                MessageBox.Show(dbex.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Saves the editor text as a datalist query in brukersporringer, following
        /// savereport_Click: the same SELECT check and the same 4000-character blob rule. Update
        /// mode updates the row in place; otherwise a dialog collects the name, table and list
        /// name, and a new row is inserted.
        /// </summary>
        private void savedatalist_Click(object sender, EventArgs e)
        {
            try
            {
                if (memoEdit1.EditValue != null && memoEdit1.EditValue.ToString().Length > 0 && memoEdit1.EditValue.ToString().ToLower().IndexOf(@"select ") == 0)
                {
                    if(b_upddlist)
                    {
                        string s_text = memoEdit1.EditValue.ToString();

                        if (s_text.Length > 4000)
                        {
                            byte[] b_textbinary = new byte[s_text.Length * 2];
                            Buffer.BlockCopy(s_text.ToCharArray(), 0, b_textbinary, 0, b_textbinary.Length);

                            System.IO.MemoryStream ms = new System.IO.MemoryStream(b_textbinary);
                            // An already loaded blob is overwritten in place; otherwise a new blob
                            // is inserted and sql_tekst is set to its marker.
                            if (this.i_xmlidlongtext > -1)
                            {
                                cDBDoc.UpdateBlobText(cActiveConn.ActiveConn, ref ms, this.i_xmlidlongtext, "BRUKER_XML", "DOCUMENT", null);
                            }
                            else
                            {
                                int i_id = -1;
                                cDBDoc.InsertUserXML(cActiveConn.ActiveConn, ref i_id, ms, "xml", "");
                                s_text = "SavedInBrukerXML:" + i_id;

                                string s_return = NordeNia.HelpClasses.RunUpdateCommand(@"update brukersporringer set sql_tekst = '" + s_text.Replace("'", "''") + @"' where indeks = " + jtnode.NodeCode);

                                if (s_return != "OK")
                                {
                                    throw new cDBException(s_return);
                                }
                            }


                        }
                        else
                        {
                            // Short text goes straight into sql_tekst with quotes doubled, and the
                            // blob id is reset so a later long save creates a new blob.
                            string s_return = NordeNia.HelpClasses.RunUpdateCommand(@"update brukersporringer set sql_tekst = '" + s_text.Replace("'", "''") + @"' where indeks = " + jtnode.NodeCode);

                            if (s_return != "OK")
                            {
                                throw new cDBException(s_return);
                            }
                            this.i_xmlidlongtext = -1;
                        }
                    }
                    else
                    {

                        string s_name = "";

                        // The dialog is built in code, with labels at x 10, editors at x 320 and
                        // rows 30 pixels apart. OK and Cancel carry DialogResult values, so
                        // clicking either closes ShowDialog with that result. The using block
                        // disposes the dialog once its values have been read.
                        using (XtraForm f_edit = new XtraForm())
                        {
                            cJTLabel lbld = new cJTLabel();
                            lbld.Location = new System.Drawing.Point(10, 10);
                            lbld.Width = 290;
                            lbld.Text = cJTApplicationText.GetUserMessage("NAMEYOURDLIST") + ":";

                            f_edit.Controls.Add(lbld);

                            cJTTextEdit ted = new cJTTextEdit();
                            ted.Location = new System.Drawing.Point(320, 10);
                            ted.Width = 200;

                            f_edit.Controls.Add(ted);

                            int i_y = 40;

                            string s_objtable = TableName;
                            string s_category = ListName;

                            cJTTextEdit ted_objtable = null;
                            cJTTextEdit ted_category = null;
                            cJTCheckEdit chked_category = null;

                            // The list name field is prefilled with the upper-cased table name, or
                            // "USERTABLE" when TableName is null; the ListName value read above is
                            // replaced here.
                            if (s_objtable != null) s_category = s_objtable.ToUpper(); else s_category = "USERTABLE";

                            lbld = new cJTLabel();
                            lbld.Location = new System.Drawing.Point(10, i_y);
                            lbld.Width = 290;
                            lbld.Text = cJTApplicationText.GetUserMessage("ENTERTABLENAME") + ":";

                            f_edit.Controls.Add(lbld);

                            ted_objtable = new cJTTextEdit();
                            ted_objtable.Location = new System.Drawing.Point(320, i_y);
                            ted_objtable.Width = 200;
                            ted_objtable.EditValue = s_objtable;

                            f_edit.Controls.Add(ted_objtable);

                            i_y = i_y + 30;

                            lbld = new cJTLabel();
                            lbld.Location = new System.Drawing.Point(10, i_y);
                            lbld.Width = 290;
                            lbld.Text = cJTApplicationText.GetUserMessage("ENTERLISTNAME") + ":";

                            f_edit.Controls.Add(lbld);

                            ted_category = new cJTTextEdit();
                            ted_category.EditValue = s_category;
                            ted_category.Location = new System.Drawing.Point(320, i_y);
                            ted_category.Width = 200;

                            f_edit.Controls.Add(ted_category);

                            i_y = i_y + 30;

                            if (ted_objtable == null)
                            {
                                lbld = new cJTLabel();
                                lbld.Location = new System.Drawing.Point(10, i_y);
                                lbld.Width = 290;
                                lbld.Text = cJTApplicationText.GetUserMessage("USELISTSTDLAYOUT") + ":";
                                f_edit.Controls.Add(lbld);

                                chked_category = new cJTCheckEdit();
                                chked_category.Text = "";
                                chked_category.Location = new System.Drawing.Point(320, i_y);
                                f_edit.Controls.Add(chked_category);

                                i_y = i_y + 30;
                            }

                            DevExpress.XtraEditors.SimpleButton btn_ok = new DevExpress.XtraEditors.SimpleButton();
                            btn_ok.Location = new System.Drawing.Point(100, i_y + 10);
                            btn_ok.Text = cJTApplicationText.GetUserMessage("BtnOK");
                            btn_ok.Size = new System.Drawing.Size(60, 30);
                            btn_ok.Parent = f_edit;
                            btn_ok.DialogResult = DialogResult.OK;
                            f_edit.Controls.Add(btn_ok);

                            DevExpress.XtraEditors.SimpleButton btn_cancel = new DevExpress.XtraEditors.SimpleButton();
                            btn_cancel.Location = new System.Drawing.Point(380, i_y + 10);
                            btn_cancel.Text = cJTApplicationText.GetUserMessage("BTNCancel");
                            btn_cancel.Size = new System.Drawing.Size(60, 30);
                            btn_cancel.Parent = f_edit;
                            btn_cancel.DialogResult = DialogResult.Cancel; ;
                            f_edit.Controls.Add(btn_cancel);

                            f_edit.Size = new System.Drawing.Size(540, 500);
                            f_edit.StartPosition = FormStartPosition.CenterParent;

                            if (f_edit.ShowDialog() == DialogResult.OK)
                            {
                                s_name = ted.EditValue != null ? ted.EditValue.ToString() : "";

                                // An editor whose value is null keeps the prefilled table or list
                                // name.
                                s_objtable = ted_objtable != null && ted_objtable.EditValue != null ? ted_objtable.EditValue.ToString() : s_objtable;
                                s_category = ted_category != null && ted_category.EditValue != null ? ted_category.EditValue.ToString()  : s_category;

                                int i_chked = chked_category != null && chked_category.Checked == true ? 1 : 0;

                                if (i_chked == 0 && ted_category == null)
                                {
                                    s_category = "USERL_" + s_category;
                                }

                                // An empty name ends the save without a message.
                                if (s_name.Length > 0)
                                {
                                    // User datalists take ids above 1000000000: one past the
                                    // maximum, or 1000000001 when none exists; for example, a
                                    // maximum of 1000000010 gives 1000000011. The node
                                    // constructor's threshold test relies on this range to tell
                                    // user queries from standard ones.
                                    int i_searchid = NordeNia.HelpClasses.GetDBInt(@"select max(indeks) from brukersporringer where indeks > 1000000000");

                                    if (i_searchid > 1000000000)
                                    {
                                        ++i_searchid;
                                    }
                                    else
                                    {
                                        i_searchid = 1000000001;
                                    }

                                    // Both the table name and the list name must be non-empty;
                                    // otherwise nothing is inserted and the user is told.
                                    if (s_objtable != null && s_objtable.Length > 0 && s_category != null && s_category.Length > 0)
                                    {
                                        string s_text = memoEdit1.EditValue.ToString();

                                        if (s_text.Length > 4000)
                                        {
                                            int i_id = -1;

                                            byte[] b_textbinary = new byte[s_text.Length * 2];
                                            Buffer.BlockCopy(s_text.ToCharArray(), 0, b_textbinary, 0, b_textbinary.Length);

                                            System.IO.MemoryStream ms = new System.IO.MemoryStream(b_textbinary);

                                            cDBDoc.InsertUserXML(cActiveConn.ActiveConn, ref i_id, ms, "xml", "");
                                            s_text = "SavedInBrukerXML:" + i_id;
                                        }

                                        string s_safename = s_name.Replace("'", "''");

                                        // The new row has brukerid '%', objvariant 'SEARCH' and
                                        // the running application's type. The name fills all four
                                        // name columns, and every text value has its quotes
                                        // doubled.
                                        string s_insert = HelpClasses.RunInsertCommand(@"insert into brukersporringer (indeks, brukerid, sql_tekst, navn, navn_no, navn_en, navn_se, kategori, objtabell, objvariant, apptype) values (" +
                                            i_searchid.ToString() +
                                            ", '%', '" +
                                            s_text.Replace("'", "''") +
                                            "', '" + s_safename +
                                            "', '" + s_safename +
                                            "', '" + s_safename +
                                            "', '" +
                                            s_safename + "', '" +
                                            s_category.Replace("'", "''") + "', '" +
                                            s_objtable.Replace("'", "''") +
                                            "', " +
                                            "'SEARCH', '" + NordeNia.cStartData.JTAppType + "')");

                                        if (s_insert != "OK") throw new cDBException(s_insert);
                                    }
                                    else
                                    {
                                        MessageBox.Show("Can not save definition");
                                    }

                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Not valid sql-command");
                }
            }
            catch (cDBException dbex)
            {
                MessageBox.Show(dbex.JTMessage);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Runs the editor text as typed; nothing happens when the editor has no value.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            if (memoEdit1.EditValue != null)
            {
                string s_sql = memoEdit1.EditValue.ToString();

                ShowData(s_sql);
            }
        }

        /// <summary>
        /// Statements starting with "select " (case-insensitive, at position 0) are read into a
        /// data set and shown in a grid; anything else is executed as a command, and its count is
        /// reported.
        /// </summary>
        private void ShowData(string s_sql)
        {
            if (s_sql.ToLower().IndexOf("select ") == 0)
            {
                // Timing starts before the query and stops after the result dialog closes, so the
                // logged time includes how long the user kept the grid open.
                DateTime d_start = DateTime.Now;
                int i_count = 0;

                DataSet ds = new DataSet();
                string s_ret = JTDBConn.cActiveConn.ActiveConn.GetDataSet(ref ds, "dortaza", s_sql);

                // On failure the error text is shown and i_count stays 0, so the log line records
                // 0 rows.
                if (s_ret != "OK")
                {
                    MessageBox.Show(s_ret);
                }
                else
                {
                    XtraForm f_panel = new XtraForm();
                    f_panel.Size = new System.Drawing.Size(1000, 1000);

                    DevExpress.XtraEditors.PanelControl pnl1 = new DevExpress.XtraEditors.PanelControl();
                    pnl1.Height = 40;
                    pnl1.Dock = DockStyle.Bottom;

                    DevExpress.XtraEditors.LabelControl lbl1 = new DevExpress.XtraEditors.LabelControl();
                    lbl1.Location = new System.Drawing.Point(10, 10);
                    lbl1.Width = 200;
                    // Only the first table of the data set is counted and bound, even when the
                    // statement returns several.
                    i_count = ds.Tables[0].Rows.Count;
                    lbl1.Text = ds.Tables[0].Rows.Count.ToString() + @" rows found";

                    pnl1.Controls.Add(lbl1);

                    DevExpress.XtraEditors.SimpleButton btn_xls = new DevExpress.XtraEditors.SimpleButton();
                    btn_xls.Location = new System.Drawing.Point(300, 10);
                    btn_xls.Width = 200;
                    btn_xls.Text = "Export to excel";
                    btn_xls.Click += new EventHandler(btn_xls_Click);

                    pnl1.Controls.Add(btn_xls);

                    // Stored in the field so the export button's handler can reach it.
                    grid = new DevExpress.XtraGrid.GridControl();

                    DevExpress.XtraGrid.Views.Grid.GridView view = new DevExpress.XtraGrid.Views.Grid.GridView();

                    // Columns keep their own widths and may scroll horizontally. The footer, the
                    // auto-filter row and the always-visible group footers let the user filter and
                    // summarise the result.
                    view.OptionsView.ColumnAutoWidth = false;
                    view.OptionsView.ShowFooter = true;
                    view.OptionsView.ShowAutoFilterRow = true;
                    view.OptionsView.ShowIndicator = true;
                    view.OptionsView.EnableAppearanceEvenRow = true;


                    view.OptionsMenu.ShowGroupSummaryEditorItem = true;
                    view.OptionsMenu.ShowGroupSortSummaryItems = true;
                    view.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;

                    grid.MainView = view;

                    grid.DataSource = ds;
                    grid.DataMember = ds.Tables[0].TableName;

                    grid.Dock = System.Windows.Forms.DockStyle.Fill;

                    // The panel is added after the grid, so it is docked first and takes the
                    // bottom 40 pixels before the grid fills the rest.
                    f_panel.Controls.Add(grid);
                    f_panel.Controls.Add(pnl1);

                    // The dialog is modal, so the export button acts on this grid while it is
                    // open; the form is disposed once it is closed.
                    f_panel.ShowDialog();
                    f_panel.Dispose();
                }

                DateTime d_end = DateTime.Now;
                string s_result = "Brukt tid : " + (d_end - d_start).TotalMilliseconds.ToString() + " ms, antall rader : " + i_count.ToString();

                // Each run appends a line to the read-only result box, separated by CRLF, so
                // earlier timings stay visible.
                resultat.EditValue = resultat.EditValue == null || resultat.EditValue.ToString().Length == 0 ? s_result : resultat.EditValue.ToString() + "\r\n" + s_result;
            }
            else
            {
                int i_count = 0;

                // Non-SELECT text is executed as a command; the count returned through i_count is
                // shown, and an error string is shown instead when the result is not "OK".
                JTDBConn.cActiveConn.ActiveConn.NewNonQueryCommand(s_sql);
                string s_return = JTDBConn.cActiveConn.ActiveConn.ExecuteNonQuerySQL(ref i_count);

                if (s_return != "OK")
                {
                    MessageBox.Show(s_return);
                    return;
                }

                MessageBox.Show(i_count.ToString() + " objekter behandlet");
            }
        }

        /// <summary>
        /// Exports the grid of the last result dialog to a file the user chooses. The format
        /// follows cStartData.ExcelExtension; with any value other than "XLS" or "XLSX", no filter
        /// is set and no file is written.
        /// </summary>
        private void btn_xls_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg1 = new SaveFileDialog();

            if (NordeNia.cStartData.ExcelExtension == "XLS")
            {
                dlg1.Filter = "excel files (*.xls)|*.xls|All files (*.*)|*.*";
            }
            else if (NordeNia.cStartData.ExcelExtension == "XLSX")
            {
                dlg1.Filter = "excel files (*.xlsx)|*.xlsx|All files (*.*)|*.*";
            }

            dlg1.FilterIndex = 1;
            dlg1.RestoreDirectory = true;

            if (dlg1.ShowDialog() == DialogResult.OK)
            {
                string fileName = dlg1.FileName;

                if (NordeNia.cStartData.ExcelExtension == "XLS")
                {
                    grid.ExportToXls(fileName);
                }
                else if (NordeNia.cStartData.ExcelExtension == "XLSX")
                {
                    grid.ExportToXlsx(fileName);
                }
            }

            dlg1.Dispose();
            dlg1 = null;
        }
    }
}
