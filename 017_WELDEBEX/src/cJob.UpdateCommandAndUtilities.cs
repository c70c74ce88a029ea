/*
 * Builds the parameterised UPDATE command for the t24jobb_historikk table and defines the matching
 * in-memory DataTable and DataSet. It also holds job helpers: making the next alternative job code
 * and the next job order number, aligning resource and hour rows with their estimates on a status
 * change, copying a documents row under a new id, and cloning a job row with its child rows. The
 * instance methods work on the shared ds_object DataSet through the activeconn connection.
 * CopyFromJob records the new object id in s_restobjid, and InsertRelationForRestJob links an
 * object to the first job row. Most errors are shown to the user through cUserMessage and turned
 * into default return values rather than rethrown.
 */
using System;
using System.Data;
using System.Linq;
using NordeNia;
using JTDBConn;
using JTUserMessage;

namespace WELDEBEX
{
    public partial class cJob: cObject
    {

        #region Insert/Update/Delete

        /// <summary>
        /// Registers the update command on activeconn: an UPDATE with positional ? markers, then
        /// one parameter call per marker. The markers carry no names, so the parameter calls must
        /// follow exactly the order of the columns in the SET list and then the WHERE clause.
        /// Adding, removing or moving a column means editing the SQL text and the parameter list
        /// together. The objectid and timestamp entries of the SET list use NewParameterNew, and
        /// the trailing WHERE objectid uses NewParameterOld.
        /// </summary>
        private void SetJob_UpdateCommand()
        {
            
            // Any exception while building the command is caught here and not passed on, so the
            // caller gets no sign of failure.
            try
            {
                // The timestamp column name is read from cStartData.timestampfieldname when this
                // runs and is spliced into the SQL text. It is set just before the WHERE clause,
                // so its parameter is the second to last one registered.
                string sUpdateSql =
"Update t24jobb_historikk set objid = ?, parent_code = ?, objectid = ?, jobbspes_k = ?, jobbordre = ?,"
 + " navn = ?, status_k = ?, systemstatus = ?, status_id = ?, bestilling = ?, statusdato = ?, forf_dato = ?,"
 + " plan_dato = ?, pabegynt_dato = ?, utfor_id = ?, varighet = ?, sikkerhet = ?, prioritet = ?, nedetid = ?,"
 + " ned_enh = ?, reptid = ?, rep_enh = ?, altjobb_k = ?, ansvarlig = ?, jobbkat_k = ?, ansv_utf = ?,"
 + " utf_avd = ?, ansv_utforelse = ?, prosjekt_k = ?, arsak_k = ?, omstendig_k = ?, ordre_id = ?,"
 + " rapp_id = ?, rapp_dato = ?, endret_av = ?, endret_dato = ?, uts_id = ?, uts_tid = ?, ekst_kode = ?,"
 + " slutt_dato = ?, frist_ferdig_dato = ?, startet_dato = ?, jobspes_t_format = ?, tekst_format = ?,"
 + " hms_tekst_format = ?, ferdig_dato = ?, best_id = ?, opprettet_av = ?, opprettet_dato = ?, kvittert_tekst = ?,"
 + " js_objectid = ?, oppgliste = ?, tilstkontr = ?, sja = ?, sja_id = ?, sja_endret_dato = ?, sja_endret_id = ?,"
 + " sja_godkjent = ?, sja_godkjent_av = ?, sja_godkjent_dato = ?, sja_godkjent_id = ?, sja_kommentar = ?,"
 + " sja_deltakere = ?, ordre_dato = ?, best_dato = ?, systemstatusdato = ?, aktivitetstype = ?, konto = ?,"
 + " kontoansvarlig = ?, firma_kontoansvarlig = ?, kostnadssted = ?, egenskap1 = ?, egenskap2 = ?, egenskap3 = ?,"
 + " egenskap4 = ?, komp_fabrikat = ?, komp_type_bet = ?, komp_serienr = ?, komp_navn = ?, epost_id = ?,"
 + " epost_dato = ?, huskeliste = ?, leder_sikk = ?, historikk = ?, kategori = ?, mobile_id = ?, extequippath = ?,"
 + " bim_id = ?, latitude = ?, longitude = ?, sikkerhet_k = ?, workflow_id = ?, lev_k = ?, kontr_dato = ?,"
 + " tiltak_id = ?, mwotask_code = ?, nis_file = ?, " + cStartData.timestampfieldname + " = ? where objectid = ? ";

                // The command must exist before its parameters are added, because each call below
                // names the "Update" command.
                activeconn.NewUpdateCommand(sUpdateSql);
                // Each call gives the command kind, the column, a type name and a size. The size
                // is 0 for int, date and double columns and the column width for varchar2.
                activeconn.NewParameter("Update", "objid", "int", 0);
                activeconn.NewParameter("Update", "parent_code", "varchar2", 4000);
                // objectid appears in the SET list as well as in the WHERE clause. Here it is
                // registered with NewParameterNew, unlike the columns around it.
                activeconn.NewParameterNew("Update", "objectid", "int", 0);
                activeconn.NewParameter("Update", "jobbspes_k", "varchar2", 30);
                activeconn.NewParameter("Update", "jobbordre", "int", 0);
                activeconn.NewParameter("Update", "navn", "varchar2", 255);
                activeconn.NewParameter("Update", "status_k", "varchar2", 1);
                activeconn.NewParameter("Update", "systemstatus", "varchar2", 1);
                activeconn.NewParameter("Update", "status_id", "varchar2", 10);
                activeconn.NewParameter("Update", "bestilling", "varchar2", 1);
                activeconn.NewParameter("Update", "statusdato", "date", 0);
                activeconn.NewParameter("Update", "forf_dato", "date", 0);
                activeconn.NewParameter("Update", "plan_dato", "date", 0);
                activeconn.NewParameter("Update", "pabegynt_dato", "date", 0);
                activeconn.NewParameter("Update", "utfor_id", "varchar2", 255);
                activeconn.NewParameter("Update", "varighet", "int", 0);
                activeconn.NewParameter("Update", "sikkerhet", "varchar2", 10);
                activeconn.NewParameter("Update", "prioritet", "varchar2", 2);
                activeconn.NewParameter("Update", "nedetid", "double", 0);
                activeconn.NewParameter("Update", "ned_enh", "varchar2", 2);
                activeconn.NewParameter("Update", "reptid", "double", 0);
                activeconn.NewParameter("Update", "rep_enh", "varchar2", 2);
                activeconn.NewParameter("Update", "altjobb_k", "varchar2", 30);
                activeconn.NewParameter("Update", "ansvarlig", "varchar2", 255);
                activeconn.NewParameter("Update", "jobbkat_k", "varchar2", 10);
                activeconn.NewParameter("Update", "ansv_utf", "varchar2", 255);
                activeconn.NewParameter("Update", "utf_avd", "varchar2", 10);
                activeconn.NewParameter("Update", "ansv_utforelse", "varchar2", 255);
                activeconn.NewParameter("Update", "prosjekt_k", "varchar2", 18);
                activeconn.NewParameter("Update", "arsak_k", "varchar2",  10);
                activeconn.NewParameter("Update", "omstendig_k", "varchar2", 10);
                activeconn.NewParameter("Update", "ordre_id", "varchar2", 10);
                activeconn.NewParameter("Update", "rapp_id", "varchar2", 10);
                activeconn.NewParameter("Update", "rapp_dato", "date", 0);
                activeconn.NewParameter("Update", "endret_av", "varchar2", 10);
                activeconn.NewParameter("Update", "endret_dato", "date", 0);
                activeconn.NewParameter("Update", "uts_id", "varchar2", 10);
                activeconn.NewParameter("Update", "uts_tid", "date", 0);
                activeconn.NewParameter("Update", "ekst_kode", "varchar2", 1);
                activeconn.NewParameter("Update", "slutt_dato", "date", 0);
                activeconn.NewParameter("Update", "frist_ferdig_dato", "date", 0);
                activeconn.NewParameter("Update", "startet_dato", "date", 0);
                activeconn.NewParameter("Update", "jobspes_t_format", "varchar2", 10);
                activeconn.NewParameter("Update", "tekst_format", "varchar2", 10);
                activeconn.NewParameter("Update", "hms_tekst_format", "varchar2", 10);
                activeconn.NewParameter("Update", "ferdig_dato", "date", 0);
                activeconn.NewParameter("Update", "best_id", "varchar2", 10);
                activeconn.NewParameter("Update", "opprettet_av", "varchar2", 10);
                activeconn.NewParameter("Update", "opprettet_dato", "date", 0);
                activeconn.NewParameter("Update", "kvittert_tekst", "varchar2", 4000);
                activeconn.NewParameter("Update", "js_objectid", "int", 0);
                activeconn.NewParameter("Update", "oppgliste", "varchar2", 1);
                activeconn.NewParameter("Update", "tilstkontr", "varchar2", 1);
                activeconn.NewParameter("Update", "sja", "varchar2", 1);
                activeconn.NewParameter("Update", "sja_id", "varchar2", 255);
                activeconn.NewParameter("Update", "sja_endret_dato", "date", 0);
                activeconn.NewParameter("Update", "sja_endret_id", "varchar2", 10);
                activeconn.NewParameter("Update", "sja_godkjent", "varchar2", 1);
                activeconn.NewParameter("Update", "sja_godkjent_av", "varchar2", 255);
                activeconn.NewParameter("Update", "sja_godkjent_dato", "date", 0);
                activeconn.NewParameter("Update", "sja_godkjent_id", "varchar2", 10);
                activeconn.NewParameter("Update", "sja_kommentar", "varchar2", 4000);
                activeconn.NewParameter("Update", "sja_deltakere", "varchar2", 2000);
                activeconn.NewParameter("Update", "ordre_dato", "date", 0);
                activeconn.NewParameter("Update", "best_dato", "date", 0);
                activeconn.NewParameter("Update", "systemstatusdato", "date", 0);
                activeconn.NewParameter("Update", "aktivitetstype", "varchar2", 10);
                activeconn.NewParameter("Update", "konto", "varchar2", 30);
                activeconn.NewParameter("Update", "kontoansvarlig", "varchar2", 10);
                activeconn.NewParameter("Update", "firma_kontoansvarlig", "varchar2", 30);
                activeconn.NewParameter("Update", "kostnadssted", "varchar2", 30);
                activeconn.NewParameter("Update", "egenskap1", "varchar2", 30);
                activeconn.NewParameter("Update", "egenskap2", "varchar2", 30);
                activeconn.NewParameter("Update", "egenskap3", "varchar2", 30);
                activeconn.NewParameter("Update", "egenskap4", "varchar2", 30);
                activeconn.NewParameter("Update", "komp_fabrikat", "varchar2", 255);
                activeconn.NewParameter("Update", "komp_type_bet", "varchar2", 255);
                activeconn.NewParameter("Update", "komp_serienr", "varchar2", 255);
                activeconn.NewParameter("Update", "komp_navn", "varchar2", 255);
                activeconn.NewParameter("Update", "epost_id", "varchar2", 10);
                activeconn.NewParameter("Update", "epost_dato", "date", 0);
                activeconn.NewParameter("Update", "huskeliste", "varchar2", 1900);
                activeconn.NewParameter("Update", "leder_sikk", "varchar2", 255);
                activeconn.NewParameter("Update", "historikk", "varchar2", 4000);
                activeconn.NewParameter("Update", "kategori", "varchar2", 10);
                activeconn.NewParameter("Update", "mobile_id", "varchar2", 60);
                activeconn.NewParameter("Update", "extequippath", "varchar2", 2000);
                activeconn.NewParameter("Update", "bim_id", "varchar2", 60);
                activeconn.NewParameter("Update", "latitude", "double", 0);
                activeconn.NewParameter("Update", "longitude", "double", 0);
                activeconn.NewParameter("Update", "sikkerhet_k", "varchar2", 10);
                activeconn.NewParameter("Update", "workflow_id", "int", 0);
                activeconn.NewParameter("Update", "lev_k", "varchar2", 30);
                activeconn.NewParameter("Update", "kontr_dato", "date", 0);
                activeconn.NewParameter("Update", "tiltak_id", "int", 0);
                activeconn.NewParameter("Update", "mwotask_code", "varchar2", 30);
                activeconn.NewParameter("Update", "nis_file", "varchar2", 1);
                // Fills the timestamp marker placed after nis_file, again through NewParameterNew.
                activeconn.NewParameterNew("Update", cStartData.timestampfieldname, "varchar2", 30);
                // Fills the last marker, the WHERE objectid, through NewParameterOld with a
                // varchar2 type.
                activeconn.NewParameterOld("Update", "objectid", "varchar2", 350);		

            }
            catch (Exception) { }
 	       
        }

