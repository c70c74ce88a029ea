/*
 * Builds, from one DataRow, a description of where an item sits in the equipment hierarchy,
 * together with its property links, object group and parent object. The constructor finds an
 * object id on the row and reads the ten level codes and names from the database. It sets
 * EquipmentLevel to the deepest filled level and derives from it a parent type string, a readable
 * FullPathName and a dot-joined UtsKodePath. When form data is wanted it also fills FieldList with
 * FormValues entries in display order and marks the last hierarchy entry for value-list lookup.
 * Three static helpers quote text for SQL, normalise numbers for SQL and trim punctuation from the
 * code path.
 */
using System;
using System.Collections;

using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Windows.Forms;
using NordeNia;

namespace WELDEBEX
{
    public class GARDETOParentObject
    {
        /// <summary>
        /// Shorthand that builds form entries and reads property codes, looking up names rather
        /// than bare codes.
        /// </summary>
        public GARDETOParentObject(DataRow objectrow) : this (objectrow, true, true, false) { }
        
        #region -- variables --

        private string s_objgrp_name = "";
        private string s_objgrptype_name = "";
        private string s_parent_name = "";
        /// <summary>
        /// Index i holds the name of level i+1 (k1 at index 0); entries start empty, so levels the
        /// lookup never fills count as unset.
        /// </summary>
        private string[] uts_navn = new string[] { "", "", "", "", "", "", "", "", "", "" };
        private string s_objgrp_code = "";
        private string s_objgrptype_code = "";
        private string s_parent_code = "";
        /// <summary>
        /// Codes for the same ten levels, indexed like uts_navn; the level detection and every path
        /// below read these entries.
        /// </summary>
        private string[] uts_kode = new string[] { "", "", "", "", "", "", "", "", "", "" };

        private string s_areaname = "";
        private string s_areaprompt = "";
        private string s_groupname = "";
        private string s_groupprompt = "";
        private string s_fab_name = "";
        private string s_type_name = "";
        private string s_serie_name = "";

        /// <summary>
        /// Deepest hierarchy level, 1 to 10, whose code is real; stays -1 when none is found.
        /// </summary>
        private int i_eqlevel = -1;
        /// <summary>
        /// Built as PRO, PROLAND or OBJEKT, optionally followed by _U and the level number, e.g.
        /// OBJEKT_U3; it can also be just U3 or empty.
        /// </summary>
        private string s_parenttype = "";
        private string s_parentkategori = "";
        private string s_utsobjid = "";

        private string s_pathname = "";
        private string s_propathname = "";
        private string s_areapathname = "";
        private string s_equipmentpathname = "";
        /// <summary>
        /// Dot-joined codes from the property and hierarchy parts, exposed as UtsKodePath once
        /// leading and trailing punctuation has been trimmed.
        /// </summary>
        private string codepath = "";

        public string UtstyrKategori = "";
        public string Driftsmerk = "";

        /// <summary>
        /// Object group code and name, followed after a slash by the type code and name when a type
        /// exists; stays null when the equipment has no object group.
        /// </summary>
        public string ParkObjectName { get; private set; }
        public string UtsKodePath { get { return codepath; } }
        public string FullPathName { get { return s_pathname; } }
        public string ParentType { get { return s_parenttype; } }

        /// <summary>
        /// True only when ebafields was on and the row or its equipment supplied a property or
        /// outdoor-area code.
        /// </summary>
        public bool IsProRelated { get { return b_ispro; } }
        /// <summary>
        /// The level tests are relative to cStartData.NoOfEquipLevels. With it at 10, for example,
        /// area is level 5 and group is level 6, and levels 7 to 10 count as equipment related.
        /// </summary>
        public bool IsEquipmentRelated { get { return i_eqlevel > cStartData.NoOfEquipLevels - 4; } }
        public bool IsAreaLevel { get { return i_eqlevel == cStartData.NoOfEquipLevels - 5; } }
        public bool IsGroupLevel { get { return i_eqlevel == cStartData.NoOfEquipLevels - 4; } }
        /// <summary>
        /// True from level 1 up to one above the area level; -1, meaning no level, is excluded.
        /// </summary>
        public bool IsOrgLevel { get { return i_eqlevel < cStartData.NoOfEquipLevels - 5 && i_eqlevel > -1; } }

        public string ProCode = "";
        public string ProBldCode = "";
        public string ProBldFlatCode = "";
        public string ProBldFloorCode = "";
        public string ProBldRomCode = "";
        public string ProBldZoneCode = "";
        public string ProGroundCode = "";
        public string ProLandCode = "";
        public string ProName = "";
        public string ProBldName = "";
        public string ProBldFlatName = "";
        public string ProBldFloorName = "";
        public string ProBldRomName = "";
        public string ProBldZoneName = "";
        public string ProGroundName = "";
        public string ProLandName = "";

        /// <summary>
        /// ProCode and ProLandCode can be null after construction when the row lacks the column,
        /// hence the null-safe tests; the building codes start as empty strings.
        /// </summary>
        public bool ProCodeExists { get { return !string.IsNullOrEmpty(ProCode); } }
        public bool ProBldCodeExists { get { return ProBldCode.Length > 0; } }
        public bool ProBldFlatCodeExists { get { return ProBldFlatCode.Length > 0; } }
        public bool ProBldFloorCodeExists { get { return ProBldFloorCode.Length > 0; } }
        public bool ProBldZoneCodeExists { get { return ProBldZoneCode.Length > 0; } }
        public bool ProBldRomCodeExists { get { return ProBldRomCode.Length > 0; } }
        public bool ProGroundCodeExists { get { return ProGroundCode.Length > 0; } }
        public bool ProLandCodeExists { get { return !string.IsNullOrEmpty(ProLandCode); } }

