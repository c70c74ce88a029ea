/*
 * Holds the SQL text for reading a set of database code and lookup tables and builds the delete
 * and insert commands for them on the connection kept in activeconn. Both constructors store the
 * connection first, and the two-argument one then records a category and calls CreateDataSet. Each
 * Set_..._DeleteCommand or Set_..._InsertCommand method passes one statement with positional ?
 * markers to activeconn and then declares one parameter per marker, in marker order, so adding or
 * moving a column means changing the SQL and the parameter calls together. The two codetable
 * methods take the table name from the caller, go on only if IsSafeTableName accepts it, and paste
 * it into the SQL text. Every setter discards any exception, so a failure leaves no signal for the
 * caller.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using JTDBConn;
using NordeNia;
using JTUserMessage;

namespace WELDEBEX
{
    public partial class cCodes: cObject
    {
        /// <summary>
        /// Category given to the two-argument constructor; it stays null when an object is built
        /// with the connection alone, because the one-argument constructor never assigns it.
        /// </summary>
        string s_category;
        // codetable selects
        private const string sel_t23jobb_kategori = @"select jobbkat_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, status, indeks from t23jobb_kategori";

        private const string sel_t124arsak = @"select arsak_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, status_k from t124arsak";

        private const string sel_t123omstendighet = @"select omstendig_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, status_k from t123omstendighet";

        private const string sel_t220jobbspes_kode = @"select kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, prosj_ref from t220jobbspes_kode";

        private const string sel_t127klassifisering = @"select viktig_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr from t127klassifisering";

        /// <summary>
        /// Supplier select with 17 columns, the same 17 that Set_t33leverandor_InsertCommand writes
        /// with 17 markers and 17 parameters.
        /// </summary>
        private const string sel_t33leverandor = @"select lev_k, levnavn, objectid, refperson, adr_t1, adr_t2, adr_t3, adr_t4, telefon, telefax, telex, mobil_tlf, merknad, lev_url, orgnr, godkjent, kategori from t33leverandor";

        private const string sel_t32lagrings_kode = @"select lagring_k, type, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr from t32lagrings_kode";

        private const string sel_t63vedl_holds_kode = @"select vedlhold_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr from t63vedl_holds_kode";

        private const string sel_t18instans = @"select inst_k, instnavn, refpers, adr_t1, adr_t2, adr_t3, adr_t4, telefon, telefax, telex, mobil_tlf, instinfo_t from t18instans";

        private const string sel_t112dok_prosjekt = @"select prosj_ref, prosj_navn, status, konto from t112dok_prosjekt";

        private const string sel_t41personell_kategori = @"select perskat_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, pris, intern_time, status from t41personell_kategori";

        /// <summary>
        /// Public and reads every column with select *, so the column set follows the table
        /// definition rather than a fixed list.
        /// </summary>
        public const string sel_t146person = @"select * from t146person";

        /// <summary>
        /// Public like sel_t146person; its eight columns match the eight that
        /// Set_t268personsikkerhet_InsertCommand writes.
        /// </summary>
        public const string sel_t268personsikkerhet = @"select kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, prioritet from t268personsikkerhet";

        private const string sel_t77utstyr_type = @"select utstyr_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, kategori from t77utstyr_type";

        private const string sel_t148tema = @"select tema_k, tema_t from t148tema";

        private const string sel_t151artskode = @"select kode, navn, skjult_kode from t151artskode";

        private const string sel_t152avgiftskode = @"select kode, navn, avg_type, sats_belop from t152avgiftskode";

        private const string sel_t186art_avg = @"select art, avgift from t186art_avg";

        private const string sel_t153objektkode = @"select kode, navn, omrade_k, gruppe_k, aar from t153objektkode";

        private const string sel_t154aktivitetskode = @"select kode, navn, firma_k, person_k from t154aktivitetskode";

        private const string sel_t245budsjettrevisjon = @"select aar, periode, rev, navn, laast from t245budsjettrevisjon";

        private const string sel_t239sja_konf = @"select sjapkt_nr, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, sja_beskrivelse from t239sja_konf";

        private const string sel_t248avskrivning = @"select kode, navn from t248avskrivning";

        private const string sel_t74relasjonskode = @"select kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr from t74relasjonskode";

        private const string sel_t263kvittpunkter = @"select kategori, indeks, kvittype, ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, godkjenn_utf, godkjenn_lukk from t263kvittpunkter";

        private const string sel_t265kvittskjemaer = @"select kategori, ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, godkjenn_utf, godkjenn_lukk, skjematype from t265kvittskjemaer";

        private const string sel_t113dok_type = @"select kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, type_start, type_ext from t113dok_type";

        /// <summary>
        /// kategori and k1 to k10 here are the eleven columns that
        /// Set_t172nedetidkost_DeleteCommand matches to pick the row to delete; the four timepris
        /// columns are not part of that key.
        /// </summary>
        private const string sel_t172nedetidkost = @"select kategori, k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, timepris1, timepris2, timepris3, timepris4 from t172nedetidkost";

        private const string sel_t228arbeidsordre = @"select kode, status, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr from t228arbeidsordre";

        /// <summary>
        /// Both columns are read, and both together form the key in
        /// Set_kobl_arbordr_omr_DeleteCommand.
        /// </summary>
        private const string sel_kobl_arbordr_omr = @"select agresso_arbordrenr, objectid from kobl_arbordr_omr";

        private const string sel_t149firma = @"select firma_k, firma_navn, firma_t, telefon, web_adresse, telefax, postnr, poststed, land, besoksadr, kundenr, merknad from t149firma";

        int i_ind = -1;

        public cCodes(cDBConn conn)
        {
            // The connection that every command setter below writes to; the two-argument
            // constructor chains here first, so activeconn is set before anything else runs.
            activeconn = conn;
        }

        //s_cat is the category used for generic codetables (selecting from db code tables where KATEGORI=s_cat) 
        public cCodes(cDBConn conn, string s_cat):this(conn)
        {
            // Assigned before CreateDataSet is called, so that call already sees the category; the
            // chained this(conn) has set activeconn by this point.
            s_category = s_cat;
            // CreateDataSet is called only from this constructor; an object built with the
            // one-argument constructor never runs it.
            CreateDataSet();
        }

        /// <summary>
        /// Accepts a name only if it is non-null and starts with an ASCII letter or underscore
        /// followed by any number of ASCII letters, digits or underscores, because the codetable
        /// setters paste the name into SQL text where a parameter cannot stand. For example
        /// "t116feilmode" and "_x1" pass, while "", "1abc", "t1 x" and "t1;x" fail. The null test
        /// comes first because Regex.IsMatch throws on a null input.
        /// </summary>
        private static bool IsSafeTableName(string s_tablename)
        {
            return s_tablename != null && Regex.IsMatch(s_tablename, @"^[A-Za-z_][A-Za-z0-9_]*$");
        }

        #region DeleteCommands
        /// <summary>
        /// Builds a delete keyed on a single kode column, up to 10 characters, for any table name
        /// that IsSafeTableName accepts, so every table passed in is assumed to use kode as its
        /// key. Like every delete setter here it declares its key with NewParameterOld under the
        /// "Delete" label, while the insert setters use NewParameter under "Insert".
        /// </summary>
        public void Set_codetable_DeleteCommand(string s_tablename)
        {
            try
            {
                // A rejected name returns before activeconn is touched, so no delete command is
                // built and the caller is not told.
                if (!IsSafeTableName(s_tablename))
                    return;

                // The table name can only be spliced into the text, but the key value stays a ?
                // marker filled from the one parameter declared below.
                string s_sql = @"delete from " + s_tablename + " where kode = ?";
                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "kode", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Two-column key: a row is deleted only when both utstyr_k (up to 30 characters) and
        /// kategori (up to 10) match, and the parameters follow that marker order.
        /// </summary>
        public void Set_t77utstyr_type_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t77utstyr_type where utstyr_k = ? and kategori =  ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "utstyr_k", "varchar2", 30);
                activeconn.NewParameterOld("Delete", "kategori", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// firma_k comes first and person_k second, matching the marker order; firma_k is declared
        /// 30 wide and person_k 10.
        /// </summary>
        public void Set_t146person_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t146person where firma_k = ? and person_k = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "firma_k", "varchar2", 30);
                activeconn.NewParameterOld("Delete", "person_k", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single-column key on perskat_k, up to 10 characters.
        /// </summary>
        public void Set_t41personell_kategori_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t41personell_kategori where perskat_k = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "perskat_k", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single-column key on lev_k, the first column of sel_t33leverandor.
        /// </summary>
        public void Set_t33leverandor_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t33leverandor where lev_k = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "lev_k", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single-column key on prosj_ref, declared 30 wide.
        /// </summary>
        public void Set_t112dok_prosjekt_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t112dok_prosjekt where prosj_ref = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "prosj_ref", "varchar2", 30);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single-column key on viktig_k, up to 10 characters.
        /// </summary>
        public void Set_t127klassifisering_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t127klassifisering where viktig_k = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "viktig_k", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single key on kode, 10 wide, the same shape as the generic codetable delete but with the
        /// table name fixed.
        /// </summary>
        public void Set_t220jobbspes_kode_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t220jobbspes_kode where kode = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "kode", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single-column key on jobbkat_k, up to 10 characters.
        /// </summary>
        public void Set_t23jobb_kategori_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t23jobb_kategori where jobbkat_k = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "jobbkat_k", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The key is an integer, so it is declared as "int" with size 0, as every int parameter in
        /// this file is.
        /// </summary>
        public void Set_t239sja_konf_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t239sja_konf where sjapkt_nr = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "sjapkt_nr", "int", 0);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single-column key on arsak_k, up to 10 characters.
        /// </summary>
        public void Set_t124arsak_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t124arsak where arsak_k = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "arsak_k", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single-column key on omstendig_k, up to 10 characters.
        /// </summary>
        public void Set_t123omstendighet_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t123omstendighet where omstendig_k = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "omstendig_k", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single-column key on tema_k, up to 10 characters.
        /// </summary>
        public void Set_t148tema_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t148tema where tema_k = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "tema_k", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single key on kode, declared 30 wide here rather than the 10 used by the generic
        /// codetable delete.
        /// </summary>
        public void Set_t151artskode_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t151artskode where kode = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "kode", "varchar2", 30);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Two-column key: only the row pairing this art with this avgift goes, and other rows with
        /// the same art remain.
        /// </summary>
        public void Set_t186art_avg_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t186art_avg where art = ? and avgift = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "art", "varchar2", 30);
                activeconn.NewParameterOld("Delete", "avgift", "varchar2", 30);
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Single key on kode, declared 30 wide.
        /// </summary>
        public void Set_t152avgiftskode_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t152avgiftskode where kode = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "kode", "varchar2", 30);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single key on kode, declared 30 wide; omrade_k, gruppe_k and aar play no part in the
        /// match.
        /// </summary>
        public void Set_t153objektkode_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t153objektkode where kode = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "kode", "varchar2", 30);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single key on kode, declared 30 wide; firma_k and person_k are not part of the match.
        /// </summary>
        public void Set_t154aktivitetskode_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t154aktivitetskode where kode = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "kode", "varchar2", 30);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Three integer key parts: a row is deleted only when aar, periode and rev all match, so
        /// one revision is removed while other revisions of the same aar and periode remain.
        /// </summary>
        public void Set_t245budsjettrevisjon_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t245budsjettrevisjon where aar = ? and periode = ? and rev = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "aar", "int", 0);
                activeconn.NewParameterOld("Delete", "periode", "int", 0);
                activeconn.NewParameterOld("Delete", "rev", "int", 0);
            }
            catch (Exception) { }
        }

        public void Set_t248avskrivning_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t248avskrivning where kode = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "kode", "varchar2", 10);
            }
            catch (Exception) { }
        }

        public void Set_t74relasjonskode_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t74relasjonskode where kode = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "kode", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Key of kategori plus the integer indeks, so one point within a category is removed while
        /// the others in that category stay.
        /// </summary>
        public void Set_t263kvittpunkter_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t263kvittpunkter where kategori = ? and indeks = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "kategori", "varchar2", 10);
                activeconn.NewParameterOld("Delete", "indeks", "int", 0);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Keyed on kategori alone, unlike t263kvittpunkter, which also needs indeks.
        /// </summary>
        public void Set_t265kvittskjemaer_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t265kvittskjemaer where kategori = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "kategori", "varchar2", 10);
            }
            catch (Exception) { }
        }
        
        public void Set_t113dok_type_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t113dok_type where kode = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "kode", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Eleven markers and eleven parameters: kategori first, then k1 to k10, each up to 10
        /// characters; a row is removed only when all eleven match.
        /// </summary>
        public void Set_t172nedetidkost_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t172nedetidkost where kategori = ? and k1 = ? and k2 = ? and k3 = ? and k4 = ? and k5 = ? and k6 = ? and k7 = ? and k8 = ? and k9 = ? and k10 = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "kategori", "varchar2", 10);
                activeconn.NewParameterOld("Delete", "k1", "varchar2", 10);
                activeconn.NewParameterOld("Delete", "k2", "varchar2", 10);
                activeconn.NewParameterOld("Delete", "k3", "varchar2", 10);
                activeconn.NewParameterOld("Delete", "k4", "varchar2", 10);
                activeconn.NewParameterOld("Delete", "k5", "varchar2", 10);
                activeconn.NewParameterOld("Delete", "k6", "varchar2", 10);
                activeconn.NewParameterOld("Delete", "k7", "varchar2", 10);
                activeconn.NewParameterOld("Delete", "k8", "varchar2", 10);
                activeconn.NewParameterOld("Delete", "k9", "varchar2", 10);
                activeconn.NewParameterOld("Delete", "k10", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single-column key on lagring_k; the type column is not part of the match.
        /// </summary>
        public void Set_t32lagrings_kode_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t32lagrings_kode where lagring_k = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "lagring_k", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single-column key on vedlhold_k, up to 10 characters.
        /// </summary>
        public void Set_t63vedl_holds_kode_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t63vedl_holds_kode where vedlhold_k = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "vedlhold_k", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single-column key on inst_k, up to 10 characters.
        /// </summary>
        public void Set_t18instans_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t18instans where inst_k = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "inst_k", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Single key on kode; status is not part of the match.
        /// </summary>
        public void Set_t228arbeidsordre_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from t228arbeidsordre where kode = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "kode", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Mixed key: a 30-character agresso_arbordrenr followed by an integer objectid, in marker
        /// order.
        /// </summary>
        public void Set_kobl_arbordr_omr_DeleteCommand()
        {
            try
            {
                string s_sql = @"delete from kobl_arbordr_omr where agresso_arbordrenr = ? and objectid = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "agresso_arbordrenr", "varchar2", 30);
                activeconn.NewParameterOld("Delete", "objectid", "int", 0);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// firma_k is declared 30 wide, the same width it has in the t146person delete key.
        /// </summary>
        public void Set_t149firma_DeleteCommand()
        {
            try
            {
                string s_sql = "Delete from t149firma where firma_k = ?";

                activeconn.NewDeleteCommand(s_sql);
                activeconn.NewParameterOld("Delete", "firma_k", "varchar2", 30);
            }
            catch (Exception) { }
        }

        #endregion DeleteCommands

        #region InsertCommands

        /// <summary>
        /// Builds the insert for a caller-named codetable, choosing one of three column sets by
        /// exact table name, with the same name check as the delete version; a rejected name leaves
        /// no insert command.
        /// </summary>
        private void Set_codetable_InsertCommand(string s_tablename)
        {
            try
            {
                if (!IsSafeTableName(s_tablename))
                    return;

                string s_sql;

                // Exact, case-sensitive comparison: these four tables get five extra columns, so
                // "t116feilmode" gives 7 + 5 = 12 markers, while "T116feilmode" falls through to
                // the seven-column form.
                if(s_tablename == "t116feilmode" || s_tablename == "t117feilaarsak" || s_tablename == "t169funksjoner" || s_tablename == "t170funksjonsfeil")
                { 
                    //new fields
                    s_sql = @"insert into " + s_tablename + @" (kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, rcmkat, godkjent, opprettet_av, kommentar, utstyr) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                }
                else if (s_tablename == "hazopledeord")
                {
                    // hazopledeord adds a type column after the six descriptions, giving eight
                    // markers.
                    s_sql = @"insert into " + s_tablename + @" (kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, type) values (?, ?, ?, ?, ?, ?, ?, ?)";
                }
                else
                {
                    // Any other accepted name gets the seven base columns: kode followed by the
                    // six beskrivelse_* columns.
                    s_sql = @"insert into " + s_tablename + @" (kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr) values (?, ?, ?, ?, ?, ?, ?)";
                }

                activeconn.NewInsertCommand(s_sql);
                // Parameters from here follow the marker order of whichever statement was chosen:
                // kode first, then the descriptions in the same language order as in the SQL.
                activeconn.NewParameter("Insert", "kode", "varchar2", 10);

                // beskrivelse_* has size 255
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);

                // Must test the same four names as the branch that built the SQL; if the two lists
                // differed, a table would get a 12-marker statement with only seven parameters, or
                // the reverse.
                if (s_tablename == "t116feilmode" || s_tablename == "t117feilaarsak" || s_tablename == "t169funksjoner" || s_tablename == "t170funksjonsfeil")
                { 
                    //new fields
                    activeconn.NewParameter("Insert", "rcmkat", "varchar2", 10);
                    activeconn.NewParameter("Insert", "godkjent", "varchar2", 1);
                    activeconn.NewParameter("Insert", "opprettet_av", "varchar2", 10);
                    // kommentar takes up to 500 characters, wider than the descriptions, while
                    // godkjent holds a single character.
                    activeconn.NewParameter("Insert", "kommentar", "varchar2", 500);
                    activeconn.NewParameter("Insert", "utstyr", "varchar2", 255);
                }
                else if (s_tablename == "hazopledeord")
                {
                    // The eighth parameter, matching the eighth marker of the hazopledeord
                    // statement.
                    activeconn.NewParameter("Insert", "type", "varchar2", 10);                  
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// utstyr_k is declared 30 wide, the same width as in the t77utstyr_type delete key, and
        /// kategori closes the list as in sel_t77utstyr_type.
        /// </summary>
        private void Set_t77utstyr_type_InsertCommand()
        {
            try
            {
                string s_sql = @"insert into t77utstyr_type (utstyr_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, kategori) values (?, ?, ?, ?, ?, ?, ?, ?)";

                activeconn.NewInsertCommand(s_sql);
                activeconn.NewParameter("Insert", "utstyr_k", "varchar2", 30);
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameter("Insert", "kategori", "varchar2", 10);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Eight parameters for eight markers; prioritet holds a single character.
        /// </summary>
        private void Set_t268personsikkerhet_InsertCommand()
        {
            try
            {
                string s_sql = @"insert into t268personsikkerhet (kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, prioritet) values (?, ?, ?, ?, ?, ?, ?, ?)";

                activeconn.NewInsertCommand(s_sql);
                activeconn.NewParameter("Insert", "kode", "varchar2", 10);
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameter("Insert", "prioritet", "varchar2", 1);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Unlike the other inserts, the column list, the ? list and the parameters all come from
        /// cGenerateCommands calls on the t146person entry of ds_object, so all three are produced
        /// from one source instead of from fixed text.
        /// </summary>
        private void Set_t146person_InsertCommand()
        {
            try
            {
                string s_sql = @"Insert into t146person (" + cGenerateCommands.GenerateFieldList(ds_object, "t146person") + @") values (" + cGenerateCommands.GenerateInsertParamsList(ds_object, "t146person") + ")";

                activeconn.NewInsertCommand(s_sql);
                cGenerateCommands.GenerateParameters(activeconn, ds_object, "t146person", "Insert", null);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Ten columns; pris is an int parameter, and intern_time and status each hold a single
        /// character.
        /// </summary>
        private void Set_t41personell_kategori_InsertCommand()
        {
            try
            {
                string s_sql = @"insert into t41personell_kategori (perskat_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, pris, intern_time, status) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";

                activeconn.NewInsertCommand(s_sql);
                activeconn.NewParameter("Insert", "perskat_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameter("Insert", "pris", "int", 0);
                activeconn.NewParameter("Insert", "intern_time", "varchar2", 1);
                activeconn.NewParameter("Insert", "status", "varchar2", 1);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Seventeen columns, seventeen markers and seventeen parameters in the same order;
        /// objectid is an integer, merknad allows up to 2000 characters, and orgnr is declared 10
        /// wide.
        /// </summary>
        private void Set_t33leverandor_InsertCommand()
        {
            try
            {
                string s_sql = @"insert into t33leverandor (lev_k, levnavn, objectid, refperson, adr_t1, adr_t2, adr_t3, adr_t4, telefon, telefax, telex, mobil_tlf, merknad, lev_url, orgnr, godkjent, kategori) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";

                activeconn.NewInsertCommand(s_sql);
                activeconn.NewParameter("Insert", "lev_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "levnavn", "varchar2", 255);
                activeconn.NewParameter("Insert", "objectid", "int", 0);
                activeconn.NewParameter("Insert", "refperson", "varchar2", 255);
                activeconn.NewParameter("Insert", "adr_t1", "varchar2", 255);
                activeconn.NewParameter("Insert", "adr_t2", "varchar2", 255);
                activeconn.NewParameter("Insert", "adr_t3", "varchar2", 255);
                activeconn.NewParameter("Insert", "adr_t4", "varchar2", 255);
                activeconn.NewParameter("Insert", "telefon", "varchar2", 255);
                activeconn.NewParameter("Insert", "telefax", "varchar2", 255);
                activeconn.NewParameter("Insert", "telex", "varchar2", 255);
                activeconn.NewParameter("Insert", "mobil_tlf", "varchar2", 255);
                activeconn.NewParameter("Insert", "merknad", "varchar2", 2000);
                activeconn.NewParameter("Insert", "lev_url", "varchar2", 255);
                activeconn.NewParameter("Insert", "orgnr", "varchar2", 10);
                activeconn.NewParameter("Insert", "godkjent", "varchar2", 1);
                activeconn.NewParameter("Insert", "kategori", "varchar2", 1);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Four columns in marker order; prosj_ref is declared 30 wide, as in the delete key, and
        /// status holds one character.
        /// </summary>
        private void Set_t112dok_prosjekt_InsertCommand()
        {
            try
            {
                string s_sql = @"insert into t112dok_prosjekt (prosj_ref, prosj_navn, status, konto) values (?, ?, ?, ?)";

                activeconn.NewInsertCommand(s_sql);
                activeconn.NewParameter("Insert", "prosj_ref", "varchar2", 30);
                activeconn.NewParameter("Insert", "prosj_navn", "varchar2", 255);
                activeconn.NewParameter("Insert", "status", "varchar2", 1);
                activeconn.NewParameter("Insert", "konto", "varchar2", 30);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same seven-column shape as the generic codetable insert, but with viktig_k as the key
        /// column.
        /// </summary>
        private void Set_t127klassifisering_InsertCommand()
        {
            try
            {
                string s_sql = @"insert into t127klassifisering (viktig_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr) values (?, ?, ?, ?, ?, ?, ?)";

                activeconn.NewInsertCommand(s_sql);
                activeconn.NewParameter("Insert", "viktig_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Eight markers; the trailing prosj_ref parameter is declared 18 wide.
        /// </summary>
        private void Set_t220jobbspes_kode_InsertCommand()
        {
            try
            {
                string s_sql = @"insert into t220jobbspes_kode (kode, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, prosj_ref) values (?, ?, ?, ?, ?, ?, ?, ?)";

                activeconn.NewInsertCommand(s_sql);
                activeconn.NewParameter("Insert", "kode", "varchar2", 10);
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameter("Insert", "prosj_ref", "varchar2", 18);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Nine markers and nine parameters; status holds one character and indeks is an integer.
        /// </summary>
        private void Set_t23jobb_kategori_InsertCommand()
        {
            try
            {
                string s_sql = @"insert into t23jobb_kategori (jobbkat_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, status, indeks) values (?, ?, ?, ?, ?, ?, ?, ?, ?)";

                activeconn.NewInsertCommand(s_sql);
                activeconn.NewParameter("Insert", "jobbkat_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameter("Insert", "status", "varchar2", 1);
                activeconn.NewParameter("Insert", "indeks", "int", 0);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The integer sjapkt_nr key comes first, and sja_beskrivelse allows up to 4000 characters.
        /// </summary>
        private void Set_t239sja_konf_InsertCommand()
        {
            try
            {
                string s_sql = @"insert into t239sja_konf (sjapkt_nr, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, sja_beskrivelse) values (?, ?, ?, ?, ?, ?, ?, ?)";

                activeconn.NewInsertCommand(s_sql);
                activeconn.NewParameter("Insert", "sjapkt_nr", "int", 0);
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameter("Insert", "sja_beskrivelse", "varchar2", 4000);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Eight markers; status_k closes the list as a single character.
        /// </summary>
        private void Set_t124arsak_InsertCommand()
        {
            try
            {
                string s_sql = @"insert into t124arsak (arsak_k, beskrivelse_no, beskrivelse_en, beskrivelse_se, beskrivelse_de, beskrivelse_es, beskrivelse_fr, status_k) values (?, ?, ?, ?, ?, ?, ?, ?)";

                activeconn.NewInsertCommand(s_sql);
                activeconn.NewParameter("Insert", "arsak_k", "varchar2", 10);
                activeconn.NewParameter("Insert", "beskrivelse_no", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_en", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_se", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_de", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_es", "varchar2", 255);
                activeconn.NewParameter("Insert", "beskrivelse_fr", "varchar2", 255);
                activeconn.NewParameter("Insert", "status_k", "varchar2", 1);
            }
            catch (Exception) { }
        }
        #endregion

    }
}