        #endregion

        #region Utility Methods

        /// <summary>
        /// Wraps a fresh JobTable in a new DataSet. If JobTable returns null, adding a null table
        /// to the collection throws, so that case also ends in a null result. Callers must check
        /// for null.
        /// </summary>
        public static DataSet JobDataSet()
        {
             		
            DataSet ds = null;
            try
            {
                ds=new DataSet();
                DataTable dtKunde=JobTable();
                ds.Tables.Add(dtKunde);
            }
            catch(Exception)
            {
                ds=null;
            }
            return (ds);            
        }

        /// <summary>
        /// Creates an empty, unbound DataTable holding the job columns. Every column of the UPDATE
        /// command above is here. tekst_forrige_format, rest_dato, rtf_changed and js_teller exist
        /// only here, and the trailing columns come in a different order than the parameters. Any
        /// failure while adding columns returns null instead of a partly built table.
        /// </summary>
        public static DataTable JobTable()
        {
             		
            DataTable dtJob=null;
            try
            {
                // This table name is the one the instance methods below use to find the job table
                // in ds_object.
                dtJob=new DataTable("t24jobb_historikk");
                dtJob.Columns.Add(new DataColumn("objid", typeof(int)));
                dtJob.Columns.Add(new DataColumn("parent_code", typeof(string)));
                dtJob.Columns.Add(new DataColumn("objectid", typeof(int)));
                dtJob.Columns.Add(new DataColumn("jobbspes_k", typeof(string)));
                dtJob.Columns.Add(new DataColumn("jobbordre", typeof(int)));
                dtJob.Columns.Add(new DataColumn("navn", typeof(string)));
                dtJob.Columns.Add(new DataColumn("status_k", typeof(string)));
                dtJob.Columns.Add(new DataColumn("systemstatus", typeof(string)));
                dtJob.Columns.Add(new DataColumn("status_id", typeof(string)));
                dtJob.Columns.Add(new DataColumn("bestilling", typeof(string)));
                dtJob.Columns.Add(new DataColumn("statusdato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("forf_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("plan_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("pabegynt_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("utfor_id", typeof(string)));
                dtJob.Columns.Add(new DataColumn("varighet", typeof(string)));
                dtJob.Columns.Add(new DataColumn("sikkerhet", typeof(string)));
                dtJob.Columns.Add(new DataColumn("prioritet", typeof(string)));
                dtJob.Columns.Add(new DataColumn("nedetid", typeof(float)));
                dtJob.Columns.Add(new DataColumn("ned_enh", typeof(string)));
                dtJob.Columns.Add(new DataColumn("reptid", typeof(float)));
                dtJob.Columns.Add(new DataColumn("rep_enh", typeof(string)));
                dtJob.Columns.Add(new DataColumn("altjobb_k", typeof(string)));
                dtJob.Columns.Add(new DataColumn("ansvarlig", typeof(string)));
                dtJob.Columns.Add(new DataColumn("jobbkat_k", typeof(string)));
                dtJob.Columns.Add(new DataColumn("ansv_utf", typeof(string)));
                dtJob.Columns.Add(new DataColumn("utf_avd", typeof(string)));
                dtJob.Columns.Add(new DataColumn("ansv_utforelse", typeof(string)));
                dtJob.Columns.Add(new DataColumn("prosjekt_k", typeof(string)));
                dtJob.Columns.Add(new DataColumn("arsak_k", typeof(string)));
                dtJob.Columns.Add(new DataColumn("omstendig_k", typeof(string)));
                dtJob.Columns.Add(new DataColumn("ordre_id", typeof(string)));
                dtJob.Columns.Add(new DataColumn("rapp_id", typeof(string)));
                dtJob.Columns.Add(new DataColumn("rapp_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("endret_av", typeof(string)));
                dtJob.Columns.Add(new DataColumn("endret_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("uts_id", typeof(string)));
                dtJob.Columns.Add(new DataColumn("uts_tid", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("ekst_kode", typeof(string)));
                dtJob.Columns.Add(new DataColumn("slutt_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("frist_ferdig_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("startet_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("jobspes_t_format", typeof(string)));
                dtJob.Columns.Add(new DataColumn("tekst_format", typeof(string)));
                dtJob.Columns.Add(new DataColumn("hms_tekst_format", typeof(string)));
                dtJob.Columns.Add(new DataColumn("tekst_forrige_format", typeof(string)));
                dtJob.Columns.Add(new DataColumn("ferdig_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("best_id", typeof(string)));
                dtJob.Columns.Add(new DataColumn("opprettet_av", typeof(string)));
                dtJob.Columns.Add(new DataColumn("opprettet_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("kvittert_tekst", typeof(string)));
                dtJob.Columns.Add(new DataColumn("js_objectid", typeof(int)));
                dtJob.Columns.Add(new DataColumn("oppgliste", typeof(string)));
                dtJob.Columns.Add(new DataColumn("tilstkontr", typeof(string)));
                dtJob.Columns.Add(new DataColumn("sja", typeof(string)));
                dtJob.Columns.Add(new DataColumn("sja_id", typeof(string)));
                dtJob.Columns.Add(new DataColumn("sja_endret_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("sja_endret_id", typeof(string)));
                dtJob.Columns.Add(new DataColumn("sja_godkjent", typeof(string)));
                dtJob.Columns.Add(new DataColumn("sja_godkjent_av", typeof(string)));
                dtJob.Columns.Add(new DataColumn("sja_godkjent_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("sja_godkjent_id", typeof(string)));
                dtJob.Columns.Add(new DataColumn("sja_kommentar", typeof(string)));
                dtJob.Columns.Add(new DataColumn("sja_deltakere", typeof(string)));
                dtJob.Columns.Add(new DataColumn("ordre_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("best_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("systemstatusdato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("aktivitetstype", typeof(string)));
                dtJob.Columns.Add(new DataColumn("konto", typeof(string)));
                dtJob.Columns.Add(new DataColumn("kontoansvarlig", typeof(string)));
                dtJob.Columns.Add(new DataColumn("firma_kontoansvarlig", typeof(string)));
                dtJob.Columns.Add(new DataColumn("kostnadssted", typeof(string)));
                dtJob.Columns.Add(new DataColumn("egenskap1", typeof(string)));
                dtJob.Columns.Add(new DataColumn("egenskap2", typeof(string)));
                dtJob.Columns.Add(new DataColumn("egenskap3", typeof(string)));
                dtJob.Columns.Add(new DataColumn("egenskap4", typeof(string)));
                dtJob.Columns.Add(new DataColumn("komp_fabrikat", typeof(string)));
                dtJob.Columns.Add(new DataColumn("komp_type_bet", typeof(string)));
                dtJob.Columns.Add(new DataColumn("komp_serienr", typeof(string)));
                dtJob.Columns.Add(new DataColumn("komp_navn", typeof(string)));
                dtJob.Columns.Add(new DataColumn("epost_id", typeof(string)));
                dtJob.Columns.Add(new DataColumn("epost_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("huskeliste", typeof(string)));
                dtJob.Columns.Add(new DataColumn("leder_sikk", typeof(string)));
                dtJob.Columns.Add(new DataColumn("historikk", typeof(string)));
                dtJob.Columns.Add(new DataColumn("kategori", typeof(string)));
                dtJob.Columns.Add(new DataColumn("mobile_id", typeof(string)));
                dtJob.Columns.Add(new DataColumn("extequippath", typeof(string)));
                dtJob.Columns.Add(new DataColumn("bim_id", typeof(string)));
                dtJob.Columns.Add(new DataColumn("latitude", typeof(double)));
                dtJob.Columns.Add(new DataColumn("longitude", typeof(double)));
                // The timestamp column is named from cStartData when this runs. If that name is
                // already present in the table, Add throws and the method returns null.
                dtJob.Columns.Add(new DataColumn(cStartData.timestampfieldname, typeof(string)));
                dtJob.Columns.Add(new DataColumn("rest_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("rtf_changed", typeof(string)));
                dtJob.Columns.Add(new DataColumn("js_teller", typeof(int)));
                dtJob.Columns.Add(new DataColumn("sikkerhet_k", typeof(string)));
                dtJob.Columns.Add(new DataColumn("nis_file", typeof(string)));
                dtJob.Columns.Add(new DataColumn("workflow_id", typeof(int)));
                dtJob.Columns.Add(new DataColumn("lev_k", typeof(string)));
                dtJob.Columns.Add(new DataColumn("kontr_dato", typeof(DateTime)));
                dtJob.Columns.Add(new DataColumn("tiltak_id", typeof(int)));
                dtJob.Columns.Add(new DataColumn("mwotask_code", typeof(string)));
            }
            catch(Exception)
            {
                dtJob=null;
            }
            return (dtJob);      

        }
        /// <summary>
        /// Returns an empty string when NORLALIXAgresso is set, or when AUT_JOBBORDRE is not exactly
        /// "true". It also returns an empty string on error, after showing the message.
        /// </summary>
        public string GetNextAltJobCode()
        {
            string s_return = "";
            try
            {

                if (NordeNia.cStartData.NORLALIXAgresso == false)
                {
                    // The parameter must be exactly the lower-case text "true"; any other value
                    // leaves the result empty.
                    string s_t24jobbordre = NordeNia.cStartData.GetJTParameter("AUT_JOBBORDRE");
                    string s_jobbprefix = "";
                    string s_jobbnuka = "";
                    string s_jobbsuffix = "";
                    if (s_t24jobbordre == "true")
                    {
                        // The prefix, digit and suffix settings are read only when automatic
                        // numbering is on.
                        s_jobbprefix = NordeNia.cStartData.GetJTParameter("JOBB_PREFIX");
                        s_jobbnuka = NordeNia.cStartData.GetJTParameter("JOBB_SIFFER");
                        s_jobbsuffix = NordeNia.cStartData.GetJTParameter("JOBB_SUFFIX");

                        // YEARTWO has to be tested before YEAR because it contains YEAR; replacing
                        // YEAR first would leave the year followed by TWO. With a four-digit year,
                        // Substring(2) keeps only its last two digits. If a value holds both
                        // tokens, only YEARTWO is replaced and a plain YEAR stays in the text.
                        if (s_jobbsuffix.IndexOf("YEAR") > -1)
                        {
                            if (s_jobbsuffix.IndexOf("YEARTWO") > -1)
                            {
                                s_jobbsuffix = s_jobbsuffix.Replace("YEARTWO", DateTime.Now.Year.ToString().Substring(2));
                            }
                            else
                            {
                                s_jobbsuffix = s_jobbsuffix.Replace("YEAR", DateTime.Now.Year.ToString());
                            }
                        }

                        // The prefix gets the same token handling as the suffix.
                        if (s_jobbprefix.IndexOf("YEAR") > -1)
                        {
                            if (s_jobbprefix.IndexOf("YEARTWO") > -1)
                            {
                                s_jobbprefix = s_jobbprefix.Replace("YEARTWO", DateTime.Now.Year.ToString().Substring(2));
                            }
                            else
                            {
                                s_jobbprefix = s_jobbprefix.Replace("YEAR", DateTime.Now.Year.ToString());
                            }
                        }

                        // The expanded prefix and suffix and the JOBB_SIFFER value go to
                        // HelpClasses.GetAutoNumber, together with the table and the altjobb_k
                        // column. Its result becomes the return value.
                        s_return = HelpClasses.GetAutoNumber("t24jobb_historikk", "altjobb_k", s_jobbnuka, s_jobbprefix, s_jobbsuffix);
                    }
                }
            }
            catch (cDBException jte)
            {
                // Database errors show their JTMessage and other errors their Message, both titled
                // with JTFormTitle. In either case s_return keeps the value it had, which is empty
                // unless GetAutoNumber had already returned.
                cUserMessage.ShowMessage(jte.JTMessage, cStartData.JTFormTitle);
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message, cStartData.JTFormTitle);
            }
            return (s_return);
        }

        /// <summary>
        /// Returns the highest jobbordre plus one, for rows with the same jobbspes_k. The rows are
        /// matched by the numeric objid, or by parent_code when s_objid is null or empty. For
        /// example, a stored maximum of 4 gives 5. The finally block adds one on every path, so a
        /// skipped lookup or a caught error gives 1 unless the lookup had already set iJobord. Only
        /// cDBException is shown to the user; other exceptions are dropped.
        /// </summary>
        public static int GetNextJobOrder(cDBConn conn, string s_objid, string s_parentcode,string s_jobcode)
        {
            string s_res = "OK";
            int iJobord = 0;

            try
            {
                // Single quotes are doubled so the code can sit inside a quoted SQL literal. A
                // null job code matches as an empty string.
                string s_code = (s_jobcode ?? "").Replace("'", "''");
                if (s_objid != null && s_objid.Length>0)
                {
                    int i_objid;
                    // Only the parsed integer's text goes into the SQL. A non-empty s_objid that
                    // does not parse runs no query and does not fall back to parent_code, so the
                    // result is 1.
                    if (int.TryParse(s_objid, out i_objid))
                    {
                        s_res = conn.GetInteger("select max(jobbordre) from t24jobb_historikk where objid = " + i_objid.ToString() + " and jobbspes_k = '" + s_code + "'", ref iJobord);
                        if (s_res != "OK")
                        {
                            throw new cDBException(s_res);
                        }
                    }
                }
                else if (s_parentcode!=null)
                {
                    // The parent code is matched as quoted text, with its quotes doubled like the
                    // job code. A null parent code together with an empty objid runs no query.
                    s_res = conn.GetInteger("select max(jobbordre) from t24jobb_historikk where parent_code = '" + s_parentcode.Replace("'", "''") + "' and jobbspes_k = '" + s_code + "'", ref iJobord);
                    if (s_res != "OK")
                    {
                        throw new cDBException(s_res);
                    }
                }
            }
            catch (cDBException jte)
            {
                cUserMessage.ShowMessage(jte.JTMessage);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs after the success path and after any caught error alike.
                iJobord++;
            }
            return (iJobord);
        }

        public void UpdateResourceWhenExecute(string s_status)
        {
            try
            {
                if (s_status == "U" || s_status == "I" || s_status=="D")
                {
                    foreach (DataTable dt in this.ds_object.Tables)
                    {
                        // The length check guards Substring(0, 13), which needs at least 13
                        // characters. Any table whose name begins with t135ressurser, in any
                        // letter case, is handled as a resource table.
                        if (dt.TableName.Length > 12 && dt.TableName.Substring(0, 13).ToLower() == "t135ressurser")
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                // The old status is kept before it is overwritten, because the
                                // price rule below depends on the status the row had before this
                                // call.
                                string s_resstatus = dr["status"].ToString();
                                if (dr["status"].ToString() != s_status)
                                {
                                    dr["status"] = s_status;
                                }
                                if (s_status=="U" || s_status=="D")
                                {
                                    // Values are compared through ToString, so DBNull counts as an
                                    // empty string. A field is assigned only when its text differs
                                    // from the estimate.
                                    if (dr["antall"].ToString() != dr["antall_est"].ToString())
                                    {
                                        dr["antall"] = dr["antall_est"];
                                    }
                                    if (dr["timer"].ToString() != dr["timer_est"].ToString())
                                    {
                                        dr["timer"] = dr["timer_est"];
                                    }
                                    // The price copy is considered only for restype values other
                                    // than P and R, and only when basval_pris and pris differ as
                                    // text.
                                    if (dr["restype"].ToString() != "P" && dr["restype"].ToString()!="R" && dr["basval_pris"].ToString() != dr["pris"].ToString())
                                    {
                                        if (dr["basval_pris"].ToString().Length == 0 || s_resstatus != "U")
                                        {
                                            // An empty pris never overwrites basval_pris.
                                            if (dr["pris"].ToString().Length>0)
                                            {
                                                dr["basval_pris"] = dr["pris"];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (dt.TableName.ToLower() == "t219person_timer")
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                if (s_status == "U" || s_status == "D")
                                {
                                    if (dr["timer"].ToString() != dr["timer_est"].ToString())
                                    {
                                        dr["timer"] = dr["timer_est"];
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing column in a matched table, is shown to the user
                // and stops the whole pass. Rows after the failing one stay unchanged.
                cUserMessage.ShowMessage(ex.Message);

            }
        }

        /// <summary>
        /// Duplicates one documents row under a new id taken from the DOCUMENT sequence, copying
        /// its data, format and filename with a single INSERT ... SELECT. It returns "OK" on
        /// success, and also when s_blobid is null, empty, "0" or not an integer; in that case
        /// nothing is copied. On failure it shows the message and returns that message instead of
        /// "OK".
        /// </summary>
        private string CopyBlobText(string s_blobid, ref int new_blobid)
        {
            string s_return = "OK";
            int i_blobid = 0;
            try
            {
                int i_srcblob;
                // The TryParse is part of the condition, so i_srcblob is only used after a
                // successful parse.
                if (s_blobid != null && s_blobid.Length > 0 && s_blobid != "0" && int.TryParse(s_blobid, out i_srcblob))
                {
                    // A zero id from the sequence, even with an "OK" result, skips the copy
                    // without any message.
                    s_return = this.activeconn.NextSequenceId(ref i_blobid, "DOCUMENT");
                    if (s_return != "OK")
                    {
                        throw new cDBException(s_return);
                    }
                    else if (i_blobid != 0)
                    {
                        // Both ids are integers formatted into the SQL, so no quoting is involved.
                        string s_insert = "insert into documents (document, data, format, filename) (select " + i_blobid.ToString() + ", data, format, filename" +
                                    " from documents where document = " + i_srcblob.ToString() + ")";
                        this.activeconn.NewInsertCommand(s_insert);
                        int i_ins = 0;
                        s_return = this.activeconn.ExecuteInsertSQL(ref i_ins);
                        if (s_return != "OK")
                        {
                            throw new cDBException(s_return);
                        }
                        // new_blobid is set only after the insert reports "OK"; on every other
                        // path it keeps the value passed in.
                        new_blobid = i_blobid;
                    }

                }

            }
            catch (cDBException jte)
            {
                cUserMessage.ShowMessage(jte.JTMessage);
                s_return = jte.JTMessage;
            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);
                s_return = ex.Message;
            }
            return s_return;
        }
        /// <summary>
        /// Adds an objekt_rel row to ds_object through oRelTables, pairing s_relobj with the
        /// objectid of row 0 of t24jobb_historikk, along with the text RESTJOB. Row 0 is the first
        /// job row, not a copy appended by CopyFromJob, and that row must exist. There is no catch
        /// here, so errors reach the caller.
        /// </summary>
        public void InsertRelationForRestJob(string s_relobj)
        {
            this.oRelTables.InsertNewRow_objekt_rel(ref this.ds_object, s_relobj, this.ds_object.Tables["t24jobb_historikk"].Rows[0]["objectid"].ToString(), "RESTJOB", null, null, "objekt_rel");
                
        }

        /// <summary>
        /// Loads the job s_partobjectid into a separate cJob and appends a copy of its main row to
        /// this object's t24jobb_historikk under a fresh object id. It then duplicates this
        /// object's own child rows so they point at that new id. It returns the index of the
        /// appended row, for example 1 when the table held only the original. If loading or id
        /// allocation fails, it shows the message and returns 0.
        /// </summary>
        private int CopyFromJob(string s_partobjectid)
        {
            int i_return=0;
            try
            {
                cJob job = new cJob(this.activeconn, s_partobjectid);
                DataRow dr = this.ds_object.Tables["t24jobb_historikk"].NewRow();

                // Columns come from this object's table and are read by name from the loaded job's
                // row 0. objectid and jobbordre are not copied, so jobbordre stays unset in the
                // new row.
                foreach (DataColumn dtc in this.ds_object.Tables["t24jobb_historikk"].Columns)
                {
                    if (dtc.ColumnName.ToLower() != "objectid" && dtc.ColumnName.ToLower() != "jobbordre")
                    {
                        dr[dtc.ColumnName] = job.DSObject.Tables["t24jobb_historikk"].Rows[0][dtc.ColumnName];
                    }
                }
                int i_objectid = 0;
                // The id is fetched after the values are copied but before the row is added, so a
                // failed fetch leaves the table unchanged.
                string s_return = this.activeconn.NextObjectId(ref i_objectid);
                if (s_return != "OK")
                { 
                    throw new cDBException(s_return);
                }
                dr["objectid"] = i_objectid;
                // The new id is also kept on the instance in s_restobjid.
                this.s_restobjid = i_objectid.ToString();
                this.ds_object.Tables["t24jobb_historikk"].Rows.Add(dr);
                i_return = this.ds_object.Tables["t24jobb_historikk"].Rows.Count - 1;

                // The child rows come from this object's own ds_object tables, not from the loaded
                // job.
                foreach (DataTable dt in this.ds_object.Tables)
                {
                    if (dt.TableName.ToLower() != "t24jobb_historikk")
                    {
                        bool b_tilstand = false;
                        bool b_ressurs = false;
                        // Tables whose names start with t161tilstander_verdi or t135ressurser are
                        // never copied. The length checks guard the Substring calls against
                        // shorter names.
                        if (dt.TableName.Length >19 && dt.TableName.Substring(0, 20).ToLower() == "t161tilstander_verdi")
                        {
                            b_tilstand = true;
                        }
                        if (dt.TableName.Length >12 && dt.TableName.Substring(0, 13).ToLower() == "t135ressurser")
                        {
                            b_ressurs = true;
                        }
                        // x holds the row count from before copying starts, so rows appended in
                        // this loop are not copied again.
                        for (int x = dt.Rows.Count, i = 0; i < x; i++)
                        {
                            bool b_copy = true;
                            if (b_tilstand)
                            {
                                b_copy = false;
                            }
                            if (b_ressurs)
                            {
                                b_copy = false;
                            }
                            if (b_copy)
                            {
                                DataRow drn = dt.NewRow();

                                foreach (DataColumn dtc in dt.Columns)
                                {
                                    string s_colname = dtc.ColumnName;
                                    // objectid, j_objectid and job_objectid take the new id,
                                    // jobbordre is left unset, and every other column is copied
                                    // unchanged.
                                    if (s_colname.ToLower() != "objectid" && s_colname.ToLower() != "jobbordre" && s_colname.ToLower() != "j_objectid" && s_colname.ToLower() != "job_objectid")
                                    {
                                        drn[s_colname] = dt.Rows[i][s_colname];
                                    }
                                    else if (s_colname.ToLower() != "jobbordre")
                                    {
                                        drn[s_colname] = i_objectid;
                                    }
                                }

                                dt.Rows.Add(drn);
                            }

                        }
                    }
                }
            }
            catch (cDBException jte)
            {
                // Errors are shown but not rethrown. If the failure comes after the main row was
                // added, the index already set is still returned.
                cUserMessage.ShowMessage(jte.JTMessage);

            }
            catch (Exception ex)
            {
                cUserMessage.ShowMessage(ex.Message);

            }
            return (i_return);

        }
        #endregion
    }
}
