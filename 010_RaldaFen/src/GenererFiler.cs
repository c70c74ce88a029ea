/*
 * Builds fixed-width export records for lease invoice and customer batches. Each record is stored
 * as a row in leaexport, and the table-driven path also writes it to a text file. Several
 * generators build their layout by hand: they query the database, pad every field to its width and
 * insert one row per record. GenerateFile instead reads each line type's SQL from fakt_data and
 * its field layout from fakt_filformat, then recurses from header rows into article rows. Every
 * generator first deletes the batch's existing leaexport rows, so a rerun replaces the earlier
 * output. GenerateFile stores the batch id and source in fields before GenerateData and
 * GenerateLine read them, and the line counters and optional debug dataset are also shared through
 * fields.
 */
using System;
using System.Text;
using System.Data;
using System.Linq;
using System.IO;
using System.ComponentModel;
using NordeNia;
using RaldaFen;



namespace RaldaFen
{
    /// <summary>
    /// One instance carries the progress reporter, the optional debug dataset and the counters that
    /// GenerateData and GenerateLine share while a file is being produced.
    /// </summary>
    public class GenererFiler
    {
        /// <summary>
        /// May be null; every use checks for that first. GenerateFile reports 1000 at start and
        /// 2000 before the debug rows are saved. Header rows report values from 102 to 200 in
        /// between.
        /// </summary>
        private BackgroundWorker bgw_rep_progress;
        /// <summary>
        /// Stays null unless the WriteDebugFaktFil parameter is true. When it is set, GenerateLine
        /// adds one row per emitted field, and GenerateFile saves the table to faktfildebug after
        /// the file is closed.
        /// </summary>
        private DataSet debugdataset;
        /// <summary>
        /// Set by GenerateFile before any generation, and read by GenerateData for SQL substitution
        /// and by GenerateLine for debug rows. The create_ and Lag methods take their own
        /// parameters with the same names, which hide these fields.
        /// </summary>
        private int v_batch_id;
        private string v_batch_source;
        /// <summary>
        /// Running number for fields whose isyfelt starts with linjenrpr. It is reset to 0 by
        /// GenerateData for each result set and whenever the grouping key changes. It is read again
        /// when an endpost line expands a nooflines token.
        /// </summary>
        private int d_linjenr;
        /// <summary>
        /// Incremented once for every non-empty A line that GenerateData writes.
        /// </summary>
        private int d_detaillines;
        /// <summary>
        /// Grouping key of the previous row, in the form "{value}{value}". GenerateLine compares it
        /// with the current row's key to decide whether d_linjenr restarts. GenerateData clears it
        /// before each result set.
        /// </summary>
        private string nullstillinjenr = "";

        #region Konstruksjoner
        /// <summary>
        /// The worker may be null; progress calls are skipped in that case.
        /// </summary>
        public GenererFiler(BackgroundWorker bgw)
        {
            bgw_rep_progress = bgw;

            string s_filvane = cStartData.GetJTParameter("InvoiceFileLocation");
            // Debug collection is switched on only at construction, so a flag change takes effect
            // only for instances created afterwards.
            bool v_write_debugfile = cStartData.GetJTParameterBool("WriteDebugFaktFil");
            if (v_write_debugfile)
            {
                debugdataset = new DataSet();
                // The table comes from HelpClasses.CreateDataTable under the name that
                // GenerateFile later inserts into, and GenerateLine fills its columns by name.
                DataTable debugtable = HelpClasses.CreateDataTable("faktfildebug");
                debugdataset.Tables.Add(debugtable);
            }
        }
        #endregion

        #region Beregn
        /// <summary>
        /// Sums the amounts of detail lines that are folded into the given article through
        /// incl_article. create_gardeto adds this sum to the article's own total. The leaout id is
        /// placed in the SQL without quotes, so it must be numeric text.
        /// </summary>
        double GetIncludeAmount(string v_leaout_id, string v_article)
        {
            // The amount expression is produced by gardetoDBC.gardetoNvl from
            // det_amount_correction and det_amount, the same expression that create_gardeto and
            // the line queries sum.
            String s_query = "select sum(" + gardetoDBC.gardetoNvl("lealogdet.det_amount_correction", "lealogdet.det_amount") + ") "
                + "from lealogdet where leaout_id = " + v_leaout_id + " and incl_article = '" + SqlText(v_article) + "'";
            return HelpClasses.GetDBDouble(s_query);
        }
        /// <summary>
        /// Reads the description of the detail line whose article matches. The text is taken from
        /// HelpClasses.GetDBText and converted with ToString.
        /// </summary>
        string GetDescription(string v_leaout_id, string v_article)
        {
            string s_query = "select description from lealogdet where leaout_id = " + v_leaout_id + " and article = '" + SqlText(v_article) + "'";
            return HelpClasses.GetDBText(s_query).ToString();
        }
        /// <summary>
        /// Finds the rep_ident of the rep with type Saksbehandler on the lease that the leaout
        /// belongs to, joining lealog, leaserep and ecorep. create_lg4 writes the result into both
        /// agent fields.
        /// </summary>
        string GetSaksbehandler(string v_leaout_id)
        {
            string s_query = "select ecorep.rep_ident from lealog, leaserep, ecorep "
                + "where lealog.leaout_id = " + v_leaout_id + " and lealog.lealease_id = leaserep.lealease_id and ecorep.ecorep_id  = leaserep.ecorep_id and ecorep.ecorep_type = 'Saksbehandler'";
            return HelpClasses.GetDBText(s_query).ToString();
        }
        /// <summary>
        /// Returns one row per detail line of the leaout. Column 0 is the lease identifier and
        /// column 1 is a property description; both invoice-file methods read only row 0 and the
        /// period columns. An empty result makes their Rows[0] access throw.
        /// </summary>
        DataTable GetEbaData(string v_leaout_id)
        {
            // The CASE takes the first WHEN that matches, so a land code beats a building code and
            // a building code beats a project code. For each, the value comes from gardetoNvl over
            // address_1 and a name or description column of that table. With none of the three
            // codes set, the description is null.
            string s_query = "select lealease.lease_ident, "
                + "case "
                + " when lealogdet.proland_code is not null then (select " + gardetoDBC.gardetoNvl("address_1", "description") + " from proland where proland_code=lealogdet.proland_code) "
                + " when lealogdet.probld_code is not null then (select " + gardetoDBC.gardetoNvl("address_1", "name") + " from probld where probld_code=lealogdet.probld_code) "
                + " when lealogdet.pro_code is not null then (select " + gardetoDBC.gardetoNvl("address_1", "name") + " from pro where pro_code=lealogdet.pro_code) "
                + "end description, "
                + "lealog.inv_period_from, lealog.inv_period_to "
                + "from lealogdet, lealog, lealease "
                + "where lealogdet.leaout_id = lealog.leaout_id and lealog.lealease_id  = lealease.lealease_id "
                + "and lealog.leaout_id    = " + v_leaout_id;
            return HelpClasses.GetDataTable(s_query);
        }


