/*
 * Turns a report code plus filter and sort lists into a report template object, and supplies the
 * helpers those reports use to read their parameters. A node's query is split into filter and sort
 * parameter lists. BuildSortOrder turns the sort entries into an SQL order by clause and routes
 * group and include entries to separate lists. IncludeDetail and GroupSortOrder later look up
 * single fields in those lists. GetDSPValue computes display values for a data row by code,
 * fetching each one through the active connection.
 */
using System;
using System.Collections;
using DevExpress.XtraReports.UI;
using System.Windows.Forms;
using System.Data;
using JTReports;
using JTDBConn;
using WELDEBEX;
using System.Data.SqlClient;
using NordeNia;

namespace JTReports
{
    // CONTAINS METHODS FOR GENERATING REPORTS AND HANDLING REPORT PARAMETERS
    public class cJTReports
    {

        /// <summary>
        /// Maps a report code to its template; the header, filter and sort lists go to the
        /// constructor, except for the description reports, which receive the code and a kind
        /// string instead and no header or sort list. Unknown codes return null, so callers must
        /// check the result.
        /// </summary>
        public static cJTReportTemplet GenerateReport(string s_repname, string s_header, ArrayList a_where, ArrayList a_sort)
        {
            switch (s_repname)
            {
                case "RAP_KONTO":
                    return new cResourceUseAccountSpecified(s_header, a_where, a_sort);
                case "RAP_LEV":
                    // This report needs the select privilege on okonomi; without it an exception
                    // carrying the localized user message is thrown instead of returning null.
                    if (NordeNia.cStartData.CheckSelectPriv("okonomi"))
                    {
                        return new PurchasesPerSupplier(s_header, a_where, a_sort);
                    }
                    else
                    { throw new System.Exception(NordeNia.cJTApplicationText.GetUserMessage("INSUFFRIGHTSRUNREPORT")); }
                case "RAP_ORDER":
                    return new cSuggestedOrderLines(s_header, a_where, a_sort);
                case "RAP_BLOG":
                    return new cJTBacklog(s_header, a_where, a_sort);
                case "RAP_DSTA":
                    return new cJTDefectStatus(s_header, a_where, a_sort);
                case "RAP_DOWN":
                    return new cJTDownTime(s_header, a_where, a_sort);
                case "RAP_UFOR":
                    return new cJTPlannedUnforeseen(s_header, a_where, a_sort);
                case "RAP_BUDSIM":
                    return new cJTBudgetSimulated(s_header, a_where, a_sort);
                case "RAP_SKJBESKR":
                    return new cDetReportSkjotsel(s_repname, "plantobjects", a_where);
                case "RAP_ANLLIST":
                    // Both overview codes use the same class; the code passed as the first
                    // argument is what tells them apart.
                    return new cRepAnleggsoversikt(s_repname, a_where, a_sort);
                case "RAP_SKJLIST":
                    return new cRepAnleggsoversikt(s_repname, a_where, a_sort);
                case "SKJBESKR":
                    return new cDetReportSkjotsel(s_repname, "plantobjects", a_where);
                case "STDSKJBESKR":
                    // Same description class as the two codes above, but with the standard kind
                    // rather than plantobjects.
                    return new cDetReportSkjotsel(s_repname, "standard", a_where);
                default:
                    return null;
            }

        }

        #region reports

        /// <summary>
        /// Splits the parameter entries of the node's query into filter and sort lists. Entries are
        /// appended to the lists given, which are not cleared first, and they keep their query
        /// order.
        /// </summary>
        public static void GetParamDetailsFromNode(cNodeType node, ref ArrayList a_wherepanquery, ref ArrayList a_sortincludepanquery)
        {
            cUserQuery qry = new cUserQuery(cActiveConn.ActiveConn);
            qry.SQLText = node.SQLText;
            ArrayList qry_list = new ArrayList();
            qry_list = qry.QryList;
            cObject.PanQuery pnq;
            //Gather only the parameters not the sort details
            bool b_sort = false;  //  FLAG THAT IS USED IN CASES WHERE SORT-INFORMATION IS USED
            for (int i = 0; i < qry_list.Count; i++)
            {
                pnq = (cObject.PanQuery)qry_list[i];
                // The first separator entry switches every later entry to the sort list; the
                // separator itself goes into neither list. With no separator, all entries are
                // filters.
                if (pnq.fieldtype == "SEPERATOR")
                { b_sort = true; }
                else if (b_sort)
                {
                    a_sortincludepanquery.Add(pnq);
                    continue;
                }
                else
                {
                    a_wherepanquery.Add(pnq);
                }
            }
        }

