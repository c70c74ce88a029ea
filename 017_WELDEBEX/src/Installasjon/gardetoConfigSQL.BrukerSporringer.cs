/*
 * Each statement embeds a complete query as a quoted literal inside an UPDATE of brukersporringer
 * keyed by brukerid '%', kategori and indeks, then hands it to RunCommand; the statements run
 * strictly in source order. Quotes inside the stored text are doubled, so ''J'' in the C# string
 * is stored as 'J' and '''' is stored as ''. Calls to NordeNia.gardetoDBC and
 * NordeNia.cDBFunctions run while each C# string is built, so the stored text holds the SQL
 * fragment they return at that moment, not the call itself. Tokens such as valid_objects,
 * p_feltliste_p and p_username_p are written literally.
 */
using System.Linq;

namespace WELDEBEX.Installasjon
{
    public partial class gardetoConfigSQL
    {
        /// <summary>
        /// Rewrites the stored SQL of the shared predefined queries, one UPDATE per query, so that
        /// date expressions match the database this install runs against. Each statement only
        /// updates rows that already exist. If a row with the given kategori and indeks is absent,
        /// nothing is inserted and that query keeps whatever it had before.
        /// </summary>
        private void UpdateBrukerSporringer_SQL_Tekst()
        {
            // One buffer is reused for every statement. Each assignment replaces the previous text
            // completely, so no statement can leak into the next.
            string sNavnStrPrefix = "";
            // Senest registrerte dokumenter
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select objectid, dok_ref, rev, revisjon, dok_tittel, statuskode, dok_dato, dok_filnavn, metatype, image_id, deling, reg_id, reg_dato, reg_som, meta3, meta2, meta4  from t110dok_dokument where (" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("reg_dato") + ") <= 7 and (image_id <> 0 or reg_som = ''BILDESERIE'') and (" + NordeNia.gardetoDBC.gardetoNvl("deling", "''S''") + " = ''S'' or upper(" + NordeNia.gardetoDBC.gardetoNvl("reg_id", "''NULL''") + ") = upper(user)) order by 1' where brukerid = '%' and kategori = 'IQ' and indeks = 101";
            // Each query is written separately, so a failing statement only touches its own row.
            // Whether later statements still run depends on how RunCommand handles the failure.
            RunCommand(sNavnStrPrefix);
            // Dokumenter med bilder
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select top 20 objectid, dok_ref, rev, revisjon, dok_tittel, statuskode, dok_dato, dok_filnavn, metatype, image_id, deling, reg_id, reg_dato, reg_som, meta3, meta2, meta4  from (select top(100) percent objectid, dok_ref, rev, revisjon, dok_tittel, statuskode, dok_dato, dok_filnavn, metatype, image_id, deling, reg_id, reg_dato, reg_som, meta3, meta2, meta4  from t110dok_dokument  where (image_id <> 0 or reg_som = ''BILDESERIE'')  and (" + NordeNia.gardetoDBC.gardetoNvl("deling", "''S''") + " = ''S'' or upper(" + NordeNia.gardetoDBC.gardetoNvl("reg_id", "''NULL''") + ") = upper(user)) order by reg_dato desc)  as res' where brukerid = '%' and kategori = 'IQ' and indeks = 102";
            // The query for indeks 102 has no date window. Its inner TOP(100) PERCENT block orders
            // image rows by reg_dato descending, and the outer TOP 20 keeps the first twenty that
            // pass the sharing test. That test recurs in 101, 103, 104 and later document queries:
            // deling wrapped in gardetoNvl with 'S' must equal 'S', or reg_id wrapped in
            // gardetoNvl with 'NULL' must equal the current user, both sides upper-cased.
            RunCommand(sNavnStrPrefix);
            // Senest registrerte Papirdokumenter
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select objectid, dok_ref, rev, revisjon, dok_tittel, statuskode, dok_dato, dok_filnavn, metatype, image_id, deling, reg_id, reg_dato, reg_som, meta3, fysiskdok, dok_kategori, prosj_ref, endret_av, endret_dato from t110dok_dokument  where (" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("reg_dato") + ") <= 7 and reg_som = ''Dokument''  and (" + NordeNia.gardetoDBC.gardetoNvl("deling", "''S''") + " = ''S'' or upper(" + NordeNia.gardetoDBC.gardetoNvl("reg_id", "''NULL''") + ") = upper(user)) and valid_dokpriv order by 1' where brukerid = '%' and kategori = 'DQ' and indeks = 103";
            // Indeks 103 differs from 101 in three ways. It keeps reg_som 'Dokument' rows instead
            // of image rows. It adds the literal token valid_dokpriv as a condition. Its column
            // list swaps meta2 and meta4 for fysiskdok, dok_kategori, prosj_ref, endret_av and
            // endret_dato. The window of at most 7 between the two date helper results, and the
            // order by the first column, objectid, are the same as in 101.
            RunCommand(sNavnStrPrefix);
            // Papirdokumenter
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select top(20) objectid, dok_ref, rev, revisjon, dok_tittel, statuskode, dok_dato, dok_filnavn, metatype, image_id, deling, reg_id, reg_dato, reg_som, meta3, fysiskdok, dok_kategori, prosj_ref, endret_av, endret_dato  from (select top(100) percent objectid, dok_ref, rev, revisjon, dok_tittel, statuskode, dok_dato, dok_filnavn, metatype, image_id, deling, reg_id, reg_dato, reg_som, meta3, fysiskdok, dok_kategori, prosj_ref, endret_av, endret_dato  from t110dok_dokument  where reg_som = ''Dokument''  and (" + NordeNia.gardetoDBC.gardetoNvl("deling", "''S''") + " = ''S'' or upper(" + NordeNia.gardetoDBC.gardetoNvl("reg_id", "''NULL''") + ") = upper(user)) and reg_dato is not null and valid_dokpriv order by reg_dato desc)  as res' where brukerid = '%' and kategori = 'DQ' and indeks = 104";
            // Indeks 104 is the undated counterpart of 103, built the same way as 102. Rows with a
            // null reg_dato are excluded explicitly, so they can never take one of the twenty
            // places.
            RunCommand(sNavnStrPrefix);

            // This value is a search-field definition, not a SELECT. It is a comma-separated list
            // of bracketed entries, each holding table;column;type;token, and KODE_BESKR entries
            // add an SQL lookup after them. The ; and [ ] separators and the placeholder tokens
            // must stay exactly as they are, because this code writes them verbatim.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = '[t09bestilling;bestref_k;TEKST;p_searchparam_p],[t09bestilling;bestinfo_t;TEKST;p_searchparam_p],[t09bestilling;bestdato;DATO;p_searchparam_p],[t09bestilling;rel_objectid;TEKST;p_searchparam_p],[t09bestilling;konto;TEKST;p_searchparam_p],[t09bestilling;konto;KODE_BESKR;p_searchparam_p;SQL;select kode from t154aktivitetskode where upper(navn) p_oper_p ''p_value_p''],[t09bestilling;kostnadssted;TEKST;p_searchparam_p],[t09bestilling;kostnadssted;KODE_BESKR;p_searchparam_p;SQL;select kode from t153objektkode where upper(navn) p_oper_p ''p_value_p'']' where brukerid = '%' and kategori = 'ANMODN' and indeks = 214";
            // The two KODE_BESKR entries look up different code tables, t154aktivitetskode for
            // konto and t153objektkode for kostnadssted, both matched on upper(navn). The quotes
            // around p_value_p are doubled here, so the stored text holds the token in single
            // quotes.
            RunCommand(sNavnStrPrefix);

            // Same layout as indeks 214, plus two supplier entries (lev_k). The shared entries are
            // kept word for word so that both definitions search the order table the same way.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = '[t09bestilling;bestref_k;TEKST;p_searchparam_p],[t09bestilling;bestinfo_t;TEKST;p_searchparam_p],[t09bestilling;bestdato;DATO;p_searchparam_p],[t09bestilling;rel_objectid;TEKST;p_searchparam_p],[t09bestilling;konto;TEKST;p_searchparam_p],[t09bestilling;konto;KODE_BESKR;p_searchparam_p;SQL;select kode from t154aktivitetskode where upper(navn) p_oper_p ''p_value_p''],[t09bestilling;kostnadssted;TEKST;p_searchparam_p],[t09bestilling;kostnadssted;KODE_BESKR;p_searchparam_p;SQL;select kode from t153objektkode where upper(navn) p_oper_p ''p_value_p''],[t09bestilling;lev_k;TEKST;p_searchparam_p],[t09bestilling;lev_k;KODE_BESKR;p_searchparam_p;SQL;select lev_k from t33leverandor where upper(levnavn) p_oper_p ''p_value_p'']' where brukerid = '%' and kategori = 'BESTORDER' and indeks = 217";
            // The supplier lookup follows the konto pattern but returns lev_k from t33leverandor,
            // matching upper(levnavn) against the same p_oper_p and p_value_p tokens.
            RunCommand(sNavnStrPrefix);

            // The month/year helpers render both pabegynt_dato and the current date in the same
            // format. Equality therefore means "same calendar month of the current year", not
            // "within the last 30 days". The token valid_objects is stored literally inside
            // parentheses.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select count(*) from t24jobb_historikk where (valid_objects) and systemstatus = ''L'' and " + NordeNia.gardetoDBC.gardetoMonthYearToStringC("pabegynt_dato") + " = " + NordeNia.gardetoDBC.gardetoMonthYearToStringNowC() + "' where brukerid = '%' and kategori = 'KPI' and indeks = 301";
            // Indeks 301 counts history rows with systemstatus 'L' whose pabegynt_dato gives the
            // same month/year text as now. Indeks 314 is the yearly form of this count, and 834
            // and 858 list the same two sets with p_feltliste_p instead of count(*).
            RunCommand(sNavnStrPrefix);

            // gardetoYearToInt (without C) is used on the column and gardetoYearToIntNowC on the current
            // date. Both sides must yield comparable year values for the count to be correct.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select count(*) from t119feil where (valid_objects) and " + NordeNia.gardetoDBC.gardetoYearToInt("dato") + " = " + NordeNia.gardetoDBC.gardetoYearToIntNowC() + " and type = ''F''' where brukerid = '%' and kategori = 'KPI' and indeks = 302";
            // The type 'F' counts come in pairs: 302 for the year and 309 for the month/year. 319
            // and 320 are the type 'A' versions, but 319 applies gardetoYearToIntC to dato where
            // 302 uses the helper without C.
            RunCommand(sNavnStrPrefix);

            // There are two separate windows. U/D rows count if started within 30 days and
            // reported by the current user. H rows count if their status changed within 30 days
            // and the status was set by the current user. The tokens p_userid_p stay quoted, so
            // they are compared as text.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select count(*) from t24jobb_historikk where (valid_objects) and  (((status_k in (''U'',''D'')) and ((" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("pabegynt_dato") + ") <= 30) and (rapp_id = ''p_userid_p'')) or ((status_k in (''H'')) and ((" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("statusdato") + ") <= 30) and (status_id = ''p_userid_p'')))' where brukerid = '%' and kategori = 'KPI' and indeks = 304";
            // The same two-part condition is stored again as list queries: 804, newest
            // pabegynt_dato first, and 838, without an order by. A change to the windows here has
            // to be made in all three.
            RunCommand(sNavnStrPrefix);

            // Counts history rows with systemstatus 'P' whose ansv_utf equals the p_username_p
            // token. 805 lists the same rows ordered by plan_dato, and 806 keeps only those whose
            // plan_dato is before now by the date helpers.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select count(*) from t24jobb_historikk where (valid_objects) and (systemstatus = ''P'') and (ansv_utf = ''p_username_p'')' where brukerid = '%' and kategori = 'KPI' and indeks = 305";
            RunCommand(sNavnStrPrefix);

            // The overdue test is a strict "<" on whole-day numbers. A job due today is not
            // overdue; one due yesterday is.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select count(*) from t24jobb_historikk where (valid_objects) and (systemstatus = ''P'') and (" + NordeNia.gardetoDBC.gardetoDateToIntC("ferdig_dato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + ")' where brukerid = '%' and kategori = 'KPI' and indeks = 306";
            // Indeks 306 has no user or category condition, so it counts every 'P' row within
            // valid_objects whose ferdig_dato gives a smaller helper value than now. 308 adds the
            // user match, 310 and 311 add the category filter with a year or month/year limit, and
            // 836 and 837 are the list forms of 306 and 308.
            RunCommand(sNavnStrPrefix);

            // A user matches as responsible, as executor, or through an hours row keyed on
            // p_usercode_p. Two different user tokens are involved, a name and a code, and they
            // must not be swapped.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select count(*) from t24jobb_historikk where (valid_objects) and (systemstatus = ''P'') and (" + NordeNia.gardetoDBC.gardetoDateToIntC("ferdig_dato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + ") and (ansvarlig = ''p_username_p'' or ansv_utf = ''p_username_p'' or objectid in (select objectid from t219person_timer where person_k = ''p_usercode_p''))' where brukerid = '%' and kategori = 'KPI' and indeks = 308";
            // This three-way user match, on ansvarlig, on ansv_utf, or through t219person_timer
            // with p_usercode_p, recurs in 701, 705, 814, 837, 856, 859, 868 and 886. 814
            // additionally accepts ansv_utforelse.
            RunCommand(sNavnStrPrefix);

            // Month/year count of type 'F' rows. 839 lists the same rows, newest dato first.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select count(*) from t119feil where (valid_objects) and " + NordeNia.gardetoDBC.gardetoMonthYearToStringC("dato") + " = " + NordeNia.gardetoDBC.gardetoMonthYearToStringNowC() + " and type = ''F''' where brukerid = '%' and kategori = 'KPI' and indeks = 309";
            RunCommand(sNavnStrPrefix);

            // The category filter passes a row if its jobbkat_k is one of the user's categories.
            // It also passes every row when the user has a '%' entry in t122bruk_a, which acts as
            // "all categories".
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select count(*) from t24jobb_historikk where (valid_objects) and (systemstatus = ''P'') and (" + NordeNia.gardetoDBC.gardetoDateToIntC("ferdig_dato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + ") and " + NordeNia.gardetoDBC.gardetoYearToIntC("ferdig_dato") + " = " + NordeNia.gardetoDBC.gardetoYearToIntNowC() + " and (jobbkat_k in (select jobbkat_k from t122bruk_a where brukerid = user) or ''%'' in (select jobbkat_k from t122bruk_a where brukerid = user))' where brukerid = '%' and kategori = 'KPI' and indeks = 310";
            // In 310 both date tests apply to ferdig_dato: it must be before now by
            // gardetoDateToIntC and in the current year by gardetoYearToIntC. 311 swaps the year
            // test for the month/year test. 840 and 841 are the list forms, and 840 compares the
            // year as text through the string helpers.
            RunCommand(sNavnStrPrefix);

            // Same as 310 with the year test replaced by the month/year test, so a row past its
            // ferdig_dato in an earlier month of this year is no longer counted.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select count(*) from t24jobb_historikk where (valid_objects) and (systemstatus = ''P'') and (" + NordeNia.gardetoDBC.gardetoDateToIntC("ferdig_dato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + ") and " + NordeNia.gardetoDBC.gardetoMonthYearToStringC("ferdig_dato") + " = " + NordeNia.gardetoDBC.gardetoMonthYearToStringNowC() + " and (jobbkat_k in (select jobbkat_k from t122bruk_a where brukerid = user) or ''%'' in (select jobbkat_k from t122bruk_a where brukerid = user))' where brukerid = '%' and kategori = 'KPI' and indeks = 311";
            RunCommand(sNavnStrPrefix);

            // Downtime is normalised to hours through fixed factors per unit. D (×24) is a day, U
            // (×168 = 7·24) a week, M (×720 = 30·24) a 30-day month, and A (×8760 = 365·24) a
            // 365-day year; any other unit is taken as hours. For example, 2 with unit U gives 336
            // hours. Each nedetid is wrapped in gardetoNvl(…,0), so a missing value adds 0 instead of
            // making the row's term null.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select sum(case when ned_enh = ''D'' then 24*" + NordeNia.gardetoDBC.gardetoNvl("nedetid", "0") + " when ned_enh = ''U'' then 168*" + NordeNia.gardetoDBC.gardetoNvl("nedetid", "0") + " when ned_enh = ''M'' then 720*" + NordeNia.gardetoDBC.gardetoNvl("nedetid", "0") + " when ned_enh = ''A'' then 8760*" + NordeNia.gardetoDBC.gardetoNvl("nedetid", "0") + " else " + NordeNia.gardetoDBC.gardetoNvl("nedetid", "0") + " end) nedetid from t24jobb_historikk where status_k in (''U'',''D'') and (valid_objects) and " + NordeNia.gardetoDBC.gardetoMonthYearToStringC("pabegynt_dato") + " = " + NordeNia.gardetoDBC.gardetoMonthYearToStringNowC() + "' where brukerid = '%' and kategori = 'KPI' and indeks = 312";
            // The status_k filter ('U','D') and the month/year test on pabegynt_dato match list
            // indeks 844, which shows the rows summed here but without the unit conversion. When
            // no row matches, sum returns null rather than 0.
            RunCommand(sNavnStrPrefix);

            // Same conversion as indeks 312, limited to the current calendar year.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select sum(case when ned_enh = ''D'' then 24*" + NordeNia.gardetoDBC.gardetoNvl("nedetid", "0") + " when ned_enh = ''U'' then 168*" + NordeNia.gardetoDBC.gardetoNvl("nedetid", "0") + " when ned_enh = ''M'' then 720*" + NordeNia.gardetoDBC.gardetoNvl("nedetid", "0") + " when ned_enh = ''A'' then 8760*" + NordeNia.gardetoDBC.gardetoNvl("nedetid", "0") + " else " + NordeNia.gardetoDBC.gardetoNvl("nedetid", "0") + " end) nedetid from t24jobb_historikk where status_k in (''U'',''D'') and (valid_objects) and " + NordeNia.gardetoDBC.gardetoYearToIntC("pabegynt_dato") + " = " + NordeNia.gardetoDBC.gardetoYearToIntNowC() + "' where brukerid = '%' and kategori = 'KPI' and indeks = 313";
            // As in 312, an empty set sums to null. 843 is the matching yearly list, limited to
            // nedetid above 0.
            RunCommand(sNavnStrPrefix);

            // Yearly count of systemstatus 'L' history rows. 858 lists the same rows with
            // p_feltliste_p.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select count(*) from t24jobb_historikk where (valid_objects) and systemstatus = ''L'' and " + NordeNia.gardetoDBC.gardetoYearToIntC("pabegynt_dato") + " = " + NordeNia.gardetoDBC.gardetoYearToIntNowC() + "' where brukerid = '%' and kategori = 'KPI' and indeks = 314";
            RunCommand(sNavnStrPrefix);

            // There are two date conditions. The due date must be strictly before today, and it
            // must fall in the current month and year. Together they count items overdue earlier
            // this month, so items due later this month are excluded even though they are not yet
            // done.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select count(*) from t100jobbplan where (valid_objects_jp) and (systemstatus <> ''L'') and (" + NordeNia.gardetoDBC.gardetoDateToIntC("forfdato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + ")  and " + NordeNia.gardetoDBC.gardetoMonthYearToStringC("forfdato") + " = " + NordeNia.gardetoDBC.gardetoMonthYearToStringNowC() + " and (jobbkat_k in (select jobbkat_k from t122bruk_a where brukerid = user) or ''%'' in (select jobbkat_k from t122bruk_a where brukerid = user))' where brukerid = '%' and kategori = 'KPI' and indeks = 315";
            // This is the first count over t100jobbplan, and it uses the token valid_objects_jp
            // instead of valid_objects. "systemstatus <> 'L'" also leaves out rows whose
            // systemstatus is null, because <> with null is never true.
            RunCommand(sNavnStrPrefix);

            // Yearly variant of 315. The before-now test on forfdato stays and the month/year test
            // becomes the year test, so plans overdue in any earlier month of this year count too.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select count(*) from t100jobbplan where (valid_objects_jp) and (systemstatus <> ''L'') and (" + NordeNia.gardetoDBC.gardetoDateToIntC("forfdato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + ") and " + NordeNia.gardetoDBC.gardetoYearToIntC("forfdato") + " = " + NordeNia.gardetoDBC.gardetoYearToIntNowC() + " and (jobbkat_k in (select jobbkat_k from t122bruk_a where brukerid = user) or ''%'' in (select jobbkat_k from t122bruk_a where brukerid = user))' where brukerid = '%' and kategori = 'KPI' and indeks = 316";
            RunCommand(sNavnStrPrefix);

            // Drops both the month and the year limit. Every plan in the user's categories with
            // systemstatus not 'L' and forfdato before now counts, however far back the date lies.
            // 875 lists the same rows with the display columns.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select count(*) from t100jobbplan where (valid_objects_jp) and (systemstatus <> ''L'') and (" + NordeNia.gardetoDBC.gardetoDateToIntC("forfdato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + ") and (jobbkat_k in (select jobbkat_k from t122bruk_a where brukerid = user) or ''%'' in (select jobbkat_k from t122bruk_a where brukerid = user))' where brukerid = '%' and kategori = 'KPI' and indeks = 317";
            RunCommand(sNavnStrPrefix);

            // This reads a stored figure directly rather than computing one from rows. It returns
            // as many rows as jtmaltall holds with that mttype.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select verdi_tall from jtmaltall where mttype = ''SJAUTFORTALL''' where brukerid = '%' and kategori = 'KPI' and indeks = 318";
            // The text has no valid_objects or user token, so it returns the same rows whoever
            // runs it.
            RunCommand(sNavnStrPrefix);

            // Yearly count of type 'A' rows, the counterpart of 302. 892 lists them, newest dato
            // first.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select count(*) from t119feil where (valid_objects) and " + NordeNia.gardetoDBC.gardetoYearToIntC("dato") + " = " + NordeNia.gardetoDBC.gardetoYearToIntNowC() + " and type = ''A''' where brukerid = '%' and kategori = 'KPI' and indeks = 319";
            RunCommand(sNavnStrPrefix);

            // Month/year count of type 'A' rows, paired with 309 for type 'F'. 893 lists them.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select count(*) from t119feil where (valid_objects) and " + NordeNia.gardetoDBC.gardetoMonthYearToStringC("dato") + " = " + NordeNia.gardetoDBC.gardetoMonthYearToStringNowC() + " and type = ''A''' where brukerid = '%' and kategori = 'KPI' and indeks = 320";
            RunCommand(sNavnStrPrefix);

            // A constant select: the KPI shows the literal in the text, not a figure computed from
            // any table, and it keeps that literal until this row is written again.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select 2345 from dual' where brukerid = '%' and kategori = 'KPI' and indeks = 321";
            RunCommand(sNavnStrPrefix);

            // Another constant KPI, stored the same way as 321.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select 35 from dual' where brukerid = '%' and kategori = 'KPI' and indeks = 322";
            RunCommand(sNavnStrPrefix);

            // The 30-day look-ahead uses "sysdate + 30" literally, not an gardetoDBC helper. This part
            // of the stored text is therefore the same on every database. p_feltliste_p stands in
            // the select list and is kept as a literal token.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t100jobbplan where (valid_objects_jp) and status_k not in (''F'',''B'',''U'',''I'',''D'',''H'') and systemstatus = ''P'' and forfdato < sysdate + 30 and (ansvarlig = ''p_username_p'' or ansv_utf = ''p_username_p'' or objectid in (select objectid from t219person_timer where person_k = ''p_usercode_p'')) order by forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 701";
            // Indeks 701 to 704 share the status_k exclusion list ('F','B','U','I','D','H') and
            // systemstatus 'P'. They differ only in the date and user part: 30 days ahead with the
            // user match (701), the same week (702), the same day (703), and no date limit at all
            // (704).
            RunCommand(sNavnStrPrefix);

            // The week helpers compare week numbers only. Whether the year is also taken into
            // account depends on what gardetoWeekToIntC returns.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t100jobbplan where (valid_objects_jp) and status_k not in (''F'',''B'',''U'',''I'',''D'',''H'') and systemstatus = ''P'' and " + NordeNia.gardetoDBC.gardetoWeekToIntC("forfdato") + " = " + NordeNia.gardetoDBC.gardetoWeekToIntNowC() + " order by forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 702";
            RunCommand(sNavnStrPrefix);

            // This is an equality on whole-day numbers, so it matches items due on the current day
            // regardless of time of day.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t100jobbplan where (valid_objects_jp) and status_k not in (''F'',''B'',''U'',''I'',''D'',''H'') and systemstatus = ''P'' and " + NordeNia.gardetoDBC.gardetoDateToIntC("forfdato") + " = " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " order by forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 703";
            RunCommand(sNavnStrPrefix);

            // With no date or user condition, this lists every plan that passes the shared status
            // filter, ordered by forfdato.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t100jobbplan where (valid_objects_jp) and status_k not in (''F'',''B'',''U'',''I'',''D'',''H'') and systemstatus = ''P'' order by forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 704";
            RunCommand(sNavnStrPrefix);

            // "pabegynt_dato > sysdate - 30" compares full date-times. The window is therefore the
            // last 30×24 hours, not 30 whole days.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (valid_objects) and status_k in (''U'',''D'') and systemstatus = ''L'' and pabegynt_dato > sysdate - 30 and (ansvarlig = ''p_username_p'' or ansv_utf = ''p_username_p'' or objectid in (select objectid from t219person_timer where person_k = ''p_usercode_p'')) order by pabegynt_dato' where brukerid = '%' and kategori = 'JH' and indeks = 705";
            // Rows must also have systemstatus 'L' and status_k 'U' or 'D' and pass the same
            // three-way user match as 701. They are listed oldest pabegynt_dato first.
            RunCommand(sNavnStrPrefix);

            // The three UNION branches must list the same number of columns, in the same order and
            // with compatible types. That is why the defect and nonconformity branches pad the
            // job-only fields with null. Adding a column to one branch means adding it to all
            // three. "order by 6" sorts by the dato column in each branch, newest first. UNION
            // also removes duplicate rows across the branches.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select objectid as objectid, objid as objid, navn as navn, status as systemstatus, status as status, dato as dato, ''DEFECT'' as type, ''F'' as kategori, ''DEFECT'' as variant, null as kategori2, null as js_objectid, null as jobbspes_k, null as status_k, null as bestilling, null as plan_dato, null as forf_dato, null as varighet from t119feil where type = ''F'' and (valid_objects) and (" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("dato") + ") <= 7 union select objectid as objectid, objid as objid, navn as navn, status as systemstatus, status as status, dato as dato, ''NONCONF'' as type, ''A'' as kategori, ''NONCONF'' as variant, null as kategori2, null as js_objectid, null as jobbspes_k, null as status_k, null as bestilling, null as plan_dato, null as forf_dato, null as varighet from t119feil where type = ''A'' and (valid_objects) and (" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("dato") + ") <= 7 union select objectid as objectid, objid as objid, navn as navn, systemstatus as systemstatus, status_k as status, pabegynt_dato as dato, ''HISTORY'' as type, ''J'' as kategori, jobbspes_k as variant, status_k as kategori2, js_objectid as js_objectid, jobbspes_k as jobbspes_k, status_k as status_k, bestilling as bestilling, plan_dato as plan_dato, forf_dato as forf_dato, varighet as varighet from t24jobb_historikk where (valid_objects) and (" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("pabegynt_dato") + ") <= 7 and status_k in (''U'',''D'',''I'',''H'') order by 6 desc' where brukerid = '%' and kategori = 'HENDELSE' and indeks = 801";
            // Constants tag each branch: type and variant 'DEFECT' with kategori 'F', 'NONCONF'
            // with 'A', and 'HISTORY' with 'J', where the history variant is jobbspes_k. Each
            // branch has its own 7-unit window, on dato for t119feil and on pabegynt_dato for
            // history, and the t119feil branches put status into both systemstatus and status.
            RunCommand(sNavnStrPrefix);

            // The four quotes in '''' become one empty SQL literal ('') in the stored query, which
            // gives an empty navn column. revisjon = ''0'' keeps only rows with revision text 0.
            // The left join keeps analyses that have no risk row, leaving risiko null.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p, analyse_id as objectid, kategori as type, '''' as navn, ''RCM'' as variant, ''STD'' as kategori2, r.risiko as risiko from t163rcm_analyse a left join highest_risk r on a.analyse_id = r.r_analyse_id where a.revisjon = ''0'' and (" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("utfort_dato") + ") <= 7 order by kategori, utfort_dato' where brukerid = '%' and kategori = 'ANALYSE' and indeks = 802";
            // The window of 7 between the helper results applies to utfort_dato. 901 uses the same
            // select list without a window and keeps the newest twenty by utfort_dato instead.
            RunCommand(sNavnStrPrefix);

            // paramnr >-4 and the paramnr <-3 filter in indeks 847 split t160tilstander into two
            // disjoint sets. The boundary is between -4 and -3 for integer values.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select top(20) p_feltliste_p from (select top(100) percent p_feltliste_p from t160tilstander where (valid_objects_tilst) and paramnr >-4  and siste_dato is not null order by siste_dato desc) as res ' where brukerid = '%' and kategori = 'T' and indeks = 803";
            // Only rows with a siste_dato are considered, so the twenty rows TOP(20) keeps are the
            // newest dated ones. 847 does the same for the other paramnr set under kategori
            // MALEPKT.
            RunCommand(sNavnStrPrefix);

            // List form of the KPI 304 condition, newest pabegynt_dato first. 838 stores the same
            // filter without an order by.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (valid_objects) and  (((status_k in (''U'',''D'')) and ((" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("pabegynt_dato") + ") <= 30) and (rapp_id = ''p_userid_p'')) or ((status_k in (''H'')) and ((" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("statusdato") + ") <= 30) and (status_id = ''p_userid_p''))) order by pabegynt_dato desc' where brukerid = '%' and kategori = 'HISTORY' and indeks = 804";
            RunCommand(sNavnStrPrefix);

            // Same filter as KPI 305, listed in plan_dato order.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (valid_objects) and (systemstatus = ''P'') and (ansv_utf = ''p_username_p'') order by plan_dato' where brukerid = '%' and kategori = 'J' and indeks = 805";
            RunCommand(sNavnStrPrefix);

            // Adds to 805 a strict before-now test on plan_dato, with the date helpers applied to
            // both sides.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (valid_objects) and (systemstatus = ''P'') and (" + NordeNia.gardetoDBC.gardetoDateToIntC("plan_dato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + ") and (ansv_utf = ''p_username_p'') order by plan_dato' where brukerid = '%' and kategori = 'J' and indeks = 806";
            RunCommand(sNavnStrPrefix);

            // "frist_ferdig_dato < sysdate + 1" also includes deadlines later today and up to this
            // time tomorrow, because sysdate carries the time of day.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (valid_objects) and (systemstatus <> ''L'') and frist_ferdig_dato < sysdate + 1 order by plan_dato' where brukerid = '%' and kategori = 'J' and indeks = 807";
            // Unlike the other J lists this one has no user condition. "systemstatus <> 'L'" also
            // leaves out rows with a null systemstatus.
            RunCommand(sNavnStrPrefix);

            // The inner query counts defects per objid, ordered by count descending. The outer
            // TOP(10) keeps the ten objects with the most defects. Ties at the cut-off are
            // resolved however the engine returns them.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select top(10) antall, objid from (select top(100) percent count(*) antall, objid from t119feil where (type = ''F'') and (valid_objects) group by objid order by 1 desc) as res ' where brukerid = '%' and kategori = 'F' and indeks = 808";
            // Only type 'F' rows are counted and no date limit applies. 878 and 879 are the same
            // ranking limited to 360 and 1080 helper units.
            RunCommand(sNavnStrPrefix);

            // Each dsp_ column is a scalar subquery, so it must return at most one row per job
            // plan or the whole query fails. || is used for concatenation and is stored verbatim.
            // dsp_week is year, a dash, then week, built from the gardetoDBC string helpers.
            // forfdato_n is compared to today's day number, which selects jobs due today.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.systemstatus <> ''L'' and forfdato_n = " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + "' where brukerid = '%' and kategori = 'JP' and indeks = 809";
            // The display select list that starts with jp.* is repeated in many JP queries, and
            // only the WHERE clause after "from t100jobbplan jp" changes. Here it keeps
            // systemstatus other than 'L' and forfdato_n equal to the current helper value.
            RunCommand(sNavnStrPrefix);

            // This shares the long select list with the other JP queries. If a display column
            // changes, every copy in this method has to be updated to keep the JP lists
            // consistent.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.systemstatus <> ''L'' and jp.frist_ferdig_dato < sysdate +1 order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 810";
            // Unlike 809, 845 and 846, which compare forfdato_n with the helper value, 810
            // compares frist_ferdig_dato with sysdate +1 directly and orders by jp.forfdato.
            RunCommand(sNavnStrPrefix);

            // Only the newest 20 RCM analyses by utfort_dato are shown. The inner join to
            // highest_rev drops analyses without a revision row.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select top(20) p_feltliste_p, siste_revisjon from (select top(100) percent p_feltliste_p, rev.max_revisjon as siste_revisjon from t163rcm_analyse a inner join highest_rev rev on (a.analyse_id = rev.org_analyse_id) where a.kategori = ''RCM'' order by a.utfort_dato desc) as res ' where brukerid = '%' and kategori = 'RCM' and indeks = 811";
            // Inside the stored text, kategori = ''RCM'' tests the column of t163rcm_analyse. The
            // outer "kategori = 'RCM'" belongs to the UPDATE and selects the brukersporringer row;
            // the two are separate columns that happen to share a name.
            RunCommand(sNavnStrPrefix);

            // risiko is compared as text (''3''), so the ordering is by characters. For instance,
            // '10' sorts below '3' and would not pass the test.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p, r.risiko, rev.max_revisjon as siste_revisjon from t163rcm_analyse a inner join highest_rev rev on (rev.org_analyse_id = a.analyse_id) left outer join highest_risk r on (a.analyse_id = r.r_analyse_id) where kategori = ''RCM'' and analyse_id in (select analyse_id from t166rcm_risiko where risiko > ''3'')' where brukerid = '%' and kategori = 'RCM' and indeks = 812";
            // highest_rev is inner-joined and highest_risk left-joined, so an analysis needs a
            // revision row but may lack a risk row. The risk threshold is applied through a
            // separate IN on t166rcm_risiko, not through the joined r.risiko.
            RunCommand(sNavnStrPrefix);

            // "not in (select analyse_id …)" returns nothing if that subquery yields a null
            // analyse_id. Rows are kept only when t168rcm_jobb holds no matching non-null id.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p, r.risiko, rev.max_revisjon as siste_revisjon from t163rcm_analyse a inner join highest_rev rev on (rev.org_analyse_id = a.analyse_id) left outer join highest_risk r on (a.analyse_id = r.r_analyse_id) where kategori = ''RCM'' and vedltype is not null and vedltype <> ''PKV'' and analyse_id not in (select analyse_id from t168rcm_jobb)' where brukerid = '%' and kategori = 'RCM' and indeks = 813";
            // Rows with a null vedltype fail both vedltype tests and are left out. 100001 applies
            // a similar exclusion per measure through rcm_vedltilt.
            RunCommand(sNavnStrPrefix);

            // Compared with 701, this JP query adds the display columns, replaces the status_k
            // list with systemstatus <> 'L', and also matches the user on ansv_utforelse. forfdato
            // < sysdate + 30 has no lower bound, so plans due long ago are listed too.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.systemstatus <> ''L'' and jp.forfdato < sysdate + 30 and (jp.ansvarlig = ''p_username_p'' or jp.ansv_utforelse = ''p_username_p'' or jp.ansv_utf = ''p_username_p'' or jp.objectid in (select objectid from t219person_timer where person_k = ''p_usercode_p'')) order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 814";
            RunCommand(sNavnStrPrefix);

            // Type 'A' rows whose dato lies within 7 helper units, newest first. 821 is the type
            // 'F' list with a 30-unit window.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where (" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("dato") + ") <= 7 and (type = ''A'') and (valid_objects) order by dato desc' where brukerid = '%' and kategori = 'A' and indeks = 815";
            RunCommand(sNavnStrPrefix);

            // The status letters mean different things per table and kategori. ''A'' here filters
            // order requests and must not be confused with type ''A'' on t119feil.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t09bestilling where status = ''A'' and kategori = ''ANMODN'' order by bestref_k' where brukerid = '%' and kategori = 'ANMODN' and indeks = 816";
            // 819 stores the same query with status 'GOD' in place of 'A', with the same kategori
            // and order.
            RunCommand(sNavnStrPrefix);

            // Type 'A' rows with status 'L' whose statusdato lies within 30 helper units, newest
            // statusdato first. 822 is the type 'F' version and has no order by.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where (" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("statusdato") + ") <= 30 and type = ''A'' and status = ''L'' and (valid_objects) order by statusdato desc' where brukerid = '%' and kategori = 'A' and indeks = 817";
            RunCommand(sNavnStrPrefix);

            // status not in (''L'',''A'') leaves out rows whose status is null, because NOT IN is
            // never true for null.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where opprettet_av = ''p_userid_p'' and type = ''A'' and status not in (''L'', ''A'') and (valid_objects) order by dato' where brukerid = '%' and kategori = 'A' and indeks = 818";
            // The same filter appears with small changes: 862 drops the opprettet_av test, 871
            // replaces it with ansvarlig = p_username_p, and 890 keeps opprettet_av but drops the
            // status test.
            RunCommand(sNavnStrPrefix);

            // Same as 816 with status 'GOD'.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t09bestilling where status = ''GOD'' and kategori = ''ANMODN'' order by bestref_k' where brukerid = '%' and kategori = 'ANMODN' and indeks = 819";
            RunCommand(sNavnStrPrefix);

            // This is ordered first by kategori and then by reference, so the user's requests are
            // grouped by kind.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t09bestilling where opprettet_av = ''p_userid_p''  and kategori <> ''MANUAL'' order by kategori, bestref_k' where brukerid = '%' and kategori = 'ANMODN' and indeks = 820";
            // No status filter applies: every row created by p_userid_p is listed except kategori
            // 'MANUAL'. 861 also leaves out 'MANUAL' but matches on kost_ansvarlig or on an order
            // line's person_k.
            RunCommand(sNavnStrPrefix);

            // Type 'F' counterpart of 815 with a 30-unit window on dato, newest first.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where (" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("dato") + ") <= 30 and (type = ''F'') and (valid_objects) order by dato desc' where brukerid = '%' and kategori = 'F' and indeks = 821";
            RunCommand(sNavnStrPrefix);

            // Type 'F' rows with status 'L' and statusdato within 30 helper units. Without an
            // order by, the database decides the row order.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where (" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("statusdato") + ") <= 30 and type = ''F'' and status = ''L'' and (valid_objects)' where brukerid = '%' and kategori = 'F' and indeks = 822";
            RunCommand(sNavnStrPrefix);

            // Type 'F' rows created by p_userid_p whose status is not 'L'. A null status fails
            // '<>' and is not listed. 863 is the same filter without the creator test.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where opprettet_av = ''p_userid_p'' and type = ''F'' and status <> ''L'' and (valid_objects)' where brukerid = '%' and kategori = 'F' and indeks = 823";
            RunCommand(sNavnStrPrefix);

            // The query has no filter and lists every user.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select brukerid Brukernavn, Navn from t11bruker' where brukerid = '%' and kategori = 'DL' and indeks = 824";
            // Columns are aliased Brukernavn and Navn, and no order by is given.
            RunCommand(sNavnStrPrefix);

            // The two limit checks return 1 when a value is outside its lower (N) or upper (O)
            // bound. A row is listed if either bound is breached.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t160tilstander where (jobt_dbpk.checkcondlimit(siste_verdi, nedre_verdi,''N'') = 1 or jobt_dbpk.checkcondlimit(siste_verdi, ovre_verdi, ''O'') = 1) and paramnr >-4  and (valid_objects_tilst) order by siste_dato desc' where brukerid = '%' and kategori = 'T' and indeks = 825";
            // jobt_dbpk.checkcondlimit decides whether a bound is breached; the query only tests
            // for the result 1. It uses the same paramnr >-4 limit as 803.
            RunCommand(sNavnStrPrefix);

            // Rows of kategori 'BESTORDER' with status 'O' or 'F', ordered by bestref_k. 828 lists
            // status 'B' the same way.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t09bestilling where status in (''O'',''F'') and kategori = ''BESTORDER'' order by bestref_k' where brukerid = '%' and kategori = 'BESTORDER' and indeks = 827";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t09bestilling where status in (''B'') and kategori = ''BESTORDER'' order by bestref_k' where brukerid = '%' and kategori = 'BESTORDER' and indeks = 828";
            RunCommand(sNavnStrPrefix);

            // Same display columns as 809. The WHERE clause keeps systemstatus other than 'L' and
            // status_k 'U', 'I', 'D' or 'H'. 898 narrows this to 'U' and 'D'.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.systemstatus <> ''L'' and jp.status_k in (''U'',''I'',''D'',''H'')' where brukerid = '%' and kategori = 'JP' and indeks = 832";
            RunCommand(sNavnStrPrefix);

            // History rows flagged bestilling 'B' where ansvarlig is p_username_p, latest
            // forf_dato first. 842 matches ansv_utf instead, and 877 and 876 add systemstatus <>
            // 'L' to 833 and 842.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (bestilling = ''B'') and (ansvarlig = ''p_username_p'') order by forf_dato desc' where brukerid = '%' and kategori = 'J' and indeks = 833";
            RunCommand(sNavnStrPrefix);

            // List form of KPI 301. The extra parentheses around the whole condition do not change
            // its meaning.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where ((valid_objects) and systemstatus = ''L'' and " + NordeNia.gardetoDBC.gardetoMonthYearToStringC("pabegynt_dato") + " = " + NordeNia.gardetoDBC.gardetoMonthYearToStringNowC() + ")' where brukerid = '%' and kategori = 'HISTORY' and indeks = 834";
            RunCommand(sNavnStrPrefix);

            // List form of KPI 302, newest dato first.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where (valid_objects) and " + NordeNia.gardetoDBC.gardetoYearToIntC("dato") + " = " + NordeNia.gardetoDBC.gardetoYearToIntNowC() + " and type = ''F'' order by dato desc' where brukerid = '%' and kategori = 'F' and indeks = 835";
            RunCommand(sNavnStrPrefix);

            // List form of KPI 306, without an order by.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (valid_objects) and (systemstatus = ''P'') and (" + NordeNia.gardetoDBC.gardetoDateToIntC("ferdig_dato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + ")' where brukerid = '%' and kategori = 'J' and indeks = 836";
            RunCommand(sNavnStrPrefix);

            // List form of KPI 308, with the same three-way user match.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (valid_objects) and (systemstatus = ''P'') and (" + NordeNia.gardetoDBC.gardetoDateToIntC("ferdig_dato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + ") and (ansvarlig = ''p_username_p'' or ansv_utf = ''p_username_p'' or objectid in (select objectid from t219person_timer where person_k = ''p_usercode_p''))' where brukerid = '%' and kategori = 'J' and indeks = 837";
            RunCommand(sNavnStrPrefix);

            // Same filter as 804 without an order by.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (valid_objects) and  (((status_k in (''U'',''D'')) and ((" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("pabegynt_dato") + ") <= 30) and (rapp_id = ''p_userid_p'')) or ((status_k in (''H'')) and ((" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("statusdato") + ") <= 30) and (status_id = ''p_userid_p'')))' where brukerid = '%' and kategori = 'J' and indeks = 838";
            RunCommand(sNavnStrPrefix);

            // List form of KPI 309, newest dato first.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where (valid_objects) and " + NordeNia.gardetoDBC.gardetoMonthYearToStringC("dato") + " = " + NordeNia.gardetoDBC.gardetoMonthYearToStringNowC() + " and type = ''F'' order by dato desc' where brukerid = '%' and kategori = 'F' and indeks = 839";
            RunCommand(sNavnStrPrefix);

            // List form of KPI 310, except that the year is compared as text through
            // gardetoYearToStringC and gardetoYearToStringNowC instead of the integer helpers.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (valid_objects) and (systemstatus = ''P'') and (" + NordeNia.gardetoDBC.gardetoDateToIntC("ferdig_dato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " and " + NordeNia.gardetoDBC.gardetoYearToStringC("ferdig_dato") + " = " + NordeNia.gardetoDBC.gardetoYearToStringNowC() + " and (jobbkat_k in (select jobbkat_k from t122bruk_a where brukerid = user) or ''%'' in (select jobbkat_k from t122bruk_a where brukerid = user)))' where brukerid = '%' and kategori = 'J' and indeks = 840";
            RunCommand(sNavnStrPrefix);

            // List form of KPI 311.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (valid_objects) and (systemstatus = ''P'') and (" + NordeNia.gardetoDBC.gardetoDateToIntC("ferdig_dato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " and " + NordeNia.gardetoDBC.gardetoMonthYearToStringC("ferdig_dato") + " = " + NordeNia.gardetoDBC.gardetoMonthYearToStringNowC() + " and (jobbkat_k in (select jobbkat_k from t122bruk_a where brukerid = user) or ''%'' in (select jobbkat_k from t122bruk_a where brukerid = user)))' where brukerid = '%' and kategori = 'J' and indeks = 841";
            RunCommand(sNavnStrPrefix);

            // Like 833 but matching ansv_utf, with no systemstatus condition.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (bestilling = ''B'') and (ansv_utf = ''p_username_p'') order by forf_dato desc' where brukerid = '%' and kategori = 'J' and indeks = 842";
            RunCommand(sNavnStrPrefix);

            // Until a later statement runs, 843 holds this text: the yearly pabegynt_dato test of
            // KPI 313 through the C helpers, plus nedetid wrapped in gardetoNvl above 0, newest
            // first.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where status_k in (''U'',''D'') and (valid_objects) and " + NordeNia.gardetoDBC.gardetoYearToIntC("pabegynt_dato") + " =  " + NordeNia.gardetoDBC.gardetoYearToIntNowC() + " and " + NordeNia.gardetoDBC.gardetoNvl("nedetid", "0") + " > 0 order by pabegynt_dato desc' where brukerid = '%' and kategori = 'HISTORY' and indeks = 843";
            RunCommand(sNavnStrPrefix);

            // Holds the monthly counterpart with the C month/year helpers until a later statement
            // writes 844 again.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where status_k in (''U'',''D'') and (valid_objects) and " + NordeNia.gardetoDBC.gardetoMonthYearToStringC("pabegynt_dato") + " = " + NordeNia.gardetoDBC.gardetoMonthYearToStringNowC() + " and " + NordeNia.gardetoDBC.gardetoNvl("nedetid", "0") + " > 0  order by pabegynt_dato desc' where brukerid = '%' and kategori = 'HISTORY' and indeks = 844";
            RunCommand(sNavnStrPrefix);

            // Overdue (forfdato_n before today) and future (indeks 846, after today) exclude each
            // other. Together with indeks 809 (today) they cover every job plan that has a due-day
            // number.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.systemstatus <> ''L'' and forfdato_n < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + "' where brukerid = '%' and kategori = 'JP' and indeks = 845";
            RunCommand(sNavnStrPrefix);

            // Same display columns as 845, with forfdato_n after the helper value instead of
            // before it.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.systemstatus <> ''L'' and forfdato_n > " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + "' where brukerid = '%' and kategori = 'JP' and indeks = 846";
            RunCommand(sNavnStrPrefix);

            // Uses the paramnr set that 803 does not, under kategori MALEPKT, again keeping the
            // newest twenty by siste_dato.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select top(20) p_feltliste_p from (select top(100) percent p_feltliste_p from t160tilstander where (valid_objects_tilst) and paramnr <-3  and siste_dato is not null order by siste_dato desc) as res ' where brukerid = '%' and kategori = 'MALEPKT' and indeks = 847";
            RunCommand(sNavnStrPrefix);

            // UNION (not UNION ALL) merges manual entries (MAN) with order consumption (AO).
            // Identical rows from both sources collapse into one. objectid = 0 limits the manual
            // branch to entries not tied to a job.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select ''MAN'' opphav, kode resdel_k, dato dato, antall antall, lager reslager_k, reg_av reg_av, reg_dato reg_dato, pris pris, basval_pris basval_pris, valuta_k valuta_k from t135ressurser where restype = ''R'' and objectid = 0 union select ''AO'' opphav,resdel_k resdel_k,  dato dato, antall antall, reslager_k reslager_k, reg_av reg_av, reg_dato reg_dato, pris pris, basval_pris basval_pris, valuta_k valuta_k from resdelbruk_brukt' where brukerid = '%' and kategori = 'RESCONSUM' and indeks = 848";
            // opphav is 'MAN' in one branch and 'AO' in the other, so two rows from different
            // branches always differ in that column. UNION can therefore only merge duplicates
            // within the same branch. Both branches alias their columns to the same names so that
            // the UNION lines up.
            RunCommand(sNavnStrPrefix);

            // Month/year version of 848. The test is repeated in each branch, because a WHERE
            // clause applies only to its own branch.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select ''MAN'' opphav, kode resdel_k, dato dato, antall antall, lager reslager_k, reg_av reg_av, reg_dato reg_dato, pris pris, basval_pris basval_pris, valuta_k valuta_k from t135ressurser where restype = ''R'' and objectid = 0 and " + NordeNia.gardetoDBC.gardetoMonthYearToStringC("dato") + " = " + NordeNia.gardetoDBC.gardetoMonthYearToStringNowC() + " union select ''AO'' opphav,resdel_k resdel_k,  dato dato, antall antall, reslager_k reslager_k, reg_av reg_av, reg_dato reg_dato, pris pris, basval_pris basval_pris, valuta_k valuta_k from resdelbruk_brukt where " + NordeNia.gardetoDBC.gardetoMonthYearToStringC("dato") + " = " + NordeNia.gardetoDBC.gardetoMonthYearToStringNowC() + "' where brukerid = '%' and kategori = 'RESCONSUM' and indeks = 849";
            RunCommand(sNavnStrPrefix);

            // Yearly version of 848. The closing "order by dato desc" sorts the combined result of
            // both branches.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select ''MAN'' opphav, kode resdel_k, dato dato, antall antall, lager reslager_k, reg_av reg_av, reg_dato reg_dato, pris pris, basval_pris basval_pris, valuta_k valuta_k from t135ressurser where restype = ''R'' and objectid = 0 and " + NordeNia.gardetoDBC.gardetoYearToIntC("dato") + " = " + NordeNia.gardetoDBC.gardetoYearToIntNowC() + " union select ''AO'' opphav,resdel_k resdel_k,  dato dato, antall antall, reslager_k reslager_k, reg_av reg_av, reg_dato reg_dato, pris pris, basval_pris basval_pris, valuta_k valuta_k from resdelbruk_brukt where " + NordeNia.gardetoDBC.gardetoYearToIntC("dato") + " = " + NordeNia.gardetoDBC.gardetoYearToIntNowC() + " order by dato desc' where brukerid = '%' and kategori = 'RESCONSUM' and indeks = 850";
            RunCommand(sNavnStrPrefix);

            // The window runs from today up to 30 days ahead, inclusive at both ends. For example,
            // with today as day 1000, days 1000 to 1030 are kept.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select objectid, kategori, dato, antall, resdel_k, reslager_k from resdelbruk_planlagt where (" + NordeNia.gardetoDBC.gardetoDateToIntC("dato") + " >= " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + ") and ((" + NordeNia.gardetoDBC.gardetoDateToIntC("dato") + " - (" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + ") <= 30)) order by dato' where brukerid = '%' and kategori = 'RESPLANNED' and indeks = 851";
            // There is no valid_objects or user condition, and rows are listed in dato order.
            RunCommand(sNavnStrPrefix);

            // t09behovsmelding rows created by p_userid_p, ordered by behovsmelding_ref.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t09behovsmelding where opprettet_av = ''p_userid_p'' order by behovsmelding_ref' where brukerid = '%' and kategori = 'BEHOV' and indeks = 852";
            RunCommand(sNavnStrPrefix);

            // Rows where godkjent or avvist is 'J'. 854 is the exact complement, rows where
            // neither is 'J', so together the two cover every row.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t09behovsmelding where godkjent = ''J'' or avvist = ''J'' order by behovsmelding_ref' where brukerid = '%' and kategori = 'BEHOV' and indeks = 853";
            RunCommand(sNavnStrPrefix);

            // Both flags are tested for null explicitly. Without that, "<> ''J''" would drop rows
            // where a flag was never set.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t09behovsmelding where (godkjent is null or godkjent <> ''J'') and (avvist is null or avvist <> ''J'') order by behovsmelding_ref' where brukerid = '%' and kategori = 'BEHOV' and indeks = 854";
            RunCommand(sNavnStrPrefix);

            // Unlike most JP lists this requires systemstatus = 'P' rather than <> 'L', limits
            // forfdato_n to the current helper value as in 809, and matches the user only through
            // ansv_utf.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.systemstatus = ''P'' and forfdato_n = " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " and jp.ansv_utf = ''p_username_p''' where brukerid = '%' and kategori = 'JP' and indeks = 855";
            RunCommand(sNavnStrPrefix);

            // This adds a requirement that the job plan appears among history rows flagged
            // bestilling = ''B''. The 30-day and user conditions are the same as in indeks 814.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.objectid in (select objectid from t24jobb_historikk where  bestilling = ''B'') and jp.systemstatus <> ''L'' and jp.forfdato < sysdate + 30 and (jp.ansvarlig = ''p_username_p'' or jp.ansv_utf = ''p_username_p'' or jp.objectid in (select objectid from t219person_timer where person_k = ''p_usercode_p''))' where brukerid = '%' and kategori = 'JP' and indeks = 856";
            // The bestilling test goes through an IN on objectid in t24jobb_historikk, so a plan
            // qualifies when any history row with its objectid has bestilling 'B'.
            RunCommand(sNavnStrPrefix);

            // t142mottak rows whose status is neither 'A' nor 'L' and whose ansvar_k is null. A
            // null status fails NOT IN and is not listed. 891 stores the identical text, and 896
            // replaces the null test with ansvar_k = p_usercode_p.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select * from t142mottak where status not in (''A'',''L'') and ansvar_k is null order by dato' where brukerid = '%' and kategori = 'MOTTAK' and indeks = 857";
            RunCommand(sNavnStrPrefix);

            // List form of KPI 314.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (valid_objects) and systemstatus = ''L'' and " + NordeNia.gardetoDBC.gardetoYearToIntC("pabegynt_dato") + " = " + NordeNia.gardetoDBC.gardetoYearToIntNowC() + "' where brukerid = '%' and kategori = 'HISTORY' and indeks = 858";
            RunCommand(sNavnStrPrefix);

            // Plans with status_k 'J' that pass the three-way user match, ordered by jp.forfdato.
            // 860 drops the user match and lists every such plan.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.status_k = ''J'' and (jp.ansvarlig = ''p_username_p'' or jp.ansv_utf = ''p_username_p'' or jp.objectid in (select objectid from t219person_timer where person_k = ''p_usercode_p'')) order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 859";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.status_k = ''J'' order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 860";
            RunCommand(sNavnStrPrefix);

            // The second test looks for an order line of the same order (bl.bestref_k =
            // b.bestref_k) whose person_k is p_usercode_p. The IN is true exactly when such a line
            // exists.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t09bestilling b where b.kategori <> ''MANUAL''  and (b.kost_ansvarlig = ''p_usercode_p'' or ''p_usercode_p'' in (select bl.person_k from t10bestillings_linje bl where bl.person_k=''p_usercode_p'' and bl.bestref_k=b.bestref_k))' where brukerid = '%' and kategori = 'ANMODN' and indeks = 861";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where type = ''A'' and status not in (''L'', ''A'') and (valid_objects) order by dato' where brukerid = '%' and kategori = 'A' and indeks = 862";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where type = ''F'' and status <> ''L'' and (valid_objects)' where brukerid = '%' and kategori = 'F' and indeks = 863";
            RunCommand(sNavnStrPrefix);

            // Same conditions as KPI 315, listed with the display columns.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and (jp.systemstatus <> ''L'') and (" + NordeNia.gardetoDBC.gardetoDateToIntC("jp.forfdato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " and " + NordeNia.gardetoDBC.gardetoMonthYearToStringC("jp.forfdato") + " = " + NordeNia.gardetoDBC.gardetoMonthYearToStringNowC() + " and (jp.jobbkat_k in (select jobbkat_k from t122bruk_a where brukerid = user) or ''%'' in (select jobbkat_k from t122bruk_a where brukerid = user)))' where brukerid = '%' and kategori = 'JP' and indeks = 864";
            RunCommand(sNavnStrPrefix);

            // Same conditions as KPI 316, except that the year is compared as text through
            // gardetoYearToStringC and gardetoYearToStringNowC.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and (systemstatus <> ''L'') and (" + NordeNia.gardetoDBC.gardetoDateToIntC("jp.forfdato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " and " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " = " + NordeNia.gardetoDBC.gardetoYearToStringNowC() + " and (jp.jobbkat_k in (select jobbkat_k from t122bruk_a where brukerid = user) or ''%'' in (select jobbkat_k from t122bruk_a where brukerid = user)))' where brukerid = '%' and kategori = 'JP' and indeks = 865";
            RunCommand(sNavnStrPrefix);

            // Three tables joined with comma syntax. d.indeks = 1 keeps only the value rows with
            // that indeks, shown as adresse. A form with no such value row is not listed, since
            // every join condition must hold.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select k.ledetekst_lang ledetekst_lang, d.verdi adresse, s.kvittert_av kvittert_av, s.kvittert_dato kvittert_dato, s.skjemaid skjemaid, s.kategori kategori from t264kvittskjema s, t265kvittskjemaer k, t262kvittskjema_verdi d where s.kategori = k.kategori and d.indeks = 1 and d.skjemaid = s.skjemaid' where brukerid = '%' and kategori = 'KVSKJ' and indeks = 866";
            RunCommand(sNavnStrPrefix);

            // The bestilling 'B' test of 856 without its date and user conditions.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.objectid in (select objectid from t24jobb_historikk where  bestilling = ''B'') and jp.systemstatus <> ''L''' where brukerid = '%' and kategori = 'JP' and indeks = 867";
            RunCommand(sNavnStrPrefix);

            // systemstatus must be outside ('B','L'), and the user must pass the three-way match;
            // rows are listed in forfdato order. 869 uses the same status test with a department
            // match.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.systemstatus not in(''B'', ''L'') and (jp.ansvarlig = ''p_username_p'' or jp.ansv_utf = ''p_username_p'' or jp.objectid in (select objectid from t219person_timer where person_k = ''p_usercode_p'')) order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 868";
            RunCommand(sNavnStrPrefix);

            // A plan matches when either jobbkat_k or utf_avd equals p_userdep_p.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.systemstatus not in(''B'', ''L'') and (jp.jobbkat_k = ''p_userdep_p'' or jp.utf_avd = ''p_userdep_p'') order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 869";
            RunCommand(sNavnStrPrefix);

            // The job-history branch matches two jobbspes_k values, one of which contains §. The
            // file encoding has to preserve that character for the stored query to keep matching.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select objectid as objectid, objid as objid, navn as navn, status as systemstatus, status as status, dato as dato, ''DEFECT'' as type, ''F'' as kategori, ''DEFECT'' as variant,null as kategori2, null as js_objectid, null as jobbspes_k, null as status_k, null as bestilling, null as plan_dato, null as forf_dato, null as varighet from t119feil where type = ''F'' and status <> ''L'' and avd = ''p_userdep_p'' and (valid_objects) union select objectid as objectid, objid as objid, navn as navn, systemstatus as systemstatus, status_k as status, pabegynt_dato as dato, ''WORKORDER'' as type, ''J'' as kategori, jobbspes_k as variant, status_k as kategori2, js_objectid as js_objectid, jobbspes_k as jobbspes_k, status_k as status_k, bestilling as bestilling, plan_dato as plan_dato, forf_dato as forf_dato, varighet as varighet from t24jobb_historikk where (valid_objects) and (jobbkat_k = ''p_userdep_p'' or utf_avd = ''p_userdep_p'') and jobbspes_k in (''**'',''§*'') and systemstatus <> ''L'' order by 6 desc' where brukerid = '%' and kategori = 'HENDELSE' and indeks = 870";
            // The defect branch matches the department on avd, and the history branch on jobbkat_k
            // or utf_avd, both through p_userdep_p. Unlike 801, neither branch has a date window.
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where type = ''A'' and status not in (''L'', ''A'') and ansvarlig = ''p_username_p'' and (valid_objects) order by dato' where brukerid = '%' and kategori = 'A' and indeks = 871";
            RunCommand(sNavnStrPrefix);

            // Type 'A' rows with status 'A', exactly the status that 818, 862 and 871 exclude.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where type = ''A'' and status in (''A'') and (valid_objects) order by dato' where brukerid = '%' and kategori = 'A' and indeks = 872";
            RunCommand(sNavnStrPrefix);

            // This groups by every listed column, so each row counts one combination where the
            // specification and the plan disagree on the last completion.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select k1, k2, k3, k4, k5, k6, k7, k8, jobbspes_k, overskrift, sist_utf_spes, sist_utf_job, count(*) ant_i_jobbplan from t100jobbplan where sist_utf_spes <> sist_utf_job group by k1, k2, k3, k4, k5, k6, k7, k8, jobbspes_k, overskrift, sist_utf_spes, sist_utf_job' where brukerid = '%' and kategori = 'SJEKKJP' and indeks = 873";
            // A row where either sist_utf column is null fails '<>' and is not counted.
            RunCommand(sNavnStrPrefix);

            // Same shape as 873, comparing neste_dato_spes with neste_dato_job. Rows where either
            // is null are again left out.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select k1, k2, k3, k4, k5, k6, k7, k8, jobbspes_k, overskrift, neste_dato_spes, neste_dato_job, count(*) ant_i_jobbplan from t100jobbplan where neste_dato_spes <> neste_dato_job group by k1, k2, k3, k4, k5, k6, k7, k8, jobbspes_k, overskrift, neste_dato_spes, neste_dato_job' where brukerid = '%' and kategori = 'SJEKKJP' and indeks = 874";
            RunCommand(sNavnStrPrefix);

            // List form of KPI 317 with the display columns.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and (jp.systemstatus <> ''L'') and (" + NordeNia.gardetoDBC.gardetoDateToIntC("jp.forfdato") + " < " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " and (jp.jobbkat_k in (select jobbkat_k from t122bruk_a where brukerid = user) or ''%'' in (select jobbkat_k from t122bruk_a where brukerid = user)))' where brukerid = '%' and kategori = 'JP' and indeks = 875";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (bestilling = ''B'') and systemstatus <> ''L'' and (ansv_utf = ''p_username_p'') order by forf_dato desc' where brukerid = '%' and kategori = 'J' and indeks = 876";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (bestilling = ''B'') and systemstatus <> ''L'' and (ansvarlig = ''p_username_p'') order by forf_dato desc' where brukerid = '%' and kategori = 'J' and indeks = 877";
            RunCommand(sNavnStrPrefix);

            // "<= 360" and "<= 1080" (indeks 879) are day counts on whole-day numbers, giving a
            // 360-day and a 1080-day window rather than calendar years.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select top(10) antall, objid from (select top(100) percent count(*) antall, objid from t119feil where (" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("dato") + ") <= 360 and (type = ''F'') and (valid_objects) group by objid order by 1 desc) as res ' where brukerid = '%' and kategori = 'F' and indeks = 878";
            // Only type 'F' rows inside the 360-unit window are grouped, so an object whose
            // defects are all older drops out of this ranking.
            RunCommand(sNavnStrPrefix);

            // Apart from the window size, 879 is identical to 878.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select top(10) antall, objid from (select top(100) percent count(*) antall, objid from t119feil where (" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - " + NordeNia.gardetoDBC.gardetoDateToIntC("dato") + ") <= 1080 and (type = ''F'') and (valid_objects) group by objid order by 1 desc) as res ' where brukerid = '%' and kategori = 'F' and indeks = 879";
            RunCommand(sNavnStrPrefix);

            // Forms where ansvarlig is p_username_p, joined to t265kvittskjemaer by kategori for
            // ledetekst_lang. Unlike 866, no value row is joined, so forms without values are
            // listed too.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select k.ledetekst_lang ledetekst_lang, s.kvittert_av kvittert_av, s.kvittert_dato kvittert_dato, s.skjemaid skjemaid, s.kategori kategori, s.objectid from t264kvittskjema s, t265kvittskjemaer k where s.kategori = k.kategori and s.ansvarlig = ''p_username_p''' where brukerid = '%' and kategori = 'KVSKJANSV' and indeks = 880";
            RunCommand(sNavnStrPrefix);

            // The status_k exclusion list is longer than in 701 to 704 and adds 'C', 'E', 'G',
            // 'P', 'S' and 'J'. A null status_k fails NOT IN and is not listed.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.status_k not in (''F'',''B'', ''C'', ''E'',''G'',''U'',''I'',''D'',''H'',''P'',''S'', ''J'') and jp.systemstatus = ''P'' order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 881";
            RunCommand(sNavnStrPrefix);

            // p_aar_p and p_periode_p are stored unquoted, so they must end up as numbers when the
            // query runs.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t09bestilling where kategori = ''ANMODN'' and  bestref_k in (select bestref_k from t10bestillings_linje where rel_bestref_k is null and person_k = ''p_usercode_p'' and oko_aar = p_aar_p and oko_periode = p_periode_p)' where brukerid = '%' and kategori = 'ANMODN' and indeks = 882";
            // The IN subquery keeps only order lines whose rel_bestref_k is null, whose person_k
            // is p_usercode_p, and whose oko_aar and oko_periode equal the two unquoted tokens.
            RunCommand(sNavnStrPrefix);

            // Same filter and order as 104 with a shorter column list. The inner select also
            // returns fysiskdok, which the outer list leaves out.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select top(20) objectid, dok_ref, rev, revisjon, dok_tittel, dok_dato, dok_filnavn, metatype, image_id, deling, reg_id, reg_dato, reg_som, meta3  from (select top(100) percent objectid, dok_ref, rev, revisjon, dok_tittel, dok_dato, dok_filnavn, metatype, image_id, deling, reg_id, reg_dato, reg_som, meta3, fysiskdok from t110dok_dokument  where reg_som = ''Dokument''  and (" + NordeNia.gardetoDBC.gardetoNvl("deling", "''S''") + " = ''S'' or upper(" + NordeNia.gardetoDBC.gardetoNvl("reg_id", "''NULL''") + ") = upper(user)) and reg_dato is not null and valid_dokpriv order by reg_dato desc)  as res' where brukerid = '%' and kategori = 'DQ' and indeks = 883";
            RunCommand(sNavnStrPrefix);

            // Newest twenty utstyr rows with kategori 'R' and nivaa above 2, by opprettet_dato.
            // 919 keeps only nivaa 3 and returns every column.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select top(20) p_feltliste_p from (select top(100) percent p_feltliste_p from utstyr where kategori =''R'' and nivaa > 2 order by opprettet_dato desc) as res ' where brukerid = '%' and kategori = 'UTSTYR' and indeks = 884";
            RunCommand(sNavnStrPrefix);

            // Newest twenty utstyr rows with kategori 'EIENDOM', by opprettet_dato.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select top(20) p_feltliste_p from (select top(100) percent p_feltliste_p from utstyr where kategori =''EIENDOM'' order by opprettet_dato desc) as res ' where brukerid = '%' and kategori = 'UTSTYR' and indeks = 885";
            RunCommand(sNavnStrPrefix);

            // Three-way user match with systemstatus <> 'L' and no date limit, unlike 814, which
            // stops at forfdato < sysdate + 30.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.systemstatus <> ''L'' and (jp.ansvarlig = ''p_username_p'' or jp.ansv_utf = ''p_username_p'' or jp.objectid in (select objectid from t219person_timer where person_k = ''p_usercode_p'')) order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 886";
            RunCommand(sNavnStrPrefix);

            // Like 883 with more columns: dok_kategori, prosj_ref, endret_av, endret_dato, meta1,
            // meta2 and meta4.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select top(20) objectid, dok_ref, rev, revisjon, dok_tittel, dok_dato, dok_filnavn, metatype, image_id, deling, reg_id, reg_dato, reg_som, meta3, dok_kategori, prosj_ref, endret_av, endret_dato, meta1, meta2,meta4  from (select top(100) percent objectid, dok_ref, rev, revisjon, dok_tittel, dok_dato, dok_filnavn, metatype, image_id, deling, reg_id, reg_dato, reg_som, meta3, dok_kategori, prosj_ref, endret_av, endret_dato, meta1, meta2,meta4  from t110dok_dokument  where reg_som = ''Dokument''  and (" + NordeNia.gardetoDBC.gardetoNvl("deling", "''S''") + " = ''S'' or upper(" + NordeNia.gardetoDBC.gardetoNvl("reg_id", "''NULL''") + ") = upper(user)) and reg_dato is not null and valid_dokpriv order by reg_dato desc)  as res' where brukerid = '%' and kategori = 'DQ' and indeks = 887";
            RunCommand(sNavnStrPrefix);

            // "reg_dato < sysdate + 1 and reg_dato > sysdate - 8" is a date-time window of roughly
            // the last eight days, up to one day ahead. Incoming (I) and outgoing (U, indeks 889)
            // differ only in retning.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select objectid, dok_ref, rev, revisjon, dok_tittel, dok_dato, dok_filnavn, metatype, image_id, deling, reg_id, reg_dato, reg_som, meta3, fysiskdok from t110dok_dokument  where reg_som = ''Dokument'' and retning = ''I''  and (gt_pers_k = ''p_usercode_p'' or sbh_person_k = ''p_usercode_p'' or objectid in (select objectid from t150dok_kopi where person_k = ''p_usercode_p'')) and (" + NordeNia.gardetoDBC.gardetoNvl("deling", "''S''") + " = ''S'' or upper(" + NordeNia.gardetoDBC.gardetoNvl("reg_id", "''NULL''") + ") = upper(user)) and reg_dato < sysdate +  1 and reg_dato > sysdate - 8 and valid_dokpriv order by reg_dato desc' where brukerid = '%' and kategori = 'DQ' and indeks = 888";
            // The person test accepts gt_pers_k, sbh_person_k, or a row in t150dok_kopi with
            // person_k equal to p_usercode_p. The sharing test and valid_dokpriv still apply on
            // top of it.
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select objectid, dok_ref, rev, revisjon, dok_tittel, dok_dato, dok_filnavn, metatype, image_id, deling, reg_id, reg_dato, reg_som, meta3, fysiskdok from t110dok_dokument  where reg_som = ''Dokument'' and retning = ''U''  and (gt_pers_k = ''p_usercode_p'' or sbh_person_k = ''p_usercode_p'' or objectid in (select objectid from t150dok_kopi where person_k = ''p_usercode_p'')) and (" + NordeNia.gardetoDBC.gardetoNvl("deling", "''S''") + " = ''S'' or upper(" + NordeNia.gardetoDBC.gardetoNvl("reg_id", "''NULL''") + ") = upper(user)) and reg_dato < sysdate +  1 and reg_dato > sysdate - 8 and valid_dokpriv order by reg_dato desc' where brukerid = '%' and kategori = 'DQ' and indeks = 889";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where opprettet_av = ''p_userid_p'' and type = ''A'' and (valid_objects) order by dato' where brukerid = '%' and kategori = 'A' and indeks = 890";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select * from t142mottak where status not in (''A'',''L'') and ansvar_k is null order by dato' where brukerid = '%' and kategori = 'MOTTAK' and indeks = 891";
            RunCommand(sNavnStrPrefix);

            // List form of KPI 319, newest dato first.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where (valid_objects) and " + NordeNia.gardetoDBC.gardetoYearToIntC("dato") + " = " + NordeNia.gardetoDBC.gardetoYearToIntNowC() + " and type = ''A'' order by dato desc' where brukerid = '%' and kategori = 'A' and indeks = 892";
            RunCommand(sNavnStrPrefix);

            // List form of KPI 320, newest dato first.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where (valid_objects) and " + NordeNia.gardetoDBC.gardetoMonthYearToStringC("dato") + " = " + NordeNia.gardetoDBC.gardetoMonthYearToStringNowC() + " and type = ''A'' order by dato desc' where brukerid = '%' and kategori = 'A' and indeks = 893";
            RunCommand(sNavnStrPrefix);

            // Projects whose prosj_leder is p_usercode_p with status 'A' or 'R'. 895 tests
            // prosj_ansv instead.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select * from t112dok_prosjekt where prosj_leder=''p_usercode_p'' and status in (''A'',''R'')' where brukerid = '%' and kategori = 'PROJECT' and indeks = 894";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select * from t112dok_prosjekt where prosj_ansv=''p_usercode_p'' and status in (''A'',''R'')' where brukerid = '%' and kategori = 'PROJECT' and indeks = 895";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select * from t142mottak where status not in (''A'',''L'') and ansvar_k = ''p_usercode_p'' order by dato' where brukerid = '%' and kategori = 'MOTTAK' and indeks = 896";
            RunCommand(sNavnStrPrefix);

            // This query uses the token {username} rather than p_username_p, and it is stored
            // exactly as written.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.ansv_utf = ''{username}'' and jp.status_k in (''J'') and jp.systemstatus = ''P'' order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 897";
            // 897 also requires systemstatus 'P' and status_k 'J', and orders by jp.forfdato.
            RunCommand(sNavnStrPrefix);

            // Plans with status_k 'U' or 'D' and systemstatus not 'L', with no user or date
            // condition.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.systemstatus <> ''L'' and jp.status_k in (''U'',''D'')' where brukerid = '%' and kategori = 'JP' and indeks = 898";
            RunCommand(sNavnStrPrefix);

            // Plans with status_k 'R' or 'A' and systemstatus 'O'.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.status_k in (''R'',''A'') and jp.systemstatus = ''O'' order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 899";
            RunCommand(sNavnStrPrefix);

            // No systemstatus test here: the filter is only status_k 'B', 'C', 'S' or 'I' within
            // valid_objects_jp.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.status_k in (''B'',''C'', ''S'', ''I'') order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 900";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select top(20) p_feltliste_p from (select top(100)percent p_feltliste_p, analyse_id as objectid, kategori as type, '''' as navn, ''RCM'' as variant, ''STD'' as kategori2, r.risiko as risiko from t163rcm_analyse a left outer join highest_risk r on (a.analyse_id = r.r_analyse_id) where a.revisjon = ''0'' order by utfort_dato desc) as res ' where brukerid = '%' and kategori = 'ANALYSE' and indeks = 901";
            RunCommand(sNavnStrPrefix);

            // Combines the bestilling 'B' and ansvarlig test of 833 with status_k 'C' and
            // systemstatus 'O', oldest forf_dato first.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where (bestilling = ''B'') and (ansvarlig = ''p_username_p'') and (status_k =''C'') and  (systemstatus =  ''O'') order by forf_dato' where brukerid = '%' and kategori = 'J' and indeks = 902";
            RunCommand(sNavnStrPrefix);

            // There is no valid_objects_jp filter here, so this list is not narrowed by that
            // token. The window is from 30 days back to 30 days ahead of the current date-time.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (jp.status_k  in (''B'', ''F'')) and (jp.forfdato < sysdate + 30) and (jp.forfdato > sysdate-30) order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 903";
            // Both bounds are strict, so a plan due exactly at sysdate - 30 or sysdate + 30 is
            // left out. status_k must be 'B' or 'F'.
            RunCommand(sNavnStrPrefix);

            // Matches the user as ansvarlig or ansv_utf with status_k 'S' or 'R'. None of the
            // queries from 904 to 910 contain a valid_objects token.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'Select p_feltliste_p from t24jobb_historikk where ((ansvarlig = ''p_username_p'') or (ansv_utf=''p_username_p'')) and status_k  in (''S'',''R'') order by forf_dato' where brukerid = '%' and kategori = 'J' and indeks = 904";
            RunCommand(sNavnStrPrefix);

            // Matches the user through leder_sikk only, with status_k 'A'.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'Select p_feltliste_p from t24jobb_historikk where (leder_sikk = ''p_username_p'') and (status_k  in (''A'') and (systemstatus in ''O'' )) order by forf_dato' where brukerid = '%' and kategori = 'J' and indeks = 905";
            RunCommand(sNavnStrPrefix);

            // Same user match as 904, with systemstatus 'P' and status_k 'A'. 909 uses status_k
            // 'J' and lists the newest forf_dato first.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'Select p_feltliste_p from t24jobb_historikk where ((ansvarlig = ''p_username_p'') or (ansv_utf=''p_username_p'')) and (systemstatus  in (''P'')) and (status_k in (''A'')) order by forf_dato' where brukerid = '%' and kategori = 'J' and indeks = 906";
            RunCommand(sNavnStrPrefix);

            // No user condition: 'P' rows with status_k 'A' and omstendig_k 'APT' or 'SRP'. 908 is
            // the status_k 'J' version.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'Select p_feltliste_p from t24jobb_historikk where (systemstatus  in (''P'')) and (status_k in (''A'')) and ( omstendig_k in (''APT'',''SRP''))  order by forf_dato' where brukerid = '%' and kategori = 'J' and indeks = 907";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'Select p_feltliste_p from t24jobb_historikk where (systemstatus  in (''P'')) and (status_k in (''J'')) and  ( omstendig_k in (''APT'',''SRP''))   order by forf_dato' where brukerid = '%' and kategori = 'J' and indeks = 908";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'Select p_feltliste_p from t24jobb_historikk where ((ansvarlig = ''p_username_p'') or (ansv_utf=''p_username_p'')) and (systemstatus  in (''P'')) and (status_k in (''J''))  order by forf_dato desc' where brukerid = '%' and kategori = 'J' and indeks = 909";
            RunCommand(sNavnStrPrefix);

            // Widens the user match to leder_sikk, ansvarlig or ansv_utf, for status_k 'D', 'I' or
            // 'U' with systemstatus not 'L'.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'Select p_feltliste_p from t24jobb_historikk where ((leder_sikk = ''p_username_p'') or (ansvarlig = ''p_username_p'') or (ansv_utf=''p_username_p'')) and  (systemstatus <> ''L'') and (status_k in (''D'',''I'',''U'')) order by forf_dato' where brukerid = '%' and kategori = 'J' and indeks = 910";
            RunCommand(sNavnStrPrefix);

            // 903 narrowed to plans where the user is ansvarlig or ansv_utf. Like 903, it has no
            // valid_objects_jp token.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (jp.status_k  in (''B'', ''F'')) and (jp.forfdato < sysdate + 30) and (jp.forfdato > sysdate-30) and ((jp.ansvarlig = ''p_username_p'') or (jp.ansv_utf=''p_username_p'')) order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 911";
            RunCommand(sNavnStrPrefix);

            // Joins t275aos_endringsbehov to t29jobb_spesifikasjon by js_objectid, and on to
            // utstyr by objid. aos joins jobbspes_k and ovskrift with ' - '. 912 filters on
            // ansvarlig_person = p_username_p, 913 on reg_av = p_userid_p, and 917 has no user
            // filter.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select js_objectid, t275.merknad merknad, t275.STATUS_K status_k, t275.reg_dato reg_dato, t275.reg_av reg_av, t275.endret_dato endret_dato, t275.endret_av endret_av, jobbspes_k || '' - '' || ovskrift as aos, navn from t275aos_endringsbehov t275, utstyr u, t29jobb_spesifikasjon t29 where (ansvarlig_person= ''p_username_p'') and t275.js_objectid=t29.objectid and t29.objid=u.objid order by t275.reg_dato desc, t275.status_k' where brukerid = '%' and kategori = 'FEEDBACK_JS' and indeks = 912";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select js_objectid, t275.merknad merknad, t275.STATUS_K status_k, t275.reg_dato reg_dato, t275.reg_av reg_av, t275.endret_dato endret_dato, t275.endret_av endret_av, jobbspes_k || '' - '' || ovskrift as aos, navn from t275aos_endringsbehov t275, utstyr u, t29jobb_spesifikasjon t29 where (reg_av= ''p_userid_p'') and t275.js_objectid=t29.objectid and t29.objid=u.objid order by t275.reg_dato desc, t275.status_k' where brukerid = '%' and kategori = 'FEEDBACK_JS' and indeks = 913";
            RunCommand(sNavnStrPrefix);

            // Type 'F' rows whose status is not 'L' and whose ansvarlig is p_username_p. 916
            // matches instead on any avd found in t146person for that person_t.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where type = ''F'' and status not in (''L'') and ansvarlig = ''p_username_p'' and (valid_objects) order by dato' where brukerid = '%' and kategori = 'F' and indeks = 915";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t119feil where type = ''F'' and status not in (''L'') and avd in (select avd from t146person where person_t = ''p_username_p'') and (valid_objects) order by dato' where brukerid = '%' and kategori = 'F' and indeks = 916";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select js_objectid, t275.merknad merknad, t275.STATUS_K status_k, t275.reg_dato reg_dato, t275.reg_av reg_av, t275.endret_dato endret_dato, t275.endret_av endret_av, jobbspes_k || '' - '' || ovskrift as aos, navn from t275aos_endringsbehov t275, utstyr u, t29jobb_spesifikasjon t29 where t275.js_objectid=t29.objectid and t29.objid=u.objid order by t275.reg_dato desc, t275.status_k' where brukerid = '%' and kategori = 'FEEDBACK_JS' and indeks = 917";
            RunCommand(sNavnStrPrefix);

            // Lists the whole table ordered by name, with no filter.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select * from T277UTVIKLINGSSAK order by name' where brukerid = '%' and kategori = 'DEVCASE' and indeks = 918";
            RunCommand(sNavnStrPrefix);

            // Newest twenty utstyr rows with kategori 'R' and nivaa = 3, by opprettet_dato, with
            // every column.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select top(20) * from (select top(100) percent * from utstyr where kategori = ''R'' and nivaa = 3 order by opprettet_dato desc) as res' where brukerid = '%' and kategori = 'R' and indeks = 919";
            RunCommand(sNavnStrPrefix);

            // Every protrans row with kjop_salg 'S'. 921 keeps the newest twenty with 'K', by
            // dato_salg.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select * from protrans where kjop_salg=''S''' where brukerid = '%' and kategori = 'OMSETNING' and indeks = 920";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select top(20) * from (select top(100) percent * from protrans where kjop_salg=''K'' order by dato_salg desc) as res ' where brukerid = '%' and kategori = 'OMSETNING2' and indeks = 921";
            RunCommand(sNavnStrPrefix);


            // gardetoNvl wraps the sum, so a group whose prices are all null shows 0. Indeks 10001 and
            // 10004 store identical text.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select restype, " + NordeNia.gardetoDBC.gardetoNvl("sum(pris)", "0") + " sumpris from t135ressurser resars group by restype' where brukerid = '%' and kategori = 'USRREP' and indeks = 10001";
            RunCommand(sNavnStrPrefix);

            // Sums timer per restype, wrapped in gardetoNvl with 0 just as 10001 wraps sum(pris).
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select restype, " + NordeNia.gardetoDBC.gardetoNvl("sum(timer)", "0") + " Timer from t135ressurser group by restype' where brukerid = '%' and kategori = 'USRREP' and indeks = 10002";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select restype, " + NordeNia.gardetoDBC.gardetoNvl("sum(pris)", "0") + " sumpris from t135ressurser resars group by restype' where brukerid = '%' and kategori = 'USRREP' and indeks = 10004";
            RunCommand(sNavnStrPrefix);

            // p_resdel_p and p_lager_p are matched with LIKE, so wildcard characters in the
            // supplied values widen the match. A null status counts as active, the same as ''T''.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select r.resdel_k, r.resdel_k || ''-'' || r.navn resdel_navn, l.reslager_k, l.reslager_k || ''-'' || l.navn lagernavn, r.pris, rl.nuant, rl.reol, rl.seksjon, rl.hylle, rl.skuff, r.enhet from t45reserve_del r, t90lager l, t45reserve_del_pa_lager rl where rl.resdel_k = r.resdel_k and rl.reslager_k = l.reslager_k and rl.resdel_k like ''p_resdel_p'' and rl.reslager_k like ''p_lager_p'' and (r.status = ''T'' or r.status is null) order by rl.resdel_k, rl.reslager_k' where brukerid = '%' and kategori = 'USRREP' and indeks = 10006";
            // The three tables are joined with comma syntax through rl, so a part is listed once
            // for each matching t45reserve_del_pa_lager row.
            RunCommand(sNavnStrPrefix);

            // The code is built from k3 to k5 always, and from k6 to k8 only when they are not
            // ''.''. For example, k3=A, k4=B, k5=C, k6=D, k7=., k8=. gives A.B.C.D.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select u.k3 || ''.''|| u.k4 || ''.'' || u.k5 || case when u.k6 = ''.'' then '''' else ''.'' || u.k6 end || case when u.k7 = ''.'' then '''' else ''.'' || u.k7 end || case when u.k8 = ''.'' then '''' else ''.'' || u.k8 end uts_kode, u.navn uts_navn, tilt.interv interv, case when tilt.interv_enh = ''A'' then ''År'' when tilt.interv_enh = ''M'' then ''Måned'' when tilt.interv_enh = ''U'' then ''Uke'' else ''Uspesifisert'' end interv_enh, tilt.kommentar tiltakbeskr, rcm.feileffekt1 konsekvens from utstyr u, t163rcm_analyse rcm, rcm_vedltilt tilt where rcm.objid = u.objid and tilt.analyse_id = rcm.analyse_id and u.k3 like ''p_lager_p'' and u.k4 like ''p_resdel_p'' order by 1, 4,3' where brukerid = '%' and kategori = 'USRREP' and indeks = 10007";
            // The tokens are bound to other columns here: p_lager_p is matched against k3 and
            // p_resdel_p against k4, whereas 10006 uses them for store and part codes. "order by
            // 1, 4,3" sorts by uts_kode, then the interv_enh text, then interv.
            RunCommand(sNavnStrPrefix);

            // Same pattern as 10006 for tools: sverk_k and reslager_k are matched with LIKE
            // against p_sverk_p and p_lager_p, and status 'A' or a null status passes.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select t.sverk_k, t.sverk_k || ''-'' || t.navn verk_navn, l.reslager_k, l.reslager_k || ''-'' || l.navn lagernavn, t.reol, t.seksjon, t.hylle, t.skuff from t51spesial_verktoy t, t90lager l where t.reslager_k = l.reslager_k and t.sverk_k like ''p_sverk_p'' and t.reslager_k like ''p_lager_p'' and (t.status = ''A'' or t.status is null) order by t.sverk_k, t.reslager_k' where brukerid = '%' and kategori = 'USRREP' and indeks = 10008";
            RunCommand(sNavnStrPrefix);

            // gardetoNvl makes a missing status count as OPEN, so analyses without a status stay in
            // the list. The two NOT IN tests must both hold, so a measure is excluded if either
            // its analyse_id or its vedltilt_id already appears in t168rcm_jobb.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select a.analyse_id, kategori, revisjon, objid, parent_objectid, analyseobjekt_tekst, funktype, funksjon, funkfeil, opertilst, skjult, feilmode, feilaarsak, feileffekt1, feileffekt2, mtbf, mtbf_enh, mdt, mdt_enh, hendelse_tekst, aarsak_tekst, konsekvens_tekst, frekvens, konsekvens, driftstid, levetid, v.vedltype, anb_vedltype, v.avd, v.nedetid, v.nedetid_enh, okon_int, okon_int_enh, v.interv, v.interv_enh, v.omstendighet, status, utfort_av, utfort_dato, endret_av, endret_dato, a.kommentar, vedltekst, deteksjon, analysetype, ledeord, rcm_erfaring, rcm_anb, rcm_innf, rcm_spm, historikk, r.risiko, timestamp_field, ''RCM'' as searchtype, endret_dato as searchdato, ''RCM'' as searchkategori, n.antall as antalljs, v.vedltilt_id as vedltilt_id from t163rcm_analyse a inner join rcm_vedltilt v on (a.analyse_id = v.analyse_id) left outer join highest_risk r on (a.analyse_id = r.r_analyse_id) left outer join noofjs_analyse n on (v.analyse_id = n.r_analyse_id and v.vedltilt_id = n.r_vedltilt_id) where kategori = ''RCM'' and " + NordeNia.gardetoDBC.gardetoNvl("status", "''OPEN''") + " <> ''CLOSED'' and (a.valid_objects_rcm) and v.vedltype is not null and v.vedltype <> ''PKV'' and (v.analyse_id not in (select analyse_id from t168rcm_jobb) and v.vedltilt_id not in (select vedltilt_id from t168rcm_jobb)) order by a.utfort_dato' where brukerid = '%' and kategori = 'RCMJP' and indeks = 100001";
            // A measure row from rcm_vedltilt produces one line. The left join to noofjs_analyse
            // on both ids supplies antalljs, which is null when no matching row exists.
            RunCommand(sNavnStrPrefix);

            // Analyses with kategori 'GROV' and anb_vedltype 'RCM' under the valid_objects_rcm
            // token, oldest utfort_dato first. searchtype and searchkategori are the constant
            // 'RCM', as in 100001.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select analyse_id, kategori, revisjon, objid, parent_objectid, analyseobjekt_tekst, funktype, funksjon, funkfeil, opertilst, skjult, feilmode, feilaarsak, feileffekt1, feileffekt2, mtbf, mtbf_enh, mdt, mdt_enh, hendelse_tekst, aarsak_tekst, konsekvens_tekst, frekvens, konsekvens, driftstid, levetid, vedltype, anb_vedltype, avd, nedetid, nedetid_enh, okon_int, okon_int_enh, interv, interv_enh, omstendighet, status, utfort_av, utfort_dato, endret_av, endret_dato, kommentar, vedltekst, deteksjon, analysetype, ledeord, rcm_erfaring, rcm_anb, rcm_innf, rcm_spm, historikk, timestamp  , ''RCM'' as searchtype, endret_dato as searchdato, ''RCM'' as searchkategori from t163rcm_analyse where kategori = ''GROV'' and anb_vedltype = ''RCM'' and (valid_objects_rcm) order by utfort_dato' where brukerid = '%' and kategori = 'RCM' and indeks = 100002";
            RunCommand(sNavnStrPrefix);

            // utstyr rows of kategori 'UTEOBJ' created within 30 days, or changed within 120 days,
            // of the current date-time.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select * from utstyr where kategori = ''UTEOBJ'' and (opprettet_dato > sysdate -30 or endret_dato > sysdate -120)' where brukerid = '%' and kategori = 'UTEOBJSOK' and indeks = 1000801";
            RunCommand(sNavnStrPrefix);

            // Specifications of kategori 'PRKSKJ' on 'UTEOBJ' objects where the user is
            // ansvarlig_person or ansv_utf, ordered by ovskrift.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select * from t29jobb_spesifikasjon where objid in (select objid from utstyr where kategori = ''UTEOBJ'') and kategori = ''PRKSKJ'' and (ansvarlig_person = ''p_username_p'' or ansv_utf = ''p_username_p'') order by ovskrift' where brukerid = '%' and kategori = 'TASKS_USR' and indeks = 1000802";
            RunCommand(sNavnStrPrefix);

            // This UNION merges object ids from two sources before the IN test. Only completed (L)
            // history from the last 120 days is kept.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select * from t24jobb_historikk where objid in (select objid from utstyr where kategori = ''UTEOBJ'' union select objectid from proland) and systemstatus = ''L'' and pabegynt_dato > sysdate - 120' where brukerid = '%' and kategori = 'HIST_LATES' and indeks = 1000803";
            // "pabegynt_dato > sysdate - 120" compares date-times, so the window is the last
            // 120×24 hours rather than 120 whole days.
            RunCommand(sNavnStrPrefix);

            // t142mottak rows whose dato gives the same date helper value as now. Null dates are
            // excluded explicitly.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t142mottak where dato is not null and " + NordeNia.gardetoDBC.gardetoDateToIntC("dato") + " = " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " order by dato' where brukerid = '%' and kategori = 'MOTTAK' and indeks = 2000002";
            RunCommand(sNavnStrPrefix);

            // Subtracting 1 from today's day number gives yesterday. Indeks 2000004 does the same
            // with week numbers for last week.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t142mottak where dato is not null and " + NordeNia.gardetoDBC.gardetoDateToIntC("dato") + " = (" + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " - 1) order by dato' where brukerid = '%' and kategori = 'MOTTAK' and indeks = 2000003";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t142mottak where dato is not null and " + NordeNia.gardetoDBC.gardetoWeekToIntC("dato") + " = (" + NordeNia.gardetoDBC.gardetoWeekToIntNowC() + " - 1) order by dato' where brukerid = '%' and kategori = 'MOTTAK' and indeks = 2000004";
            RunCommand(sNavnStrPrefix);

            // Rows with status 'R' or a null status, in dato order. The explicit null test is what
            // brings in rows with no status.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t142mottak where status = ''R'' or status is null order by dato' where brukerid = '%' and kategori = 'MOTTAK' and indeks = 2000005";
            RunCommand(sNavnStrPrefix);

            // Each warning month is counted as 30 days and subtracted from the expiry date. For
            // example, 3 months gives expiration_date - 90 < sysdate, which is true from 90 days
            // before expiry onwards. A missing warning_months counts as 0 here, so the row appears
            // only once the expiry date itself has passed. In indeks 2000007 it counts as 1,
            // meaning 30 days ahead.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select lealease.* from lealease, leastatus where lealease.lea_status=leastatus.lea_status and leastatus.invoice_flag<>0 and lealease.expiration_date + (" + NordeNia.gardetoDBC.gardetoNvl("lealease.warning_months", "0") + "*-30) < sysdate order by lealease.lea_type, lealease.lease_ident' where brukerid = '%' and kategori = 'LEALEASE' and indeks = 2000006";
            // The join also requires a leastatus row whose invoice_flag is not 0.
            RunCommand(sNavnStrPrefix);

            // Same as 2000006 but on ext_exp_date, which must be set. With warning_months 2 the
            // condition becomes ext_exp_date - 60 < sysdate.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select lealease.* from lealease, leastatus where lealease.lea_status=leastatus.lea_status and lealease.ext_exp_date is not null and leastatus.invoice_flag<>0 and lealease.ext_exp_date + (" + NordeNia.gardetoDBC.gardetoNvl("lealease.warning_months", "1") + "*-30) < sysdate order by lealease.lea_type, lealease.lease_ident' where brukerid = '%' and kategori = 'LEALEASE' and indeks = 2000007";
            RunCommand(sNavnStrPrefix);

            // A missing dato_overtakelse is replaced by the current date, so such rows always fall
            // inside the 120-day window.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select * from protrans where " + NordeNia.gardetoDBC.gardetoNvl("dato_overtakelse", "sysdate") + " > sysdate - 120' where brukerid = '%' and kategori = 'PROTRANS' and indeks = 2000008";
            RunCommand(sNavnStrPrefix);

            // pro rows whose date_modified lies within 90 days of the current date-time. A null
            // date_modified fails the comparison and is not listed.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select * from pro where date_modified > sysdate - 90' where brukerid = '%' and kategori = 'PRO' and indeks = 2000009";
            RunCommand(sNavnStrPrefix);

            // The inner sum gives hours per week, plan, workshop and task. Minutes per visit are
            // multiplied by the number of weekdays set in the week plan (each day a 0/1-style
            // value wrapped in gardetoNvl), or by 1 when there is no week plan, and then divided by
            // 60. For example, 90 minutes on 3 days gives 270/60 = 4.5. The period filter keeps
            // the current week and the next four, from week number now up to now + 5 exclusive.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select c.mwoweek_id, (select p.name from pro p inner join probld pb on (p.pro_code = pb.pro_code) where pb.probld_code = c.probld_code) pro, (select pb.pro_code from probld pb where pb.probld_code = c.probld_code) pro_code, (select name from probld where probld_code = c.probld_code) probld, c.probld_code, case when c.mworkshop_code is null then ''Ingen team tilknyttet'' else (select description from mworkshop where mworkshop_code = c.mworkshop_code) end mworkshop, c.mworkshop_code, (select description from mwotask where mwotask_code = c.mwotask_code) mwotask, c.mwotask_code, c.cleaning_time from (select sum(" + NordeNia.gardetoDBC.gardetoNvl("r.cleaning_time_min", "0") + " * (case when r.mwoweekplan_code is null then 1 else (" + NordeNia.gardetoDBC.gardetoNvl("w.t_monday", "0") + "+" + NordeNia.gardetoDBC.gardetoNvl("w.t_tuesday", "0") + "+" + NordeNia.gardetoDBC.gardetoNvl("w.t_wednesday", "0") + "+" + NordeNia.gardetoDBC.gardetoNvl("w.t_thursday", "0") + "+" + NordeNia.gardetoDBC.gardetoNvl("w.t_friday", "0") + "+" + NordeNia.gardetoDBC.gardetoNvl("w.t_saturday", "0") + "+" + NordeNia.gardetoDBC.gardetoNvl("w.t_sunday", "0") + ") end))/60 cleaning_time, pp.mwoweek_id, r.probld_code, r.mworkshop_code, r.mwotask_code from ccromservice r left outer join mwoweekplan w on (r.mwoweekplan_code = w.mwoweekplan_code) inner join mwoprocplan p on (r.mwoprocplan_code = p.mwoprocplan_code) inner join mwoplanper pp on (r.mwoprocplan_code = pp.mwoprocplan_code) where " + NordeNia.gardetoDBC.gardetoNvl("p.weeklytask", "''N''") + " <> ''J'' and (pp.mwoweek_id >= " + NordeNia.gardetoDBC.gardetoWeekToIntNowC() + " and pp.mwoweek_id < " + NordeNia.gardetoDBC.gardetoWeekToIntNowC() + " + 5) group by pp.mwoweek_id, r.probld_code, r.mworkshop_code, r.mwotask_code ) c' where brukerid = '%' and kategori = 'CCROMSERVICE' and indeks = 2000010";
            // mwoweek_id is compared directly with the week helper value, so the stored week ids
            // and the helper must use the same numbering. Rows whose weeklytask is 'J' are left
            // out here, while 2000011 counts only those. A null mworkshop_code gets the fixed text
            // in the CASE instead of a lookup.
            RunCommand(sNavnStrPrefix);

            // round(x, 0, 1) with a non-zero third argument truncates instead of rounding on SQL
            // Server, and convert(int, …) then drops the fraction. For example, 7.9 available
            // hours become 7. Each subquery returns null when no rows match.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select  convert(int, round((select sum(" + NordeNia.gardetoDBC.gardetoNvl("e.empshop_week_hours", "0") + ") from fsempshop e where e.mworkshop_code = t.mworkshop_code), 0, 1)) Tilgjengelig, convert(int, round((select sum(" + NordeNia.gardetoDBC.gardetoNvl("r.cleaning_time_min", "0") + ")/60 from ccromservice r inner join mwoprocplan p on (r.mwoprocplan_code = p.mwoprocplan_code) where p.weeklytask = ''J'' and r.mworkshop_code = t.mworkshop_code), 0, 1)) Tildelt, t.mworkshop_code Team from mworkshop t' where brukerid = '%' and kategori = 'MWORKSHOPTIME' and indeks = 2000011";
            // Every mworkshop row produces one line, even with no matching fsempshop or
            // ccromservice rows, because both figures come from scalar subqueries rather than
            // joins. Tildelt sums the minutes, divides by 60 and then truncates, so 450 minutes
            // give 7.
            RunCommand(sNavnStrPrefix);

            // The string concatenation here uses +, not ||, so this stored text targets SQL Server
            // syntax. The TOP(100) PERCENT with ORDER BY in the derived table exists only to make
            // that ORDER BY legal; the final ordering comes from the outer ORDER BY.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select fsdraw.fsdraw_id, fsdraw.drawing_name, fl.floorname, dr.date_run from fsdraw inner join (select min(pro.name + '' - '' + probld.name + '' - '' + probldfloor.description) floorname, probldfloor.fm_fsdraw_id from probldfloor inner join probld on (probldfloor.probld_code = probld.probld_code) left outer join pro on (probld.pro_code = pro.pro_code) GROUP BY probldfloor.fm_fsdraw_id) as fl on (fsdraw.fsdraw_id = fl.fm_fsdraw_id) inner join (select top(100)percent max(date_run) as date_run, fsdraw_id from cadimport GROUP BY fsdraw_id order by 2 desc) as dr on (fsdraw.fsdraw_id = dr.fsdraw_id) where fsdraw.floordrawing_flag = - 1 ORDER BY dr.date_run DESC' where brukerid = '%' and kategori = 'FSDRAW' and indeks = 2000012";
            // fl takes min() of the combined name per drawing, so a drawing linked to several
            // floors shows the lowest name by string comparison. dr takes the latest date_run per
            // drawing from cadimport. Only drawings with floordrawing_flag -1 are listed, newest
            // import first.
            RunCommand(sNavnStrPrefix);

            // A drawing is listed when it has been scanned but never imported. floorname is null
            // unless floordrawing_flag is -1, because the CASE has no ELSE branch.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select fsdraw_id, drawing_name, case when floordrawing_flag = - 1 then (select min(pro.name + '' - '' + probld.name + '' - '' + probldfloor.description) from probldfloor inner join probld on (probldfloor.probld_code = probld.probld_code) left outer join pro on (probld.pro_code = pro.pro_code) where probldfloor.fm_fsdraw_id = fsdraw.fsdraw_id) end floorname, (select max(date_run) from cadscan where fsdraw_id = fsdraw.fsdraw_id) date_run from fsdraw where fsdraw_id in (select fsdraw_id from cadscan) and fsdraw_id not in (select fsdraw_id from cadimport)' where brukerid = '%' and kategori = 'FSDRAW' and indeks = 2000013";
            RunCommand(sNavnStrPrefix);

            // Leases created within the last 30 days. The join needs a matching leastatus row, but
            // unlike 2000006 its invoice_flag is not tested.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select lealease.* from lealease, leastatus where lealease.lea_status=leastatus.lea_status and lealease.date_created > sysdate -30 order by lealease.lea_type, lealease.lease_ident' where brukerid = '%' and kategori = 'LEALEASE' and indeks = 2000014";
            RunCommand(sNavnStrPrefix);

            // Plans with a tiltak_id and systemstatus not 'L'. 2000018 also requires the linked
            // t274tiltak row to have ansvarlig equal to the literal token {username}, the same
            // token 897 uses.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.systemstatus <> ''L'' and jp.tiltak_id is not null order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 2000017";
            RunCommand(sNavnStrPrefix);

            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.systemstatus <> ''L'' and jp.tiltak_id is not null and exists (select 1 from t274tiltak t where t.objectid = jp.tiltak_id and t.ansvarlig = ''{username}'') order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 2000018";
            RunCommand(sNavnStrPrefix);

            // indeks 88888887 and 88888888 are updated here like any other row, and their text is
            // written only if such rows exist.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and " + NordeNia.gardetoDBC.gardetoDateToIntC("jp.forfdato") + " = " + NordeNia.gardetoDBC.gardetoDateToIntNowC() + " order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 88888887";
            // Plans whose forfdato gives the same date helper value as now, with no systemstatus
            // test, unlike 809, which uses forfdato_n and leaves out 'L'.
            RunCommand(sNavnStrPrefix);

            // Plans whose objectid appears as a_objectid in t231jobb_rel, ordered by overskrift,
            // with no valid_objects_jp token.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t100jobbplan where objectid in (select a_objectid from t231jobb_rel) order by overskrift' where brukerid = '%' and kategori = 'JP' and indeks = 88888888";
            RunCommand(sNavnStrPrefix);

            // This statement writes indeks 843 again after the earlier update in this method.
            // Because statements run in sequence, this later text is what remains stored. It uses
            // the non-C year helpers with GetDate() passed as the date argument.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where status_k in (''U'',''D'') and (valid_objects) and " + NordeNia.gardetoDBC.gardetoYearToString("pabegynt_dato") + " = " + NordeNia.gardetoDBC.gardetoYearToString("GetDate()") + " and " + NordeNia.gardetoDBC.gardetoNvl("nedetid", "0") + " > 0 order by pabegynt_dato desc' where brukerid = '%' and kategori = 'HISTORY' and indeks = 843";
            RunCommand(sNavnStrPrefix);

            // This likewise rewrites indeks 844 with the non-C month/year helpers, so the last of
            // the two writes is the one that stays. Reordering these statements would change which
            // text remains stored.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p from t24jobb_historikk where status_k in (''U'',''D'') and (valid_objects) and " + NordeNia.gardetoDBC.gardetoMonthYearToString("pabegynt_dato") + " = " + NordeNia.gardetoDBC.gardetoMonthYearToString("getdate()") + " and " + NordeNia.gardetoDBC.gardetoNvl("nedetid", "0") + " > 0 order by pabegynt_dato desc' where brukerid = '%' and kategori = 'HISTORY' and indeks = 844";
            RunCommand(sNavnStrPrefix);

            // This uses cDBFunctions for decode and to_char, so those two parts of the text follow
            // the database in use. "GetDate()-5" and the other parts are stored verbatim. gardetoNvl
            // on JS_OBJECTID lets jobs without a specification count as 0, so they are listed.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'SELECT ALTJOBB_K AS Ordrenr, NAVN Bekrivelse, JOBBKAT_K Avdeling, " + NordeNia.cDBFunctions.decode("UTS_TID", "NULL", "NULL", "''Ja''") + " Utskrift, OPPRETTET_DATO Registrert, " + NordeNia.cDBFunctions.to_char("OPPRETTET_DATO", "''HH24:MI:SS''") + " Klokken, OPPRETTET_AV RegID ,FORF_DATO Forfall, " + NordeNia.cDBFunctions.decode("STATUS_K", "''A''", "''Planlagt''", "''I''", "''Ikke utf.''", "''U''", "''Utført''", "STATUS_K") + " Status, PABEGYNT_DATO Dato, UTFOR_ID UtfID FROM T24JOBB_HISTORIKK WHERE " + NordeNia.gardetoDBC.gardetoNvl("JS_OBJECTID", "0") + " = 0 AND OPPRETTET_DATO >= GetDate()-5 ORDER BY OPPRETTET_DATO DESC, ALTJOBB_K' where brukerid = '%' and kategori = 'DL' and indeks = 990";
            // "OPPRETTET_DATO >= GetDate()-5" keeps rows created within the last five times 24
            // hours. They are listed newest first, with ALTJOBB_K breaking ties.
            RunCommand(sNavnStrPrefix);

            // risiko is again compared as text, here against ''10''. Under text ordering, values
            // such as '9' compare above '10'.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select p_feltliste_p, r.risiko, rev.max_revisjon as siste_revisjon from t163rcm_analyse a inner join highest_rev rev on (rev.org_analyse_id = a.analyse_id) left outer join highest_risk r on (a.analyse_id = r.r_analyse_id) where kategori = ''ROSNEW'' and analyse_id in (select analyse_id from t166rcm_risiko where risiko > ''10'') ' where brukerid = '%' and kategori = 'ROSNEW' and indeks = 923";
            // Apart from kategori 'ROSNEW' and the threshold, 923 has the same shape as 812.
            RunCommand(sNavnStrPrefix);

            // This is the same as indeks 869 except that systemstatus ''B'' is not excluded.
            sNavnStrPrefix = "update brukersporringer set sql_tekst = 'select jp.*, (select beskrivelse_lang from jtjobbstatusnavn where kode = jp.status_k) as dsp_status, (select beskrivelse_lang from jtjobbstatusnavn where kode = ''SYS'' || jp.systemstatus) as dsp_systemstatus, (select ledetekst_lang from jtprioritet where kategori = ''J'' and kode = jp.prioritet) as dsp_prioritet, gardeto_util.styring_navn(jp.js_objectid ,jp.status_k, jp.jobbspes_k, jp.styringstype, jp.tidant_forf, jp.hvatid_forf, jp.omstendig_k1, jp.objectid) as dsp_styringstype, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.jobbkat_k) as dsp_jobbkat_k, (select beskrivelse_lang from t23jobb_kategori where jobbkat_k = jp.utf_avd) as dsp_utf_avd, (select omstendig_k || '' - '' || beskrivelse_lang from t123omstendighet where omstendig_k = jp.omstendig_k1) as dsp_omstendig_k1, (select sum(antall) from noofhoursjob where objectid = jp.objectid) as dsp_personell, (select arsak_k || '' - '' || beskrivelse_lang from t124arsak where arsak_k = jp.arsak_k) as dsp_arsak_k, (select prosj_navn from t112dok_prosjekt where prosj_ref = jp.prosjekt_k) as dsp_prosjekt_k, " + NordeNia.gardetoDBC.gardetoYearToStringC("jp.forfdato") + " || ''-'' || " + NordeNia.gardetoDBC.gardetoWeekToStringC("jp.forfdato") + " as dsp_week from t100jobbplan jp where (valid_objects_jp) and jp.systemstatus not in(''L'') and (jp.jobbkat_k = ''p_userdep_p'' or jp.utf_avd = ''p_userdep_p'') order by jp.forfdato' where brukerid = '%' and kategori = 'JP' and indeks = 929";
            // This is the last statement in the method, so nothing after it writes 929 again.
            RunCommand(sNavnStrPrefix);
        }
    }
}
