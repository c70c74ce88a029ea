using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO;
using WELDEBEX;
using System.Data.OleDb;
using System.Threading;

namespace SeldaNex
{
    public partial class DortaZaInstall : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Cleared when the schema tablespace already exists, so tablespaces and user are not
        /// created again.
        /// </summary>
        bool b_createjtdb = true;
        
        string s_dbpath = "";
        BackgroundWorker bgw;

        /// <summary>
        /// Defaults to Yes, so a fresh install always runs the schema update. Only a No answer to
        /// the update prompt skips it.
        /// </summary>
        System.Windows.Forms.DialogResult svar = System.Windows.Forms.DialogResult.Yes;

        bool b_dbexists;

        WaitInstall waitform;
        WaitInstall waitform2;
        WaitInstall waitform3;
        string s_sourcepath;
        bool b_writetolog = true;
        OleDbConnection conn;
        /// <summary>
        /// Set from the background timer thread and read in its completed handler.
        /// </summary>
        bool b_timedbelapsed;

        public DortaZaInstall()
        {
            InitializeComponent();

            this.FormClosed += new FormClosedEventHandler(DortaZaInstall_FormClosed);
            simpleButton3.Visible = false;
            simpleButton4.Visible = false;
            simpleButton5.Visible = false;
            simpleButton6.Visible = false;
            simpleButton7.Visible = false;
            simpleButton8.Visible = false;
            // At 300 pixels high the buttons placed below this line in the designer fall outside
            // the window, as well as being hidden.
            this.Height = 300;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            this.Text = "Installing GARDETO DravoRia database";
            this.Icon = null;

            s_sourcepath = Application.ExecutablePath;
            s_sourcepath = Path.GetDirectoryName(s_sourcepath);

            this.WriteToLog("Start installing");
            this.WriteToLog("");
            this.WriteToLog("Installing GARDETO DravoRia " + DateTime.Now.ToShortDateString() + " - " + DateTime.Now.ToShortTimeString());

            // Step 3 is offered only when the client installer sits beside this executable.
            if (File.Exists(Path.Combine(s_sourcepath, "setup.exe")))
            {
                simpleButton10.Enabled = true;
            }
            else
            {
                simpleButton10.Enabled = false;
            }

            // Opened with write access; this key's existence enables the start button. It requires
            // rights to open HKLM for writing.
            RegistryKey k = Registry.LocalMachine.OpenSubKey(@"Software\dravoria7", true);
            if (k != null)
            {
                simpleButton11.Enabled = true;
            }
            else
            {
                simpleButton11.Enabled = false;
            }

            // The presence of SYSTEM.dbf is taken to mean an XE database exists. Step 1 is then
            // disabled; otherwise step 2 stays disabled until step 1 succeeds.
            s_dbpath = @"C:\oraclexe\oradata\XE";
            if (File.Exists(s_dbpath + @"\SYSTEM.dbf"))
            {
                    this.simpleButton1.Enabled = false;
                    b_dbexists = true;
                    WriteToLog("An Oracle XE database already exists on this computer");
            }
            else
            {
                    this.simpleButton2.Enabled = false;
                    
            }

        }