        /// <summary>
        /// Tells whether the column named p is shown. Names are upper-cased before comparison, so p
        /// matches only when given in upper case. The first matching entry decides: value J
        /// includes, any other value excludes, and a null list or no match includes. Example: an
        /// entry PRIS with value N makes IncludeDetail(list, "PRIS") return false.
        /// </summary>
        internal static bool IncludeDetail(ArrayList qry_list, string p)
        {

            bool _return = true;  // pr def all columns are included
            if (qry_list != null)
            {
                for (int i = 0; i < qry_list.Count; i++)
                {
                    cObject.PanQuery des = (cObject.PanQuery)qry_list[i];
                    if (des.fieldname.ToUpper() == p)
                    {
                        if (des.fieldvalue == "J")
                        {
                            _return = true;
                            // Setting i to Count ends the loop, so later entries with the same
                            // name are ignored.
                            i = qry_list.Count; // to get out of loop
                        }
                        else
                        {
                            _return = false;
                            i = qry_list.Count;  // to get out of loop
                        }
                    }
                }
            }
            return _return;



        }

        /// <summary>
        /// Returns the sort direction for group field p, which is Ascending when the list is null
        /// or has no match. Unlike IncludeDetail, the loop does not stop, so with duplicate names
        /// the last match wins. ASC gives Ascending, and any other value, including empty, gives
        /// Descending.
        /// </summary>
        internal static XRColumnSortOrder GroupSortOrder(ArrayList a_group, string p)
        {
            {
                XRColumnSortOrder _return = XRColumnSortOrder.Ascending;  // pr def Ascending is set
                if (a_group != null)
                {
                    for (int i = 0; i < a_group.Count; i++)
                    {
                        cObject.PanQuery des = (cObject.PanQuery)a_group[i];

                        if (des.fieldname.ToUpper() == p)
                        {
                            if (des.fieldvalue == "ASC")
                            {
                                _return = XRColumnSortOrder.Ascending;


                            }

                            else
                            {
                                _return = XRColumnSortOrder.Descending;

                            }

                        }
                    }

                }

                return _return;

            }

        }

        #endregion

