/*
 * cJobPlanRow holds a dataset with a t100jobbplan table of job plan rows and uses the activeconn,
 * ds_object and sobjectid members inherited from cObject. It provides SQL text for the plan view
 * and for a plain select, and it can build an empty typed plan table. GetDataForJobSpes fills the
 * object's dataset with the rows for one job specification and counter and returns the first. The
 * constructor that takes a dataset adopts it as is. The connection-only constructor creates the
 * empty typed table through CreateDataSet.
 */
using System;
using System.Data;
using System.Globalization;
using JTDBConn;

namespace WELDEBEX
{
    /// <summary>
    /// Plan-row object; its query methods run against activeconn and store results in ds_object, so
    /// one of the constructors must set both first.
    /// </summary>
    public class cJobPlanRow : WELDEBEX.cObject
    {
        bool b_js = false;

        /// <summary>
        /// Select column list for t100jobbplan. The last entries alias forfdato, status_k and the
        /// constant 'J' as searchdato, searchtype and searchkategori. JobPlanDataSet declares none
        /// of these aliases as columns.
        /// </summary>
        const string s_jobplanfieldlist = "k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, k1_n, k2_n, k3_n, k4_n, k5_n, k6_n, k7_n, k8_n, k9_n, k10_n, objid,utstyr_k,utstyr_n,driftsmerk,uts_kategori,objectid, jobbspes_k, jobbordre, overskrift, bestilling,ext_equip,jobb_unik_id,parent_code,extequippath,bim_id,tiltak_id,opprettet_av,opprettet_dato,endret_av,endret_dato,status_k,status_navn, styringstype,styring,tidant_forf,hvatid_forf,tidant_varsel,tidant_varsel_enh, forfdato, varighet, arb_dager, prioritet, ansvarlig, jobbkat_k, ansv_utf, utf_avd, ansv_utforelse, altjobb_k, prosjekt_k, arsak_k, omstendig_k1,systemstatus,uts_tid,uts_id,jp_enabled,jobbnavn,aktivitetstype,kontoansvarlig,konto,kostnadssted,egenskap1,egenskap2,egenskap3,egenskap4,js_objectid,js_teller,kategori,forfdato_n,ferdig_dato,slutt_dato,frist_ferdig_dato,restype,labelid,statusid,resourceid,reminderinfo,allday,aktivitetstype,kontoansvarlig,konto,kostnadssted,egenskap1,egenskap2,egenskap3,egenskap4,ant_utf,ant_plan,neste_dato_spes,neste_dato_job,sist_utf_spes,sist_utf_job,forfdato as searchdato,status_k as searchtype, 'J' as searchkategori, sikkerhet_k";
        /// <summary>
        /// View template selecting every t100jobbplan column plus looked-up descriptions, hour and
        /// cost sums. The description column suffix comes from cStartData.LangSuffix and is fixed
        /// when this static field is initialised. The placeholder replacetextweek sits directly
        /// before "from". JobPlanViewFields replaces it with a dsp_week expression that ends in a
        /// space, which keeps the from clause separated.
        /// </summary>
        private static string s_jobplan_view = "select jp.*, " +
                                                "(select description from proland where proland_code = jp.k2) as uteanlnavn, " +
                                                "(select beskrivelse_" + NordeNia.cStartData.LangSuffix + " from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, " +
                                                "(select beskrivelse_" + NordeNia.cStartData.LangSuffix + " from jtjobbstatusnavn where kode = 'SYS' || jp.systemstatus) as dsp_systemstatus, " +
                                                "(select ledetekst_" + NordeNia.cStartData.LangSuffix + " from jtprioritet where kategori = 'J' and kode = jp.prioritet) as dsp_prioritet, " +
                                                "gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, " +
                                                "(select beskrivelse_" + NordeNia.cStartData.LangSuffix + " from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, " +
                                                "(select beskrivelse_" + NordeNia.cStartData.LangSuffix + " from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, " +
                                                "(select omstendig_k || ' - ' || beskrivelse_" + NordeNia.cStartData.LangSuffix + " from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, " +
                                                "(select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, " +
                                                "(select sum(kostnad) from costs_job where objectid = jp.objectid) as dsp_kostnad, " +
                                                "(select arsak_k || ' - ' || beskrivelse_" + NordeNia.cStartData.LangSuffix + " from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, " +
                                                "(select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " +
                                                "replacetextweekfrom t100jobbplan jp";

        #region D a t a s e t    o p e r a t i o n s

        /// <summary>
        /// Fills in the week placeholder for the current DBProvider. MSAccess and SQLServer get
        /// datepart(year) and datepart(week). Every other provider gets to_char with 'YYYY' and
        /// 'IW', the ISO week, padded to two digits. Either way, the result is a year-week text
        /// column named dsp_week.
        /// </summary>
        public static string JobPlanViewFields
        {
            get
            {
                if (NordeNia.cStartData.DBProvider == "MSAccess" || 
                    NordeNia.cStartData.DBProvider == "SQLServer")
                    return s_jobplan_view.Replace("replacetextweek", "datepart(year, jp.forfdato) || '-' || datepart(week, jp.forfdato) as dsp_week ");
                else return s_jobplan_view.Replace("replacetextweek", "to_char(jp.forfdato,'YYYY') || '-' || to_char(jp.forfdato,'IW') as dsp_week ");
            }
        }

