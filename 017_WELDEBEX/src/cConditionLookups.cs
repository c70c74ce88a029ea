using System;
using System.Data;
using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Oppslag på en tilstand (t160tilstander) og parameteren den måler (t159tilstandsparam):
    /// navn, utstyr, parameter, målingstype, verditekst og grensekontroll.
    /// </summary>
    public partial class cCondition
    {
        private bool b_detailsused = true;

        /// <summary>
        /// Med detaljer (standard) leser GetData også avlesningene av tilstanden (t161tilstander_verdi)
        /// inn i datasettet; uten detaljer bare tilstanden selv.
        /// </summary>
        public bool DetailsUsed
        {
            get { return b_detailsused; }
            set { b_detailsused = value; }
        }

        public override void GetData(string s_id)
        {
            base.GetData(s_id);
            if (ds_object.Tables.Contains("t161tilstander_verdi"))
                ds_object.Tables.Remove("t161tilstander_verdi");
            if (b_detailsused && b_objectfound)
            {
                DataTable dt = cDBQuery.Select(activeconn, "select * from t161tilstander_verdi where tilst_objectid = ? order by verdinr", CondId(s_id));
                dt.TableName = "t161tilstander_verdi";
                ds_object.Tables.Add(dt);
            }
        }

        /// <summary>
        /// Setter siste avlesning (siste_verdinr, siste_verdi, siste_dato) på tilstanden s_id når
        /// avlesningen er like ny som eller nyere enn den som står der; Save lagrer den.
        /// </summary>
        public void UpdateLastValues(string s_id, string s_verdinr, string s_verdi, string s_verditekst, string s_avvik, string s_avlestav, DateTime d_avlest)
        {
            if (!b_objectfound || sobjectid != s_id)
                GetData(s_id);
            if (!b_objectfound)
                return;
            DataRow dr = ds_object.Tables["t160tilstander"].Rows[0];
            DateTime d_last;
            if (dr["siste_dato"] != DBNull.Value && DateTime.TryParse(dr["siste_dato"].ToString(), out d_last) && d_last > d_avlest)
                return;
            dr["siste_verdinr"] = s_verdinr.Length > 0 ? (object)s_verdinr : DBNull.Value;
            dr["siste_verdi"] = s_verdi.Length > 0 ? (object)s_verdi : DBNull.Value;
            dr["siste_dato"] = d_avlest;
        }

        private static long CondId(string s_id)
        {
            long l_id;
            return long.TryParse(s_id, out l_id) ? l_id : 0;
        }

        /// <summary>Tilstandens navn: beskrivelsen, ellers parameterens navn på brukerens språk.</summary>
        public static string GetCondName(cDBConn conn, string s_id)
        {
            return cDBQuery.Text(conn, "select " + gardetoDBC.gardetoNvl("t.beskrivelse", "p.beskrivelse_" + cStartData.LangSuffix) +
                " from t160tilstander t, t159tilstandsparam p where p.paramnr = t.paramnr and t.objectid = ?", CondId(s_id));
        }

        /// <summary>
        /// Tilstandens navn; med b_withlocation står utstyret foran. Er o_location en tekst, brukes den
        /// som utstyrsnavn i stedet for å slå det opp.
        /// </summary>
        public static string GetCondName(cDBConn conn, string s_id, bool b_withlocation, object o_location)
        {
            string s_name = GetCondName(conn, s_id);
            if (!b_withlocation)
                return s_name;
            string s_loc = o_location is string ? (string)o_location : GetLocation(conn, s_id);
            return s_loc.Length > 0 ? s_loc + " - " + s_name : s_name;
        }

        /// <summary>Navnet på utstyret tilstanden står på, eller "" når den ikke står på noe utstyr.</summary>
        public static string GetLocation(cDBConn conn, string s_id)
        {
            string s_uts = GetEquipId(conn, s_id);
            return s_uts == "0" ? "" : cCommonSQL.EquipmentName(conn, s_uts, false);
        }

        /// <summary>Objekt-id for utstyret tilstanden står på, eller "0".</summary>
        public static string GetEquipId(cDBConn conn, string s_id)
        {
            string s = cDBQuery.Text(conn, "select uts_objectid from t160tilstander where objectid = ?", CondId(s_id));
            return s.Length > 0 ? s : "0";
        }

        /// <summary>Parameterens navn på brukerens språk.</summary>
        public static string GetCondParamName(cDBConn conn, string s_paramnr)
        {
            return cDBQuery.Text(conn, "select beskrivelse_" + cStartData.LangSuffix + " from t159tilstandsparam where paramnr = ?", CondId(s_paramnr));
        }

        /// <summary>Parameternummeret tilstanden måler, eller DBNull når tilstanden ikke finnes.</summary>
        public static object GetParamNr(cDBConn conn, string s_id)
        {
            string s = cDBQuery.Text(conn, "select paramnr from t160tilstander where objectid = ?", CondId(s_id));
            return s.Length > 0 ? (object)Convert.ToInt64(s) : DBNull.Value;
        }

        /// <summary>Verditypen til målingstypen parameteren bruker (D: verdiliste, C: uten grenser ...).</summary>
        public static string GetCondType(cDBConn conn, string s_id)
        {
            return cDBQuery.Text(conn, "select mt.verditype from t160tilstander t, t159tilstandsparam p, t157maletype mt " +
                "where t.paramnr = p.paramnr and p.maletype = mt.maletype and t.objectid = ?", CondId(s_id));
        }

        /// <summary>
        /// Avlesningen i raden som tekst: verdi_tekst når den er fylt ut, ellers den lange beskrivelsen
        /// verdien har i målingstypens verdiliste, ellers verdien selv.
        /// </summary>
        public static string GetValueText(cDBConn conn, DataRow d_row)
        {
            if (d_row.Table.Columns.Contains("verdi_tekst") && d_row["verdi_tekst"].ToString().Length > 0)
                return d_row["verdi_tekst"].ToString();
            string s_value = d_row["verdi"].ToString();
            double d_value;
            if (s_value.Length == 0 || !double.TryParse(s_value, out d_value))
                return s_value;
            string s_text = cDBQuery.Text(conn, "select v.beskrivelse_lang from t158maletype_verdi v, t159tilstandsparam p, t160tilstander t " +
                "where v.maletype = p.maletype and p.paramnr = t.paramnr and t.objectid = ? and v.rang = ?",
                CondId(cFunctions.ObjectIdToString(d_row["tilst_objectid"])), d_value);
            return s_text.Length > 0 ? s_text : s_value;
        }

        /// <summary>"OVERLIMIT" når verdien ligger under nedre_verdi eller over ovre_verdi, ellers "OK".</summary>
        public static string CheckValue(cDBConn conn, string s_id, string s_value)
        {
            double d_value;
            if (!double.TryParse(s_value, out d_value))
                return "OK";
            DataTable dt = cDBQuery.Select(conn, "select nedre_verdi, ovre_verdi from t160tilstander where objectid = ?", CondId(s_id));
            if (dt.Rows.Count == 0)
                return "OK";
            double d_limit;
            if (double.TryParse(dt.Rows[0]["nedre_verdi"].ToString(), out d_limit) && d_value < d_limit)
                return "OVERLIMIT";
            if (double.TryParse(dt.Rows[0]["ovre_verdi"].ToString(), out d_limit) && d_value > d_limit)
                return "OVERLIMIT";
            return "OK";
        }
    }
}
