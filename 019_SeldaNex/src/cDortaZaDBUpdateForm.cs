/*
 * Connects to a database with a system user, password and database name, then builds either a
 * create-new-database flow with customer and licence fields or an update flow with extra tools,
 * depending on what the update object reports. The connect handler creates the shared update
 * object upd, sets b_newdb, and adds controls below the connect row at a growing vertical offset.
 * The later button handlers depend on that object and that flag. The create/update button runs
 * RunUpdate, either on a BackgroundWorker behind a modal wait dialog or directly, and closes the
 * form when it succeeds. Another handler writes the rows of configured tables to a SQL insert
 * script and an XML dataset file.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data;

// Referanser lagt til 20100414
using NordeNia;

namespace SeldaNex
{    
    /// <summary>
    /// Ribbon window whose panel grows in steps: the constructor builds the connection rows, and
    /// each successful connect appends the controls for the chosen flow.
    /// </summary>
    public class cDortaZaDBUpdateForm : cJTRibbonFormWindow
    {
        private SimpleButton btnconnect;
        /// <summary>
        /// Modal wait dialog shown while the background update runs; RunWorkerCompleted closes it,
        /// which lets btnupd_Click continue past ShowDialog.
        /// </summary>
        private WaitInstall waitform;        

        /// <summary>
        /// Connection inputs; the connect handler requires all three to be non-empty before it
        /// builds upd.
        /// </summary>
        private TextEdit dbuser;
        private TextEdit dbpass;
        private TextEdit db;
        /// <summary>
        /// Holds a folder path, not a file name; fixed file names are combined with it. It is
        /// created only in the update flow, together with the buttons that read it.
        /// </summary>
        private TextEdit filename;

        // Opplysninger for ny database
        private TextEdit kundenr;
        /// <summary>
        /// Customer fields for a new database; RunUpdate requires all four to be non-empty before
        /// it calls the create path.
        /// </summary>
        private TextEdit lisensid;
        private TextEdit antlis;
        private TextEdit kundenavn;

		// Oppdatering av bestemte tabeller
        private CheckEdit upd_config;
        /// <summary>
        /// These check boxes are created only for one specific Windows account and OS user; while
        /// they stay null, RunUpdate treats each flag as true.
        /// </summary>
        private CheckEdit upd_db;
        private CheckEdit upd_seq;

        /// <summary>
        /// Panel that fills the form; every control here is added to it rather than to the form
        /// directly.
        /// </summary>
        private cJTPanelControl pan;
        /// <summary>
        /// Null until a connect passes both checks; a failed check disposes it and sets it back to
        /// null, which the later handlers test for.
        /// </summary>
        private WELDEBEX.cJTDBUpdate upd;
        /// <summary>
        /// Set by the connect handler from CheckNewDB; it chooses the button label, which tools are
        /// shown, and which branch RunUpdate takes.
        /// </summary>
        private bool b_newdb;
        /// <summary>
        /// Written on the worker thread by bgw_DoWork and read on the UI thread only after the wait
        /// dialog has closed.
        /// </summary>
        private bool b_updated;

        /// <summary>
        /// The default constructor passes "Update" so that the connection fields are built.
        /// </summary>
        public cDortaZaDBUpdateForm()
            : this("Update")
        {
        }
        /// <summary>
        /// True here and not changed in this class, so btnupd_Click takes the background-worker
        /// branch.
        /// </summary>
        private bool b_usebk = true;
        /// <summary>
        /// Any s_type other than "Update" skips ViewUpdateForm, which leaves the form without the
        /// connection panel and connect button.
        /// </summary>
        public cDortaZaDBUpdateForm(string s_type)
            : base()
        {
            InitializeRibbonForm("DBUpdate");
            if (s_type == "Update")
            {
                ViewUpdateForm();
            }

            AddRibbon();

            // Runs after ViewUpdateForm, so this 450x250 size replaces the 1000x800 ClientSize set
            // there. The connect handler later changes only the height.
            this.Size = new Size(450, 250);

        }


        /// <summary>
        /// Lays out a label column at x=10 (width 130) and an input column at x=150 (width 250).
        /// Rows are 30 px apart at y=30, 60 and 90, with the connect button at y=120.
        /// </summary>
        private void ViewUpdateForm()
        {
            this.SuspendLayout();

            pan = new cJTPanelControl();
            pan.Dock = DockStyle.Fill;

            cJTLabel lbl;

            //  System User

            lbl = new cJTLabel();
            lbl.Location = new System.Drawing.Point(10, 30);
            lbl.Size = new System.Drawing.Size(130, 30);
            lbl.Text = cJTApplicationText.GetJTText("LabelSystemUser") + ":";
            pan.Controls.Add(lbl);
            lbl = null;

            dbuser = new TextEdit();
            dbuser.Location = new System.Drawing.Point(150, 30);
            dbuser.Size = new System.Drawing.Size(250, 30);
            // When start data knows the DB owner, the user field is filled upper-cased and locked,
            // so the connection uses that owner.
            if (cStartData.DBOwner != null && cStartData.DBOwner.Length > 0)
            {
                dbuser.EditValue = cStartData.DBOwner.ToUpper();
                dbuser.Properties.ReadOnly = true;
            }
            pan.Controls.Add(dbuser);

            cJTLabel lablosen;

            lablosen = new cJTLabel();
            lablosen.Location = new System.Drawing.Point(10, 60);
            lablosen.Size = new System.Drawing.Size(130, 30);
            lablosen.Text = cJTApplicationText.GetJTText("LabelPassword") + ":";
            pan.Controls.Add(lablosen);

            dbpass = new TextEdit();
            dbpass.Location = new System.Drawing.Point(150, 60);
            dbpass.Size = new System.Drawing.Size(250, 30);
            // Masks the typed password; the plain value is still read from EditValue when
            // connecting.
            dbpass.Properties.PasswordChar = '*';
            pan.Controls.Add(dbpass);
            
            cJTLabel db_db;

            db_db = new cJTLabel();
            db_db.Location = new System.Drawing.Point(10, 90);
            db_db.Size = new System.Drawing.Size(130, 30);
            db_db.Text = cJTApplicationText.GetJTText("LabelDatabase") + ":";
            pan.Controls.Add(db_db);

            db = new TextEdit();
            db.Location = new System.Drawing.Point(150, 90);
            db.Size = new System.Drawing.Size(250, 30);
            pan.Controls.Add(db);
            // Only these two provider values prefill the database field; for any other provider
            // the user types it.
            if (cStartData.DBProvider == "MSAccess" || cStartData.DBProvider == "SQLServer")
            {
                db.EditValue = cStartData.JTDBName;
            }


            btnconnect = new SimpleButton();
            btnconnect.Location = new System.Drawing.Point(150, 120);
            btnconnect.Size = new System.Drawing.Size(250, 22);
            btnconnect.Text = cJTApplicationText.GetJTText("BtnConnect");
            btnconnect.Click += new System.EventHandler(btnconnect_Click);
            pan.Controls.Add(btnconnect);

            this.Controls.Add(pan);
            this.ClientSize = new Size(1000, 800);
            this.Name = "cDortaZaDBUpdateForm";
            // false skips an immediate layout pass; the controls have fixed positions and need
            // none.
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Validates the inputs, builds upd, runs the owner and new-database checks, then adds the
        /// controls for the chosen flow. Each branch moves n_top down 30 px per row and finally
        /// sets the form height from it.
        /// </summary>
        private void btnconnect_Click(object sender, EventArgs e)
        {
            // Read from the active connection before validation. It decides whether the
            // create/update button is added and whether the standard-data file button is added.
            bool b_sttfunctions = cStartData.IsNotDevelopmentDB(JTDBConn.cActiveConn.ActiveConn);
            // An empty or null value in any of the three fields leads to the MISSINGDATA message,
            // and no update object is created.
            if (dbuser.EditValue != null && dbuser.EditValue.ToString().Length > 0 &&
                dbpass.EditValue != null && dbpass.EditValue.ToString().Length > 0 &&
                db.EditValue != null && db.EditValue.ToString().Length > 0)
            {
                // The user name is upper-cased here, matching how a known owner is shown in the
                // locked field.
                upd = new WELDEBEX.cJTDBUpdate(dbuser.EditValue.ToString().ToUpper(),
                                                        dbpass.EditValue.ToString(),
                                                        db.EditValue.ToString());
                int n_top = 0;
                // A DBStatus other than "OK" leads to the NOTSYSTEMOWNER message, and a failed
                // owner check leads to NOTVALIDSYSPWD. Both paths dispose upd first.
                if (upd.DBStatus == "OK")
                {
                    // Check valid db owner
                    if (upd.CheckValidDBOwner(dbuser.EditValue.ToString()))
                    {
                        // "OK" from CheckNewDB is treated as an existing database (update flow);
                        // any other result starts the new-database flow.
                        if (upd.CheckNewDB() == "OK")
                        {
                            b_newdb = false;

                            // Hide connect button
                            if (btnconnect.Visible)
                            {
                                btnconnect.Visible = false;
                            }
                            // First free row below the hidden connect button; the optional check
                            // boxes and buttons start from here.
                            n_top = 150;

                            // Kan velge å foreta oppdatering av bestemte tabeller
                            if (System.Security.Principal.WindowsIdentity.GetCurrent().Name.ToLower().Contains("fendarenad") && cStartData.JTOSUser.ToUpper() == "DEVADMIN")
                            {
                                // Each null check keeps a repeated pass from adding a second box.
                                // With all three added, they sit at y=150, 180 and 210 and n_top
                                // ends at 240.
                                if (upd_config == null)
                                {
                                    cJTLabel lblupdconf = new cJTLabel();
                                    lblupdconf.Location = new System.Drawing.Point(200, n_top);
                                    lblupdconf.Text = cJTApplicationText.GetJTText("LabelUpdateConfDesc") + ":";
                                    lblupdconf.Width = 300;
                                    pan.Controls.Add(lblupdconf);
                                    lblupdconf = null;

                                    upd_config = new CheckEdit();
                                    upd_config.Text = "";
                                    upd_config.Location = new System.Drawing.Point(150, n_top);
                                    upd_config.Checked = true;
                                    pan.Controls.Add(upd_config);
                                    n_top = n_top + 30;
                                }
                                if (upd_db == null)
                                {
                                    cJTLabel lblupddb = new cJTLabel();
                                    lblupddb.Location = new System.Drawing.Point(200, n_top);
                                    lblupddb.Text = cJTApplicationText.GetJTText("LabelUpdateDBDesc") + ":";
                                    lblupddb.Width = 300;
                                    pan.Controls.Add(lblupddb);
                                    lblupddb = null;
        
                                    upd_db = new CheckEdit();
                                    upd_db.Text = "";
                                    upd_db.Location = new System.Drawing.Point(150, n_top);
                                    upd_db.Checked = true;
                                    pan.Controls.Add(upd_db);
                                    n_top = n_top + 30;
                                }
                                if (upd_seq == null)
                                {
                                    cJTLabel lblupdseq = new cJTLabel();
                                    lblupdseq.Location = new System.Drawing.Point(200, n_top);
                                    lblupdseq.Text = cJTApplicationText.GetJTText("LabelUpdSeqDBDesc") + ":";
                                    lblupdseq.Width = 300;
                                    pan.Controls.Add(lblupdseq);
                                    lblupdseq = null;

                                    upd_seq = new CheckEdit();
                                    upd_seq.Text = "";
                                    upd_seq.Location = new System.Drawing.Point(150, n_top);
                                    upd_seq.Checked = true;
                                    pan.Controls.Add(upd_seq);
                                    n_top = n_top + 30;
                                }
                            }

                        }
                        else
                        {
                            b_newdb = true;
                            // The customer fields are built only once. They take rows y=120 to
                            // 210, starting where the hidden connect button was, and n_top becomes
                            // 270 to leave room below them.
                            if (kundenr == null && lisensid == null && kundenavn == null)
                            {
                                // Hide connect button
                                btnconnect.Visible = false;

                                cJTLabel lbl;

                                //  Customer number

                                lbl = new cJTLabel();
                                lbl.Location = new System.Drawing.Point(10, 120);
                                lbl.Size = new System.Drawing.Size(130, 30);
                                lbl.Text = cJTApplicationText.GetJTText("LabelCustNo") + ":";
                                pan.Controls.Add(lbl);
                                lbl = null;

                                kundenr = new TextEdit();
                                kundenr.Location = new System.Drawing.Point(150, 120);
                                kundenr.Size = new System.Drawing.Size(250, 30);
                                pan.Controls.Add(kundenr);

                                //  License number

                                lbl = new cJTLabel();
                                lbl.Location = new System.Drawing.Point(10, 150);
                                lbl.Size = new System.Drawing.Size(130, 30);
                                lbl.Text = cJTApplicationText.GetJTText("LabelLicense") + ":";
                                pan.Controls.Add(lbl);
                                lbl = null;

                                lisensid = new TextEdit();
                                lisensid.Location = new System.Drawing.Point(150, 150);
                                lisensid.Size = new System.Drawing.Size(250, 30);
                                pan.Controls.Add(lisensid);

                                //  Number of licences

                                lbl = new cJTLabel();
                                lbl.Location = new System.Drawing.Point(10, 180);
                                lbl.Size = new System.Drawing.Size(130, 30);
                                lbl.Text = cJTApplicationText.GetJTText("LabelAntLis") + ":";
                                pan.Controls.Add(lbl);
                                lbl = null;

                                antlis = new TextEdit();
                                antlis.Location = new System.Drawing.Point(150, 180);
                                antlis.Size = new System.Drawing.Size(250, 30);
                                pan.Controls.Add(antlis);

                                //  Customer name

                                lbl = new cJTLabel();
                                lbl.Location = new System.Drawing.Point(10, 210);
                                lbl.Size = new System.Drawing.Size(130, 30);
                                lbl.Text = cJTApplicationText.GetJTText("LabelOrgName") + ":";
                                pan.Controls.Add(lbl);
                                lbl = null;

                                kundenavn = new TextEdit();
                                kundenavn.Location = new System.Drawing.Point(150, 210);
                                kundenavn.Size = new System.Drawing.Size(250, 30);
                                pan.Controls.Add(kundenavn);
                                n_top = 270;
                            }
                        }

                        // The create/update button goes one row below n_top. For example, an
                        // update with no check boxes has n_top 150, so the button sits at y=180
                        // and n_top becomes 180.
                        if (b_sttfunctions)
                        {
                            SimpleButton runupd = new SimpleButton();
                            runupd.Location = new System.Drawing.Point(150, n_top + 30);
                            runupd.Size = new System.Drawing.Size(250, 22);
                            if (b_newdb)
                            {
                                runupd.Text = cJTApplicationText.GetJTText("BtnCreateDB");
                            }
                            else
                            {
                                runupd.Text = cJTApplicationText.GetJTText("BtnUpdateDB");
                            }
                            runupd.Click += new System.EventHandler(btnupd_Click);
                            pan.Controls.Add(runupd);
                            n_top = n_top + 30;
                        }
                        // The update flow stacks its tools at n_top+30, +60, +90 and +120 (and
                        // +150 for the file button) below the current offset.
                        if (!b_newdb)
                        {
                            SimpleButton btn = new SimpleButton();
                            btn.Location = new System.Drawing.Point(150, n_top + 30);
                            btn.Size = new System.Drawing.Size(250, 22);
                            btn.Text = cJTApplicationText.GetJTText("BtnWriteDef");
                            btn.Click += new System.EventHandler(btn_Click);
                            pan.Controls.Add(btn);

                            cJTLabel lbl = new cJTLabel();
                            lbl.Location = new System.Drawing.Point(10, n_top + 60);
                            lbl.Size = new System.Drawing.Size(130, 30);
                            lbl.Text = cJTApplicationText.GetJTText("LabelFileName");
                            pan.Controls.Add(lbl);
                            lbl = null;

                            filename = new TextEdit();
                            filename.Location = new System.Drawing.Point(150, n_top + 60);
                            filename.Size = new System.Drawing.Size(250, 30);
                            // Prefilled with the temp path, so the definition export and the
                            // standard-data files go there unless the user changes it.
                            filename.EditValue = cStartData.JTTempPath;
                            pan.Controls.Add(filename);
                            
                            SimpleButton btnchk = new SimpleButton();
                            btnchk.Location = new System.Drawing.Point(150, n_top + 90);
                            btnchk.Size = new System.Drawing.Size(250, 22);
                            btnchk.Text = cJTApplicationText.GetJTText("BtnCheckDB");
                            btnchk.Click += new System.EventHandler(btnchk_Click);
                            pan.Controls.Add(btnchk);

                            SimpleButton btninsertdefaults = new SimpleButton();
                            btninsertdefaults.Location = new System.Drawing.Point(150, n_top + 120);
                            btninsertdefaults.Size = new System.Drawing.Size(250, 22);
                            btninsertdefaults.Text = "Oppdater standarddata";
                            btninsertdefaults.Click += new System.EventHandler(btninsertdefaults_Click);
                            pan.Controls.Add(btninsertdefaults);

                            // b_sttfunctions is unchanged since the start of this handler, so this
                            // button appears exactly when the create/update button above was not
                            // added.
                            if (!b_sttfunctions)
                            {
                                SimpleButton btncreatestd = new SimpleButton();
                                btncreatestd.Location = new System.Drawing.Point(150, n_top + 150);
                                btncreatestd.Size = new System.Drawing.Size(250, 22);
                                btncreatestd.Text = "Lag standarddatafil";
                                btncreatestd.Click += new System.EventHandler(btncreatestd_Click);
                                pan.Controls.Add(btncreatestd);

                            }

                            // Height follows the stacked rows. For example, an update flow with
                            // n_top 180 gives a form 510 px high.
                            this.Height = n_top + 330;

                        }
                        else
                        {
                            // New-database flow: with b_sttfunctions true, n_top goes from 270 to
                            // 300, giving a height of 420.
                            this.Height = n_top + 120;
                        }
                    }
                    else
                    {
                        // Clearing upd makes the later handlers show their not-connected messages
                        // instead of using a rejected connection.
                        upd.Dispose();
                        upd = null;
                        MessageBox.Show(cJTApplicationText.GetJTText("NOTVALIDSYSPWD"));
                    }
                }
                else
                {
                    upd.Dispose();
                    upd = null;
                    MessageBox.Show(cJTApplicationText.GetJTText("NOTSYSTEMOWNER"));
                }
            }
            else
            {
                MessageBox.Show(cJTApplicationText.GetJTText("MISSINGDATA"));
            }
        }

        /// <summary>
        /// Any exception, including one raised while upd is still null, is reported with the same
        /// missing-setup message.
        /// </summary>
        private void btninsertdefaults_Click(object sender, EventArgs e)
        {
            try
            {
                upd.UpdateDefaultData();
            }
            catch
            {
                JTUserMessage.cUserMessage.ShowMessage("Mangler oppsett i databasen for dette");
            }

        }

        /// <summary>
        /// Reads the table list from genererstandarddata in sortering order. For each row with a
        /// tabellnavn, it runs sqlkommando when given, otherwise a plain select of that table. Each
        /// result row is written as one insert line in the .sql file, and all result tables are
        /// then saved together as XML with schema.
        /// </summary>
        private void btncreatestd_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt_tabs = NordeNia.HelpClasses.GetDataTable("select * from genererstandarddata order by sortering");
                // Both output names are fixed; only the folder comes from the filename field, and
                // an existing file is overwritten.
                string s_filename = System.IO.Path.Combine(filename.EditValue.ToString(), "isyfdvdefaultdata.sql");
                DataSet ds = new DataSet();
                StreamWriter sr = new StreamWriter(s_filename);
                foreach (DataRow dr_tabs in dt_tabs.Rows)
                {
                    if (dr_tabs["tabellnavn"].ToString().Length > 0)
                    {

                        string s_sql = "";
                        if (dr_tabs["sqlkommando"].ToString().Length > 0)
                        {
                            s_sql = dr_tabs["sqlkommando"].ToString();
                        }
                        else
                        {
                            s_sql = "select * from " + dr_tabs["tabellnavn"].ToString();
                        }

                        DataTable dt = NordeNia.HelpClasses.GetDataTable(s_sql);
                        // Naming the table sets its element name in the XML. Two list rows with
                        // the same tabellnavn make ds.Tables.Add throw, which ends in the catch
                        // below.
                        dt.TableName = dr_tabs["tabellnavn"].ToString();

                        string s_tabname = dr_tabs["tabellnavn"].ToString();
                        string s_colnames = "";
                        System.Collections.Hashtable h = new System.Collections.Hashtable();
                        // Column names are gathered only while the first data row is processed and
                        // then reused in every insert. A table with no rows writes no inserts.
                        bool b_colnames = true;
                        foreach (DataRow drdata in dt.Rows)
                        {
                            string s_data = "";
                            foreach (DataColumn dc in drdata.Table.Columns)
                            {
                                if (b_colnames)
                                {
                                    if (s_colnames.Length == 0)
                                    {
                                        s_colnames = dc.ColumnName;
                                    }
                                    else
                                    {
                                        s_colnames = s_colnames + ", " + dc.ColumnName;
                                    }
                                }

                                string s_value = "";
                                if (dc.DataType == typeof(string))
                                {
                                    // Strings are quoted with embedded quotes doubled, so O'Neil
                                    // becomes 'O''Neil'.
                                    s_value = "'" + drdata[dc.ColumnName].ToString().Replace("'", "''") + "'";
                                }
                                else if (dc.DataType == typeof(DateTime))
                                {
                                    // A null date converts to an empty string, so the value is
                                    // written as SQL null.
                                    if (drdata[dc.ColumnName].ToString().Length == 0)
                                    {
                                        s_value = "null";
                                    }
                                    else
                                    {
                                        // Dates keep the day, month, year and time of day, and the
                                        // to_date form is Oracle-style SQL.
                                        s_value = "to_date('" + Convert.ToDateTime(drdata[dc.ColumnName]).ToString("dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "','dd.mm.yyyy hh24:mi:ss')";
                                    }
                                }
                                else
                                {
                                    // Other types use their ToString text: empty (null) becomes
                                    // null, commas become dots so 1,5 becomes 1.5, and 0.00 is
                                    // shortened to 0.
                                    s_value = drdata[dc.ColumnName].ToString();
                                    if (s_value.Length == 0)
                                    {
                                        s_value = "null";
                                    }
                                    if (s_value.IndexOf(",") > -1)
                                    {
                                        s_value = s_value.Replace(",", ".");
                                    }
                                    if (s_value == "0.00")
                                    {
                                        s_value = "0";
                                    }
                                }

                                // Test for linefeed in value
                                if (s_value.IndexOf("\r\n") > -1)
                                {
                                    s_value = s_value.Replace("\r\n", "#crlf#");
                                    // Lagre clolumnname i hashtable for corregering
                                    if (!h.ContainsKey(dc.ColumnName))
                                    {
                                        h.Add(dc.ColumnName, dc.ColumnName);
                                    }
                                }

                                if (s_data.Length == 0)
                                {
                                    s_data = s_value;
                                }
                                else
                                {
                                    s_data = s_data + ", " + s_value;
                                }
                            }
                            b_colnames = false;

                            // The table name is lower-cased in the inserts, while the restore
                            // updates below use it exactly as listed.
                            string s_cmd = "insert into " + s_tabname.ToLower() + " (" + s_colnames + ") values(" + s_data + ");";
                            sr.WriteLine(s_cmd);
                        }

                        ds.Tables.Add(dt);
                        dt = null;

                        // After all inserts of a table, one update per marked column turns the
                        // marker back into chr(13)||chr(10), so 'a#crlf#b' becomes a two-line
                        // value.
                        foreach (string s_key in h.Keys)
                        {
                            sr.WriteLine("update " + s_tabname + " set " + h[s_key].ToString() + " = replace(" + h[s_key].ToString() + ",'#crlf#', chr(13) || chr(10));");
                        }
                    }
                }
                // The script is closed before the XML is written. If any step throws first, the
                // catch shows the message and no XML file is produced.
                sr.Close();

                string s_xmlfilename = System.IO.Path.Combine(filename.EditValue.ToString(), "isyfdvdefaultdata.xml");
                ds.WriteXml(s_xmlfilename, XmlWriteMode.WriteSchema);
            }
            catch
            {
                JTUserMessage.cUserMessage.ShowMessage("Mangler oppsett i databasen for dette");
            }
        }
        private void btnruncode_Click(object sender, EventArgs e)
        {
            if (upd == null)
            {
                MessageBox.Show("Error");
            }
        }
        /// <summary>
        /// Database comparison needs the connection made by the connect handler; without it only a
        /// generic Error box is shown.
        /// </summary>
        private void btnchk_Click(object sender, EventArgs e)
        {
            if (upd != null)
            {
                upd.CompareDatabases();
            }
            else
            {
                MessageBox.Show("Error");
            }

        }
        /// <summary>
        /// Resets b_updated, starts the worker, then blocks in ShowDialog until RunWorkerCompleted
        /// closes the wait form. That completion event runs on the UI thread, so it cannot fire
        /// before waitform is assigned, and b_updated already holds the worker's result when it is
        /// read.
        /// </summary>
        private void btnupd_Click(object sender, EventArgs e)
        {
            if (b_usebk)
            {
                b_updated = false;
                System.ComponentModel.BackgroundWorker bgworker = new System.ComponentModel.BackgroundWorker();
                bgworker.DoWork += new System.ComponentModel.DoWorkEventHandler(bgw_DoWork);
                bgworker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgw_RunWorkerCompleted);
                bgworker.RunWorkerAsync();
                waitform = new WaitInstall("Installing GARDETO Park database");
                waitform.ShowDialog();
                if (b_updated)
                {
                    JTUserMessage.cUserMessage.ShowMessage(cJTApplicationText.GetJTText("DBUPDATED"));
                    // On success the update object is released and the form closes; on failure the
                    // form stays open with the connection kept.
                    upd.Dispose();
                    this.Close();

                }
            }
            else
            {
                if (RunUpdate())
                {
                    JTUserMessage.cUserMessage.ShowMessage(cJTApplicationText.GetJTText("DBUPDATED"));
                    upd.Dispose();
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread after bgw_DoWork returns, even when RunUpdate has failed, so the
        /// dialog always closes.
        /// </summary>
        private void bgw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            waitform.Close();
        }
        /// <summary>
        /// Runs on a pool thread; the result goes into the field rather than e.Result, and
        /// btnupd_Click reads it.
        /// </summary>
        private void bgw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            b_updated = RunUpdate();
        }

        /// <summary>
        /// Returns true only when the update object answers "OK". Any other answer is wrapped in
        /// cDBException and shown through its JTMessage; any other exception shows its Message. A
        /// new database with an empty customer field returns false without a message.
        /// </summary>
        private bool RunUpdate()
        {
            bool b_retval = false;

                try
                {
                    if (upd != null)
                    {
                        if (!b_newdb)
                        {
                            // The defaults apply when the check boxes were never created, so
                            // ordinary users get config, database and sequence updates.
                            bool b_upd_config = true;
                            bool b_upd_db = true;
                            bool b_upd_seq = true;
                            if (upd_config != null)
                            {
                                b_upd_config = upd_config.Checked;
                            }
                            if (upd_db != null)
                            {
                                b_upd_db = upd_db.Checked;
                            }
                            if (upd_seq != null)
                            {
                                b_upd_seq = upd_seq.Checked;
                            }

                            // In update mode the customer arguments are null and only the three
                            // flags vary.
                            string s = upd.UpdateDortaZaDBFromRes(false,
                                                                     null,
                                                                     null,
                                                                     null,
                                                                     null,
                                                                     null,
                                                                     b_upd_config,
                                                                     b_upd_db,
                                                                     b_upd_seq);
                            if (s != "OK")
                            {
                                JTDBConn.cDBException dbex = new JTDBConn.cDBException(s);
                                throw dbex;
                            }
                            b_retval = true;
                        }
                        else
                        {
                            if (kundenr != null && kundenr.EditValue != null && kundenr.EditValue.ToString().Length > 0 &&
                                lisensid != null && lisensid.EditValue != null && lisensid.EditValue.ToString().Length > 0 &&
                                antlis != null && antlis.EditValue != null && antlis.EditValue.ToString().Length > 0 &&
                                kundenavn != null && kundenavn.EditValue != null && kundenavn.EditValue.ToString().Length > 0)
                            {
                                // The create path passes the four customer values and "STD", with
                                // the first two flags true and the sequence flag false.
                                string s = upd.UpdateDortaZaDBFromRes(true,
                                                                         kundenr.EditValue.ToString(),
                                                                         lisensid.EditValue.ToString(),
                                                                         antlis.EditValue.ToString(),
                                                                         kundenavn.EditValue.ToString(),
                                                                         "STD",
                                                                         true,
                                                                         true,
                                                                         false);
                                if (s != "OK")
                                {
                                    JTDBConn.cDBException dbex = new JTDBConn.cDBException(s);
                                    throw dbex;
                                }
                                b_retval = true;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(cJTApplicationText.GetJTText("CONNECTDB"));
                    }

            
                }
                catch (JTDBConn.cDBException dbex)
                {
                    JTUserMessage.cUserMessage.ShowMessage(dbex.JTMessage);

                }
                catch (Exception ex)
                {
                    JTUserMessage.cUserMessage.ShowMessage(ex.Message);

                }

            return b_retval;
        }

        private void btn_Click(object sender, EventArgs e)
        {
            // Writes the database definition as XML to the folder in the filename field. That
            // field exists only in the update flow, where it is created alongside this button.
            if (upd != null)
            {
                if (filename.EditValue.ToString().Length > 0)
                {
                    upd.WriteDBDefToXML(filename.EditValue.ToString());
                    JTUserMessage.cUserMessage.ShowMessage(cJTApplicationText.GetJTText("DBDEFTOFILECOMPLETE"));
                }
                else
                {
                    MessageBox.Show(cJTApplicationText.GetJTText("PATHMISSING"));
                }
            }
            else
            {
                MessageBox.Show(cJTApplicationText.GetJTText("CONNECTDB"));
            }
        }

        /// <summary>
        /// Releases the update object before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (upd != null)
            {
                upd.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
