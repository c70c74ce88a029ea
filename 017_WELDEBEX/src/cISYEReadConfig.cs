using System;
using System.Data;
using JTDBConn;
using NordeNia;

namespace WELDEBEX
{
    /// <summary>
    /// Skjermoppsettet for ISYE-kategoriene: konverteringen (LagDBScript) legger oppsettet fra
    /// ISY-konfigurasjonen inn i objektledetekster med isytype ISYEKONV (faner som TABPAGE med
    /// feltnavn TAB_&lt;node&gt;, grupper som GROUP, felter med fanen eller gruppen i tabpage).
    /// Her leses det tilbake på samme form som det vanlige oppsettet.
    /// </summary>
    public class cISYEReadConfig
    {
        private const string s_fieldcols = "kategori, nivaa, variant, skjermopplosning, brukerid, ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, feltnavn, tabellnavn, felttype, listtype, lovtype, lovsql, validatetype, validatesql, xpos, ypos, bredde, hoyde, xpos_l, ypos_l, bredde_l, hoyde_l, webcol, webrow, vis, obligatorisk, font, tooltip_no, tooltip_en, tooltip_se, tooltip_de, tooltip_es, tooltip_fr, feltlengde, oppdaterbart, defaultverdi, modul, sortering";
        private const string s_tabcols = "ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, feltnavn, felttype, listtype, sortering, modul, bredde, hoyde";

        private static cDBConn Conn(cDBConn conn)
        {
            return conn ?? cActiveConn.ActiveConn;
        }

        private static string Fill(ref DataSet ds, string s_name, cDBConn conn, string s_sql, params object[] values)
        {
            try
            {
                DataTable dt = cDBQuery.Select(Conn(conn), s_sql, values);
                if (dt.DataSet != null)
                    dt.DataSet.Tables.Remove(dt);
                dt.TableName = s_name;
                if (ds == null)
                    ds = new DataSet();
                if (ds.Tables.Contains(s_name))
                    ds.Tables.Remove(s_name);
                ds.Tables.Add(dt);
                return "OK";
            }
            catch (cDBException dbe)
            {
                return dbe.JTMessage;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Feltene på fanen eller gruppen s_field for kategorien, i sortering. I gruppemodus
        /// (b_groups) kommer også feltene i gruppene som ligger på s_field med. Gir "OK" eller feilen.
        /// </summary>
        public static string GetFieldsISYE(cDBConn conn, ref DataSet ds, string s_field, string s_category, string s_variant, DataSet ds_object, bool b_groups, string s_conf)
        {
            string s_sql = "select " + s_fieldcols + " from objektledetekster where isytype = 'ISYEKONV' and kategori = ? and variant = ? and vis <> 'N' and (tabpage = ?";
            if (b_groups)
                s_sql += " or tabpage in (select g.feltnavn from objektledetekster g where g.isytype = 'ISYEKONV' and g.kategori = ? and g.variant = ? and g.felttype = 'GROUP' and g.tabpage = ?)";
            s_sql += ") order by sortering";
            if (b_groups)
                return Fill(ref ds, "felter", conn, s_sql, s_category, s_variant, s_field, s_category, s_variant, s_field);
            return Fill(ref ds, "felter", conn, s_sql, s_category, s_variant, s_field);
        }

        /// <summary>Fanene (TABPAGE) for kategorien, i sortering.</summary>
        public static string GetTabsISYE(cDBConn conn, ref DataSet ds, string s_category, string s_variant, string s_conf)
        {
            return Fill(ref ds, "objektledetekster", conn, "select " + s_tabcols + " from objektledetekster where isytype = 'ISYEKONV' and felttype = 'TABPAGE' and vis <> 'N' and kategori = ? and variant = ? order by sortering",
                s_category, s_variant);
        }

        /// <summary>Objektdetaljene (OBJECTDETAILS) for kategorien, i sortering.</summary>
        public static string GetNonTabsISYE(cDBConn conn, ref DataSet ds, string s_category, string s_variant, string s_conf)
        {
            return Fill(ref ds, "objektledetekster", conn, "select " + s_tabcols + " from objektledetekster where isytype = 'ISYEKONV' and felttype = 'OBJECTDETAILS' and kategori = ? and variant = ? order by sortering",
                s_category, s_variant);
        }

        /// <summary>
        /// Overskriften til fanen for ISY-noden s_id (feltnavn TAB_&lt;node&gt;) på brukerens språk;
        /// fanen i kategorien ISYE + s_type går foran. Noden selv når ingen tekst finnes.
        /// </summary>
        public static string GetCaption(cDBConn conn, string s_id, string s_type)
        {
            DataTable dt = cDBQuery.Select(Conn(conn), "select ledetekst_" + cStartData.LangSuffix + " from objektledetekster where isytype = 'ISYEKONV' and feltnavn = ? " +
                "order by case when kategori = ? then 0 else 1 end", "TAB_" + s_id, "ISYE" + s_type);
            foreach (DataRow dr in dt.Rows)
            {
                if (dr[0].ToString().Length > 0)
                    return dr[0].ToString();
            }
            return s_id;
        }
    }
}
