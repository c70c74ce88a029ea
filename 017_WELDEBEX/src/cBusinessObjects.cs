using System;
using System.Collections;
using System.Data;
using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>Et individ (fysisk komponent, t243individ) som sitter i en funksjon (utstyr) eller på lager.</summary>
    public class cIndividual : cTableObject
    {
        public static string IndividSelect { get { return "select * from t243individ"; } }

        public cIndividual(cDBConn conn) : base(conn, "t243individ", "objectid", "C") { }

        public cIndividual(cDBConn conn, string s_cat, int i_level) : base(conn, "t243individ", "objectid", s_cat) { i_objectlevel = i_level; }

        public cIndividual(cDBConn conn, string s_id) : this(conn) { GetData(s_id); }

        /// <summary>Funksjonen (utstyret) individet sitter i (funksjon_objectid), "" når det ikke sitter i noen.</summary>
        public string FunctionObject
        {
            get { return b_objectfound ? ds_object.Tables["t243individ"].Rows[0]["funksjon_objectid"].ToString() : ""; }
        }

        /// <summary>Tom tabell t243individ (uten kolonner; de kommer når den fylles).</summary>
        public static DataTable IndividTable()
        {
            return new DataTable("t243individ");
        }

        /// <summary>Med b_fromfunction leses individet som sitter i funksjonen (utstyret) s_id.</summary>
        public void GetData(string s_id, bool b_fromfunction)
        {
            if (!b_fromfunction)
            {
                GetData(s_id);
                return;
            }
            GetRows("funksjon_objectid", Convert.ToInt64(s_id));
            sobjectid = b_objectfound ? ds_object.Tables["t243individ"].Rows[0]["objectid"].ToString() : "";
        }

        /// <summary>Nytt individ i funksjonen sParent.</summary>
        public override void NewObject(string sParent, string scat, cNodeType call_node)
        {
            base.NewObject(null, scat, call_node);
            ds_object.Tables["t243individ"].Rows[0]["funksjon_objectid"] = Convert.ToInt64(sParent);
        }

        /// <summary>Kopi av individet i funksjonen s_newequip; s_newid får id-en til kopien. Kopien lagres.</summary>
        public string CopyIndividual(ref string s_newid, string s_newequip)
        {
            if (!b_objectfound)
                return "OK";
            DataTable dt = ds_object.Tables["t243individ"];
            DataRow dr = dt.NewRow();
            dr.ItemArray = dt.Rows[0].ItemArray;
            s_newid = cDBQuery.NextObjectId(activeconn).ToString();
            dr["objectid"] = s_newid;
            dr["funksjon_objectid"] = Convert.ToInt64(s_newequip);
            DataTable dt_new = dt.Clone();
            dt_new.Rows.Add(dr.ItemArray);
            return cDBQuery.SaveTable(activeconn, dt_new, "t243individ", "objectid");
        }

        /// <summary>
        /// Flytter individet: "MoveToStore" tar det ut av funksjonen og legger det på lageret
        /// s_store; ellers settes det i funksjonen s_toequip. Datoen settes i endret_dato.
        /// </summary>
        public string Move(string s_event, string s_toequip, string s_store, DateTime d_date)
        {
            if (!b_objectfound)
                return "OK";
            DataRow dr = ds_object.Tables["t243individ"].Rows[0];
            bool b_store = s_event == "MoveToStore";
            dr["funksjon_objectid"] = b_store ? 0 : Convert.ToInt64(s_toequip);
            if (dr.Table.Columns.Contains("reslager_k"))
                dr["reslager_k"] = b_store ? (object)s_store : DBNull.Value;
            if (dr.Table.Columns.Contains("endret_dato"))
                dr["endret_dato"] = d_date;
            return "OK";
        }

        /// <summary>Historikken til individet (individene som har sittet i funksjonen), i tabellen t243individ_hist.</summary>
        public static string GetIndividHistory(cDBConn conn, ref DataSet ds, string s_objid)
        {
            return conn.GetDataSet(ref ds, "t243individ_hist", "select * from t243individ where funksjon_objectid = " + Convert.ToInt64(s_objid).ToString() + " or objectid = " + Convert.ToInt64(s_objid).ToString() + " order by endret_dato desc");
        }

        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry) { return Simple(conn, ref ds, "t243individ", s_value, usr_qry, "C"); }
        public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list, string s_cat) { return Advanced(conn, ref ds, "t243individ", qry_list, s_cat); }
        public static string DeleteIndividual(cDBConn conn, string s_id) { return DeleteRow(conn, "t243individ", "objectid", s_id); }
    }

    /// <summary>En feilmelding eller et avvik (t119feil), med jobbene som retter den.</summary>
    public partial class cDefect : cTableObject
    {
        public static string DefectFields { get { return "t119feil.*"; } }

        /// <summary>Søket i feilmeldingene; replacetexttype er kategorien, replacetext1 søkefeltene.</summary>
        public static string s_defsearch = "select 'DefectSmall' foldericon, replacetext1, r.* from t119feil r where r.kategori = 'replacetexttype'";

        /// <summary>Feilmeldingen (og avviket, kategori A) står på utstyret i objid.</summary>
        public cDefect(cDBConn conn) : base(conn, "t119feil", "objectid", "F") { s_parentfieldname = "objid"; }

        public cDefect(cDBConn conn, string s_id) : this(conn) { GetData(s_id); }

        /// <summary>
        /// Ny feilmelding (scat F) eller nytt avvik (scat A) på utstyret sParent: typen er F eller A,
        /// som listene velger på, og statusen R (registrert) til brukeren setter en annen.
        /// </summary>
        public override void NewObject(string sParent, string scat, cNodeType call_node)
        {
            base.NewObject(sParent, scat, call_node);
            DataTable dt = ds_object.Tables["t119feil"];
            dt.Rows[dt.Rows.Count - 1]["type"] = sobjcategory == "A" ? "A" : "F";
            dt.Rows[dt.Rows.Count - 1]["status"] = "R";
        }

        /// <summary>Sletting uten spørsmål (for feilmeldinger som slettes sammen med utstyret).</summary>
        public bool ForceDelete
        {
            get { return b_forcedelete; }
            set { b_forcedelete = value; }
        }

        /// <summary>
        /// Setter status ut fra jobbene på feilmeldingen: "L" (lukket) når alle jobbene er utført,
        /// ellers som før. Gir "Changed" når statusen ble endret, ellers "OK".
        /// </summary>
        public string SetStatus()
        {
            if (!b_objectfound)
                return "OK";
            string s_open = cDBQuery.Text(activeconn, "select count(*) from t121feiljob f inner join t24jobb_historikk j on j.objectid = f.j_objectid where f.f_objectid = ? and (j.systemstatus is null or j.systemstatus <> 'L')",
                Convert.ToInt64(sobjectid));
            DataRow dr = ds_object.Tables["t119feil"].Rows[0];
            if (s_open == "0" && dr["status"].ToString() != "L")
            {
                dr["status"] = "L";
                return "Changed";
            }
            return "OK";
        }

        public static bool CheckMobileId(cDBConn conn, string s_mobile_id) { return MobileIdExists(conn, "t119feil", s_mobile_id); }
        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry, string s_cat) { return Simple(conn, ref ds, "t119feil", s_value, usr_qry, s_cat); }
        public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list, string s_cat) { return Advanced(conn, ref ds, "t119feil", qry_list, s_cat); }
    }

    /// <summary>En tilstand (målepunkt) på utstyr (t160tilstander) med verdiene (t161tilstander_verdi).</summary>
    public partial class cCondition : cTableObject
    {
        public static string s_viewcond = "select 'Condition' foldericon, t.* from t160tilstander t where 1 = 1";

        public cCondition(cDBConn conn) : base(conn, "t160tilstander", "objectid", "T") { }

        public cCondition(cDBConn conn, string s_id) : this(conn) { GetData(s_id); }

        /// <summary>Sletter verdiene som er registrert på tilstanden.</summary>
        public string DeleteValues()
        {
            return cDBQuery.Execute(activeconn, "delete from t161tilstander_verdi where tilst_objectid = ?", Convert.ToInt64(sobjectid));
        }

        /// <summary>Tar tilstanden bort fra utstyret; med b_delete slettes selve tilstanden også.</summary>
        public void DeleteFromEquipment(bool b_delete)
        {
            if (!b_objectfound)
                return;
            if (b_delete)
                DeleteData();
            else
                ds_object.Tables["t160tilstander"].Rows[0]["objid"] = DBNull.Value;
        }

        /// <summary>Standardverdien tilstanden får på en ny jobb (kolonnen std_verdi), eller 0.</summary>
        public static double GetDefaultValue(cDBConn conn, string s_id)
        {
            string s = cDBQuery.Text(conn, "select std_verdi from t160tilstander where objectid = ?", Convert.ToInt64(s_id));
            double d;
            return double.TryParse(s, out d) ? d : 0;
        }

        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry, string s_cat) { return Simple(conn, ref ds, "t160tilstander", s_value, usr_qry, s_cat); }
        public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list) { return Advanced(conn, ref ds, "t160tilstander", qry_list, "T"); }
    }

    /// <summary>En bestilling eller anmodning (t09bestilling) med bestillingsreferanse bestref_k.</summary>
    public class cOrder : cTableObject
    {
        public cOrder(cDBConn conn) : base(conn, "t09bestilling", "bestref_k", "ANMODN") { }

        public cOrder(cDBConn conn, string s_bestref) : this(conn) { GetData(s_bestref); }

        public override void GetData(string s_bestref)
        {
            sobjectid = s_bestref ?? "";
            GetRows("bestref_k", sobjectid);
        }

        /// <summary>
        /// Flytter leveringsdatoene på bestillingen like mye som jobben s_jobid ble flyttet
        /// (fra d_old til d_new).
        /// </summary>
        public void SetNewBudgetDates(string s_jobid, DateTime d_old, DateTime d_new)
        {
            TimeSpan ts = d_new - d_old;
            foreach (DataRow dr in ds_object.Tables["t09bestilling"].Rows)
            {
                if (dr.Table.Columns.Contains("levert_dato") && dr["levert_dato"] != DBNull.Value)
                    dr["levert_dato"] = Convert.ToDateTime(dr["levert_dato"]).Add(ts);
                if (dr.Table.Columns.Contains("onsket_dato") && dr["onsket_dato"] != DBNull.Value)
                    dr["onsket_dato"] = Convert.ToDateTime(dr["onsket_dato"]).Add(ts);
            }
        }

        /// <summary>
        /// Melder bestillingen mottatt: statusen settes til s_status (det som står etter
        /// "SetReceivedStatus_" i hendelsen), og levert_dato til i dag der den er tom.
        /// </summary>
        public void SetReceivedStatus(string s_status)
        {
            foreach (DataRow dr in ds_object.Tables["t09bestilling"].Rows)
            {
                if (!string.IsNullOrEmpty(s_status))
                    dr["status"] = s_status;
                if (dr.Table.Columns.Contains("levert_dato") && dr["levert_dato"] == DBNull.Value)
                    dr["levert_dato"] = DateTime.Today;
            }
        }

        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry) { return Simple(conn, ref ds, "t09bestilling", s_value, usr_qry, usr_qry.ObjectCategory); }

        public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list, string s_cat)
        {
            string s_where = BuildAdvancedSearchWhere(qry_list, s_cat, s_cat);
            return SearchTable(conn, ref ds, "t09bestilling", s_where.Length > 0 ? "kategori = '" + SqlText(s_cat) + "' and " + s_where : "");
        }

        public static string DeleteOrder(cDBConn conn, string s_bestref) { return DeleteRow(conn, "t09bestilling", "bestref_k", s_bestref); }
    }

    /// <summary>Et dokument eller bilde (t110dok_dokument).</summary>
    public partial class cDocument : cTableObject
    {
        public cDocument(cDBConn conn) : base(conn, "t110dok_dokument", "objectid", "D") { }

        /// <summary>objectid til dokumentet med den eksterne referansen (ekstern_ref), eller "0".</summary>
        public static string CheckExistingExternalDocument(cDBConn conn, string s_externalref)
        {
            string s = cDBQuery.Text(conn, "select min(objectid) from t110dok_dokument where ekstern_ref = ?", s_externalref);
            return s.Length > 0 ? s : "0";
        }

        /// <summary>Bildene som er koblet til objektet noden peker på (tabellen images).</summary>
        public static string FindImagesForObject(ref DataSet ds, string s_category, cNodeType node)
        {
            return cActiveConn.ActiveConn.GetDataSet(ref ds, "images", "select d.* from t110dok_dokument d inner join objekt_rel r on r.objectid2 = d.objectid where r.objectid1 = "
                + Convert.ToInt64(node.NodeCode).ToString() + " and d.image_id <> 0");
        }

        public static bool CheckMobileId(cDBConn conn, string s_mobile_id) { return MobileIdExists(conn, "t110dok_dokument", s_mobile_id); }
        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry) { return Simple(conn, ref ds, "t110dok_dokument", s_value, usr_qry, "D"); }
        public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list, string s_cat) { return Advanced(conn, ref ds, "t110dok_dokument", qry_list, s_cat); }
    }

    /// <summary>Lager (t90lager).</summary>
    public class cStore
    {
        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry) { return Search(conn, ref ds, cObject.BuildSimpleSearchWhere(s_value, usr_qry, "LAGER")); }
        public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list) { return Search(conn, ref ds, cObject.BuildAdvancedSearchWhere(qry_list, "LAGER", "LAGER")); }
        public static string DeleteStore(cDBConn conn, string s_code) { return cDBQuery.Execute(conn, "delete from t90lager where reslager_k = ?", s_code); }
        private static string Search(cDBConn conn, ref DataSet ds, string s_where) { return s_where.Length == 0 ? "OK" : conn.GetDataSet(ref ds, "t90lager", "select * from t90lager where " + s_where); }
    }

    /// <summary>Reservedeler og artikler (t45reserve_del).</summary>
    public class cArticle
    {
        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry) { return Search(conn, ref ds, cObject.BuildSimpleSearchWhere(s_value, usr_qry, "RESDEL")); }
        public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list) { return Search(conn, ref ds, cObject.BuildAdvancedSearchWhere(qry_list, "RESDEL", "RESDEL")); }
        public static string DeleteArticle(cDBConn conn, string s_code) { return cDBQuery.Execute(conn, "delete from t45reserve_del where resdel_k = ?", s_code); }

        /// <summary>Lageret reservedelen står på (det første når den står på flere), eller "".</summary>
        public static string GetArticleStore(cDBConn conn, string s_code) { return cDBQuery.Text(conn, "select min(reslager_k) from t45reserve_del_pa_lager where resdel_k = ?", s_code); }
        private static string Search(cDBConn conn, ref DataSet ds, string s_where) { return s_where.Length == 0 ? "OK" : conn.GetDataSet(ref ds, "t45reserve_del", "select * from t45reserve_del where " + s_where); }
    }

    /// <summary>Prosjekter (t112dok_prosjekt).</summary>
    public class cProject
    {
        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry) { return Search(conn, ref ds, cObject.BuildSimpleSearchWhere(s_value, usr_qry, "PROJECT")); }
        public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list) { return Search(conn, ref ds, cObject.BuildAdvancedSearchWhere(qry_list, "PROJECT", "PROJECT")); }
        public static string DeleteProject(cDBConn conn, string s_ref) { return cDBQuery.Execute(conn, "delete from t112dok_prosjekt where prosj_ref = ?", s_ref); }
        private static string Search(cDBConn conn, ref DataSet ds, string s_where) { return s_where.Length == 0 ? "OK" : conn.GetDataSet(ref ds, "t112dok_prosjekt", "select * from t112dok_prosjekt where " + s_where); }

        /// <summary>
        /// Akkumulert budsjett (t85budsjett.bsum) for prosjektet: året s_year, periodene til og med
        /// s_period, revisjonen s_rev; s_account og s_costplace avgrenser til konto og
        /// kostnadssted når de er fylt ut. 0 uten budsjett.
        /// </summary>
        public static object GetAccountBudget(cDBConn conn, string s_year, string s_period, string s_rev, string s_project, string s_account, string s_costplace)
        {
            string s_sql = "select sum(bsum) from t85budsjett where aar = ? and periode <= ? and rev = ? and prosj_ref = ?";
            ArrayList al = new ArrayList { Convert.ToInt32(s_year), Convert.ToInt32(s_period), Convert.ToInt32(s_rev), s_project };
            if (!string.IsNullOrEmpty(s_account)) { s_sql += " and konto = ?"; al.Add(s_account); }
            if (!string.IsNullOrEmpty(s_costplace)) { s_sql += " and kostnadssted = ?"; al.Add(s_costplace); }
            string s_sum = cDBQuery.Text(conn, s_sql, al.ToArray());
            return s_sum.Length > 0 ? Convert.ToDouble(s_sum) : 0.0;
        }
    }

    /// <summary>Spesialverktøy (t51spesial_verktoy).</summary>
    public class cTool
    {
        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry) { return Search(conn, ref ds, cObject.BuildSimpleSearchWhere(s_value, usr_qry, "TOOL")); }
        public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list) { return Search(conn, ref ds, cObject.BuildAdvancedSearchWhere(qry_list, "TOOL", "TOOL")); }
        public static string DeleteTool(cDBConn conn, string s_code) { return cDBQuery.Execute(conn, "delete from t51spesial_verktoy where verktoy_k = ?", s_code); }
        private static string Search(cDBConn conn, ref DataSet ds, string s_where) { return s_where.Length == 0 ? "OK" : conn.GetDataSet(ref ds, "t51spesial_verktoy", "select * from t51spesial_verktoy where " + s_where); }
    }

    /// <summary>Parkobjekter (utstyr i kategorien UTEOBJ) med detaljene i parkdetalj.</summary>
    public class cParkObject
    {
        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry) { return Search(conn, ref ds, cObject.BuildSimpleSearchWhere(s_value, usr_qry, "PARKOBJ")); }
        public static string AdvancedSearch(cDBConn conn, ref DataSet ds, ArrayList qry_list) { return Search(conn, ref ds, cObject.BuildAdvancedSearchWhere(qry_list, "PARKOBJ", "PARKOBJ")); }
        private static string Search(cDBConn conn, ref DataSet ds, string s_where) { return s_where.Length == 0 ? "OK" : conn.GetDataSet(ref ds, "utstyr", "select * from utstyr where kategori = 'UTEOBJ' and " + s_where); }

        /// <summary>
        /// Kartadressen til parkobjektet, bygd som for utstyr (cEquipment.GetMapObjects, gis_link):
        /// ConnectToMapURL med forbindelse, tabell og filter; "" når objektet ikke er koblet til kartet.
        /// </summary>
        public static string GetParkObjectUrl(cDBConn conn, cNodeType node)
        {
            string s_db = "", s_table = "", s_field = "", s_value = "";
            double d_id;
            if (node == null || !double.TryParse(node.NodeCode, out d_id)
                || cEquipment.GetMapObjects(conn, d_id, ref s_db, ref s_table, ref s_field, ref s_value) != "OK"
                || s_db == "" || s_table == "" || s_field == "" || s_value == "")
                return "";
            return cStartData.ConnectToMapURL + "&CQCon=" + s_db + "&CQTbl=" + s_table + "&CQFltr=" + s_field + " in(" + s_value + " )";
        }
    }

    /// <summary>Leverandører (t33leverandor).</summary>
    public class cSupplier
    {
        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry)
        {
            string s_where = cObject.BuildSimpleSearchWhere(s_value, usr_qry, "LEV");
            return s_where.Length == 0 ? "OK" : conn.GetDataSet(ref ds, "t33leverandor", "select * from t33leverandor where " + s_where);
        }

        public static string DeleteSupplier(cDBConn conn, string s_code) { return cDBQuery.Execute(conn, "delete from t33leverandor where lev_k = ?", s_code); }
    }

    /// <summary>Behovsmeldinger (t09behovsmelding).</summary>
    public class cRequirement
    {
        public static string Fields_t09behovsmelding { get { return "objectid, kategori, beskrivelse, status, meldt_av, meldt_dato, objid"; } }

        public static string SimpleSearch(cDBConn conn, ref DataSet ds, string s_value, cUserQuery usr_qry)
        {
            string s_where = cObject.BuildSimpleSearchWhere(s_value, usr_qry, "BEHOV");
            return s_where.Length == 0 ? "OK" : conn.GetDataSet(ref ds, "t09behovsmelding", "select " + Fields_t09behovsmelding + " from t09behovsmelding where " + s_where);
        }
    }

    /// <summary>Budsjett og kostnader på utstyr (tabellen budsjettkost i utstyrets datasett).</summary>
    public class cBudgetCosts
    {
        private readonly cDBConn activeconn;

        public cBudgetCosts(cDBConn conn)
        {
            activeconn = conn;
        }

        /// <summary>Tabellen budsjettkost: år, budsjett og kostnad; og t85budsjett, utstyrets
        /// budsjettrader slik utstyret leser, legger til og kopierer dem.</summary>
        public void CreateDataSet(ref DataSet ds)
        {
            new cRelTables(activeconn).t85budsjett_DataSet(ref ds, "t85budsjett");
            if (ds.Tables.Contains("budsjettkost"))
                return;
            DataTable dt = new DataTable("budsjettkost");
            dt.Columns.Add("aar", typeof(int));
            dt.Columns.Add("budsjett", typeof(decimal));
            dt.Columns.Add("kostnad", typeof(decimal));
            ds.Tables.Add(dt);
        }

        /// <summary>Budsjettet (t85budsjett) og kostnadene på jobbene (costs_job) for utstyret, per år.</summary>
        public void GetEquipCostData(ref DataSet ds, string s_objid)
        {
            CreateDataSet(ref ds);
            DataTable dt = ds.Tables["budsjettkost"];
            dt.Clear();
            long l_id = Convert.ToInt64(s_objid);
            foreach (DataRow dr in cDBQuery.Select(activeconn, "select aar, sum(belop) as belop from t85budsjett where objid = ? group by aar", l_id).Rows)
                Row(dt, Convert.ToInt32(dr["aar"]))["budsjett"] = dr["belop"];
            foreach (DataRow dr in cDBQuery.Select(activeconn, "select to_char(j.pabegynt_dato, 'YYYY') as aar, sum(c.kostnad) as kostnad from costs_job c inner join t24jobb_historikk j on j.objectid = c.objectid where j.objid = ? group by to_char(j.pabegynt_dato, 'YYYY')", l_id).Rows)
            {
                if (dr["aar"] != DBNull.Value)
                    Row(dt, Convert.ToInt32(dr["aar"]))["kostnad"] = dr["kostnad"];
            }
            dt.AcceptChanges();
        }

        private static DataRow Row(DataTable dt, int i_year)
        {
            foreach (DataRow dr in dt.Rows)
            {
                if (Convert.ToInt32(dr["aar"]) == i_year)
                    return dr;
            }
            DataRow nr = dt.NewRow();
            nr["aar"] = i_year;
            dt.Rows.Add(nr);
            return nr;
        }
    }
}