        #endregion -- variables --

        #region -- properties --

        public int EquipmentLevel { get { return i_eqlevel; } }

        public string[] Utstyrskoder { get { return uts_kode; } }
        public string[] Utstyrsnavn { get { return uts_navn; } }
        /// <summary>
        /// Same test as IsOrgLevel. Area and Group repeat IsAreaLevel and IsGroupLevel, and Unit
        /// through Part cover the four levels below group.
        /// </summary>
        public bool OrgLevel { get { return cStartData.NoOfEquipLevels-5 > i_eqlevel && i_eqlevel > -1; } }
        public bool Area { get { return cStartData.NoOfEquipLevels-5 == i_eqlevel; } }
        public bool Group { get { return cStartData.NoOfEquipLevels-4 == i_eqlevel; } }
        public bool Unit { get { return cStartData.NoOfEquipLevels-3 == i_eqlevel; } }
        public bool Comp { get { return cStartData.NoOfEquipLevels-2 == i_eqlevel; } }
        public bool PartComp { get { return cStartData.NoOfEquipLevels-1 == i_eqlevel; } }
        public bool Part { get { return cStartData.NoOfEquipLevels == i_eqlevel; } }
        private ArrayList ht_formvalues = new ArrayList();
        /// <summary>
        /// Holds boxed FormValues structs, so changing an entry means casting it out, editing the
        /// copy and storing it back at the same index.
        /// </summary>
        public ArrayList FieldList { get { return ht_formvalues; } }

        #endregion -- properties --

        /// <summary>
        /// One labelled line for the details form. ID is its creation order starting at 1,
        /// FieldLevel the hierarchy level it shows, and ShowLOV marks an entry that offers a value
        /// list.
        /// </summary>
        public struct FormValues
        {
            public int ID;
            public string FieldName;
            public int FieldLevel;
            public string Label;
            public string Value;
            public string Tooltip;
            public bool ShowLOV;
        }

        #region -- private variables --

        /// <summary>
        /// Counter for FormValues.ID; it is incremented before each use, so the first entry gets 1
        /// and ID 0 never occurs in the list.
        /// </summary>
        int i_frmcodes = 0;
        
        private bool b_isparent = false;
        private bool b_ispro = false;
        private bool b_iseq = false;
        private bool b_isorglevel = false;
        private bool b_isarea = false;
        private bool b_isgroup = false;
        private bool b_showtechdata = false;

        #endregion -- private variables --

