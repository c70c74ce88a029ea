/*
 * Builds parameterized UPDATE statements for a set of code and register tables, and empty
 * in-memory table layouts for several others. Each Set_..._UpdateCommand method passes its SQL to
 * activeconn.NewUpdateCommand and then makes one parameter call per ? marker, in marker order. Key
 * columns are bound twice: a NewParameterNew call fills the key's SET marker, and a
 * NewParameterOld call fills its WHERE marker. The ..._DataSet methods take a caller's DataSet by
 * ref and add one DataTable of typed columns with no rows. In every method shown, any exception is
 * caught and dropped.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using JTUserMessage;

namespace WELDEBEX
{
    public partial class cCodes : cObject
    {
        /// <summary>
        /// Sets up the update for t239sja_konf, which has eight SET markers and one WHERE marker,
        /// so nine parameter calls follow NewUpdateCommand. Its key sjapkt_nr is bound as int,
        /// while most tables below use varchar2 keys.
        /// </summary>
        private void Set_t239sja_konf_UpdateCommand()
        {
            // Every method in this file wraps its work in this kind of try, so a throw from any
            // call below ends the method and the caller receives no error.
            try
            {
                string softsoql;
                // The ? markers carry no names, so the order of the columns in this string fixes
                // the order of the parameter calls below. Adding, removing or moving a column
                // means editing both in step, or values land in the wrong columns.
                softsoql = "Update t239sja_konf set sjapkt_nr = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ?, sja_beskrivelse = ? where sjapkt_nr = ?";

                // The parameter calls name only the kind "Update" and pass no command object, so
                // in each setter they come after this call.
                activeconn.NewUpdateCommand(softsoql);
                // sjapkt_nr fills the first SET marker here and the WHERE marker through the last
                // call. The WHERE value decides which row is changed and the SET value is what its
                // key becomes, so a row's key can be renamed in the same update.
                activeconn.NewParameterNew("Update", "sjapkt_nr", "int", 0);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                // sja_beskrivelse is declared with length 4000, while the six language
                // descriptions above are 255 each.
                activeconn.NewParameter("Update", "sja_beskrivelse", "varchar2", 4000);
                // Fills the single WHERE marker, the ninth and last ?.
                activeconn.NewParameterOld("Update", "sjapkt_nr", "int", 0);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Sets up the update for t124arsak, keyed on the 10-character text code arsak_k. The SQL
        /// holds nine markers: the key, six language descriptions and status_k in SET, then the key
        /// again in WHERE. The nine calls follow that order.
        /// </summary>
        private void Set_t124arsak_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t124arsak set arsak_k = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ?, status_k = ? where arsak_k = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "arsak_k", "varchar2", 10);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                // status_k is declared with length 1, the same length used for the other
                // single-letter flags in this file, such as skjult_kode, avg_type, laast and
                // godkjenn_utf.
                activeconn.NewParameter("Update", "status_k", "varchar2", 1);
                activeconn.NewParameterOld("Update", "arsak_k", "varchar2", 10);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Same layout as the t124arsak setter, with omstendig_k as the 10-character key. Nine
        /// markers and nine calls: key, six descriptions and status_k, then the key for WHERE.
        /// </summary>
        private void Set_t123omstendighet_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t123omstendighet set omstendig_k = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ?, status_k = ? where omstendig_k = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "omstendig_k", "varchar2", 10);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameter("Update", "status_k", "varchar2", 1);
                activeconn.NewParameterOld("Update", "omstendig_k", "varchar2", 10);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// The smallest update here. It has three markers (tema_k, tema_t, tema_k) and three calls,
        /// the last one selecting the row by its key.
        /// </summary>
        private void Set_t148tema_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t148tema set tema_k = ?, tema_t = ? where tema_k = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "tema_k", "varchar2", 10);
                activeconn.NewParameter("Update", "tema_t", "varchar2", 255);
                activeconn.NewParameterOld("Update", "tema_k", "varchar2", 10);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Updates t151artskode by its code. The key kode is declared with length 30 here, and
        /// skjult_kode is a one-character value between the name and the WHERE key.
        /// </summary>
        private void Set_t151artskode_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t151artskode set kode = ?, navn = ?, skjult_kode = ? where kode = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "kode", "varchar2", 30);
                activeconn.NewParameter("Update", "navn", "varchar2", 255);
                activeconn.NewParameter("Update", "skjult_kode", "varchar2", 1);
                activeconn.NewParameterOld("Update", "kode", "varchar2", 30);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Both columns of t186art_avg form the key and there is no other column to set. The four
        /// markers are therefore new art, new avgift, old art and old avgift, and the two
        /// NewParameterNew calls come before both NewParameterOld calls.
        /// </summary>
        private void Set_t186art_avg_UpdateCommand()
        {
            try
            {
                string softsoql;
                // A row is changed only when art and avgift both equal the two values bound for
                // WHERE. If no row matches, the statement updates zero rows.
                softsoql = "Update t186art_avg set art = ?, avgift = ? where art = ? and avgift = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "art", "varchar2", 30);
                activeconn.NewParameterNew("Update", "avgift", "varchar2", 30);
                activeconn.NewParameterOld("Update", "art", "varchar2", 30);
                activeconn.NewParameterOld("Update", "avgift", "varchar2", 30);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Updates t152avgiftskode. It has five markers: kode, navn, avg_type and sats_belop in
        /// SET, then kode in WHERE.
        /// </summary>
        private void Set_t152avgiftskode_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t152avgiftskode set kode = ?, navn = ?, avg_type = ?, sats_belop = ? where kode = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "kode", "varchar2", 30);
                activeconn.NewParameter("Update", "navn", "varchar2", 255);
                activeconn.NewParameter("Update", "avg_type", "varchar2", 1);
                // Numeric parameters in this file, int and double, are always passed size 0; only
                // the varchar2 ones carry a length.
                activeconn.NewParameter("Update", "sats_belop", "double", 0);
                activeconn.NewParameterOld("Update", "kode", "varchar2", 30);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Updates t153objektkode with six markers. aar is bound as int with size 0, unlike the
        /// text columns around it.
        /// </summary>
        private void Set_t153objektkode_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t153objektkode set kode = ?, navn = ?, omrade_k = ?, gruppe_k = ?, aar = ? where kode = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "kode", "varchar2", 30);
                activeconn.NewParameter("Update", "navn", "varchar2", 255);
                activeconn.NewParameter("Update", "omrade_k", "varchar2", 10);
                activeconn.NewParameter("Update", "gruppe_k", "varchar2", 10);
                activeconn.NewParameter("Update", "aar", "int", 0);
                activeconn.NewParameterOld("Update", "kode", "varchar2", 30);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Updates t154aktivitetskode with five markers. firma_k is declared with length 30 and
        /// person_k with length 10.
        /// </summary>
        private void Set_t154aktivitetskode_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t154aktivitetskode set kode = ?, navn = ?, firma_k = ?, person_k = ? where kode = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "kode", "varchar2", 30);
                activeconn.NewParameter("Update", "navn", "varchar2", 255);
                activeconn.NewParameter("Update", "firma_k", "varchar2", 30);
                activeconn.NewParameter("Update", "person_k", "varchar2", 10);
                activeconn.NewParameterOld("Update", "kode", "varchar2", 30);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Updates t245budsjettrevisjon, whose key is aar, periode and rev, all int. The SQL has
        /// eight markers: five in SET (aar, periode, rev, navn, laast) and three in WHERE. That
        /// gives three New calls, two plain calls and three Old calls, in that order.
        /// </summary>
        private void Set_t245budsjettrevisjon_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t245budsjettrevisjon set aar = ?, periode = ?, rev = ?, navn = ?, laast = ? where aar = ? and periode = ? and rev = ?";

                activeconn.NewUpdateCommand(softsoql);
                // The three key columns are bound in SET order aar, periode, rev, so the same
                // row's key can move, for example to a new rev number.
                activeconn.NewParameterNew("Update", "aar", "int", 0);
                activeconn.NewParameterNew("Update", "periode", "int", 0);
                activeconn.NewParameterNew("Update", "rev", "int", 0);
                activeconn.NewParameter("Update", "navn", "varchar2", 255);
                activeconn.NewParameter("Update", "laast", "varchar2", 1);
                // These three calls follow the WHERE order aar, periode, rev. Swapping any two
                // would match rows by the wrong column.
                activeconn.NewParameterOld("Update", "aar", "int", 0);
                activeconn.NewParameterOld("Update", "periode", "int", 0);
                activeconn.NewParameterOld("Update", "rev", "int", 0);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Updates t248avskrivning with three markers. kode is declared with length 10 here, while
        /// the kode column of t151 to t154 uses 30, because each setter states its own lengths.
        /// </summary>
        private void Set_t248avskrivning_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t248avskrivning set kode = ?, navn = ? where kode = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "kode", "varchar2", 10);
                activeconn.NewParameter("Update", "navn", "varchar2", 255);
                activeconn.NewParameterOld("Update", "kode", "varchar2", 10);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Updates t74relasjonskode with eight markers: kode, six language descriptions, then kode
        /// for WHERE.
        /// </summary>
        private void Set_t74relasjonskode_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t74relasjonskode set kode = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ? where kode = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "kode", "varchar2", 10);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameterOld("Update", "kode", "varchar2", 10);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Updates t263kvittpunkter, keyed on kategori (text, 10) and indeks (int). It has thirteen
        /// markers: two key columns, kvittype, six ledetekst columns and two flags in SET, then the
        /// two keys in WHERE. The calls count 2 + 9 + 2 = 13.
        /// </summary>
        private void Set_t263kvittpunkter_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t263kvittpunkter set kategori = ?, indeks = ?, kvittype = ?, ledetekst_no = ?, ledetekst_en = ?, ledetekst_se = ?, ledetekst_de = ?, ledetekst_es = ?, ledetekst_fr = ?, godkjenn_utf = ?, godkjenn_lukk = ? where kategori = ? and indeks = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "kategori", "varchar2", 10);
                activeconn.NewParameterNew("Update", "indeks", "int", 0);
                activeconn.NewParameter("Update", "kvittype", "varchar2", 10);
                activeconn.NewParameter("Update", "ledetekst_no", "varchar2", 255);
                activeconn.NewParameter("Update", "ledetekst_en", "varchar2", 255);
                activeconn.NewParameter("Update", "ledetekst_se", "varchar2", 255);
                activeconn.NewParameter("Update", "ledetekst_de", "varchar2", 255);
                activeconn.NewParameter("Update", "ledetekst_es", "varchar2", 255);
                activeconn.NewParameter("Update", "ledetekst_fr", "varchar2", 255);
                activeconn.NewParameter("Update", "godkjenn_utf", "varchar2", 1);
                activeconn.NewParameter("Update", "godkjenn_lukk", "varchar2", 1);
                // The WHERE pair is bound in the same order as the SQL, kategori and then indeks.
                activeconn.NewParameterOld("Update", "kategori", "varchar2", 10);
                activeconn.NewParameterOld("Update", "indeks", "int", 0);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Updates t265kvittskjemaer by kategori alone with eleven markers: ten in SET, ending with
        /// skjematype, plus one in WHERE. The extra space after the last marker in the SQL does not
        /// change the marker count.
        /// </summary>
        private void Set_t265kvittskjemaer_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t265kvittskjemaer set kategori = ?, ledetekst_no = ?, ledetekst_en = ?, ledetekst_se = ?, ledetekst_de = ?, ledetekst_es = ?, ledetekst_fr = ?, godkjenn_utf = ?, godkjenn_lukk = ?, skjematype = ? where kategori = ? ";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "kategori", "varchar2", 10);
                activeconn.NewParameter("Update", "ledetekst_no", "varchar2", 255);
                activeconn.NewParameter("Update", "ledetekst_en", "varchar2", 255);
                activeconn.NewParameter("Update", "ledetekst_se", "varchar2", 255);
                activeconn.NewParameter("Update", "ledetekst_de", "varchar2", 255);
                activeconn.NewParameter("Update", "ledetekst_es", "varchar2", 255);
                activeconn.NewParameter("Update", "ledetekst_fr", "varchar2", 255);
                activeconn.NewParameter("Update", "godkjenn_utf", "varchar2", 1);
                activeconn.NewParameter("Update", "godkjenn_lukk", "varchar2", 1);
                activeconn.NewParameter("Update", "skjematype", "varchar2", 10);
                activeconn.NewParameterOld("Update", "kategori", "varchar2", 10);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Updates t113dok_type with ten markers. type_start is declared with length 500 and
        /// type_ext with length 3, after the six descriptions.
        /// </summary>
        private void Set_t113dok_type_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t113dok_type set kode = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ?, type_start = ?, type_ext = ? where kode = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "kode", "varchar2", 10);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameter("Update", "type_start", "varchar2", 500);
                activeconn.NewParameter("Update", "type_ext", "varchar2", 3);
                activeconn.NewParameterOld("Update", "kode", "varchar2", 10);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Updates t172nedetidkost, keyed on eleven columns: kategori and k1 through k10. SET holds
        /// 21 markers (11 keys, 6 descriptions, 4 timepris values) and WHERE holds 11, so there are
        /// 32 markers in all. They are matched by 11 New calls, 10 plain calls and 11 Old calls in
        /// that order.
        /// </summary>
        private void Set_t172nedetidkost_UpdateCommand()
        {
            try
            {
                string softsoql;
                // Each key column is compared with =, so under standard SQL a stored row that has
                // NULL in any of k1 to k10 is not matched by this WHERE clause.
                softsoql = "Update t172nedetidkost set kategori = ?, k1 = ?, k2 = ?, k3 = ?, k4 = ?, k5 = ?, k6 = ?, k7 = ?, k8 = ?, k9 = ?, k10 = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ?, timepris1 = ?, timepris2 = ?, timepris3 = ?, timepris4 = ? where kategori = ? and k1 = ? and k2 = ? and k3 = ? and k4 = ? and k5 = ? and k6 = ? and k7 = ? and k8 = ? and k9 = ? and k10 = ?";

                activeconn.NewUpdateCommand(softsoql);
                // The eleven key values for SET, in the column order of the statement. k1 to k10
                // are each declared with length 10.
                activeconn.NewParameterNew("Update", "kategori", "varchar2", 10);
                activeconn.NewParameterNew("Update", "k1", "varchar2", 10);
                activeconn.NewParameterNew("Update", "k2", "varchar2", 10);
                activeconn.NewParameterNew("Update", "k3", "varchar2", 10);
                activeconn.NewParameterNew("Update", "k4", "varchar2", 10);
                activeconn.NewParameterNew("Update", "k5", "varchar2", 10);
                activeconn.NewParameterNew("Update", "k6", "varchar2", 10);
                activeconn.NewParameterNew("Update", "k7", "varchar2", 10);
                activeconn.NewParameterNew("Update", "k8", "varchar2", 10);
                activeconn.NewParameterNew("Update", "k9", "varchar2", 10);
                activeconn.NewParameterNew("Update", "k10", "varchar2", 10);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                // The four hourly prices are bound as double with size 0.
                activeconn.NewParameter("Update", "timepris1", "double", 0);
                activeconn.NewParameter("Update", "timepris2", "double", 0);
                activeconn.NewParameter("Update", "timepris3", "double", 0);
                activeconn.NewParameter("Update", "timepris4", "double", 0);
                // The eleven WHERE values repeat the key order used for SET, kategori and then k1
                // through k10. The position of each call must match its marker.
                activeconn.NewParameterOld("Update", "kategori", "varchar2", 10);
                activeconn.NewParameterOld("Update", "k1", "varchar2", 10);
                activeconn.NewParameterOld("Update", "k2", "varchar2", 10);
                activeconn.NewParameterOld("Update", "k3", "varchar2", 10);
                activeconn.NewParameterOld("Update", "k4", "varchar2", 10);
                activeconn.NewParameterOld("Update", "k5", "varchar2", 10);
                activeconn.NewParameterOld("Update", "k6", "varchar2", 10);
                activeconn.NewParameterOld("Update", "k7", "varchar2", 10);
                activeconn.NewParameterOld("Update", "k8", "varchar2", 10);
                activeconn.NewParameterOld("Update", "k9", "varchar2", 10);
                activeconn.NewParameterOld("Update", "k10", "varchar2", 10);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Updates t32lagrings_kode with nine markers. The key lagring_k is followed by type
        /// (length 10) before the six descriptions.
        /// </summary>
        private void Set_t32lagrings_kode_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t32lagrings_kode set lagring_k = ?, type = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ? where lagring_k = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "lagring_k", "varchar2", 10);
                activeconn.NewParameter("Update", "type", "varchar2", 10);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameterOld("Update", "lagring_k", "varchar2", 10);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Updates t63vedl_holds_kode with eight markers: vedlhold_k, six descriptions, then
        /// vedlhold_k for WHERE.
        /// </summary>
        private void Set_t63vedl_holds_kode_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t63vedl_holds_kode set vedlhold_k = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ? where vedlhold_k = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "vedlhold_k", "varchar2", 10);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameterOld("Update", "vedlhold_k", "varchar2", 10);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Updates t18instans with thirteen markers: twelve in SET, from inst_k through instinfo_t,
        /// then inst_k in WHERE. Contact and address columns are each declared with length 255, and
        /// instinfo_t with length 1900.
        /// </summary>
        private void Set_t18instans_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t18instans set inst_k = ?, instnavn = ?, refpers = ?, adr_t1 = ?, adr_t2 = ?, adr_t3 = ?, adr_t4 = ?, telefon = ?, telefax = ?, telex = ?, mobil_tlf = ?, instinfo_t = ? where inst_k = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "inst_k", "varchar2", 10);
                activeconn.NewParameter("Update", "instnavn", "varchar2", 255);
                activeconn.NewParameter("Update", "refpers", "varchar2", 255);
                activeconn.NewParameter("Update", "adr_t1", "varchar2", 255);
                activeconn.NewParameter("Update", "adr_t2", "varchar2", 255);
                activeconn.NewParameter("Update", "adr_t3", "varchar2", 255);
                activeconn.NewParameter("Update", "adr_t4", "varchar2", 255);
                activeconn.NewParameter("Update", "telefon", "varchar2", 255);
                activeconn.NewParameter("Update", "telefax", "varchar2", 255);
                activeconn.NewParameter("Update", "telex", "varchar2", 255);
                activeconn.NewParameter("Update", "mobil_tlf", "varchar2", 255);
                activeconn.NewParameter("Update", "instinfo_t", "varchar2", 1900);
                activeconn.NewParameterOld("Update", "inst_k", "varchar2", 10);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Updates t228arbeidsordre with nine markers. The one-character status comes before the
        /// six descriptions.
        /// </summary>
        private void Set_t228arbeidsordre_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t228arbeidsordre set kode = ?, status = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ? where kode = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "kode", "varchar2", 10);
                activeconn.NewParameter("Update", "status", "varchar2", 1);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameterOld("Update", "kode", "varchar2", 10);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Public, unlike most setters here. It updates kobl_arbordr_omr, whose two columns are
        /// both key: a 30-character text code and an int objectid. The four calls follow the four
        /// markers: two New for SET, then two Old for WHERE.
        /// </summary>
        public void Set_kobl_arbordr_omr_UpdateCommand()
        {
            try
            {
                string planar;
                planar = "Update kobl_arbordr_omr set agresso_arbordrenr = ?, objectid = ? where agresso_arbordrenr = ? and objectid = ?";

                activeconn.NewUpdateCommand(planar);
                activeconn.NewParameterNew("Update", "agresso_arbordrenr", "varchar2", 30);
                activeconn.NewParameterNew("Update", "objectid", "int", 0);
                activeconn.NewParameterOld("Update", "agresso_arbordrenr", "varchar2", 30);
                activeconn.NewParameterOld("Update", "objectid", "int", 0);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Public setter for t149firma with thirteen markers: twelve in SET and firma_k in WHERE.
        /// firma_k is declared with length 30, postnr with length 10 and merknad with length 2000.
        /// </summary>
        public void Set_t149firma_UpdateCommand()
        {
            try
            {
                string softsoql;
                softsoql = "Update t149firma set firma_k = ?, firma_navn = ?, firma_t = ?, telefon = ?, web_adresse = ?, telefax = ?, postnr = ?, poststed = ?, land = ?, besoksadr = ?, kundenr = ?, merknad = ? where firma_k = ?";

                activeconn.NewUpdateCommand(softsoql);
                activeconn.NewParameterNew("Update", "firma_k", "varchar2", 30);
                activeconn.NewParameter("Update", "firma_navn", "varchar2", 255);
                activeconn.NewParameter("Update", "firma_t", "varchar2", 255);
                activeconn.NewParameter("Update", "telefon", "varchar2", 255);
                activeconn.NewParameter("Update", "web_adresse", "varchar2", 255);
                activeconn.NewParameter("Update", "telefax", "varchar2", 255);
                activeconn.NewParameter("Update", "postnr", "varchar2", 10);
                activeconn.NewParameter("Update", "poststed", "varchar2", 255);
                activeconn.NewParameter("Update", "land", "varchar2", 255);
                activeconn.NewParameter("Update", "besoksadr", "varchar2", 255);
                activeconn.NewParameter("Update", "kundenr", "varchar2", 255);
                activeconn.NewParameter("Update", "merknad", "varchar2", 2000);
                activeconn.NewParameterOld("Update", "firma_k", "varchar2", 30);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Adds to ds_object a table named by s_tablename. It always gets kode and the six language
        /// descriptions, and extra columns for a few named tables. The method only adds a table to
        /// the DataSet it is given and never assigns a new one.
        /// </summary>
        private void codetable_DataSet(ref DataSet ds_object, string s_tablename)
        {
            try
            {
                // If ds_object already holds a table with this name, DataTableCollection.Add
                // throws DuplicateNameException at the end. The throw is caught, so no second
                // table is added and the caller is not told.
                DataTable CodeTable = new DataTable(s_tablename);
                DataColumn column;

                // System.Type.GetType("System.String") yields the string type, and every column
                // this method creates uses it.
                column = new DataColumn("kode", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_no", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_en", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_se", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_de", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_es", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_fr", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                // The name is compared with ==, which is exact and case-sensitive. For example,
                // "t116feilmode" gets 7 + 5 = 12 columns, but "T116FEILMODE" falls through to the
                // base 7.
                if (s_tablename == "t116feilmode" || s_tablename == "t117feilaarsak" || s_tablename == "t169funksjoner" || s_tablename == "t170funksjonsfeil")
                {
                    column = new DataColumn("rcmkat", System.Type.GetType("System.String"));
                    CodeTable.Columns.Add(column);

                    column = new DataColumn("godkjent", System.Type.GetType("System.String"));
                    CodeTable.Columns.Add(column);

                    column = new DataColumn("opprettet_av", System.Type.GetType("System.String"));
                    CodeTable.Columns.Add(column);

                    column = new DataColumn("kommentar", System.Type.GetType("System.String"));
                    CodeTable.Columns.Add(column);

                    column = new DataColumn("utstyr", System.Type.GetType("System.String"));
                    CodeTable.Columns.Add(column);
                }
                else if (s_tablename == "hazopledeord")
                {
                    // hazopledeord gets one extra type column, 8 in all. Any other name keeps only
                    // the 7 base columns.
                    column = new DataColumn("type", System.Type.GetType("System.String"));
                    CodeTable.Columns.Add(column);
                }
                // Until this line the table belongs to no DataSet, so a throw while building
                // columns leaves ds_object unchanged.
                ds_object.Tables.Add(CodeTable);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Adds a fixed table named t77utstyr_type with eight string columns: utstyr_k, the six
        /// language descriptions and kategori. The same DuplicateNameException case applies if that
        /// name is already present.
        /// </summary>
        private void t77utstyr_type_DataSet(ref DataSet ds_object)
        {
            try
            {
                DataTable CodeTable = new DataTable("t77utstyr_type");
                DataColumn column;

                column = new DataColumn("utstyr_k", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_no", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_en", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_se", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_de", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_es", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_fr", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("kategori", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                ds_object.Tables.Add(CodeTable);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Adds t268personsikkerhet with kode, the six descriptions and prioritet, giving eight
        /// columns, all string.
        /// </summary>
        private void t268personsikkerhet_DataSet(ref DataSet ds_object)
        {
            try
            {
                DataTable CodeTable = new DataTable("t268personsikkerhet");
                DataColumn column;

                column = new DataColumn("kode", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_no", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_en", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_se", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_de", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_es", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_fr", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                // prioritet is typed String, so sorting on it compares text; for example, "10"
                // orders before "9".
                column = new DataColumn("prioritet", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                ds_object.Tables.Add(CodeTable);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// This method is static, so it can be called without an instance. The column layout comes
        /// entirely from NordeNia.HelpClasses.CreateDataTable, and nothing here adds or checks
        /// columns.
        /// </summary>
        public static void t146person_DataSet(ref DataSet ds_object)
        {
            // If CreateDataTable throws, or ds_object already has a table named t146person, the
            // catch ends the method and nothing is added.
            try
            {
                DataTable CodeTable = NordeNia.HelpClasses.CreateDataTable("t146person");
                ds_object.Tables.Add(CodeTable);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Adds t41personell_kategori with ten columns: perskat_k, six descriptions, pris,
        /// intern_time and status.
        /// </summary>
        private void t41personell_kategori_DataSet(ref DataSet ds_object)
        {
            try
            {
                DataTable CodeTable = new DataTable("t41personell_kategori");
                DataColumn column;

                column = new DataColumn("perskat_k", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_no", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_en", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_se", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_de", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_es", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("beskrivelse_fr", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                // pris is the only Int32 column in this table. Setting it to text that cannot
                // convert to an integer, such as "12.5" or "abc", makes the DataRow assignment
                // throw.
                column = new DataColumn("pris", System.Type.GetType("System.Int32"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("intern_time", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("status", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                ds_object.Tables.Add(CodeTable);
            }
            catch (Exception excp)
            {
            }
        }


        /// <summary>
        /// Adds t33leverandor with seventeen columns, from lev_k through kategori. Only objectid is
        /// Int32; all the others are string.
        /// </summary>
        private void t33leverandor_DataSet(ref DataSet ds_object)
        {
            try
            {
                DataTable CodeTable = new DataTable("t33leverandor");
                DataColumn column;

                column = new DataColumn("lev_k", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("levnavn", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                // objectid is typed Int32 here, matching the int binding used for objectid in the
                // kobl_arbordr_omr update.
                column = new DataColumn("objectid", System.Type.GetType("System.Int32"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("refperson", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("adr_t1", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("adr_t2", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("adr_t3", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("adr_t4", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("telefon", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("telefax", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("telex", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("mobil_tlf", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("merknad", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("lev_url", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("orgnr", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("godkjent", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("kategori", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                ds_object.Tables.Add(CodeTable);
            }
            catch (Exception excp)
            {
            }
        }

        /// <summary>
        /// Adds t112dok_prosjekt with four string columns: prosj_ref, prosj_navn, status and konto.
        /// </summary>
        private void t112dok_prosjekt_DataSet(ref DataSet ds_object)
        {
            try
            {
                DataTable CodeTable = new DataTable("t112dok_prosjekt");
                DataColumn column;

                column = new DataColumn("prosj_ref", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("prosj_navn", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("status", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                column = new DataColumn("konto", System.Type.GetType("System.String"));
                CodeTable.Columns.Add(column);

                ds_object.Tables.Add(CodeTable);
            }
            catch (Exception excp)
            {
            }
        }
    }
}
