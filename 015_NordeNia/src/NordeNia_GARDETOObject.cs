/*
 * Reads equipment rows from the utstyr table to describe where one item sits in its hierarchy, and
 * turns a user's registered area codes into SQL filter text and access checks. GARDETOParentObject
 * resolves an object id from a DataRow, loads that row's ten code and name columns, walks
 * parent_objid links upward to collect each level's type, and joins the codes into a display path
 * and a dotted code path. ValidUserObject takes town and land-group codes from a row according to
 * the level settings in cStartData. Its static methods combine a list of these objects into
 * OR-joined condition groups, or test a pair of codes against them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace NordeNia
{
    /// <summary>
    /// Object som inneholder info i ett Utstyr objekt
    /// </summary>
    public class GARDETOParentObject
    {
        /// <summary>
        /// Ten slots, one per hierarchy level, matching columns k1_n..k10_n; index 0 is level 1.
        /// They hold empty strings until a row is loaded.
        /// </summary>
        private string[] uts_navn = new string[] { "", "", "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Per-level equipment type (utstyr_k), filled for the loaded object's own level and then
        /// upward through its ancestors.
        /// </summary>
        private string[] uts_type = new string[] { "", "", "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Per-level codes from columns k1..k10, indexed like uts_navn.
        /// </summary>
        private string[] uts_kode = new string[] { "", "", "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Hierarchy level taken from nivaa; -1 means no row was loaded, which leaves both path
        /// strings empty because the path loop then runs zero times.
        /// </summary>
        private int i_eqlevel = -1;
        private string s_utsobjid = "";
        private string s_pathname = "";
        private string s_equipmentpathname = "";
        /// <summary>
        /// Codes of levels 1..i_eqlevel joined with '.', for example "A.B".
        /// </summary>
        private string codepath = "";

        /// <summary>
        /// Returns the internal array itself, not a copy, so a caller writing into it changes this
        /// object.
        /// </summary>
        public string[] Utstyrskoder
        {
            get
            {
                return uts_kode;
            }
        }

        public string[] Utstyrsnavn
        {
            get
            {
                return uts_navn;
            }
        }

        public string UtsKodePath
        {
            get                
            {
                return codepath;
            }
        }
        
        /// <summary>
        /// Set only during construction; it ends up equal to the equipment path, for example "A -
        /// Alpha - B - B".
        /// </summary>
        public string FullPathName
        {
            get
            {
                return s_pathname;
            }
        }

        /// <summary>
        /// Filled from the kategori column; stays empty when no row is loaded.
        /// </summary>
        public string UtstyrKategori = "";

        public string K2Type = "";

        public string Driftsmerk = "";

        public string UtstyrType = "";

        /// <summary>
        /// Sets a GARDETOParentObject based upon a datarow.
        /// </summary>
        /// <param name="objectrow">datarow to set object from</param>
        public GARDETOParentObject(DataRow objectrow, bool forform)
        {
            // All loading happens here; a null row, or a row without a table, leaves every field
            // at its default.
            SetOnlyEqCodes(objectrow, forform);
        }

        private void SetOnlyEqCodes(DataRow objectrow, bool forform)
        {
            bool b_state = false;
            if (objectrow != null && objectrow.Table != null)
            {
                // A newly added row in the utstyr table is not stored yet, so its own id cannot be
                // looked up; the parent it was added under is loaded instead. The table-name test
                // ignores case.
                if (objectrow.Table.TableName.ToLower() == "utstyr" && objectrow.RowState == DataRowState.Added) 
                {
                    b_state = true;
                }

                string parent_objid = null;
                if (b_state)
                {

                    parent_objid = objectrow["parent_objid"].ToString();
                }
                else
                {
                    // Otherwise objid is preferred and uts_objectid is the fallback; an empty
                    // value counts as missing.
                    if (objectrow.Table.Columns.Contains("objid") && objectrow["objid"].ToString().Length > 0) 
                    {
                        parent_objid = objectrow["objid"].ToString();
                    }
                    else if (objectrow.Table.Columns.Contains("uts_objectid") && objectrow["uts_objectid"].ToString().Length > 0) 
                    {
                        parent_objid = objectrow["uts_objectid"].ToString();
                    }
                }

                long parsedid;
                // Requiring a long keeps the id numeric before it is placed in the query text;
                // when no id parses, nothing is loaded and i_eqlevel stays -1.
                if (parent_objid != null && parent_objid.Length > 0 && long.TryParse(parent_objid, out parsedid)) 
                {
                    DataTable parenttable = HelpClasses.GetDataTable("select k1, k2, k3, k4, k5, k6, k7, k8, k9, k10, k1_n, k2_n, k3_n, k4_n, k5_n, k6_n, k7_n, k8_n, k9_n, k10_n, nivaa, objid, parent_objid, navn, kategori, utstyr_k, driftsmerk from utstyr where objid = " + parent_objid);

                    if (parenttable != null && parenttable.Rows.Count > 0) 
                    {
                        // ToString on a DBNull column gives an empty string, so missing codes and
                        // names become "" rather than null.
                        uts_kode[0] = parenttable.Rows[0]["k1"].ToString();
                        uts_kode[1] = parenttable.Rows[0]["k2"].ToString();
                        uts_kode[2] = parenttable.Rows[0]["k3"].ToString();
                        uts_kode[3] = parenttable.Rows[0]["k4"].ToString();
                        uts_kode[4] = parenttable.Rows[0]["k5"].ToString();
                        uts_kode[5] = parenttable.Rows[0]["k6"].ToString();
                        uts_kode[6] = parenttable.Rows[0]["k7"].ToString();
                        uts_kode[7] = parenttable.Rows[0]["k8"].ToString();
                        uts_kode[8] = parenttable.Rows[0]["k9"].ToString();
                        uts_kode[9] = parenttable.Rows[0]["k10"].ToString();

                        // nivaa is expected to be 1 to 10, because it indexes the ten-slot arrays
                        // below (as nivaa - 1) and bounds the path loop.
                        i_eqlevel = Convert.ToInt32(parenttable.Rows[0]["nivaa"]);

                        this.uts_navn[0] = parenttable.Rows[0]["k1_n"].ToString();
                        this.uts_navn[1] = parenttable.Rows[0]["k2_n"].ToString();
                        this.uts_navn[2] = parenttable.Rows[0]["k3_n"].ToString();
                        this.uts_navn[3] = parenttable.Rows[0]["k4_n"].ToString();
                        this.uts_navn[4] = parenttable.Rows[0]["k5_n"].ToString();
                        this.uts_navn[5] = parenttable.Rows[0]["k6_n"].ToString();
                        this.uts_navn[6] = parenttable.Rows[0]["k7_n"].ToString();
                        this.uts_navn[7] = parenttable.Rows[0]["k8_n"].ToString();
                        this.uts_navn[8] = parenttable.Rows[0]["k9_n"].ToString();
                        this.uts_navn[9] = parenttable.Rows[0]["k10_n"].ToString();

                        UtstyrKategori = parenttable.Rows[0]["kategori"].ToString();
                        this.UtstyrType = parenttable.Rows[0]["utstyr_k"].ToString();
                        this.Driftsmerk = parenttable.Rows[0]["driftsmerk"].ToString();

                        s_utsobjid = parent_objid;

                        // The loaded object's own type goes in the slot for its own level.
                        uts_type[i_eqlevel - 1] = UtstyrType;

                        if (i_eqlevel > 1) 
                        {
                            string newparentid = parenttable.Rows[0]["parent_objid"].ToString();
                            // Walks up one ancestor per step, filling slots i_eqlevel-2 down to 0.
                            // Example: at level 3, slot 2 comes from the row itself, slot 1 from
                            // its parent and slot 0 from its grandparent. The walk stops early
                            // when a parent id is not numeric (such as an empty parent) or is not
                            // found exactly once, leaving the remaining slots empty.
                            for (int i = i_eqlevel - 1; i > 0; i--)
                            {
                                if (!long.TryParse(newparentid, out parsedid))
                                    break;

                                DataTable parenttable2 = HelpClasses.GetDataTable("select utstyr_k, parent_objid from utstyr where objid = " + newparentid);

                                if (parenttable2.Rows.Count != 1)
                                    break;

                                uts_type[i - 1] = parenttable2.Rows[0]["utstyr_k"].ToString();
                                newparentid = parenttable2.Rows[0]["parent_objid"].ToString();
                            }
                        }

                        //Set navn = kode if navn is empty
                        for (int i = 0; i < 10; i++)
                        {
                            if (uts_kode[i].Length > 0 && uts_navn[i].Length == 0)
                            {
                                uts_navn[i] = uts_kode[i];
                            }
                        }
                    }

                }

                // Example: level 2 with codes "A", "B" and names "Alpha", "" (the second name
                // replaced by its code above) gives "A - Alpha - B - B" and codepath "A.B". Names
                // are never null here, so each code is always followed by its name.
                codepath = "";
                for (int i = 0; i < i_eqlevel; i++)
                {
                    s_equipmentpathname = (s_equipmentpathname.Length > 0 ? s_equipmentpathname + " - " : "") + uts_kode[i] + (uts_navn[i] != null ? " - " + uts_navn[i] : "");
                    codepath = (codepath.Length > 0 ? codepath + "." : "") + uts_kode[i];
                }

                if (s_equipmentpathname.Length > 0) 
                {
                    // s_pathname is still empty at this point, so it simply takes the equipment
                    // path.
                    s_pathname = (s_pathname.Length > 0 ? s_pathname + " - " : "") + s_equipmentpathname;
                }
            }
        }

    }

    /// <summary>
    /// Object som inneholder info om valid beredskapsområder som 
    /// er registrert på gitt administrator.
    /// </summary>
    public class ValidUserObject
    {
        /// <summary>
        /// Local variable containing where clause.
        /// </summary>
        private string whereclause;
        /// <summary>
        /// Gets or sets prosjekt beredskap by.
        /// </summary>
        public string ProTownCode { get; set; }

        /// <summary>
        /// Gets or sets pro land group level.
        /// </summary>
        public string ProlandGroupCode { get; set; }
        
        /// <summary>
        /// Never set by the constructor; only callers assign it. It feeds the proland_code
        /// condition and the k2 or k3 condition in the static builders.
        /// </summary>
        public string ProlandCode { get; set; }

        /// <summary>
        /// Gets whole where class.
        /// </summary>
        public string WhereClause
        {
            // Built once and cached, so later changes to the code properties are not reflected
            // once the clause is non-null. If all three codes are null, it stays null and null is
            // returned. Each set code adds " and col = 'value'", then the first four characters ("
            // and") are cut, leaving a leading space. Example: town X and group Y give "
            // protown_code = 'X' and prolandgroup_code = 'Y'".
            get
            {
                if (whereclause == null)
                {
                    if (this.ProTownCode != null)
                    {
                        whereclause += " and protown_code = '" + EscapeSql(ProTownCode) + "'";
                    }

                    if (this.ProlandGroupCode != null)
                    {
                        whereclause += " and prolandgroup_code = '" + EscapeSql(ProlandGroupCode) + "'";
                    }

                    if (this.ProlandCode != null)
                    {
                        whereclause += " and proland_code = '" + EscapeSql(ProlandCode) + "'";
                    }                    

                    if (whereclause != null && whereclause.Length > 4)
                        whereclause = whereclause.Substring(4);
                }

                return whereclause;
            }
        }

        /// <summary>
        /// Makes a ValiduserObject based upon a datarow
        /// </summary>
        /// <param name="dr">datarow to generate from</param>
        public ValidUserObject(DataRow dr)
        {
            // Which k column holds which code depends on the configured level of each area type
            // and on the row's own nivaa. A row whose nivaa matches no configured level leaves all
            // codes null. At level 2, k1 holds the parent code and k2 the child, so town and group
            // swap columns between the two level-2 settings, and a later matching block overwrites
            // an earlier one.
            if (cStartData.ProTownLevel == 1 && dr["nivaa"].ToString() == "1")
            {
                string code = HelpClasses.GetDBText("select k1 from utstyr where objid = " + ObjIdOf(dr)).ToString();
                this.ProTownCode = code;
            }

            if (cStartData.ProTownLevel == 2 && dr["nivaa"].ToString() == "2")
            {
                // Rows[0] assumes the objid exists; an empty result throws here.
                DataTable dsresult = HelpClasses.GetDataTable("select k1, k2 from utstyr where objid = " + ObjIdOf(dr));
                this.ProTownCode = dsresult.Rows[0]["k2"].ToString();
                this.ProlandGroupCode = dsresult.Rows[0]["k1"].ToString();
            }

            if (cStartData.ProLandGroupLevel == 1 && dr["nivaa"].ToString() == "1")
            {
                this.ProlandGroupCode = HelpClasses.GetDBText("select k1 from utstyr where objid = " + ObjIdOf(dr)).ToString();
            }

            if (cStartData.ProLandGroupLevel == 2 && dr["nivaa"].ToString() == "2")
            {
                DataTable dsresult = HelpClasses.GetDataTable("select k1, k2 from utstyr where objid = " + ObjIdOf(dr));
                this.ProTownCode = dsresult.Rows[0]["k1"].ToString();
                this.ProlandGroupCode = dsresult.Rows[0]["k2"].ToString();
            }
        }

        /// <summary>
        /// Round-trips objid through long so only an invariant-culture integer reaches the SQL
        /// text; a non-numeric or DBNull value throws instead.
        /// </summary>
        private static string ObjIdOf(DataRow dr)
        {
            return Convert.ToInt64(dr["objid"], CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal. Callers check
        /// for null first, since calling Replace on null would throw.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Genererer ett komplelt where feltobjekt basert på flere validuserobjects
        /// </summary>
        /// <param name="validObjects">List med validuserobject</param>
        /// <param name="tableprefix">table som where skal tas fra</param>
        public static string GenerateCompleteWhereClauseForProland(List<ValidUserObject> ValidObjects, string tableprefix)
        {
            // Each object becomes one parenthesised AND group of its non-null codes, and the
            // groups are joined with OR. Example with prefix "p.": an object with town A alone and
            // another with group B alone give " ( p.protown_code = 'A') or ( p.prolandgroup_code =
            // 'B')". An object with no codes adds nothing. If no group is produced, for example
            // from an empty list, the result is "(1=1)", which matches every row.
            string whereClause = "";

            foreach (ValidUserObject validObject in ValidObjects)
            {
                string valWhere = "";

                if (validObject.ProTownCode != null)
                {
                    valWhere += " and " + tableprefix + "protown_code = '" + EscapeSql(validObject.ProTownCode) + "'";
                }

                if (validObject.ProlandGroupCode != null)
                {
                    valWhere += " and " + tableprefix + "prolandgroup_code = '" + EscapeSql(validObject.ProlandGroupCode) + "'";
                }

                if (validObject.ProlandCode != null)
                {
                    valWhere += " and " + tableprefix + "proland_code = '" + EscapeSql(validObject.ProlandCode) + "'";
                }
                
                if (valWhere.Length > 4)
                {
                    valWhere = "(" + valWhere.Substring(4) + ")";
                }

                // A wrapped group is always longer than four characters, so this test only skips
                // objects that produced no condition.
                if (valWhere.Length > 4)
                {
                    whereClause += " or " + valWhere;
                }                
            }

            // Cuts the leading " or" (three characters), keeping the space before the first group.
            if (whereClause.Length > 3)
            {
                whereClause = whereClause.Substring(3);
                return whereClause;
            }
            else
            {
                return "(1=1)";
            }
        }

        /// <summary>
        /// Uses the same grouping and "(1=1)" fallback as the proland version, but matches codes
        /// against the equipment columns k1..k3, chosen by the configured level of each area type.
        /// If town and land group are both at level 1, both conditions target k1 within the same
        /// group.
        /// </summary>
        public static string GenerateCompleteWhereClauseForUtstyr(List<ValidUserObject> ValidObjects, string tableprefix)
        {
            string whereClause = "";

            foreach (ValidUserObject validObject in ValidObjects)
            {
                string valWhere = "";

                if (validObject.ProTownCode != null && cStartData.ProTownLevel == 1)
                {
                    valWhere += " and " + tableprefix + "k1 = '" + EscapeSql(validObject.ProTownCode) + "'";
                }

                if (validObject.ProlandGroupCode != null && cStartData.ProLandGroupLevel == 1)
                {
                    valWhere += " and " + tableprefix + "k1 = '" + EscapeSql(validObject.ProlandGroupCode) + "'";
                }

                if (validObject.ProTownCode != null && cStartData.ProTownLevel == 2)
                {
                    valWhere += " and " + tableprefix + "k2 = '" + EscapeSql(validObject.ProTownCode) + "'";
                }

                if (validObject.ProlandGroupCode != null && cStartData.ProLandGroupLevel == 2)
                {
                    valWhere += " and " + tableprefix + "k2 = '" + EscapeSql(validObject.ProlandGroupCode) + "'";
                }

                // ProlandCode only counts at level 2 or 3; at any other level it adds no
                // condition.
                if (validObject.ProlandCode != null && cStartData.ProLandLevel == 2)
                {
                    valWhere += " and " + tableprefix + "k2 = '" + EscapeSql(validObject.ProlandCode) + "'";
                }

                if (validObject.ProlandCode != null && cStartData.ProLandLevel == 3)
                {
                    valWhere += " and " + tableprefix + "k3 = '" + EscapeSql(validObject.ProlandCode) + "'";
                }

                if (valWhere.Length > 4)
                {
                    valWhere = "(" + valWhere.Substring(4) + ")";
                }

                if (valWhere.Length > 4)
                {
                    whereClause += " or " + valWhere;
                }
            }

            if (whereClause.Length > 3)
            {
                whereClause = whereClause.Substring(3);
                return whereClause;
            }
            else
            {
                return "(1=1)";
            }
        }

        /// <summary>
        /// Starts out permissive: the result is true unless a level-1 check below applies and
        /// fails. A code passes when some object grants it with the other code empty (the whole
        /// area), or with exactly the same other code. Example: {town T, no group} accepts (T, any
        /// group); {town T, group G} accepts (T, G) but rejects (T, H). An empty list fails any
        /// check that applies.
        /// </summary>
        public static bool CheckCodes(List<ValidUserObject> ValidObjects, string proTownCode, string prolandGroupCode)
        {
            bool retVal = true;

            if (cStartData.ProTownLevel == 1 && !String.IsNullOrEmpty(proTownCode))
            {
                if (ValidObjects.Any(v => v.ProTownCode == proTownCode && String.IsNullOrEmpty(v.ProlandGroupCode)))
                {
                    retVal = true;
                }
                else if (ValidObjects.Any(v => v.ProTownCode == proTownCode && v.ProlandGroupCode == prolandGroupCode))
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }

            // This block runs after the town check and replaces its result rather than combining
            // with it, so when both area types are at level 1 the land-group outcome decides.
            if (cStartData.ProLandGroupLevel == 1 && !String.IsNullOrEmpty(prolandGroupCode))
            {
                if (ValidObjects.Any(v => v.ProlandGroupCode == prolandGroupCode && String.IsNullOrEmpty(v.ProTownCode)))
                {
                    retVal = true;
                }
                else if (ValidObjects.Any(v => v.ProlandGroupCode == prolandGroupCode && v.ProTownCode == proTownCode))
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
            }

            return retVal;
        }
    }
}
