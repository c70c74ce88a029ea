/*
 * Adjusts the costs of a lease contract, both its property rows (leasepro) and, for master
 * contracts, its addition rows (leaseadd), either by a fixed percentage or by the change in a
 * consumer price index between two periods. RegulateContractCosts first checks that the contract's
 * regulation start has been reached. It then has FindRegulationPeriod set the index from/to
 * fields, which GetIndexPercentageValue and RegulateCostRows later read. RegulateCostRows writes
 * the new costs back into the loaded rows, records each change in a leacpi table, and adds report
 * rows to regcostspro/regcostsadd. All of this is collected in one DataSet built by
 * CreateRegDataSet and written to the database by Save. GetEstimatedYearCosts reuses the same
 * period and percentage logic to project a single amount without saving anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using JTDBConn;
using NordeNia;

namespace RaldaFen {
     public class Regulering {
        /// <summary>
        /// The contract (lealease) row that most methods read. It stays null after the year/month
        /// constructor, or after the id constructor when no row matches, until
        /// RegulateContractCosts(DataRow) assigns it.
        /// </summary>
        DataRow rec_lealease;
        /// <summary>
        /// The period being regulated for; v_month is also overwritten by GetEstimatedYearCosts
        /// with the contract's sch_cpi_month.
        /// </summary>
        public int v_year, v_month;
        /// <summary>
        /// Index period set by FindRegulationPeriod and read when building leacpi queries and
        /// leacpi rows; v_sch_cpi_repeat is the number of years between regulations and stays 1
        /// unless the contract gives sch_cpi_repeat.
        /// </summary>
        public int v_index_month_to, v_index_year_from, v_index_year_to, v_index_month_from, v_sch_cpi_repeat = 1;
        /// <summary>
        /// True only for the estimate path: it lets GetIndexPercentageValue fall back to the latest
        /// index, and stops FindRegulationPeriod from moving the index year back.
        /// </summary>
        bool b_estimated = false;
        private string v_lealease_id, v_sch_method;
        /// <summary>
        /// When false, RegulateCostRows leaves its results in RegData instead of saving and
        /// clearing them, so the caller can inspect them or call Save() itself.
        /// </summary>
        private bool b_save = true;
        private DataSet ds;

        public DataSet RegData {
            get { return ds; }
        }
        public bool SaveData {
            get { return b_save; }
            set { b_save = value; }
        }

        #region Constructors
        /// <summary>
        /// Only sets the period; the contract row is supplied later through
        /// RegulateContractCosts(DataRow).
        /// </summary>
        public Regulering( int in_v_year, int in_v_month ) {
            v_year = in_v_year;
            v_month = in_v_month;
            CreateRegDataSet();
        }
        /// <summary>
        /// A non-numeric id skips the query and yields an empty table, so rec_lealease, the id, the
        /// method and the period all stay unset.
        /// </summary>
        public Regulering( string in_lealease_id ) {
            long l_lealease_id;
            DataTable dt = long.TryParse( in_lealease_id, out l_lealease_id )
                ? HelpClasses.GetDataTable( "select * from lealease where lealease_id = " + l_lealease_id.ToString() )
                : new DataTable();
            if( dt.Rows.Count > 0 ) {
                rec_lealease = dt.Rows[0];
                // This constructor regulates for the current calendar month.
                v_year = DateTime.Now.Year;
                v_month = DateTime.Now.Month;
                v_lealease_id = rec_lealease["lealease_id"].ToString();
                v_sch_method = rec_lealease["sch_method"].ToString();
            }
            CreateRegDataSet();
        }
        public Regulering( DataRow in_rec_lealease, int in_v_year, int in_v_month ) {
            rec_lealease = in_rec_lealease;
            v_year = in_v_year;
            v_month = in_v_month;
            v_lealease_id = rec_lealease["lealease_id"].ToString();
            v_sch_method = rec_lealease["sch_method"].ToString();
            CreateRegDataSet();
        }
        #endregion

        /// <summary>
        /// Gives prosentvise endring av konsumprisindeks mellom to indeks-perioder
        /// </summary>
        /// <param name="v_leacpi_type">Indekstype</param>
        /// <param name="b_estimated">Funksjonen beregner endringen i indeksen i løpet av et år for å bruke den mot indeksendringen som tilskrives ved avslutning av avsluttet år. Dette gjelder kun når regulering kjøres manuelt under et år som allerede ble regulert automatisk ved forrige årsskifte.</param>
        /// <returns>Prosentvis endring av konsumprisindeks mellom to indeks-perioder</returns>
        private double GetIndexPercentageValue( string v_leacpi_type, bool b_estimated ) {
            double d_index_From, d_index_To;
            string v_sql_index_From, v_sql_index_To;
            string v_maxindexyear, v_maxindexmonth;
            double v_index_pct;
            try {
                // Single quotes are doubled because the index type is placed inside a quoted SQL
                // literal.
                string v_leacpi_type_sql = v_leacpi_type.Replace( "'", "''" );
                v_sql_index_From = "select cpi_value from leacpi where leacpi_type = '" + v_leacpi_type_sql + "'" +
                    " and cpi_year = " + v_index_year_from.ToString() + " and cpi_month = " + v_index_month_from.ToString();
                v_sql_index_To = "select cpi_value from leacpi where leacpi_type = '" + v_leacpi_type_sql + "'" +
                    " and cpi_year = " + v_index_year_to.ToString() + " and cpi_month = " + v_index_month_to.ToString();

                // Both values come from leacpi for the same index type; the from-period and
                // to-period must already have been set by FindRegulationPeriod.
                d_index_From = HelpClasses.GetDBDouble( v_sql_index_From );
                d_index_To = HelpClasses.GetDBDouble( v_sql_index_To );
                //Finn beste anslag for verdi av kommende indeksmåned
                if( b_estimated && d_index_To == 0 ) {
                    // The latest period is found across all index types, first the highest year
                    // and then the highest month within that year. If the requested type has no
                    // value there, d_index_To stays 0 and the result is 0.
                    v_maxindexyear = HelpClasses.GetDBInt( "select max(cpi_year) from leacpi" ).ToString();
                    v_maxindexmonth = HelpClasses.GetDBInt( "select max(cpi_month) from leacpi where cpi_year = " + v_maxindexyear ).ToString();
                    v_sql_index_To = "select cpi_value from leacpi where leacpi_type = '" + v_leacpi_type_sql + "'" +
                        " and cpi_year = " + v_maxindexyear + " and cpi_month = " + v_maxindexmonth;
                    d_index_To = HelpClasses.GetDBDouble( v_sql_index_To );
                }
                // A missing index on either side gives 0 rather than a division by zero; callers
                // treat 0 as no regulation. Example: from 100 and to 103 gives (103 - 100) / 100 *
                // 100 = 3.
                if( d_index_To == 0 || d_index_From == 0 ) {
                    v_index_pct = 0;
                } else {
                    v_index_pct = ( d_index_To - d_index_From ) / d_index_From * 100; //Hvor mye har det endret seg på ett år.
                }
            } catch ( Exception ) {
                v_index_pct = 0;
            }
            return v_index_pct;
        }

        /// <summary>
        /// Fills a new leacpipro/leacpiadd row with the item's identity and old costs, plus the
        /// period those old costs covered. Any tablename other than "leasepro" is handled as an
        /// addition row.
        /// </summary>
        public void SetStandardFields( DataRow drnew, DataRow dr, string s_pkfieldname, string tablename, string cpitablename ) {
            drnew["lealease_id"] = v_lealease_id;
            drnew[s_pkfieldname] = dr[s_pkfieldname];
            if (tablename == "leasepro") {
                drnew["pro_code"] = dr["pro_code"];
                drnew["probld_code"] = dr["probld_code"];
                drnew["proland_code"] = dr["proland_code"];
                drnew["proground_code"] = dr["proground_code"];
                drnew["probldfloor_code"] = dr["probldfloor_code"];
                drnew["probldflat_code"] = dr["probldflat_code"];
                drnew["probldzone_code"] = dr["probldzone_code"];
                drnew["probldrom_code"] = dr["probldrom_code"];
                drnew["old_cost_sq"] = dr["cost_sq"];
            }
            else {
                drnew["old_cost_unit"] = dr["cost_unit"];
                drnew["leaadd_id"] = dr["leaadd_id"];
                drnew["add_description"] = dr["description"];
            }
            drnew["old_cost_month"] = dr["cost_month"];
            drnew["old_cost_year"] = dr["cost_year"];
            // The latest old_to_date already logged for this item marks where the previous
            // regulated period ended.
            DataTable dt_max_oldtodates = HelpClasses.GetDataTable("select max(old_to_date) from " + cpitablename + " where lealease_id = " + v_lealease_id + " and " + s_pkfieldname + " = " + dr[s_pkfieldname].ToString());
            // An empty result or a NULL max falls through to the contract's rent start. If that is
            // also empty, the old_from fields are left unset.
            if (dt_max_oldtodates.Rows.Count > 0 && dt_max_oldtodates.Rows[0][0].ToString().Length > 0) {//Finn siste "old_date" fra cpitablename for å gi infoen til neste regulering
                DateTime dt_new_from = Convert.ToDateTime(dt_max_oldtodates.Rows[0][0]);
                // The next period starts the day after the last one ended, so an end on the last
                // day of December starts the next period on January 1 of the following year.
                dt_new_from = dt_new_from.AddDays(1);
                drnew["old_from_year"] = dt_new_from.Year;
                drnew["old_from_month"] = dt_new_from.Month;
                drnew["old_from_date"] = dt_new_from;
            }
            else if (rec_lealease["rent_start_date"].ToString().Length > 0) {
                DateTime dt_new_from = Convert.ToDateTime(rec_lealease["rent_start_date"]);
                drnew["old_from_year"] = dt_new_from.Year;
                drnew["old_from_month"] = dt_new_from.Month;
                drnew["old_from_date"] = dt_new_from;
            }
            drnew["old_to_year"] = v_year;
            drnew["old_to_month"] = v_month;
            // The last day of the regulated month: for v_month 2, the first of month 3 minus one
            // day gives the last day of February.
            DateTime dateto = new DateTime(v_year, v_month, 1);
            dateto = dateto.AddMonths(1);
            dateto = dateto.AddDays(-1);
            drnew["old_to_date"] = dateto;

            drnew["date_run"] = DateTime.Now;
            drnew["user_run"] = cStartData.JTUser;
        }
        /// <summary>
        /// Builds a report row from the source item (dr) and its new leacpi row (drnew), with
        /// fram/fray holding the regulated month and year. Table names other than the two known
        /// ones leave the row empty.
        /// </summary>
        public void SetStandardFieldsMan(DataRow drnewman, DataRow drnew, DataRow dr, string tablename ) {
            if (tablename == "leasepro") {
                drnewman["pro_code"] = dr["pro_code"];
                drnewman["proland_code"] = dr["proland_code"];
                drnewman["proground_code"] = dr["proground_code"];
                drnewman["probld_code"] = dr["probld_code"];
                drnewman["probldrom_code"] = dr["probldrom_code"];
                drnewman["probldflat_code"] = dr["probldflat_code"];
                drnewman["probldfloor_code"] = dr["probldfloor_code"];
                drnewman["probldzone_code"] = dr["probldzone_code"];
                drnewman["newyearcost"] = drnew["new_cost_year"];
                drnewman["oldyearcost"] = drnew["old_cost_year"];
                drnewman["lealease_id"] = dr["lealease_id"];
                drnewman["leasepro_id"] = dr["leasepro_id"];
                drnewman["fram"] = v_month;
                drnewman["fray"] = v_year;
            }
            else if (tablename == "leaseadd") {
                drnewman["leaadd_id"] = dr["leaadd_id"];
                drnewman["description"] = dr["description"];
                drnewman["newyearcost"] = drnew["new_cost_year"];
                drnewman["oldyearcost"] = drnew["old_cost_year"];
                drnewman["lealease_id"] = dr["lealease_id"];
                drnewman["leaseadd_id"] = dr["leaseadd_id"];
                drnewman["fram"] = v_month;
                drnewman["fray"] = v_year;
            }
        }
        /// <summary>
        /// Regulates every cost row of one table for the current contract, using the percentage
        /// chosen per row. It relies on v_lealease_id, v_sch_method and, for index regulation, the
        /// period fields set by FindRegulationPeriod.
        /// </summary>
        private void RegulateCostRows( string tablename ) {
            double v_pct;
            string sql = "", s_pkfieldname = "" , s_costfield="" , s_cpitablename = "";
            if( tablename == "leasepro" ) {
                s_cpitablename = "leacpipro";
                s_pkfieldname = "leasepro_id";
                s_costfield = "cost_sq";
                // Joins the contract so that each row can fall back to the contract's method,
                // index type and percentages; sch_pct defaults to 100. Only property rows whose
                // pay_flag is non-zero are regulated.
                sql = "select leasepro.*, "
                    + "lealease.sch_method lealease_sch_method, "
                    + "lealease.leacpi_type lealease_leacpi_type, "
                    + "lealease.sch_cost_pct lealease_sch_cost_pct, "
                    + gardetoDBC.gardetoNvl( "lealease.sch_pct", "100" ) + " lealease_sch_pct "
                    + "from leasepro, lealease where leasepro.lealease_id = lealease.lealease_id and "
                    + gardetoDBC.gardetoNvl( "leasepro.pay_flag", "0" ) + " <> 0 and leasepro.lealease_id = " + v_lealease_id;
            }
            else if( tablename == "leaseadd" ) {
                s_cpitablename = "leacpiadd";
                s_pkfieldname = "leaseadd_id";
                s_costfield = "cost_unit";
                sql = "select leaseadd.*, "
                    + "lealease.sch_method lealease_sch_method, "
                    + "lealease.leacpi_type lealease_leacpi_type, "
                    + "lealease.sch_cost_pct lealease_sch_cost_pct, "
                    + gardetoDBC.gardetoNvl( "lealease.sch_pct", "100" ) + " lealease_sch_pct "
                    + "from leaseadd, lealease where leaseadd.lealease_id = lealease.lealease_id and leaseadd.lealease_id = " + v_lealease_id;
            }
            // Loads the rows into the table of the same name in ds, which CreateRegDataSet has
            // already given the four extra lealease_ columns.
            cActiveConn.ActiveConn.GetDataSet(ref ds, tablename, sql);
            DataTable dt_cpi = ds.Tables[s_cpitablename];
            DataTable dt_regcostspro = ds.Tables["regcostspro"];
            DataTable dt_regcostsadd = ds.Tables["regcostsadd"];

            foreach( DataRow dr in ds.Tables[tablename].Rows ) {
                // Precedence is the row's own value first, then the contract's value, then 0.
                double d_sch_cost_pct = Convert.ToDouble( dr["sch_cost_pct"].ToString().Length > 0 ? dr["sch_cost_pct"] : dr["lealease_sch_cost_pct"].ToString().Length>0?dr["lealease_sch_cost_pct"]:"0");
                string v_leacpi_type = (dr["leacpi_type"].ToString().Length > 0? dr["leacpi_type"]:dr["lealease_leacpi_type"]).ToString();
                // The branch is chosen by the contract's sch_method, not the row's own. "P" uses
                // the fixed percentage, "I" uses the index change, and anything else gives 0,
                // which leaves the row untouched.
                if( v_sch_method == "P" && d_sch_cost_pct.ToString().Length > 0 && d_sch_cost_pct != 0 ) {
                    v_pct = d_sch_cost_pct;
                }
                else if( v_sch_method == "I" && v_leacpi_type.Length > 0 ) {
                    v_pct = this.GetIndexPercentageValue( v_leacpi_type, false );
                }
                else {
                    v_pct = 0;
                }
                // Rows with a 0 percentage get neither a leacpi row nor a report row, and their
                // costs stay as they were.
                if (v_pct != 0) {
                    DataRow _newrow = dt_cpi.NewRow();
                    this.SetStandardFields(_newrow, dr, s_pkfieldname, tablename, s_cpitablename);
                    _newrow["sch_method"] = dr["sch_method"].ToString().Length > 0 ? dr["sch_method"] : dr["lealease_sch_method"];
                    _newrow["sch_pct"] = dr["sch_pct"].ToString().Length > 0 ? dr["sch_pct"] : dr["lealease_sch_pct"];
                    
                    // Index periods are recorded only for index regulation; percentage rows leave
                    // these columns empty.
                    if (v_sch_method == "I") {
                        _newrow["leacpi_type"] = v_leacpi_type;
                        _newrow["cpi_year_from"] = v_index_year_from;
                        _newrow["cpi_month_from"] = v_index_month_from;
                        _newrow["cpi_year_to"] = v_index_year_to;
                        _newrow["cpi_month_to"] = v_index_month_to;
                    }
                    _newrow["cpi_pct_used"] = v_pct;

                    // The share of the change that applies, taken only from the row's own sch_pct;
                    // an empty value keeps 100.
                    double d_percentageforcalc = 100; //100-prosent-verdien
                    if (dr["sch_pct"].ToString().Length>0) {
                        d_percentageforcalc = Convert.ToDouble( dr["sch_pct"] );
                    }
                    //Kalkulere ny kvadratmeterkostnad
                    if( dr[s_costfield].ToString().Length > 0 ) {
                        // The column name becomes new_cost_sq or new_cost_unit. Example: a cost of
                        // 1000 with v_pct 3 and a share of 50 gives 1000 + 1000 * (3 * 0.5) / 100
                        // = 1015. An empty cost stays DBNull.
                        _newrow["new_"+s_costfield] = Convert.ToDouble( dr[s_costfield] ) + Convert.ToDouble( dr[s_costfield] ) * ( v_pct * ( d_percentageforcalc / 100 ) ) / 100;
                    } else {
                        _newrow["new_" + s_costfield] = DBNull.Value;
                    }
                    //Kalkulere ny månedskostnad
                    if( dr["cost_month"].ToString().Length > 0 ) {
                        _newrow["new_cost_month"] = Convert.ToDouble( dr["cost_month"] ) + Convert.ToDouble( dr["cost_month"] ) * ( v_pct * ( d_percentageforcalc / 100 ) ) / 100;
                    } else {
                        _newrow["new_cost_month"] = DBNull.Value;
                    }
                    //Kalkulere ny årskostnad
                    if( dr["cost_year"].ToString().Length > 0 ) {
                        _newrow["new_cost_year"] = Convert.ToDouble( dr["cost_year"] ) + Convert.ToDouble( dr["cost_year"] ) * ( v_pct * ( d_percentageforcalc / 100 ) ) / 100;
                    } else {
                        _newrow["new_cost_year"] = DBNull.Value;
                    }

                    dt_cpi.Rows.Add( _newrow );
                    //Write the newly calculated values back to the data table regulated from (leasepro or leaseadd)
                    dr[s_costfield] = _newrow["new_" + s_costfield];
                    dr["cost_month"] = _newrow["new_cost_month"];
                    dr["cost_year"] = _newrow["new_cost_year"];
                    dr.EndEdit();
                    //Til bruk for rapporten, og sjekke om noen har hoppet over en regulering som må utføres

                    if (tablename == "leasepro") {
                        DataRow _newrowman = dt_regcostspro.NewRow();
                        SetStandardFieldsMan(_newrowman, _newrow, dr,  tablename);
                        dt_regcostspro.Rows.Add(_newrowman);
                    }
                    else if (tablename == "leaseadd") {
                        DataRow _newrowman = dt_regcostsadd.NewRow();
                        SetStandardFieldsMan(_newrowman, _newrow, dr, tablename);
                        dt_regcostsadd.Rows.Add(_newrowman);
                    }
                }
            }
            // Saving and then clearing ds with AcceptChanges matters because the same DataSet
            // serves the next table. Without it, a later call would save these rows and leacpi
            // rows a second time.
            if( b_save ) {
                Save( tablename, s_cpitablename );
                ds.Clear();
                ds.AcceptChanges();
            }
        }
        /// <summary>
        /// The order is: collect changes into the _log table, update the source table without the
        /// joined lealease_ columns (which it does not have), store the log, then insert the new
        /// leacpi rows.
        /// </summary>
        public void Save(string tablename, string cpitablename) {
            Hashtable hash = new Hashtable();
            hash.Add( tablename, tablename + "_log" );
            HelpClasses.LogChanges( ref ds, hash );
            HelpClasses.UpdateTable( ds, tablename, tablename, null, new List<string> { "lealease_sch_method", "lealease_leacpi_type", "lealease_sch_cost_pct", "lealease_sch_pct" } );
            HelpClasses.SaveLog(ref ds, hash, null);
            HelpClasses.InsertIntoTable(ds, cpitablename);
        }

        /// <summary>
        /// Saves both tables, for use when SaveData was false during regulation.
        /// </summary>
        public void Save() {
            Save("leasepro", "leacpipro");
            Save("leaseadd", "leacpiadd");
        }

        /// <summary>
        /// Projects what d_currentamount would become after the next regulation, without saving
        /// anything. If the contract has no sch_cpi_month from 1 to 12, if the period check fails,
        /// if the percentage is 0, or if any exception occurs, d_newamount stays equal to
        /// d_currentamount.
        /// </summary>
        public void GetEstimatedYearCosts( DataRow drdetcost, double d_currentamount, out double d_newamount ) {
            string s_flag = "OK";
            d_newamount = d_currentamount;
            try {
                double d_andel = 100;
                if( drdetcost["sch_pct"].ToString().Length > 0 ) {
                    d_andel = Convert.ToDouble( drdetcost["sch_pct"] );
                }
                string v_sch_method = rec_lealease["sch_method"].ToString();
                
                int v_sch_cpi_month_num = 0;
                if( rec_lealease["sch_cpi_month"].ToString().Length > 0 ) {
                    v_sch_cpi_month_num = Convert.ToInt32( rec_lealease["sch_cpi_month"].ToString() );
                    // Changes the instance's regulated month, so later calls on this object use
                    // sch_cpi_month as v_month.
                    v_month = v_sch_cpi_month_num;
                }
                if( v_sch_cpi_month_num > 0 && v_sch_cpi_month_num < 13 ) {
                    // Left true afterwards; RegulateContractCosts resets it before a real
                    // regulation.
                    this.b_estimated = true;
                    s_flag = FindRegulationPeriod();
                    if( s_flag != "OK" ) {
                        d_newamount = d_currentamount;
                    } else {
                        double d_sch_cost_pct = Convert.ToDouble( drdetcost["sch_cost_pct"].ToString().Length > 0 ? drdetcost["sch_cost_pct"] : rec_lealease["sch_cost_pct"].ToString().Length > 0 ? rec_lealease["sch_cost_pct"] : "0" );
                        string v_leacpi_type = (drdetcost["leacpi_type"].ToString().Length > 0 ? drdetcost["leacpi_type"] : rec_lealease["leacpi_type"]).ToString();
                        double v_pct;
                        if( v_sch_method == "P" && d_sch_cost_pct.ToString().Length > 0 && d_sch_cost_pct != 0 ) {
                            v_pct = d_sch_cost_pct;
                        }
                        else if( v_sch_method == "I" && v_leacpi_type.Length > 0 ) {
                            v_pct = this.GetIndexPercentageValue( v_leacpi_type, true );
                        }
                        else {
                            v_pct = 0;
                        }
                        if( v_pct != 0 ) {
                            // Same formula as RegulateCostRows. Example: 2000 with 4 percent and a
                            // share of 100 gives 2080.
                            d_newamount = d_currentamount + d_currentamount * ( v_pct * ( d_andel / 100 ) / 100 );
                        }
                    }
                }
            }
            catch( cDBException ) {
            } catch( Exception ) {
            }
        }

        /// <summary>
        /// Returns "OK" or an error message. The start is sch_date_from, or otherwise twelve months
        /// after rent_start_date. Only year and month are compared, so a start anywhere within the
        /// regulated month counts as reached.
        /// </summary>
        public string CheckRegulationStartValid() {
            string s_flag = "OK";
            try {
                DateTime start;
                if( rec_lealease["sch_date_from"].ToString().Length > 0 ) {
                    start = Convert.ToDateTime( rec_lealease["sch_date_from"] );
                }
                else if( rec_lealease["rent_start_date"].ToString().Length > 0 ) {
                    start = Convert.ToDateTime( rec_lealease["rent_start_date"] ).AddMonths( 12 );
                }
                else {
                    throw new cDBException( "Start dato for neste regulering er ikke angitt" );
                }
                if( new DateTime( start.Year, start.Month, 1 ) > new DateTime( v_year, v_month, 1 ) ) {
                    throw new cDBException( "Start dato for neste regulering er ikke nådd" );
                }
            }
            catch( cDBException ex ) {
                s_flag = ex.JTMessage;
            } catch( Exception other ) {
                s_flag = other.Message;
            }
            return s_flag;
        }
        /// <summary>
        /// Sets v_index_year_from/month_from and v_index_year_to/month_to for the next regulation,
        /// and returns "OK" or a message. It counts from the latest leacpipro entry for the
        /// contract or, when there is none, from rent_start_date.
        /// </summary>
        public string FindRegulationPeriod() {
            string s_flag = "OK";
            try {
                //How often shall the indexes be validated (if sch_cpi_repeat is null then the default 1)
                if( rec_lealease["sch_cpi_repeat"].ToString().Length > 0 ) {
                    v_sch_cpi_repeat = Convert.ToInt32( rec_lealease["sch_cpi_repeat"] );
                }
                //Retrieve when period the contract was last adjusted for with indexes. 
                //If no records found a period since rent_start_date is used. 
                string sql = "select old_to_date, date_run from leacpipro where lealease_id = " + v_lealease_id + " order by date_run desc";
                DataTable dt = new DataTable();
                cActiveConn.ActiveConn.GetDataTable( ref dt, sql );
                // The year the repeat interval counts from: that of the last to-date, or of the
                // rent start.
                int v_repeat_year_from = v_index_year_from;
                if( dt!=null && dt.Rows.Count>0) {
                    if( dt.Rows[0]["old_to_date"].ToString().Length > 0 ) {
                        DateTime dt_maxtodate = Convert.ToDateTime( dt.Rows[0]["old_to_date"] );
                        int v_maxtodate_year = dt_maxtodate.Year;
                        // The from-period is the month after the last to-date, in that month's
                        // year, so a to-date of 31 December gives January of the next year.
                        int v_maxtodate_month = dt_maxtodate.AddDays( 1 ).Month;
                        // Example with a repeat of 1 and the last period ending in December of
                        // year Y: regulating in year Y is refused as already done, while year Y+1
                        // passes. A repeat of 0 refuses only years before Y.
                        if( v_maxtodate_year + v_sch_cpi_repeat > v_year ) { 
                            throw new cDBException( "Allerede regulert for denne perioden " + "(År: " + v_maxtodate_year.ToString() + ", Måned: " + v_maxtodate_month.ToString() + ")" );
                        }
                        v_index_month_from = v_maxtodate_month;
                        v_index_year_from = dt_maxtodate.AddDays( 1 ).Year;
                        v_repeat_year_from = v_maxtodate_year;
                    }
                } else {
                    DateTime dt_rent_start_date = Convert.ToDateTime( rec_lealease["rent_start_date"] );
                    v_index_year_from = dt_rent_start_date.Year;
                    v_index_month_from = dt_rent_start_date.Month;
                    v_repeat_year_from = v_index_year_from;
                }

                // A repeat of 0 is treated as 1 here. In the example above, year_to becomes Y+1.
                v_index_year_to = v_repeat_year_from + ( v_sch_cpi_repeat == 0 ? 1 : v_sch_cpi_repeat );
                //Make sure the last period ending is not later than current period
                if (v_index_year_to < v_year) {
                    v_index_year_to = v_year;
                }
                if( rec_lealease["sch_base_month"].ToString().Length > 0 ) {
                    //Hvilken årlig terminerings- og indeksfastsettelsesmånd skal brukes for index i reguleringsperioden
                    v_index_month_to = Convert.ToInt32( rec_lealease["sch_base_month"] );
                } else {
                    //Set annual termination and index setting month to January for index in the regulation period
                    v_index_month_to = 1;
                }
                //Hvis perioden ikke er estimert og indeksmåneden er senere enn måneden det reguleres for,
                //skal indeksen komme fra forrige år
                if( !b_estimated && v_index_month_to > v_month ) {
                    v_index_year_to--;
                }
                if( rec_lealease["sch_cpi_month"].ToString().Length > 0 ) {
                    Convert.ToInt32( rec_lealease["sch_cpi_month"] );
                }
                // This can still happen when the repeat is longer than the time since the last
                // period, for example a repeat of 3 counted from year Y while regulating in year
                // Y+1.
                if( v_index_year_to > v_year ) {
                    throw new cDBException( "Start dato for neste regulering er fram i tid" );
                }
            }
            catch( cDBException ex ) {
                s_flag = ex.JTMessage;
            }
            catch( Exception other ) {
                s_flag = other.Message;
            }
            return s_flag;
        }
        /// <summary>
        /// Returns "OK" or the first error message. Each step's message is rethrown as a
        /// cDBException so that it ends up in s_flag.
        /// </summary>
        public string RegulateContractCosts() {
            string s_flag = "OK";
            try {
                s_flag = CheckRegulationStartValid();
                if( s_flag != "OK" ) {
                    throw new cDBException( s_flag );
                }
                // Reset because GetEstimatedYearCosts may have left the estimate flag set on this
                // instance.
                b_estimated = false;
                s_flag = FindRegulationPeriod();
                if( s_flag != "OK" ) {
                    throw new cDBException( s_flag );
                }
                // If leacpipro already has a row for this to-year, nothing is regulated and "OK"
                // is still returned.
                int i = HelpClasses.GetDBInt( "select count(*) from leacpipro where lealease_id = " + v_lealease_id + " and cpi_year_to = " + v_index_year_to.ToString() );
                if (i == 0) {
                    RegulateCostRows( "leasepro" );
                    // Addition rows are regulated only for contracts whose sch_master is "-1".
                    if( rec_lealease["sch_master"].ToString() == "-1" ) {
                        RegulateCostRows( "leaseadd" );
                    }
                }
            }
            catch( cDBException exc ) {
                s_flag = exc.JTMessage;
            } catch( Exception all ) {
                s_flag = all.Message;
            }
            return s_flag;
        }
        /// <summary>
        /// Lets one instance regulate several contracts in turn, using the period given to the
        /// constructor.
        /// </summary>
        public string RegulateContractCosts( DataRow dr ) {
            rec_lealease = dr;
            v_lealease_id = rec_lealease["lealease_id"].ToString();
            v_sch_method = rec_lealease["sch_method"].ToString();
            return RegulateContractCosts();
        }
        /// <summary>
        /// The four lealease_ columns match the aliases in RegulateCostRows' join queries and are
        /// excluded again when Save updates the source tables. The regcosts tables exist only in
        /// memory, for reporting.
        /// </summary>
        private void CreateRegDataSet() {
            //Create dataset for collecting data regarding change 
            ds = new DataSet();
            DataTable dtregp = HelpClasses.CreateDataTable( "leasepro" );
            dtregp.Columns.Add( new DataColumn( "lealease_sch_method", typeof( string ) ) );
            dtregp.Columns.Add( new DataColumn( "lealease_leacpi_type", typeof( string ) ) );
            dtregp.Columns.Add( new DataColumn( "lealease_sch_cost_pct", typeof( double ) ) );
            dtregp.Columns.Add( new DataColumn( "lealease_sch_pct", typeof( double ) ) );
            ds.Tables.Add( dtregp );
            DataTable dtrega = HelpClasses.CreateDataTable( "leaseadd" );
            dtrega.Columns.Add( new DataColumn( "lealease_sch_method", typeof( string ) ) );
            dtrega.Columns.Add( new DataColumn( "lealease_leacpi_type", typeof( string ) ) );
            dtrega.Columns.Add( new DataColumn( "lealease_sch_cost_pct", typeof( double ) ) );
            dtrega.Columns.Add( new DataColumn( "lealease_sch_pct", typeof( double ) ) );
            ds.Tables.Add( dtrega );
            ds.Tables.Add( HelpClasses.CreateDataTable( "leasepro_log" ) );
            ds.Tables.Add( HelpClasses.CreateDataTable( "leaseadd_log" ) );
            //Data tables to register the calculation
            ds.Tables.Add( HelpClasses.CreateDataTable( "leacpipro" ) );
            ds.Tables.Add( HelpClasses.CreateDataTable( "leacpiadd" ) );
            DataTable datatable_regcostspro = new DataTable( "regcostspro" );
            datatable_regcostspro.Columns.Add( "lealease_id", typeof( int ) );
            datatable_regcostspro.Columns.Add( "leasepro_id", typeof( int ) );
            datatable_regcostspro.Columns.Add( "object", typeof( string ) );
            datatable_regcostspro.Columns.Add( "pro_code", typeof( string ) );
            datatable_regcostspro.Columns.Add( "proground_code", typeof( string ) );
            datatable_regcostspro.Columns.Add( "probld_code", typeof( string ) );
            datatable_regcostspro.Columns.Add( "probldfloor_code", typeof( string ) );
            datatable_regcostspro.Columns.Add( "probldflat_code", typeof( string ) );
            datatable_regcostspro.Columns.Add( "probldrom_code", typeof( string ) );
            datatable_regcostspro.Columns.Add( "probldzone_code", typeof( string ) );
            datatable_regcostspro.Columns.Add( "proland_code", typeof( string ) );
            datatable_regcostspro.Columns.Add( "newyearcost", typeof( double ) );
            datatable_regcostspro.Columns.Add( "oldyearcost", typeof( double ) );
            datatable_regcostspro.Columns.Add( "fram", typeof( int ) );
            datatable_regcostspro.Columns.Add( "fray", typeof( int ) );
            ds.Tables.Add( datatable_regcostspro );

            DataTable datatable_regcostsadd = new DataTable( "regcostsadd" );
            datatable_regcostsadd.Columns.Add( "lealease_id", typeof( int ) );
            datatable_regcostsadd.Columns.Add( "leaseadd_id", typeof( int ) );
            datatable_regcostsadd.Columns.Add( "leaadd_id", typeof( int ) );
            datatable_regcostsadd.Columns.Add( "description", typeof( string ) );
            datatable_regcostsadd.Columns.Add( "newyearcost", typeof( double ) );
            datatable_regcostsadd.Columns.Add( "oldyearcost", typeof( double ) );
            datatable_regcostsadd.Columns.Add( "fram", typeof( int ) );
            datatable_regcostsadd.Columns.Add( "fray", typeof( int ) );
            ds.Tables.Add( datatable_regcostsadd );
        }
    }
}