        #endregion
        #region Files félleskomponenter
        /// <summary>
        /// Right-aligns a value in a field of i_length characters. Null or empty input becomes a
        /// single pad character before padding, for example ("", 3, '0') gives "000" and ("42", 5,
        /// '0') gives "00042". A value longer than i_length is returned whole, which makes the
        /// record longer.
        /// </summary>
        string FormattedLineElementPadLeft(string s_invalue, int i_length, char s_padchar)
        {
            string outvalue = s_invalue;
            if (outvalue == null || outvalue.Length == 0)
                outvalue = s_padchar.ToString();
            return outvalue.PadLeft(i_length, s_padchar);
        }
        /// <summary>
        /// Left-aligns with the same rules as FormattedLineElementPadLeft, for example ("NO", 3, '
        /// ') gives "NO ". Longer values are not cut, so a 60-character name in a 50-wide field
        /// pushes every later field 10 positions right.
        /// </summary>
        string FormattedLineElementPadRight(string s_invalue, int i_length, char s_padchar)
        {
            string outvalue = s_invalue;
            if (outvalue == null || outvalue.Length == 0)
                outvalue = s_padchar.ToString();
            return outvalue.PadRight(i_length, s_padchar);
        }
        /// <summary>
        /// Returns i_length spaces for any length of one or more. With 0 the result is still one
        /// space, because PadLeft never shortens the string.
        /// </summary>
        string AddBlank(int i_length)
        {
            return " ".PadLeft(i_length);
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. Null becomes an empty string.
        /// </summary>
        string SqlText(string s_value)
        {
            return s_value == null ? "" : s_value.Replace("'", "''");
        }
        #endregion


        #region Leie eMarket/ECO gardeTo fil
        /// <summary>
        /// Writes a transmission file into leaexport for one batch in this order: an ST start line,
        /// then an FL amount line and an LT text line for each grouped article row, then an SL
        /// total line. The rows are read in rep, article and leaout order, which the per-rep
        /// numbering depends on.
        /// </summary>
        void create_gardeto(int v_batch_id, string v_batch_source)
        {
            string s_linje;
            const string c_s_transstart = "ST";
            const string c_s_coop_coop = "GS";
            const string c_s_fellesdata = "FL";
            const string c_s_godkode = "400";
            const string c_s_beloperllerord = "000000100";
            const string c_s_orgenhettypekode = "000000000";
            // The "dummy" start values make the first row count as a new rep, so its counter
            // starts at 1.
            string v_current_rep_ident = "dummy";
            string v_current_article = "dummy";
            const string c_s_headtext = "LT";
            int v_faksnr = 1;
            const string c_s_totallinje = "SL";
            // Starts at 2 to count the ST and SL lines, and grows by one for each data row.
            int v_antalllinjer = 2;

            // Lines with incl_article set are left out of the grouping; their amounts reach the
            // output through GetIncludeAmount on the article they are folded into. The order by
            // puts all rows of one rep and article next to each other.
            string s_query = "select lealog.leaout_id, lealogdet.article, ecorep.rep_ident, ecorep.name, repaddress.address_1, repaddress.address_2, repaddress.prozip_code, "
            + " sum(" + gardetoDBC.gardetoNvl("lealogdet.det_amount_correction", "lealogdet.det_amount") + ") "
            + " from lealog inner join lealogdet on lealog.leaout_id = lealogdet.leaout_id inner join ecorep on lealog.ecorep_id = ecorep.ecorep_id "
            + " left outer join repaddress on lealog.repaddress_id = repaddress.repaddress_id "
            + " where lealogdet.incl_article is null and lealog.batch_id = " + v_batch_id.ToString() + " "
            + " group by lealog.leaout_id, lealogdet.article, ecorep.rep_ident, ecorep.name, repaddress.address_1, repaddress.address_2, repaddress.prozip_code "
            + " order by ecorep.rep_ident, lealogdet.article, lealog.leaout_id";

            // Removing the batch's earlier export rows first lets the method run again for the
            // same batch without duplicating lines.
            HelpClasses.RunDeleteCommand("delete from leaexport where batch_id = " + v_batch_id.ToString()
                + " and batch_source = '" + SqlText(v_batch_source) + "'");

            // Transmission start     
            s_linje = c_s_transstart + DateTime.Now.ToString("yyyyMMdd") + " GARDETO Eiendom Leie";
            // The start line holds ST, today's date as yyyyMMdd and a fixed text.
            HelpClasses.RunInsertCommand("insert into leaexport (leaexport_id, batch_id, batch_source, data) values (leaexport__leaexport_id.nextval, "
    + v_batch_id.ToString() + ", '" + SqlText(v_batch_source) + "', '" + SqlText(s_linje) + "')");

            // Data
            DataTable dt = HelpClasses.GetDataTable(s_query);
            Int32 v_antall_artikkel_per_rep = 0;
            Double v_sum_charges = 0;

            foreach (DataRow row in dt.Rows)
            {
                // Two more queries run for every row, one for the folded amount and one for the
                // description.
                double v_det_amount = GetIncludeAmount(row["leaout_id"].ToString(), row["article"].ToString());
                // v_sum_charges holds the current row's own sum (column 7) and the lines folded
                // into its article, so each FL line carries its own amount.
                v_sum_charges = (row[7] == DBNull.Value ? 0 : Convert.ToDouble(row[7])) + v_det_amount;
                string s_description = GetDescription(row["leaout_id"].ToString(), row["article"].ToString());
                v_antalllinjer = v_antalllinjer + 1;

                // Rows (R1, A, leaout 10), (R1, A, 11) and (R1, B, 12) give counters 1, 2 and 1. A
                // new rep or a new article restarts at 1, and a repeat of the same rep and article
                // adds one. v_faksnr is set to 1 in every branch, so the LT line always carries
                // "01".
                if (row["rep_ident"].ToString() != v_current_rep_ident)
                {
                    v_antall_artikkel_per_rep = 1;
                    v_faksnr = 1;
                }
                else
                    if (row["rep_ident"].ToString() == v_current_rep_ident && row["article"].ToString() == v_current_article)
                    {
                        v_antall_artikkel_per_rep = v_antall_artikkel_per_rep + 1;
                        v_faksnr = 1;
                    }
                    else
                    {
                        v_antall_artikkel_per_rep = 1;
                        v_faksnr = 1;
                    }


                // These are remembered only after the comparison above, so each row is compared
                // with the one before it.
                v_current_rep_ident = row["rep_ident"].ToString();
                v_current_article = row["article"].ToString();
                String s_sumdet;

                // The amount is written in hundredths, zero-padded to 10 digits with the sign
                // after it. For example 1234.5 gives "0000123450+", -12.3 gives "0000001230-", and
                // 0 gives "0000000000+".
                if (v_sum_charges >= 0)
                {
                    s_sumdet = (v_sum_charges * 100).ToString().PadLeft(10, '0') + "+";
                }
                else
                {
                    s_sumdet = (Math.Abs(v_sum_charges * 100)).ToString().PadLeft(10, '0') + "-";
                }

                // The FL line joins the record type, rep, name, three address parts, the fixed
                // codes, article, counter and signed amount. No separators are added, so each
                // position depends on every earlier field's width.
                s_linje = c_s_fellesdata;
                // An empty rep_ident is written as the single character "0" rather than 11 zeros,
                // and a longer one is kept whole. Either case moves the later fields.
                s_linje = s_linje + (row["rep_ident"].ToString().Length == 0 ? "0" : row["rep_ident"].ToString().PadLeft(11, '0'));
                // Name and address parts are right-aligned in 30 characters, or 4 for the zip
                // code. An empty value becomes one space instead of a padded field.
                s_linje = s_linje + (row["name"].ToString().Length == 0 ? " " : row["name"].ToString().PadLeft(30, ' '));
                s_linje = s_linje + (row["address_1"].ToString().Length == 0 ? " " : row["address_1"].ToString().PadLeft(30, ' '));
                s_linje = s_linje + (row["address_2"].ToString().Length == 0 ? " " : row["address_2"].ToString().PadLeft(30, ' '));
                s_linje = s_linje + (row["prozip_code"].ToString().Length == 0 ? " " : row["prozip_code"].ToString().PadLeft(4, ' '));
                s_linje = s_linje + c_s_coop_coop;
                s_linje = s_linje + c_s_godkode;
                s_linje = s_linje + (row["article"].ToString().Length == 0 ? " " : row["article"].ToString().PadLeft(4, ' '));
                // The per-rep counter is zero-padded to two digits, for example 3 gives "03".
                s_linje = s_linje + (v_antall_artikkel_per_rep.ToString().Length == 0 ? "0" : v_antall_artikkel_per_rep.ToString().PadLeft(2, '0'));
                s_linje = s_linje + c_s_orgenhettypekode;
                s_linje = s_linje + c_s_beloperllerord;
                s_linje = s_linje + s_sumdet;
                HelpClasses.RunInsertCommand("insert into leaexport (leaexport_id, batch_id, batch_source, data) values (leaexport__leaexport_id.nextval, "
                    + v_batch_id.ToString() + " , '" + SqlText(v_batch_source) + "', '" + SqlText(s_linje) + "')");

                // The LT line repeats the rep, code, article and counter of the FL line it
                // follows, so the two lines of a row can be matched.
                s_linje = c_s_headtext;
                s_linje = s_linje + (row["rep_ident"].ToString().Length == 0 ? "0" : row["rep_ident"].ToString().PadLeft(11, '0'));
                s_linje = s_linje + c_s_godkode;
                s_linje = s_linje + (row["article"].ToString().Length == 0 ? " " : row["article"].ToString().PadLeft(4, ' '));
                s_linje = s_linje + (v_antall_artikkel_per_rep.ToString().Length == 0 ? "0" : v_antall_artikkel_per_rep.ToString().PadLeft(2, '0'));
                s_linje = s_linje + (v_faksnr.ToString().Length == 0 ? "0" : v_faksnr.ToString().PadLeft(2, '0'));
                // Unlike the other fields, the description is forced to exactly 50 characters:
                // shorter text is space-padded and longer text is cut.
                s_linje = s_linje + s_description.PadRight(50).Substring(0, 50);
                HelpClasses.RunInsertCommand("insert into leaexport (leaexport_id, batch_id, batch_source, data) values (leaexport__leaexport_id.nextval, "
                    + v_batch_id.ToString() + " , '" + SqlText(v_batch_source) + "', '" + SqlText(s_linje) + "')");
            }

            // The closing line carries the line count in 8 digits, for example "SL00000004".
            s_linje = c_s_totallinje + v_antalllinjer.ToString().PadLeft(8, '0');
            // The SL line is written after the loop, so an empty batch still gets the ST and SL
            // lines with a count of 2.
            HelpClasses.RunInsertCommand("insert into leaexport (leaexport_id, batch_id, batch_source, data) values (leaexport__leaexport_id.nextval, "
                    + v_batch_id.ToString() + " , '" + SqlText(v_batch_source) + "', '" + SqlText(s_linje) + "')");
        }
        #endregion Leie eMarket/ECO gardeTo fil
        #region C15 15 Virksomhet/Alliansepartner RUBRIKKOPPLYSNINGER 
        /// <summary>
        /// Exports one fixed-width customer record for each rep that has a status flag set on
        /// ecorep or on its repaddress, then clears all such flags. The next run therefore picks up
        /// only reps flagged after this one.
        /// </summary>
        void create_c15(int v_batch_id, string v_batch_source)
        {
            string s_linje;

            #region Konstanter
            const string c_svar_supplier_no = "1";                          // svar til om supplier_no skal hentes fra leverandørsentral ,1=ja  
            const string c_s_contract_partner_type = "R";                   // R= rep, L=Landlord
            const string c_s_reserved_x1 = " ";                             // reservert
            const string c_s_gldendeled = "NO";                             // tredjeledd kežodesett norsk kontotabell
            const string c_s_sendform = "BG";                               // betalingsform, bankgiro
            const string c_s_anonymitymarket = "N";                         // anonymitet markedsundersøkelse
            const string c_s_sex = "1";                                     // kjonn, default mann
            const string c_s_language = "NO";                               // språkkode, default norsk bokmål
            #endregion Konstanter

            string s_query;

            // The union collects reps flagged in either table, and the join gives one row per
            // address of such a rep. The status flag from ecorep wins over the address's flag
            // through gardetoNvl. The name falls back to "last, first" and the identity to
            // pers_ident, then org_ident, then a blank.
            s_query = "select " + gardetoDBC.gardetoNvl("ecorep.status_flag", "repaddress.status_flag") + " as status_flag, "
                + "ecorep.rep_ident, " + gardetoDBC.gardetoNvl("ecorep.name", "ecorep.last_name||', '||ecorep.first_name") + " as name, ecorep.ecocompany_code, "
                + gardetoDBC.gardetoNvl(gardetoDBC.gardetoNvl("ecorep.pers_ident", "ecorep.org_ident"), "' '") + " as org_ident, "
                + "repaddress.address_1, repaddress.address_2, repaddress.address_3, repaddress.address_4, repaddress.prozip_code "
                + "from ecorep, repaddress where ecorep.ecorep_id = repaddress.ecorep_id and ecorep.ecorep_id in "
                + "( select ecorep_id from ecorep where status_flag is not null union select ecorep_id from repaddress where status_flag is not null)";

            // Earlier output for this batch id and source is removed before the new records are
            // written.
            HelpClasses.RunDeleteCommand("delete from leaexport where batch_id = " + v_batch_id.ToString()
                    + " and batch_source = '" + SqlText(v_batch_source) + "'");

            DataTable dt = HelpClasses.GetDataTable(s_query);
            string s_address_all;
            string s_name_10;
            foreach (DataRow row in dt.Rows)
            {
                // Each of the four address lines is either cut to 40 characters or right-aligned
                // in 40, so the combined block is always 160 characters.
                s_address_all = (row["address_1"].ToString().Length > 40 ? row["address_1"].ToString().Substring(0, 40) : row["address_1"].ToString().PadLeft(40, ' '))
                    + (row["address_2"].ToString().Length > 40 ? row["address_2"].ToString().Substring(0, 40) : row["address_2"].ToString().PadLeft(40, ' '))
                    + (row["address_3"].ToString().Length > 40 ? row["address_3"].ToString().Substring(0, 40) : row["address_3"].ToString().PadLeft(40, ' '))
                    + (row["address_4"].ToString().Length > 40 ? row["address_4"].ToString().Substring(0, 40) : row["address_4"].ToString().PadLeft(40, ' '));
                // A ten-character short form of the name is kept for a later field; shorter names
                // stay as they are and are padded there.
                s_name_10 = row["name"].ToString().Length > 10 ? row["name"].ToString().Substring(0, 10) : row["name"].ToString();

                // Without overflow the record is 1608 characters. Blank runs from AddBlank fill
                // the positions between fields.
                s_linje = FormattedLineElementPadRight(c_svar_supplier_no, 1, ' ');
                s_linje += FormattedLineElementPadRight(row["status_flag"].ToString(), 1, ' ');
                s_linje += AddBlank(2);
                // The rep identifier is zero-filled on the left to 9 digits, for example 1234
                // gives "000001234".
                s_linje += FormattedLineElementPadLeft(row["rep_ident"].ToString(), 9, '0');
                s_linje += AddBlank(9);
                // The name is left-aligned in 50 characters, but a longer name is not cut and
                // shifts the remainder of the record.
                s_linje += FormattedLineElementPadRight(row["name"].ToString(), 50, ' ');
                s_linje += FormattedLineElementPadRight(c_s_contract_partner_type, 1, ' ');
                s_linje += AddBlank(55);
                s_linje += FormattedLineElementPadRight(row["ecocompany_code"].ToString(), 2, ' ');
                s_linje += AddBlank(1);
                s_linje += FormattedLineElementPadRight(row["org_ident"].ToString(), 25, ' ');
                s_linje += FormattedLineElementPadRight(c_s_reserved_x1, 1, ' ');
                s_linje += AddBlank(104);
                s_linje += FormattedLineElementPadRight(c_s_gldendeled, 2, ' ');
                s_linje += AddBlank(92);
                s_linje += FormattedLineElementPadRight(c_s_sendform, 2, ' ');
                s_linje += AddBlank(14);
                s_linje += FormattedLineElementPadRight(s_name_10, 10, ' ');
                s_linje += FormattedLineElementPadRight(c_s_anonymitymarket, 1, ' ');
                s_linje += AddBlank(42);
                // The 160-character address block from above fills this field exactly.
                s_linje += FormattedLineElementPadRight(s_address_all, 160, ' ');
                s_linje += FormattedLineElementPadRight(c_s_sex, 1, ' ');
                s_linje += AddBlank(261);
                // The language code "NO" is padded to "NO " in a three-character field.
                s_linje += FormattedLineElementPadRight(c_s_language, 3, ' ');
                s_linje += AddBlank(630);
                s_linje += FormattedLineElementPadRight(row["prozip_code"].ToString(), 15, ' ');
                s_linje += AddBlank(114);

                HelpClasses.RunInsertCommand("insert into leaexport (leaexport_id, batch_id, batch_source, data) values (leaexport__leaexport_id.nextval, "
                + v_batch_id.ToString() + " , '" + SqlText(v_batch_source) + "', '" + SqlText(s_linje) + "')");
            }

            // The flags are cleared only after the loop, so a run that stops inside the loop
            // leaves them set. These updates cover every flagged row in both tables, not only the
            // rows the join returned.
            HelpClasses.RunUpdateCommand("update ecorep set status_flag = null where status_flag is not null");
            HelpClasses.RunUpdateCommand("update repaddress set status_flag = null where status_flag is not null");
        }



        #endregion C15 15 Virksomhet/Alliansepartner RUBRIKKOPPLYSNINGER   
        #region LG4 Fakturahode-hovedbokskontering og fast tekst
        /// <summary>
        /// For each leaout in the batch, writes one wide header record, then one record per grouped
        /// detail of that leaout. The detail query is a template whose leaout placeholder is filled
        /// for each header row.
        /// </summary>
        void create_lg4(int v_batch_id, string v_batch_source)
        {
            string s_linje;

            #region Konstanter

            const Int32 c_i_credit_note = 0;
            const string c_nop_tilbal = "1";
            const string c_s_transcode = "1";
            const string c_s_dummycostcentre = "--";
            const string c_s_norsk_bokmal = "NOK";
            const string c_s_sendtype = "BG";                                 // BG = bank giro
            const string c_s_posting_text_0 = "N";    
            const string c_s_costaccno = "42";
            // Written in the header as "0000".
            Int32 c_i_faksnr = 0;
            Int32 v_seqno = 0;

            #endregion Konstanter
            string s_query;
            string s_outnfo;
            // distinct applies to the whole select list, so one leaout yields one header per
            // distinct credit_ecoorg_code among its details. Rows come ordered by leaout id.
            s_query = "select distinct(lealog.leaout_id) leaout_id, ecorep.rep_ident rep_ident, lealog.batch_ident batch_ident, "
            + gardetoDBC.gardetoDateToString("lealog.date_run") + " date_run, lealogdet.credit_ecoorg_code credit_ecoorg_code, lealog.your_ref your_ref from lealog, lealogdet, ecorep "
            + "where lealog.leaout_id = lealogdet.leaout_id and ecorep.ecorep_id = lealog.ecorep_id and lealog.batch_id  = " + v_batch_id.ToString() + " "
            + "order by lealog.leaout_id";

            string s_query_lines;
            // The literal v_leaout_id in this text is a placeholder, replaced per header row
            // further down. The replacement looks for "= v_leaout_id" with exactly one space, so
            // that spelling must be kept.
            s_query_lines = "select sum(" + gardetoDBC.gardetoNvl("lealogdet.det_amount_correction", "lealogdet.det_amount") + ") det_amount, substr(lealogdet.description,1,35), lealogdet.article, lealog.batch_ident, "
                + "lealogdet.credit_ecoorg_code, lealogdet.credit_ecoserv_code, lealogdet.ecocost_code, lealogdet.prosj_ref, lealogdet.kostnadssted, substr(lealogdet.note,1,60) "
                + "from lealog, lealogdet where lealog.leaout_id = lealogdet.leaout_id and lealog.leaout_id = v_leaout_id "
                + "group by substr(lealogdet.description,1,35), lealogdet.article, lealog.batch_ident, lealogdet.credit_ecoorg_code, lealogdet.credit_ecoserv_code, "
                + "lealogdet.ecocost_code, lealogdet.prosj_ref, lealogdet.kostnadssted, substr(lealogdet.note,1,60)";

            // Earlier output for this batch id and source is removed before the new records are
            // written.
            HelpClasses.RunDeleteCommand("delete from leaexport where batch_id = " + v_batch_id.ToString()
                + " and batch_source = '" + SqlText(v_batch_source) + "'");

            DataTable dt = HelpClasses.GetDataTable(s_query);

            foreach (DataRow row in dt.Rows)
            {
                // The customer's reference is cut to 15 characters for the invoice reference
                // field.
                string s_invoicereference = ((row["your_ref"].ToString().Length > 15) ? row["your_ref"].ToString().Substring(0, 15) : row["your_ref"].ToString());
                string s_koststed = "";
                if (c_i_credit_note == 1)
                {
                    s_koststed = "900" + c_s_dummycostcentre;
                }
                else
                    s_koststed = row["credit_ecoorg_code"].ToString();

                // The case handler's ident goes into both agent fields of the header.
                string s_agent = GetSaksbehandler(row["leaout_id"].ToString());
                string s_uset = s_agent;

                DataTable ebadata = GetEbaData(row["leaout_id"].ToString());
                // The extra-info text combines the lease identifier and the property description
                // from the first row of GetEbaData, for example "Kontrakt: L100, Main Street 1".
                s_outnfo = "Kontrakt: " + ebadata.Rows[0][0].ToString() + ", " + ebadata.Rows[0][1].ToString();

                // The header is 1894 characters when no value overflows. The trailing comments
                // give the width of each blank run.
                s_linje = c_s_transcode;
                s_linje += AddBlank(208);                                       // Header writes reclength 208
                s_linje += FormattedLineElementPadLeft(row["rep_ident"].ToString(), 8, ' ');
                s_linje += AddBlank(129);                                       // Header writes reclength 129
                s_linje += FormattedLineElementPadRight(row["batch_ident"].ToString(), 12, ' ');
                s_linje += FormattedLineElementPadRight(c_s_dummycostcentre, 2, ' ');
                s_linje += AddBlank(2);                                         // Header writes reclength 2
                s_linje += FormattedLineElementPadRight(row["date_run"].ToString(), 17, ' ');
                s_linje += AddBlank(18);
                s_linje += FormattedLineElementPadRight(c_s_norsk_bokmal, 3, ' ');
                s_linje += AddBlank(513);                                       // Header writes reclength 513
                s_linje += FormattedLineElementPadRight(s_koststed, 12, ' ');
                s_linje += AddBlank(123);                                       // Header writes reclength 123
                s_linje += FormattedLineElementPadRight(s_invoicereference, 15, ' ');
                s_linje += AddBlank(6);                                         // Header writes reclength 6
                s_linje += FormattedLineElementPadLeft(c_i_faksnr.ToString(), 4, '0');
                s_linje += AddBlank(4);                                         // Header writes reclength 4
                s_linje += FormattedLineElementPadRight(s_outnfo.ToString(), 120, ' ');
                s_linje += AddBlank(345);                                       // Header writes reclength 345
                s_linje += AddBlank(18);
                // The leaout id is zero-filled to 9 digits, for example 4711 gives "000004711".
                s_linje += FormattedLineElementPadLeft(row["leaout_id"].ToString(), 9, '0');
                s_linje += AddBlank(2);                                         // Header writes reclength 2
                s_linje += FormattedLineElementPadRight(c_s_sendtype.ToString(), 2, ' ');
                s_linje += AddBlank(94);                                        // Header writes reclength 94
                s_linje += FormattedLineElementPadRight(s_agent.ToString(), 8, ' ');
                s_linje += FormattedLineElementPadRight(s_uset.ToString(), 8, ' ');
                s_linje += AddBlank(96);                                        // Header writes reclength 96
                s_linje += FormattedLineElementPadRight(c_s_posting_text_0.ToString(), 1, ' ');
                s_linje += AddBlank(112);                                       // Header writes reclength 112
                s_linje += FormattedLineElementPadRight(c_s_costaccno.ToString(), 2, ' ');
                HelpClasses.RunInsertCommand("insert into leaexport (leaexport_id, batch_id, batch_source, data) values (leaexport__leaexport_id.nextval, "
            + v_batch_id.ToString() + " , '" + SqlText(v_batch_source) + "', '" + SqlText(s_linje) + "')");

                v_seqno = 0;
                // The placeholder becomes the header row's leaout id. Each grouped detail row then
                // yields one line of its own.
                DataTable describe_lines = HelpClasses.GetDataTable(s_query_lines.Replace("= v_leaout_id", "= " + row["leaout_id"].ToString()));
                foreach (DataRow row_lines in describe_lines.Rows)
                {
                    // A null sum gives "0", which the field call below right-aligns in 17 spaces.
                    var s_amount_2 = "0";
                    if (row_lines["det_amount"].ToString().Length > 0)
                    {
                        Double d_tmpamount = Convert.ToDouble(row_lines["det_amount"]);
                        if (d_tmpamount >= 0)
                        {
                            // A positive or zero amount is written in hundredths with 17 digits,
                            // for example 250.75 gives "00000000000025075".
                            s_amount_2 = ((d_tmpamount * 100)).ToString().PadLeft(17, '0');
                        }
                        else
                        {
                            // A negative amount keeps a leading minus followed by 16 digits, for
                            // example -10 gives "-0000000000001000". That is still 17 characters.
                            s_amount_2 = "-" + ((d_tmpamount * -100)).ToString().PadLeft(16, '0');
                        }
                    }
                    v_seqno = v_seqno + 1;
                    // The amount is the only value taken from the detail row. Every other
                    // non-blank field is the constant "1", right-aligned in its width.
                    s_linje = AddBlank(191);
                    s_linje += FormattedLineElementPadLeft(s_amount_2, 17, ' ');
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 1, ' ');
                    s_linje += AddBlank(38);
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 35, ' ');
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 15, ' ');
                    s_linje += AddBlank(49);
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 12, ' ');
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 2, ' ');
                    s_linje += AddBlank(191);
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 1, ' ');
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 1, ' ');
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 1, ' ');
                    s_linje += AddBlank(191);
                    s_linje += AddBlank(191);
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 1, ' ');
                    s_linje += AddBlank(191);
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 1, ' ');
                    s_linje += AddBlank(191);
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 1, ' ');
                    s_linje += AddBlank(191);
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 1, ' ');
                    s_linje += AddBlank(191);
                    s_linje += AddBlank(191);
                    s_linje += AddBlank(191);
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 1, ' ');
                    s_linje += AddBlank(191);
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 1, ' ');
                    s_linje += AddBlank(191);
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 1, ' ');
                    s_linje += AddBlank(191);
                    s_linje += FormattedLineElementPadLeft(c_nop_tilbal, 1, ' ');
                    s_linje += AddBlank(191);
                    HelpClasses.RunInsertCommand("insert into leaexport (leaexport_id, batch_id, batch_source, data) values (leaexport__leaexport_id.nextval, "
            + v_batch_id.ToString() + " , '" + SqlText(v_batch_source) + "', '" + SqlText(s_linje) + "')");
                }
            }
        }
        #endregion #region LG4 Fakturahode-hovedbokskontering og fast tekst

        #region Agresso FAF fil

        /// <summary>
        /// Each local holds a blank or zero field of fixed width. For example " ".PadRight(160) is
        /// 160 spaces, and "0".PadLeft(17) is 16 spaces followed by 0.
        /// </summary>
        private void GenerateAgressoFile()
        {
            // create header for faf1
            var v_record_type = "0".PadLeft(1);
            //Company
            var v_company = " ".PadRight(8);
            //Version number
            var v_version_number = " ".PadRight(20);
            //Change Reason
            var v_change_reason = " ".PadRight(160);
            //Type of action
            var v_type_of_action = "0".PadLeft(2);
            //Supplier_number
            var v_supplier_number = "0".PadLeft(17);
            //Svalbard
            var v_svalbard =  "0".PadLeft(1);
            //Division_code
            var v_division_code = "0".PadLeft(8);
            //FutureUse1
            var v_future_use_1 = " ".PadRight(30);
            //FutureUse2
            var v_future_use_2 = " ".PadRight(35);
            //Posting_method
            var v_posting_method = " ".PadRight(15);
            //AutoTransfer
            var v_auto_transfer = " ".PadRight(2);
            //Old_supplier
            var v_old_supplier = " ".PadRight(2);
            //TypeOfRate
            var v_type_of_rate = " ".PadRight(2);
            //BillToSupplOff
            var v_bill_to_supply_offset = " ".PadRight(2);
            //Employee_number
            var v_employee_number = " ".PadRight(2);
            //Recorder
            var v_recorder = " ".PadRight(2);
            //Return_indicator
            var v_return_indicator = " ".PadRight(2);
            //Po_date
            var v_po_date = " ".PadRight(13);
            //WageType
            var v_wage_type = " ".PadRight(12);
            //RateType
            var v_rate_type = " ".PadRight(2);
            //PayType
            var v_pay_type = " ".PadRight(2);
            //Address code
            var v_address_code = " ".PadLeft(17);
            //Payment_means
            var v_payment_means = " ".PadRight(1); 
            //Message
             var v_message = " ".PadRight(3);
            //FreeText1
             var v_free_text_1 = " ".PadRight(60);
            //FreeText2
             var v_free_text_2 = " ".PadRight(60);
            //FreeText3
             var v_free_text_3 = " ".PadRight(255);
            //FreeText4
             var v_free_text_4 = " ".PadRight(50);
            //Complaint_code
             var v_complaint_code = " ".PadRight(3);
            //MinimumRetentionRate
             var v_minimum_retention_rate = " ".PadLeft(17);
            //PayGroup
             var v_pay_group = " ".PadRight(8);
            //EmployeeGroup
             var v_employee_group = " ".PadRight(8);
            //Sjef
             var v_super_user = " ".PadRight(8);
            //PayCode
             var v_pay_code = " ".PadRight(8);
            //Brsch
             var v_brsch = " ".PadRight(8);
            //Auth
             var v_auth = " ".PadRight(8);
            //FromDate
             var v_from_date = " ".PadRight(12);
            //FromReferenceNumber
             var v_from_reference_number = " ".PadRight(4);
            //ToReferenceNumber
             var v_to_reference_number = " ".PadRight(4);
            //ToDate
             var v_to_date = " ".PadRight(12);
            //FreeText5
             var v_free_text_5 = " ".PadRight(12);
            //FreeText6
             var v_free_text_6 = " ".PadRight(12);
            //FreeText7
             var v_free_text_7 = " ".PadRight(12);
            //FreeText8
             var v_free_text_8 = " ".PadRight(12);
            //FreeText9
             var v_free_text_9 = " ".PadRight(12);
            //FreeText10
        var v_free_text_10 = " ".PadRight(12);

            //Max invoice total
        var v_max_invoice_total = "0".PadLeft(17);
            //Max line amount
        var v_max_line_amount = "0".PadLeft(17);
            //Purchase_order_number
        var v_purchase_order_number = " ".PadRight(15);
            //Project_number
        var v_project_number = " ".PadRight(6);
            //Invoice_number
        var v_invoice_number = "0".PadLeft(4);
            // Invoice_type
        var v_invoice_type = " ".PadRight(4);
            //Invoice_text_1
        var v_invoice_text_1 = " ".PadRight(120);
            // Invoice_text_2
        var v_invoice_text_2 = " ".PadRight(120);
        
            //Due_date
        var v_due_date = " ".PadRight(10);
            //Voucher
        var v_voucher = "0".PadLeft(8);
            //Account_responsible
        var v_account_responsible = " ".PadRight(50);
            //Check_credit_rating
        var v_check_credit_rating = " ".PadRight(3);
            //Text_type
        var v_text_type = " ".PadRight(120);
            //Gross_amount
        var v_gross_amount = " ".PadLeft(17);
            //Net_amount
        var v_net_amount = " ".PadLeft(17);
            //Litra
        var v_litra = "0".PadLeft(9);
            //Voucher_type
        var v_voucher_type = " ".PadRight(2);
            //Tax_code,
        var v_tax_code = " ".PadRight(2);
            //Invoice_date,
        var v_invoice_date = "0".PadLeft(8);
            // Activity
        var v_activity = " ".PadRight(30);
            //Responsibility_code,
        var v_responsibility_code = " ".PadRight(40);
            //Container,
        var v_container = " ".PadRight(12);
            //Product,
        var v_product = " ".PadRight(8);
            //Service,
        var v_service = " ".PadRight(8);
            //Cost_place,
        var v_cost_place = "0".PadLeft(8);
            //Cost_object,
        var v_cost_object = "0".PadLeft(8);

        // The reserved fields follow the same pattern: spaces for text fields and a right-aligned
        // 0 for numeric ones, such as "0".PadLeft(8).
        var v_reserved_1 = " ".PadRight(20);
        var v_reserved_2 = " ".PadRight(60);
        var v_reserved_3 = " ".PadRight(1);
        var v_reserved_4 = " ".PadRight(2);
        var v_reserved_5 = " ".PadRight(2);
        var v_reserved_6 = "0".PadLeft(8);
        var v_reserved_7 = " ".PadRight(2);
        var v_reserved_8 = " ".PadRight(12);
        var v_reserved_9 = " ".PadRight(12);
        var v_reserved_10 = " ".PadRight(12);
        var v_reserved_11 = " ".PadRight(12);
        var v_reserved_12 = " ".PadRight(2);
        var v_reserved_13 = " ".PadRight(3);
        var v_reserved_14 = " ".PadRight(50);
        var v_reserved_15 = "0".PadLeft(17);
        var v_reserved_16 = "0".PadLeft(8);
        var v_reserved_17 = " ".PadRight(2);
        var v_reserved_18 = " ".PadRight(4);
        var v_reserved_19 = " ".PadRight(15);
        }
        #endregion #region Agresso FAF fil

        #region Genererer fakturafil
        /// <summary>
        /// Builds one output line from the field definitions in dtdef, taken in the order
        /// GenerateData fetched them (by nr). Only definitions that apply to s_linjetype
        /// contribute. Fields are placed by their 1-based fra and til positions and filled from the
        /// data row, a line counter or a constant.
        /// </summary>
        string GenerateLine(DataTable dtdef, string s_linjetype, DataRow dr, int i_linjenr)
        {
            string s_line = "";
            int i_lastpos = 0;
            int i_frapos = 0;

            // i_lastpos tracks the last position written, starting at 0 so a first field with fra
            // 1 needs no leading gap.
            foreach (DataRow def in dtdef.Rows)
            {
                string s_value = "";

                // L lines take definitions whose kunde_lev contains P, and K lines those
                // containing R. H, A and T lines take those whose header, artdet or tekstdet
                // column is "J". A type outside these five produces an empty line.
                if ((s_linjetype == "L" && def["kunde_lev"].ToString().Contains("P"))
                    || (s_linjetype == "K" && def["kunde_lev"].ToString().Contains("R"))
                    || (s_linjetype == "H" && def["header"].ToString() == "J")
                    || (s_linjetype == "A" && def["artdet"].ToString() == "J")
                    || (s_linjetype == "T" && def["tekstdet"].ToString() == "J"))
                {
                    // A gap before a field is filled with spaces. For example, after a field
                    // ending at 10, a field with fra 15 gets 4 spaces for positions 11 to 14. A
                    // fra at or before the last position adds no gap.
                    i_frapos = Convert.ToInt32(def["fra"]);
                    if (i_frapos > i_lastpos + 1)
                        s_line += " ".PadRight(i_frapos - i_lastpos - 1);

                    // The next gap is measured from til, while the value itself is sized by
                    // lengde, so til and lengde must agree for positions to stay correct.
                    i_lastpos = Convert.ToInt32(def["til"]);

                    if (def["isyfelt"].ToString().Length > 0)
                    {
                        // The literal v_linjenr takes the line number GenerateData passes in,
                        // which counts every row of the current result set.
                        if (def["isyfelt"].ToString() == "v_linjenr")
                            s_value = i_linjenr.ToString();
                        else if (def["isyfelt"].ToString().StartsWith("linjenrpr"))
                        {
                            if (s_linjetype != "T")
                            {
                                // A definition such as "linjenrpr{a}{b}" turns a row with a = 5
                                // and b = X into the key "{5}{X}". Each braced name must be a
                                // column of the row, or the lookup throws.
                                string s_key = "";
                                string s_fields = def["isyfelt"].ToString();
                                int i_fieldcount = s_fields.Count(ch => ch == '{');

                                for (int i = 0; i < i_fieldcount; i++)
                                {
                                    string s_column = s_fields.Substring(s_fields.IndexOf("{") + 1, s_fields.IndexOf("}") - s_fields.IndexOf("{") - 1);
                                    s_key = s_key + "{" + dr[s_column].ToString() + "}";
                                    s_fields = s_fields.Substring(s_fields.IndexOf("}") + 1);
                                }

                                // A changed key restarts numbering at 1, and an unchanged key
                                // continues it. Rows 1, 2, 3 with keys K1, K1, K2 get 1, 2, 1, so
                                // the data must arrive sorted by the key columns.
                                if (s_key != nullstillinjenr)
                                    d_linjenr = 0;

                                d_linjenr++;
                                nullstillinjenr = s_key;
                            }

                            // T lines skip the counting above and reuse the number just given to
                            // the A line built from the same row.
                            s_value = d_linjenr.ToString();
                        }
                        else if (dr.Table.Columns.Contains(def["isyfelt"].ToString()))
                            s_value = dr[def["isyfelt"].ToString()].ToString();
                    }
                    else if (def["verdi"].ToString().Length > 0)
                        s_value = def["verdi"].ToString();

                    // Values longer than lengde are cut to that length before padding.
                    int i_length = Convert.ToInt32(def["lengde"]);
                    if (s_value.Length > i_length)
                        s_value = s_value.Substring(0, i_length);

                    // Justering "V" right-aligns with PadLeft. Anything else, including the empty
                    // default that becomes "H", left-aligns. Convert.ToChar needs the pad setting
                    // to be empty or exactly one character, otherwise it throws.
                    string s_justering = def["justering"].ToString().Length > 0 ? def["justering"].ToString() : "H";
                    char c_padchar = Convert.ToChar(def["justeringskarakter"].ToString().Length > 0 ? def["justeringskarakter"].ToString() : " ");

                    if (s_justering == "V")
                        s_value = s_value.PadLeft(i_length, c_padchar);
                    else
                        s_value = s_value.PadRight(i_length, c_padchar);

                    // One debug row is added per emitted field. It reads leaout_id from the data
                    // row, so with debugging on every data query must return that column.
                    if (debugdataset != null)
                    {
                        DataRow debugrow = debugdataset.Tables[0].NewRow();
                        debugrow["batch_id"] = v_batch_id;
                        debugrow["bilagnr"] = dr["leaout_id"];
                        debugrow["Linjetype"] = s_linjetype;
                        debugrow["Linjenr"] = i_linjenr;
                        debugrow["Fra"] = def["fra"];
                        debugrow["Til"] = def["til"];
                        debugrow["Lengde"] = def["lengde"];
                        debugrow["Interntnavn"] = def["internt_navn"];
                        debugrow["GARDETOFelt"] = def["isyfelt"];
                        debugrow["GARDETOBeskrivelse"] = def["gardeto_beskrivelse"];
                        debugrow["Justering"] = def["justering"];
                        debugrow["Justeringskarakter"] = def["justeringskarakter"];
                        debugrow["Verdi"] = s_value;
                        debugrow["Verdilengde"] = s_value.Length;
                        debugdataset.Tables[0].Rows.Add(debugrow);
                    }

                    // The padded value is appended directly, with no separator, after any gap
                    // added above.
                    s_line += s_value;
                }
            }

            return s_line;
        }

        /// <summary>
        /// Writes all lines of one line type to the stream and to leaexport. Header (H) rows call
        /// this method again for A rows, with the header row as parent. Each A line is followed by
        /// its T line, and a row can add a literal first line and a closing line of its own.
        /// </summary>
        void GenerateData(string s_filtype, string s_linjetype, DataRow drparent, StreamWriter stream)
        {
            // fakt_data holds the SQL text that selects the rows for this file type and line type;
            // only its first row is used.
            DataTable dt = HelpClasses.GetDataTable("select * from fakt_data where filtype = '" + SqlText(s_filtype) + "' and linjetype = '" + SqlText(s_linjetype) + "'");
            // The field definitions are ordered by nr, which sets the order in which GenerateLine
            // appends them.
            DataTable dtdef = HelpClasses.GetDataTable("select * from fakt_filformat where filtype = '" + SqlText(s_filtype) + "' and linjetype = '" + SqlText(s_linjetype) + "' order by nr");

            // When no layout exists for this line type, the layout registered under line type '%'
            // serves as a shared fallback.
            if (dtdef.Rows.Count == 0)
                dtdef = HelpClasses.GetDataTable("select * from fakt_filformat where filtype = '" + SqlText(s_filtype) + "' and linjetype = '%' order by nr");

            // Nothing is written unless both the SQL and a layout are found.
            if (dt.Rows.Count > 0 && dtdef.Rows.Count > 0)
            {
                string sql = dt.Rows[0]["sql"].ToString();
                // The SQL text uses the words v_batch_id and v_batch_source as placeholders, and
                // every occurrence is replaced. The source is quote-escaped; whether it ends up
                // quoted depends on the stored SQL.
                sql = sql.Replace("v_batch_id", v_batch_id.ToString());
                sql = sql.Replace("v_batch_source", SqlText(v_batch_source));

                // For A rows, each "{column}" in lower case is replaced by the header row's value,
                // escaped. An empty value is replaced by the bare word Null, so the stored SQL
                // decides how a missing value reads.
                if (drparent != null)
                    foreach (DataColumn col in drparent.Table.Columns)
                        if (sql.Contains("{" + col.ColumnName.ToLower() + "}"))
                            sql = sql.Replace("{" + col.ColumnName.ToLower() + "}", drparent[col.ColumnName].ToString().Length > 0 ? SqlText(drparent[col.ColumnName].ToString()) : "Null");

                DataTable dtdata = HelpClasses.GetDataTable(sql);
                if (dtdata.Rows.Count > 0)
                {
                    int currline = 1;
                    int totalcount = dtdata.Rows.Count;
                    int todowork = 0;
                    int workupto = 1;

                    nullstillinjenr = "";
                    // The counters restart for each result set. The H branch below recurses into A
                    // before the header's endpost is read, so at that point d_linjenr holds what
                    // the A pass left.
                    d_linjenr = 0;

                    foreach (DataRow row in dtdata.Rows)
                    {
                        string s_line = "";

                        // A startpost column in the result makes its value the line itself,
                        // bypassing the field layout.
                        if (dtdata.Columns.Contains("startpost"))
                            s_line = row["startpost"].ToString();
                        else
                            s_line = GenerateLine(dtdef, s_linjetype, row, currline);

                        // Empty lines are neither written nor stored, but currline still advances.
                        if (s_line.Length > 0)
                        {
                            stream.WriteLine(s_line);

                            // In the stored copy each single quote is replaced by a space, while
                            // the file keeps the original text.
                            HelpClasses.RunInsertCommand("insert into leaexport (leaexport_id, batch_id, batch_source, data, filtype, linjetype) values (leaexport__leaexport_id.nextval, "
                            + v_batch_id.ToString() + " , '" + SqlText(v_batch_source) + "', '" + s_line.Replace("'", " ") + "', '" + SqlText(s_filtype) + "', '" + SqlText(s_linjetype) + "')");

                            if (s_linjetype == "A")
                            {
                                // The text line for an A row uses the same layout table, filtered
                                // by tekstdet, and the same line number.
                                string s_line2 = GenerateLine(dtdef, "T", row, currline);
                                if (s_line2.Length > 0)
                                {
                                    stream.WriteLine(s_line2);

                                    HelpClasses.RunInsertCommand("insert into leaexport (leaexport_id, batch_id, batch_source, data, filtype, linjetype) values (leaexport__leaexport_id.nextval, "
                                    + v_batch_id.ToString() + " , '" + SqlText(v_batch_source) + "', '" + SqlText(s_line2) + "', '" + SqlText(s_filtype) + "', 'T')");
                                }

                                d_detaillines++;
                            }

                            if (s_linjetype == "H")
                            {
                                // Each header row is followed at once by its own A and T lines, so
                                // the file nests article lines under their header.
                                GenerateData(s_filtype, "A", row, stream);

                                if (bgw_rep_progress != null)
                                {
                                    float progress = ((float)todowork / (float)totalcount) * 100;
                                    if (progress > workupto)
                                    {
                                        workupto++;
                                        bgw_rep_progress.ReportProgress(workupto + 100);
                                    }

                                    todowork++;
                                }
                            }
                        }

                        // The endpost column adds a closing line after each row's lines. It is
                        // written even when empty, so an empty value writes a blank line.
                        if (dtdata.Columns.Contains("endpost"))
                        {
                            s_line = row["endpost"].ToString();

                            // A token such as "{nooflines,8,0 offset2}" is replaced by d_linjenr
                            // plus the offset, padded to 8 with '0'. With d_linjenr 5,
                            // "SL{nooflines,8,0 offset2}" becomes "SL00000007".
                            if (s_line.Contains("{nooflines,"))
                            {
                                // Eleven characters skip "{nooflines,". The parsing starts at the
                                // first brace in the line, so the token must be the first braced
                                // text.
                                string strNooflines = s_line.Substring(s_line.IndexOf("{") + 11);
                                int addantallinjer = 0;

                                if (s_line.Contains("offset"))
                                {
                                    // Everything after "offset" with braces removed is read as the
                                    // offset, so the offset must come last in the line.
                                    string strOffset = s_line.Substring(s_line.IndexOf("offset") + 6).Replace("}", "");
                                    addantallinjer = cFunctions.ObjectIdToInt(strOffset);
                                }

                                string replacestring = "";

                                // Without a comma after the width, replacestring stays empty and
                                // the token is removed. A width of 0 or less writes the count
                                // unpadded.
                                if (strNooflines.Contains(","))
                                {
                                    int length = cFunctions.ObjectIdToInt(strNooflines.Substring(0, strNooflines.IndexOf(",")));

                                    if (length > 0)
                                    {
                                        char pad = Convert.ToChar(strNooflines.Substring(strNooflines.IndexOf(",") + 1, 1));
                                        replacestring = (d_linjenr + addantallinjer).ToString().PadLeft(length, pad);
                                    }
                                    else
                                        replacestring = (d_linjenr + addantallinjer).ToString();
                                }

                                // The first braced text is replaced wherever it occurs in the
                                // line.
                                s_line = s_line.Replace(s_line.Substring(s_line.IndexOf("{"), s_line.IndexOf("}") - s_line.IndexOf("{") + 1), replacestring);
                            }

                            stream.WriteLine(s_line);
                        }

                        currline++;
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for the table-driven file. It records the batch, starts from an empty file
        /// and an empty leaexport set for the batch, writes everything from the top line type down,
        /// then saves any debug rows.
        /// </summary>
        public void GenerateFile(string s_filtype, string s_linjetype, int v_batch_id_in, string v_batch_source_in, string s_filename)
        {
            v_batch_id = v_batch_id_in;
            v_batch_source = v_batch_source_in;

            if (bgw_rep_progress != null)
            {
                bgw_rep_progress.ReportProgress(1000);
            }

            // The writer opens in append mode, so deleting an existing file first is what makes it
            // start empty.
            if (File.Exists(s_filename))
                File.Delete(s_filename);

            // Earlier output for this batch id and source is removed before the new records are
            // written.
            HelpClasses.RunDeleteCommand("delete from leaexport where batch_id = " + v_batch_id.ToString()
                + " and batch_source = '" + SqlText(v_batch_source) + "'");

            // Encoding.Default writes the file in the platform's default encoding.
            StreamWriter tw = new StreamWriter(s_filename, true, Encoding.Default);

            // A null parent means no "{column}" placeholders are filled at the top level.
            GenerateData(s_filtype, s_linjetype, null, tw);
           
            // Closing flushes the buffered lines; the file is incomplete until this runs.
            tw.Close();

            if (debugdataset != null)
            {
                if (bgw_rep_progress != null)
                {
                    bgw_rep_progress.ReportProgress(2000);
                }

                HelpClasses.InsertIntoTable(debugdataset, "faktfildebug");
            }
        }

        #endregion
 #region VALVIZA fil
        /// <summary>
        /// Customer export in the same 1608-character layout as the C15 record, again for every
        /// flagged rep and again clearing all flags afterwards. It differs in some fields: the VAT
        /// or identity field is blank, fixed project and cost values are added, and the payment
        /// field takes the rep's invoice method.
        /// </summary>
        void LagKundeFilVALVIZA(int v_batch_id, string v_batch_source)
        {
            string s_linje;
            const string c_svar_supplier_no = "1";                          // svar til om supplier_no skal hentes fra leverandørsentral ,1=ja  
            const string c_s_contract_partner_type = "R";                   // R= rep, L=Landlord   
            const string c_s_gldendeled = "NO";                             // tredjeledd kežodesett norsk kontotabell
            const string c_s_anonymitymarket = "N";                         // anonymitet markedsundersøkelse
            const string c_s_sex = "1";                                     // kjonn, default mann
            const string c_s_language = "NO";                               // språkkode, default norsk bokmal
            const string c_s_invoice_customer_cost_centre_sequent = "P";   //Leietakers kostnadssted
            const string c_s_invoice_customer_sequential_number = ".";        //Leietakers konto
            

            string s_query;

            // Same selection as the C15 export, plus invmethod_code for the payment-method field.
            s_query = "select " + gardetoDBC.gardetoNvl("ecorep.status_flag", "repaddress.status_flag") + " as status_flag, "
                + "ecorep.rep_ident, " + gardetoDBC.gardetoNvl("ecorep.name", "ecorep.last_name||', '||ecorep.first_name") + " as name, ecorep.ecocompany_code, "
                + gardetoDBC.gardetoNvl(gardetoDBC.gardetoNvl("ecorep.pers_ident", "ecorep.org_ident"), "' '") + " as org_ident, "
                + "repaddress.address_1, repaddress.address_2, repaddress.address_3, repaddress.address_4, repaddress.prozip_code, ecorep.invmethod_code "
                + "from ecorep, repaddress where ecorep.ecorep_id = repaddress.ecorep_id and ecorep.ecorep_id in "
                + "( select ecorep_id from ecorep where status_flag is not null union select ecorep_id from repaddress where status_flag is not null)";

            HelpClasses.RunDeleteCommand("delete from leaexport where batch_id = " + v_batch_id.ToString()
                    + " and batch_source = '" + SqlText(v_batch_source) + "'");

            DataTable dt = HelpClasses.GetDataTable(s_query);
            string s_address_all;
            string s_tmp_cost_country;

            foreach (DataRow row in dt.Rows)
            {
                // Each address line is cut to or right-aligned in 40 characters, giving a
                // 160-character block.
                s_address_all = (row["address_1"].ToString().Length > 40 ? row["address_1"].ToString().Substring(0, 40) : row["address_1"].ToString().PadLeft(40, ' '))
                    + (row["address_2"].ToString().Length > 40 ? row["address_2"].ToString().Substring(0, 40) : row["address_2"].ToString().PadLeft(40, ' '))
                    + (row["address_3"].ToString().Length > 40 ? row["address_3"].ToString().Substring(0, 40) : row["address_3"].ToString().PadLeft(40, ' '))
                    + (row["address_4"].ToString().Length > 40 ? row["address_4"].ToString().Substring(0, 40) : row["address_4"].ToString().PadLeft(40, ' '));
                // A fixed "." fills the 10-character field that holds the short name in the C15
                // record.
                s_tmp_cost_country = ".";

                s_linje = FormattedLineElementPadRight(c_svar_supplier_no, 1, ' ');
                s_linje += FormattedLineElementPadRight(row["status_flag"].ToString(), 1, ' ');
                s_linje += AddBlank(2);
                s_linje += FormattedLineElementPadLeft(row["rep_ident"].ToString(), 9, '0');
                s_linje += AddBlank(9);
                s_linje += FormattedLineElementPadRight(row["name"].ToString(), 50, ' ');
                s_linje += FormattedLineElementPadRight(c_s_contract_partner_type, 1, ' ');
                s_linje += AddBlank(55);
                s_linje += FormattedLineElementPadRight(row["ecocompany_code"].ToString(), 2, ' ');
                s_linje += AddBlank(1);
                // These 25 blanks, the "P", 28 blanks, the 15-character "." field and 61 blanks
                // add up to the same 130 positions as the identity, reserved and blank fields of
                // the C15 record. Later fields therefore keep their positions.
                s_linje += AddBlank(25);                    // mva nr skal ikke sendes med
                s_linje += FormattedLineElementPadRight(c_s_invoice_customer_cost_centre_sequent, 1, ' '); //P eller R
                s_linje += AddBlank(28);
                s_linje += FormattedLineElementPadRight(c_s_invoice_customer_sequential_number, 15, ' '); //prosjektnr ogetlinje med .
                s_linje += AddBlank(61);
                s_linje += FormattedLineElementPadRight(c_s_gldendeled, 2, ' ');
                s_linje += AddBlank(92);
                // The rep's own invoice method takes the place of the fixed "BG" of the C15
                // record.
                s_linje += FormattedLineElementPadRight(row["invmethod_code"].ToString(), 2, ' '); // r default
                s_linje += AddBlank(14);
                s_linje += FormattedLineElementPadRight(s_tmp_cost_country, 10, ' ');//Leietakers kostnadssted
                s_linje += FormattedLineElementPadRight(c_s_anonymitymarket, 1, ' ');
                s_linje += AddBlank(42);
                s_linje += FormattedLineElementPadRight(s_address_all, 160, ' ');
                s_linje += FormattedLineElementPadRight(c_s_sex, 1, ' ');
                s_linje += AddBlank(261);
                s_linje += FormattedLineElementPadRight(c_s_language, 3, ' ');
                s_linje += AddBlank(630);
                s_linje += FormattedLineElementPadRight(row["prozip_code"].ToString(), 15, ' ');
                s_linje += AddBlank(114);

                HelpClasses.RunInsertCommand("insert into leaexport (leaexport_id, batch_id, batch_source, data) values (leaexport__leaexport_id.nextval, "
                + v_batch_id.ToString() + " , '" + SqlText(v_batch_source) + "', '" + SqlText(s_linje) + "')");
            }

            // As in the C15 export, all flags are cleared after the loop, so reps are exported
            // again only after they are flagged again.
            HelpClasses.RunUpdateCommand("update ecorep set status_flag = null where status_flag is not null");
            HelpClasses.RunUpdateCommand("update repaddress set status_flag = null where status_flag is not null");
        }

        
        /// <summary>
        /// Invoice export with one 1976-character header per leaout, then two records per grouped
        /// detail: a posting line of the same width and a text line with the activity description.
        /// Both records of a detail share one sequence number.
        /// </summary>
        void LagFakturaFilVALVIZA(int v_batch_id, string v_batch_source)
        {
            string s_linje;
            #region Konstanter
            const Int32 c_i_credit_note = 0;
            const string c_nop_tilbal = "1";
            const string c_s_transcode = "1";
            const string c_s_resverfelt_x21 = "79";                         // dummy cost centre til datasystemene
            const string c_s_norsk_bokmal = "NOK";
            const string c_s_sendtype = "BG";                               // BG = bank giro
            const string c_s_posting_text_0 = "N";
            const Int32 c_i_faksnr = 0;
            const string c_s_costaccno = "42";
            Int32 v_seqno = 0;
            #endregion Konstanter
            string s_query;
            string s_outnfo;

            // Reps with internal_repid get the fixed cost place 90079, and others use the detail's
            // kostnadssted. The distinct covers that value too, so differing cost places give more
            // than one header per leaout.
            s_query = "select distinct(lealog.leaout_id) leaout_id, ecorep.rep_ident rep_ident, lealog.batch_ident batch_ident, "
            + gardetoDBC.gardetoDateToString("lealog.date_run") + " date_run, case when ecorep.internal_repid is not null then '90079' else lealogdet.kostnadssted end kostnadssted, lealog.your_ref your_ref from lealog, lealogdet, ecorep "
            + "where lealog.leaout_id = lealogdet.leaout_id and ecorep.ecorep_id = lealog.ecorep_id and lealog.batch_id  = " + v_batch_id.ToString() + " "
            + "order by lealog.leaout_id";

            HelpClasses.RunDeleteCommand("delete from leaexport where batch_id = " + v_batch_id.ToString()
                + " and batch_source = '" + SqlText(v_batch_source) + "'");

            DataTable dt = HelpClasses.GetDataTable(s_query);

            foreach (DataRow row in dt.Rows)
            {
                string s_invoicereference = ((row["your_ref"].ToString().Length > 15) ? row["your_ref"].ToString().Substring(0, 15) : row["your_ref"].ToString());
                string s_koststed = "";

                if (c_i_credit_note == 1)
                {
                    s_koststed = "900" + c_s_resverfelt_x21;
                }
                else
                {
                    s_koststed = row["kostnadssted"].ToString();
                }

                // A fixed agent code fills both agent fields of the header and the 15-character
                // field of every posting line.
                string s_agent = "AGNT";
                string s_uset = s_agent;

                DataTable ebadata = GetEbaData(row["leaout_id"].ToString());
                s_outnfo = "Kontrakt: " + ebadata.Rows[0][0].ToString() + ", " + ebadata.Rows[0][1].ToString();
                // The period reads "from - to" with short dates in the current culture. Either
                // side is left empty when its date is null, giving " - " if both are null.
                string s_periodno = (ebadata.Rows[0]["inv_period_from"].ToString().Length > 0 ? Convert.ToDateTime(ebadata.Rows[0]["inv_period_from"]).ToShortDateString() : "")
                + " - " + (ebadata.Rows[0]["inv_period_to"].ToString().Length > 0 ? Convert.ToDateTime(ebadata.Rows[0]["inv_period_to"]).ToShortDateString() : "");


                s_linje = c_s_transcode;
                s_linje += AddBlank(208);                                       // Header writes reclength 208
                s_linje += FormattedLineElementPadLeft(row["rep_ident"].ToString(), 8, ' ');
                s_linje += AddBlank(129);                                       // Header writes reclength 129
                s_linje += FormattedLineElementPadRight(row["batch_ident"].ToString(), 12, ' ');
                s_linje += FormattedLineElementPadRight(c_s_resverfelt_x21, 2, ' ');
                s_linje += AddBlank(2);                                         // Header writes reclength 2
                s_linje += AddBlank(17);
                s_linje += AddBlank(18);
                s_linje += FormattedLineElementPadRight(c_s_norsk_bokmal, 3, ' ');
                s_linje += AddBlank(513);                                       // Header writes reclength 513
                s_linje += FormattedLineElementPadRight(s_koststed, 12, ' ');
                s_linje += AddBlank(123);                                       // Header writes reclength 123
                s_linje += FormattedLineElementPadRight(s_invoicereference, 15, ' ');
                s_linje += AddBlank(6);                                         // Header writes reclength 6
                s_linje += FormattedLineElementPadLeft(c_i_faksnr.ToString(), 4, '0');
                s_linje += AddBlank(4);                                         // Header writes reclength 4
                s_linje += FormattedLineElementPadRight(s_outnfo.ToString(), 120, ' ');
                // The period text gets its own 120-character field right after the contract text.
                s_linje += FormattedLineElementPadRight(s_periodno, 120, ' ');
                s_linje += AddBlank(208);
                // date_run comes back from SQL as text formed by gardetoDateToString.
                // Convert.ToDateTime must be able to parse it here, or the conversion throws.
                s_linje += FormattedLineElementPadRight(Convert.ToDateTime(row["date_run"]).ToString("yyyyMMdd"), 17, ' ');
                s_linje += FormattedLineElementPadLeft(row["leaout_id"].ToString(), 9, '0');
                s_linje += AddBlank(2);                                         // Header writes reclength 2
                s_linje += FormattedLineElementPadRight(c_s_sendtype.ToString(), 2, ' ');
                s_linje += AddBlank(4);
                // The run month, as yyyyMM, fills an 8-character field, for example "202403  " for
                // a run in March 2024.
                s_linje += FormattedLineElementPadRight(Convert.ToDateTime(row["date_run"]).ToString("yyyyMM"), 8, ' ');
                s_linje += AddBlank(82);
                s_linje += FormattedLineElementPadRight(s_agent.ToString(), 8, ' ');
                s_linje += FormattedLineElementPadRight(s_uset.ToString(), 8, ' ');
                s_linje += AddBlank(96);                                        // Header writes reclength 96
                s_linje += FormattedLineElementPadRight(c_s_posting_text_0.ToString(), 1, ' ');
                s_linje += AddBlank(112);                                       // Header writes reclength 112
                s_linje += FormattedLineElementPadRight(c_s_costaccno.ToString(), 2, ' ');
                s_linje += AddBlank(100);                                       // Header writes reclength 100
                // The header is stored before its detail lines, so leaexport row order follows the
                // leaout order of the query.
                HelpClasses.RunInsertCommand("insert into leaexport (leaexport_id, batch_id, batch_source, data) values (leaexport__leaexport_id.nextval, "
            + v_batch_id.ToString() + " , '" + SqlText(v_batch_source) + "', '" + SqlText(s_linje) + "')");

                v_seqno = 0;
                string s_query_lines;
                // The leaout id is put straight into the SQL text. Grouping is also by article, so
                // two articles with the same description and coding give separate lines.
                s_query_lines = "select sum(" + gardetoDBC.gardetoNvl("lealogdet.det_amount_correction", "lealogdet.det_amount") + ") det_amount, "
                    + "substr(lealogdet.description,1,35) description, lealog.batch_ident, "
                    + "lealogdet.credit_ecoorg_code, lealogdet.credit_ecoact_code, lealogdet.credit_ecoserv_code, lealogdet.credit_invvat_code, lealogdet.ecocost_code, lealogdet.prosj_ref, lealogdet.kostnadssted, substr(lealogdet.note,1,60) "
                    + "from lealog, lealogdet where lealog.leaout_id = lealogdet.leaout_id and lealog.leaout_id = " + row["leaout_id"].ToString() + " "
                    + "group by substr(lealogdet.description,1,35), lealogdet.article, lealog.batch_ident, lealogdet.credit_ecoorg_code, lealogdet.credit_ecoact_code, lealogdet.credit_ecoserv_code, lealogdet.credit_invvat_code, lealogdet.ecocost_code, lealogdet.prosj_ref, lealogdet.kostnadssted, substr(lealogdet.note,1,60)";

                DataTable describe_lines = HelpClasses.GetDataTable(s_query_lines);



                foreach (DataRow row_lines in describe_lines.Rows)
                {
                    // A null sum becomes "0", left-aligned in 17 characters. A positive amount in
                    // hundredths fills 17 digits, for example 99.5 gives "00000000000009950".
                    var s_amount_2 = "0";
                    if (row_lines["det_amount"].ToString().Length > 0)
                    {
                        Double d_tmpamount = Convert.ToDouble(row_lines["det_amount"]);
                        if (d_tmpamount >= 0)
                        {
                            s_amount_2 = ((d_tmpamount * 100)).ToString().PadLeft(17, '0');
                        }
                        else
                        {
                            // A negative amount becomes a minus and 16 digits, for example -3
                            // gives "-0000000000000300".
                            s_amount_2 = "-" + ((d_tmpamount * -100)).ToString().PadLeft(16, '0');
                        }
                    }
                    v_seqno = v_seqno + 1;
                    // The posting line places leaout id and run month at the same positions as in
                    // the header (leaout id at 1543 to 1551), so both can be matched by position.
                    s_linje = AddBlank(1);
                    s_linje += FormattedLineElementPadRight(row_lines["credit_ecoact_code"].ToString(), 8, ' '); 
                    s_linje += AddBlank(182); 
                    s_linje += FormattedLineElementPadRight(s_amount_2, 17, ' ');
                    s_linje += FormattedLineElementPadRight(c_nop_tilbal, 1, ' ');
                    s_linje += AddBlank(38);
                    s_linje += FormattedLineElementPadRight(row_lines["description"].ToString(), 35, ' ');
                    s_linje += FormattedLineElementPadRight(s_agent, 15, ' ');
                    s_linje += AddBlank(49);
                    s_linje += FormattedLineElementPadRight(row_lines["batch_ident"].ToString(), 12, ' ');
                    s_linje += FormattedLineElementPadRight(c_s_resverfelt_x21, 2, ' ');
                    s_linje += AddBlank(501);
                    s_linje += FormattedLineElementPadRight(row_lines["kostnadssted"].ToString(), 8, ' ');
                    s_linje += FormattedLineElementPadRight(row_lines["credit_ecoserv_code"].ToString(), 8, ' ');
                    s_linje += FormattedLineElementPadRight(row_lines["ecocost_code"].ToString(), 8, ' ');
                    s_linje += FormattedLineElementPadRight(row_lines["prosj_ref"].ToString(), 8, ' ');
                    s_linje += AddBlank(121);
                    s_linje += FormattedLineElementPadLeft("0", 17, '0');
                    s_linje += AddBlank(38);
                    // The sequence number restarts at 1 for each leaout and is zero-padded to 4
                    // digits, for example "0001". The text line below reuses it.
                    s_linje += FormattedLineElementPadLeft(v_seqno.ToString(), 4, '0');
                    s_linje += AddBlank(469);
                    s_linje += FormattedLineElementPadLeft(row["leaout_id"].ToString(), 9, '0');
                    s_linje += AddBlank(8);
                    s_linje += FormattedLineElementPadRight(Convert.ToDateTime(row["date_run"]).ToString("yyyyMM"), 8, ' ');
                    s_linje += AddBlank(98);
                    s_linje += FormattedLineElementPadLeft("0", 8, '0');
                    s_linje += AddBlank(88);
                    s_linje += FormattedLineElementPadRight("N", 1, ' ');
                    s_linje += AddBlank(50);
                    s_linje += FormattedLineElementPadRight(row_lines["credit_invvat_code"].ToString(), 2, ' '); 
                    s_linje += AddBlank(60);
                    s_linje += FormattedLineElementPadRight("42", 2, ' '); // default
                    s_linje += AddBlank(100);
                    HelpClasses.RunInsertCommand("insert into leaexport (leaexport_id, batch_id, batch_source, data) values (leaexport__leaexport_id.nextval, "
            + v_batch_id.ToString() + " , '" + SqlText(v_batch_source) + "', '" + SqlText(s_linje) + "')");
                    // Without overflow the text line is 1630 characters, shorter than the posting
                    // line.
                    s_linje = AddBlank(1);
                    s_linje += FormattedLineElementPadRight(row_lines["batch_ident"].ToString(), 12, ' ');
                    s_linje += FormattedLineElementPadRight(c_s_resverfelt_x21, 2, ' ');
                    s_linje += AddBlank(709);
                    s_linje += FormattedLineElementPadLeft(v_seqno.ToString(), 4, '0');
                    s_linje += AddBlank(469);
                    s_linje += FormattedLineElementPadLeft(row["leaout_id"].ToString(), 9, '0');
                    s_linje += AddBlank(114);
                    s_linje += FormattedLineElementPadLeft("0", 8, '0');
                    s_linje += AddBlank(28);
                    // The activity description is looked up by the detail's credit_ecoact_code,
                    // one query per line. Longer text is not cut and lengthens the line.
                    s_linje += FormattedLineElementPadRight(HelpClasses.GetDBText("select description from ecoact where ecoact_code = '" + SqlText(row_lines["credit_ecoact_code"].ToString()) + "'").ToString(), 60, ' ');
                    s_linje += AddBlank(112);
                    s_linje += FormattedLineElementPadRight("42", 2, ' '); // default
                    s_linje += AddBlank(100);
                    HelpClasses.RunInsertCommand("insert into leaexport (leaexport_id, batch_id, batch_source, data) values (leaexport__leaexport_id.nextval, "
            + v_batch_id.ToString() + " , '" + SqlText(v_batch_source) + "', '" + SqlText(s_linje) + "')");
                }
            }


        }
        #endregion
    }
}
