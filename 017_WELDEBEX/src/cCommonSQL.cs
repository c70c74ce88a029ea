/*
 * Collects small database lookups used by the screens: equipment codes and names, job and status
 * texts, persons, suppliers, resources, prices and screen layouts. Nearly every method runs one
 * parameterised query through cDBQuery.Text or cDBQuery.Select and returns the text or table as it
 * comes. Language-dependent columns are chosen at run time by adding the user's language suffix to
 * the column name. Numeric ids pass through ObjId, so they are bound as numbers. Methods with a
 * ref result go through Fill or One, which catch any exception and return "OK" or the error text
 * instead of throwing.
 */
using System;
using System.Collections;
using System.Data;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Felles oppslag i databasen: navn og ledetekster for utstyr, jobber, personer, ressurser
    /// og enheter. conn er en cDBConn eller en DatabaseHandler.
    /// </summary>
    public class cCommonSQL
    {
        /// <summary>
        /// Gives the language suffix that picks columns such as beskrivelse_ or ledetekst_ for the
        /// current user.
        /// </summary>
        private static string Lang
        {
            get { return cStartData.LangSuffix; }
        }

        #region Utstyr

        /// <summary>Ledeteksten for nivå s_level i utstyrshierarkiet for kategorien (fra objektledetekster).</summary>
        public static string EquipLevelPrompt(object conn, string s_category, string s_level)
        {
            // The field name is lower-cased before it is compared, so "K3" and "k3" both match
            // level 3.
            string s_text = cDBQuery.Text(conn, "select ledetekst_" + Lang + " from objektledetekster where kategori = ? and lower(feltnavn) = ?",
                s_category, "k" + s_level);
            // When no prompt is stored, the raw level name comes back, for example "k3".
            return s_text.Length > 0 ? s_text : "k" + s_level;
        }

        /// <summary>
        /// Objekttypen for nivået: det øverste (fysiske) nivået er utstyr, nivået over er gruppe
        /// (EQUIPGROUP), nivået over der område (AREA), resten organisasjon (ORG).
        /// </summary>
        public static string EquipLevelObjType(object conn, string s_category, string s_level)
        {
            // Convert.ToInt32 throws on a level that is not numeric. For example, with 10 levels,
            // levels 7 to 10 give EQUIPMENT, 6 gives EQUIPGROUP, 5 gives AREA and 1 to 4 give ORG.
            int i_level = Convert.ToInt32(s_level);
            int i_levels = cStartData.NoOfEquipLevels;
            if (i_level > i_levels - 4)
                return "EQUIPMENT";
            if (i_level == i_levels - 4)
                return "EQUIPGROUP";
            if (i_level == i_levels - 5)
                return "AREA";
            return "ORG";
        }

        /// <summary>
        /// Kodene til utstyret: [0..9] k1..k10, [10] navn, [11] utstyr_k, [12] nivaa, [13] objid,
        /// [14] kategori, [15] parent_objid, [16] objekttypen for nivået, [17] driftsmerk.
        /// Ukjent utstyr gir tomme tekster.
        /// </summary>
        public static string[] EquipmentCode(object conn, string s_objid)
        {
            // All 18 slots start as "" so callers can index and call Length without null checks,
            // even for unknown equipment.
            string[] s_ret = new string[18];
            for (int i = 0; i < s_ret.Length; i++)
                s_ret[i] = "";
            DataTable dt = cDBQuery.Select(conn, "select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, navn, utstyr_k, nivaa, objid, kategori, parent_objid, driftsmerk from utstyr where objid = ?",
                ObjId(s_objid));
            if (dt.Rows.Count == 0)
                return s_ret;
            DataRow dr = dt.Rows[0];
            // Only the first 16 selected columns map one-to-one onto the array. The 17th selected
            // column, driftsmerk, goes to slot 17 because slot 16 holds the derived object type.
            for (int i = 0; i < 16; i++)
                s_ret[i] = dr[i].ToString();
            // The object type is derived only when the level is known, since EquipLevelObjType
            // cannot convert an empty level.
            s_ret[16] = s_ret[12].Length > 0 ? EquipLevelObjType(conn, s_ret[14], s_ret[12]) : "";
            s_ret[17] = dr["driftsmerk"].ToString();
            return s_ret;
        }

        /// <summary>Koden satt sammen av k1..k10 med "." mellom, uten tomme nivåer (f.eks. "A.B.C").</summary>
        public static string CreateFullEquipmentcode(string[] s_codes)
        {
            string s_full = "";
            // Only the ten level codes are used, never the name or later slots. Null, empty and
            // "." codes are skipped, so {"A", "", "B"} gives "A.B".
            for (int i = 0; i < 10 && i < s_codes.Length; i++)
            {
                if (s_codes[i] != null && s_codes[i].Length > 0 && s_codes[i] != ".")
                    s_full += (s_full.Length > 0 ? "." : "") + s_codes[i];
            }
            return s_full;
        }

        /// <summary>Navnet på nivå s_level i utstyret med kodene s_codes (raden i utstyr på det nivået).</summary>
        public static string EquipmentLevelNameFromCode(object conn, string s_category, string[] s_codes, string s_level)
        {
            int i_level = Convert.ToInt32(s_level);
            string s_sql = "select navn from utstyr where nivaa = ?";
            ArrayList al = new ArrayList();
            al.Add(i_level);
            if (s_category != null)
            {
                s_sql += " and kategori = ?";
                al.Add(s_category);
            }
            // One equality per level up to the requested one is added. For example, level 3 with
            // category "X" yields nivaa, kategori, k1, k2 and k3 in that order. s_codes must
            // therefore hold at least i_level entries.
            for (int i = 1; i <= i_level; i++)
            {
                s_sql += " and k" + i.ToString() + " = ?";
                al.Add(s_codes[i - 1]);
            }
            return cDBQuery.Text(conn, s_sql, al.ToArray());
        }

        /// <summary>Navnet på utstyret; b_withcode setter hele koden foran navnet.</summary>
        public static string EquipmentName(object conn, string s_objid, bool b_withcode)
        {
            // Unknown equipment gives an empty name, and with b_withcode just a leading space.
            string[] s_codes = EquipmentCode(conn, s_objid);
            if (b_withcode)
                return CreateFullEquipmentcode(s_codes) + " " + s_codes[10];
            return s_codes[10];
        }

        /// <summary>objid til utstyret som har kodene k1..k10 i raden, eller "0".</summary>
        public static string GetEquipmentObjidFromCodes(object conn, DataRow dr)
        {
            string s_sql = "select objid from utstyr where 1 = 1";
            ArrayList al = new ArrayList();
            // Codes are matched level by level until the first missing or empty column. That point
            // fixes the level: k1 = "A", k2 = "B" with k3 empty adds "nivaa = 2". With all ten
            // codes set, no level filter is added.
            for (int i = 1; i <= 10; i++)
            {
                string s_col = "k" + i.ToString();
                if (!dr.Table.Columns.Contains(s_col) || dr[s_col].ToString().Length == 0)
                {
                    s_sql += " and nivaa = ?";
                    al.Add(i - 1);
                    break;
                }
                s_sql += " and " + s_col + " = ?";
                al.Add(dr[s_col].ToString());
            }
            string s_objid = cDBQuery.Text(conn, s_sql, al.ToArray());
            // "0" stands for no match.
            return s_objid.Length > 0 ? s_objid : "0";
        }

        /// <summary>Kodene k1..kN til utstyret (nøkkel "k1" ...) og stien k1/k2/.. i s_path.</summary>
        public static Hashtable GetEquipmentPath(object conn, string s_objid, ref string s_path)
        {
            Hashtable ht = new Hashtable();
            string[] s_codes = EquipmentCode(conn, s_objid);
            s_path = "";
            for (int i = 0; i < 10; i++)
            {
                // Empty levels are left out of both the table and the path, but the keys keep
                // their level numbers, so codes in k1 and k3 give keys "k1" and "k3" and the path
                // "A/C".
                if (s_codes[i].Length == 0)
                    continue;
                ht["k" + (i + 1).ToString()] = s_codes[i];
                s_path += (s_path.Length > 0 ? "/" : "") + s_codes[i];
            }
            return ht;
        }

        public static string GetComponentDescription(object conn, string s_objid)
        {
            return cDBQuery.Text(conn, "select beskrivelse from utstyr where objid = ?", ObjId(s_objid));
        }

        public static string GetComponentManufacturer(object conn, string s_objid)
        {
            return cDBQuery.Text(conn, "select fabrikat from utstyr where objid = ?", ObjId(s_objid));
        }

        public static string GetComponentSerialNo(object conn, string s_objid)
        {
            return cDBQuery.Text(conn, "select serienr from utstyr where objid = ?", ObjId(s_objid));
        }

        public static string GetComponentTypeDescription(object conn, string s_objid)
        {
            // The type description is found through the equipment's utstyr_k in t136tekn_type, in
            // the user's language.
            return cDBQuery.Text(conn, "select t.beskrivelse_" + Lang + " from utstyr u inner join t136tekn_type t on t.utstyr_k = u.utstyr_k where u.objid = ?", ObjId(s_objid));
        }

        /// <summary>True når dato ligger innenfor garantitiden til utstyret (garanti_dato).</summary>
        public static bool InGuaranteePeriod(object conn, string s_objid, DateTime dt_date)
        {
            string s_date = cDBQuery.Text(conn, "select garanti_dato from utstyr where objid = ?", ObjId(s_objid));
            DateTime dt_guarantee;
            // The guarantee date is inclusive, and only dates are compared, not times. An empty or
            // unreadable garanti_dato, parsed with the current culture, gives false.
            return s_date.Length > 0 && DateTime.TryParse(s_date, out dt_guarantee) && dt_date.Date <= dt_guarantee.Date;
        }

        #endregion

        #region Jobber

        public static string JobStatus(object conn, string s_status)
        {
            return cDBQuery.Text(conn, "select beskrivelse_" + Lang + " from jtjobbstatusnavn where kode = ?", s_status);
        }

        public static string JobApprovalStatus(object conn, string s_status)
        {
            // Approval statuses share the status-name table with job statuses and are stored under
            // the code prefixed with "SYS", so "L" is looked up as "SYSL".
            return cDBQuery.Text(conn, "select beskrivelse_" + Lang + " from jtjobbstatusnavn where kode = ?", "SYS" + s_status);
        }

        public static string JobName(object conn, string s_objectid)
        {
            // The short form looks the job up in the job history, not in the specifications.
            return JobName(conn, s_objectid, false);
        }

        /// <summary>
        /// "utstyrskode - kategori - jobbnavn" for jobben; b_jobspec slår opp i jobbspesifikasjonene
        /// (t29jobb_spesifikasjon) i stedet for jobbhistorikken.
        /// </summary>
        public static string JobName(object conn, string s_objectid, bool b_jobspec)
        {
            string s_table = b_jobspec ? "t29jobb_spesifikasjon" : "t24jobb_historikk";
            DataTable dt = cDBQuery.Select(conn, "select objid, kategori, navn from " + s_table + " where objectid = ?", ObjId(s_objectid));
            // An unknown job gives "".
            if (dt.Rows.Count == 0)
                return "";
            // Unknown equipment gives an empty code, so the result then starts with " - ".
            string s_code = CreateFullEquipmentcode(EquipmentCode(conn, dt.Rows[0]["objid"].ToString()));
            return s_code + " - " + dt.Rows[0]["kategori"].ToString() + " - " + dt.Rows[0]["navn"].ToString();
        }

        /// <summary>
        /// Standardteksten (std_taskproc.stdtekst) til prosedyren (taskproc_code) på
        /// jobbspesifikasjonen s_objectid; b_withquality legger til teksten for kvaliteten som er
        /// valgt på jobben (verdien i t270jobb_det for kvalitetsfeltet), på egen linje, slik
        /// jobbspesifikasjonsbildet viser den. Tom når prosedyren ikke har noen tekst.
        /// </summary>
        public static string GetStandardMaintenanceText(object conn, string s_objectid, bool b_withquality)
        {
            // A specification without a procedure code, or an unknown one, gives "" before the
            // standard text is read.
            string s_taskproc = cDBQuery.Text(conn, "select taskproc_code from t29jobb_spesifikasjon where objectid = ?", ObjId(s_objectid));
            if (s_taskproc.Length == 0)
                return "";
            string s_text = cDBQuery.Text(conn, "select stdtekst from std_taskproc where taskproc_code = ?", s_taskproc);
            if (b_withquality)
            {
                // The quality text is the std_text of the value row whose value_text matches what
                // the job stored (tekn_verdi) for the procedure field mapped to 'kvalitet'. Its
                // t270jobb_det rows are found through j.objid = the specification's objectid.
                string s_quality = cDBQuery.Text(conn, "select v.std_text from std_taskproc_det_values v, std_taskproc_det d, t270jobb_det j " +
                    "where v.taskproc_code = d.taskproc_code and v.isyindex = d.isyindex and d.isyfieldmapping = 'kvalitet' and d.taskproc_code = ? " +
                    "and j.objid = ? and j.tek_nr = d.isyindex and j.tekn_verdi = to_char(v.value_text)", s_taskproc, ObjId(s_objectid));
                // The quality text is joined to the standard text by
                // cFunctions.AddCharacterSeparatedText with a CR/LF separator.
                s_text = cFunctions.AddCharacterSeparatedText(s_text, s_quality, "\r\n");
            }
            return s_text;
        }

        public static string GetDriftsmerkFromJob(object conn, string s_objectid)
        {
            return cDBQuery.Text(conn, "select u.driftsmerk from utstyr u inner join t24jobb_historikk j on j.objid = u.objid where j.objectid = ?", ObjId(s_objectid));
        }

        public static string GetStatusCodesAndNames(object conn, ref DataTable dt)
        {
            // The language column is aliased to beskrivelse_lang, so callers see the same column
            // name whatever the language.
            return Fill(conn, ref dt, "select kode, beskrivelse_" + Lang + " as beskrivelse_lang from jtjobbstatusnavn order by kode");
        }

        #endregion

        #region Personer og enheter

        public static string GetPersonName(object conn, string s_person, string s_firm)
        {
            return cDBQuery.Text(conn, "select person_t from t146person where person_k = ? and firma_k = ?", s_person, s_firm);
        }

        /// <summary>Navnet på leverandøren (t33leverandor.levnavn), eller "".</summary>
        public static string SupplierNameFromCode(object conn, string s_code)
        {
            return cDBQuery.Text(conn, "select levnavn from t33leverandor where lev_k = ?", s_code);
        }

        /// <summary>Merknaden på leverandøren (t33leverandor.merknad), eller "".</summary>
        public static string SupplierCommentsFromCode(object conn, string s_code)
        {
            return cDBQuery.Text(conn, "select merknad from t33leverandor where lev_k = ?", s_code);
        }

        /// <summary>Navnet (beskrivelsen) på avtalen (lealease) med id s_id, eller "".</summary>
        public static string GetContractName(object conn, string s_id)
        {
            return cDBQuery.Text(conn, "select description from lealease where lealease_id = ?", ObjId(s_id));
        }

        /// <summary>Navnet på ressursen: "P" personellkategori, "R" reservedel, ellers koden selv.</summary>
        public static string GetResourceName(object conn, string s_restype, string s_code, bool b_withcode = false)
        {
            string s_name;
            if (s_restype == "P")
                s_name = cDBQuery.Text(conn, "select beskrivelse_" + Lang + " from t41personell_kategori where perskat_k = ?", s_code);
            else if (s_restype == "R")
                s_name = cDBQuery.Text(conn, "select navn from t45reserve_del where resdel_k = ?", s_code);
            else
                s_name = s_code;
            // With b_withcode the code comes first, separated by a space, for example "ELEK
            // Electrician".
            return b_withcode ? s_code + " " + s_name : s_name;
        }

        public static string GetWorkgroupFromUserID(object conn, ref string s_unit)
        {
            // The user id is compared in upper case on both sides, so case differences in brukerid
            // do not matter. The unit is returned through s_unit.
            return One(conn, ref s_unit, "select arbeidsgruppe from t146person where upper(brukerid) = ?", cStartData.JTUser.ToUpper());
        }

        public static string GetDepartmentFromUserID(object conn, ref string s_unit)
        {
            return One(conn, ref s_unit, "select avd from t146person where upper(brukerid) = ?", cStartData.JTUser.ToUpper());
        }

        public static string GetPersonsRelatedToWorkGroup(object conn, string s_unit, ref DataTable dt)
        {
            // Only INTERN persons are listed, sorted by name. The department variant below differs
            // only in filtering on avd.
            return Fill(conn, ref dt, "select person_k, person_t, pers_kat from t146person where firma_k = 'INTERN' and arbeidsgruppe = ? order by person_t", s_unit);
        }

        public static string GetPersonsRelatedToDepartment(object conn, string s_unit, ref DataTable dt)
        {
            return Fill(conn, ref dt, "select person_k, person_t, pers_kat from t146person where firma_k = 'INTERN' and avd = ? order by person_t", s_unit);
        }

        public static string GetAllWorkgroups(object conn, ref DataTable dt)
        {
            return Fill(conn, ref dt, "select * from arbeidsgruppe order by kode");
        }

        public static string GetAllActiveDepartment(object conn, ref DataTable dt)
        {
            // Categories with status 'P' are left out. A null status counts as active.
            return Fill(conn, ref dt, "select jobbkat_k, beskrivelse_" + Lang + " as beskrivelse from t23jobb_kategori where status is null or status <> 'P' order by jobbkat_k");
        }

        public static string GetAllActivePersCat(object conn, ref DataTable dt)
        {
            // "order by 1" sorts on the first selected column, perskat_k.
            return Fill(conn, ref dt, "select perskat_k, beskrivelse_" + Lang + " as description, pris, intern_time from t41personell_kategori where status is null or status <> 'P' order by 1");
        }

        public static string GetPersonFromPersonCode(object conn, string s_code, ref DataTable dt)
        {
            return Fill(conn, ref dt, "select * from t146person where firma_k = 'INTERN' and person_k = ?", s_code);
        }

        public static string GetPersonFromPersonName(object conn, string s_name, ref DataTable dt)
        {
            return Fill(conn, ref dt, "select * from t146person where firma_k = 'INTERN' and person_t = ?", s_name);
        }

        #endregion

        #region Hjelpemetoder

        /// <summary>
        /// Numeric text is bound as a long, so the database compares numbers. Anything else,
        /// including "", is bound unchanged as text.
        /// </summary>
        private static object ObjId(string s_id)
        {
            long l_id;
            if (long.TryParse(s_id, out l_id))
                return l_id;
            return s_id;
        }

        /// <summary>
        /// Any exception is caught. A cDBException gives its JTMessage, anything else its Message,
        /// and dt keeps its old value on failure.
        /// </summary>
        private static string Fill(object conn, ref DataTable dt, string s_sql, params object[] values)
        {
            try
            {
                dt = cDBQuery.Select(conn, s_sql, values);
                return "OK";
            }
            catch (Exception e)
            {
                return e is JTDBConn.cDBException ? ((JTDBConn.cDBException)e).JTMessage : e.Message;
            }
        }

        /// <summary>
        /// Same contract as Fill, for a single text value: s_value is only set when the query
        /// succeeds.
        /// </summary>
        private static string One(object conn, ref string s_value, string s_sql, params object[] values)
        {
            try
            {
                s_value = cDBQuery.Text(conn, s_sql, values);
                return "OK";
            }
            catch (Exception e)
            {
                return e is JTDBConn.cDBException ? ((JTDBConn.cDBException)e).JTMessage : e.Message;
            }
        }

        #endregion
        /// <summary>E-postadressen til personen.</summary>
        public static string GetPersonEmailAdd(object conn, string s_person, string s_firm)
        {
            return cDBQuery.Text(conn, "select epost from t146person where person_k = ? and firma_k = ?", s_person, s_firm);
        }

        /// <summary>Beskrivelsen av omstendigheten på brukerens språk.</summary>
        public static string GetCircumstance(object conn, string s_omstendig_k)
        {
            // The language column is built from cStartData.LangSuffix directly, which is the same
            // value the Lang property returns.
            return cDBQuery.Text(conn, "select beskrivelse_" + cStartData.LangSuffix + " from t123omstendighet where omstendig_k = ?", s_omstendig_k);
        }

        /// <summary>Godkjenningsstatusen (systemstatus) til arbeidsordren; "L" er låst (godkjent).</summary>
        public static string GetJobApprovalStatus(object conn, string s_objectid)
        {
            return cDBQuery.Text(conn, "select systemstatus from t24jobb_historikk where objectid = ?", ObjId(s_objectid));
        }

        /// <summary>Objekt-id for profilen (brukeren i t11bruker med profilens brukerid), eller "".</summary>
        public static string GetProfileID(object conn, string s_profile)
        {
            return cDBQuery.Text(conn, "select objectid from t11bruker where brukerid = ?", s_profile);
        }

        #region Oppslag for skjermbildene

        /// <summary>Prisen på reservedelen (t45reserve_del.pris), eller 0.</summary>
        public static double GetArticlePrice(object conn, string s_code)
        {
            double d;
            // The price is parsed with invariant culture and a decimal point, so "12.5" gives
            // 12.5. An empty or unreadable value gives 0.
            return double.TryParse(cDBQuery.Text(conn, "select pris from t45reserve_del where resdel_k = ?", s_code),
                System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        /// <summary>
        /// Første ledige ressursnummer (ressnr) på arbeidsordren s_objectid i t135ressurser, i
        /// i_ressnr; s_objtype "J" er arbeidsordre. Gir "OK" eller feilmeldingen.
        /// </summary>
        public static string GetResourceIndex(object conn, string s_objectid, string s_objtype, ref int i_ressnr)
        {
            try
            {
                // Resource numbers are per work order. The highest is read through decimal so that
                // "3" or "3.0" both give 3, and the result is 4. A work order with no resources
                // gives 1.
                string s_max = cDBQuery.Text(conn, "select max(ressnr) from t135ressurser where objectid = ?", ObjId(s_objectid));
                // On an exception i_ressnr keeps its previous value and the error text is
                // returned.
                i_ressnr = s_max.Length > 0 ? Convert.ToInt32(Convert.ToDecimal(s_max, System.Globalization.CultureInfo.InvariantCulture)) + 1 : 1;
                return "OK";
            }
            catch (Exception e)
            {
                return e is JTDBConn.cDBException ? ((JTDBConn.cDBException)e).JTMessage : e.Message;
            }
        }

        /// <summary>Prioriteten personsikkerhetskoden gir (t268personsikkerhet.prioritet).</summary>
        public static string GetPriority(object conn, string s_sikkerhet)
        {
            return cDBQuery.Text(conn, "select prioritet from t268personsikkerhet where kode = ?", s_sikkerhet);
        }

        /// <summary>Ansvarlig person for jobbspesifikasjonen endringsbehovet gjelder.</summary>
        public static string GetPersonResponsibleForAOS(object conn, string s_jsobjectid)
        {
            return cDBQuery.Text(conn, "select ansvarlig_person from t29jobb_spesifikasjon where objectid = ?", ObjId(s_jsobjectid));
        }

        /// <summary>Verktøytipset for bildet: tittel, filnavn og registrering (t110dok_dokument), linje for linje.</summary>
        public static string LagToolTip(object conn, string s_imageid)
        {
            DataTable dt = cDBQuery.Select(conn, "select dok_tittel, dok_filnavn, reg_id, reg_dato from t110dok_dokument where image_id = ?", ObjId(s_imageid));
            if (dt.Rows.Count == 0)
                return "";
            DataRow dr = dt.Rows[0];
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Columns are read in select order: title, file name, registrant and registration
            // date. Null and empty values are skipped, and dates are shown in short date format.
            foreach (DataColumn dc in dt.Columns)
            {
                if (dr[dc] == DBNull.Value || dr[dc].ToString().Length == 0)
                    continue;
                if (sb.Length > 0)
                    sb.Append(Environment.NewLine);
                sb.Append(dr[dc] is DateTime ? ((DateTime)dr[dc]).ToShortDateString() : dr[dc].ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// De aktive avdelingene (jobbkategoriene, som GetAllActiveDepartment) en avdelingsmappe kan
        /// lages for, som valgliste for cJTInputBox: kodene skilt med semikolon.
        /// </summary>
        public static string GetDepFoldersComboBoxValues(object conn)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Every code is followed by a semicolon, trailing one included, so "A" and "B" give
            // "A;B;". No active categories gives "".
            foreach (DataRow dr in cDBQuery.Select(conn, "select jobbkat_k from t23jobb_kategori where status is null or status <> 'P' order by jobbkat_k").Rows)
                sb.Append(dr[0].ToString()).Append(';');
            return sb.ToString();
        }

        /// <summary>
        /// Brukerens arbeidsordrer for i dag: planlagte (systemstatus P) med plandato i dag, der
        /// brukeren er ansvarlig eller utførende eller har timer på ordren. Noder med kategori J.
        /// </summary>
        public static ArrayList MyWorkOrdersToDay(object conn)
        {
            ArrayList al = new ArrayList();
            // plan_dato is matched from midnight today up to but not including midnight tomorrow,
            // so any time during today counts. A missing person code is replaced by "".
            DataTable dt = cDBQuery.Select(conn, "select objectid, navn from t24jobb_historikk where systemstatus = 'P' and plan_dato >= ? and plan_dato < ? " +
                "and (ansvarlig = ? or ansv_utf = ? or objectid in (select objectid from t219person_timer where person_k = ?)) order by plan_dato",
                DateTime.Today, DateTime.Today.AddDays(1), cStartData.JTUser, cStartData.JTUser, cStartData.MyPersonCode ?? "");
            foreach (DataRow dr in dt.Rows)
            {
                cNodeType node = new cNodeType();
                node.NodeCode = dr["objectid"].ToString();
                node.NodeName = dr["navn"].ToString();
                node.NodeType = "JOB";
                node.ObjectCategory = "J";
                al.Add(node);
            }
            return al;
        }

        /// <summary>
        /// Hovedoppsettet (felttype MAIN, STDMAIN, STDMAIN_RO eller VARMAIN i objektledetekster)
        /// for brukeren, kategorien og varianten, i tabellen objektledetekster i ds. Finnes det
        /// ikke for skjermoppløsningen, brukes DEFAULT (og s_screenresolution settes til den);
        /// finnes det ikke for varianten, brukes STD, og s_invariant får varianten som ble brukt.
        /// Med b_visibleonly tas rader med vis = 'N' ikke med.
        /// </summary>
        public static string GetMainSetup(JTDBConn.cDBConn conn, bool b_visibleonly, ref DataSet ds, string s_user, ref string s_screenresolution, string s_category, string s_variant, out string s_invariant)
        {
            s_invariant = s_variant;
            try
            {
                // The lookups are tried in this order: the variant at the given resolution, the
                // variant at DEFAULT, STD at the given resolution, and STD at DEFAULT. The first
                // one with rows wins.
                foreach (string s_var in new string[] { s_variant, "STD" })
                {
                    foreach (string s_res in new string[] { s_screenresolution, "DEFAULT" })
                    {
                        DataTable dt = cDBQuery.Select(conn, "select ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, feltnavn, felttype, listtype, sortering, modul, bredde, hoyde " +
                            "from objektledetekster where brukerid = ? and kategori = ? and variant = ? and skjermopplosning = ? and felttype in ('MAIN', 'STDMAIN', 'STDMAIN_RO', 'VARMAIN')" +
                            (b_visibleonly ? " and vis <> 'N'" : "") + " order by sortering", s_user, s_category, s_var, s_res);
                        // Each attempt replaces the objektledetekster table in ds, since a DataSet
                        // cannot hold two tables with the same name.
                        if (ds.Tables.Contains("objektledetekster"))
                            ds.Tables.Remove("objektledetekster");
                        // A DataTable can belong to only one DataSet, so the result is detached
                        // from any DataSet it came in before it is added to ds.
                        if (dt.DataSet != null)
                            dt.DataSet.Tables.Remove(dt);
                        dt.TableName = "objektledetekster";
                        ds.Tables.Add(dt);
                        if (dt.Rows.Count > 0)
                        {
                            s_screenresolution = s_res;
                            s_invariant = s_var;
                            return "OK";
                        }
                    }
                }
            }
            catch (JTDBConn.cDBException e)
            {
                return e.JTMessage;
            }
            // When no combination has rows, ds holds the last empty table, the method still
            // returns "OK", and s_screenresolution and s_invariant keep their input values.
            return "OK";
        }

        #endregion
    }
}