        // SORTING CONTROL - DONE ACCORDING TO REPORT STANDARD
        public static string BuildSortOrder(ArrayList qry_list, ref ArrayList qry_include, ref ArrayList qry_group)
        {
            // Sorts the entries of qry_list into three uses: SORT entries build the returned
            // clause, GROUP entries are appended to qry_group and CHB entries to qry_include;
            // other types are ignored. The result is empty when no sort field has a value;
            // otherwise it starts with a space, ready to append to a query.
            string _return = "";
            string _temp = "";
            // One slot per entry, indexed by sort priority, so the clause lists fields by priority
            // and not by their position in the list.
            string[] arraySort = new string[qry_list.Count];
            if (qry_list != null)
            {

                for (int i = 0; i < qry_list.Count; i++)
                {
                    cObject.PanQuery des = (cObject.PanQuery)qry_list[i];
                    if (des.validatetype == "SORT")
                    {
                        if (des.fieldtype == "COMBOBOX_NODB")
                        {
                            // The value holds a priority and a direction separated by a space,
                            // e.g. "2 DESC": s_pri is "2", s_dir is "DESC", the slot is 1 and it
                            // receives "FIELDNAME DESC". Values without a space are skipped.
                            string s_sd = des.fieldvalue;
                            int i_pos = s_sd.IndexOf(" ");
                            if (i_pos < 0)
                                continue;
                            string s_pri = s_sd.Substring(0, i_pos);
                            string s_dir = s_sd.Substring(i_pos + 1);
                            // Convert.ToInt32 throws on a non-numeric priority, and nothing in
                            // this method catches it.
                            int i_pri = Convert.ToInt32(s_pri);
                            i_pri--;  // THE LIST STARTS AT 1 - THE ARRAY AT 0, THEREFORE A DECREMENT 
                            AddToArray(s_dir, i_pri, ref arraySort, des.fieldname);
                        }
                    }
                    else if (des.validatetype == "GROUP")
                        qry_group.Add(des);
                    else if (des.validatetype == "CHB")
                        qry_include.Add(des);

                }

                // Every slot of the array is read by this loop, including the last one, so a field
                // placed there by priority or by shifting also reaches the order by clause.
                for (int i = 0; i < arraySort.Length; i++)
                {
                    if (arraySort[i] != null)
                    {

                        if (arraySort[i].Length > 0)
                        {
                            _temp = arraySort[i];
                        }
                        if (_temp.Length > 0)
                        {
                            // Non-empty slots are joined with commas in slot order. Example: slot
                            // 0 "A ASC", slot 1 null, slot 2 "B DESC" give " order by A ASC, B
                            // DESC".
                            if (_return.Length == 0)
                            {
                                _return = _temp;
                            }
                            else
                            {
                                _return = _return + ", " + _temp;
                            }
                        }
                    }
                }

            }
            if (_return.Length > 0)
            {
                _return = " order by " + _return;
            }

            return _return;
        }

        /// <summary>
        /// Places "fieldname direction" in slot i_pri, or, if that slot is taken, in the next free
        /// slot after it. Example: two fields that both have priority 1 land in slots 0 and 1, in
        /// list order.
        /// </summary>
        private static void AddToArray(string s_dir, int i_pri, ref string[] arraySort, string s_fieldname)
        {
            string _temp = s_fieldname + " " + s_dir;
            if (arraySort[i_pri] == null || arraySort[i_pri].Length == 0)
            {
                arraySort[i_pri] = _temp;
            }
            else
            {
                i_pri++;
                AddToArray(s_dir, i_pri, ref arraySort, s_fieldname);
            }
        }


        /// <summary>
        /// The shorter overloads fill the missing parameters with empty strings and call the full
        /// version.
        /// </summary>
        public static object GetDSPValue(DataRow row, string s_dsp)
        {
            return cJTReports.GetDSPValue(row, s_dsp, "");
        }

        public static object GetDSPValue(DataRow row, string s_dsp, string s_param)
        {
            return cJTReports.GetDSPValue(row, s_dsp, s_param, "");
        }