        void DortaZaInstall_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This form is the whole application, so closing it by any path exits the program.
            Application.Exit();
        }

        private void mypros_Exited(object sender, EventArgs e)
        {
            if (waitform != null)
            {
                // Raised when the cmd.exe wrapper exits, not the installer itself. Setting
                // DialogResult ends the ShowDialog call in CreateDatabase with OK.
                waitform.DialogResult = DialogResult.OK;
            }
        }

        private void WriteToLog(string s_message)
        {
            if (this.b_writetolog == true)
            {
                // Appends to isyjtlog.log beside the executable, reopening the file for every
                // message so each line is flushed at once.
                StreamWriter sw = new StreamWriter(Path.Combine(this.s_sourcepath,"isyjtlog.log"), true);
                sw.WriteLine(s_message);
                sw.Close();
            }
            else
            {
                 // With file logging switched off, each message becomes a message box instead.
                 XtraMessageBox.Show(s_message);
            }
        }

        private bool CheckLogFile()
        {
            bool b_ok = false;
            try
            {


                using (StreamReader stream = File.OpenText(Path.Combine(this.s_sourcepath + @"\Oracle10gXE", "setup.log")))
                {
                    string s_line;

                    while((s_line = stream.ReadLine()) != null)
                    {
                        // Any single line exactly equal to "ResultCode=0" is enough. A missing or
                        // unreadable log is caught, logged and reported as false.
                        if (s_line == "ResultCode=0")
                        {
                            b_ok = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteToLog(ex.Message);
            }


            return b_ok;
        }

        private bool CreateDatabase()
        {
            bool b_ok = true;
            try
            {

                // Removes the previous setup.log first so that CheckLogFile cannot read a result
                // left over from an earlier run.
                if (File.Exists(Path.Combine(this.s_sourcepath + @"\Oracle10gXE", "setup.log")))
                {
                    File.Delete(Path.Combine(this.s_sourcepath + @"\Oracle10gXE", "setup.log"));
                }

                if (File.Exists(this.s_sourcepath + @"\Oracle10gXE\OracleXEUniv.exe"))
                {
                    this.WriteToLog("Start - creating database");

                    // Paths are quoted after /f1 and /f2 so a source folder with spaces still
                    // passes the response file and log file as single arguments.
                    string s_arg = @"""" + this.s_sourcepath + @"\Oracle10gXE\OracleXEUniv.exe"" /s /f1""" + this.s_sourcepath + @"\Oracle10gXE\OracleXE-Install.iss"" /f2""" + this.s_sourcepath + @"\Oracle10gXE\setup.log""";

                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    // Runs through cmd /c, so the Exited event reflects the cmd.exe process that
                    // launched the installer.
                    startInfo.FileName = "cmd.exe";
                    startInfo.Arguments = "/c \"" + s_arg + "\"";
                    startInfo.WindowStyle = ProcessWindowStyle.Minimized;
                    Process installOracleXE = new Process();
                    installOracleXE.StartInfo = startInfo;
                    installOracleXE.EnableRaisingEvents = true;

                    installOracleXE.Exited += new EventHandler(mypros_Exited);


                    installOracleXE.Start();

                    BackgroundWorker bgwdb = new BackgroundWorker();

                    bgwdb.DoWork += new DoWorkEventHandler(bgwdb_DoWork);

                    bgwdb.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwdb_RunWorkerCompleted);

                    bgwdb.RunWorkerAsync();

                    waitform = new WaitInstall("Installing Oracle XE database");
                    if (waitform.ShowDialog() == DialogResult.OK)
                    {
                        this.WriteToLog("End - creating database");
                    }
                    else
                    {
                        this.WriteToLog("Database installation cancelled due to timeout of operation");
                    }

                    // Success is judged only from the installer's setup.log, whatever the wait
                    // dialog returned. A timeout with a good log still counts as created.
                    if (!this.CheckLogFile())
                    {
                        b_ok = false;
                        this.WriteToLog("Something went wrong when installing the database - please check the logfile for the result (" + Path.Combine(this.s_sourcepath + @"\Oracle10gXE", "setup.log") + ")");
                        this.WriteToLog("One possible reason for the error may be that a Oracle XE database already exists on your computer");
                    }
                    else
                    {
                        this.WriteToLog("Database created");
                    }



                    // Closing the form ends the whole application through the FormClosed handler,
                    // whether or not creation succeeded.
                    this.CloseForm();
                }
                else
                {
                    b_ok = false;
                    this.WriteToLog("Setup files for Oracle database is missing");
                }

            }
            catch (Exception ex)
            {
                b_ok = false;
                this.WriteToLog("Error when creating database: " + ex.Message);
            }

            return b_ok;
        }

        private void bgwdb_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancels the wait dialog only after the 5-minute timeout flag is set. Normally the
            // dialog is closed by mypros_Exited with OK instead.
            if (waitform != null && this.b_timedbelapsed == true)
            {
                waitform.DialogResult = DialogResult.Cancel;
            }
            
            
        }

        private void bgwdb_DoWork(object sender, DoWorkEventArgs e)
        {
            // Waits 300000 ms (5 minutes) and then flags a timeout only if C:\oraclexe has not
            // appeared. If the folder exists, the wait dialog stays open until the installer
            // process exits.
            Thread.Sleep(300000);
            if (!Directory.Exists("C:\\oraclexe"))
            {
                this.b_timedbelapsed = true;

            }




        }



        private void simpleButton1_Click_1(object sender, EventArgs e)
        {

            try
            {
                 this.CheckOLEDB(true);
                 // The OLE DB report is written first so the log explains how to restore an
                 // existing provider before XE replaces it.
                 if (!this.b_dbexists)
                 {
                     if (this.CreateDatabase())
                     {

                         simpleButton2.Enabled = true;
                     }

                 }
            }
            catch (Exception ex)
            {
                WriteToLog(ex.Message);
            }

        }
        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closing the dialog ends ShowDialog in simpleButton2_Click_1, so "installed" is
            // logged only after the worker finishes.
            this.waitform3.Close();
        }

        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Pauses 5 seconds before connecting, giving the provider registration started just
            // before time to take effect.
            Thread.Sleep(5000);
            bool b_ok = this.ConnectAsSystem();

            // Both flags must hold. Tablespaces come before the user because the user's default
            // tablespace is jt_data.
            if (this.b_createjtdb & b_ok)
            {

                this.CreateTableSpaces();
                this.CreateDravoRiaUser();
                Process.Start(this.s_sourcepath + @"\RegSysPriv.bat");
            }
            // Runs after tablespace and user creation in the same worker, so the update connects
            // as the newly created user.
            if (svar == System.Windows.Forms.DialogResult.Yes & b_ok)
            {
                this.UpdateDravoRiaDatabase();
                
            }
        }




        private void RegistrateOLEDBOld()
        {
            try
            {
                string s_cmd = @"regsvr32 /s ""C:\oraclexe\app\oracle\product\10.2.0\server\BIN\OraOLEDB10.dll""";
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = "cmd.exe";
                startInfo.Arguments = "/c " + s_cmd;
                startInfo.WindowStyle = ProcessWindowStyle.Minimized;
                Process myproc = new Process();
                myproc.StartInfo = startInfo;
                myproc.EnableRaisingEvents = true;

                myproc.Exited += new EventHandler(mypros2_Exited);

                this.WriteToLog("Runs command - " + startInfo.Arguments);
                myproc.Start();
                // Blocks until mypros2_Exited sets OK when the regsvr32 wrapper exits.
                this.waitform2 = new WaitInstall("Installing Oracle client software database");
                this.waitform2.ShowDialog();
            }
            catch (Exception ex)
            {
                WriteToLog("Error when registrating OraOLEDB: " + ex.Message);
            }


        }

        private void RegistrateOLEDB()
        {
            try
            {
                string s_cmd = @"cmd.exe /c regsvr32 /s ""C:\oraclexe\app\oracle\product\10.2.0\server\BIN\OraOLEDB10.dll""";

                StreamWriter sw = new StreamWriter(Path.Combine(this.s_sourcepath, "RegOLEDB.bat"), false);
                sw.WriteLine(s_cmd);
                sw.Close();

                this.WriteToLog("Runs command - " + s_cmd);

                // The batch file is rewritten on every call and waited for until it exits.
                using (Process p = Process.Start(Path.Combine(this.s_sourcepath, "RegOLEDB.bat")))
                {
                    if (p != null)
                    {
                        p.WaitForExit();
                    }
                }

            }
            catch (Exception ex)
            {
                WriteToLog("Error when registrating OraOLEDB: " + ex.Message);
            }


        }

        private void mypros2_Exited(object sender, EventArgs e)
        {
            if (this.waitform2 != null)
            {
                this.waitform2.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private bool OLEdbOK()
        {
            bool b_ok = false;

            try
            {
                string s_path = this.FindOLEDBPath("OraOLEDB.Oracle");
                // Falls back to the versioned ProgID when the unversioned one is not registered.
                if (s_path.Length == 0)
                {
                    s_path = this.FindOLEDBPath("OraOLEDB.Oracle.1");
                }

                if (s_path.Length > 0)
                {

                    string s_orino = @"C:\oraclexe\app\oracle\product\10.2.0\server\BIN\OraOLEDB10.dll";

                    // Case-insensitive match against the XE provider DLL. A provider registered
                    // from any other Oracle home counts as not OK.
                    if (s_path.ToLower() == s_orino.ToLower())
                    {
                        b_ok = true;
                    }

                }
            }
            catch (Exception ex)
            {
                WriteToLog(ex.Message);
            }

            return b_ok;
        }

        private void simpleButton2_Click_1(object sender, EventArgs e)
        {
            try
            {
                // JT_DATA.dbf is created by CreateTableSpaces, so its presence marks an earlier
                // DravoRia install on an existing XE.
                if (this.b_dbexists & File.Exists(this.s_dbpath + @"\JT_DATA.dbf"))
                {
                    this.WriteToLog("The GARDETO DravoRia database already exists");
                    this.b_dbexists = true;
                    this.b_createjtdb = false;
                    this.svar = XtraMessageBox.Show("The GARDETO DravoRia database is already installed on this computer. \r\nWould you like to update the GARDETO DravoRia database to the latest version?", "GARDETO DravoRia", MessageBoxButtons.YesNo);

                }
                // RegistrateOLEDB waits for the batch file to finish. The second check
                // reads the registry as it stands at that moment.
                if (!this.OLEdbOK())
                {
                    this.RegistrateOLEDB();
                }
                if (this.OLEdbOK())
                {
                    bgw = new BackgroundWorker();

                    bgw.DoWork += new DoWorkEventHandler(bgw_DoWork);
                    bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_RunWorkerCompleted);
                    bgw.RunWorkerAsync();
                    this.waitform3 = new WaitInstall("Installing GARDETO DravoRia database");
                    this.waitform3.ShowDialog();
                    WriteToLog("GARDETO DravoRia database installed");


                    simpleButton9.Text = "Exit";
                    simpleButton1.Enabled = false;
                }
                else
                {
                    this.WriteToLog("Could not registrate the Oracle OLEDB component - please try to do this manually by running the following command in command prompt");
                    this.WriteToLog("regsvr32 /s \"C:\\oraclexe\\app\\oracle\\product\\10.2.0\\server\\BIN\\OraOLEDB10.dll\"");
                    this.WriteToLog("Then try to install the database again");
                }

            }
            catch (Exception ex)
            {
                WriteToLog(ex.Message);
            }
        }



        private bool ConnectAsSystem()
        {
            bool b_conn = false;

            try
            {
                conn = new OleDbConnection();
                conn.ConnectionString = "Provider=OraOLEDB.Oracle;Data Source=XE;Password=YOUR_SYSTEM_PASSWORD;User ID=system";
                conn.Open();
                // Open either succeeds or throws. The state check only confirms the success path.
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    b_conn = false;
                }
                else
                {
                    b_conn = true;
                }
            }
            catch (Exception ex)
            {
                WriteToLog("Error connecting to database: " + ex.Message);
            }

            return b_conn;
        }

        private void simpleButton3_Click_1(object sender, EventArgs e)
        {
        }

        private void CreateTableSpaces()
        {
            try
            {


                if (this.conn.State == System.Data.ConnectionState.Open)
                {
                    this.WriteToLog("Creating tablespaces");
                    // Each file grows in fixed steps up to its cap. For example, JT_LOB starts at
                    // 900M and grows by 100M at a time, allowing at most 9 extensions to 1800M.
                    string s_sql1 = @"CREATE TABLESPACE JT_LOB_IND DATAFILE 'C:\oraclexe\oradata\XE\JT_LOB_IND.dbf' SIZE 150M AUTOEXTEND ON NEXT 50M MAXSIZE 600M";
                    string s_sql2 = @"CREATE TABLESPACE JT_KODER_IND DATAFILE 'C:\oraclexe\oradata\XE\JT_KODER_IND.dbf' SIZE 100M AUTOEXTEND ON NEXT 20M MAXSIZE 200M";
                    string s_sql3 = @"CREATE TABLESPACE JT_DATA_IND DATAFILE 'C:\oraclexe\oradata\XE\JT_DATA_IND.dbf' SIZE 300M AUTOEXTEND ON NEXT 50M MAXSIZE 900M";
                    string s_sql4 = @"CREATE TABLESPACE JT_DATA DATAFILE 'C:\oraclexe\oradata\XE\JT_DATA.dbf' SIZE 300M AUTOEXTEND ON NEXT 50M MAXSIZE 900M";
                    string s_sql5 = @"CREATE TABLESPACE JT_LOB DATAFILE 'C:\oraclexe\oradata\XE\JT_LOB.dbf' SIZE 900M AUTOEXTEND ON NEXT 100M MAXSIZE 1800M";
                    string s_sql6 = @"CREATE TABLESPACE JT_KODER DATAFILE 'C:\oraclexe\oradata\XE\JT_KODER.dbf' SIZE 100M AUTOEXTEND ON NEXT 20M MAXSIZE 200M";

                    OleDbCommand myOraclecmd = new OleDbCommand();

                    // Each statement has its own try so that one failure, such as an existing
                    // tablespace, does not stop the rest.
                    try
                    {
                        myOraclecmd.CommandText = s_sql1;
                        myOraclecmd.Connection = this.conn;
                        myOraclecmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        this.WriteToLog(ex.Message);
                    }

                    try
                    {
                        myOraclecmd.CommandText = s_sql2;
                        myOraclecmd.Connection = this.conn;
                        myOraclecmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        this.WriteToLog(ex.Message);
                    }

                    try
                    {
                        myOraclecmd.CommandText = s_sql3;
                        myOraclecmd.Connection = this.conn;
                        myOraclecmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        this.WriteToLog(ex.Message);
                    }

                    try
                    {
                        myOraclecmd.CommandText = s_sql4;
                        myOraclecmd.Connection = this.conn;
                        myOraclecmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        this.WriteToLog(ex.Message);
                    }

                    try
                    {
                        myOraclecmd.CommandText = s_sql5;
                        myOraclecmd.Connection = this.conn;
                        myOraclecmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        this.WriteToLog(ex.Message);
                    }
                    try
                    {
                        myOraclecmd.CommandText = s_sql6;
                        myOraclecmd.Connection = this.conn;
                        myOraclecmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        this.WriteToLog(ex.Message);
                    }




                }


            }
            catch (Exception ex)
            {
                this.WriteToLog(ex.Message);
            }


        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {

            this.CreateTableSpaces();
        }

        private void CreateDravoRiaUser()
        {
            try
            {
                if (this.conn.State == System.Data.ConnectionState.Open)
                {
                    this.WriteToLog("Creating GARDETO DravoRia system user (username=dravoria, password=dravoria)");
                    OleDbCommand myOraclecmd = new OleDbCommand();

                    string sCommandText = @"create user dravoria identified by dravoria default tablespace jt_data temporary tablespace temp";

                    // The user is created before the grant. If creation fails because the user
                    // exists, the grant below is still attempted.
                    try
                    {
                        myOraclecmd.CommandText = sCommandText;
                        myOraclecmd.Connection = this.conn;
                        myOraclecmd.ExecuteNonQuery();
                    }
                    catch (Exception ex1)
                    {
                        this.WriteToLog(ex1.Message);
                    }

                    // The program's owner account creates, changes and drops its users' database
                    // accounts, grants them roles and reads the DBA_ views, which DBA gives. It
                    // passes DBA on to no one, so it gets the role without the admin option.
                    string sCommandText1 = @"grant dba to dravoria";
                    try
                    {
                        myOraclecmd.CommandText = sCommandText1;
                        myOraclecmd.Connection = this.conn;
                        myOraclecmd.ExecuteNonQuery();
                    }
                    catch (Exception ex2)
                    {
                        this.WriteToLog(ex2.Message);
                    }



                }
            }
            catch (Exception ex)
            {
                this.WriteToLog(ex.Message);
            }

        }

        private void CreateExtraPriv()
        {
            try
            {
                OleDbCommand myOraclecmd = new OleDbCommand();

                // Reconnects as SYS with SYSDBA, because the v_$ views and dba_ views are granted
                // from the SYS account. The shared connection is left in that state afterwards.
                this.conn.Close();
                this.conn.ConnectionString = "Provider=OraOLEDB.Oracle.1;Data Source=XE;User ID=sys;Password=YOUR_SYS_PASSWORD;DBA Privilege=SYSDBA";
                this.conn.Open();
                if (this.conn.State == System.Data.ConnectionState.Open)
                {
                    string sCommandText1 = @"grant select on sys.v_$session to dravoria with grant option";
                    string sCommandText2 = @"grant select on dba_jobs to dravoria with grant option";
                    string sCommandText3 = @"grant select on dba_dml_locks to dravoria with grant option";
                    string sCommandText4 = @"grant select on sys.v_$mystat to dravoria with grant option";





                    try
                    {
                        myOraclecmd.CommandText = sCommandText1;
                        myOraclecmd.Connection = this.conn;
                        myOraclecmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        this.WriteToLog(ex.Message);
                    }

                    try
                    {
                        myOraclecmd.CommandText = sCommandText2;
                        myOraclecmd.Connection = this.conn;
                        myOraclecmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        this.WriteToLog(ex.Message);
                    }

                    try
                    {
                        myOraclecmd.CommandText = sCommandText3;
                        myOraclecmd.Connection = this.conn;
                        myOraclecmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        this.WriteToLog(ex.Message);
                    }

                    try
                    {
                        myOraclecmd.CommandText = sCommandText4;
                        myOraclecmd.Connection = this.conn;
                        myOraclecmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        this.WriteToLog(ex.Message);
                    }





                }
            }
            catch (Exception ex)
            {
                this.WriteToLog(ex.Message);
            }

        }
        private void simpleButton5_Click(object sender, EventArgs e)
        {
            this.CreateDravoRiaUser();
        }

        private string FindOLEDBPath(string s_oledbname)
        {
            string s_oledbpath = "";
            try
            {


                // Resolves ProgID\CLSID to a class id, then CLSID\{id}\InProcServer32 to the DLL
                // path. The method returns an empty string when nothing is registered.
                RegistryKey progIdKey = Registry.ClassesRoot.OpenSubKey(s_oledbname + "\\CLSID");
                if (progIdKey != null)
                {

                    //	Get the name of the clsid for the provider
                    string[] v_valuenames = progIdKey.GetValueNames();
                    if (v_valuenames.Length != 0)
                    {

                        // Takes the first value name's data, normally the default value, as the
                        // class id string.
                        string s_results = (string)progIdKey.GetValue(v_valuenames[0]);
                        RegistryKey clsidKey = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + s_results + @"\InProcServer32");
                        string[] v_valuenames1 = clsidKey.GetValueNames();
                        if (v_valuenames1.Length != 0)
                        {
                            //	First value of the subkey is the path to the provider
                            s_oledbpath = (string)clsidKey.GetValue(v_valuenames1[0]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.WriteToLog(ex.Message);
            }
            return s_oledbpath;
        }
        private void CheckOLEDB(bool b_log)
        {
            try
            {
                string s_path = this.FindOLEDBPath("OraOLEDB.Oracle");
                if (s_path.Length == 0)
                {
                    s_path = this.FindOLEDBPath("OraOLEDB.Oracle.1");
                }

                if (s_path.Length > 0)
                {

                    if (b_log == true)
                    {
                        // The text before "\bin\" is the Oracle home. For example,
                        // "C:\ora\bin\x.dll" gives "C:\ora". Without "\bin\" the index is -1,
                        // Substring throws, and the exception is logged.
                        int i_index = s_path.ToLower().IndexOf("\\bin\\");
                        string s_netpath = s_path.Substring(0, i_index);
                        this.WriteToLog("");
                        this.WriteToLog("A Oracle OLEDB com-object already exists on your computer - when installing the new database the old version will be inactive");
                        this.WriteToLog(@"If you experience any problems with your existing Oracle programs after installation, the previous version of OLEDB can be restored");
                        this.WriteToLog(@"To restore the previous version - please run the following command in the command prompt:");
                        this.WriteToLog(@"regsvr32 " + s_path);
                        this.WriteToLog(@"");
                        this.WriteToLog(@"If you restore your previous OLEDB version - please add the SQL*Net information from the new database in your old tnsnames.ora file");
                        this.WriteToLog(@"The old tnsnames.ora file: " + s_netpath + "\\network\\admin\\tnsnames.ora");
                        this.WriteToLog(@"The new tnsnames.ora file: " + @"C:\oraclexe\app\oracle\product\10.2.0\server\NETWORK\ADMIN\tnsnames.ora");
                        this.WriteToLog(@"");
                    }







                }

            }
            catch (Exception ex)
            {
                WriteToLog(ex.Message);
            }



        }

        private void simpleButton6_Click(object sender, EventArgs e)
        {
            this.CheckOLEDB(true);
        }

        private void UpdateDravoRiaDatabase()
        {
            //sent database name, username and password to updatefunction
            try
            {
                // Connects as the application user created in CreateDravoRiaUser against the XE
                // alias.
                cJTDBUpdate myDBUpdater = new cJTDBUpdate("dravoria", "dravoria", "XE");
                //check status of the connected database - to determin if it is OK to connect
                if (myDBUpdater.DBStatus == "OK")
                {
                    string s = myDBUpdater.UpdateDortaZaDBFromRes(true, "5000", "326651-235489", "1", "Demo", "STD",true, true, false);
                    // Any result other than "OK" is rethrown so the catch below writes it to the
                    // log, and the later steps are skipped.
                    if (s != "OK")
                    {
                        throw new Exception(s);
                    }
                    // Start modules are inserted and jobs started only after the schema update has
                    // succeeded.
                    myDBUpdater.InsertStartModules();
                    myDBUpdater.StartDBJobs();
                    this.WriteToLog("Database updated");
                }

            }
            catch (Exception ex)
            {
                this.WriteToLog(ex.Message);
            }
                 

        }

        private void simpleButton7_Click(object sender, EventArgs e)
        {
        }

        private void simpleButton8_Click(object sender, EventArgs e)
        {
            this.UpdateDravoRiaDatabase();
        }

        private void CloseForm()
        {
            // The button still reads "Cancel" until step 2 or step 3 completes, which is what
            // separates a cancelled run from a finished one in the log.
            if (this.simpleButton9.Text == "Cancel")
            {
                WriteToLog("Installation cancelled");
            }
            else
            {
                WriteToLog("Installation finished");
            }
            this.Close();
        }

        private void simpleButton9_Click(object sender, EventArgs e)
        {
            this.CloseForm();
        }

        private void simpleButton10_Click(object sender, EventArgs e)
        {
            try
            {
                string s_prop = Path.Combine(this.s_sourcepath, "setup.exe");
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = s_prop;
                startInfo.WindowStyle = ProcessWindowStyle.Minimized;

                Process myproc = new Process();
                myproc.StartInfo = startInfo;

                myproc.Start();
                // setup.exe is only started, not awaited, so the start button is enabled while the
                // client may still be installing.
                this.simpleButton11.Enabled = true;
                simpleButton9.Text = "Exit";
                WriteToLog("Client software installed");
                simpleButton10.Enabled = false;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
        }

        private void simpleButton11_Click(object sender, EventArgs e)
        {
            try
            {
                string s_propfile = "";
                RegistryKey k = Registry.LocalMachine.OpenSubKey(@"Software\dravoria7", true);
                if (k != null)
                {
                    // If the key exists but JT7_PATH is absent, s_propfile becomes null and the
                    // Length check throws. That error is shown by the catch below.
                    s_propfile = (string)k.GetValue("JT7_PATH");
                }
                if (s_propfile.Length > 0)
                {
                    // The text before "\dll\" is the client root. For example, "C:\JT\dll\a.exe"
                    // gives "C:\JT\DravoRia.ini". A missing "\dll\" makes Substring throw, and the
                    // message is shown.
                    int i_index = s_propfile.ToLower().IndexOf("\\dll\\");
                    string s_inipath = s_propfile.Substring(0, i_index) + @"\DravoRia.ini";

                    NordeNia.Logger writer = new NordeNia.Logger(s_inipath, true);
                    writer.add("JTAppType=FENRIVIO");
                    writer.add("DBProvider=OraOLEDB.Oracle");
                    writer.add("Logon=No");
                    writer.add("Username=dravoria");
                    writer.add("Password=dravoria");
                    writer.add("DatabaseAlias=XE");
                    writer.Dispose();

                    // Starts the client and then closes this form, which exits the installer.
                    Process.Start(s_propfile);
                    WriteToLog("Client software started");
                    this.CloseForm();
                }
                else
                {
                    XtraMessageBox.Show("GARDETO DravoRia client software is not installed");
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
        }

        

    }
}
