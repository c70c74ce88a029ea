using System;
using System.Data;
using System.Diagnostics;
using System.IO;

using CommonLibraries.DatabaseManager;
using JTDBConn;

namespace NordeNia
{
    /// <summary>
    /// Small helpers shared by the parts: object ids, where clauses, working days, file icons.
    /// </summary>
    public class cFunctions
    {
        /// <summary>
        /// An object id from the database (number, text or DBNull) as text without decimals;
        /// "" for no value.
        /// </summary>
        public static string ObjectIdToString(object o_id)
        {
            if (o_id == null || o_id == DBNull.Value)
                return "";
            if (o_id is decimal || o_id is double || o_id is float)
                return Convert.ToDecimal(o_id).ToString("0", System.Globalization.CultureInfo.InvariantCulture);
            return o_id.ToString().Trim();
        }

        /// <summary>
        /// An object id (or other whole number) as int; 0 for no value or a text code (a
        /// building's pro_code as its parent), as NewData takes a parent code that is no number.
        /// </summary>
        public static int ObjectIdToInt(object o_id)
        {
            decimal d_id;
            if (!Decimal.TryParse(ObjectIdToString(o_id), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out d_id))
                return 0;
            return Convert.ToInt32(d_id);
        }

        public static bool IsIntegerNumber(string s_value)
        {
            long l;
            return !String.IsNullOrEmpty(s_value) && long.TryParse(s_value.Trim(), out l);
        }

        /// <summary>
        /// The value of the timestamp column: the current time in ticks.
        /// </summary>
        public static long JTTicks()
        {
            return DateTime.Now.Ticks;
        }

        public static DateTime JTConvertToDateTime(object o_date)
        {
            if (o_date is DateTime)
                return (DateTime)o_date;
            return Convert.ToDateTime(o_date.ToString());
        }

        /// <summary>
        /// Joins a condition to a where text with " and ".
        /// </summary>
        public static string AddAnd(string s_where, string s_cond)
        {
            if (String.IsNullOrEmpty(s_where))
                return s_cond;
            if (String.IsNullOrEmpty(s_cond))
                return s_where;
            return s_where + " and " + s_cond;
        }

        /// <summary>
        /// Adds a where condition to a select: after " where " when the select has none, else
        /// with " and ". An order by clause stays at the end.
        /// </summary>
        public static string AddWhereAnd(string s_select, string s_where)
        {
            if (String.IsNullOrEmpty(s_where))
                return s_select;
            string s_order = "";
            int i_order = s_select.ToLower().LastIndexOf(" order by ");
            if (i_order > -1)
            {
                s_order = s_select.Substring(i_order);
                s_select = s_select.Substring(0, i_order);
            }
            string s_lower = s_select.ToLower();
            int i_from = s_lower.LastIndexOf(" from ");
            bool b_where = s_lower.IndexOf(" where ", i_from > -1 ? i_from : 0) > -1;
            return s_select + (b_where ? " and " : " where ") + s_where + s_order;
        }

        /// <summary>
        /// The operator for a search value: "like" where it holds a wildcard (* is turned into
        /// %), "&lt;&gt;" where it starts with ! or &lt;&gt; (which is taken off), else "=".
        /// </summary>
        public static string GetWhereOperator(ref string s_operand)
        {
            if (s_operand.StartsWith("<>"))
            {
                s_operand = s_operand.Substring(2).Trim();
                return "<>";
            }
            if (s_operand.StartsWith("!"))
            {
                s_operand = s_operand.Substring(1).Trim();
                return "<>";
            }
            s_operand = s_operand.Replace('*', '%');
            if (s_operand.IndexOf('%') > -1 || s_operand.IndexOf('_') > -1)
                return "like";
            return "=";
        }

        /// <summary>
        /// Appends s_add to s_text with the separator between them.
        /// </summary>
        public static string AddCharacterSeparatedText(string s_text, string s_add, string s_separator)
        {
            if (String.IsNullOrEmpty(s_text))
                return s_add ?? "";
            if (String.IsNullOrEmpty(s_add))
                return s_text;
            return s_text + s_separator + s_add;
        }