        /// <summary>
        /// forform controls the form-only work (prompts, technical data, FieldList), ebafields
        /// controls the property codes, and onlycode reads the utstyr table instead of the name
        /// view. A null row, or a row without a table, leaves every field at its default.
        /// </summary>
        public GARDETOParentObject(DataRow objectrow, bool forform, bool ebafields, bool onlycode)
        {
            string s_checktype = "";
            bool b_isnew = false;

            ht_formvalues = new ArrayList();
            if(objectrow != null && objectrow.Table != null)
            {
                // Only rows of the utstyr table, with the name compared in lower case, switch the
                // form to the utstyr layout and can be treated as new.
                if (objectrow.Table.TableName.ToLower() == "utstyr")
                {
                    s_checktype = "U";
                    if(objectrow.RowState == DataRowState.Added)
                        b_isnew = true;
                }

                if (ebafields)
                {
                    // A missing column yields null rather than empty. The name lookup runs only
                    // for a non-empty code, with quotes doubled by EscapeSql.
                    ProCode = objectrow.Table.Columns.Contains("pro_code") ? objectrow["pro_code"].ToString() : null;
                    if (ProCode != null && ProCode.Length > 0)
                        ProName = HelpClasses.GetDBText("select name from pro where pro_code = '" + EscapeSql(ProCode) + "'").ToString();

                    // Same missing-column rule and lookup as for ProCode, against the proland
                    // table.
                    ProLandCode = objectrow.Table.Columns.Contains("proland_code") ? objectrow["proland_code"].ToString() : null; 
                    if (ProLandCode != null && ProLandCode.Length > 0)
                        ProLandName = HelpClasses.GetDBText("select description from proland where proland_code = '" + EscapeSql(ProLandCode) + "'").ToString();
                }

                string s_objid = null;
                // Object id precedence is objid, then uts_objectid, then, for a newly added utstyr
                // row, its parent_objid, so a new row is described by its parent's hierarchy.
                // Example: an empty objid and a uts_objectid of 57 give 57.
                if (objectrow.Table.Columns.Contains("objid") && objectrow["objid"].ToString().Length > 0)
                    s_objid = objectrow["objid"].ToString();
                else if (objectrow.Table.Columns.Contains("uts_objectid") && objectrow["uts_objectid"].ToString().Length > 0)
                    s_objid = objectrow["uts_objectid"].ToString();
                else
                    if (b_isnew)
                        s_objid = objectrow["parent_objid"].ToString();

                if (s_objid != null && s_objid.Length > 0)
                {
                    // The view supplies names in k1_name to k10_name columns; with onlycode the
                    // plain utstyr table is read instead. SqlNumber turns a non-numeric id into
                    // NULL, which matches no row.
                    string s_sql = "select * from v_anlegg_navn_k1_10 where objid = " + SqlNumber(s_objid);
                    if (onlycode)
                        s_sql = "select * from utstyr where objid = " + SqlNumber(s_objid);
                    DataTable dt_utstyr = HelpClasses.GetDataTable(s_sql);
                    if (dt_utstyr != null && dt_utstyr.Rows.Count > 0)
                    {
                        uts_kode[0] = dt_utstyr.Rows[0]["k1"].ToString();
                        uts_kode[1] = dt_utstyr.Rows[0]["k2"].ToString();
                        uts_kode[2] = dt_utstyr.Rows[0]["k3"].ToString();
                        uts_kode[3] = dt_utstyr.Rows[0]["k4"].ToString();
                        uts_kode[4] = dt_utstyr.Rows[0]["k5"].ToString();
                        uts_kode[5] = dt_utstyr.Rows[0]["k6"].ToString();
                        uts_kode[6] = dt_utstyr.Rows[0]["k7"].ToString();
                        uts_kode[7] = dt_utstyr.Rows[0]["k8"].ToString();
                        uts_kode[8] = dt_utstyr.Rows[0]["k9"].ToString();
                        uts_kode[9] = dt_utstyr.Rows[0]["k10"].ToString();
                        // With onlycode the name array is filled from the same k columns, so
                        // uts_navn then repeats the codes.
                        string s_kn = "_name";
                        if (onlycode)
                            s_kn = "";
                        uts_navn[0] = dt_utstyr.Rows[0]["k1" + s_kn].ToString();
                        uts_navn[1] = dt_utstyr.Rows[0]["k2" + s_kn].ToString();
                        uts_navn[2] = dt_utstyr.Rows[0]["k3" + s_kn].ToString();
                        uts_navn[3] = dt_utstyr.Rows[0]["k4" + s_kn].ToString();
                        uts_navn[4] = dt_utstyr.Rows[0]["k5" + s_kn].ToString();
                        uts_navn[5] = dt_utstyr.Rows[0]["k6" + s_kn].ToString();
                        uts_navn[6] = dt_utstyr.Rows[0]["k7" + s_kn].ToString();
                        uts_navn[7] = dt_utstyr.Rows[0]["k8" + s_kn].ToString();
                        uts_navn[8] = dt_utstyr.Rows[0]["k9" + s_kn].ToString();
                        uts_navn[9] = dt_utstyr.Rows[0]["k10" + s_kn].ToString();
                        if (ebafields)
                        {
                            // Values taken from the row win; the looked-up property code and name
                            // only fill in when the row gave none.
                            if (ProCode == null || ProCode.Length == 0)
                            {
                                ProCode = dt_utstyr.Rows[0]["pro_code"].ToString();
                                ProName = dt_utstyr.Rows[0]["pro_name"].ToString();
                            }

                            if (ProLandCode == null || ProLandCode.Length == 0)
                            {
                                ProLandCode = dt_utstyr.Rows[0]["proland_code"].ToString();
                                ProLandName = dt_utstyr.Rows[0]["proland_name"].ToString();
                            }
                        }

                        // Descriptions are read in the current language through the description_
                        // column suffix, and the type is only looked up when a group code exists.
                        if (dt_utstyr.Rows[0]["objgrp_code"].ToString().Length > 0)
                        {
                            s_objgrp_code = dt_utstyr.Rows[0]["objgrp_code"].ToString();
                            s_objgrp_name = HelpClasses.GetDBText("select description_" + cStartData.LangSuffix + " from objgrp where objgrp_code = '" + EscapeSql(s_objgrp_code) + "'").ToString();

                            if (dt_utstyr.Rows[0]["objgrp_type"].ToString().Length > 0)
                            {
                                s_objgrptype_code = dt_utstyr.Rows[0]["objgrp_type"].ToString();
                                s_objgrptype_name = HelpClasses.GetDBText("select description_" + cStartData.LangSuffix + " from objgrptype where objgrp_code = '" + EscapeSql(s_objgrp_code) + "' and objgrp_type = '" + EscapeSql(s_objgrptype_code) + "'").ToString();
                            }
                        }

                        // Driftsmerk is read only with onlycode, from the utstyr table.
                        UtstyrKategori = dt_utstyr.Rows[0]["kategori"].ToString();
                        if(onlycode)
                            Driftsmerk = dt_utstyr.Rows[0]["driftsmerk"].ToString();
                        // Recorded only on a successful lookup; it gates the technical-data lookup
                        // further down.
                        s_utsobjid = s_objid;
                    }
                    else
                    {
                        // On a failed lookup the arrays stay empty, so no level is detected and
                        // EquipmentLevel stays -1.
                        uts_kode[0] = "";
                        uts_navn[0] = "";
                    }
                }

                if (objectrow.Table.Columns.Contains("parent_objectid") && objectrow["parent_objectid"].ToString().Length > 0)
                {
                    // The parent name prefers the language-specific navn_ column and falls back to
                    // navn when that is empty.
                    DataTable dt_parent = HelpClasses.GetDataTable("select * from objekter where objectid = " + SqlNumber(objectrow["parent_objectid"].ToString()));
                    if (dt_parent != null && dt_parent.Rows.Count > 0)
                    {
                        s_parentkategori = dt_parent.Rows[0]["kategori"].ToString();
                        s_parent_code = dt_parent.Rows[0]["kode"].ToString();
                        s_parent_name = (dt_parent.Rows[0]["navn_" + cStartData.LangSuffix].ToString().Length > 0 ? dt_parent.Rows[0]["navn_" + cStartData.LangSuffix].ToString() : dt_parent.Rows[0]["navn"].ToString());
                    }
                }

                #region - sjekker verdier -.

                // Later assignments override earlier ones: PROLAND replaces PRO, and OBJEKT
                // replaces either, while b_ispro stays set from the property codes.
                s_parenttype = "";
                if (ebafields)
                {
                    if (ProCode != null && ProCode.Length > 0)
                        s_parenttype = "PRO";
                    if (ProLandCode != null && ProLandCode.Length > 0)
                        s_parenttype = "PROLAND";
                    if (s_parenttype.Length > 0)
                        b_ispro = true;
                }

                if (s_parent_code != null && s_parent_code.Length > 0)
                {
                    s_parenttype = "OBJEKT";
                    b_isparent = true;
                }

                // Picks the deepest level whose code is neither empty nor the "." placeholder and
                // appends _U plus its number. Example: k1 A, k2 B, k3 "." and the rest empty give
                // level 2, and with a parent object the type becomes OBJEKT_U2.
                if (uts_kode[9].Length > 0 && uts_kode[9] != ".")
                {
                    s_parenttype = (s_parenttype.Length > 0 ? s_parenttype + "_" : "") + "U10";
                    b_iseq = true;
                    i_eqlevel = 10;
                }
                else if (uts_kode[8].Length > 0 && uts_kode[8] != ".")
                {
                    s_parenttype = (s_parenttype.Length > 0 ? s_parenttype + "_" : "") + "U9";
                    b_iseq = true;
                    i_eqlevel = 9;
                }
                else if (uts_kode[7].Length > 0 && uts_kode[7] != ".")
                {
                    s_parenttype = (s_parenttype.Length > 0 ? s_parenttype + "_" : "") + "U8";
                    b_iseq = true;
                    i_eqlevel = 8;
                }
                else if (uts_kode[6].Length > 0 && uts_kode[6] != ".")
                {
                    s_parenttype = (s_parenttype.Length > 0 ? s_parenttype + "_" : "") + "U7";
                    b_iseq = true;
                    i_eqlevel = 7;
                }
                else if (uts_kode[5].Length > 0 && uts_kode[5] != ".")
                {
                    s_parenttype = (s_parenttype.Length > 0 ? s_parenttype + "_" : "") + "U6";
                    b_iseq = true;
                    i_eqlevel = 6;
                }
                else if (uts_kode[4].Length > 0 && uts_kode[4] != ".")
                {
                    s_parenttype = (s_parenttype.Length > 0 ? s_parenttype + "_" : "") + "U5";
                    b_iseq = true;
                    i_eqlevel = 5;
                }
                else if (uts_kode[3].Length > 0 && uts_kode[3] != ".")
                { 
                    s_parenttype = (s_parenttype.Length > 0 ? s_parenttype + "_" : "") + "U4";
                    b_iseq = true;
                    i_eqlevel = 4;
                }
                else if (uts_kode[2].Length > 0 && uts_kode[2] != ".")
                {
                    s_parenttype = (s_parenttype.Length > 0 ? s_parenttype + "_" : "") + "U3";
                    b_iseq = true;
                    i_eqlevel = 3;
                }
                else if (uts_kode[1].Length > 0 && uts_kode[1] != ".")
                {
                    s_parenttype = (s_parenttype.Length > 0 ? s_parenttype + "_" : "") + "U2";
                    b_iseq = true;
                    i_eqlevel = 2;
                }
                else if (uts_kode[0].Length > 0 && uts_kode[0] != ".")
                {
                    s_parenttype = (s_parenttype.Length > 0 ? s_parenttype + "_" : "") + "U1";
                    b_iseq = true;
                    i_eqlevel = 1;
                }

                // Kode- og navneverdi for individdel -.

                if (forform && s_utsobjid.Length > 0 && UtstyrKategori == "U" && i_eqlevel > cStartData.NoOfEquipLevels - 4)
                {
                    DataTable dt_individ = null;
                    if (objectrow.Table.TableName.ToLower() == "t24jobb_historikk")
                    {
                        string s_status = objectrow["status_k"].ToString();
                        if (s_status == "U" || s_status == "I" || s_status == "D")
                        {
                            string s_objectid = objectrow["objectid"].ToString();
                            if (s_objectid != null && s_objectid.Length > 0)
                                dt_individ = HelpClasses.GetDataTable("select komp_fabrikat fabrikat, komp_type_bet type_bet, komp_serienr serienr from t24jobb_historikk where objectid = " + SqlNumber(s_objectid));
                        }
                    }
                    else if (objectrow.Table.TableName.ToLower() == "t119feil")
                    {
                        string s_objectid = objectrow["objectid"].ToString();
                        if (s_objectid != null && s_objectid.Length > 0)
                            dt_individ = HelpClasses.GetDataTable("select komp_fabrikat fabrikat, komp_type_bet type_bet, komp_serienr serienr from t119feil where objectid = " + SqlNumber(s_objectid));
                    }
                    if (dt_individ == null && objectrow.Table.TableName.ToLower() != "utstyr")
                        dt_individ = HelpClasses.GetDataTable("select fabrikat, type_bet, serienr from t243individ where funksjon_objectid = " + SqlNumber(s_utsobjid));
                    if (dt_individ != null && dt_individ.Rows.Count > 0)
                    {
                        b_showtechdata = true;
                        // Columns are read by position, so every query above must list
                        // manufacturer, type and serial number in that order.
                        s_fab_name = dt_individ.Rows[0][0].ToString();
                        s_type_name = dt_individ.Rows[0][1].ToString();
                        s_serie_name = dt_individ.Rows[0][2].ToString();
                    }
                }

                #endregion - sjekker verdier -.

                #region - oppretter stier -.

                // Property segments are added as "code - name" parts joined with " - " for
                // display, and as codes joined with "." for the code path.
                if (ebafields)
                {
                    if (ProCode != null && ProCode.Length > 0)
                    {
                        s_propathname = (s_propathname.Length > 0 ? s_propathname + " - " : "") + ProCode + (ProName != null ? " - " + ProName : "");
                        codepath = (codepath.Length > 0 ? codepath + "." : "") + ProCode;
                    }

                    // The outdoor-area segment is added only when both its code and its name
                    // differ from the property's, so an identical pair is not shown twice.
                    if (ProLandCode != null && ProLandCode.Length > 0 && ProLandCode != ProCode && ProLandName != ProName)
                    {
                        s_propathname = (s_propathname.Length > 0 ? s_propathname + " - " : "") + ProLandCode + (ProLandName != null ? " - " + ProLandName : "");
                        codepath = (codepath.Length > 0 ? codepath + "." : "") + ProLandCode;
                    }
                }

                // Area and group sit five and four levels above NoOfEquipLevels; i_areaeq and
                // i_groupeq become the FieldLevel of the area and group form entries.
                int i_areanum = cStartData.NoOfEquipLevels - 5;
                int i_groupnum = cStartData.NoOfEquipLevels - 4;
                int i_areaeq = i_areanum;
                int i_groupeq = i_groupnum;
                string s_areacodepath = "";

                // At or below the group level the fixed area and group levels are shown, and the
                // area path covers k1 through the area level. Example with NoOfEquipLevels at 10:
                // area uses index 4 (k5), group uses index 5 (k6), and the area path runs k1 to
                // k5.
                if (i_eqlevel >= i_groupnum)
                {
                    s_areaname = uts_kode[i_areanum - 1] + " - " + uts_navn[i_areanum - 1];
                    s_groupname = uts_kode[i_groupnum - 1] + " - " + uts_navn[i_groupnum - 1];

                    if (forform)
                    {
                        // Prompts come from t200obj_hier in the current language and are fetched
                        // only for forms.
                        s_areaprompt = HelpClasses.GetDBText("select ledetekst_" + cStartData.LangSuffix + " from t200obj_hier where kategori = 'U' and nivaa = " + i_areanum.ToString()).ToString();
                        s_groupprompt = HelpClasses.GetDBText("select ledetekst_" + cStartData.LangSuffix + " from t200obj_hier where kategori = 'U' and nivaa = " + i_groupnum.ToString()).ToString();
                    }

                    for (int i = 0; i < i_areanum; i++)
                    {
                        s_areapathname = (s_areapathname.Length > 0 ? s_areapathname + " - " : "") + uts_kode[i] + (uts_navn[i] != null ? " - " + uts_navn[i] : "");
                        s_areacodepath = (s_areacodepath.Length > 0 ? s_areacodepath + "." : "") + uts_kode[i];
                    }
                }
                else
                {
                    // Above the group level the two deepest filled levels stand in for area and
                    // group. For example, level 3 shows k2 as area and k3 as group, with prompts
                    // for levels 2 and 3.
                    if (i_eqlevel > 1)
                    {
                        s_areaname = uts_kode[i_eqlevel - 2] + " - " + uts_navn[i_eqlevel - 2];
                        s_groupname = uts_kode[i_eqlevel - 1] + " - " + uts_navn[i_eqlevel - 1];

                        if (forform)
                        {
                            s_areaprompt = HelpClasses.GetDBText("select ledetekst_" + cStartData.LangSuffix + " from t200obj_hier where kategori = 'U' and nivaa = " + (i_eqlevel - 1).ToString()).ToString();
                            s_groupprompt = HelpClasses.GetDBText("select ledetekst_" + cStartData.LangSuffix + " from t200obj_hier where kategori = 'U' and nivaa = " + (i_eqlevel).ToString()).ToString();
                        }

                        i_areaeq = i_eqlevel - 1;
                        i_groupeq = i_eqlevel;
                    }
                    else
                    {
                        // Level 1, or no level at all, shows only k1 as area; with no level this
                        // produces " - ", which is cleared further down.
                        s_areaname = uts_kode[0] + " - " + uts_navn[0];
                        s_groupname = "";

                        if (forform)
                        {
                            s_areaprompt = HelpClasses.GetDBText("select ledetekst_" + cStartData.LangSuffix + " from t200obj_hier where kategori = 'U' and nivaa = " + (1).ToString()).ToString();
                            s_groupprompt = "";
                        }

                        i_areaeq = 1;
                        i_groupeq = 0;
                    }

                    // Here the area path stops one short of the area level: k1 to k4 when
                    // NoOfEquipLevels is 10. When the area level is 1 or less, the path is just
                    // the area name and k1.
                    if (i_areanum > 1)
                    {
                        for (int i = 0; i < i_areanum - 1; i++)
                        {
                            s_areapathname = (s_areapathname.Length > 0 ? s_areapathname + " - " : "") + uts_kode[i] + (uts_navn[i] != null ? " - " + uts_navn[i] : "");
                            s_areacodepath = (s_areacodepath.Length > 0 ? s_areacodepath + "." : "") + uts_kode[i];
                        }
                    }
                    else
                    {
                        s_areapathname = s_areaname;
                        s_areacodepath = uts_kode[0];

                    }
                }

                string s_equipmentcodepath = "";

                // The equipment path covers indexes from the group level up to one below
                // EquipmentLevel, meaning levels group+1 through the deepest. For example, level 8
                // with NoOfEquipLevels at 10 takes k7 and k8.
                if (i_eqlevel > i_groupnum)
                {
                    for (int i = i_groupnum; i < i_eqlevel; i++)
                    {
                        s_equipmentpathname = (s_equipmentpathname.Length > 0 ? s_equipmentpathname + " - " : "") + uts_kode[i] + (uts_navn[i] != null ? " - " + uts_navn[i] : "");
                        s_equipmentcodepath = (s_equipmentcodepath.Length > 0 ? s_equipmentcodepath + "." : "") + uts_kode[i];
                    }
                }

                // Dersom bare t1 er satt i utstyr -.
                if (s_equipmentcodepath == string.Empty && s_objgrp_code.Length > 0)
                {
                    // With no equipment codes, the object group supplies the code path, as
                    // group.type or as the group alone.
                    if (s_objgrptype_code.Length > 0)
                        s_equipmentcodepath = string.Format("{0}.{1}", s_objgrp_code, s_objgrptype_code);
                    else
                        s_equipmentcodepath = s_objgrp_code;
                }

                if(s_objgrp_code!=null && s_objgrp_code.Length>0)
                {
                    if (s_objgrptype_code != null && s_objgrptype_code.Length > 0)
                        ParkObjectName = s_objgrp_code + " - " + s_objgrp_name + "/" + s_objgrptype_code + " - " + s_objgrptype_name;
                    else
                        ParkObjectName = s_objgrp_code + " - " + s_objgrp_name;
                }

                // Property items show the property path, plus ParkObjectName when set, in place of
                // the hierarchy area path, and their code path continues the property codes with
                // the equipment codes. Example: ProCode P1 and equipment path 7.8 give P1.7.8;
                // with no equipment code it becomes "P1." until trimmed.
                if (b_ispro)
                {
                    if (string.IsNullOrWhiteSpace(ParkObjectName))
                        s_areapathname = s_propathname;
                    else
                        s_areapathname = string.Format("{0} - {1}", s_propathname, ParkObjectName);
                    codepath = (codepath.Length > 0 ? codepath + "." : "") + s_equipmentcodepath;
                }
                else
                {
                    // Otherwise the area and equipment code paths are dot-joined, and either one
                    // stands alone when the other is empty.
                    if (s_areacodepath.Length > 0 && s_equipmentcodepath.Length > 0)
                        codepath = s_areacodepath + "." + s_equipmentcodepath;
                    else if (s_areacodepath.Length > 0)
                        codepath = s_areacodepath;
                    else if (s_equipmentcodepath.Length > 0)
                        codepath = s_equipmentcodepath;
                }

                // Removes leading and trailing dots, dashes or spaces left by empty segments, e.g.
                // "P1." becomes "P1".
                codepath = TrimPunctuation(codepath);
                // Slutt oppretting av sti -.

                if (s_areapathname.Length > 0)
                    s_pathname = s_areapathname;

                // FullPathName joins the area path, group name and equipment path with " - ",
                // skipping any that are empty.
                if (s_groupname.Length > 0)
                    s_pathname = (s_pathname.Length > 0 ? s_pathname + " - " : "") + s_groupname;
                if (s_equipmentpathname.Length > 0)
                    s_pathname = (s_pathname.Length > 0 ? s_pathname + " - " : "") + s_equipmentpathname;

                #endregion - oppretter stier -.

                // A level with an empty or "." code and an empty name produces " - " or ". - ",
                // which is treated as no area. This happens after the full path is built, so it
                // only affects the form entries.
                if (s_areaname == " - " || s_areaname == ". - ")
                    s_areaname = "";
                
                #region - oppretter arrayliste for bruk i objects_detail -.

                // fv follows the last property, object-group or hierarchy entry added, and the
                // loop after the branches flags it with ShowLOV. Its default ID of 0 matches
                // nothing when no entry was added.
                FormValues fv = new FormValues();
                if (forform)
                {
                    // Property entries go first, in a fixed order, each with a fixed label and a
                    // "code - name" value.
                    if (ProCode != null && ProCode.Length > 0)
                    {
                        FormValues fv1 = new FormValues();
                        i_frmcodes++;
                        fv1.ID = i_frmcodes;
                        fv1.FieldName = "pro_code";
                        fv1.Label = "Eiendom";
                        fv1.Value = ProCode + " - " + ProName;
                        ht_formvalues.Add(fv1);

                        fv = fv1;
                    }

                    if (ProBldCode != null && ProBldCode.Length > 0)
                    {
                        FormValues fv2 = new FormValues();
                        i_frmcodes++;
                        fv2.ID = i_frmcodes;
                        fv2.FieldName = "probld_code";
                        fv2.Label = "Bygning";
                        fv2.Value = ProBldCode + " - " + ProBldName;
                        ht_formvalues.Add(fv2);

                        fv = fv2;
                    }

                    if (ProBldFlatCode != null && ProBldFlatCode.Length > 0)
                    {
                        FormValues fv3 = new FormValues();
                        i_frmcodes++;
                        fv3.ID = i_frmcodes;
                        fv3.FieldName = "probldflat_code";
                        fv3.Label = "Leilighet";
                        fv3.Value = ProBldFlatCode + " - " + ProBldFlatName;
                        ht_formvalues.Add(fv3);

                        fv = fv3;
                    }

                    if (ProBldFloorCode != null && ProBldFloorCode.Length > 0)
                    {
                        FormValues fv4 = new FormValues();
                        i_frmcodes++;
                        fv4.ID = i_frmcodes;
                        fv4.FieldName = "probldfloor_code";
                        fv4.Label = "Etasje";
                        fv4.Value = ProBldFloorCode + " - " + ProBldFloorName;
                        ht_formvalues.Add(fv4);

                        fv = fv4;
                    }

                    if (ProBldZoneCode != null && ProBldZoneCode.Length > 0)
                    {
                        FormValues fv5 = new FormValues();
                        i_frmcodes++;
                        fv5.ID = i_frmcodes;
                        fv5.FieldName = "probldzone_code";
                        fv5.Label = "Sone";
                        fv5.Value = ProBldZoneCode + " - " + ProBldZoneName;
                        ht_formvalues.Add(fv5);

                        fv = fv5;
                    }

                    if (ProBldRomCode != null && ProBldRomCode.Length > 0)
                    {
                        FormValues fv6 = new FormValues();
                        i_frmcodes++;
                        fv6.ID = i_frmcodes;
                        fv6.FieldName = "probldrom_code";
                        fv6.Label = "Rom";
                        fv6.Value = ProBldRomCode + " - " + ProBldRomName;
                        ht_formvalues.Add(fv6);

                        fv = fv6;
                    }

                    if (ProLandCode != null && ProLandCode.Length > 0)
                    {
                        FormValues fv7 = new FormValues();
                        i_frmcodes++;
                        fv7.ID = i_frmcodes;
                        fv7.FieldName = "proland_code";
                        fv7.Label = "Uteareal";
                        fv7.Value = ProLandCode + " - " + ProLandName;
                        ht_formvalues.Add(fv7);

                        fv = fv7;
                    }

                    // The object-group entry shows the group and, when present, the type, in the
                    // same form as ParkObjectName.
                    if (s_objgrp_code.Length > 0)
                    {
                        if (s_objgrptype_code.Length > 0)
                        {
                            FormValues fv8 = new FormValues();
                            i_frmcodes++;
                            fv8.ID = i_frmcodes;
                            fv8.FieldName = "uteobj";
                            fv8.Label = "Uteobjekt";
                            fv8.Value = s_objgrp_code + " - " + s_objgrp_name + "/" + s_objgrptype_code + " - " + s_objgrptype_name;
                            ht_formvalues.Add(fv8);
                            fv = fv8;
                        }
                        else
                        {
                            FormValues fv8 = new FormValues();
                            i_frmcodes++;
                            fv8.ID = i_frmcodes;
                            fv8.FieldName = "uteobj";
                            fv8.Label = "Uteobjekt";
                            fv8.Value = s_objgrp_code + " - " + s_objgrp_name;
                            ht_formvalues.Add(fv8);
                            fv = fv8;
                        }
                    }

                    // Rows from tables other than utstyr get area, group, lower levels and
                    // technical data; utstyr rows get a plain list of levels.
                    if (s_checktype != "U")
                    {
                        // Only the deepest of area, group or equipment path offers a value list:
                        // startid is 3 when an equipment path exists, 2 for a group and 1 for an
                        // area alone.
                        int i_startid = 0;
                        if (s_equipmentpathname.Length > 0)
                            i_startid = 3;
                        else if (s_groupname.Length > 0)
                            i_startid = 2;
                        else if (s_areaname.Length > 0)
                            i_startid = 1;

                        if (s_areaname.Length > 0)
                        {
                            FormValues fv8 = new FormValues();
                            i_frmcodes++;
                            fv8.ID = i_frmcodes;
                            fv8.FieldName = "area";
                            fv8.Label = s_areaprompt + ":";
                            fv8.Value = s_areaname;
                            fv8.Tooltip = s_areapathname;
                            fv8.ShowLOV = (i_startid == 1);
                            fv8.FieldLevel = i_areaeq;
                            ht_formvalues.Add(fv8);
                            fv = fv8;
                        }

                        if (s_groupname.Length > 0)
                        {
                            FormValues fv8 = new FormValues();
                            i_frmcodes++;
                            fv8.ID = i_frmcodes;
                            fv8.FieldName = "group";
                            fv8.Label = s_groupprompt + ":";
                            fv8.Value = s_groupname;
                            fv8.ShowLOV = (i_startid == 2);
                            fv8.FieldLevel = i_groupeq;
                            ht_formvalues.Add(fv8);
                            fv = fv8;
                        }

                        // Levels from unit (NoOfEquipLevels-3) to part each get an entry when
                        // their name is non-empty, labelled from t200obj_hier, and ShowLOV is set
                        // only on the deepest level. The loop reads index NoOfEquipLevels-1, so
                        // NoOfEquipLevels must not exceed the ten array entries.
                        for (int i = cStartData.NoOfEquipLevels - 4; i < cStartData.NoOfEquipLevels; i++)
                        {
                            if (uts_navn[i].Length > 0)
                            {
                                FormValues fv8 = new FormValues();
                                i_frmcodes++;
                                fv8.ID = i_frmcodes;
                                fv8.FieldName = "k" + (i + 1).ToString();
                                fv8.Label = HelpClasses.GetDBText("select ledetekst_" + cStartData.LangSuffix + " from t200obj_hier where kategori = 'U' and nivaa = " + (i + 1).ToString()).ToString() + ":";
                                fv8.Value = uts_kode[i] + " - " + uts_navn[i];
                                fv8.ShowLOV = (i_eqlevel == i + 1);
                                fv8.FieldLevel = i + 1;
                                ht_formvalues.Add(fv8);
                                fv = fv8;
                            }
                        }

                        // The technical entries are not assigned to fv, so the ShowLOV flag set
                        // below stays on the last hierarchy entry.
                        if (b_showtechdata)
                        {
                            FormValues fv8 = new FormValues();
                            i_frmcodes++;
                            fv8.ID = i_frmcodes;
                            fv8.FieldName = "fabrikat";
                            fv8.Label = cJTApplicationText.GetUserMessage("REPMANUFACTURE") + ":";
                            fv8.Value = s_fab_name;
                            ht_formvalues.Add(fv8);

                            FormValues fv9 = new FormValues();
                            i_frmcodes++;
                            fv9.ID = i_frmcodes;
                            fv9.FieldName = "typebet";
                            fv9.Label = cJTApplicationText.GetUserMessage("REPTYPE") + ":";
                            fv9.Value = s_type_name;
                            ht_formvalues.Add(fv9);

                            FormValues fv10 = new FormValues();
                            i_frmcodes++;
                            fv10.ID = i_frmcodes;
                            fv10.FieldName = "serienr";
                            fv10.Label = cJTApplicationText.GetUserMessage("REPSERIALNO") + ":";
                            fv10.Value = s_serie_name;
                            ht_formvalues.Add(fv10);
                        }
                    }
                    else
                    {
                        // For utstyr rows the levels listed run from i_start to i_count. An
                        // existing row leaves out its own deepest level, while a new row, whose
                        // levels came from parent_objid, lists them all. Past the area level the
                        // list starts at the area level: with NoOfEquipLevels at 10, an existing
                        // row at level 7 lists k5 and k6.
                        if (i_eqlevel > 1)
                        {
                            int i_start = 0;
                            int i_count = i_eqlevel-1;
                            if (b_isnew)
                                i_count = i_eqlevel;
                            if (i_eqlevel > cStartData.NoOfEquipLevels - 5)
                                i_start = cStartData.NoOfEquipLevels - 6;

                            for (int i = i_start; i < i_count; i++)
                            {
                                FormValues fv8 = new FormValues();
                                i_frmcodes++;
                                fv8.ID = i_frmcodes;
                                fv8.FieldName = "k" + (i + 1).ToString();
                                fv8.FieldLevel = i + 1;
                                // Labels come from cCommonSQL.EquipLevelPrompt, called with the
                                // row's check type and the level number as text.
                                fv8.Label = cCommonSQL.EquipLevelPrompt(JTDBConn.cActiveConn.ActiveConn, s_checktype, (i + 1).ToString()) + ":";
                                fv8.Value = uts_kode[i] + " - " + uts_navn[i];
                                ht_formvalues.Add(fv8);
                                fv = fv8;
                            }
                        }
                    }

                    // Sets ShowLOV on the copy held in fv and writes it back over the list slot
                    // with the same ID; because entries are boxed copies, the flag would not reach
                    // the list otherwise.
                    for (int i = 0; i < ht_formvalues.Count; i++)
                    {
                        fv.ShowLOV = true;
                        if (((FormValues)ht_formvalues[i]).ID == fv.ID)
                            ht_formvalues[i] = fv;
                    }

                    // The parent-object entry comes last and always offers a value list; it is
                    // added after the fv flagging, so that flagging never selects it.
                    if (s_parent_code != null && s_parent_code.Length > 0)
                    {
                        FormValues fv8 = new FormValues();
                        i_frmcodes++;
                        fv8.ID = i_frmcodes;
                        fv8.FieldName = "parent_code";
                        fv8.Label = "Analyseobjekt";
                        fv8.Value = s_parent_code + " - " + s_parent_name;
                        fv8.ShowLOV = true;
                        ht_formvalues.Add(fv8);
                    }
                }

                #endregion - oppretter arrayliste for bruk i objects_detail -.
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. a'b becomes
        /// a''b; null becomes an empty string.
        /// </summary>
        static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses with the invariant culture and re-renders the decimal, so " 42 " gives 42 and 1e3
        /// gives 1000. Null, or text that does not parse, gives the SQL keyword NULL; "4,2" is one
        /// such case, since thousands separators are not allowed.
        /// </summary>
        static string SqlNumber(string value)
        {
            decimal number;
            if (value != null && decimal.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return "NULL";
        }

        /// <summary>
        /// Strips leading and trailing punctuation and whitespace while keeping the inner
        /// characters, so ".A.B." becomes "A.B". An empty string comes back unchanged, and null is
        /// not accepted.
        /// </summary>
        static string TrimPunctuation(string value)
        {
            // Count punctuation characters at beginning.
            int startCount = 0;

            for (int i = 0; i < value.Length; i++)
            {
                if (!char.IsPunctuation(value[i]) && !char.IsWhiteSpace(value[i]))
                    break;
                startCount++;
            }

            int endCount = 0;
            // Counted independently from the end, so for a string made only of punctuation both
            // counts equal the length.
            for (int i = value.Length - 1; i >= 0; i--)
            {
                if (!char.IsPunctuation(value[i]) && !char.IsWhiteSpace(value[i]))
                    break;
                endCount++;
            }

            if (startCount == 0 && endCount == 0)
                return value;

            // Without this check Substring would get a negative length: for ".." it would be
            // called as Substring(2, -2).
            if (startCount == value.Length && endCount == value.Length)
                return "";

            // Example: " .A.B." has startCount 2 and endCount 1, giving Substring(2, 3), which is
            // "A.B".
            return value.Substring(startCount, value.Length - endCount - startCount);
        }
    }
}
