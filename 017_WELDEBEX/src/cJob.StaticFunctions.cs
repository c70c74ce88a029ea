/*
 * Static helpers for the job class that read and update job history rows through a cDBConn, plus
 * SQL text kept as static strings. Most helpers build their SQL by concatenation. Text values are
 * quoted through EscapeSqlText and numeric ids are normalised through ToSqlInteger. Each helper
 * checks the connection's "OK" status string and turns any other text into a cDBException. Most of
 * them catch these exceptions and show them through cUserMessage, and swallow every other
 * exception, so the caller gets a default value ("0", false) instead of an exception.
 * GetJobDurationIncludedResUse has no catch and lets errors reach its caller.
 */
using System;
using System.Data;
using System.Globalization;
using JTDBConn;
using NordeNia;
using JTUserMessage;

namespace WELDEBEX
{
    public partial class cJob : cObject
    {
        #region Static functions

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so it's
        /// becomes it''s. Null is returned as null, and string concatenation then turns it into an
        /// empty literal ''.
        /// </summary>
        private static string EscapeSqlText(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }

        /// <summary>
        /// Parses the text as a long in the invariant culture and writes it back, so only a plain
        /// integer reaches the SQL. " 42 " becomes "42", because NumberStyles.Integer allows
        /// surrounding whitespace and a sign. Non-numeric text throws FormatException, null throws
        /// ArgumentNullException and a value outside the long range throws OverflowException. In
        /// the callers below, these land in the general catch.
        /// </summary>
        private static string ToSqlInteger(string s)
        {
            return long.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns true only when at least one t24jobb_historikk row has the given mobile_id. An
        /// empty id returns false without a query. A null id throws on Length, and the general
        /// catch swallows it, so the result is also false.
        /// </summary>
        public static bool CheckMobileId(cDBConn conn, string s_mobile_id)
        {
            string ls_msg = "OK";
            bool returnvalue = false;
            try
            {
                if (s_mobile_id.Length > 0)
                {
                    DataSet ds = new DataSet();
                    // GetDataSet reports success as the string "OK"; any other text is the error
                    // message, which is rethrown so that it is shown to the user.
                    ls_msg = conn.GetDataSet(ref ds, "t24jobb_historikk", "select 1 from t24jobb_historikk where mobile_id = '" + EscapeSqlText(s_mobile_id) + "'");
                    if (ls_msg != "OK")
                    {
                        throw new cDBException(ls_msg);
                    }
                    if ((ds.Tables[0]).Rows.Count > 0)
                        returnvalue = true;
                }
            }
            catch (cDBException sql) { cUserMessage.ShowMessage(sql.JTMessage); }
            catch (Exception) { }
            return returnvalue;
        }

        /// <summary>
        /// Overload that keeps every job in the search, by passing null for the job to exclude.
        /// </summary>
        public static string GetPreviousJobOrder(cDBConn conn, string s_objectid, string s_type)
        {
            return GetPreviousJobOrder(conn, s_objectid, s_type, null);
        }
        /// <summary>
        /// Returns, as text, the objectid of the job that comes before a given point in a job
        /// specification's order sequence, or "0" when nothing is found or a step fails. When
        /// s_type is "JS", s_objectid is a specification id, and the result is the job with the
        /// highest jobbordre under it. When s_type is anything else, s_objectid is a job id, and
        /// the result is the job whose jobbordre is one lower under the same specification. Every
        /// query ignores rows whose jobbspes_k is in the listed exclusion set.
        /// </summary>
        public static string GetPreviousJobOrder(cDBConn conn, string s_objectid, string s_type, string newjobID)
        {
            string ls_msg = "OK";
            int returnvalue = 0;
            int objectid = 0;
            try
            {
                // Null, empty and "0" mean no object, so the method returns "0" without querying.
                if (s_objectid != null && s_objectid.Length > 0 && s_objectid != "0")
                {
                    if (s_type == "JS")
                    {
                        // The same exclusion list appears in each query of this method; changing
                        // it in one query and not the others would make the max lookup and the
                        // objectid lookup disagree.
                        string sql = "select max(jobbordre) from t24jobb_historikk where jobbspes_k not in ('**','++','??','§?','§*') and js_objectid = " + ToSqlInteger(s_objectid);
                        if (newjobID != null)
                        {
                            // Keeps newjobID out of the max, so if that job holds the highest
                            // order number, the next highest is used instead.
                            sql += " and objectid <> " + ToSqlInteger(newjobID);
                        }
                        ls_msg = conn.GetInteger(sql, ref returnvalue);
                        if (ls_msg != "OK")
                        {
                            throw new cDBException(ls_msg);
                        }

                        // Maps the highest order number back to its row. For example, jobs with
                        // jobbordre 1, 2 and 3 under specification 10 give a max of 3, and this
                        // query returns the objectid of the job with order 3.
                        ls_msg = conn.GetInteger("select objectid from t24jobb_historikk where jobbspes_k not in ('**','++','??','§?','§*') and js_objectid = " + ToSqlInteger(s_objectid) + " and jobbordre = " + returnvalue.ToString(), ref objectid);
                        if (ls_msg != "OK")
                        {
                            throw new cDBException(ls_msg);
                        }
                    }
                    else
                    {
                        DataSet ds = new DataSet();
                        ls_msg = conn.GetDataSet(ref ds, "t24jobb_historikk", "select js_objectid, jobbordre from t24jobb_historikk where jobbspes_k not in ('**','++','??','§?','§*') and objectid = " + ToSqlInteger(s_objectid));
                        if (ls_msg != "OK")
                        {
                            throw new cDBException(ls_msg);
                        }
                        if ((ds.Tables[0]).Rows.Count > 0)
                        {
                            returnvalue = System.Convert.ToInt32((ds.Tables[0]).Rows[0]["jobbordre"]);
                            // js_objectid is the owning specification as text from
                            // cFunctions.ObjectIdToString. It is placed as a number in the next
                            // query, and an empty value skips that query.
                            string js_objectid = cFunctions.ObjectIdToString((ds.Tables[0]).Rows[0]["js_objectid"]);
                            // Steps back one place in the sequence: a job with jobbordre 5 leads
                            // to a lookup of jobbordre 4. A first job (order 1) gives 0, the
                            // lookup is skipped, and "0" is returned.
                            returnvalue = returnvalue - 1;
                            if (js_objectid.Length > 0 && returnvalue > 0)
                            {
                                ls_msg = conn.GetInteger("select objectid from t24jobb_historikk where jobbspes_k not in ('**','++','??','§?','§*') and js_objectid = " + js_objectid + " and jobbordre = " + returnvalue.ToString(), ref objectid);
                                if (ls_msg != "OK")
                                {
                                    throw new cDBException(ls_msg);
                                }
                            }
                        }
                    }
                }
            }
            catch (cDBException sql) { cUserMessage.ShowMessage(sql.JTMessage); }
            catch (Exception) { }
            // objectid is still 0 when any step found no row or threw.
            return objectid.ToString();
        }

        /// <summary>
        /// Loads the full job through new cJob(conn, s_objectid) and returns its varighet only when
        /// IsExecuted reports the status as not executed and the loaded job has rows in
        /// t219person_timer. In every other case it returns 0. There is no catch here, so failures
        /// while loading the job, and a null varighet in Convert.ToInt32, reach the caller as
        /// exceptions.
        /// </summary>
        public static int GetJobDurationIncludedResUse(cDBConn conn, string s_objectid)
        {
            int i_varighet = 0;
            cJob j = new cJob(conn, s_objectid);
            if (j.DSObject.Tables["t24jobb_historikk"] != null && j.DSObject.Tables["t24jobb_historikk"].Rows.Count > 0)
            {
                string status = j.DSObject.Tables["t24jobb_historikk"].Rows[0]["status_k"].ToString();
                string systemstatus = j.DSObject.Tables["t24jobb_historikk"].Rows[0]["systemstatus"].ToString();
                if (!j.IsExecuted(status) && j.DSObject.Tables["t219person_timer"] != null && (j.DSObject.Tables["t219person_timer"]).Rows.Count > 0)
                {
                    i_varighet = System.Convert.ToInt32(j.DSObject.Tables["t24jobb_historikk"].Rows[0]["varighet"]);
                    j.JobDate();
                }
            }
            return i_varighet;
        }

        /// <summary>
        /// When the AddArticleRelationToEquip parameter is "J", finds the equipment objid of a job,
        /// or of a job specification when s_cat is "JS". It then adds a row linking article s_art
        /// to that equipment in t15erstatnings_del, unless such a row already exists. Nothing is
        /// returned, and errors are shown or swallowed as elsewhere in this file.
        /// </summary>
        public static void AddArticleRelationToEquip(cDBConn conn, string s_art, string s_objectid, string s_cat)
        {
            string ls_msg = "OK";
            try
            {
                if (NordeNia.cStartData.GetJTParameter("AddArticleRelationToEquip") == "J")
                {
                    DataSet ds = new DataSet();
                    string s_sql = "select objid from t24jobb_historikk where objectid = '" + EscapeSqlText(s_objectid) + "'";
                    // Only the table name is swapped, so t29jobb_spesifikasjon must have the same
                    // objid and objectid columns that the query uses.
                    if (s_cat == "JS")
                        s_sql = s_sql.Replace("t24jobb_historikk", "t29jobb_spesifikasjon");

                    ls_msg = conn.GetDataSet(ref ds, "jobb", s_sql);
                    if (ls_msg != "OK")
                    {
                        throw new cDBException(ls_msg);
                    }
                    if ((ds.Tables[0]).Rows.Count > 0)
                    {
                        // Column 0 is objid; a database null becomes an empty string, and the
                        // method then ends without touching t15erstatnings_del.
                        string s_objid = (ds.Tables[0]).Rows[0][0].ToString();
                        if (s_objid.Length > 0)
                        {
                            s_sql = "select '1' from t15erstatnings_del where objid = " + s_objid + " and resdel_k = '" + EscapeSqlText(s_art) + "'";
                            // Empties the dataset so that Tables[0] below refers to the existence
                            // check and not to the job lookup done above.
                            ds.Tables.Clear();
                            ls_msg = conn.GetDataSet(ref ds,"uts", s_sql);
                            if (ls_msg != "OK")
                            {
                                throw new cDBException(ls_msg);
                            }

                            // The insert runs only when no row exists for this objid and article.
                            // A second call with the same values finds the row and inserts
                            // nothing.
                            if (((ds.Tables[0]) as DataTable).Rows.Count == 0)
                            {
                                s_sql = "insert into t15erstatnings_del (objid, resdel_k) values (" + s_objid + ", '" + EscapeSqlText(s_art) + "')";
                                int i_rows = 0;
                                conn.NewInsertCommand(s_sql);
                                conn.ExecuteInsertSQL(ref i_rows);
                                if (ls_msg != "OK")
                                {
                                    throw new cDBException(ls_msg);
                                }
                            }
                        }
                    }
                }
            }
            catch (cDBException sql) { cUserMessage.ShowMessage(sql.JTMessage); }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns true when at least one work-order (category 'WO') email notification matches the
        /// status and approval values and is not marked automatic, meaning auto is null or not 'J'.
        /// It uses the shared cActiveConn.ActiveConn instead of a passed connection. Its bare catch
        /// turns every failure, including a non-OK status, into a silent false.
        /// </summary>
        public static bool ManualEmailIsDefined(string s_status, string s_systemstatus)
        {
            string ls_msg = "OK";
            bool returnvalue = false;
            try
            {
                string sql = "select count(*) from emailnotifications where category = 'WO' and (auto is null or auto <> 'J') and status = '" + EscapeSqlText(s_status) + "' and approval = '" + EscapeSqlText(s_systemstatus) + "'";
                int ant = 0;
                ls_msg = cActiveConn.ActiveConn.GetInteger(sql, ref ant);
                if (ls_msg != "OK")
                {
                    throw new cDBException(ls_msg);
                }
                if (ant > 0)
                {
                    returnvalue = true;
                }
            }
            catch { }
            return returnvalue;
        }

        #endregion

        #region Static Strings
        public static string sel_t24jobb_historikk =
            "select case when r.status_k = 'U' then 'Utført' " +
                  "when r.status_k = 'D' then 'Utført' " + 
                  "when r.status_k = 'I' then 'IkkeUtf' " +
                  "when r.status_k = 'H' then 'Utført' " +
                  "else 'Planlagt' end foldericon, " +
                    "'J' isykategori, " +
                    "r.objectid isykode, " +
                    "r.navn isynavn, " +
                       "case when r.status_k = 'U' then r.pabegynt_dato " +
                       "when r.status_k = 'D' then r.pabegynt_dato " +
                       "when r.status_k = 'I' then r.pabegynt_dato " +
                       "else r.plan_dato end dato, " +
                    "(select beskrivelse_lang from jtjobbstatusnavn where kode = r.status_k) dsp_status, " +
                    "(select beskrivelse_lang from jtjobbstatusnavn where kode = 'SYS' || r.systemstatus) dsp_systemstatus, " +
                    "(select ledetekst_lang from jtprioritet where kategori = 'J' and kode = r.prioritet) dsp_prioritet, " +
                    "case when r.objid = null then null else (select min(h.navn) from utstyr h, utstyr uts where h.kategori = 'U' and h.nivaa = 1 and h.k1 = uts.k1 and uts.objid = r.objid) end as k1, " +
                    "case when r.objid = null then null else (select min(h.navn) from utstyr h, utstyr uts where h.kategori =  'U' and h.nivaa = 2 and h.k1 = uts.k1 and h.k2 = uts.k2 and uts.objid = r.objid) end as k2, " +
                    "case when r.objid = null then null else (select min(h.navn) from utstyr h, utstyr uts where h.kategori =  'UTEOBJ' and h.nivaa = 3 and h.k1 = uts.k1 and h.k2 = uts.k2 and h.k3 = uts.k3 and uts.objid = r.objid) end as k3, " +
                    "r.jobbspes_k, " +
                    "r.navn, " +
                    "r.jobbordre, " +
                    "gardeto_util.styring_navn(r.js_objectid, r.status_k, r.jobbspes_k, null, null, null, null, r.objectid) dsp_styringstype, " +
                    "(select arsak_k || ' - ' || beskrivelse_lang from t124arsak where arsak_k = r.arsak_k) dsp_arsak_k, " +
                    "(select beskrivelse_lang from t23jobb_kategori where jobbkat_k = r.jobbkat_k) dsp_jobbkat_k, " +
                    "r.ansvarlig, " +
                    "(select beskrivelse_lang from t23jobb_kategori where jobbkat_k = r.utf_avd) dsp_utf_avd, " +
                    "r.ansv_utf, " +
                    "r.ansv_utforelse, " +
                    "r.utfor_id, " +
                    "r.altjobb_k, " +
                    "(select sum(antall) from noofhoursjob where objectid = r.objectid) dsp_personell_est, " +
                    "(select sum(antall) from noofhoursjob_exec where objectid = r.objectid) dsp_personell, " +
                    "(select sum(kostnad) from costs_job where objectid = r.objectid) dsp_kostnad, " +
                    "(select omstendig_k || ' - ' || beskrivelse_lang from t123omstendighet where omstendig_k = r.omstendig_k) dsp_omstendig_k1, " +
                    "(select prosj_navn from t112dok_prosjekt where prosj_ref = r.prosjekt_k) dsp_prosjekt_k, " +
                    "r.kvittert_tekst, " +
                    "r.komp_fabrikat, " +
                    "r.komp_type_bet, " +
                    "r.komp_serienr, " +
                    "r.objectid, " +
                    "r.objid, " +
                    "r.status_k, " +
                    "r.systemstatus, " +
                    "r.js_objectid, " +
                    "r.kategori, " +
                    "r.bestilling, " +
                    "r.forf_dato, " +
                    "r.plan_dato, " +
                    "r.varighet, " +
                    "r.nedetid, " +
                    "case when ned_enh = 'D' then '" + cJTApplicationText.GetUserMessage("DAY") + "'" +
                    "     when ned_enh = 'U' then '" + cJTApplicationText.GetUserMessage("WEEK") + "'" +
                    "     when ned_enh = 'M' then '" + cJTApplicationText.GetUserMessage("MONTH") + "'" +
                    "     when ned_enh = 'A' then '" + cJTApplicationText.GetUserMessage("YEAR") + "'" +
                    "     else '' end dsp_ned_enh, " +
                    "r.status_k as searchtype, " +
                    "r.pabegynt_dato as searchdato, " +
                    "'J' as searchkategori " +
            "from t24jobb_historikk r ";

        /// <summary>
        /// Column list of t24jobb_historikk rows. It is private, so only cJob code uses it. The
        /// timestamp column name is read from cStartData.timestampfieldname once, when the field is
        /// initialised.
        /// </summary>
        private static string s_jobfieldlist = "objid, parent_code,"+
                                                    "objectid, jobbspes_k, jobbordre, "+
                                                    "navn, status_k, systemstatus,"+
                                                    "status_id,bestilling,statusdato,"+
                                                    "forf_dato, plan_dato,pabegynt_dato,"+
                                                    "utfor_id,"+
                                                    "varighet,sikkerhet, prioritet,"+
                                                    "nedetid, ned_enh,"+
                                                    "reptid, rep_enh,"+
                                                    "altjobb_k,ansvarlig, jobbkat_k,"+
                                                    "ansv_utf, utf_avd,"+
                                                    "ansv_utforelse,"+
                                                    "prosjekt_k,arsak_k,"+
                                                    "omstendig_k,"+
                                                    "ordre_id, rapp_id,"+
                                                    "rapp_dato, endret_av,"+
                                                    "endret_dato,"+
                                                    "uts_id,uts_tid,"+
                                                    "ekst_kode,"+
                                                    "slutt_dato, frist_ferdig_dato,"+
                                                    "startet_dato,"+
                                                    "jobspes_t_format,"+
                                                    "tekst_format,hms_tekst_format,"+
                                                    "ferdig_dato,"+
                                                    "best_id, opprettet_av,"+
                                                    "opprettet_dato,"+
                                                    "kvittert_tekst,"+
                                                    "js_objectid,"+
                                                    "oppgliste,"+
                                                    "tilstkontr,"+
                                                    "sja, sja_id,"+
                                                    "sja_endret_dato,"+
                                                    "sja_endret_id,"+
                                                    "sja_godkjent,"+
                                                    "sja_godkjent_av,"+
                                                    "sja_godkjent_dato,"+
                                                    "sja_godkjent_id,"+
                                                    "sja_kommentar,"+
                                                    "sja_deltakere,"+
                                                    "ordre_dato, best_dato,"+
                                                    "systemstatusdato,"+
                                                    "aktivitetstype,"+                    
                                                    "konto, kontoansvarlig,"+
                                                    "firma_kontoansvarlig,"+
                                                    "kostnadssted,"+                    
                                                    "egenskap1, egenskap2,"+                    
                                                    "egenskap3, egenskap4,"+
                                                    "komp_fabrikat,"+
                                                    "komp_type_bet,"+
                                                    "komp_serienr,"+
                                                    "komp_navn,"+
                                                    "epost_id, epost_dato,"+
                                                    "huskeliste,"+
                                                    "leder_sikk,"+
                                                    "historikk,"+
                                                    "kategori,"+
                                                    "mobile_id,"+
                                                    "extequippath, bim_id, latitude, longitude, " + NordeNia.cStartData.timestampfieldname + ", sikkerhet_k, nis_file, workflow_id, lev_k, kontr_dato, tiltak_id, mwotask_code ";
        #endregion Static Strings
    }
}