        /// <summary>
        /// Splits a node code "building->part" (as the property tree builds it) into its two codes.
        /// </summary>
        public static void SplitProCode(string s_nodecode, out string s_probld_code, out string s_sub_code)
        {
            int i = (s_nodecode ?? "").IndexOf("->");
            if (i < 0)
            {
                s_probld_code = s_nodecode ?? "";
                s_sub_code = "";
                return;
            }
            s_probld_code = s_nodecode.Substring(0, i);
            s_sub_code = s_nodecode.Substring(i + 2);
        }

        /// <summary>
        /// The equipment level that holds the area code.
        /// </summary>
        public static int GetAreaCodeLevel()
        {
            return cStartData.AreaLevel;
        }

        static bool IsWorkingDay(DateTime d)
        {
            return d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday;
        }

        /// <summary>
        /// The calendar days from d_start to the end of i_workdays more working days (Monday to
        /// Friday).
        /// </summary>
        public static int FindTotalJobDuration(int i_workdays, DateTime d_start)
        {
            int i_days = 0;
            DateTime d = d_start.Date;
            while (i_workdays > 0)
            {
                d = d.AddDays(1);
                i_days++;
                if (IsWorkingDay(d))
                    i_workdays--;
            }
            return i_days;
        }

        /// <summary>
        /// The working days from d_start to d_end, both counted; at least 1.
        /// </summary>
        public static int FindActualJobDuration(DateTime d_start, DateTime d_end)
        {
            int i_days = 0;
            for (DateTime d = d_start.Date; d <= d_end.Date; d = d.AddDays(1))
            {
                if (IsWorkingDay(d))
                    i_days++;
            }
            return Math.Max(1, i_days);
        }

        /// <summary>
        /// A format or file name as its extension, lower case and without the dot.
        /// </summary>
        public static string GetFileExtension(string s_format)
        {
            if (String.IsNullOrEmpty(s_format))
                return "";
            string s_ext = Path.GetExtension(s_format);
            return (s_ext.Length > 0 ? s_ext.Substring(1) : s_format).ToLower();
        }

        /// <summary>
        /// The name of the icon image for a document, chosen by its file extension.
        /// </summary>
        public static string GetDocumentFileIcon(string s_filename)
        {
            switch (GetFileExtension(Path.GetExtension(s_filename ?? "")))
            {
                case "pdf": return "PDFDocument";
                case "doc": case "docx": case "rtf": return "WordDocument";
                case "xls": case "xlsx": case "csv": return "ExcelDocument";
                case "ppt": case "pptx": return "PowerPointDocument";
                case "jpg": case "jpeg": case "png": case "gif": case "bmp": case "tif": case "tiff": return "ImageDocument";
                case "dwg": case "dxf": return "DrawingDocument";
                case "txt": return "TextDocument";
                default: return "Document";
            }
        }

        /// <summary>
        /// Opens an exported report file in the program the system has for it.
        /// </summary>
        public static void StartExportedReport(string s_path)
        {
            Process.Start(new ProcessStartInfo(s_path) { UseShellExecute = true });
        }

        /// <summary>
        /// The job parameter CondIncludeLike ("J": condition codes in the lists are matched
        /// with "=" put into the configured SQL).
        /// </summary>
        public static string CondIncludeLike
        {
            get { return cStartData.GetJTParameter("CondIncludeLike"); }
        }

        /// <summary>
        /// The object variant of a job: its category (PRKSKJ, STAT, MASTERB ...), else STD.
        /// </summary>
        public static string GetJobVariant(string s_kategori, string s_jobbspes_k, string s_status_k, string s_bestilling)
        {
            if (!String.IsNullOrEmpty(s_kategori))
                return s_kategori;
            return "STD";
        }