        public static string JobPlanFields
        {
            get { return s_jobplanfieldlist; }
        }

        /// <summary>
        /// Plain select of JobPlanFields with no where clause; callers add their own filter.
        /// </summary>
        public static string JobPlanSelect
        {
            get
            {
                 return "select " + JobPlanFields + 
                    " from t100jobbplan";
            }
        }


        /// <summary>
        /// Adds a new empty t100jobbplan table with typed columns to the given dataset: ids and
        /// counters are Int32, jobb_unik_id is Int64, dates are DateTime, and the rest are strings.
        /// If the dataset already has a table with that name, Add throws DuplicateNameException. A
        /// null dataset throws as well. The empty catch swallows both, and the dataset is left
        /// unchanged.
        /// </summary>
        public static void JobPlanDataSet(ref DataSet ds)
        {
            try
            {
                DataTable dt = new DataTable("t100jobbplan");
                dt.Columns.Add(new DataColumn("k1", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k2", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k3", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k4", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k5", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k6", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k7", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k8", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k9", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k10", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k1_n", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k2_n", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k3_n", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k4_n", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k5_n", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k6_n", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k7_n", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k8_n", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k9_n", typeof(System.String)));
                dt.Columns.Add(new DataColumn("k10_n", typeof(System.String)));
                dt.Columns.Add(new DataColumn("objid", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("utstyr_k", typeof(System.String)));
                dt.Columns.Add(new DataColumn("utstyr_n", typeof(System.String)));
                dt.Columns.Add(new DataColumn("driftsmerk", typeof(System.String)));
                dt.Columns.Add(new DataColumn("uts_kategori", typeof(System.String)));
                dt.Columns.Add(new DataColumn("objectid", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("jobbspes_k", typeof(System.String)));
                dt.Columns.Add(new DataColumn("jobbordre", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("overskrift", typeof(System.String)));
                dt.Columns.Add(new DataColumn("bestilling", typeof(System.String)));
                dt.Columns.Add(new DataColumn("ext_equip", typeof(System.String)));
                dt.Columns.Add(new DataColumn("jobb_unik_id", typeof(System.Int64)));
                dt.Columns.Add(new DataColumn("parent_code", typeof(System.String)));
                dt.Columns.Add(new DataColumn("extequippath", typeof(System.String)));
                dt.Columns.Add(new DataColumn("bim_id", typeof(System.String)));
                dt.Columns.Add(new DataColumn("tiltak_id", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("opprettet_av", typeof(System.String)));
                dt.Columns.Add(new DataColumn("opprettet_dato", typeof(System.DateTime)));
                dt.Columns.Add(new DataColumn("endret_av", typeof(System.String)));
                dt.Columns.Add(new DataColumn("endret_dato", typeof(System.DateTime)));
                dt.Columns.Add(new DataColumn("status_k", typeof(System.String)));
                dt.Columns.Add(new DataColumn("status_navn", typeof(System.String)));
                dt.Columns.Add(new DataColumn("styringstype", typeof(System.String)));
                dt.Columns.Add(new DataColumn("styring", typeof(System.String)));
                dt.Columns.Add(new DataColumn("tidant_forf", typeof(System.String)));
                dt.Columns.Add(new DataColumn("hvatid_forf", typeof(System.String)));
                dt.Columns.Add(new DataColumn("tidant_varsel", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("tidant_varsel_enh", typeof(System.String)));
                dt.Columns.Add(new DataColumn("forfdato", typeof(System.DateTime)));
                dt.Columns.Add(new DataColumn("varighet", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("arb_dager", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("prioritet", typeof(System.String)));
                dt.Columns.Add(new DataColumn("ansvarlig", typeof(System.String)));
                dt.Columns.Add(new DataColumn("jobbkat_k", typeof(System.String)));
                dt.Columns.Add(new DataColumn("ansv_utf", typeof(System.String)));
                dt.Columns.Add(new DataColumn("utf_avd", typeof(System.String)));
                dt.Columns.Add(new DataColumn("ansv_utforelse", typeof(System.String)));
                dt.Columns.Add(new DataColumn("altjobb_k", typeof(System.String)));
                dt.Columns.Add(new DataColumn("prosjekt_k", typeof(System.String)));
                dt.Columns.Add(new DataColumn("arsak_k", typeof(System.String)));
                dt.Columns.Add(new DataColumn("omstendig_k1", typeof(System.String)));
                dt.Columns.Add(new DataColumn("systemstatus", typeof(System.String)));
                dt.Columns.Add(new DataColumn("uts_id", typeof(System.String)));
                dt.Columns.Add(new DataColumn("uts_tid", typeof(System.DateTime)));
                dt.Columns.Add(new DataColumn("jp_enabled", typeof(System.String)));
                dt.Columns.Add(new DataColumn("jobbnavn", typeof(System.String)));
                dt.Columns.Add(new DataColumn("js_objectid", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("js_teller", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("kategori", typeof(System.String)));
                dt.Columns.Add(new DataColumn("forfdato_n", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("ferdig_dato", typeof(System.DateTime)));
                dt.Columns.Add(new DataColumn("slutt_dato", typeof(System.DateTime))); 
                dt.Columns.Add(new DataColumn("frist_ferdig_dato", typeof(System.DateTime)));
                dt.Columns.Add(new DataColumn("restype", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("statusid", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("labelid", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("resourceid", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("reminderinfo", typeof(System.String)));
                dt.Columns.Add(new DataColumn("allday", typeof(System.String)));
                dt.Columns.Add(new DataColumn("sikkerhet_k", typeof(System.String)));
                dt.Columns.Add(new DataColumn("aktivitetstype", typeof(System.String)));
                dt.Columns.Add(new DataColumn("kontoansvarlig", typeof(System.String)));
                dt.Columns.Add(new DataColumn("konto", typeof(System.String)));
                dt.Columns.Add(new DataColumn("kostnadssted", typeof(System.String)));
                dt.Columns.Add(new DataColumn("egenskap1", typeof(System.String)));
                dt.Columns.Add(new DataColumn("egenskap2", typeof(System.String)));
                dt.Columns.Add(new DataColumn("egenskap3", typeof(System.String)));
                dt.Columns.Add(new DataColumn("egenskap4", typeof(System.String)));
                dt.Columns.Add(new DataColumn("ant_utf", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("ant_plan", typeof(System.Int32)));
                dt.Columns.Add(new DataColumn("neste_dato_spes", typeof(System.DateTime)));
                dt.Columns.Add(new DataColumn("neste_dato_job", typeof(System.DateTime)));
                dt.Columns.Add(new DataColumn("sist_utf_spes", typeof(System.DateTime)));
                dt.Columns.Add(new DataColumn("sist_utf_job", typeof(System.DateTime)));
                ds.Tables.Add(dt);
            }
            catch (Exception)
            {
            }
        }

 		/// <summary>
 		/// Gives the object a fresh dataset holding the empty plan table. JobPlanDataSet swallows
 		/// its own errors, so ds_object normally becomes a dataset even if the table could not be
 		/// added. It is null only if creating the DataSet itself fails.
 		/// </summary>
 		protected override void CreateDataSet()
        {
            try
            {
                ds_object = new DataSet();
                JobPlanDataSet(ref ds_object);
            }
            catch (Exception)
            {
                ds_object = null;
            }
        }

        #endregion D a t a s e t    o p e r a t i o n s

        #region M e t h o d s
        /// <summary>
        /// Fetches the plan rows of job specification s_nodecode with counter s_counter into
        /// ds_object's t100jobbplan table and returns the first row. With several matches, the
        /// query has no order by, so the first row is whichever the database returns first. The
        /// result is null when nothing matches or on any error. Errors are shown to the user,
        /// database errors through JTMessage and others through their Message. sobjectid is set
        /// before the query, so it keeps the specification id even if the query fails.
        /// </summary>
        public System.Data.DataRow GetDataForJobSpes(string s_nodecode, string s_counter)
        {
             DataRow retdata = null;
            string ls_msg = "OK";
            try
            {
                sobjectid = s_nodecode;
                // Both values pass through ToSqlInteger, so non-numeric input throws before any
                // query is sent and is reported by the general catch.
                ls_msg = activeconn.GetDataSet(ref ds_object,"t100jobbplan", "select " + JobPlanFields + " from t100jobbplan where js_objectid = " + ToSqlInteger(s_nodecode) + " and js_teller = " + ToSqlInteger(s_counter));
                if (ls_msg != "OK")
                {
                    throw new cDBException(ls_msg);
                }
                // The table is found by the name passed to GetDataSet, so that name and this
                // lookup must match.
                if ((ds_object.Tables["t100jobbplan"]).Rows.Count > 0)
                    retdata = (ds_object.Tables["t100jobbplan"]).Rows[0];
            }
            catch (cDBException sql) { JTUserMessage.cUserMessage.ShowMessage(sql.JTMessage); }
            catch (Exception e) { JTUserMessage.cUserMessage.ShowMessage(e.Message); }
            return retdata;
        }

        /// <summary>
        /// Same normalisation as cJob's helper: invariant integer text out, and an exception for
        /// null, non-integer or out-of-range input.
        /// </summary>
        private static string ToSqlInteger(string s)
        {
            return long.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        #endregion M e t h o d s

        #region Constructors

        /// <summary>
        /// Adopts the caller's dataset without creating any schema; later calls such as
        /// GetDataForJobSpes read and fill it as given.
        /// </summary>
        public cJobPlanRow(cDBConn conn, DataSet ds)
        {
            activeconn = conn;
            ds_object = ds;
        }

        /// <summary>
        /// Builds the empty typed plan table through CreateDataSet, so ds_object is ready before
        /// the first query.
        /// </summary>
        public cJobPlanRow(cDBConn conn)
        {
            activeconn = conn;
            CreateDataSet();
        }
        #endregion Constructors
    } //End cJobPlanRow
}
