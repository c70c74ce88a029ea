/*
 * Builds the parameterised insert and update commands that cCodes uses to write code-table rows
 * through its shared activeconn object. Each method writes one SQL statement with positional "?"
 * placeholders and hands it to NewInsertCommand or NewUpdateCommand. It then registers one
 * parameter per placeholder, in the same left-to-right order, giving a column name, a type name
 * and a size. Update methods register the key column twice: through NewParameterNew for its place
 * in the SET list, and through NewParameterOld for its place in the WHERE clause. Every method
 * wraps its work in a try block with an empty catch, so a thrown exception ends the method without
 * reaching the caller.
 */
using System;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace WELDEBEX
{
    public partial class cCodes : cObject
    {
        /// <summary>
        /// Prepares the insert for t123omstendighet. It takes a code, six language descriptions and
        /// a one-character status: eight placeholders matched by eight parameters.
        /// </summary>
        private void Set_t123omstendighet_InsertCommand()
        {
            // An exception from any call below leaves the method at that point. The catch discards
            // it, so the caller returns normally with only the earlier steps done.
            try
            {
                // The placeholders carry no names, so only their order ties them to the parameters
                // below. With eight columns and eight calls, the first value lands in omstendig_k
                // and the last in status_k.
                string s = "insert into t123omstendighet (omstendig_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, status_k) values (?, ?, ?, ?, ?, ?, ?, ?)";
                // The command is created before the parameters, since each following call names
                // "Insert" as the command it adds to.
                activeconn.NewInsertCommand(s);
                // The code column is sized 10; the six description columns that follow each take
                // 255.
                activeconn.NewParameter("Insert", "omstendig_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);
                // The status column is one character wide, so only a single-character code fits.
                activeconn.NewParameter("Insert", "status_k", "varchar2", 1);
            }
            catch (Exception ex) 
            {
            }
        }
        /// <summary>
        /// Insert for t148tema, with two columns: a 10-wide code and a 255-wide text.
        /// </summary>
        private void Set_t148tema_InsertCommand()
        {
            try
            {
                // Two placeholders, matched by the two parameter calls below in the same order.
                string insert_string_1 = "insert into t148tema (tema_k, tema_t) values (?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "tema_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "tema_t", "varchar2", 255);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t151artskode: a 30-wide code, a name and a one-character skjult_kode value.
        /// </summary>
        private void Set_t151artskode_InsertCommand()
        {
            try
            {
                // Three placeholders; kode, navn and skjult_kode must keep this order in the
                // parameter calls.
                string insert_string_1 = "insert into t151artskode (kode, navn, skjult_kode) values (?, ?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "kode", "varchar2", 30);
                activeconn.NewParameter("Insert", "navn", "varchar2", 255);
                activeconn.NewParameter("Insert", "skjult_kode", "varchar2", 1);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t186art_avg, pairing an art code with an avgift code; both are registered as
        /// 30-wide strings.
        /// </summary>
        private void Set_t186art_avg_InsertCommand()
        {
            try
            {
                string insert_string_1 = "insert into t186art_avg (art, avgift) values (?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "art", "varchar2", 30);
                activeconn.NewParameter("Insert", "avgift", "varchar2", 30);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t152avgiftskode. Unlike the text-only tables, it carries a numeric sats_belop
        /// as its last column.
        /// </summary>
        private void Set_t152avgiftskode_InsertCommand()
        {
            try
            {
                // Four placeholders, with the numeric sats_belop in the fourth and last slot.
                string insert_string_1 = "insert into t152avgiftskode (kode, navn, avg_type, sats_belop) values (?, ?, ?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "kode", "varchar2", 30);
                activeconn.NewParameter("Insert", "navn", "varchar2", 255);
                activeconn.NewParameter("Insert", "avg_type", "varchar2", 1);
                // Numeric parameters pass 0 as their size, while each varchar2 parameter passes
                // its column width.
                activeconn.NewParameter("Insert", "sats_belop", "double", 0);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t153objektkode, with a code, a name, two 10-wide grouping codes and a year.
        /// </summary>
        private void Set_t153objektkode_InsertCommand()
        {
            try
            {
                // Five placeholders, paired in order with kode, navn, omrade_k, gruppe_k and aar.
                string insert_string_1 = "insert into t153objektkode (kode, navn, omrade_k, gruppe_k, aar) values (?, ?, ?, ?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "kode", "varchar2", 30);
                activeconn.NewParameter("Insert", "navn", "varchar2", 255);
                activeconn.NewParameter("Insert", "omrade_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "gruppe_k", "varchar2", 10);
                // aar is registered as "int" with size 0, the same pattern as the other numeric
                // columns in this file.
                activeconn.NewParameter("Insert", "aar", "int", 0);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t154aktivitetskode. Its firma_k width of 30 is the same as the firma_k
        /// parameter in the t149firma insert further down, while person_k is 10.
        /// </summary>
        private void Set_t154aktivitetskode_InsertCommand()
        {
            try
            {
                string insert_string_1 = "insert into t154aktivitetskode (kode, navn, firma_k, person_k) values (?, ?, ?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "kode", "varchar2", 30);
                activeconn.NewParameter("Insert", "navn", "varchar2", 255);
                activeconn.NewParameter("Insert", "firma_k", "varchar2", 30);
                activeconn.NewParameter("Insert", "person_k", "varchar2", 10);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t245budsjettrevisjon: three integer columns (aar, periode, rev), then a name
        /// and a one-character laast value.
        /// </summary>
        private void Set_t245budsjettrevisjon_InsertCommand()
        {
            try
            {
                // Five placeholders. The three int parameters come first below because aar,
                // periode and rev lead the column list.
                string insert_string_1 = "insert into t245budsjettrevisjon (aar, periode, rev, navn, laast) values (?, ?, ?, ?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "aar", "int", 0);
                activeconn.NewParameter("Insert", "periode", "int", 0);
                activeconn.NewParameter("Insert", "rev", "int", 0);
                activeconn.NewParameter("Insert", "navn", "varchar2", 255);
                activeconn.NewParameter("Insert", "laast", "varchar2", 1);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t248avskrivning, with a 10-wide code and a 255-wide name.
        /// </summary>
        private void Set_t248avskrivning_InsertCommand()
        {
            try
            {
                string insert_string_1 = "insert into t248avskrivning (kode, navn) values (?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "kode", "varchar2", 10);
                activeconn.NewParameter("Insert", "navn", "varchar2", 255);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t74relasjonskode, in the plain layout: a 10-wide kode followed by six
        /// 255-wide descriptions for no, en, se, de, es and fr.
        /// </summary>
        private void Set_t74relasjonskode_InsertCommand()
        {
            try
            {
                // Seven columns and seven placeholders. Adding a language column means adding a
                // "?" here and a NewParameter call at the matching position.
                string insert_string_1 = "insert into t74relasjonskode (kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr) values (?, ?, ?, ?, ?, ?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "kode", "varchar2", 10);
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t263kvittpunkter: category, integer index, type, six language prompts and two
        /// one-character approval columns.
        /// </summary>
        private void Set_t263kvittpunkter_InsertCommand()
        {
            try
            {
                // Eleven placeholders, paired in order with the eleven calls below, from kategori
                // first to godkjenn_lukk last.
                string insert_string_1 = "insert into t263kvittpunkter (kategori, indeks, kvittype, ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, godkjenn_utf, godkjenn_lukk) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "kategori", "varchar2", 10);
                // indeks is the only numeric column here and sits second, matching the column
                // list.
                activeconn.NewParameter("Insert", "indeks", "int", 0);
                activeconn.NewParameter("Insert", "kvittype", "varchar2", 10);
                activeconn.NewParameter("Insert", "ledetekst_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "ledetekst_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "ledetekst_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "ledetekst_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "ledetekst_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "ledetekst_fr", "varchar2", 255);
                activeconn.NewParameter("Insert", "godkjenn_utf", "varchar2", 1);
                activeconn.NewParameter("Insert", "godkjenn_lukk", "varchar2", 1);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t265kvittskjemaer. It has the same prompt and approval columns as
        /// t263kvittpunkter, but no indeks or kvittype, and a trailing 10-wide skjematype.
        /// </summary>
        private void Set_t265kvittskjemaer_InsertCommand()
        {
            try
            {
                // Ten placeholders; skjematype is last in both the column list and the parameter
                // calls.
                string insert_string_1 = "insert into t265kvittskjemaer (kategori, ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, godkjenn_utf, godkjenn_lukk, skjematype) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "kategori", "varchar2", 10);
                activeconn.NewParameter("Insert", "ledetekst_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "ledetekst_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "ledetekst_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "ledetekst_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "ledetekst_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "ledetekst_fr", "varchar2", 255);
                activeconn.NewParameter("Insert", "godkjenn_utf", "varchar2", 1);
                activeconn.NewParameter("Insert", "godkjenn_lukk", "varchar2", 1);
                activeconn.NewParameter("Insert", "skjematype", "varchar2", 10);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t113dok_type: a code and six descriptions, then type_start of up to 500
        /// characters and a three-character type_ext.
        /// </summary>
        private void Set_t113dok_type_InsertCommand()
        {
            try
            {
                // Nine placeholders, matched by kode, six descriptions, type_start and type_ext in
                // that order.
                string insert_string_1 = "insert into t113dok_type (kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, type_start, type_ext) values (?, ?, ?, ?, ?, ?, ?, ?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "kode", "varchar2", 10);
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameter("Insert", "type_start", "varchar2", 500);
                activeconn.NewParameter("Insert", "type_ext", "varchar2", 3);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t172nedetidkost, the widest insert here with 21 columns.
        /// </summary>
        private void Set_t172nedetidkost_InsertCommand()
        {
            try
            {
                // The statement is joined from three literals; the comma after k10 separates it
                // from beskrivelse_no, since the next literal starts without a space. The count: 8
                // placeholders on the first values line plus 13 on the last give 21. That matches
                // kategori, k1 to k10 (11), six descriptions (17) and four timepris columns (21).
                string insert_string_1 = "insert into t172nedetidkost (kategori, k1, k2, k3, k4, k5, k6, k7, k8, k9, k10," +
                   "beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, timepris1, timepris2, timepris3, timepris4) values (?, ?, ?, ?, ?, ?, ?, ?, " +
                   "?, ?, ?,?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                // kategori and k1 to k10 are all registered as 10-wide strings.
                activeconn.NewParameter("Insert", "kategori", "varchar2", 10);
                activeconn.NewParameter("Insert", "k1", "varchar2", 10);
                activeconn.NewParameter("Insert", "k2", "varchar2", 10);
                activeconn.NewParameter("Insert", "k3", "varchar2", 10);
                activeconn.NewParameter("Insert", "k4", "varchar2", 10);
                activeconn.NewParameter("Insert", "k5", "varchar2", 10);
                activeconn.NewParameter("Insert", "k6", "varchar2", 10);
                activeconn.NewParameter("Insert", "k7", "varchar2", 10);
                activeconn.NewParameter("Insert", "k8", "varchar2", 10);
                activeconn.NewParameter("Insert", "k9", "varchar2", 10);
                activeconn.NewParameter("Insert", "k10", "varchar2", 10);
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);
                // The four timepris columns are numeric and come last, matching their place at the
                // end of the column list.
                activeconn.NewParameter("Insert", "timepris1", "double", 0);
                activeconn.NewParameter("Insert", "timepris2", "double", 0);
                activeconn.NewParameter("Insert", "timepris3", "double", 0);
                activeconn.NewParameter("Insert", "timepris4", "double", 0);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t32lagrings_kode: lagring_k, a 10-wide type and six descriptions.
        /// </summary>
        private void Set_t32lagrings_kode_InsertCommand()
        {
            try
            {
                string insert_string_1 = "insert into t32lagrings_kode (lagring_k, type, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr)"; 
                // The values clause is appended separately; its leading space keeps it apart from
                // the closing parenthesis of the column list.
                insert_string_1 = insert_string_1 + " values (?, ?, ?, ?, ?, ?, ?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "lagring_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "type", "varchar2", 10);
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t63vedl_holds_kode: vedlhold_k plus six descriptions, seven placeholders in
        /// all.
        /// </summary>
        private void Set_t63vedl_holds_kode_InsertCommand()
        {
            try
            {
                string insert_string_1 = "insert into t63vedl_holds_kode (vedlhold_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr)"; 
                // Same split as the t32lagrings_kode insert above; the leading space before
                // "values" is needed in the joined text.
                insert_string_1 = insert_string_1 + " values (?, ?, ?, ?, ?, ?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "vedlhold_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t18instans: a 10-wide inst_k, a name, a reference person, four address lines,
        /// four contact numbers and a long instinfo_t text.
        /// </summary>
        private void Set_t18instans_InsertCommand()
        {
            try
            {
                // Twelve columns over two literals. The first literal ends in "adr_t4, ", and its
                // trailing space separates it from "telefon".
                string insert_string_1 = "insert into t18instans (inst_k, instnavn, refpers, adr_t1, adr_t2, adr_t3, adr_t4, " +
                    "telefon, telefax, telex, mobil_tlf, instinfo_t) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "inst_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "instnavn", "varchar2", 255);
                activeconn.NewParameter("Insert", "refpers", "varchar2", 255);
                activeconn.NewParameter("Insert", "adr_t1", "varchar2", 255);
                activeconn.NewParameter("Insert", "adr_t2", "varchar2", 255);
                activeconn.NewParameter("Insert", "adr_t3", "varchar2", 255);
                activeconn.NewParameter("Insert", "adr_t4", "varchar2", 255);
                activeconn.NewParameter("Insert", "telefon", "varchar2", 255);
                activeconn.NewParameter("Insert", "telefax", "varchar2", 255);
                activeconn.NewParameter("Insert", "telex", "varchar2", 255);
                activeconn.NewParameter("Insert", "mobil_tlf", "varchar2", 255);
                // instinfo_t is registered at 1900 characters, far wider than the other text
                // columns.
                activeconn.NewParameter("Insert", "instinfo_t", "varchar2", 1900);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Insert for t228arbeidsordre: a code, a one-character status and six descriptions.
        /// </summary>
        private void Set_t228arbeidsordre_InsertCommand()
        {
            try
            {
                // Eight placeholders; status sits second, between kode and the descriptions, in
                // both the list and the calls.
                string insert_string_1 = "insert into t228arbeidsordre (kode, status, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr) values (?, ?, ?, ?, ?, ?, ?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "kode", "varchar2", 10);
                activeconn.NewParameter("Insert", "status", "varchar2", 1);
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Public, unlike most builders here, so code outside cCodes can prepare the insert into
        /// kobl_arbordr_omr.
        /// </summary>
        public void Set_kobl_arbordr_omr_InsertCommand()
        {
            try
            {
                string insert_string_1 = "insert into kobl_arbordr_omr (agresso_arbordrenr, objectid) "; 
                // The first literal ends with a space, which keeps "values" apart from the closing
                // parenthesis.
                insert_string_1 = insert_string_1 + "values (?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                // agresso_arbordrenr is a 30-wide string and objectid an int, in the same order as
                // the two columns.
                activeconn.NewParameter("Insert", "agresso_arbordrenr", "varchar2", 30);
                activeconn.NewParameter("Insert", "objectid", "int", 0);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Public insert builder for t149firma, with twelve columns of company details.
        /// </summary>
        public void Set_t149firma_InsertCommand()
        {
            try
            {
                // The comma ending the first literal and the leading space of the second keep
                // besoksadr and kundenr separate once joined.
                string insert_string_1 = "Insert into t149firma (firma_k, firma_navn, firma_t, telefon, web_adresse, telefax, postnr, poststed, land, besoksadr," +
                " kundenr, merknad) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                activeconn.NewInsertCommand(insert_string_1);
                activeconn.NewParameter("Insert", "firma_k", "varchar2", 30);
                activeconn.NewParameter("Insert", "firma_navn", "varchar2", 255);
                activeconn.NewParameter("Insert", "firma_t", "varchar2", 255);
                activeconn.NewParameter("Insert", "telefon", "varchar2", 255);
                activeconn.NewParameter("Insert", "web_adresse", "varchar2", 255);
                activeconn.NewParameter("Insert", "telefax", "varchar2", 255);
                activeconn.NewParameter("Insert", "postnr", "varchar2", 10);
                activeconn.NewParameter("Insert", "poststed", "varchar2", 255);
                activeconn.NewParameter("Insert", "land", "varchar2", 255);
                activeconn.NewParameter("Insert", "besoksadr", "varchar2", 255);
                activeconn.NewParameter("Insert", "kundenr", "varchar2", 255);
                // merknad, the last of the twelve parameters, takes up to 2000 characters.
                activeconn.NewParameter("Insert", "merknad", "varchar2", 2000);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Builds one update command for any code table shaped as kode plus six language
        /// descriptions, with extra columns for two groups of tables. s_tablename is placed into
        /// the statement text as it stands, so it must name a table that has these columns.
        /// </summary>
        private void Set_codetable_UpdateCommand(string s_tablename)
        {
            try
            {
                // Three layouts are chosen by name. The four tables t116feilmode, t117feilaarsak,
                // t169funksjoner and t170funksjonsfeil get twelve SET columns, hazopledeord gets
                // eight, and every other name gets seven; each layout ends with one WHERE
                // placeholder.
                string update_string_1;
                // The same condition is repeated below when the parameters are added. Both copies
                // must list the same tables, or the placeholder count and the parameter count
                // drift apart.
                if (s_tablename == "t116feilmode" || s_tablename == "t117feilaarsak" || s_tablename == "t169funksjoner" || s_tablename == "t170funksjonsfeil")
                {
                    update_string_1 = "Update " + s_tablename + " set kode = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ?, rcmkat = ?, godkjent = ?, opprettet_av = ?, kommentar = ?, utstyr = ? where kode = ?"; 
                }
                else if (s_tablename == "hazopledeord")
                {
                    update_string_1 = "Update " + s_tablename + " set kode = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ?, type = ? where kode = ?";
                }
                else
                {
                    // Default layout: 7 SET placeholders plus the WHERE kode make 8. They are
                    // matched by NewParameterNew kode, six descriptions and NewParameterOld kode.
                    update_string_1 = "Update " + s_tablename + " set kode = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ? where kode = ?";
                }
                activeconn.NewUpdateCommand(update_string_1);
                // kode appears twice in the statement, once in SET and once in WHERE.
                // NewParameterNew supplies the SET slot here, and NewParameterOld the WHERE slot
                // at the end.
                activeconn.NewParameterNew("Update", "kode", "varchar2", 10);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                // For "hazopledeord" the statement has 9 placeholders, and the calls come to kode,
                // six descriptions, type and the old kode, also 9. For "t116feilmode" both come to
                // 13.
                if (s_tablename == "t116feilmode" || s_tablename == "t117feilaarsak" || s_tablename == "t169funksjoner" || s_tablename == "t170funksjonsfeil")
                {
                    activeconn.NewParameter("Update", "rcmkat", "varchar2", 10);
                    activeconn.NewParameter("Update", "godkjent", "varchar2", 1);
                    activeconn.NewParameter("Update", "opprettet_av", "varchar2", 10);
                    activeconn.NewParameter("Update", "kommentar", "varchar2", 500);
                    activeconn.NewParameter("Update", "utstyr", "varchar2", 255);
                }
                else if (s_tablename == "hazopledeord")
                {
                    activeconn.NewParameter("Update", "type", "varchar2", 10);
                }
                // Stays last because the WHERE placeholder is the final "?" in every layout.
                activeconn.NewParameterOld("Update", "kode", "varchar2", 10);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Update for t77utstyr_type, whose rows are picked by the pair utstyr_k and kategori, so
        /// both columns appear in SET and in WHERE.
        /// </summary>
        private void Set_t77utstyr_type_UpdateCommand()
        {
            try
            {
                // Ten placeholders: utstyr_k, six descriptions and kategori in SET, then utstyr_k
                // and kategori in WHERE.
                string update_string_1 = "Update t77utstyr_type set utstyr_k = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ?, kategori = ? where utstyr_k = ? and kategori = ?";
                activeconn.NewUpdateCommand(update_string_1);
                activeconn.NewParameterNew("Update", "utstyr_k", "varchar2", 30);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                // Like utstyr_k, kategori is registered with NewParameterNew for its SET slot. It
                // follows the descriptions to match its eighth place in the SET list.
                activeconn.NewParameterNew("Update", "kategori", "varchar2", 10);
                // The two WHERE parameters follow in the order utstyr_k then kategori, the same
                // order as in the where clause.
                activeconn.NewParameterOld("Update", "utstyr_k", "varchar2", 30);
                activeconn.NewParameterOld("Update", "kategori", "varchar2", 10);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Update for t268personsikkerhet: kode, six descriptions and prioritet, keyed on kode.
        /// </summary>
        private void Set_t268personsikkerhet_UpdateCommand()
        {
            try
            {
                // Nine placeholders: eight in SET and kode again in WHERE.
                string update_string_1 = "Update t268personsikkerhet set kode = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ?, prioritet = ? where kode = ?";
                activeconn.NewUpdateCommand(update_string_1);
                activeconn.NewParameterNew("Update", "kode", "varchar2", 10);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                // prioritet is registered with NewParameterNew rather than NewParameter, unlike
                // the description columns before it. Its eighth position matches the SET list.
                activeconn.NewParameterNew("Update", "prioritet", "varchar2", 1);
                activeconn.NewParameterOld("Update", "kode", "varchar2", 10);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Update for t146person. Its SET list and parameters are generated from the table
        /// description held in ds_object, not written out by hand.
        /// </summary>
        private void Set_t146person_UpdateCommand()
        {
            try
            {
                // keyparams goes to GenerateParameters, while par_string_wh below writes the same
                // two columns into the where clause, firma_k then person_k.
                string[] keyparams = new string[]{"firma_k", "person_k"};
                string par_string_wh = " firma_k = ? and person_k = ?";
                // The SET list and the parameters both come from ds_object and "t146person", so
                // they describe the same columns. Only the where clause is written by hand, with
                // two placeholders.
                string update_string_1 = "Update t146person set " + cGenerateCommands.GenerateUpdateParamsList(ds_object, "t146person") + " where " + par_string_wh;
                activeconn.NewUpdateCommand(update_string_1);
                // Called after NewUpdateCommand, like the hand-written builders, so the generated
                // parameters go to the "Update" command just created.
                cGenerateCommands.GenerateParameters(activeconn, ds_object, "t146person", "Update", keyparams);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Update for t41personell_kategori, keyed on perskat_k.
        /// </summary>
        private void Set_t41personell_kategori_UpdateCommand()
        {
            try
            {
                // Eleven placeholders: ten in SET and perskat_k in WHERE.
                string update_string_1 = "Update t41personell_kategori set perskat_k = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?," +
                    " beskrivelse_fr = ?, pris = ?, intern_time = ?, status = ? where perskat_k = ?";
                activeconn.NewUpdateCommand(update_string_1);
                activeconn.NewParameterNew("Update", "perskat_k", "varchar2", 10);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                // pris is registered as "int" with size 0, followed by two one-character columns.
                activeconn.NewParameter("Update", "pris", "int", 0);
                activeconn.NewParameter("Update", "intern_time", "varchar2", 1);
                activeconn.NewParameter("Update", "status", "varchar2", 1);
                activeconn.NewParameterOld("Update", "perskat_k", "varchar2", 10);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Update for t33leverandor, keyed on lev_k.
        /// </summary>
        private void Set_t33leverandor_UpdateCommand()
        {
            try
            {
                // SET holds 17 columns and WHERE one, so there are 18 placeholders. The calls
                // below are lev_k new, 16 other columns and lev_k old, also 18.
                string update_string_1 = "Update t33leverandor set lev_k = ?, levnavn = ?, objectid = ?, refperson = ?, adr_t1 = ?, adr_t2 = ?, " +
                    "adr_t3 = ?, adr_t4 = ?, telefon = ?, telefax = ?, telex = ?, mobil_tlf = ?, merknad = ?, lev_url = ?, orgnr = ?, godkjent = ?, kategori = ? where lev_k = ?";
                activeconn.NewUpdateCommand(update_string_1);
                activeconn.NewParameterNew("Update", "lev_k", "varchar2", 10);
                activeconn.NewParameter("Update", "levnavn", "varchar2", 255);
                // objectid is the only numeric column in this statement, registered third to match
                // its place in the SET list.
                activeconn.NewParameter("Update", "objectid", "int", 0);
                activeconn.NewParameter("Update", "refperson", "varchar2", 255);
                activeconn.NewParameter("Update", "adr_t1", "varchar2", 255);
                activeconn.NewParameter("Update", "adr_t2", "varchar2", 255);
                activeconn.NewParameter("Update", "adr_t3", "varchar2", 255);
                activeconn.NewParameter("Update", "adr_t4", "varchar2", 255);
                activeconn.NewParameter("Update", "telefon", "varchar2", 255);
                activeconn.NewParameter("Update", "telefax", "varchar2", 255);
                activeconn.NewParameter("Update", "telex", "varchar2", 255);
                activeconn.NewParameter("Update", "mobil_tlf", "varchar2", 255);
                // merknad takes up to 2000 characters, the widest column in this update.
                activeconn.NewParameter("Update", "merknad", "varchar2", 2000);
                activeconn.NewParameter("Update", "lev_url", "varchar2", 255);
                activeconn.NewParameter("Update", "orgnr", "varchar2", 10);
                activeconn.NewParameter("Update", "godkjent", "varchar2", 1);
                activeconn.NewParameter("Update", "kategori", "varchar2", 1);
                activeconn.NewParameterOld("Update", "lev_k", "varchar2", 10);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Update for t112dok_prosjekt, keyed on a 30-wide prosj_ref.
        /// </summary>
        private void Set_t112dok_prosjekt_UpdateCommand()
        {
            try
            {
                // Five placeholders: four in SET and prosj_ref again in WHERE.
                string update_string_1 = "Update t112dok_prosjekt set prosj_ref = ?, prosj_navn = ?, status = ?, konto = ? where prosj_ref = ?";
                activeconn.NewUpdateCommand(update_string_1);
                activeconn.NewParameterNew("Update", "prosj_ref", "varchar2", 30);
                activeconn.NewParameter("Update", "prosj_navn", "varchar2", 255);
                activeconn.NewParameter("Update", "status", "varchar2", 1);
                activeconn.NewParameter("Update", "konto", "varchar2", 30);
                activeconn.NewParameterOld("Update", "prosj_ref", "varchar2", 30);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Update for t127klassifisering, keyed on viktig_k, with the usual six descriptions.
        /// </summary>
        private void Set_t127klassifisering_UpdateCommand()
        {
            try
            {
                // Eight placeholders: viktig_k and six descriptions in SET, then viktig_k in
                // WHERE.
                string update_string_1 = "Update t127klassifisering set viktig_k = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ? where viktig_k = ?";
                activeconn.NewUpdateCommand(update_string_1);
                activeconn.NewParameterNew("Update", "viktig_k", "varchar2", 10);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameterOld("Update", "viktig_k", "varchar2", 10);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Update for t220jobbspes_kode: kode, six descriptions and a prosj_ref column, keyed on
        /// kode.
        /// </summary>
        private void Set_t220jobbspes_kode_UpdateCommand()
        {

            try
            {
                // Nine placeholders; prosj_ref is the last SET column, so its parameter comes just
                // before the old kode.
                string update_string_1 = "Update t220jobbspes_kode set kode = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ?, prosj_ref = ? where kode = ?";
                activeconn.NewUpdateCommand(update_string_1);
                activeconn.NewParameterNew("Update", "kode", "varchar2", 10);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameter("Update", "prosj_ref", "varchar2", 18);
                activeconn.NewParameterOld("Update", "kode", "varchar2", 10);
            }
            catch (Exception e) 
            {
            }
        }
        /// <summary>
        /// Update for t23jobb_kategori, keyed on jobbkat_k.
        /// </summary>
        private void Set_t23jobb_kategori_UpdateCommand()
        {
            try
            {
                // Ten placeholders: jobbkat_k, six descriptions, status and indeks in SET, then
                // jobbkat_k in WHERE.
                string update_string_1 = "Update t23jobb_kategori set jobbkat_k = ?, beskrivelse_no = ?, beskrivelse_en = ?, beskrivelse_se = ?, beskrivelse_de = ?, beskrivelse_es = ?, beskrivelse_fr = ?," +
                    " status = ?, indeks = ? where jobbkat_k = ?";
                activeconn.NewUpdateCommand(update_string_1);
                activeconn.NewParameterNew("Update", "jobbkat_k", "varchar2", 10);
                activeconn.NewParameter("Update", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Update", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameter("Update", "status", "varchar2", 1);
                // indeks is the only integer column, placed ninth to match its position in the SET
                // list.
                activeconn.NewParameter("Update", "indeks", "int", 0);
                activeconn.NewParameterOld("Update", "jobbkat_k", "varchar2", 10);
            }
            catch (Exception e) 
            {
            }
        }
    }
}
