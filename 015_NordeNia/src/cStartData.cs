/*
 * Holds the application's process-wide start-up state in static fields: arguments from the command
 * line and ini files, database parameters, the logged-on user's row and the SQL filter fragments
 * that limit what that user may see. ReadIniFile and ParseJTParameter fill JTArgs, the user, the
 * provider and the paths first. The constructor then reads the customer row, checks the licence
 * and database version, loads jtparameters, t131moduler, t11bruker and t146person into one shared
 * DataSet, and copies parameter values into typed fields. The privilege checks and most getters
 * read that DataSet's first t11bruker row, so they need a successful constructor run. Start-up
 * errors never leave the constructor: the database owner is switched to update mode, and everyone
 * else gets the message through StartDataOK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Data;
using JTDBConn;
using JTUserMessage;
using JTRes;
using System.Security.Principal;
using Microsoft.Win32;
using System.IO;
using JTDBLob;
using DevExpress.XtraSpellChecker;
using System.Globalization;

namespace NordeNia
{
	/// <summary>
	/// Every field and almost every member is static, so all instances share one state and
	/// constructing a second instance reloads and overwrites it. Only the start result read through
	/// StartDataOK and the CheckReadOnlyAccess method belong to an instance.
	/// </summary>
	public class cStartData
	{
		/// <summary>
		/// Starts as kFentaFenAppType. A JTAppType argument replaces it, and the constructor
		/// switches it to DortaZaDBUpdate when the database must be updated, which makes the
		/// constructor skip all parameter and user loading.
		/// </summary>
		private static string jtapptype = kFentaFenAppType;
        private static string jtappmainname = "GARDETO Park";
        /// <summary>
        /// Database owner account. A JTUser equal to it, compared without case, gets full rights in
        /// the privilege and area checks. The DBOwner parameter replaces it once jtparameters is
        /// loaded, and an empty parameter restores this default.
        /// </summary>
        private static string jtdbowner = "DRAVORIA";
        /// <summary>
        /// Set upper-cased from a Username argument or as given through JTUser. Almost every method
        /// calls ToUpper or ToLower on it, so it must be set before the constructor runs.
        /// </summary>
        private static string jtuser;
        private static string jtpwd;
        /// <summary>
        /// Compared with the dbversjon column of the customer row. A mismatch sends the owner into
        /// update mode and stops every other user.
        /// </summary>
        private static string jtappversion = "7.6.5";
        private static string jtbuildversion = "5";
        private static string jtbuildtime = "09.05.2016-13:03";
		private static string NS3420version = "";
        /// <summary>
        /// Default provider type. The constructor compares the raw field with SQLServer to choose
        /// the timestamp column name, while DBProviderType only falls back to arguments when the
        /// field is empty.
        /// </summary>
        private static string dbprovidertype = "OLEDB";
        private static string dbprovider = "";
        private static string jtdbname = "dravoria";
        private static string jtdbdescription = "";
        private static string jtwsosuser = "wsdomain\\wsuser";
        private static string jtwsospwd = "<ws-password>";
        private static string jtwsurl = "https://203.0.113.10/WSJTDBConn.asmx"; //Prod
        /// <summary>
        /// Raw value of the last Logon argument, including ForceLogon, which JTArgs itself stores
        /// as Yes.
        /// </summary>
        private static string s_logon = "Yes";
        /// <summary>
        /// Shared DataSet to which each GetDataSet call in the constructor adds a named table:
        /// jt_kunde, jtparameters, t131moduler, t11bruker and t146person. It is replaced at the
        /// start of each constructor run, and UserSetup exposes it to the privilege checks.
        /// </summary>
        private static DataSet startdata;
        /// <summary>
        /// OK after a clean start, otherwise the message the constructor caught; read through
        /// StartDataOK.
        /// </summary>
        private string startdataok;
        private static bool b_usecad = false;
        private static string s_jtargs;
        private static string s_app_path;
        private static string s_data_path;
        private static string startparams = "";
        /// <summary>
        /// Separators reads indexes 2 to 5 of this array; levels outside that range get literal
        /// values in that method instead.
        /// </summary>
        private static string[] sSeparators = {".",".",".",".",".","."};
        
        /// <summary>
        /// These explorer settings are one-letter flags, J to show and N to hide, except the
        /// toolbar direction, list details, icon size and the two-letter sorting code.
        /// ExplorerSetup concatenates them in this order, and HideObjFolders or DisplayObjFolders
        /// switch the thirteen show flags together.
        /// </summary>
        private static string s_toolbardirection = "H";
        private static string s_listdetails = "J";
        private static string s_iconsize = "S";
        private static string s_sorting = "NA";
        private static string s_showjobs = "J";
        private static string s_showestimated = "J";
        private static string s_showdefects = "J";
        private static string s_showconditions = "J";
        private static string s_showdocuments = "J";
        private static string s_showrcm = "J";
        private static string s_showarticle = "J";
        private static string s_showrcmdetails = "J";
        private static string s_showresources = "J";
        private static string s_showworkorders = "J";
        private static string s_showhistory = "J";
        private static string s_showorders = "J";
        private static string s_showrelobj = "J";
        private static string suserdep;
        private static string i_userimage;
        /// <summary>
        /// Preset in the constructor, then replaced by the user's sprak column; SetLangSuffix turns
        /// it into the two-letter suffix used for the text culture.
        /// </summary>
        private static string s_userlanguage;
        private static string s_langdateformat;
        private static string s_wizardforfastop;
        /// <summary>
        /// Level counts and shown-level limits come from parameters. Text that fails
        /// Convert.ToInt32 falls back to 5, while a missing parameter gives 0 because
        /// Convert.ToInt32 of a null string returns 0.
        /// </summary>
        private static int i_noofequiplevels;
        private static int i_minshownlevel;
        private static int i_maxshownlevel;
        private static string s_codeplanname;
        private static int i_noofadminlevels;
        private static int i_minshownleveladmin;
        private static int i_maxshownleveladmin;
        /// <summary>
        /// Number of leading level columns for which ValidCodes builds separate filters in
        /// validlevels; it depends on the code plan and is set in the constructor.
        /// </summary>
        private static int i_arealevel;
        private static string s_codeplannameadmin;
        private static string s_showwindowsasdialog;
        private static string s_documentlistviewtype = "Details";
        private static string s_imagelistviewtype = "Thumbnails";
        private static string s_debug = "N";
        private static bool b_showwindowsviewer = false;
        /// <summary>
        /// Where-fragments built by ValidCodes for all rights and for the delete, write and read
        /// privileges, plus the book and ADM categories. Each is either a bare 1 = 1 for full
        /// access or an OR of level-code conditions that also accepts rows with a null k1.
        /// </summary>
        private static string svalidareas = "";
        /// <summary>
        /// One where-fragment per level 1 to 5, built by ValidCodes for category U and read through
        /// ValidLevels with a one-based level. Entries above AreaLevel keep their previous text,
        /// which is empty at start.
        /// </summary>
        private static string[] validlevels = { "", "", "", "", "" };
        private static string svalidareas_slett = "";
        private static string svalidareas_skriv = "";
        private static string svalidareas_les = "";
        /// <summary>
        /// Built once by ValidDep: the plain filter tests jobbkat_k only, and the _both variant
        /// also accepts utf_avd with the same codes.
        /// </summary>
        private static string svaliddepartments = "";
        private static string svaliddepartments_both = "";
        /// <summary>
        /// Returned and replaced through AreaField; nothing else in this class reads it.
        /// </summary>
        private static string sareafield = "k1";
        private static string svalidareas_adm = "";
        private static string svalidareas_book = "";
        private static string svalidplanttreeobjects = "";
        private static bool b_showObjFolders = false;
        private static string s_langsuffix = "no";
        private static string jtreportpath;
        private static string jtreportfiletype;
        /// <summary>
        /// Fallback for the report path. ReadIniFile replaces it with the process TEMP variable,
        /// and a JTTempPath argument can replace it again.
        /// </summary>
        private static string jttemppath = "c:\\temp";
        private static string externaldbpath = "";
        private static bool winMapLink = false;
        private static string winMapLinkSourceConnection = "";
        private static string winMapLinkDestConnection = "";
        private static string jtdbversion = "";
        private static string jtformtitle;
        private static string jtformicon="Park";
        /// <summary>
        /// Licence count. It stays 1 unless CheckLicense accepts a licence typed in by the user,
        /// the only place that writes it.
        /// </summary>
        private static int i_jtantlis = 1;
        private static bool b_xe = false;
        private static bool b_checkguarantee = false;
        /// <summary>
        /// Public flags that other code can set; the constructor sets testcode to true whenever it
        /// loads parameters.
        /// </summary>
        public static bool testcode = false;
        public static bool CheckDatabaseVersion = true;
        public static string db_desimaltegn = ".";
        /// <summary>
        /// Storage flags for images, thumbnails and documents. The constructor sets them from the
        /// ImageInDB, THBInDB and DocumentInDB parameters and chooses the FilePathInDB flags from
        /// whether a storage path is configured.
        /// </summary>
        private static bool b_imageindb = true;
        private static bool b_thbindb = true;
        private static bool b_docindb = true;
        private static bool b_docfiledb = false;
        private static bool b_imagefiledb = false;
        private static bool b_show_control_tooltip = true;
        private static bool b_show_listinwindow = false;
        private static string s_partlystatus = "D";
        /// <summary>
        /// Level prefix defaults. The constructor overwrites all ten with parameter values, which
        /// are null when a LevelPrefix parameter is missing.
        /// </summary>
        private static string s_levelprefix1 = "";
        private static string s_levelprefix2 = ".";
        private static string s_levelprefix3 = ".";
        private static string s_levelprefix4 = ".";
        private static string s_levelprefix5 = ".";
        private static string s_levelprefix6 = ".";
        private static string s_levelprefix7 = ".";
        private static string s_levelprefix8 = ".";
        private static string s_levelprefix9 = ".";
        private static string s_levelprefix10 = ".";
        private static bool b_showobjecturlinexplorer = false;
        private static bool b_usetreeforcodes = false;
        private static string s_usecodeandname = "3";
        private static bool b_usercreatejob = false;
        private static bool b_usermovejob = false;
        private static bool b_userplanjob = false;
        private static bool b_userclosejob = false;
        private static bool b_userpermitstart = false;
        private static bool b_userpermitend = false;
        /// <summary>
        /// Cache for ListGridShowText; the UserLanguage setter clears it so the text is fetched
        /// again in the new language.
        /// </summary>
        private static string s_listdatashowtext = null;
        private static string s_edocs = "N";
        private static string s_usefilenameasimagename = "N";
        private static string s_usefilenameasdocname = "N";
        private static string s_eDOCS_HTTP_Link = "";        
        private static string s_AgressoServerAdress = "";
        private static string s_NISServerAdress = "";
        /// <summary>
        /// Public level column names k1 to k5, readable and writable from other code.
        /// </summary>
        public static string s_k1_navn      = "k1";
        public static string s_k2_navn      = "k2";
        public static string s_k3_navn      = "k3";
        public static string s_k4_navn      = "k4";
        public static string s_k5_navn      = "k5";
        private static bool b_NORLALIXAgresso = false;
        private static bool b_IDAINTAdvanced = false;
        private static bool b_NISOko = false;
        private static string s_NISProgramPath = "";
        private static bool b_AskUseTodaysDateInFutureAO = false;
        private static string s_jobworkflow = "";
        private static string s_configtype = "";
        private static bool b_SimulerResultat = false;
		/// <summary>
		/// Week numbering settings. The constructor sets them from the DayOfWeek and
		/// CalendarWeekRule parameters and falls back to these same defaults for unknown values.
		/// </summary>
		private static System.Globalization.CalendarWeekRule cwr_calendarweekrule = System.Globalization.CalendarWeekRule.FirstFourDayWeek;
		private static System.DayOfWeek dow_dayofweek = System.DayOfWeek.Monday;
        private static bool b_useinifile = true;
        /// <summary>
        /// Folder from an OracleClientPath argument; when it is set, ReadIniFile points TNS_ADMIN
        /// and the front of PATH at it.
        /// </summary>
        private static string s_oraclepath = "";
        private static bool b_usecache = false;
        private static string myresourceid = "0";
        private static string defaultskin = "Office 2010 Silver";
        private static string mydepartment = "";
        private static string myfullname = "";
        private static bool b_usesamewindow = true;
        private static bool b_allowquickplan = false;
        private static bool b_allowquickexecution = false;
        private static bool b_wowizdetailchecked = false;
        private static bool b_wowizdetaildisabled = false;
        /// <summary>
        /// Kept as text. The ContinuousPageNumbering parameter replaces it, and a missing or blank
        /// parameter makes it false rather than this true default.
        /// </summary>
        private static string s_continuospagenumbering = "true";
        private static bool b_allowpartialexecution = false;
        private static bool b_forceexecutioninorder = true;
        private static bool b_savelogon = false;
        private static bool b_allowmultiplejobbspes_k = false;
        private static bool b_addinitials = false;
        private static bool b_isosuer = false;
        private static string s_excelextension = "XLS";
        private static string timemessage = "";
        /// <summary>
        /// Column name used for timestamps; the constructor switches it to timestamp_field when SQL
        /// Server is the provider.
        /// </summary>
        public static string timestampfieldname = "timestamp";
        private static bool b_useimagesinlist = false;
        private static bool b_handlelistgriddoubleclickevent = true;
        /// <summary>
        /// Ten slots that IniArgs overwrites in place with the space-separated tokens of s_jtargs;
        /// slots without a token keep their earlier text.
        /// </summary>
        private static string[] jtargs = {"Test1=Temp","Test2=Temp","Test3=Temp","Test4=Temp","Test5=Temp","Test6=Temp","Test7=Temp","Test8=Temp","Test9=Temp","Test10=Temp"};
        private static string jtdebugmode = "N";
        /// <summary>
        /// Named arguments behind JTArgs. ParseJTParameter and ReadIniFile use it without a null
        /// check, so a Hashtable must be assigned before any argument is parsed.
        /// </summary>
        private static Hashtable jtarguments;
        private static string s_def_metatype = "FDV_KRAFT";

        private static string vismaEDIpath;
        private static string s_documentdbpath = null;
        private static string s_imagedbpath = null;
        private static string s_okoperiodtype;
        private static int i_workhours = 7;
        private static int i_AO_min=0;
        private static int i_AO_max = 0;
        private static string s_osuser;
        private static string logpath; 
        private static string endpointAO;
        private static string endpointEQ;
        private static string csvpath;

        private static string s_condrelation;
        private static string s_defmoderelation;
        private static string s_admincodesfornc;
        private static string s_defcauserelation;
        private static string s_myworkordername;
        private static string s_myworkordercode;
        /// <summary>
        /// Cache of GetObjectPrivs results keyed by type, with dir appended for the direct-SQL
        /// form.
        /// </summary>
        public static Hashtable ht_objprivs;
        private static string sjtscreenres;
        private static string smtphost;
        private static string smtpport;
        private static string smtpusedefaultcredentials;
        private static string connecttomapurl;
        private static bool b_jtreadonly = false;        
        private static string s_defectjobCAasOrder;
        private static string s_defaultCostcentre;

        /// <summary>
        /// Filled lazily by SetPrivilegiesForParkObjects. The two where-strings below are built
        /// once from these lists and then kept.
        /// </summary>
        private static List<string> validProGroups;
        private static List<string> validProTowns;
        private static List<ValidUserObject> _ValidObjectsForUser;
        private static int _ProLandLevel;
        private static int _ProLandGroupLevel;
        private static int _ProTownLevel;
        private static string prolandgroupwhere;
        private static string protowngroupwhere;
        /// <summary>
        /// Created once by AddDictionary; later calls find it non-null and leave it as it is.
        /// </summary>
        public static SharedDictionaryStorage sharedDictionaryStorage1;

        public const string kFentaFenAppType = "FentaFen";

       

        /// <summary>
        /// Loads nothing: StartDataOK stays null and the static state is left as it was.
        /// </summary>
        public cStartData() {}

        /// <summary>
        /// Delegates with isGUI true, so the spell-check dictionaries are loaded as well.
        /// </summary>
        public cStartData(JTDBConn.cDBConn conn, string sUsername)
            :this(conn, sUsername, true)
        {
            
        }

        /// <summary>
        /// Loads the start data for sUsername over conn in this order: customer row, licence and
        /// version checks, jtparameters, typed parameter fields, module list, user row, person row,
        /// then area and department filters. Each step relies on the ones before it, because
        /// GetJTParameter switches from direct queries to the in-memory table once jtparameters is
        /// loaded, and the area filters use DBOwner and AreaLevel set earlier. JTUser must already
        /// be set.
        /// </summary>
        public cStartData(JTDBConn.cDBConn conn, string sUsername, bool isGUI)
        {

            try
            {
                // The start result stays OK unless one of the catch blocks at the end replaces it.
                startdataok = "OK";
                string s_status = "OK";
                // A fresh DataSet drops every table of an earlier load, so the privilege checks
                // see only what this run reads.
                startdata = new DataSet();
                //Sjekk om alle har tilgang til tabellen;
                s_status = conn.GetDataSet(ref startdata, "jt_kunde", "select * from jt_kunde");
                // A failing customer query means this user cannot read the table. Only the owner
                // may go on, and then in update mode.
                if(s_status!="OK")
                {
                    // When dba_users can be read and holds no account with the default owner name,
                    // the current user is treated as the owner.
                    if (HelpClasses.GetDBInt("select count(*) from dba_users") > 0 && HelpClasses.GetDBInt("select count(*) from dba_users where username = 'DRAVORIA'") == 0)
                    {
                        jtdbowner = JTUser;
                    }

                    // For anyone but the owner this throws, and the cDBException catch turns the
                    // text into StartDataOK.
                    if (JTUser.ToUpper() == DBOwner.ToUpper())
                    {
                        JTAppType = "DortaZaDBUpdate";
                    }
                    else
                    {
                        throw new cDBException(cJTApplicationText.GetJTText("DBNOTUPDATED"));
                    }
                    // Version recorded for update mode when the customer row cannot be read.
                    jtdbversion = "7.0.0";
                }
                else
                {
                    // Exactly one customer row is required; zero or several rows are handled like
                    // an unreadable table.
                    if (startdata.Tables[0].Rows.Count != 1)
                    {
                        if (JTUser.ToUpper() == DBOwner.ToUpper())
                        {
                            JTAppType = "DortaZaDBUpdate";
                        }
                        else
                        {
                            throw new cDBException(cJTApplicationText.GetJTText("DBNOTUPDATED"));
                        }
                        jtdbversion = "7.0.0";
                    }
                }

                // Update mode skips the licence, version and application-name handling here, and
                // the later block skips all parameter and user loading.
                if (JTAppType != "DortaZaDBUpdate")
                {
                    String tmpid = startdata.Tables[0].Rows[0]["kundenr"].ToString();
                    // Customer 1000 on one literal Windows domain skips the call, and CheckLicense
                    // itself also accepts customer 1000 anywhere. With b_newdb false, a mismatch
                    // makes CheckLicense ask the user for a licence and store it.
                    if (tmpid=="1000" && Environment.UserDomainName == "CORP.example")
                    { }
                    else if (!CheckLicense(conn, startdata.Tables[0].Rows[0]["kundenr"].ToString(), startdata.Tables[0].Rows[0]["lisensid"].ToString(), startdata.Tables[0].Rows[0]["antlis"].ToString(),false))
                    {
                        throw new cDBException(cJTApplicationText.GetJTText("NOTVALIDLICENSE"));
                    }


                    jtdbversion = startdata.Tables[0].Rows[0]["dbversjon"].ToString();

                    // Version differences are ignored while a debugger is attached or after
                    // CheckDatabaseVersion has been set false.
                    if (jtdbversion != jtappversion && !Debugger.IsAttached)
                    {
                        if (CheckDatabaseVersion)
                        {
                            if (JTUser.ToUpper() == DBOwner.ToUpper())
                            {
                                JTAppType = "DortaZaDBUpdate";
                                // In the message text, #1 becomes the application version and #2
                                // the database version.
                                cUserMessage.ShowMessage(cJTApplicationText.GetJTText("DBUPDATE").Replace("#1", jtappversion).Replace("#2", jtdbversion));
                            }
                            else
                            {
                                throw new cDBException(cJTApplicationText.GetJTText("DBNOTUPDATED").Replace("#1", jtappversion).Replace("#2", jtdbversion));
                            }
                        }
                    }

                    // The appnavn column is optional. Both branches keep the same main name and
                    // differ only in how jtapptype is settled. When the column does not match, any
                    // app type from the arguments stays, except the one literal replaced below.
                    if (startdata.Tables[0].Columns.Contains("appnavn") && startdata.Tables[0].Rows[0]["appnavn"].ToString() == kFentaFenAppType)
                    {
                        jtappmainname = "GARDETO Park";
                        jtapptype = kFentaFenAppType;
                    }
                    else
                    {
                        jtappmainname = "GARDETO Park";
                        if (jtapptype == "GARDETO")
                        {
                            jtapptype = kFentaFenAppType;
                        }
                    }
                }

                // Reads the raw fields, so while the provider type is still the OLEDB default,
                // only a dbprovider value of SQLServer selects the other timestamp name.
                if (dbprovider == "SQLServer" || dbprovidertype == "SQLServer")
                {
                    timestampfieldname = "timestamp_field";
                    
                }

                if (JTAppType != "DortaZaDBUpdate")
                {
                    // Once this table is in startdata, GetJTParameter answers from memory instead
                    // of querying on each call, unless the user's debug flag is J.
                    s_status = conn.GetDataSet(ref startdata, "jtparameters", "select parametername, parametervalue from jtparameters");
                    if (s_status != "OK")
                    {
                        throw new cDBException(s_status);
                    }

                    // DBOwner is read first because the area and department filters and the catch
                    // blocks compare JTUser with it.
                    string s_val = GetJTParameter("DBOwner");
                    if (s_val != null && s_val.Length > 0)
                    {
                        jtdbowner = s_val;
                    }
                    else
                    {
                        jtdbowner = "DRAVORIA";
                    }
                    s_val = GetJTParameter("ImageDBPath");

                    // The setter also passes the path to cLobEvents, and the ImageInDB handling
                    // further down reads it back from there.
                    ImageDBPath = s_val;

                    s_val = GetJTParameter("DocumentDBPath");
                    DocumentDBPath = s_val;
                    //Option for sending SMTP emails (path to SMTP-server on a client)
                    s_val = GetJTParameter("SMTPHost");
                    SMTPHost = s_val;

                    s_val = GetJTParameter("SMTPPort");
                    SMTPPort = s_val;

                    s_val = GetJTParameter("SMTPUseDefaultCredentials");
                    SMTPUseDefaultCredentials = s_val;

                    s_val = GetJTParameter("ConnectToMapURL");
                    ConnectToMapURL = s_val;

                    s_val = GetJTParameter("JobWorkFlow");
                    JobWorkFlow = s_val;

                    s_val = GetJTParameter("CondRelation");
                    CondRelation = s_val;

                    s_val = GetJTParameter("WorkingHours");
                    WorkingHours = cFunctions.ObjectIdToInt(s_val);

                    s_val = GetJTParameter("DefectModeRelation");
                    DefectModeRelation = s_val;

                    s_val = GetJTParameter("DefectCauseRelation");
                    DefectCauseRelation = s_val;

                    s_val = GetJTParameter("AdminCodesForNC");
                    AdminCodesForNC = s_val;

                    s_val = GetJTParameter("OKOPeriodType");
                    OkoPeriodType = s_val;

                    s_val = GetJTParameter("ConfigType");
                    ConfigType = s_val;

                    s_val = GetJTParameter("AgressoServerAdress");
                    AgressoServerAdress = s_val;

                    s_val = GetJTParameter("NISServerAdress");
                    NISServerAdress = s_val;

                    s_val = GetJTParameter("NISProgramPath");
                    NISProgramPath = s_val;

                    // ExcelExtension keeps its XLS default only when the parameter row is missing;
                    // a present value is upper-cased.
                    if (GetJTParameter("ExcelExtension") != null)
                    {
                        s_excelextension = (GetJTParameter("ExcelExtension")).ToUpper();
                    }

                    // These assignments have no fallback, so a missing parameter replaces the
                    // Details and Thumbnails defaults with null.
                    s_documentlistviewtype = GetJTParameter("DocumentDefaultViewType");

                    s_imagelistviewtype = GetJTParameter("ImageDefaultViewType");

                    s_wizardforfastop = GetJTParameter("WizardForFastOp");

                    s_levelprefix1 = GetJTParameter("LevelPrefix1");
                    s_levelprefix2 = GetJTParameter("LevelPrefix2");
                    s_levelprefix3 = GetJTParameter("LevelPrefix3");
                    s_levelprefix4 = GetJTParameter("LevelPrefix4");
                    s_levelprefix5 = GetJTParameter("LevelPrefix5");
                    s_levelprefix6 = GetJTParameter("LevelPrefix6");
                    s_levelprefix7 = GetJTParameter("LevelPrefix7");
                    s_levelprefix8 = GetJTParameter("LevelPrefix8");
                    s_levelprefix9 = GetJTParameter("LevelPrefix9");
                    s_levelprefix10 = GetJTParameter("LevelPrefix10");

                    

                    try
                    {
                        // Convert.ToInt32 returns 0 for a missing parameter and throws only for
                        // text that is not a number, so the fallback 5 applies to bad values, not
                        // to absent ones.
                        i_noofequiplevels = Convert.ToInt32(GetJTParameter("NoOfLevelsEquip"));
                    }
                    catch
                    {
                        i_noofequiplevels = 5;
                    }


                    try
                    {
                        // Same rule for the shown levels: an absent value gives 0, a non-numeric
                        // one gives 5.
                        i_minshownlevel = Convert.ToInt32(GetJTParameter("MinShownLevel"));
                    }
                    catch
                    {
                        i_minshownlevel = 5;
                    }
                    try
                    {
                        i_maxshownlevel = Convert.ToInt32(GetJTParameter("MaxShownLevel"));
                    }
                    catch
                    {
                        i_maxshownlevel = 5;
                    }

                    s_codeplanname = GetJTParameter("EquipCodePlan");
         

                    try
                    {
                        i_noofadminlevels = Convert.ToInt32(GetJTParameter("NoOfLevelsAdmin"));
                    }
                    catch
                    {
                        i_noofadminlevels = 5;
                    }
                    try
                    {
                        i_minshownleveladmin = Convert.ToInt32(GetJTParameter("MinShownLevelAdmin"));
                    }
                    catch
                    {
                        i_minshownleveladmin = 5;
                    }
                    try
                    {
                        i_maxshownleveladmin = Convert.ToInt32(GetJTParameter("MaxShownLevelAdmin"));
                    }
                    catch
                    {
                        i_maxshownleveladmin = 5;
                    }
                    // With the EBL code plan and 8 equipment levels the area level is 8 - 5 = 3,
                    // so ValidCodes builds per-level filters for k1 to k3. Any other plan gives 1,
                    // meaning only the k1 filter.
                    if (s_codeplanname == "EBL")
                    {
                        i_arealevel = i_noofequiplevels - 5;
                    }
                    else
                    {
                        i_arealevel = 1;
                    }
                    s_codeplannameadmin = GetJTParameter("AdminCodePlan");

                    // Only a value of N changes the flag; any other value leaves b_xe as it was.
                    s_val = GetJTParameter("UseOldJS");
                    if (s_val == "N")
                    {
                        b_xe = true;
                    }

                    // This can only switch the form cache on; the user's debug column read later
                    // can switch it on with C or off with J.
                    s_val = GetJTParameter("UseFormCache");
                    if (s_val == "J")
                    {
                        b_usecache = true;
                    }


                    s_defaultCostcentre = GetJTParameter("DefaultCostCentre");
					
					s_partlystatus = GetJTParameter("PartlyStatus");

                    s_showwindowsasdialog = GetJTParameter("ShowAllWindowsAsDialog");

                    // Read now and applied after the person row is loaded, because the
                    // JTPersonNavn choice needs the full name from that row.
                    String s_param = GetJTParameter("MyNameType");

                    {
                        String s_nsver = "";
                        // The version text comes from one task-type row; a failing query aborts
                        // the start.
                        s_status = conn.GetText("select ns_version from std_tasktype where tasktype_code = 'ZK1'", ref s_nsver);
                        if (s_status != "OK")
                        {
                            throw new cDBException(s_status);
                        }
                        if (s_nsver == "")
                        {
                            NS3420version = "<not loaded>";
                        }
                        else
                        {
                            // Splits the stored value after four characters, so ABCDEF becomes
                            // ABCD-EF. A value shorter than six characters throws, and the general
                            // catch reports it.
                            NS3420version = s_nsver.Substring(0, 4) + "-" + s_nsver.Substring(4, 2);
                        }
                    }
                    DataSet pdata = new DataSet();
                    // Person data is matched on JTUser as stored, with quotes doubled by SqlText;
                    // a second query near the end matches the upper-cased login name instead.
                    s_status = conn.GetDataSet(ref pdata, "t146person", "select person_k, person_t, avd, objectid from t146person where brukerid = '" + SqlText(JTUser) + "'");
                    if (s_status != "OK")
                    {
                        throw new cDBException(s_status);
                    }
                    
                    // Only a single matching row is used; none or several leave the code, name,
                    // department and resource id at their previous values.
                    if (pdata.Tables[0].Rows.Count == 1)
                    {
                        s_myworkordercode = pdata.Tables[0].Rows[0][0].ToString();
                        myfullname = pdata.Tables[0].Rows[0][1].ToString();
                        mydepartment = pdata.Tables[0].Rows[0][2].ToString();
                        myresourceid = pdata.Tables[0].Rows[0][3].ToString();
                    }

                    // OracleUser names work orders by the login and JTPersonNavn by the full name.
                    // JTPersonInit and unknown values leave MyName as it was, and a missing
                    // parameter clears it.
                    if (s_param != null && s_param.Length > 0)
                    {
                        if (s_param == "OracleUser")
                        {
                            s_myworkordername = JTUser;
                        }
                        else if (s_param == "JTPersonNavn")
                        {
                            s_myworkordername = myfullname;
                        }
                        else if (s_param == "JTPersonInit")
                        {
                        }
                    }
                    else
                    {
                        s_myworkordername = null;
                    }

                    //Week rule
                    s_val = GetJTParameter("DayOfWeek");

                    // Any value not spelled exactly like an English day name, including a missing
                    // one, gives Monday.
                    switch (s_val)
                    {
                        case "Monday":
                            cStartData.DayOfWeek = System.DayOfWeek.Monday;
                            break;
                        case "Tuesday":
                            cStartData.DayOfWeek = System.DayOfWeek.Tuesday;
                            break;
                        case "Wednesday":
                            cStartData.DayOfWeek = System.DayOfWeek.Wednesday;
                            break;
                        case "Thursday":
                            cStartData.DayOfWeek = System.DayOfWeek.Thursday;
                            break;
                        case "Friday":
                            cStartData.DayOfWeek = System.DayOfWeek.Friday;
                            break;
                        case "Saturday":
                            cStartData.DayOfWeek = System.DayOfWeek.Saturday;
                            break;
                        case "Sunday":
                            cStartData.DayOfWeek = System.DayOfWeek.Sunday;
                            break;
                        default:
                            cStartData.DayOfWeek = System.DayOfWeek.Monday;
                            break;
                    }
                    //CalendarWeekRule
                    s_val = GetJTParameter("CalendarWeekRule");

                    // Only FirstFullWeek and FirstDay are recognised; everything else gives
                    // FirstFourDayWeek.
                    switch (s_val)
                    {
                        case "FirstFullWeek":
                            cStartData.CalendarWeekRule = System.Globalization.CalendarWeekRule.FirstFullWeek;
                            break;
                        case "FirstDay":
                            cStartData.CalendarWeekRule = System.Globalization.CalendarWeekRule.FirstDay;
                            break;
                        default:
                            cStartData.CalendarWeekRule = System.Globalization.CalendarWeekRule.FirstFourDayWeek;
                            break;
                    }


                    // The user's pictureviewer column, read later, can override this parameter.
                    s_val = GetJTParameter("UseWindowsPictureViewer");
                    if (s_val == "true")
                    {
                        b_showwindowsviewer = true;
                    }
                    else
                    {
                        b_showwindowsviewer = false;
                    }

                    // Images go to the database when the parameter is true. Otherwise a configured
                    // ImageDBPath means only the file path is stored in the database, and without
                    // a path images are stored in the database after all.
                    s_val = GetJTParameter("ImageInDB");
                    if (s_val == "true")
                    {
                        ImageInDB = true;
                    }
                    else
                    {
                        ImageInDB = false;

                        if (cLobEvents.ImageDBPath == null || cLobEvents.ImageDBPath.Length == 0)
                        {
                            ImageFilePathInDB = false;
                            ImageInDB = true;
                        }
                        else
                        {
                            ImageFilePathInDB = true;
                        }
                    }

                    // AO_Slutt and AO_Start give the upper and lower bounds read through AO_max
                    // and AO_min; missing or non-numeric values give 0.
                    try
                    {
                        i_AO_max = Convert.ToInt32(GetJTParameter("AO_Slutt"));
                    }
                    catch
                    {
                        i_AO_max = 0;
                    }
                       try
                    {
                        i_AO_min = Convert.ToInt32(GetJTParameter("AO_Start"));
                    }
                    catch
                    {
                        i_AO_min = 0;
                    }



                    // Most flags below accept only one exact spelling, some true and others J, and
                    // the test is case-sensitive. GetJTParameterBool instead accepts j, yes or
                    // true in any case.
                    s_val = GetJTParameter("CheckGuarantee");
                    if (s_val == "true")
                    {
                        b_checkguarantee = true;
                    }
                    else
                    {
                        b_checkguarantee = false;
                    }
                    s_val = GetJTParameter("UseSameWindowForList");
                    if (s_val == "J")
                    {
                        b_usesamewindow = true;
                    }
                    else
                    {
                        b_usesamewindow = false;
                    }

                    // A missing parameter gives false.
                    b_useimagesinlist = GetJTParameterBool("UseImagesInList");

                    s_val = GetJTParameter("AllowQuickPlan");
                    if (s_val == "J")
                    {
                        b_allowquickplan = true;
                    }
                    else
                    {
                        b_allowquickplan = false;
                    }
                    s_val = GetJTParameter("AllowQuickExecution");
                    if (s_val == "J")
                    {
                        b_allowquickexecution = true;
                    }
                    else
                    {
                        b_allowquickexecution = false;
                    }
                    s_val = GetJTParameter("AllowPartialExecution");
                    if (s_val == "J")
                    {
                        b_allowpartialexecution = true;
                    }
                    else
                    {
                        b_allowpartialexecution = false;
                    }

                    s_val = GetJTParameter("wowizdetailchecked");
                    if (s_val == "J")
                    {
                        b_wowizdetailchecked = true;
                    }
                    else
                    {
                        b_wowizdetailchecked = false;
                    }
                    s_val = GetJTParameter("wowizdetaildisabled");
                    if (s_val == "J")
                    {
                        b_wowizdetaildisabled = true;
                    }
                    else
                    {
                        b_wowizdetaildisabled = false;
                    }
                    s_val = GetJTParameter("AllowMultipleJobbspesK");
                    if (s_val == "J")
                    {
                        b_allowmultiplejobbspes_k = true;
                    }
                    else
                    {
                        b_allowmultiplejobbspes_k = false;
                    }
                    s_val = GetJTParameter("ForceExecutionInOrder");
                    if (s_val == "J")
                    {
                        b_forceexecutioninorder = true;
                    }
                    else
                    {
                        b_forceexecutioninorder = false;
                    }
                    s_val = GetJTParameter("AskUseTodaysDateInFutureAO");
                    if (s_val == "J")
                    {
                        b_AskUseTodaysDateInFutureAO = true;
                    }
                    else
                    {
                        b_AskUseTodaysDateInFutureAO = false;
                    }
                    s_val = GetJTParameter("NORLALIXAgresso");
                    if (s_val == "J")
                    {
                        b_NORLALIXAgresso = true;
                    }
                    else
                    {
                        b_NORLALIXAgresso = false;
                    }
                    s_val = GetJTParameter("AddInitialsEmail");
                    if (s_val == "J")
                    {
                        b_addinitials = true;
                    }
                    else
                    {
                        b_addinitials = false;
                    }
                    s_val = GetJTParameter("IDAINTadvanced");
                    if (s_val == "J")
                    {
                        b_IDAINTAdvanced = true;
                    }
                    else
                    {
                        b_IDAINTAdvanced = false;
                    }
                    s_val = GetJTParameter("NISOko");
                    if (s_val == "J")
                    {
                        b_NISOko = true;
                    }
                    else
                    {
                        b_NISOko = false;
                    }
                    s_val = GetJTParameter("WinMapLink");
                    if (s_val == "J")
                    {
                        WinMapLink = true;
                    }
                    else
                    {
                        WinMapLink = false;
                    }
                    s_val = GetJTParameter("SimulerResultat");
                    if (s_val == "J")
                    {
                        b_SimulerResultat = true;
                    }
                    else
                    {
                        b_SimulerResultat = false;
                    }


                    // Thumbnails have no path fallback: anything but true keeps them out of the
                    // database.
                    s_val = GetJTParameter("THBInDB");
                    if (s_val == "true")
                    {
                        THBInDB = true;
                    }
                    else
                    {
                        THBInDB = false;
                    }

                    // Unlike images, a missing DocumentDBPath does not switch DocumentInDB back to
                    // true; it only leaves DocumentFilePathInDB false.
                    s_val = GetJTParameter("DocumentInDB");
                    if (s_val == "true")
                    {
                        DocumentInDB = true;
                    }
                    else
                    {
                        DocumentInDB = false;

                        if (cLobEvents.DocumentDBPath==null || cLobEvents.DocumentDBPath.Length==0)
                        {
                            DocumentFilePathInDB = false;
                        }
                        else
                        {
                            DocumentFilePathInDB=true;
                        }
                    }

                    // Accepts Yes or true; any other spelling, such as yes or True, counts as off.
                    s_val = GetJTParameter("UseTreeForCodes");
                    if (s_val == "Yes" || s_val == "true")
                    {
                        b_usetreeforcodes = true;
                    }
                    else
                    {
                        b_usetreeforcodes = false;
                    }

                    // The string settings below keep the parameter text when it has any non-blank
                    // character and otherwise take the literal in the else branch.
                    s_val = GetJTParameter("ContinuousPageNumbering");
                    if (s_val != null && s_val.Trim() != string.Empty) {
                        s_continuospagenumbering = s_val;
                    } else {
                        s_continuospagenumbering = "false";
                    }

                    s_val = GetJTParameter("eDOCS");
                    if (s_val != null && s_val.Trim() != string.Empty) {
                        s_edocs = s_val;
                    } else {
                        s_edocs = "N";
                    }

                    s_val = GetJTParameter("UseFilenameAsDocname");
                    if (s_val != null && s_val.Trim() != string.Empty) {
                        s_usefilenameasdocname = s_val;
                    } else {
                        s_usefilenameasdocname="N";
                    }

                    s_val = GetJTParameter("UseFilenameAsImagename");
                    if (s_val != null && s_val.Trim() != string.Empty)
                    {
                        s_usefilenameasimagename= s_val;
                    }
                    else
                    {
                        s_usefilenameasimagename = "N";
                    }

                    s_val = GetJTParameter("eDOCS_HTTP_Link");
                    if (s_val != null && s_val.Trim() != string.Empty) {
                        s_eDOCS_HTTP_Link = s_val;
                    } else {
                        s_eDOCS_HTTP_Link = string.Empty;
                    }

                    s_val = GetJTParameter("UseCodeAndName");
                    if (s_val != null && s_val.Trim() != string.Empty)
                    {
                        s_usecodeandname = s_val;
                    }
                    else
                    {
                        s_usecodeandname = "3";
                    }

                    // ShowObjectURLInExplorer: Yes (or True) / No (or False) - if calls are shown when explorer is started (default is No)
                    s_val = GetJTParameter("ShowObjectURLInExplorer");
                    // Same Yes-or-true rule as UseTreeForCodes.
                    if (s_val == "Yes" || s_val == "true") {
                        b_showobjecturlinexplorer = true;
                    } else {
                        b_showobjecturlinexplorer = false;
                    }
                    // AllowSaveLogonLocally: Yes (or True) / No (or False) - if save logon button is accessible (default is No)
                    s_val = GetJTParameter("AllowSaveLogonLocally");
                    // This can only turn SaveLogon off; an allowed value leaves whatever was set
                    // before.
                    if (s_val != "Yes" && s_val != "true") {
                        SaveLogon = false;
                    }

                    // For DEBUG only
                    testcode = true;

                    //Sjekk moduler
                    s_status = conn.GetDataSet(ref startdata, "t131moduler", "select modul from t131moduler");
                    // t131moduler lists the modules that are under privilege control;
                    // CheckOneModule looks module names up in it.
                    if (s_status != "OK")
                    {
                        throw new cDBException(s_status);
                    }

                    //Sjekk brukerdata
                    string s_where="";

                    
                    
                    // Both sides are upper-cased so the login matches regardless of case, and
                    // SqlText doubles any quote in the name.
                    s_where = "select * from t11bruker where upper(brukerid) = '" + SqlText(sUsername.ToUpper())+"'";

                    s_status = conn.GetDataSet(ref startdata, "t11bruker",s_where);

                    if (s_status != "OK")
                    {
                        throw new cDBException(s_status);
                    }

                    // When the login has no row, the OS_AUTHENT_PREFIX text is removed from the
                    // whole query and the lookup repeats, so a login OPS$ABC is found as ABC.
                    if (startdata.Tables["t11bruker"].Rows.Count == 0) {
                        string s_prefix=GetJTParameter("OS_AUTHENT_PREFIX");
                        if (s_prefix != null)
                        {
                            s_status = conn.GetDataSet(ref startdata, "t11bruker", s_where.Replace(s_prefix, ""));

                            if (s_status != "OK")
                            {
                                throw new cDBException(s_status);
                            }
                        }

                    }

                    // Exactly one user row must remain, because the privilege methods all read
                    // Rows[0] of this table.
                    if (startdata.Tables["t11bruker"].Rows.Count != 1)
                    {
                        //Missing user info
                        throw new cDBException("DBEMISSINGUSERINFO");
                    }

                    if (UserSetup.Tables["t11bruker"].Rows[0]["status"].ToString() == "I")
                    {
                        throw new cDBException("This user is not active - can not start the application");
                    }

                    i_userimage = UserSetup.Tables["t11bruker"].Rows[0]["userimage"].ToString();
                    s_debug = UserSetup.Tables["t11bruker"].Rows[0]["debug"].ToString();

                    // The debug column also switches the cache: C turns the form cache on, and J
                    // turns it off and makes GetJTParameter query the database on every call.
                    // Other values keep the UseFormCache choice.
                    if (s_debug == "C")
                    {
                        b_usecache = true;
                    }
                    else if (s_debug == "J")
                    {
                        b_usecache = false;
                    }

                    s_userlanguage = "Norwegian";

                    // Each flag read from the user row here is only ever set to true by this code;
                    // an N or empty column leaves the earlier value.
                    string s = UserSetup.Tables["t11bruker"].Rows[0]["samlemapper"].ToString();
                    if (s.Length > 0 && s == "Y")
                    {
                        b_showObjFolders = true;
                    }

                    s = UserSetup.Tables["t11bruker"].Rows[0]["createjob_priv"].ToString();
                    if (s.Length > 0 && s == "J")
                    {
                        b_usercreatejob = true;
                    }
                    s = UserSetup.Tables["t11bruker"].Rows[0]["movejob_priv"].ToString();
                    if (s.Length > 0 && s == "J")
                    {
                        b_usermovejob = true;
                    }
                    s = UserSetup.Tables["t11bruker"].Rows[0]["planjob_priv"].ToString();
                    if (s.Length > 0 && s == "J")
                    {
                        b_userplanjob = true;
                    }
                    s = UserSetup.Tables["t11bruker"].Rows[0]["closejob_priv"].ToString();
                    if (s.Length > 0 && s == "J")
                    {
                        b_userclosejob = true;
                    }
                    s = UserSetup.Tables["t11bruker"].Rows[0]["permitstart_priv"].ToString();
                    if (s.Length > 0 && s == "J")
                    {
                        b_userpermitstart = true;
                    }
                    s = UserSetup.Tables["t11bruker"].Rows[0]["permitend_priv"].ToString();
                    if (s.Length > 0 && s == "J")
                    {
                        b_userpermitend = true;
                    }

                    // An empty language falls back to Norsk, which SetLangSuffix maps to no.
                    s_userlanguage = UserSetup.Tables["t11bruker"].Rows[0]["sprak"].ToString();
                    if (s_userlanguage == null || s_userlanguage.Length == 0)
                    {
                        s_userlanguage = "Norsk";
                    }

                    // An empty report folder falls back to the temp path, which ReadIniFile may
                    // already have set from TEMP.
                    jtreportpath = UserSetup.Tables["t11bruker"].Rows[0]["repfilename"].ToString();
                    if (jtreportpath == null || jtreportpath.Length == 0)
                    {
                        jtreportpath = jttemppath;
                    }

                    // An empty report file type falls back to PDF.
                    jtreportfiletype = UserSetup.Tables["t11bruker"].Rows[0]["repfiletype"].ToString();
                    if (jtreportfiletype == null || jtreportfiletype.Length == 0)
                    {
                        jtreportfiletype = "PDF";
                    }




                    // The order matters: the suffix must come from the final language before
                    // SetCulture uses it, and the date format is read only after the culture is
                    // set.
                    SetLangSuffix();
                    cJTApplicationText.SetCulture(s_langsuffix);
                    s_langdateformat = JTRes.cJTApplicationTextRes.LangDateFormat;

                    string s_picview = UserSetup.Tables["t11bruker"].Rows[0]["pictureviewer"].ToString();

                    // A non-empty pictureviewer column overrides UseWindowsPictureViewer: JT
                    // selects the built-in viewer, any other value the Windows one.
                    if (s_picview != null && s_picview.Length > 0)
                    {
                        if (s_picview == "JT")
                        {
                            b_showwindowsviewer = false;
                        }
                        else
                        {
                            b_showwindowsviewer = true;
                        }
                    }


                    // This query reuses the t146person table name inside startdata and matches the
                    // upper-cased login. The department is upper-cased too, and it is null when no
                    // row exists.
                    s_status = conn.GetDataSet(ref startdata, "t146person", "select avd from t146person where brukerid = '" + SqlText(sUsername.ToUpper()) + "'");

                    if (s_status != "OK")
                    {
                        throw new cDBException(s_status);
                    }

                    if (startdata.Tables["t146person"].Rows.Count > 0)
                    {
                        suserdep = startdata.Tables["t146person"].Rows[0]["avd"].ToString().ToUpper();
                    }
                    else
                    {
                        suserdep = null;
                    }



                    // Runs last because ValidCodes and ValidDep depend on DBOwner, AreaLevel and
                    // the user loaded above.
                    UpdateValidAreaCodes(conn);
                    // Callers without a GUI skip the spell-check dictionaries.
                    if (isGUI)
                    {
                        AddDictionary();
                    }
                }
            }
            catch (cDBException e)
            {
                // Start errors do not block the owner: the app switches to update mode and shows
                // the message. Other users get the message in StartDataOK, and the caller decides
                // what to do.
                if (JTUser.ToUpper() == DBOwner.ToUpper())
                {
                    JTAppType = "DortaZaDBUpdate";
                    cUserMessage.ShowMessage(e.JTMessage);
                }
                else
                {
                    startdataok = e.JTMessage;
                }
            }
            catch (Exception e)
            {
                if (JTUser.ToUpper() == DBOwner.ToUpper())
                {
                    JTAppType = "DortaZaDBUpdate";
                    cUserMessage.ShowMessage(e.Message);
                }
                else
                {
                    // Unexpected errors also carry the stack trace in StartDataOK.
                    startdataok = cJTApplicationText.GetJTText("INVALIDSTARTDATA") + "Stacktrace: " + e.StackTrace;
                }
            }
        }

        /// <summary>
        /// Public, so other code can rebuild the area filters for the current JTUser. ValidDep only
        /// builds when the department filter is still empty, so a second call keeps the department
        /// filter from the first.
        /// </summary>
        public static void UpdateValidAreaCodes(JTDBConn.cDBConn conn)
        {
            svalidareas = cStartData.ValidCodes(conn, "U", "All");
            svalidareas_slett = cStartData.ValidCodes(conn, "U", "Slett");
            svalidareas_skriv = cStartData.ValidCodes(conn, "U", "Skriv");
            svalidareas_les = cStartData.ValidCodes(conn, "U", "Les");

            // Books use category D and administrative codes category ADM; both use the All
            // privilege.
            svalidareas_book = cStartData.ValidCodes(conn, "D", "All");
            svalidareas_adm = cStartData.ValidCodes(conn, "ADM", "All");

            // Skipped only when svalidareas is exactly the text (1 = 1). ValidCodes returns full
            // access as a bare 1 = 1, without parentheses.
            if (svalidareas != "(1 = 1)")
            {
                svalidplanttreeobjects = cStartData.GetObjectTreeAreas(conn, "U");
            }
            cStartData.ValidDep(conn);
        }

        
        /// <summary>
        /// Level 1 has no separator. Levels 2 to 5 take sSeparators at that index, so level 3 reads
        /// index 3, and any other level gives a dot. The category is not consulted.
        /// </summary>
        public static string Separators(string sCategori, int iLevel)
        {
            if (iLevel == 1)
            {
                return "";
            }
            else if (iLevel > 1 && iLevel < 6)
            {
                return sSeparators[iLevel];
            }
            else
            {
                return ".";
            }
        }

        /// <summary>
        /// The shared start DataSet. It is null before any constructor has run, which some
        /// privilege checks test for.
        /// </summary>
        public static DataSet UserSetup
        {
            get
            {
                return startdata;
            }

        }

        /// <summary>
        /// The owner always gets J; everyone else gets the rol_sup column of the user row, which
        /// requires a loaded user.
        /// </summary>
        public static string RoleRoutines()
        {
            if (JTUser.ToLower() == DBOwner.ToLower())
            {
                return "J";
            }
            else
            {
                return UserSetup.Tables["t11bruker"].Rows[0]["rol_sup"].ToString();
            }
        }

        /// <summary>
        /// Returns the brukerrolle column and requires a loaded user row.
        /// </summary>
        public static string UserProfile()
        {
            return UserSetup.Tables["t11bruker"].Rows[0]["brukerrolle"].ToString();
        }

        /// <summary>
        /// In a semicolon list every part must pass. Parts are checked left to right and the loop
        /// stops at the first false, so JOBBORDRE;!FEIL is true only when JOBBORDRE passes and FEIL
        /// does not. An empty part between semicolons counts as passing, and a trailing semicolon
        /// leaves the last real part's result.
        /// </summary>
        public static bool CheckModule(string modul_in)
        {
            if (modul_in.Contains(";"))
            {
                bool status = true;

                bool stopp = false;

                string modul_parse = modul_in;

                while (!stopp)
                {
                    if (modul_parse.Contains(";"))
                    {
                        int pos = modul_parse.IndexOf(";");
                        status = CheckOneModule(modul_parse.Substring(0, pos));
                        if (!status)
                        {
                            stopp = true;
                        }
                        modul_parse = modul_parse.Substring(pos + 1);
                    }
                    else
                    {
                        if (modul_parse.Length > 0)
                        {
                            status = CheckOneModule(modul_parse);
                        }
                        stopp = true;
                    }
                }
                return status;
            }
            else
            {
                return CheckOneModule(modul_in);
            }
        }

        /// <summary>
        /// Decides whether the user may see a module under privilege control. Superusers, users
        /// with rol_inns J and the owner always may. Everyone else needs the t11bruker column the
        /// module maps to, and that column must hold something other than Ingen or empty.
        /// </summary>
        public static bool CheckUserModule(string s_module_in)
        {
            //This is the show-privilege
            //No privileges given to module


            if (UserSetup.Tables["t11bruker"].Rows[0]["rol_sup"].ToString() == "J" ||
                UserSetup.Tables["t11bruker"].Rows[0]["rol_inns"].ToString() == "J" ||
                UserSetup.Tables["t11bruker"].Rows[0]["brukerid"].ToString().ToUpper() == cStartData.DBOwner.ToUpper())
            {
                return true;
            }

            // Several modules share one privilege column: FEIL maps to feilrapp, and FMEA, HAZOP
            // and ROS map to rcm. A module not listed here is looked up under its own lower-cased
            // name.
            string s_field = "utstyr";
            if (s_module_in == "ADMKODER")
            {
                s_field = "utstyr";
            }
            else if (s_module_in == "ANMODNING")
            {
                s_field = "lager";
            }
            else if (s_module_in == "AVTALER")
            {
                s_field = "dokument";
            }
            else if (s_module_in == "BOKER")
            {
                s_field = "dokument";
            }
            else if (s_module_in == "BUDSJETT")
            {
                s_field = "utstyr";
            }
            else if (s_module_in == "CURRENCY")
            {
                s_field = "utstyr";
            }
            else if (s_module_in == "DOKUMENT_AVANSERT")
            {
                s_field = "dokument";
            }
            else if (s_module_in == "EIENDOM")
            {
                s_field = "utstyr";
            }
            else if (s_module_in == "FEIL")
            {
                s_field = "feilrapp";
            }
            else if (s_module_in == "FMEA")
            {
                s_field = "rcm";
            }
            else if (s_module_in == "FMECA")
            {
                s_field = "rcm";
            }
            else if (s_module_in == "FORECAST_TEMP")
            {
                s_field = "jobordre";
            }
            else if (s_module_in == "HAZOP")
            {
                s_field = "rcm";
            }
            else if (s_module_in == "IDAINT")
            {
                s_field = "dokument";
            }
            else if (s_module_in == "INDIVID")
            {
                s_field = "utstyr";
            }else if (s_module_in == "JOBBESTILLING")
            {
                s_field = "bestilling";
            }
            else if (s_module_in == "JOBBORDRE")
            {
                s_field = "jobordre";
            }
            else if (s_module_in == "JOBBRESSURS")
            {
                s_field = "jobordre";
            }
            else if (s_module_in == "JOBBSPES")
            {
                s_field = "jobspes";
            }
            else if (s_module_in == "KONSEPT")
            {
                s_field = "jobspes";
            }
            else if (s_module_in == "KORRESPONDANSE")
            {
                s_field = "korrespond";
            }
            else if (s_module_in == "LEVERANDOR")
            {
                s_field = "lager";
            }
            else if (s_module_in == "OUTLOOK")
            {
                s_field = "jobordre";
            }
            else if (s_module_in == "RCMKOSTNADER")
            {
                s_field = "rcm";
            }
            else if (s_module_in == "RELATERTEJOBBER")
            {
                s_field = "jobordre";
            }
            else if (s_module_in == "RESERVEDEL")
            {
                s_field = "lager";
            }
            else if (s_module_in == "RESERVEDELSBESTILLING")
            {
                s_field = "lager";
            }
            else if (s_module_in == "RESSURS")
            {
                s_field = "jobordre";
            }
            else if (s_module_in == "REVISJON")
            {
                s_field = "dokument";
            }
            else if (s_module_in == "ROS")
            {
                s_field = "rcm";
            }
            else if (s_module_in == "SHAREPOINT")
            {
                s_field = "dokument";
            }
            else if (s_module_in == "SJA")
            {
                s_field = "jobordre";
            }
            else if (s_module_in == "SJEKKLISTER")
            {
                s_field = "jobordre";
            }
            else if (s_module_in == "SKJEMAER")
            {
                s_field = "jobordre";
            }
            else if (s_module_in == "SPESIALVERKTOY")
            {
                s_field = "lager";
            }
            else if (s_module_in == "SUPPORT_OLD")
            {
                s_field = "support";
            }
            else if (s_module_in == "TEKOK")
            {
                s_field = "utstyr";
            }
            else if (s_module_in == "TELLER")
            {
                s_field = "jobordre";
            }
            else if (s_module_in == "TILSTANDSDATA")
            {
                s_field = "jobordre";
            }
            else if (s_module_in == "TIMEREG")
            {
                s_field = "timereg";
            }
            else if (s_module_in == "UTFORTARBEID")
            {
                s_field = "jobordre";
            }
            else if (s_module_in == "CPRO")
            {
                s_field = "renhold";
            }
            else
            {
                s_field = s_module_in.ToLower();
            }

            // A module whose column does not exist is denied.
            if (UserSetup.Tables["t11bruker"].Columns.Contains(s_field))
            {
                if (UserSetup.Tables["t11bruker"].Rows[0][s_field].ToString() != "Ingen" &&
                    UserSetup.Tables["t11bruker"].Rows[0][s_field].ToString() != "")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks one entry of a CheckModule list. An empty entry passes, and a leading ! inverts
        /// the result. PARAM_name passes when that parameter is YES, Y, J or JA in any case, so
        /// !PARAM_X with X set to ja gives false. ADMIN needs rol_kod J or the owner. With no user
        /// data loaded every other name passes.
        /// </summary>
        public static bool CheckOneModule(string modul_in)
        {
            string modul_parse = modul_in;
            bool res = false;
            bool negate = false;

            if (modul_parse == null || modul_parse.Length == 0)
            {
                res = true;
            }
            else
            {

                // A lone ! is not taken as negation; it is looked up as a module name.
                if (modul_parse.Length>1 && modul_parse.Substring(0, 1) == "!")
                {
                    modul_parse = modul_parse.Substring(1);
                    negate = true;
                }

                if(modul_parse.IndexOf("PARAM_") == 0 && modul_parse.Length>6 ) 
                {//USe parameter as condition for module availability
                    string s_param=GetJTParameter(modul_parse.Substring(6));
                    if(s_param != null && s_param.Length>0)
                    {
                        s_param=s_param.ToUpper();
                    }
                    if(s_param=="YES" || s_param=="Y" || s_param=="J" || s_param=="JA")
                    {
                        res=true;
                    }
                }
                else if (modul_parse == "ADMIN")
                {
                    if (UserSetup.Tables["t11bruker"].Rows[0]["rol_kod"].ToString() == "J" || UserSetup.Tables["t11bruker"].Rows[0]["brukerid"].ToString().ToUpper() == cStartData.DBOwner.ToUpper())
                    {
                        res = true;
                    }
                }
                else if (cStartData.UserSetup != null)
                {
                    //Check if the function is defined in t131moduler, if not, is has global privileges
                    if (cStartData.UserSetup.Tables["t131moduler"] != null)
                    {
                        // Only a module listed in t131moduler is passed to CheckUserModule; a name
                        // missing from the list keeps the starting value false.
                        if (cStartData.UserSetup.Tables["t131moduler"].Select("modul='" + SqlText(modul_parse) + "'").Length > 0)
                        {
                            res = cStartData.CheckUserModule(modul_parse);
                        }
                    }
                }
                else
                {
                    res = true;
                }
                if (negate)
                {
                    res = !res;
                }
            }
            return res;
        }

        /// <summary>
        /// Reads Rows[0] before testing anything, so it needs a loaded user even for an empty
        /// module name. ADMIN needs a superuser or rol_kod J; every other name goes to
        /// CheckSelectPriv, which uses it as a column.
        /// </summary>
        public static bool CheckShowModule(string modul)
        {
            bool retval = false;

            DataRow drow = UserSetup.Tables["t11bruker"].Rows[0];

            if (modul == null || modul.Length == 0)
            {
                retval = true;
            }
            else if (modul == "ADMIN")
            {
                if (CheckIfAdmin() || drow["rol_kod"].ToString() == "J")
                {
                    retval = true;
                }
            }
            else
            {
                retval = CheckSelectPriv(modul);
            }
            return retval;
        }

        /// <summary>
        /// Read access to a privilege column: superusers and rol_inns users always have it, others
        /// when the column holds Les, Skriv, Slett or SEgne. With no start data loaded everything
        /// is allowed; with data but no user row nothing is.
        /// </summary>
        public static bool CheckSelectPriv(string modul)
        {
            bool status = false;

            if (cStartData.UserSetup != null)
            {
                if (cStartData.UserSetup != null && cStartData.UserSetup.Tables["t11bruker"] != null && cStartData.UserSetup.Tables["t11bruker"].Rows.Count > 0)
                {
                    DataRow urow = cStartData.UserSetup.Tables["t11bruker"].Rows[0];
                    if (urow["rol_sup"].ToString() == "J")
                    {
                        status = true;
                    }
                    else if (urow["rol_inns"].ToString() == "J")
                    {
                        status = true;
                    }
                    else if (urow.Table.Columns.Contains(modul) && (urow[modul].ToString() == "Les" || urow[modul].ToString() == "Skriv" || urow[modul].ToString() == "Slett" || urow[modul].ToString() == "SEgne"))
                    {
                        status = true;
                    }
                }
            }
            else
            {
                status = true;
            }
            return status;
        }

        /// <summary>
        /// Write access. brukere is for the owner only, and NULL is always allowed. Under
        /// kFentaFenAppType the uteanl, uteobj and js modules share the PRK column. Superusers
        /// pass, koder needs rol_kod J, and other modules need Skriv, Slett or SEgne in their
        /// column. That column is read without a Columns check, so modul must name one.
        /// </summary>
        public static bool CheckUpdatePriv(string modul_in)
        {
            bool status = false;

            string modul = modul_in;

            if (modul == "brukere")
            {
                if (cStartData.JTUser.ToLower() == cStartData.DBOwner.ToLower())
                {
                    status = true;
                }
            }
            else if (modul == "NULL")
            {
                status = true;
            }
            else if (cStartData.UserSetup != null && cStartData.UserSetup.Tables["t11bruker"] != null && cStartData.UserSetup.Tables["t11bruker"].Rows.Count > 0)
            {
                DataRow urow = cStartData.UserSetup.Tables["t11bruker"].Rows[0];
                if (jtapptype == kFentaFenAppType)
                {
                    if (modul.ToLower() == "uteanl" || modul.ToLower() == "uteobj" || modul.ToLower() == "js")
                    {
                        modul = "PRK";
                    }
                }
                if (urow["rol_sup"].ToString() == "J")
                {
                    status = true;
                }
                else if (urow["rol_kod"].ToString() == "J" && modul == "koder")
                {
                    status = true;
                }
                else
                {
                    if ((modul != "koder"))
                    {
                        if (urow[modul].ToString() == "Skriv" || urow[modul].ToString() == "Slett" || urow[modul].ToString() == "SEgne")
                        {
                            status = true;
                        }
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// Under kFentaFenAppType both branches map every module to PRK, so delete rights are
        /// always read from that column there. Only Slett counts, not SEgne.
        /// </summary>
        public static bool CheckDeletePriv(string modul_in)
        {
            string modul = modul_in;
            if ((cStartData.jtapptype == kFentaFenAppType))
            {
                if (modul.ToLower() == "uteanl" || modul.ToLower() == "uteobj" || modul.ToLower() == "js")
                {
                    modul = "PRK";
                }
                else
                {
                    modul = "PRK";
                }
            }

            bool status = false;

            if (cStartData.UserSetup != null && cStartData.UserSetup.Tables["t11bruker"] != null && cStartData.UserSetup.Tables["t11bruker"].Rows.Count > 0)
            {
                DataRow urow = cStartData.UserSetup.Tables["t11bruker"].Rows[0];
                if (urow["rol_sup"].ToString() == "J")
                {
                    status = true;
                }
                else if (urow[modul].ToString() == "Slett")
                {
                    status = true;
                }
            }
            return status;
        }

        /// <summary>
        /// Accepts SEgne as well as Slett and applies no app-type mapping. It requires a loaded
        /// user row and an existing column.
        /// </summary>
        public static bool CheckDeleteUserObjectPriv(string modul)
        {
            bool status = false;

            DataRow urow = cStartData.UserSetup.Tables["t11bruker"].Rows[0];
            if (urow["rol_sup"].ToString() == "J")
            {
                status = true;
            }
            else if (urow[modul].ToString() == "Slett" || urow[modul].ToString() == "SEgne")
            {
                status = true;
            }

            return status;
        }

        /// <summary>
        /// Only rol_sup counts; the owner account is treated as admin here only if its row has
        /// rol_sup J.
        /// </summary>
        public static bool CheckIfAdmin()
        {
            bool b_admin = false;
            if (cStartData.UserSetup.Tables["t11bruker"].Rows[0]["rol_sup"].ToString() == "J")
            {
                b_admin = true;
            }
            return b_admin;
        }

        /// <summary>
        /// Superusers report Slett, the strongest text the checks above use. Others get the raw
        /// column text.
        /// </summary>
        public static string GetPrivText(string modul)
        {
            string privText = "Ingen";
            DataRow drow = cStartData.UserSetup.Tables["t11bruker"].Rows[0];
            if (drow["rol_sup"].ToString() == "J")
            {
                privText = "Slett";
            }
            else
            {
                privText = drow[modul].ToString();
            }


            return privText;
        }

        /// <summary>
        /// Concatenates the settings in this layout: direction, details, icon size, the two-letter
        /// sorting code, then thirteen show flags. With the defaults this is HJSNA followed by
        /// thirteen J characters, eighteen in all.
        /// </summary>
        public static string ExplorerSetup()
        {
            return s_toolbardirection + s_listdetails + s_iconsize + s_sorting + s_showjobs + s_showestimated + s_showdefects + s_showconditions + s_showdocuments + s_showrcm + s_showarticle + s_showrcmdetails + s_showresources + s_showworkorders + s_showhistory + s_showorders + s_showrelobj;
        }

        /// <summary>
        /// Maps a folder type to its show flag. IMAGES follows the documents flag, the _ACC
        /// variants share the flag of their base folder, JP, JOBPLAN and JOBSPEC all use the jobs
        /// flag, and unknown types are always shown.
        /// </summary>
        public static bool ShowFolder(string s_foldertype)
        {
            if (s_foldertype == "IMAGES")
            {
                if (s_showdocuments == "J")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (s_foldertype == "DEFECTS")
            {
                if (s_showdefects == "J")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (s_foldertype == "ORDERS")
            {
                if (s_showorders == "J")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (s_foldertype == "WORKORDERS")
            {
                if (s_showworkorders == "J")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (s_foldertype == "ORDERS_ACC")
            {
                if (s_showorders == "J")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (s_foldertype == "WORKO_ACC")
            {
                if (s_showworkorders == "J")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (s_foldertype == "HISTORY")
            {
                if (s_showhistory == "J")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (s_foldertype == "HIST_ACC")
            {
                if (s_showhistory == "J")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (s_foldertype == "JP" || s_foldertype == "JOBPLAN")
            {
                if (s_showjobs == "J")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (s_foldertype == "CONDITIONS")
            {
                if (s_showconditions == "J")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (s_foldertype == "JOBSPEC")
            {
                if (s_showjobs == "J")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal or DataTable
        /// filter: a'b becomes a''b. Null is returned unchanged.
        /// </summary>
        private static string SqlText(string s_value)
        {
            if (s_value == null)
            {
                return s_value;
            }
            return s_value.Replace("'", "''");
        }

        /// <summary>
        /// Read from the database when the start read no parameters (the database update start,
        /// DortaZaDBUpdate, reads none).
        /// </summary>
        public static string GetJTParameter(string paramname)
        {
            // The user's debug flag J also forces a direct query. When the loaded table is used,
            // the first matching row wins and a missing name gives null.
            if (s_debug == "J" || startdata == null || startdata.Tables["jtparameters"] == null)
            {
                return HelpClasses.GetDBText("select parametervalue from jtparameters where parametername = '" + SqlText(paramname) + "'").ToString();
            }

            DataRow[] rows = startdata.Tables["jtparameters"].Select("parametername = '" + SqlText(paramname) + "'");
            if (rows.Length > 0)
            {
                return rows[0]["parametervalue"].ToString();
            }
            else
            {
                return null;
            }
        }

        public static bool GetJTParameterBool(string paramname)
        {
            if (s_debug == "J" || startdata == null || startdata.Tables["jtparameters"] == null)
            {
                // Same sources as GetJTParameter. The value is lower-cased and only j, yes or true
                // count, so a missing parameter gives false.
                string s = HelpClasses.GetDBText("select parametervalue from jtparameters where parametername = '" + SqlText(paramname) + "'").ToString().ToLower();
                if (s == "j" || s=="yes" || s == "true")
                {
                    return true;
                }
                return false;
            }

            DataRow[] rows = startdata.Tables["jtparameters"].Select("parametername = '" + SqlText(paramname) + "'");
            if (rows.Length > 0)
            {
                string s=rows[0]["parametervalue"].ToString().ToLower();
                if (s == "j" || s == "yes" || s == "true")
                {
                    return true;
                }
                return false;
            }
            return false;
        }


        /// <summary>
        /// Builds the department filter once, from the user's t122bruk_a rows. Rows A and B give
        /// (jobbkat_k = 'A' or jobbkat_k = 'B'), and the _both form adds or utf_avd = 'A' and so
        /// on. The owner, or any code containing %, gets (1 = 1), and no rows give a jobbkat_k is
        /// null filter. Errors are shown and leave whatever was built.
        /// </summary>
        private static void ValidDep(JTDBConn.cDBConn conn)
        {
            try
            {
                // Skipped when a filter already exists, so later calls keep the first result.
                if (svaliddepartments == null || svaliddepartments.Length == 0)
                {
                    if (JTUser.ToUpper() == DBOwner.ToUpper())
                    {
                        svaliddepartments = "1 = 1";
                        svaliddepartments_both = svaliddepartments;
                    }
                    else
                    {
                        DataTable tbl = new DataTable();
                        conn.GetDataTable(ref tbl, "select jobbkat_k from t122bruk_a where brukerid = '" + SqlText(JTUser) + "'");

                        if (tbl.Rows.Count > 0)
                        {
                            int i = 1;
                            foreach (DataRow drow in tbl.Rows)
                            {
                                svaliddepartments = svaliddepartments + "jobbkat_k = '" + drow["jobbkat_k"].ToString() + "'";
                                svaliddepartments_both = svaliddepartments_both + "jobbkat_k = '" + drow["jobbkat_k"].ToString() + "' or utf_avd = '" + drow["jobbkat_k"].ToString() +"'";
                                // The or connector goes after every row except the last, counted
                                // by the one-based i.
                                if (i < tbl.Rows.Count)
                                {
                                    svaliddepartments = svaliddepartments + " or ";
                                    svaliddepartments_both = svaliddepartments_both + " or ";
                                }
                                i++;
                            }
                        }

                        if (svaliddepartments.Length > 0)
                        {
                            // A % anywhere in the joined text means all departments.
                            if (svaliddepartments.IndexOf("%") > -1)
                            {
                                svaliddepartments = "1 = 1";
                                svaliddepartments_both = svaliddepartments;
                            }
                        }
                        else
                        {
                            svaliddepartments = "jobbkat_k is null";
                            svaliddepartments_both = "jobbkat_k is null and utf_avd is null";
                        }
                    }
                    if (svaliddepartments.Length > 0)
                    {
                        // The parentheses let callers combine the filter with other conditions
                        // without changing its precedence.
                        svaliddepartments = "(" + svaliddepartments + ")";
                        svaliddepartments_both = "(" + svaliddepartments_both + ")";
                    }
                }
            }
            catch (cDBException e)
            {
                cUserMessage.ShowMessage(e.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
        }

        /// <summary>
        /// Returns a where-fragment for the user's areas in category s_kategori at privilege All,
        /// Slett, Skriv or Les. The owner and any % grant get 1 = 1. Otherwise each granted object
        /// adds its level codes, joined with or, and no grants give 1 = 0. Pro and probld
        /// privileges are OR-ed in, and any result other than 1 = 1 finally also accepts rows with
        /// a null k1. Errors are shown and the partial text returned.
        /// </summary>
        private static string ValidCodes(JTDBConn.cDBConn conn, string s_kategori, string s_priv)
        {
            string s_status = "OK";
            string s_validcodes = "";

            try
            {
                if (JTUser.ToUpper() == DBOwner.ToUpper())
                {
                    s_validcodes = "1 = 1";
                }
                else
                {
                    //Sjekk om brukeren har % som område.
                    DataTable tbl = new DataTable();
                    // The privileges form a ladder: Les accepts Les, Skriv and Slett rows, Skriv
                    // accepts Skriv and Slett, Slett only Slett, and All ignores the privilege.
                    if (s_priv == "All")
                    {
                        s_status = conn.GetDataTable(ref tbl, "select omrade_k from t122bruk_o where kategori = '" + s_kategori + "' and brukerid = '" + SqlText(JTUser) + "' and omrade_k = '%'");
                    }
                    else if (s_priv == "Slett")
                    {
                        s_status = conn.GetDataTable(ref tbl, "select omrade_k from t122bruk_o where kategori = '" + s_kategori + "' and brukerid = '" + SqlText(JTUser) + "' and omrade_k = '%' and rettighet = 'Slett'");
                    }
                    else if (s_priv == "Skriv")
                    {
                        s_status = conn.GetDataTable(ref tbl, "select omrade_k from t122bruk_o where kategori = '" + s_kategori + "' and brukerid = '" + SqlText(JTUser) + "' and omrade_k = '%' and (rettighet = 'Slett' or rettighet = 'Skriv')");
                    }
                    else if (s_priv == "Les")
                    {
                        s_status = conn.GetDataTable(ref tbl, "select omrade_k from t122bruk_o where kategori = '" + s_kategori + "' and brukerid = '" + SqlText(JTUser) + "' and omrade_k = '%' and (rettighet = 'Slett' or rettighet = 'Skriv' or rettighet = 'Les')");
                    }
                    // A % area grant at the requested privilege means full access; the marker
                    // becomes 1 = 1 below.
                    if (tbl.Rows.Count > 0)
                    {
                        s_validcodes = "%";
                    }
                    else
                    {
                        DataSet dset = new DataSet();
                        if (s_priv == "All")
                        {
                            // The level codes come from utstyr for the granted objects, though the
                            // result table is named t122bruk_o; later lines read it under that
                            // name.
                            s_status = conn.GetDataSet(ref dset, "t122bruk_o", "select nivaa, k1, k2, k3, k4, k5, k6, k7, k8, k9, k10 from utstyr where objid in (select objid from t122bruk_o where kategori = '" + s_kategori + "' and brukerid = '" + SqlText(JTUser) + "')");
                        }
                        else if (s_priv == "Slett")
                        {
                            s_status = conn.GetDataSet(ref dset, "t122bruk_o", "select nivaa, k1, k2, k3, k4, k5, k6, k7, k8, k9, k10 from utstyr where objid in (select objid from t122bruk_o where kategori = '" + s_kategori + "' and brukerid = '" + SqlText(JTUser) + "' and rettighet = 'Slett')");
                        }
                        else if (s_priv == "Skriv")
                        {
                            s_status = conn.GetDataSet(ref dset, "t122bruk_o", "select nivaa, k1, k2, k3, k4, k5, k6, k7, k8, k9, k10 from utstyr where objid in (select objid from t122bruk_o where kategori = '" + s_kategori + "' and brukerid = '" + SqlText(JTUser) + "' and (rettighet = 'Slett' or rettighet = 'Skriv'))");
                        }
                        else if (s_priv == "Les")
                        {
                            s_status = conn.GetDataSet(ref dset, "t122bruk_o", "select nivaa, k1, k2, k3, k4, k5, k6, k7, k8, k9, k10 from utstyr where objid in (select objid from t122bruk_o where kategori = '" + s_kategori + "' and brukerid = '" + SqlText(JTUser) + "' and (rettighet = 'Slett' or rettighet = 'Skriv' or rettighet = 'Les'))");
                        }
                        if (s_status != "OK")
                        {
                            throw new cDBException(s_status);
                        }
                        // An s_priv outside the four known values runs no query and leaves dset
                        // empty, so the result ends as 1 = 0.
                        if (dset.Tables.Count > 0)
                        {
                            int i = 1;
                            // For category U the per-level filters are built as well.
                            // ToTable(true, …) keeps distinct code combinations, so two objects
                            // under the same k1 add that k1 once, and codes that are empty or a
                            // dot are skipped.
                            if (s_kategori == "U")
                            {
                                DataTable dt = dset.Tables["t122bruk_o"].DefaultView.ToTable(true, new string[] { "k1" });
                                string s_where = "";
                                foreach (DataRow d in dt.Rows)
                                {
                                    if (d["k1"].ToString().Length > 0 && d["k1"].ToString() != ".")
                                    {
                                        if (s_where.Length > 0)
                                        {
                                            s_where += " or ";
                                        }
                                        s_where += AddValidWhereStatement(conn, s_kategori, d, 1);
                                    }
                                }
                                validlevels[0] = s_where;

                                // Deeper levels are built only while AreaLevel allows: with
                                // AreaLevel 3, entries 0 to 2 are filled and entries 3 and 4 keep
                                // their old text.
                                if (i_arealevel > 1)
                                {
                                    dt.Clear();
                                    s_where = "";
                                    dt = dset.Tables["t122bruk_o"].DefaultView.ToTable(true, new string[] { "k1", "k2" });
                                    foreach (DataRow d in dt.Rows)
                                    {
                                        if (d["k2"].ToString().Length > 0 && d["k2"].ToString() != ".")
                                        {
                                            if (s_where.Length > 0)
                                            {
                                                s_where += " or ";
                                            }
                                            s_where += AddValidWhereStatement(conn, s_kategori, d, 2);
                                        }
                                    }
                                    validlevels[1] = s_where;

                                    if (i_arealevel > 2)
                                    {
                                        dt.Clear();
                                        s_where = "";
                                        dt = dset.Tables["t122bruk_o"].DefaultView.ToTable(true, new string[] { "k1", "k2", "k3" });
                                        foreach (DataRow d in dt.Rows)
                                        {
                                            if (d["k3"].ToString().Length > 0 && d["k3"].ToString() != ".")
                                            {
                                                if (s_where.Length > 0)
                                                {
                                                    s_where += " or ";
                                                }
                                                s_where += AddValidWhereStatement(conn, s_kategori, d, 3);
                                            }
                                        }
                                        validlevels[2] = s_where;

                                        if (i_arealevel > 3)
                                        {
                                            dt.Clear();
                                            s_where = "";
                                            dt = dset.Tables["t122bruk_o"].DefaultView.ToTable(true, new string[] { "k1", "k2", "k3", "k4" });
                                            foreach (DataRow d in dt.Rows)
                                            {
                                                if (d["k4"].ToString().Length > 0 && d["k4"].ToString() != ".")
                                                {
                                                    if (s_where.Length > 0)
                                                    {
                                                        s_where += " or ";
                                                    }
                                                    s_where += AddValidWhereStatement(conn, s_kategori, d, 4);
                                                }
                                            }
                                            validlevels[3] = s_where;

                                            if (i_arealevel > 4)
                                            {
                                                dt.Clear();
                                                s_where = "";
                                                dt = dset.Tables["t122bruk_o"].DefaultView.ToTable(true, new string[] { "k1", "k2", "k3", "k4", "k5" });
                                                foreach (DataRow d in dt.Rows)
                                                {
                                                    if (d["k5"].ToString().Length > 0 && d["k5"].ToString() != ".")
                                                    {
                                                        if (s_where.Length > 0)
                                                        {
                                                            s_where += " or ";
                                                        }
                                                        s_where += AddValidWhereStatement(conn, s_kategori, d, 5);
                                                    }
                                                }
                                                validlevels[4] = s_where;
                                                dt.Clear();
                                                s_where = "";
                                            }
                                        }
                                    }
                                }
                            }

                            foreach (DataRow d in dset.Tables["t122bruk_o"].Rows)
                            {
                                // Each object adds conditions down to its own level nivaa: an
                                // object at level 2 with codes A and B adds (k1 = 'A' and k2 =
                                // 'B'), and the rows are joined with or.
                                s_validcodes += AddValidWhereStatement(conn, s_kategori, d, Convert.ToInt32(d["nivaa"]));
                                if (i < dset.Tables["t122bruk_o"].Rows.Count)
                                {
                                    s_validcodes += " or ";
                                }
                                i++;
                            }
                        }
                    }
                    if (s_validcodes.Length > 0)
                    {
                        // A % inside any code turns the whole fragment into full access; an empty
                        // fragment becomes 1 = 0.
                        if (s_validcodes.IndexOf("%") > -1)
                        {
                            s_validcodes = "1 = 1";
                        }
                    }
                    else
                    {
                        s_validcodes = "1 = 0";
                    }
                    // GetObjectPrivs returns an empty string both for no rows and for a % grant;
                    // in either case nothing is added.
                    string s_pro_code = GetObjectPrivs("validpro", false);
                    if (s_pro_code.Length > 0)
                    {
                        s_validcodes = "(" + s_validcodes + " or " + s_pro_code + ")";
                    }
                    string s_probld_code = GetObjectPrivs("validprobld", false);
                    if (s_probld_code.Length > 0)
                    {
                        s_validcodes = "(" + s_validcodes + " or " + s_probld_code + ")";
                    }
                }
                if (s_validcodes.Length > 0 && s_validcodes != "1 = 1")
                {
                    // Rows without a k1 code always pass, so 1 = 0 becomes (1 = 0 or (k1 is
                    // null)), while full access stays the bare 1 = 1.
                    s_validcodes = "(" + s_validcodes + " or (k1 is null))";
                }
            }
            catch (cDBException e)
            {
                cUserMessage.ShowMessage(e.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
            return s_validcodes;
        }


        /// <summary>
        /// Puts one level's condition in front of the conditions of deeper levels. While nothing
        /// has been built yet, empty or dot values are skipped, so an unused deepest level adds
        /// nothing. Once deeper text exists, every value is added.
        /// </summary>
        private static string KCondition(string where, string value, int level)
        {
            if (where.Length > 0)
            {
                return "k" + level.ToString() + " = '" + value + "' and " + where;
            }
            else
            {
                if (value.Length > 0 && value != ".")
                {
                    return "k" + level.ToString() + " = '" + value + "'";
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Walks from level down to 1, so the result reads from k1 to the deepest level. For level
        /// 3 with A, B and C: i = 3 gives k3 = 'C', i = 2 gives k2 = 'B' and k3 = 'C', and i = 1
        /// puts k1 = 'A' in front. If k3 is a dot, the text starts at k2.
        /// </summary>
        private static string AddValidWhereStatement(JTDBConn.cDBConn conn, string s_kategori, DataRow drow, int level)
        {
            string s_where = "";

            for (int i = level; i > 0; i--)
            {
                s_where = KCondition(s_where, drow["k" + i.ToString()].ToString(), i);
            }

            return "(" + s_where + ")";
        }

        /// <summary>
        /// Reads the customer row, so it requires a loaded jt_kunde table.
        /// </summary>
        static public string CustomerName
        {
            get
            {
                return cStartData.startdata.Tables["jt_kunde"].Rows[0]["navn"].ToString();
            }
        }

        static public string LicenseID
        {
            get
            {
                return cStartData.startdata.Tables["jt_kunde"].Rows[0]["lisensid"].ToString();
            }
        }

        /// <summary>
        /// Before any start data exists it queries the customer row with pos 1 directly. With start
        /// data but no customer row it returns an empty string.
        /// </summary>
        static public string CustomerID
        {
            get
            {
                if(cStartData.startdata!= null)
                {
                    if(cStartData.startdata.Tables["jt_kunde"]!=null && cStartData.startdata.Tables["jt_kunde"].Rows.Count>0)
                    {
                        return cStartData.startdata.Tables["jt_kunde"].Rows[0]["kundenr"].ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return HelpClasses.GetDBText("select kundenr from jt_kunde where pos = '1'").ToString();
                }
            }
        }

        /// <summary>
        /// Hides all thirteen object folders and clears ShowObjFolders; direction, details, icon
        /// size and sorting are left alone.
        /// </summary>
        public static void HideObjFolders()
        {
            s_showjobs = "N";
            s_showestimated = "N";
            s_showdefects = "N";
            s_showconditions = "N";
            s_showdocuments = "N";
            s_showrcm = "N";
            s_showarticle = "N";
            s_showrcmdetails = "N";
            s_showresources = "N";
            s_showworkorders = "N";
            s_showhistory = "N";
            s_showorders = "N";
            s_showrelobj = "N";
            b_showObjFolders = false;
        }

        /// <summary>
        /// The reverse of HideObjFolders: shows all thirteen folders.
        /// </summary>
        public static void DisplayObjFolders()
        {
            s_showjobs = "J";
            s_showestimated = "J";
            s_showdefects = "J";
            s_showconditions = "J";
            s_showdocuments = "J";
            s_showrcm = "J";
            s_showarticle = "J";
            s_showrcmdetails = "J";
            s_showresources = "J";
            s_showworkorders = "J";
            s_showhistory = "J";
            s_showorders = "J";
            s_showrelobj = "J";
            b_showObjFolders = true;
        }

        /// <summary>
        /// Returns false only for a Windows account whose name contains a literal marker, on a
        /// provider other than SQL Server, when v$instance reports one literal host and instance.
        /// Any error keeps the default true.
        /// </summary>
        public static bool IsNotDevelopmentDB(JTDBConn.cDBConn connection)
        {
            bool s_retval = true;
            if (WindowsIdentity.GetCurrent().Name.ToLower().Contains("fendarenad"))
            {
                try
                {
                    if (DBProvider != "SQLServer")
                    {
                        DataTable dt = HelpClasses.GetDataTable("select * from  v$instance");
                        if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["host_name"].ToString().ToUpper().Contains("DEVDB.EXAMPLE") && dt.Rows[0]["instance_name"].ToString().ToUpper()=="FENTAFENUTV")
                        {
                            s_retval = false;
                        }
                    }
                }
                catch
                {

                }
            }
            return s_retval;
        }

        /// <summary>
        /// Looks in JTArgs first. A missing key, or JTArgs still null, throws inside the empty
        /// catch and leaves the path empty. It then falls back to the parameter of the same name
        /// and throws a plain Exception when both are empty.
        /// </summary>
        public static string VismaEDIPath
        {
            get
            {
                string path = "";
                try
                {
                    path = JTArgs["VismaEDIPath"].ToString();
                }
                catch
                {
                }

                if (path.Length == 0)
                {
                    path = GetJTParameter("VismaEDIPath");
                }
                if (path.Length == 0)
                {
                    throw new Exception();
                }
                return path;
            }
        }

        /// <summary>
        /// Throws a plain Exception when the parameter is empty, so callers must catch it.
        /// </summary>
        public static string VismaClientNumber
        {
            get
            {
                String nr = GetJTParameter("VismaClientNumber");
                if (nr.Length == 0)
                {
                    throw new Exception();
                }
                return nr;
            }
        }

        

        /// <summary>
        /// Setting the language also recomputes the suffix, switches the text culture, rereads the
        /// date format and clears the cached list text, in that order.
        /// </summary>
        public static string UserLanguage
        {
            get
            {
                return s_userlanguage;
            }
            set
            {
                s_userlanguage = value;
                SetLangSuffix();
                cJTApplicationText.SetCulture(s_langsuffix);
                s_langdateformat = JTRes.cJTApplicationTextRes.LangDateFormat;
                s_listdatashowtext = null;
            }
        }

        public static bool SaveLogon
        {
            get
            {
                return b_savelogon;
            }
            set
            {
                b_savelogon = value;
            }
        }

        public static int WorkingHours
        {
            get { return cStartData.i_workhours; }
            set { cStartData.i_workhours = value; }
        }

        /// <summary>
        /// Once set, a null from a missing parameter is stored as an empty string; ConfigType below
        /// follows the same rule.
        /// </summary>
        public static string OkoPeriodType
        {
            get { return s_okoperiodtype; }
            set {
                if (value != null)
                {
                    s_okoperiodtype = value;
                }
                else
                {
                    s_okoperiodtype = "";
                }
            }
        }

        public static string ConfigType
        {
            get {
                return s_configtype;
            }

            set {
                if (value != null)
                {
                    s_configtype = value;
                }
                else
                {
                    s_configtype = "";
                }
            }
        }

        /// <summary>
        /// Set by the constructor from the DayOfWeek parameter, with Monday for unknown values.
        /// </summary>
        public static DayOfWeek DayOfWeek
        {
            get { return cStartData.dow_dayofweek; }
            set { cStartData.dow_dayofweek = value; }
        }

        public static CalendarWeekRule CalendarWeekRule
        {
            get { return cStartData.cwr_calendarweekrule; }
            set { cStartData.cwr_calendarweekrule = value; }
        }

        public static string DocumentDefaultViewType
        {
            get { return s_documentlistviewtype; }
            set { s_documentlistviewtype = value; }
        }

        public static string ImageDefaultViewType
        {
            get { return s_imagelistviewtype; }
            set { s_imagelistviewtype = value; }
        }

        public static string LangSuffix
        {
            get
            {
                return s_langsuffix;
            }
        }

        public static string LangDateFormat
        {
            get
            {
                return s_langdateformat;
            }
        }

        public static string JTDebug
        {
            get
            {
                return s_debug;
            }
        }

        /// <summary>
        /// Only when the field is empty does it fall back to JTArgs and then to OLEDB. The result
        /// is stored, so the fallback runs once.
        /// </summary>
        public static string DBProviderType
        {
            get
            {
                if (dbprovidertype == null || dbprovidertype.Length <= 0)
                {
                    if (cStartData.JTArgs != null && cStartData.JTArgs.ContainsKey("DBProviderType"))
                    {
                        dbprovidertype = cStartData.JTArgs["DBProviderType"].ToString();
                    }
                    else
                    {
                        dbprovidertype = "OLEDB";
                    }
                }
                return dbprovidertype;
            }
        }

        /// <summary>
        /// Same lazy fallback; without a DBProvider argument the Oracle OLE DB provider name is
        /// used. The setter can store an empty string, which lets the fallback run again.
        /// </summary>
        public static string DBProvider
        {
            get
            {
                if (dbprovider == null || dbprovider.Length <= 0)
                {
                    if (cStartData.JTArgs != null && cStartData.JTArgs.ContainsKey("DBProvider"))
                    {
                        dbprovider = cStartData.JTArgs["DBProvider"].ToString();
                    }
                    else
                    {
                        dbprovider = "OraOLEDB.Oracle";
                    }
                }
                return dbprovider;
            }
            set {
                dbprovider = value;
            }
        }

          /// <summary>
          /// ApplicationPath is treated as a file path and its directory part is taken, so
          /// C:\App\x.exe gives C:\App\nb_NO.dic; the affix file below follows the same rule.
          /// </summary>
          public static string DictionaryFileName 
        {
            get 
            {
                string applicationpath = Path.GetDirectoryName(cStartData.ApplicationPath);
                return applicationpath + "\\nb_NO.dic";
            }
        }

        public static string GrammerFileName
        {
            get
            {
                string applicationpath = Path.GetDirectoryName(cStartData.ApplicationPath);
                return applicationpath + "\\nb_NO.aff";
            }
        }

        public static string TimeMessage
        {
            get
            {
                return timemessage;
            }
            set
            {
                timemessage = value;
            }
        }
        /// <summary>
        /// The setter also hands the path to cLobEvents, so both hold the same value when it is set
        /// through here.
        /// </summary>
        public static string ImageDBPath
        {
            get
            {
                return s_imagedbpath;
            }
            set
            {
                s_imagedbpath = value;
                cLobEvents.ImageDBPath = value;
            }
        }

        /// <summary>
        /// Literal column name for image data.
        /// </summary>
        public static string ImageFieldName
        {
            get
            {
                return "image";
            }
        }

        public static string DocumentDBPath
        {
            get
            {
                return s_documentdbpath;
            }
            set
            {
                s_documentdbpath = value;
                cLobEvents.DocumentDBPath = value;
            }
        }
        

        public static string MyDepartment
        {
            get { return mydepartment; }
            set { mydepartment = value; }
        }

        public static string MyFullName
        {
            get { return myfullname; }
            set{ myfullname = value;}
        }

        /// <summary>
        /// Filled from the MyNameType choice in the constructor; null when that parameter is
        /// missing.
        /// </summary>
        public static string MyName
        {
            get
            {
                return s_myworkordername;
            }
            set
            {
                s_myworkordername = value;
            }
        }

        /// <summary>
        /// Set from person_k when exactly one person row matches JTUser.
        /// </summary>
        public static string MyPersonCode
        {
            get
            {
                return s_myworkordercode;
            }
            set
            {
                s_myworkordercode = value;
            }
        }

        /// <summary>
        /// CondRelation, DefectModeRelation, DefectCauseRelation, AdminCodesForNC and JobWorkFlow
        /// hold the raw parameter text, which is null when a parameter is missing.
        /// </summary>
        public static string CondRelation
        {
            get
            {
                return s_condrelation;
            }
            set
            {
                s_condrelation = value;
            }
        }

        public static string AdminCodesForNC
        {
            get
            {
                return s_admincodesfornc;
            }
            set
            {
                s_admincodesfornc = value;
            }
        }

        public static string DefectModeRelation
        {
            get
            {
                return s_defmoderelation;
            }
            set
            {
                s_defmoderelation = value;
            }
        }

        public static string DefectCauseRelation
        {
            get
            {
                return s_defcauserelation;
            }
            set
            {
                s_defcauserelation = value;
            }
        }

        public static string JobWorkFlow
        {
            get
            {
                return s_jobworkflow;
            }
            set
            {
                s_jobworkflow = value;
            }
        }

        /// <summary>
        /// LogPath, EndPointAO, EndPointEQ and CsvPath are not assigned anywhere in this class;
        /// they hold whatever other code stores in them.
        /// </summary>
        public static string LogPath
        {
            get
            {
                return logpath;
            }
            set
            {
                logpath = value;
            }
        }
        public static string EndPointAO
        {
            get
            {
                return endpointAO;
            }
            set
            {
                endpointAO = value;
            }
        }
        public static string EndPointEQ
        {
            get
            {
                return endpointEQ;
            }
            set
            {
                endpointEQ = value;
            }
        }
        public static string CsvPath
        {
            get
            {
                return csvpath;
            }
            set
            {
                csvpath = value;
            }
        }

        public static bool ShowListInWindow
        {
            get
            {
                return b_show_listinwindow;
            }
            set
            {
                b_show_listinwindow = value;
            }
        }
        public static bool ShowToolTip
        {
            get
            {
                return b_show_control_tooltip;
            }
            set
            {
                b_show_control_tooltip = value;
            }
        }

        public static string JTScreenRes
        {
            get
            {
                return sjtscreenres;
            }
            set
            {
                sjtscreenres = value;
            }
        }

        /// <summary>
        /// Set by the constructor from ImageInDB, and set back to true when no image path exists.
        /// </summary>
        public static bool ImageInDB
        {
            get
            {
                return b_imageindb;
            }
            set
            {
                b_imageindb = value;
            }
        }

        public static bool THBInDB
        {
            get
            {
                return b_thbindb;
            }
            set
            {
                b_thbindb = value;
            }
        }

        public static bool DocumentInDB
        {
            get
            {
                return b_docindb;
            }
            set
            {
                b_docindb = value;
            }
        }

        public static bool DocumentFilePathInDB
        {
            get
            {
                return b_docfiledb;
            }
            set
            {
                b_docfiledb = value;
            }
        }

        public static bool ImageFilePathInDB
        {
            get
            {
                return b_imagefiledb;
            }
            set
            {
                b_imagefiledb = value;
            }
        }


        /// <summary>
        /// Must be given a Hashtable before ReadIniFile or ParseJTParameter runs.
        /// </summary>
        public static Hashtable JTArgs
        {
            get
            {
                return jtarguments;
            }
            set
            {
                jtarguments = value;
            }
        }

        /// <summary>
        /// When true, OnlyReadOnlyAccessToModule reports read-only for every module.
        /// </summary>
        public static bool JTReadOnly
        {
            get
            {
                return b_jtreadonly;
            }
            set
            {
                b_jtreadonly = value;
            }
        }

        /// <summary>
        /// The SMTP settings are stored as raw parameter text, including the port and the
        /// default-credentials flag.
        /// </summary>
        public static string SMTPHost
        {
            get
            {
                return smtphost;
            }
            set
            {
                smtphost = value;
            }
        }

        public static string SMTPUseDefaultCredentials
        {
            get
            {
                return smtpusedefaultcredentials;
            }
            set
            {
                smtpusedefaultcredentials = value;
            }
        }

        public static string SMTPPort
        {
            get
            {
                return smtpport;
            }
            set
            {
                smtpport = value;
            }
        }

        public static string ConnectToMapURL
        {
            get
            {
                return connecttomapurl;
            }
            set
            {
                connecttomapurl = value;
            }
        }

        /// <summary>
        /// Set from the WinMapLink parameter; the two connection strings come from arguments of the
        /// same names.
        /// </summary>
        public static bool WinMapLink
        {
            get
            {
                return winMapLink;
            }
            set
            {
                winMapLink = value;
            }
        }

        public static String WinMapLinkSourceConnection
        {
            get
            {
                return winMapLinkSourceConnection;
            }
            set
            {
                winMapLinkSourceConnection = value;
            }
        }

        public static String WinMapLinkDestConnection
        {
            get
            {
                return winMapLinkDestConnection;
            }
            set
            {
                winMapLinkDestConnection = value;
            }
        }
        public static string DefaultMetatype
        {
            get { return s_def_metatype; }
            set { s_def_metatype = value; }
        }


        public static string ShowAllWindowsAsDialog
        {
            get
            {
                return s_showwindowsasdialog;
            }
        }

        /// <summary>
        /// Splits s_jtargs at spaces into the shared ten-slot array and returns that same array. A
        /// B=2 gives slot 0 A and slot 1 B=2; the other slots keep earlier values. After a double
        /// space, the next slot takes all the remaining text with its leading space. Text beyond
        /// ten tokens is dropped, and a null or empty s_jtargs gives null.
        /// </summary>
        public static string[] IniArgs
        {
            get
            {
                if (s_jtargs == null || s_jtargs.Length == 0)
                {
                    return null;
                }

                int i_pos = 0;

                string s_parse = s_jtargs;


                for (int i = 0; i < 10; i++)
                {
                    i_pos = s_parse.IndexOf(" ");
                    if (i_pos > 0)
                    {
                        if (s_parse.Length > 0)
                        {
                            jtargs[i] = s_parse.Substring(0, i_pos);
                            s_parse = s_parse.Substring(i_pos + 1);
                        }
                    }
                    else
                    {
                        if (s_parse.Length > 0)
                        {
                            jtargs[i] = s_parse;
                            s_parse = "";
                        }
                    }
                    i_pos = 0;
                }
                return jtargs;
            }

        }

        public static string JTReportPath
        {
            get
            {
                return jtreportpath;
            }
            set
            {
                jtreportpath = value;
            }

        }

        public static string JTReportFileType
        {
            get
            {
                return jtreportfiletype;
            }
            set
            {
                jtreportfiletype = value;
            }
        }

        public static string JTTempPath
        {
            get
            {
                return jttemppath;
            }
            set
            {
                jttemppath = value;
            }

        }

        public static string ExternalDBPath
        {
            get
            {
                return externaldbpath;
            }
            set
            {
                externaldbpath = value;
            }

        }

        public static string JTFormTitle
        {
            get
            {
                return jtformtitle;
            }
            set
            {
                jtformtitle = value;
            }
        }

        public static string JTFormIcon
        {
            get
            {
                return jtformicon;
            }
            set
            {
                jtformicon = value;
            }
        }

        public static string JTAppType
        {
            get
            {
                return jtapptype;
            }
            set
            {
                jtapptype = value;
            }
        }

        /// <summary>
        /// The setter also switches debug messages in cUserMessage on for J and off for anything
        /// else.
        /// </summary>
        public static string JTDebugMode
        {
            get
            {
                return jtdebugmode;
            }
            set
            {
                jtdebugmode = value;
                cUserMessage.DebugMessageShown = (jtdebugmode == "J");
            }
        }

        public static bool IsOsUser
        {
            get
            {
                return b_isosuer;
            }
            set
            {
                b_isosuer = value;
            }
        }

        /// <summary>
        /// The setter stores the name as given; only the Username argument upper-cases it.
        /// </summary>
        public static string JTUser
        {
            get
            {
                return jtuser;
            }
            set
            {
                jtuser = value;
            }
        }

        public static string JTPwd
        {
            get
            {
                return jtpwd;
            }
            set
            {
                jtpwd = value;
            }
        }

        /// <summary>
        /// Falls back to the database alias when no description is set.
        /// </summary>
        public static string JTDBDescription
        {
            get
            {
                if (jtdbdescription.Length > 0)
                {
                    return jtdbdescription;
                }
                else
                {
                    return jtdbname;
                }
            }
            set
            {
                jtdbdescription = value;
            }

        }

        public static string JTDBName
        {
            get
            {
                return jtdbname;
            }
            set
            {
                jtdbname = value;
            }
        }

        public static string JTWSOSUser
        {
            get
            {
                return jtwsosuser;
            }
            set
            {
                jtwsosuser = value;
            }
        }

        public static string JTWSOSPwd
        {
            get
            {
                return jtwsospwd;
            }
            set
            {
                jtwsospwd = value;
            }
        }

        public static string JTWSUrl
        {
            get
            {
                return jtwsurl;
            }
            set
            {
                jtwsurl = value;
            }
        }

        /// <summary>
        /// Write-only source text that IniArgs splits.
        /// </summary>
        public static string SArgsText
        {
            set
            {
                s_jtargs = value;
            }
        }
  
        /// <summary>
        /// Treated as a file path: DictionaryFileName and GetIniFilePath take its directory part.
        /// </summary>
        public static string ApplicationPath
        {
            get
            {
                return s_app_path;
            }
            set
            {
                s_app_path = value;
            }
        }

        /// <summary>
        /// GetIniFilePath takes the directory part of this value when it is set and differs from
        /// ApplicationPath.
        /// </summary>
        public static string DataDirectory
        {
            get
            {
                return s_data_path;
            }
            set
            {
                s_data_path = value;
            }
        }

        /// <summary>
        /// Reads the text after a constant-length header as three-digit decimal groups, each turned
        /// into the character with that code, and stores the result in s_jtargs, so groups 072 and
        /// 073 give HI. A group that is not a number adds nothing. When the text runs out with
        /// fewer than three digits left, Substring throws and the outer catch leaves s_jtargs
        /// unchanged.
        /// </summary>
        private static void DecodeTempFile(string s_text)
        {
            try
            {
                string s_head = "874265410977589664321887746653887655423";
                string s_data = s_text.Substring(s_head.Length);
                string s_curr = "";
                string s_value = "";

                bool stop = false;

                while (!stop)
                {
                    s_curr = s_data.Substring(0, 3);
                    if (s_data.Length > 3)
                    {
                        s_data = s_data.Substring(3);
                    }
                    else
                    {
                        stop = true;
                    }

                    try
                    {
                        s_curr = System.Convert.ToChar(System.Convert.ToInt32(s_curr)).ToString();
                    }
                    catch
                    {
                        s_curr = "";
                    }
                    s_value = s_value + s_curr;

                }
                s_jtargs = s_value;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Splits the text at spaces and passes every token to ParseJTParameter with JTArgs as the
        /// logged source. Extra spaces between tokens are trimmed away. An exception stops the loop
        /// silently, and the tokens already applied stay applied.
        /// </summary>
        public static void IniArgsFromIniFile(string s)
        {
            if (s != null && s.Length > 0)
            {
                try
                {
                    string s_inifile = s;
                    int i_temp = 1;
                    while (i_temp > 0 && s_inifile != null && s_inifile.Length > 0)
                    {
                        i_temp = s_inifile.IndexOf(" ");
                        if (i_temp > 0)
                        {
                            cStartData.ParseJTParameter(s_inifile.Substring(0, i_temp), "JTArgs");
                            s_inifile = s_inifile.Substring(i_temp).Trim();
                        }
                        else
                        {
                            i_temp = -1;
                            cStartData.ParseJTParameter(s_inifile, "JTArgs");
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        public static bool UseIniFile
        {
            get
            {
                return b_useinifile;
            }
            set
            {
                b_useinifile = value;
            }
        }
        /// <summary>
        /// Applies one key=value token. It is first logged into StartupParams, then known keys set
        /// their typed field and JTArgs entry, and unknown keys with a value only go into JTArgs.
        /// Keys match by prefix and the value starts after one separator character, so Username=abc
        /// sets jtuser to ABC. DBProviderType is tested before DBProvider because the shorter key
        /// is a prefix of the longer one.
        /// </summary>
        public static void ParseJTParameter(string s, string s_source)
        {
            string s_logged = s;
            if (s.StartsWith("Password", StringComparison.Ordinal) || s.StartsWith("WsPassword", StringComparison.Ordinal))
            {
                // Password=xyz is logged as Password=*****.
                s_logged = s.Substring(0, s.IndexOf("=") + 1) + "*****";
            }
            // Each new line is put in front, so the latest token is listed first.
            startparams = s_logged + " from " + s_source + "\r\n" + startparams;
            
            // A saved logon in JTArgs is not overwritten by a later Logon value, except
            // ForceLogon, which resets the entry to Yes.
            if (s.Length > 5 && s.Substring(0, 5) == "Logon")
            {
                s_logon = s.Substring(6);
                if (!cStartData.JTArgs.ContainsKey("Logon"))
                {
                    cStartData.JTArgs.Add("Logon", s_logon);
                }
                else
                {
                    if (cStartData.JTArgs["Logon"].ToString() != "Saved")
                    {
                        cStartData.JTArgs["Logon"] = s_logon;
                    }

                    if (s_logon == "ForceLogon")
                    {
                        cStartData.JTArgs["Logon"] = "Yes";
                    }
                }
            }
            else if (s.Length > 8 && s.Substring(0, 8) == "Username")
            {
                jtuser = s.Substring(9).ToUpper();
                if (!cStartData.JTArgs.ContainsKey("Username"))
                {
                    cStartData.JTArgs.Add("Username", jtuser);
                }
                else
                {

                    cStartData.JTArgs["Username"] = jtuser;
                }
            }
            else if (s.Length > 8 && s.Substring(0, 8) == "Password")
            {
                jtpwd = s.Substring(9);
                if (!cStartData.JTArgs.ContainsKey("Password"))
                {
                    cStartData.JTArgs.Add("Password", jtpwd);
                }
                else
                {

                    cStartData.JTArgs["Password"] = jtpwd;
                }
            }
            else if (s.Length > 13 && s.Substring(0, 13) == "DatabaseAlias")
            {
                jtdbname = s.Substring(14);
                if (!cStartData.JTArgs.ContainsKey("DatabaseAlias"))
                {
                    cStartData.JTArgs.Add("DatabaseAlias", jtdbname);
                }
                else
                {

                    cStartData.JTArgs["DatabaseAlias"] = jtdbname;
                }
            }
            else if (s.Length > 10 && s.Substring(0, 10) == "WsUsername")
            {
                jtwsosuser = s.Substring(11).ToUpper();
                if (!cStartData.JTArgs.ContainsKey("WsUsername"))
                {
                    cStartData.JTArgs.Add("WsUsername", jtwsosuser);
                }
                else
                {

                    cStartData.JTArgs["WsUsername"] = jtwsosuser;
                }
            }
            else if (s.Length > 10 && s.Substring(0, 10) == "WsPassword")
            {
                jtwsospwd = s.Substring(11);
                if (!cStartData.JTArgs.ContainsKey("WsPassword"))
                {
                    cStartData.JTArgs.Add("WsPassword", jtwsospwd);
                }
                else
                {

                    cStartData.JTArgs["WsPassword"] = jtwsospwd;
                }
            }
            else if (s.Length > 5 && s.Substring(0, 5) == "WsUrl")
            {
                jtwsurl = s.Substring(6);
                if (!cStartData.JTArgs.ContainsKey("WsUrl"))
                {
                    cStartData.JTArgs.Add("WsUrl", jtwsurl);
                }
                else
                {

                    cStartData.JTArgs["WsUrl"] = jtwsurl;
                }
            }
            else if (s.Length > 14 && s.Substring(0, 14) == "DBProviderType")
            {
                dbprovidertype = s.Substring(15);
                if (!cStartData.JTArgs.ContainsKey("DBProviderType"))
                {
                    cStartData.JTArgs.Add("DBProviderType", dbprovidertype);
                }
                else
                {

                    cStartData.JTArgs["DBProviderType"] = dbprovidertype;
                }
            }
            else if (s.Length > 10 && s.Substring(0, 10) == "DBProvider")
            {
                dbprovider = s.Substring(11);
                if (!cStartData.JTArgs.ContainsKey("DBProvider"))
                {
                    cStartData.JTArgs.Add("DBProvider", dbprovider);
                }
                else
                {

                    cStartData.JTArgs["DBProvider"] = dbprovider;
                }
            }
            else if (s.Length > 9 && s.Substring(0, 9) == "JTAppType")
            {
                jtapptype = s.Substring(10);
                // The value JTFDVR is stored as FENRIVIO.
                if (jtapptype == "JTFDVR")
                {
                    jtapptype = "FENRIVIO";

                }
                if (!cStartData.JTArgs.ContainsKey("JTAppType"))
                {
                    cStartData.JTArgs.Add("JTAppType", jtapptype);
                }
                else
                {
                    cStartData.JTArgs["JTAppType"] = jtapptype;
                }
            }
            else if (s.Length > 11 && s.Substring(0, 11) == "JTDebugMode")
            {
                jtdebugmode = s.Substring(12);
                cUserMessage.DebugMessageShown = (jtdebugmode == "J");

                if (!cStartData.JTArgs.ContainsKey("JTDebugMode"))
                {
                    cStartData.JTArgs.Add("JTDebugMode", jtdebugmode);
                }
                else
                {

                    cStartData.JTArgs["JTDebugMode"] = jtdebugmode;
                }
            }
            else if (s.Length > 6 && s.Substring(0, 6) == "UseCAD")
            {
                b_usecad = (s.Substring(7).ToString() == "J");
                if (!cStartData.JTArgs.ContainsKey("UseCAD"))
                {
                    cStartData.JTArgs.Add("UseCAD", s.Substring(7));
                }
                else
                {

                    cStartData.JTArgs["UseCAD"] = s.Substring(7);
                }
            }
            else if (s.Length > 12 && s.Substring(0, 12) == "VismaEDIPath")
            {
                vismaEDIpath = s.Substring(13);
                if (!cStartData.JTArgs.ContainsKey("VismaEDIPath"))
                {
                    cStartData.JTArgs.Add("VismaEDIPath", vismaEDIpath);
                }
                else
                {

                    cStartData.JTArgs["VismaEDIPath"] = vismaEDIpath;
                }
            }
            else if (s.Length > 16 && s.Substring(0, 16) == "OracleClientPath")
            {
                s_oraclepath = s.Substring(17);
                if (!cStartData.JTArgs.ContainsKey("OracleClientPath"))
                {
                    cStartData.JTArgs.Add("OracleClientPath", s_oraclepath);
                }
                else
                {

                    cStartData.JTArgs["OracleClientPath"] = s_oraclepath;
                }

            }
            else if (s.Length > 6 && s.Substring(0, 6) == "JTArgs")
            {
                // JTArgs carries a nested space-separated list; each of its tokens is parsed
                // through this method again.
                s_jtargs = s.Substring(7);
                cStartData.IniArgsFromIniFile(s_jtargs);
            }
            else if (s.Length > 13 && s.Substring(0, 12) == "JTReportPath")
            {
                // These keys need at least one value character: JTReportPath=x has length 14, and
                // its value starts at index 13.
                cStartData.jtreportpath = s.Substring(13);
                // Hashtable.Add throws ArgumentException when the key already exists, so this key
                // and the next three can be given only once per JTArgs table; ReadIniFile and
                // IniArgsFromIniFile swallow the error.
                cStartData.JTArgs.Add("JTReportPath", jtreportpath);
            }
            else if (s.Length > 11 && s.Substring(0, 10) == "JTTempPath")
            {
                cStartData.jttemppath = s.Substring(11);
                cStartData.JTArgs.Add("JTTempPath", jttemppath);
            }
            else if (s.Length > 15 && s.Substring(0, 14) == "ExternalDBPath")
            {
                cStartData.externaldbpath = s.Substring(15);
                cStartData.JTArgs.Add("ExternalDBPath", externaldbpath);
            }
            else if (s.Length > 27 && s.Substring(0, 26) == "WinMapLinkSourceConnection")
            {
                cStartData.winMapLinkSourceConnection = s.Substring(27);
                cStartData.JTArgs.Add("WinMapLinkSourceConnection", winMapLinkSourceConnection);
            }
            else if (s.Length > 25 && s.Substring(0, 24) == "WinMapLinkDestConnection")
            {
                cStartData.winMapLinkDestConnection = s.Substring(25);
                cStartData.JTArgs.Add("WinMapLinkDestConnection", winMapLinkDestConnection);
            }
            else
            {
                // Any other key=value pair with a non-empty value is added to JTArgs or overwrites
                // its entry; text without = is ignored.
                int i = s.IndexOf("=");
                if (i > -1 && s.Length > i+1)
                {
                    string s1 = s.Substring(0, i);
                    string s2 = s.Substring(i + 1);

                    if (!cStartData.JTArgs.ContainsKey(s1))
                    {
                        cStartData.JTArgs.Add(s1, s2);
                    }
                    else
                    {
                        cStartData.JTArgs[s1] = s2;
                    }
                }
            }
        }

        // Crypt / Decrypt 
        public static string Cryptate(string s_text)
        {
            // Turns each character code c into (c + 67) * 7 - 56 with four digits and wraps the
            // digits in braces: A (65) gives 0868 and B (66) gives 0875, so AB becomes {08680875}.
            // Codes above 1369 need five digits, which DeCryptate cannot read back.
            string s = "";
            for (int i = 0; i < s_text.Length; i++)
            {
                int c = (int)System.Convert.ToChar(s_text.Substring(i, 1));
                c = (c + 67) * 7 - 56;
                string s1 = c.ToString("0000");
                s = s + s1;
            }

            return "{" + s + "}";



        }

        /// <summary>
        /// Text starting with { is read in four-digit groups from index 1 while a full group and
        /// the closing brace remain; each group g gives the character (g + 56) / 7 - 67, so
        /// {08680875} gives AB. Any other text is returned unchanged, so ini lines may be plain or
        /// coded.
        /// </summary>
        public static string DeCryptate(string s_cryptext)
        {
            string s = "";

            if (s_cryptext.IndexOf("{") == 0)
            {
                for (int i = 1; i < s_cryptext.Length - 4; i = i + 4)
                {
                    string s1 = ((char)(((System.Convert.ToInt32(s_cryptext.Substring(i, 4)) + 56) / 7) - 67)).ToString();
                    s = s + s1;
                }
            }
            else
            {
                s = s_cryptext;
            }

            return s;

        }

        /// <summary>
        /// Picks the ini folder: a constant folder under the roaming application-data folder when
        /// DataDirectory is unset or equals ApplicationPath, otherwise the directory part of
        /// DataDirectory, then that of ApplicationPath, with c: as the last resort.
        /// </summary>
        public static String GetIniFilePath()
        {
            string s_inifilepath = "";
            if (DataDirectory == null || DataDirectory == ApplicationPath)
            {
                s_inifilepath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\DravoRia";
            }
            else if (DataDirectory != null && DataDirectory.Length > 0)
            {
                s_inifilepath = Path.GetDirectoryName(DataDirectory);
            }
            else if (ApplicationPath != null && ApplicationPath.Length > 0)
            {
                s_inifilepath = Path.GetDirectoryName(ApplicationPath);
            }
            else
            {
                s_inifilepath = @"c:";
            }
            return s_inifilepath;
        }

        /// <summary>
        /// Reads the ini file into the arguments and prepares the Oracle client environment. It
        /// records the Windows user and prefers TEMP as the temp path. It finds the ini file, lets
        /// a registry value override its folder and a per-user file the common one, and feeds every
        /// line through DeCryptate and ParseJTParameter. JTArgs must exist: inside the try a null
        /// table throws, and the empty catch then also skips the client setup.
        /// </summary>
        public static void ReadIniFile()
        {

            s_osuser = WindowsIdentity.GetCurrent().Name;

            string s_temptemppath = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.Process);
            if (s_temptemppath.Length > 0)
            {
                jttemppath = s_temptemppath;
            }

            string s_inifilepath = GetIniFilePath();

            string s_test = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

            // Keeps only the part after the domain backslash, so DOMAIN\abc becomes abc.
            if (s_osuser.IndexOf(@"\") > -1)
            {
                s_osuser = s_osuser.Substring(s_osuser.IndexOf(@"\") + 1);
            }

            try
            {
                if (b_useinifile)
                {
                    string s = "true";
                    // ReadIniFile=false in the arguments turns ini reading off here and, through
                    // UseIniFile, for later runs.
                    if (cStartData.JTArgs.ContainsKey("ReadIniFile"))
                    {
                        s = cStartData.JTArgs["ReadIniFile"].ToString();
                    }

                    if (s == "false")
                    {
                        cStartData.UseIniFile = false;
                    }
                    else
                    {

                        string s_inifile = s_inifilepath + @"\DravoRia.ini";
                        string s_ini_temp = s_inifile;
                        try
                        {

                            // A registry value under HKLM can move the ini folder: PARK_INI
                            // selects a differently named file there, JT7_INI the usual name. The
                            // new folder is also where oci.dll is looked for below. Registry
                            // errors keep the default file.
                            using (RegistryKey regkey = Registry.LocalMachine.OpenSubKey("Software\\dravoria7", false))
                            if (regkey != null)
                            {
                                string path = (string)regkey.GetValue("PARK_INI");
                                if (path != null && path.Length > 0)
                                {
                                    s_ini_temp = path + "\\fentafen.ini";
                                    s_inifilepath = path;
                                }
                                else
                                {
                                    path = (string)regkey.GetValue("JT7_INI");
                                    if (path != null && path.Length > 0)
                                    {
                                        s_ini_temp = path + "\\DravoRia.ini";
                                        s_inifilepath = path;
                                    }
                                }
                            }

                        }
                        catch
                        {
                            s_ini_temp = s_inifile;
                        }

                        // A per-user file wins when it exists. The user name goes before .ini, so
                        // app.ini for user abc becomes appabc.ini, and Replace acts on every .ini
                        // in the path.
                        if (System.IO.File.Exists(s_ini_temp.Replace(".ini", s_osuser + ".ini")))
                        {
                            s_ini_temp = s_ini_temp.Replace(".ini", s_osuser + ".ini");
                        }

                        if (System.IO.File.Exists(s_ini_temp))
                        {
                            using (StreamReader sr = System.IO.File.OpenText(s_ini_temp))
                            {
                                string str = "";
                                while ((str = sr.ReadLine()) != null)
                                {
                                    // Each line is decoded first and then parsed, so later lines
                                    // override earlier ones for most keys.
                                    str = DeCryptate(str);
                                    cStartData.ParseJTParameter(str, s_ini_temp);
                                }
                            }
                        }
                    }
                }


                // The client folder is taken from the OracleClientPath argument, else from the ini
                // folder if it holds oci.dll, else from its dll subfolder. That folder becomes
                // TNS_ADMIN and goes in front of PATH for this process only, so PATH P with folder
                // C:\x becomes C:\x;P.
                if (s_oraclepath.Length > 0)
                {
                    string path = System.Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Process);
                    if (path.Length > 0)
                    {
                        path = ";" + path;
                    }

                    Environment.SetEnvironmentVariable("TNS_ADMIN", cStartData.s_oraclepath, EnvironmentVariableTarget.Process);
                    Environment.SetEnvironmentVariable("PATH", cStartData.s_oraclepath + path, EnvironmentVariableTarget.Process);
                }
                else if (File.Exists(s_inifilepath + "\\oci.dll"))
                {
                    string path = System.Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Process);
                    if (path.Length > 0)
                    {
                        path = ";" + path;
                    }

                    Environment.SetEnvironmentVariable("TNS_ADMIN", s_inifilepath, EnvironmentVariableTarget.Process);
                    // Here the bin subfolder is put in front of PATH as well.
                    Environment.SetEnvironmentVariable("PATH", s_inifilepath + ";" + s_inifilepath + "\\bin" + path, EnvironmentVariableTarget.Process);
                }
                else if (File.Exists(s_inifilepath + "\\dll\\oci.dll"))
                {
                    string path = System.Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Process);
                    if (path.Length > 0)
                    {
                        path = ";" + path;
                    }

                    Environment.SetEnvironmentVariable("TNS_ADMIN", s_inifilepath + "\\dll", EnvironmentVariableTarget.Process);
                    Environment.SetEnvironmentVariable("PATH", s_inifilepath + "\\dll" + ";" + s_inifilepath + "\\dll\\bin" + path, EnvironmentVariableTarget.Process);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// True only for the guest account name gjest, compared without case; it does not set
        /// JTReadOnly.
        /// </summary>
        public bool CheckReadOnlyAccess()
        {
            if (JTUser.ToLower() == "gjest")
            {
                return true;
            }
            return false;
        }





        /// <summary>
        /// OK after a successful run, otherwise the caught message; null after the parameterless
        /// constructor.
        /// </summary>
        public string StartDataOK
        {
            get
            {
                return startdataok;
            }
        }
        public static bool ShowWindowsPictureViewer
        {
            get
            {
                return b_showwindowsviewer;
            }
            set
            {
                b_showwindowsviewer = value;
            }

        }

        public static string AreaField
        {
            get
            {
                return sareafield;
            }

            set
            {
                sareafield = value;
            }

        }

        public static bool ShowObjFolders
        {
            get
            {
                return b_showObjFolders;
            }

            set
            {
                b_showObjFolders = value;
            }
        }

        /// <summary>
        /// The JT text matches the pictureviewer column value that selects the built-in viewer.
        /// </summary>
        public static string ShowWindowsPictureViewerText
        {
            get
            {
                if (b_showwindowsviewer)
                {
                    return "Windows";
                }
                else
                {
                    return "JT";
                }
            }
        }

        public static bool CheckGuarentee
        {
            get { return cStartData.b_checkguarantee; }
        }

        #region GetObjectTreeAreas

        /// <summary>
        /// Builds a filter from the ancestors of each object the user holds in s_kategori; each
        /// ancestor adds a clause that requires all ten level codes to match. The trailing or is
        /// cut off and the whole is wrapped in parentheses, and no clauses give an empty string.
        /// Errors are shown, and the text built so far is returned, which may still end in or.
        /// </summary>
        public static string GetObjectTreeAreas(JTDBConn.cDBConn conn, string s_kategori)
        {
            string s_status = "OK";
            string svalidobjecttreeareas = "";
            try
            {
                if (svalidobjecttreeareas == "" || svalidobjecttreeareas.Length == 0)
                {
                    DataSet dset = new DataSet();
                    s_status = conn.GetDataSet(ref dset, "t122bruk_o", "select objid from t122bruk_o where kategori = '" + s_kategori + "' and brukerid = '" + SqlText(cStartData.JTUser) + "'");

                    if (s_status != "OK")
                    {
                        throw new cDBException(s_status);
                    }

                    foreach (DataRow d in dset.Tables["t122bruk_o"].Rows)
                    {
                        if (d["objid"] != null && d["objid"].ToString() != "")
                        {
                            AddValidTreeObjectWhereStatement(conn, cFunctions.ObjectIdToString(d["objid"]), ref svalidobjecttreeareas);
                        }
                    }
                    // Each clause ends in a space, or and a space, so removing the last four
                    // characters drops the final connector.
                    if (svalidobjecttreeareas.Length > 3)
                    {
                        svalidobjecttreeareas = svalidobjecttreeareas.Remove(svalidobjecttreeareas.Length - 4);
                        svalidobjecttreeareas = "(" + svalidobjecttreeareas + ")";
                    }
                }
            }
            catch (cDBException e)
            {
                cUserMessage.ShowMessage(e.JTMessage);
            }
            catch (Exception e)
            {
                cUserMessage.ShowMessage(e.Message);
            }
            return svalidobjecttreeareas;
        }

        #endregion

        #region AddValidTreeObjectWhereStatement


        /// <summary>
        /// Adds one clause for the parent of s_objid and recurses upward, so only the parent and
        /// the ancestors above it are added, not the object's own codes. The walk stops at an empty
        /// parent or at one of two literal parent values.
        /// </summary>
        private static void AddValidTreeObjectWhereStatement(JTDBConn.cDBConn conn, string s_objid, ref string svalidobjecttreeareas)
        {
            string s_status = "OK";
            string s_parent = "";
            s_status = conn.GetText("select parent_objid from utstyr where objid = " + s_objid, ref s_parent);
            if (s_status != "OK")
            {
                throw new cDBException(s_status);
            }
            if (s_parent != "" && s_parent != "NOTVALID" && s_parent != "50")
            {
                DataSet dset = new DataSet();
                s_status = conn.GetDataSet(ref dset, "utstyr", "select nivaa, k1, k2, k3, k4, k5, k6, k7, k8, k9, k10 from utstyr where objid = " + s_parent);
                if (s_status != "OK")
                {
                    throw new cDBException(s_status);
                }

                if (dset.Tables["utstyr"].Rows.Count > 0)
                {
                    DataRow drow = dset.Tables["utstyr"].Rows[0];
                    // An ancestor with k1 A and an empty k2 gives (k1 = 'A' ) and (k2 = '' or k2
                    // is null) and so on to k10, so empty codes also match null columns.
                    svalidobjecttreeareas = svalidobjecttreeareas + "((k1 = '" + drow["k1"].ToString() + "' " + (string.IsNullOrEmpty(drow["k1"].ToString()) ? " or k1 is null" : "") + ") and (k2 = '" + drow["k2"].ToString() + "' " + (string.IsNullOrEmpty(drow["k2"].ToString()) ? " or k2 is null" : "") + ") and (k3 = '" + drow["k3"].ToString() + "' " + (string.IsNullOrEmpty(drow["k3"].ToString()) ? " or k3 is null" : "") + ") and (k4 = '" + drow["k4"].ToString() + "' " + (string.IsNullOrEmpty(drow["k4"].ToString()) ? " or k4 is null" : "") + ") and (k5 = '" + drow["k5"].ToString() + "' " + (string.IsNullOrEmpty(drow["k5"].ToString()) ? " or k5 is null" : "") + ") and (k6 = '" + drow["k6"].ToString() + "' " + (string.IsNullOrEmpty(drow["k6"].ToString()) ? " or k6 is null" : "") + ") and (k7 = '" + drow["k7"].ToString() + "' " + (string.IsNullOrEmpty(drow["k7"].ToString()) ? " or k7 is null" : "") + ") and (k8 = '" + drow["k8"].ToString() + "' " + (string.IsNullOrEmpty(drow["k8"].ToString()) ? " or k8 is null" : "") + ") and (k9 = '" + drow["k9"].ToString() + "' " + (string.IsNullOrEmpty(drow["k9"].ToString()) ? " or k9 is null" : "") + ") and (k10 = '" + drow["k10"].ToString() + "' " + (string.IsNullOrEmpty(drow["k10"].ToString()) ? " or k10 is null" : "") + ") ) or ";
                    AddValidTreeObjectWhereStatement(conn, s_parent, ref svalidobjecttreeareas);
                }
            }
        }

        #endregion

        #region CheckLicense

        /// <summary>
        /// Compares the licence id with a value computed from the customer number and licence
        /// count; customer 1000 always passes. On a mismatch a new database fails at once.
        /// Otherwise the user is asked for a licence id, and the licence count is derived from the
        /// part after the dash. A matching id is written to the customer row with pos 1 and sets
        /// NoOfLicenses. Any parse, prompt or update error gives false.
        /// </summary>
        public static bool CheckLicense(JTDBConn.cDBConn conn, string s_kundenr, string s_lisensid, string s_antlis, bool b_newdb)
        {
            bool b_retval = false;
            string s_status = "OK";

            try
            {
                if (s_kundenr == "1000")
                {
                    b_retval = true;
                }
                else
                {
                    int i_1 = ((Convert.ToInt32(s_kundenr) - 762) * 77) + 325;
                    int i_2 = Convert.ToInt32(s_antlis) + (Convert.ToInt32(s_kundenr) * 47) + 488;
                    string s_lisensteller = i_1.ToString() + "-" + i_2.ToString();
                    if (s_lisensteller == s_lisensid)
                    {
                        b_retval = true;
                    }
                    else
                    {
                        if (b_newdb)
                        {
                            b_retval = false;
                        }
                        else
                        {
                            string s_nylisens = cUserMessage.VBInputBox(cJTApplicationText.GetJTText("GIVELICENS"));
                            i_2 = Convert.ToInt32(s_nylisens.Substring(s_nylisens.IndexOf("-") + 1));
                            i_jtantlis = i_2 - 488 - (Convert.ToInt32(s_kundenr) * 47);
                            s_lisensteller = i_1.ToString() + "-" + i_2.ToString();
                            if (s_nylisens == s_lisensteller)
                            {
                                int i = 0;
                                conn.NewUpdateCommand("update jt_kunde set lisensid = '" + s_nylisens + "', antlis = " + i_jtantlis.ToString() + " where pos = 1");
                                s_status = conn.ExecuteUpdateSQL(ref i);
                                if (s_status != "OK")
                                {
                                    throw new cDBException(s_status);
                                }
                                b_retval = true;
                            }
                            else
                            {
                                b_retval = false;
                            }
                        }
                    }
                }
            }
            catch (cDBException)
            {
                b_retval = false;
            }

            catch (Exception)
            {
                b_retval = false;
            }

            return b_retval;
        }

        #endregion

        #region SetLangSuffix

        /// <summary>
        /// Unknown language names, including the Norwegian preset used before the user row is read,
        /// map to no.
        /// </summary>
        private static void SetLangSuffix()
        {
            //Sett språkkoden for teksttabellen
            if (s_userlanguage == "Norsk")
            {
                s_langsuffix = "no";
            }
            else if (s_userlanguage == "English")
            {
                s_langsuffix = "en";
            }
            else if (s_userlanguage == "Svenska")
            {
                s_langsuffix = "se";
            }
            else if (s_userlanguage == "Deutsch")
            {
                s_langsuffix = "de";
            }
            else if (s_userlanguage == "Espanol")
            {
                s_langsuffix = "es";
            }
            else if (s_userlanguage == "Francais")
            {
                s_langsuffix = "fr";
            }
            else
            {
                s_langsuffix = "no";
            }

        }
        #endregion


        /// <summary>
        /// Combines area codes and tree objects for category U. When called from the tree and
        /// ancestor filters exist, either may match: areas X and objects Y give ((X) or (Y)).
        /// Otherwise the area filter is used alone, and an empty one gives (1 = 0).
        /// </summary>
        public static string GetValidAreaSQL(bool b_fromtree)
        {
            string s_areas = "";
            s_areas = ValidAreaCodes("U");
            string s_valid_obj = ValidObjects("U");
            string s_where_statement = "";

            if (s_valid_obj != "" & b_fromtree)
            {
                if (s_areas.Length > 0)
                {
                    s_where_statement = "((" + s_areas + ") or (" + s_valid_obj + ")) ";
                }
                else
                {
                    s_where_statement = "(" + s_valid_obj + ") ";
                }
            }
            else
            {
                if (s_areas.Length == 0)
                {
                    s_where_statement = "(1 = 0)";
                }
                else
                {
                    s_where_statement = "(" + s_areas + ") ";
                }
            }

            return s_where_statement;
        }

        /// <summary>
        /// Loaded on first read by SetPrivilegiesForParkObjects; the setter can replace the list.
        /// </summary>
        public static List<ValidUserObject> ValidObjectsForUser
        {
            get
            {
                if (_ValidObjectsForUser == null)
                {
                    SetPrivilegiesForParkObjects();
                }
                return _ValidObjectsForUser;
            }
            set
            {
                _ValidObjectsForUser = value;
            }
        }

        /// <summary>
        /// Read from the protownlevel parameter on first use, where 0, including a missing
        /// parameter, means 1. A non-numeric value throws from the getter. Once non-zero the value
        /// is kept.
        /// </summary>
        public static int ProTownLevel
        {
            get
            {
                if (_ProTownLevel == 0)
                {
                    _ProTownLevel = Convert.ToInt32(GetJTParameter("protownlevel"));
                    if (_ProTownLevel == 0)
                    {
                        _ProTownLevel = 1;
                    }
                }
                return _ProTownLevel;
            }
            set
            {
                _ProTownLevel = value;
            }
        }

        /// <summary>
        /// The default depends on the town level: town level 1 gives 2, anything else gives 1.
        /// </summary>
        public static int ProLandGroupLevel
        {
            get
            {
                if (_ProLandGroupLevel == 0)
                {
                    _ProLandGroupLevel = Convert.ToInt32(GetJTParameter("prolandgrouplevel"));
                    if (_ProLandGroupLevel == 0)
                    {
                        if (ProTownLevel == 1)
                        {
                            _ProLandGroupLevel = 2;
                        }
                        else
                        {
                            _ProLandGroupLevel = 1;
                        }
                    }
                }
                return _ProLandGroupLevel;
            }
            set
            {
                _ProLandGroupLevel = value;
            }
        }

        /// <summary>
        /// The default is 3 when the town or group level is 2, else 2. With all three parameters
        /// missing this gives town 1, group 2 and land 3.
        /// </summary>
        public static int ProLandLevel
        {
            get
            {
                if (_ProLandLevel == 0)
                {
                    _ProLandLevel = Convert.ToInt32(GetJTParameter("prolandlevel"));
                    if (_ProLandLevel == 0)
                    {
                        if (ProTownLevel == 2 || ProLandGroupLevel == 2)
                        {
                            _ProLandLevel = 3;
                        }
                        else
                        {
                            _ProLandLevel = 2;
                        }
                    }
                }
                return _ProLandLevel;
            }
            set
            {
                _ProLandLevel = value;
            }
        }

        /// <summary>
        /// Rebuilds the user's object list and the distinct town and group codes from t122bruk_o,
        /// ordered by nivaa. A row with nivaa -99 and a privilege other than Ingen ends the scan
        /// early, leaving only the rows already read. Town and group codes come from k1 or k2 of
        /// the object's utstyr row, one query per matching row.
        /// </summary>
        private static void SetPrivilegiesForParkObjects()
        {
            validProTowns = new List<string>();
            validProGroups = new List<string>();
            _ValidObjectsForUser = new List<ValidUserObject>();

            DataTable dt = HelpClasses.GetDataTable("select * from t122bruk_o where brukerid = '" + SqlText(JTUser) + "' order by nivaa");
            foreach (DataRow d in dt.Rows)
            {
                if (d["nivaa"].ToString() == "-99" && d["rettighet"].ToString() != "Ingen")
                {
                    return;
                }
                _ValidObjectsForUser.Add(new ValidUserObject(d));

                if (ProTownLevel == 1 && d["nivaa"].ToString() == "1")
                {
                    string s_town = HelpClasses.GetDBText("select k1 from utstyr where objid = " + d["objid"].ToString()).ToString();
                    if (!validProTowns.Contains(s_town))
                    {
                        validProTowns.Add(s_town);
                    }
                }
                if (ProTownLevel == 2 && d["nivaa"].ToString() == "2")
                {
                    string s_town = HelpClasses.GetDBText("select k2 from utstyr where objid = " + d["objid"].ToString()).ToString();
                    if (!validProTowns.Contains(s_town))
                    {
                        validProTowns.Add(s_town);
                    }
                }
                if (ProLandGroupLevel == 1 && d["nivaa"].ToString() == "1")
                {
                    string s_group = HelpClasses.GetDBText("select k1 from utstyr where objid = " + d["objid"].ToString()).ToString();
                    if (!validProGroups.Contains(s_group))
                    {
                        validProGroups.Add(s_group);
                    }
                }
                if (ProLandGroupLevel == 2 && d["nivaa"].ToString() == "2")
                {
                    string s_group = HelpClasses.GetDBText("select k2 from utstyr where objid = " + d["objid"].ToString()).ToString();
                    if (!validProGroups.Contains(s_group))
                    {
                        validProGroups.Add(s_group);
                    }
                }
            }
        }

        /// <summary>
        /// Built once from ValidProGroups: for groups A and B, Substring(3) cuts the leading or and
        /// leaves prolandgroup_code = 'A' or prolandgroup_code = 'B' with a leading space. No
        /// groups give 1=1. The stored text is kept even when the lists are rebuilt later.
        /// </summary>
        public static string ValidProGroupsWhere
        {
            get
            {
                if (prolandgroupwhere == null)
                {
                    if (validProGroups == null)
                    {
                        SetPrivilegiesForParkObjects();
                    }

                    prolandgroupwhere = "";
                    foreach (string s in cStartData.ValidProGroups)
                    {
                        prolandgroupwhere += " or prolandgroup_code = '" + s + "'";
                    }
                    if (prolandgroupwhere.Length > 0)
                    {
                        prolandgroupwhere = prolandgroupwhere.Substring(3);
                    }
                    else
                    {
                        prolandgroupwhere = "1=1";
                    }
                }
                return prolandgroupwhere;
            }
        }
        /// <summary>
        /// Same construction for towns, on protown_code.
        /// </summary>
        public static string ValidProTownsWhere
        {
            get
            {
                if (protowngroupwhere == null)
                {
                    if (validProTowns == null)
                    {
                        SetPrivilegiesForParkObjects();
                    }

                    protowngroupwhere = "";
                    foreach (string s in cStartData.ValidProTowns)
                    {
                        protowngroupwhere += " or protown_code = '" + s + "'";
                    }
                    if (protowngroupwhere.Length > 0)
                    {
                        protowngroupwhere = protowngroupwhere.Substring(3);
                    }
                    else
                    {
                        protowngroupwhere = "1=1";
                    }
                }
                return protowngroupwhere;
            }
        }

        public static List<string> ValidProGroups
        {
            get
            {
                if (validProGroups == null)
                {
                    SetPrivilegiesForParkObjects();
                }
                return validProGroups;
            }
        }

        public static List<string> ValidProTowns
        {
            get
            {
                if (validProTowns == null)
                {
                    SetPrivilegiesForParkObjects();
                }
                return validProTowns;
            }
        }

        /// <summary>
        /// Returns a cached filter for pro or probld objects, or for lease types. Direct-code and
        /// group privileges are read separately, and the group-only types drop the direct part.
        /// With direktesql the two are ANDed, as in (pro_code = 'P1') and (progroup_code = 'G1').
        /// Otherwise a code may match directly or through its group, as in (pro_code = 'P1' or
        /// pro_code in (select pro_code from pro where progroup_code = 'G1')). Unknown types give
        /// an empty string.
        /// </summary>
        public static string GetObjectPrivs(string stype, bool direktesql)
        {
            if (ht_objprivs == null)
            {
                ht_objprivs = new Hashtable();
            }

            string s_key = "";
            if (direktesql)
            {
                s_key = "dir";
            }

            if (stype == "validprobld" || stype == "validpro" || stype == "validprobldgrp" || stype == "validprogroup")
            {
                string s_code = "";
                string s_group = "";
                string s_table = "";
                if (stype == "validpro" || stype == "validprogroup")
                {
                    s_code = "pro_code";
                    s_group = "progroup_code";
                    s_table = "pro";
                }
                else
                {
                    s_code = "probld_code";
                    s_group = "probldgrp_code";
                    s_table = "probld";
                }

                if (ht_objprivs.ContainsKey(stype + s_key))
                {
                    return ht_objprivs[stype + s_key].ToString();
                }

                string s_sql1 = GetObjectPrivsSQL(s_table, s_code);

                if (stype == "validprogroup" || stype == "validprobldgrp")
                {
                    s_sql1 = "";
                }

                string s_sql2 = GetObjectPrivsSQL(s_table, s_group);

                string s_and = "";
                string s_par1 = "";
                string s_par2 = "";
                string s_ret = "";

                if (direktesql)
                {

                    if (s_sql1.Length > 0 && s_sql2.Length > 0)
                    {
                        s_and = " and ";
                        s_par2 = ")";
                        s_par1 = "(";
                    }
                    s_ret = s_par1 + s_sql1 + s_par2 + s_and + s_par1 + s_sql2 + s_par2;
                }
                else
                {
                    if (s_sql1.Length > 0)
                    {
                        if (s_sql2.Length > 0)
                        {
                            s_ret = "(" + s_sql1 + " or " + s_code + " in (select " + s_code + " from " + s_table + " where " + s_sql2 + "))";
                        }
                        else
                        {
                            s_ret = "(" + s_sql1 + ")";
                        }
                    }
                    else
                    {
                        if (s_sql2.Length > 0)
                        {
                            s_ret = "(" + s_code + " in (select " + s_code + " from " + s_table + " where " + s_sql2 + "))";
                        }
                    }
                }

                // Cached under the type, plus dir for the direct form, so the two forms are stored
                // apart.
                ht_objprivs.Add(stype + s_key, s_ret);
                return s_ret;
            }
            else if (stype == "validlease")
            {
                // Lease filters are read from the cache but not written to it here, so each call
                // queries again unless other code fills ht_objprivs.
                if (ht_objprivs.ContainsKey(stype))
                {
                    return ht_objprivs[stype].ToString();
                }
                else
                {
                    return GetObjectPrivsSQL("lealease", "lea_type");
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// OR-joins felt = value for each of the user's rows on that table and field whose
        /// privilege is set and not Ingen. A % value clears the text and stops the loop, so full
        /// access and no rows both return an empty string.
        /// </summary>
        public static string GetObjectPrivsSQL(string tabell, string felt)
        {
            DataTable dt = HelpClasses.GetDataTable("select * from gardeto_bruker_rettigheter where brukerid = '" + SqlText(JTUser) + "' and tabell_navn = '" + tabell.ToUpper() + "' and felt_navn = '" + felt.ToUpper() + "'");

            string s_ret = "";

            foreach (DataRow d in dt.Rows)
            {
                if (d["rettighet"].ToString().Length > 0 && d["rettighet"].ToString() != "Ingen")
                {
                    s_ret += (s_ret.Length == 0 ? "" : " or ") + felt + " = '" + d["verdi"].ToString() + "'";
                }

                if (d["verdi"].ToString() == "%")
                {
                    s_ret = "";
                    break;
                }
            }

            return s_ret;
        }

        /// <summary>
        /// Category U or JP returns ValidAreas for users other than the owner, and ADM and BOK
        /// return their own filters. Every other case, including the owner for U and JP, gets 1 =
        /// 1.
        /// </summary>
        public static string ValidAreaCodes(string s_cat)
        {
            if (s_cat == "U" || s_cat == "JP")
            {
                if (JTUser.ToUpper() != cStartData.DBOwner.ToUpper())
                {
                    return cStartData.ValidAreas;
                }
            }

            if (s_cat == "ADM")
            {
                return cStartData.ValidAdmAreas;
            }
            if (s_cat == "BOK")
            {
                return cStartData.ValidBooks;
            }

            return "1 = 1";
        }
        /// <summary>
        /// Only category U has object filters; other categories get an empty string.
        /// </summary>
        public static string ValidObjects(string s_cat)
        {
            if (s_cat == "U")
            {
                return cStartData.ValidAreaObjects;
            }
            return "";
        }

        /// <summary>
        /// Takes a one-based level from 1 to 5, and an empty entry means no restriction at that
        /// level. Levels outside 1 to 5 index outside the array and throw.
        /// </summary>
        public static string ValidLevels(int level)
        {
            if (validlevels[level - 1].Length > 0)
            {
                return "(" + validlevels[level - 1] + ")";
            }
            return "(1=1)";
        }

        public static bool AllowQuickPlan
        {
            get
            {
                return b_allowquickplan;
            }
            set
            {
                b_allowquickplan = value;
            }
        }

        public static bool AllowQuickExecution
        {
            get
            {
                return b_allowquickexecution;
            }
            set
            {
                b_allowquickexecution = value;
            }
        }

        public static bool AllowPartialExecution
        {
            get
            {
                return b_allowpartialexecution;
            }
            set
            {
                b_allowpartialexecution = value;
            }
        }

        public static bool WOWizDetailChecked
        {
            get
            {
                return b_wowizdetailchecked;
            }
            set
            {
                b_wowizdetailchecked = value;
            }
        }

        public static bool WOWizDetailDisabled
        {
            get
            {
                return b_wowizdetaildisabled;
            }
            set
            {
                b_wowizdetaildisabled = value;
            }
        }

        public static bool AllowMultipleJobbspesK
        {
            get
            {
                return b_allowmultiplejobbspes_k;

            }
            set
            {
                b_allowmultiplejobbspes_k = value;
            }

        }

        public static bool ForceExecutionInOrder
        {
            get
            {
                return b_forceexecutioninorder;

            }
            set
            {
                b_forceexecutioninorder = value;
            }

        }

        /// <summary>
        /// True when work orders go through job approval (module PARAM_JOBAPPROV), so that the
        /// approval status is shown with them.
        /// </summary>
        public static bool JobApproval
        {
            // Goes through CheckModule, so the parameter is read with the YES, Y, J or JA rule of
            // CheckOneModule.
            get
            {
                return CheckModule("PARAM_JOBAPPROV");
            }
        }

        /// <summary>
        /// True when the user may read the module but not change it: a read-only user, or a role
        /// whose privilege on the module is "Les".
        /// </summary>
        public static bool OnlyReadOnlyAccessToModule(string modul)
        {
            // JTReadOnly overrides everything. Otherwise superusers are never read-only, and a
            // missing user row or column means not read-only.
            if (JTReadOnly)
            {
                return true;
            }
            if (UserSetup == null || UserSetup.Tables["t11bruker"] == null || UserSetup.Tables["t11bruker"].Rows.Count == 0)
            {
                return false;
            }
            DataRow urow = UserSetup.Tables["t11bruker"].Rows[0];
            if (urow["rol_sup"].ToString() == "J")
            {
                return false;
            }
            return urow.Table.Columns.Contains(modul) && urow[modul].ToString() == "Les";
        }

        public static bool HandleListGridDoubleClickEvent
        {
            get
            {
                return b_handlelistgriddoubleclickevent;
            }
            set
            {
                b_handlelistgriddoubleclickevent = value;
            }
        }

        public static string JTLogon
        {
            get
            {
                return s_logon;
            }
        }

        /// <summary>
        /// Set by ReadIniFile; null before it runs.
        /// </summary>
        public static string JTOSUser
        {
            get
            {
                return s_osuser;
            }
        }

        public static bool UseImagesInList
        {
            get
            {
                return b_useimagesinlist;
            }
        }

        public static bool UseCad
        {
            get
            {
                return b_usecad;
            }
            set
            {
                b_usecad = value;
            }
        }

        /// <summary>
        /// Upper-cased parameter value, or XLS when the parameter is missing.
        /// </summary>
        public static string ExcelExtension
        {
            get
            {
                return s_excelextension;
            }
        }

        /// <summary>
        /// Number of leading levels for which ValidCodes fills validlevels.
        /// </summary>
        public static int AreaLevel
        {
            get
            {
                return i_arealevel;
            }
        }

        public static string DefaultSkinName
        {
            get
            {
                return defaultskin;
            }
            set
            {
                defaultskin = value;
            }
        }

        /// <summary>
        /// One line per parsed token, newest first, with password values masked.
        /// </summary>
        public static string StartupParams
        {
            get
            {
                return startparams;
            }
        }

        public static string ContinuousPageNumbering
        {
            get
            {
                return s_continuospagenumbering;
            }
        }

        public static bool UseCache
        {
            get
            {
                return b_usecache;
            }
        }

        public static string MyResourceID
        {
            get
            {
                return myresourceid;
            }
        }

        public static bool UseSameWindow
        {
            get
            {
                return b_usesamewindow;
            }
            set
            {
                b_usesamewindow = value;
            }
        }

        /// <summary>
        /// Fetched on first read and kept until UserLanguage changes.
        /// </summary>
        public static string ListGridShowText
        {
            get
            {
                if (s_listdatashowtext == null)
                {
                    s_listdatashowtext = cJTApplicationText.GetUserMessage("ListGridShowText");
                }
                return s_listdatashowtext;
            }
        }

        public static string DefaultCostCentre
        {
            get
            {
                return s_defaultCostcentre;
            }
        }

        public static bool UserCreateJob
        {
            get
            {
                return b_usercreatejob;
            }
            set
            {
                b_usercreatejob = value;
            }
        }

        public static bool UserMoveJob
        {
            get
            {
                return b_usermovejob;
            }
            set
            {
                b_usermovejob = value;
            }
        }

        public static bool UserPlanJob
        {
            get
            {
                return b_userplanjob;
            }
            set
            {
                b_userplanjob = value;
            }
        }

        public static bool UserCloseJob
        {
            get
            {
                return b_userclosejob;
            }
            set
            {
                b_userclosejob = value;
            }
        }

        public static bool UserPermitStart
        {
            get
            {
                return b_userpermitstart;
            }
            set
            {
                b_userpermitstart = value;
            }
        }

        public static bool UserPermitEnd
        {
            get
            {
                return b_userpermitend;
            }
            set
            {
                b_userpermitend = value;
            }
        }

        public static bool UseTreeForCodes
        {
            get
            {
                return b_usetreeforcodes;
            }
            set
            {
                b_usetreeforcodes = value;
            }
        }

        public static bool AddInitialsEmail
        {
            get
            {
                return b_addinitials;
            }
        }

        public static string UseCodeAndName
        {
            get
            {
                return s_usecodeandname;
            }
            set
            {
                s_usecodeandname = value;
            }
        }

        public static string eDOCS
        {
            get
            {
                return s_edocs;
            }
            set
            {
                s_edocs = value;
            }
        }

        public static string UseFilenameAsImagename
        {
            get
            {
                return s_usefilenameasimagename;
            }
            set
            {
                s_usefilenameasimagename = value;
            }
        }

        public static string UseFilenameAsDocname
        {
            get
            {
                return s_usefilenameasdocname;
            }
            set
            {
                s_usefilenameasdocname = value;
            }
        }

        public static string eDOCS_HTTP_Link
        {
            get
            {
                return s_eDOCS_HTTP_Link;
            }
            set
            {
                s_eDOCS_HTTP_Link = value;
            }
        }

        public static string AgressoServerAdress
        {
            get
            {
                return s_AgressoServerAdress;
            }
            set
            {
                s_AgressoServerAdress = value;
            }
        }

        public static bool AskUseTodaysDateInFutureAO
        {
            get
            {
                return b_AskUseTodaysDateInFutureAO;
            }
            set
            {
                b_AskUseTodaysDateInFutureAO = value;
            }
        }

        public static bool NORLALIXAgresso
        {
            get
            {
                return b_NORLALIXAgresso;
            }
            set
            {
                b_NORLALIXAgresso = value;
            }
        }

        public static bool IDAINTAdvanced
        {
            get
            {
                return b_IDAINTAdvanced;
            }
            set
            {
                b_IDAINTAdvanced = value;
            }
        }

        public static bool NISOko
        {
            get
            {
                return b_NISOko;
            }
            set
            {
                b_NISOko = value;
            }
        }

        public static string NISProgramPath
        {
            get
            {
                return s_NISProgramPath;
            }
            set
            {
                s_NISProgramPath = value;
            }
        }

        public static bool SimulerResultat
        {
            get
            {
                return b_SimulerResultat;
            }
            set
            {
                b_SimulerResultat = value;
            }
        }

        public static string NISServerAdress
        {
            get
            {
                return s_NISServerAdress;
            }
            set
            {
                s_NISServerAdress = value;
            }
        }

        public static bool ShowObjectURLInExplorer
        {
            get
            {
                return b_showobjecturlinexplorer;
            }
            set
            {
                b_showobjecturlinexplorer = value;
            }
        }

        /// <summary>
        /// LevelPrefix1 to LevelPrefix10 return the values the constructor read, null when a
        /// parameter is missing.
        /// </summary>
        public static string LevelPrefix1
        {
            get
            {
                return s_levelprefix1;
            }
        }

        public static string LevelPrefix2
        {
            get
            {
                return s_levelprefix2;
            }
        }

        public static string LevelPrefix3
        {
            get
            {
                return s_levelprefix3;
            }
        }

        public static string LevelPrefix4
        {
            get
            {
                return s_levelprefix4;
            }
        }

        public static string LevelPrefix5
        {
            get
            {
                return s_levelprefix5;
            }
        }

        public static string LevelPrefix6
        {
            get
            {
                return s_levelprefix6;
            }
        }

        public static string LevelPrefix7
        {
            get
            {
                return s_levelprefix7;
            }
        }

        public static string LevelPrefix8
        {
            get
            {
                return s_levelprefix8;
            }
        }

        public static string LevelPrefix9
        {
            get
            {
                return s_levelprefix9;
            }
        }

        public static string LevelPrefix10
        {
            get
            {
                return s_levelprefix10;
            }
        }

        /// <summary>
        /// For category U, level text 1 to 10 selects the matching prefix and any other text gives
        /// an empty string. For other categories level 1 gives an empty string and every other
        /// level a dot.
        /// </summary>
        public static string LevelPrefix(string s_level, string s_cat)
        {
            if (s_cat == "U")
            {
                if (s_level == "1")
                {
                    return LevelPrefix1;
                }
                if (s_level == "2")
                {
                    return LevelPrefix2;
                }
                if (s_level == "3")
                {
                    return LevelPrefix3;
                }
                if (s_level == "4")
                {
                    return LevelPrefix4;
                }
                if (s_level == "5")
                {
                    return LevelPrefix5;
                }
                if (s_level == "6")
                {
                    return LevelPrefix6;
                }
                if (s_level == "7")
                {
                    return LevelPrefix7;
                }
                if (s_level == "8")
                {
                    return LevelPrefix8;
                }
                if (s_level == "9")
                {
                    return LevelPrefix9;
                }
                if (s_level == "10")
                {
                    return LevelPrefix10;
                }
                return "";
            }
            if (s_level == "1")
            {
                return "";
            }
            return ".";
        }

        /// <summary>
        /// Builds the shared spell-check storage once, with an ispell dictionary and a custom
        /// dictionary for en-US, both read from literal absolute file paths; later calls do
        /// nothing.
        /// </summary>
        public static void AddDictionary()
        {
            if (sharedDictionaryStorage1 == null)
            {
                sharedDictionaryStorage1 = new SharedDictionaryStorage();
                CultureInfo culture = new CultureInfo("En-us");
                SpellCheckerISpellDictionary ispellDictionary = new SpellCheckerISpellDictionary("C:\\Program Files\\Developer Express .NET v8.3\\Demos\\Data\\american.xlg", "C:\\Program Files\\Developer Express .NET v8.3\\Demos\\Data\\english.aff", culture);
                ispellDictionary.AlphabetPath = "C:\\Program Files\\Developer Express .NET v8.3\\Demos\\Data\\EnglishAlphabet.txt";
                sharedDictionaryStorage1.Dictionaries.Add(ispellDictionary);
                SpellCheckerCustomDictionary customDictionary = new SpellCheckerCustomDictionary("C:\\Program Files\\Developer Express .NET v8.3\\Demos\\Data\\CustomEnglish.dic", culture);
                sharedDictionaryStorage1.Dictionaries.Add(customDictionary);
            }
        }

        public static string DJandCAasOrder
        {
            get
            {
                return s_defectjobCAasOrder;
            }
            set
            {
                s_defectjobCAasOrder = value;
            }
        }

        /// <summary>
        /// The shown-level and level-count getters return the values parsed in the constructor: 5
        /// for unparseable text, 0 for a missing parameter.
        /// </summary>
        public static int MinShownLevel
        {
            get
            {
                return i_minshownlevel;
            }
        }

        public static int MaxShownLevel
        {
            get
            {
                return i_maxshownlevel;
            }
        }

        public static int NoOfEquipLevels
        {
            get
            {
                return i_noofequiplevels;
            }
        }

        /// <summary>
        /// AO bounds from AO_Start and AO_Slutt, 0 when missing or invalid.
        /// </summary>
        public static int AO_min
        {
            get
            {
                return i_AO_min;
            }
        }

        public static int AO_max
        {
            get
            {
                return i_AO_max;
            }
        }

        public static string CodePlanName
        {
            get
            {
                return s_codeplanname;
            }
        }

        public static int MinShownLevelAdmin
        {
            get
            {
                return i_minshownleveladmin;
            }
        }

        public static int MaxShownLevelAdmin
        {
            get
            {
                return i_maxshownleveladmin;
            }
        }

        public static int NoOfAdminLevels
        {
            get
            {
                return i_noofadminlevels;
            }
        }

        public static string CodePlanNameAdmin
        {
            get
            {
                return s_codeplannameadmin;
            }
        }

        /// <summary>
        /// 1 unless CheckLicense stored a newly typed licence.
        /// </summary>
        public static int NoOfLicenses
        {
            get
            {
                return i_jtantlis;
            }
        }

        /// <summary>
        /// True only when the UseOldJS parameter was N.
        /// </summary>
        public static bool XE
        {
            get
            {
                return b_xe;
            }
        }

        /// <summary>
        /// The dbversjon column, or a literal value in update mode when the customer row cannot be
        /// read; empty before the constructor runs.
        /// </summary>
        public static string JTDBVersion
        {
            get
            {
                return jtdbversion;
            }
        }

        public static string JTAppBuildNumber
        {
            get
            {
                return jtbuildversion;
            }
        }

        public static string JTAppBuildTime
        {
            get
            {
                return jtbuildtime;
            }
        }

        /// <summary>
        /// The first four characters of the stored version, a dash and the next two, or a literal
        /// marker when no version is stored.
        /// </summary>
        public static string NS3420Version
        {
            get
            {
                return NS3420version;
            }
        }

        public static string JTAppMainName
        {
            get
            {
                return jtappmainname;
            }
        }

        public static string JTAppVersion
        {
            get
            {
                return jtappversion;
            }
        }

        public static string WizardForFastOp
        {
            get
            {
                return s_wizardforfastop;
            }
        }

        public static string PartlyStatus
        {
            get
            {
                return s_partlystatus;
            }
        }

        /// <summary>
        /// Starts at the default owner and is replaced from the DBOwner parameter during the
        /// constructor.
        /// </summary>
        public static string DBOwner
        {
            get
            {
                return jtdbowner;
            }
        }

        /// <summary>
        /// Each show flag is J or N; ShowFolder and ExplorerSetup read them.
        /// </summary>
        public static string Showjobs
        {
            get { return s_showjobs; }
            set { s_showjobs = value; }
        }

        public static string Showestimated
        {
            get { return s_showestimated; }
            set { s_showestimated = value; }
        }

        public static string Showdefects
        {
            get { return s_showdefects; }
            set { s_showdefects = value; }
        }

        public static string Showconditions
        {
            get { return s_showconditions; }
            set { s_showconditions = value; }
        }

        public static string Showdocuments
        {
            get { return s_showdocuments; }
            set { s_showdocuments = value; }
        }

        public static string Showrcm
        {
            get { return s_showrcm; }
            set { s_showrcm = value; }
        }

        public static string Showarticle
        {
            get { return s_showarticle; }
            set { s_showarticle = value; }
        }

        public static string Showrcmdetails
        {
            get { return s_showrcmdetails; }
            set { s_showrcmdetails = value; }
        }

        public static string Showresources
        {
            get { return s_showresources; }
            set { s_showresources = value; }
        }

        public static string Showworkorders
        {
            get { return s_showworkorders; }
            set { s_showworkorders = value; }
        }

        public static string Showhistory
        {
            get { return s_showhistory; }
            set { s_showhistory = value; }
        }

        public static string Showorders
        {
            get { return s_showorders; }
            set { s_showorders = value; }
        }

        public static string Showrelobj
        {
            get { return s_showrelobj; }
            set { s_showrelobj = value; }
        }

        public static string UserImage
        {
            get
            {
                return i_userimage;
            }
            set
            {
                i_userimage = value;
            }
        }

        /// <summary>
        /// Filter on jobbkat_k or utf_avd, built by ValidDep.
        /// </summary>
        public static string ValidDepartments_Both
        {
            get
            {
                return svaliddepartments_both;
            }
        }

        public static string ValidDepartments
        {
            get
            {
                return svaliddepartments;
            }
        }

        /// <summary>
        /// ValidAreas and its Delete, Write and Read variants are the category U filters from
        /// ValidCodes for All, Slett, Skriv and Les.
        /// </summary>
        public static string ValidAreas
        {
            get
            {
                return svalidareas;
            }
        }

        public static string ValidAreasDelete
        {
            get
            {
                return svalidareas_slett;
            }
        }

        public static string ValidAreasWrite
        {
            get
            {
                return svalidareas_skriv;
            }
        }

        public static string ValidAreasRead
        {
            get
            {
                return svalidareas_les;
            }
        }

        /// <summary>
        /// Category D filter from ValidCodes.
        /// </summary>
        public static string ValidBooks
        {
            get
            {
                return svalidareas_book;
            }
        }

        /// <summary>
        /// Category ADM filter from ValidCodes.
        /// </summary>
        public static string ValidAdmAreas
        {
            get
            {
                return svalidareas_adm;
            }
        }

        /// <summary>
        /// Ancestor filter from GetObjectTreeAreas; empty when the user has none.
        /// </summary>
        public static string ValidAreaObjects
        {
            get
            {
                return svalidplanttreeobjects;
            }
        }

        /// <summary>
        /// Upper-cased avd of the matching person row, or null when there is none.
        /// </summary>
        public static string UserDepartment
        {
            get
            {
                return suserdep;
            }
        }
    }

}