        /// <summary>
        /// Fills {column} in a list SQL with the value of that column in the first row of the
        /// table s_table; without such a row the SQL comes back as it is.
        /// </summary>
        public static string DecodeSQL(DataSet ds, string s_sql, string s_table)
        {
            if (s_sql == null || ds == null || s_table == null || !ds.Tables.Contains(s_table) || ds.Tables[s_table].Rows.Count == 0)
                return s_sql;
            DataRow dr = ds.Tables[s_table].Rows[0];
            foreach (DataColumn col in ds.Tables[s_table].Columns)
            {
                string s_tag = "{" + col.ColumnName + "}";
                if (s_sql.IndexOf(s_tag, StringComparison.OrdinalIgnoreCase) > -1)
                {
                    string s_val = dr.RowState == DataRowState.Deleted ? "" : dr[col].ToString().Replace("'", "''");
                    s_sql = System.Text.RegularExpressions.Regex.Replace(s_sql, System.Text.RegularExpressions.Regex.Escape(s_tag), s_val.Replace("$", "$$"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }
            }
            return s_sql;
        }

        /// <summary>
        /// The name of how a job (or, with status "B", a job specification) is controlled, as
        /// the database function gardeto_util.styring_navn gives it. Empty values are looked up
        /// by the function from the object.
        /// </summary>
        public static string WorkOrderControlType(cDBConn conn, string s_status_k, string s_jobbspes_k, string s_styringstype,
            string s_tidant_forf, string s_hvatid_forf, string s_omstendig_k1, string s_objectid)
        {
            bool b_spec = s_status_k == "B";
            object[] values = { b_spec ? s_objectid : null, b_spec ? null : s_status_k, s_jobbspes_k, s_styringstype, s_tidant_forf, s_hvatid_forf, s_omstendig_k1, b_spec ? null : s_objectid };
            conn.NewSelectCommand("select gardeto_util.styring_navn(?, ?, ?, ?, ?, ?, ?, ?) from dual");
            for (int i = 0; i < values.Length; i++)
                conn.NewParameterValue("Select", "p" + i, "varchar2", 255, String.IsNullOrEmpty((string)values[i]) ? DBNull.Value : values[i]);
            DataSet ds = new DataSet();
            string s_ret = conn.GetDataSetForSelectCommand(ref ds, "styring");
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            return ds.Tables["styring"].Rows.Count > 0 ? ds.Tables["styring"].Rows[0][0].ToString() : "";
        }

        public static string WorkOrderControlType(cDBConn conn, string s_objectid)
        {
            return WorkOrderControlType(conn, null, null, null, null, null, null, s_objectid);
        }

        public static string WorkOrderSpecControlType(cDBConn conn, string s_objectid)
        {
            return WorkOrderControlType(conn, "B", null, null, null, null, null, s_objectid);
        }

        /// <summary>
        /// The same through the connection of the database manager.
        /// </summary>
        public static string WorkOrderControlType(DatabaseHandler conn, string s_objectid)
        {
            return ControlType(conn, null, s_objectid);
        }

        public static string WorkOrderSpecControlType(DatabaseHandler conn, string s_objectid)
        {
            return ControlType(conn, s_objectid, null);
        }

        static string ControlType(DatabaseHandler conn, string s_js_objectid, string s_objectid)
        {
            conn.NewSelectCommand("select gardeto_util.styring_navn(?, null, null, null, null, null, null, ?) from dual");
            conn.NewParameterValue("Select", "p0", "varchar2", 255, (object)s_js_objectid ?? DBNull.Value);
            conn.NewParameterValue("Select", "p1", "varchar2", 255, (object)s_objectid ?? DBNull.Value);
            DataSet ds = new DataSet();
            string s_ret = conn.GetDataSetForSelectCommand(ref ds, "styring");
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            return ds.Tables["styring"].Rows.Count > 0 ? ds.Tables["styring"].Rows[0][0].ToString() : "";
        }

        static int GetInt(cDBConn conn, string s_sql, params object[] values)
        {
            conn.NewSelectCommand(s_sql);
            for (int i = 0; i < values.Length; i++)
                conn.NewParameterValue("Select", "p" + i, values[i] is int ? "int" : "varchar2", 255, values[i]);
            DataSet ds = new DataSet();
            string s_ret = conn.GetDataSetForSelectCommand(ref ds, "value");
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            DataTable dt = ds.Tables["value"];
            return dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value ? -1 : Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>
        /// The budget revision in force for a year and period (t245budsjettrevisjon): the
        /// highest; -1 when there is none.
        /// </summary>
        public static int GetValidBudgetRevision(cDBConn conn, string s_year, string s_period)
        {
            return GetInt(conn, "select max(rev) from t245budsjettrevisjon where aar = ? and periode = ?", Convert.ToInt32(s_year), Convert.ToInt32(s_period));
        }

        public static int GetNextBudgetRevision(cDBConn conn, int i_year, int i_period)
        {
            return Math.Max(0, GetInt(conn, "select max(rev) from t245budsjettrevisjon where aar = ? and periode = ?", i_year, i_period)) + 1;
        }

        public static string InsertNewBudgetRevision(cDBConn conn, int i_year, int i_period, int i_rev, bool b_locked)
        {
            conn.NewInsertCommand("insert into t245budsjettrevisjon (aar, periode, rev, laast) values (?, ?, ?, ?)");
            conn.NewParameterValue("Insert", "aar", "int", 0, i_year);
            conn.NewParameterValue("Insert", "periode", "int", 0, i_period);
            conn.NewParameterValue("Insert", "rev", "int", 0, i_rev);
            conn.NewParameterValue("Insert", "laast", "varchar2", 1, b_locked ? "J" : "N");
            int i_rows = 0;
            return conn.ExecuteInsertSQL(ref i_rows);
        }

        /// <summary>
        /// A revision is open until it is locked (laast = 'J').
        /// </summary>
        public static bool IsBudgetRevisionOpen(cDBConn conn, string s_year, string s_period, string s_rev)
        {
            return GetInt(conn, "select count(*) from t245budsjettrevisjon where aar = ? and periode = ? and rev = ? and laast = 'J'",
                Convert.ToInt32(s_year), Convert.ToInt32(s_period), Convert.ToInt32(s_rev)) <= 0;
        }

        /// <summary>
        /// The budget (t85budsjett.bsum) of an object for a year, period, revision and account.
        /// </summary>
        public static double GetAccumulatedBudget(cDBConn conn, string s_objid, string s_year, string s_period, string s_rev, string s_account)
        {
            conn.NewSelectCommand("select sum(bsum) from t85budsjett where objid = ? and aar = ? and periode = ? and rev = ? and konto = ?");
            conn.NewParameterValue("Select", "objid", "int", 0, Convert.ToInt32(s_objid));
            conn.NewParameterValue("Select", "aar", "int", 0, Convert.ToInt32(s_year));
            conn.NewParameterValue("Select", "periode", "int", 0, Convert.ToInt32(s_period));
            conn.NewParameterValue("Select", "rev", "int", 0, Convert.ToInt32(s_rev));
            conn.NewParameterValue("Select", "konto", "varchar2", 255, s_account);
            DataSet ds = new DataSet();
            string s_ret = conn.GetDataSetForSelectCommand(ref ds, "budget");
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            object o = ds.Tables["budget"].Rows.Count > 0 ? ds.Tables["budget"].Rows[0][0] : DBNull.Value;
            return o == DBNull.Value ? 0 : Convert.ToDouble(o);
        }

        /// <summary>
        /// The accumulated budget (t85budsjett.bsum) of an account: the year s_year, the periods
        /// up to and including s_period, revision s_rev; s_costplace (kostnadssted) and s_project
        /// (prosj_ref) narrow it when given. 0 when there is no budget.
        /// </summary>
        public static double GetAccumulatedAccountBudget(cDBConn conn, string s_year, string s_period, string s_rev, string s_account, string s_costplace, string s_project)
        {
            string s_sql = "select sum(bsum) from t85budsjett where aar = ? and periode <= ? and rev = ? and konto = ?";
            if (!string.IsNullOrEmpty(s_costplace))
                s_sql += " and kostnadssted = ?";
            if (!string.IsNullOrEmpty(s_project))
                s_sql += " and prosj_ref = ?";
            conn.NewSelectCommand(s_sql);
            conn.NewParameterValue("Select", "aar", "int", 0, Convert.ToInt32(s_year));
            conn.NewParameterValue("Select", "periode", "int", 0, Convert.ToInt32(s_period));
            conn.NewParameterValue("Select", "rev", "int", 0, Convert.ToInt32(s_rev));
            conn.NewParameterValue("Select", "konto", "varchar2", 255, s_account ?? "");
            if (!string.IsNullOrEmpty(s_costplace))
                conn.NewParameterValue("Select", "kostnadssted", "varchar2", 255, s_costplace);
            if (!string.IsNullOrEmpty(s_project))
                conn.NewParameterValue("Select", "prosj_ref", "varchar2", 255, s_project);
            DataSet ds = new DataSet();
            string s_ret = conn.GetDataSetForSelectCommand(ref ds, "budget");
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            object o = ds.Tables["budget"].Rows.Count > 0 ? ds.Tables["budget"].Rows[0][0] : DBNull.Value;
            return o == DBNull.Value ? 0 : Convert.ToDouble(o);
        }

        /// <summary>
        /// The name of an account (konto): the account codes are the activity codes of
        /// t154aktivitetskode. Empty when the code is not there.
        /// </summary>
        public static string GetAccName(cDBConn conn, string s_account)
        {
            conn.NewSelectCommand("select navn from t154aktivitetskode where kode = ?");
            conn.NewParameterValue("Select", "kode", "varchar2", 255, s_account ?? "");
            DataSet ds = new DataSet();
            string s_ret = conn.GetDataSetForSelectCommand(ref ds, "account");
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            return ds.Tables["account"].Rows.Count > 0 ? ds.Tables["account"].Rows[0][0].ToString() : "";
        }

        static readonly string[] logfields = { "endret_av", "endret_dato", "opprettet_av", "opprettet_dato", "timestamp", "timestamp_field" };

        /// <summary>
        /// Whether a column edited in a list (of table s_table) is handed on: before the object
        /// is saved (b_aftersave false) the edited columns go into the object, all but its key
        /// and the log columns the save sets itself; after the save (b_aftersave true) just those
        /// log columns come back into the list row. Display columns (dsp_) are neither.
        /// </summary>
        public static bool ListColumnEditUpdate(string s_table, string s_field, bool b_aftersave)
        {
            string s = (s_field ?? "").ToLower();
            if (s.Length == 0 || s.StartsWith("dsp_") || s == "objectid" || s == "objid")
                return false;
            bool b_log = Array.IndexOf(logfields, s) > -1;
            return b_aftersave ? b_log : !b_log;
        }

        /// <summary>
        /// The title of the window an event opens: the menu text of the event for the object
        /// type (e.g. "Get" + "ORDER"), else of the event alone.
        /// </summary>
        public static string GetFormText(string s_event, string s_objcattype)
        {
            string s_text = "";
            if (!String.IsNullOrEmpty(s_objcattype))
                s_text = cJTApplicationText.GetMenuText(s_event + s_objcattype);
            if (String.IsNullOrEmpty(s_text))
                s_text = cJTApplicationText.GetMenuText(s_event);
            return s_text ?? "";
        }

        /// <summary>
        /// The incurred cost on the object s_objid in the year s_year: the resources
        /// (t135ressurser, amount times pris) on its work orders (t24jobb_historikk.objid) whose
        /// account (the resource's, else the work order's) is s_account (every account when
        /// empty). The flags: the resource kinds (personnel P, spare parts R, other D; no kind
        /// chosen counts every kind), work orders not yet closed with their estimated amounts
        /// (antall_est / timer_est), closed work orders (systemstatus L) with their registered
        /// amounts (antall / timer).
        /// </summary>
        public static double GetAccResourceUseIncurredForObject(cDBConn conn, string s_year, string s_objid, string s_account, bool b_pers, bool b_art, bool b_div,
            bool b_openjobs, bool b_estimated, bool b_closedjobs, bool b_registered)
        {
            return GetAccResourceUse(conn, s_year, s_objid, s_account, b_pers, b_art, b_div, b_openjobs, b_estimated, b_closedjobs, b_registered, false);
        }

        /// <summary>
        /// The planned cost on the object: as GetAccResourceUseIncurredForObject, with the flags
        /// the caller gives (the open work orders' estimates).
        /// </summary>
        public static double GetAccResourceUsePlannedForObject(cDBConn conn, string s_year, string s_objid, string s_account, bool b_pers, bool b_art, bool b_div,
            bool b_openjobs, bool b_estimated, bool b_closedjobs, bool b_registered)
        {
            return GetAccResourceUse(conn, s_year, s_objid, s_account, b_pers, b_art, b_div, b_openjobs, b_estimated, b_closedjobs, b_registered, false);
        }

        /// <summary>
        /// The ordered cost on the object: as the planned cost, counting only the work orders
        /// that are ordered (t24jobb_historikk.bestilling set).
        /// </summary>
        public static double GetAccResourceUseOrderedForObject(cDBConn conn, string s_year, string s_objid, string s_account, bool b_pers, bool b_art, bool b_div,
            bool b_openjobs, bool b_estimated, bool b_closedjobs, bool b_registered)
        {
            return GetAccResourceUse(conn, s_year, s_objid, s_account, b_pers, b_art, b_div, b_openjobs, b_estimated, b_closedjobs, b_registered, true);
        }

        static double GetAccResourceUse(cDBConn conn, string s_year, string s_objid, string s_account, bool b_pers, bool b_art, bool b_div,
            bool b_openjobs, bool b_estimated, bool b_closedjobs, bool b_registered, bool b_ordered)
        {
            string s_kinds = (b_pers ? ",'P'" : "") + (b_art ? ",'R'" : "") + (b_div ? ",'D'" : "");
            string s_est = "(case when r.restype = 'P' then " + gardetoDBC.gardetoNvl("r.timer_est", "0") + " else " + gardetoDBC.gardetoNvl("r.antall_est", "0") + " end)";
            string s_reg = "(case when r.restype = 'P' then " + gardetoDBC.gardetoNvl("r.timer", "0") + " else " + gardetoDBC.gardetoNvl("r.antall", "0") + " end)";
            string s_open = gardetoDBC.gardetoNvl("j.systemstatus", "' '") + " <> 'L'";
            string s_closed = "j.systemstatus = 'L'";
            string s_amount;
            if ((b_openjobs || b_estimated) && (b_closedjobs || b_registered))
                s_amount = "case when " + s_closed + " then " + s_reg + " else " + s_est + " end";
            else if (b_closedjobs || b_registered)
                s_amount = "case when " + s_closed + " then " + s_reg + " else 0 end";
            else if (b_openjobs || b_estimated)
                s_amount = "case when " + s_open + " then " + s_est + " else 0 end";
            else
                return 0;
            string s_sql = "select sum(" + s_amount + " * " + gardetoDBC.gardetoNvl("r.pris", "0") + ") from t135ressurser r inner join t24jobb_historikk j on j.objectid = r.objectid " +
                "where j.objid = ? and extract(year from coalesce(r.dato, j.plan_dato, j.pabegynt_dato)) = ?";
            if (s_kinds.Length > 0)
                s_sql += " and r.restype in (" + s_kinds.Substring(1) + ")";
            if (!String.IsNullOrEmpty(s_account))
                s_sql += " and coalesce(r.konto, j.konto) = ?";
            if (b_ordered)
                s_sql += " and j.bestilling is not null";
            conn.NewSelectCommand(s_sql);
            conn.NewParameterValue("Select", "objid", "int", 0, Convert.ToInt32(s_objid));
            conn.NewParameterValue("Select", "aar", "int", 0, Convert.ToInt32(s_year));
            if (!String.IsNullOrEmpty(s_account))
                conn.NewParameterValue("Select", "konto", "varchar2", 255, s_account);
            DataSet ds = new DataSet();
            string s_ret = conn.GetDataSetForSelectCommand(ref ds, "resources");
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            object o = ds.Tables["resources"].Rows.Count > 0 ? ds.Tables["resources"].Rows[0][0] : DBNull.Value;
            return o == DBNull.Value ? 0 : Convert.ToDouble(o);
        }

        /// <summary>
        /// The event the New button performs in a module of the navigation bar: the first
        /// "New_" item (by sortering) of the menu of the module's first root node category
        /// (jtrotnoder); "" when the module has none.
        /// </summary>
        public static string GetNewEventForModule(string s_module)
        {
            if (String.IsNullOrEmpty(s_module))
                return "";
            cDBConn conn = cActiveConn.ActiveConn;
            conn.NewSelectCommand("select m.hendelse from jtmenyelementer m, jtrotnoder n where n.modul = ? and m.kategori = n.rotnodekategori and substr(m.hendelse, 1, 4) = 'New_' order by n.indeks, m.sortering");
            conn.NewParameterValue("Select", "modul", "varchar2", 255, s_module);
            DataSet ds = new DataSet();
            string s_ret = conn.GetDataSetForSelectCommand(ref ds, "newevent");
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            return ds.Tables["newevent"].Rows.Count > 0 ? ds.Tables["newevent"].Rows[0][0].ToString() : "";
        }
    }
}