        /// <summary>
        /// Returns a display value for the row, chosen by the code s_dsp and looked up through the
        /// active connection. Unknown codes, and cases whose key column is blank, return an empty
        /// string. Any exception, such as a missing column, is swallowed and the value set so far
        /// is returned, so a failing lookup shows up as empty text rather than an error.
        /// </summary>
        public static object GetDSPValue(DataRow row, string s_dsp, string s_param, string s_param2)
        {
            object o_ret = "";
            try
            {

                // Returns the budget revision valid for the row's year and period; the result
                // stays empty when either is blank.
                if (s_dsp == "REV")
                {
                    string s_aar = row["dato_aar"].ToString();
                    string s_per = row["dato_periode"].ToString();
                    if (s_aar.Length > 0 && s_per.Length > 0)
                    {
                        o_ret = NordeNia.cFunctions.GetValidBudgetRevision(JTDBConn.cActiveConn.ActiveConn, s_aar, s_per);
                    }
                }
                else if (s_dsp == "KONTONAVN")
                {
                    // Shown as "account - name"; rows without an account get a localized
                    // no-account message.
                    string s_konto = row["konto"].ToString();
                    if (s_konto.Length > 0)
                        o_ret = s_konto + " - " + NordeNia.cFunctions.GetAccName(JTDBConn.cActiveConn.ActiveConn, s_konto);
                    else
                        o_ret = NordeNia.cJTApplicationText.GetUserMessage("NoRelToAccount");
                }

                else if (s_dsp == "LEVNAVN")
                {
                    string s_lev_k = row["lev_k"].ToString();

                    if (s_lev_k.Length > 0)
                        o_ret = s_lev_k + " - " + WELDEBEX.cCommonSQL.SupplierNameFromCode(JTDBConn.cActiveConn.ActiveConn, s_lev_k);
                }

                else if (s_dsp == "LEVMERK")
                {
                    string s_lev_k = row["lev_k"].ToString();
                    if (s_lev_k.Length > 0)
                        o_ret = WELDEBEX.cCommonSQL.SupplierCommentsFromCode(JTDBConn.cActiveConn.ActiveConn, s_lev_k);

                }
                else if (s_dsp == "AVTALENAVN")
                {
                    // An id of 0 is treated like no contract and gives the localized no-contract
                    // message.
                    string s_avtid = NordeNia.cFunctions.ObjectIdToString(row["avtale_objectid"]);
                    if (s_avtid.Length > 0 && s_avtid != "0")
                        o_ret = WELDEBEX.cCommonSQL.GetContractName(JTDBConn.cActiveConn.ActiveConn, s_avtid);
                    else
                    {
                        o_ret = NordeNia.cJTApplicationText.GetUserMessage("NoRelToContract");
                    }
                }

                else if (s_dsp == "PERSON_K_GA_TIL")
                {

                    // The person name lookup needs both the person code and the firm code from the
                    // same row.
                    string s_k = row["PERSON_K_GA_TIL"].ToString();

                    if (s_k.Length > 0)
                    {
                        string s_f = row["FIRMA_K_GA_TIL"].ToString();
                        o_ret = WELDEBEX.cCommonSQL.GetPersonName(JTDBConn.cActiveConn.ActiveConn, s_k, s_f);
                    }
                }


                else if (s_dsp == "BUD_TOT_ACC")   // ACCUMULATED BUDGET BASED ON ACCOUNT
                {
                    // The accumulated budget is read for the revision valid in the row's period,
                    // which is looked up first; s_param and s_param2 are passed through unchanged.
                    string s_aar = row["dato_aar"].ToString();
                    string s_per = row["dato_periode"].ToString();
                    string s_acc = row["konto"].ToString();
                    if (s_aar.Length > 0 && s_per.Length > 0)
                    {
                        int i_rev = NordeNia.cFunctions.GetValidBudgetRevision(JTDBConn.cActiveConn.ActiveConn, s_aar, s_per);
                        o_ret = NordeNia.cFunctions.GetAccumulatedAccountBudget(JTDBConn.cActiveConn.ActiveConn, s_aar, s_per, i_rev.ToString(), s_acc, s_param, s_param2);

                    }

                }

                else if (s_dsp == "BUD_TOT_PROSJ") // ACCUMULATED BUDGET BASED ON PROJECT
                {
                    // Same steps as the account case, but the budget comes from the project
                    // lookup, keyed by the value in the konto column.
                    string s_aar = row["dato_aar"].ToString();
                    string s_per = row["dato_period"].ToString();
                    string s_prosj = row["konto"].ToString();
                    if (s_aar.Length > 0 && s_per.Length > 0)
                    {
                        int i_rev = NordeNia.cFunctions.GetValidBudgetRevision(JTDBConn.cActiveConn.ActiveConn, s_aar, s_per);
                        o_ret = WELDEBEX.cProject.GetAccountBudget(JTDBConn.cActiveConn.ActiveConn, s_aar, s_per, i_rev.ToString(), s_prosj, s_param, s_param2);

                    }


                }

            }

            catch
            { }

            return o_ret;

        }



    }
}
