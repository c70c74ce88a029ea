using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using JTDBConn;
using NordeNia;
using WELDEBEX;
using JTUserMessage;
using JTWin32;

namespace SeldaNex
{
    public partial class cDetPanel: cJTPanelControl
    {
        /// <summary>
        /// This functions creates all controls dynamically based on configuration tables
        /// </summary>
        /// <param name="stablename_in">Tabellen som inneholder egenskapsdefinisjonene, object_setup, object_prop_sep etc.</param>
        /// <param name="s_eq_type_in">Utstyrstypen</param>
        /// <param name="b_readonly">Om panelet skal være innsynsskjema eller ikke</param>
        private void CreateObjectProperties(string stablename_in, string s_eq_type_in, bool b_readonly)
        {
            try
            {
                if (al_propertyindexes == null)
                {
                    al_propertyindexes = new ArrayList();
                }
                else
                {
                    al_propertyindexes.Clear();
                }
                if (ht_propertyfieldmapping == null)
                {
                    ht_propertyfieldmapping = new Hashtable();
                }
                else
                {
                    ht_propertyfieldmapping.Clear();
                }
                if (pan_properties != null)
                {
                    string s_proptable = stablename_in;
                    string s_eq_type = s_eq_type_in;
                    string s_object_type = "";
                    string s_setuptable = "utstyr";
                    string s_valuetable = "t137uts_tekn";
                    string s_identificationcolumn = "objid";
                    if (s_pancategory == "RESDEL")
                    {
                        s_valuetable = "t234resdel_tekn";
                        s_setuptable = "t45reserve_del";
                        s_identificationcolumn = "resdel_k";
                    }
                    else if (s_pancategory == "JS")
                    {
                        s_valuetable = "t270jobb_det";
                        s_setuptable = "t29jobb_spesifikasjon";
                        s_identificationcolumn = "objid";
                    }
                    if (s_proptable == "object_prop_def")
                    {
                        s_valuetable = "object_properties";
                        s_setuptable = "objekter";
                    }
                    if (s_proptype == "STD" && s_eq_type != null && s_eq_type.Length > 0)
                    {
                        s_proptable = "std_taskproc_det";
                        int n_position = s_eq_type.IndexOf(";");
                        if (n_position > -1)
                        {
                            s_eq_type = s_eq_type_in.Substring(0, n_position);
                            s_object_type = s_eq_type_in.Substring(n_position + 1);
                        }
                    }
                    ClearProperties();
                    grp_properties.Tag = new string[] {s_proptable, "", s_valuetable, s_identificationcolumn};
                    String	s_common_table = "";
                    string s_common_sql = "";
                    string s_validatetable = s_valuetable;
                    bool b_secondcolumnaccess = true;

                    DataSet ds_proplist = new DataSet();
                    if (s_eq_type != null)
                    {
                        string s_eq_type_sql = s_eq_type.Replace("'", "''");
                        // Find common future values
                        if (s_proptype == "STD")
                        {
                            // finner tidligere verdier av fritekstmetallfelter
                            s_common_table = "select distinct t.tekn_verdi from " + s_valuetable + " t, utstyr u where t.objid = u.objid and u.objgrp_code = '" + s_eq_type_sql + "'";
                            b_secondcolumnaccess = false;
                            string s_proplistquery = "";
                            if (s_object_type.Length > 0)
                            {
                                s_proplistquery = "select taskproc_code, description_no as ledetekst_no, description_en as ledetekst_en, description_se as ledetekst_se, description_de as ledetekst_de, description_es as ledetekst_es, description_fr as ledetekst_fr, isyindex as tek_nr, unit as enhet, null as laast, 1 as sortering, null as gruppering, null as gruppetype, null as lov_type, null as lov_sql, null as validatetype, null as validatesql, obligatorisk, fieldtype as felttype, isyfieldmapping from std_taskproc_det where object_task = 'O' and taskproc_code in (select taskproc_code from std_taskproc where objgrp_code = '" + s_eq_type_sql + "' and objgrp_type = '" + s_object_type.Replace("'", "''") + "') order by gruppering, sortering, case when tek_nr = 100 then - 1 else tek_nr end";
                            }
                            else
                            {
                                s_proplistquery = "select taskproc_code, description_no as ledetekst_no, description_en as ledetekst_en, description_se as ledetekst_se, description_de as ledetekst_de, description_es as ledetekst_es, description_fr as ledetekst_fr, isyindex as tek_nr, unit as enhet, null as laast, 1 as sortering, null as gruppering, null as gruppetype, null as lov_type, null as lov_sql, null as validatetype, null as validatesql, obligatorisk, fieldtype as felttype, isyfieldmapping from std_taskproc_det where taskproc_code in (select taskproc_code from std_taskproc where taskproc_code = '" + s_eq_type_sql + "') order by gruppering, sortering, case when tek_nr = 100 then - 1 else tek_nr end";
                            }
                            if (activeconn.GetDataSet(ref ds_proplist, s_proptable, s_proplistquery) != "OK")
                            {
                                throw new cDBException();
                            }
                        }
                        else
                        {
                            if (s_setuptable == "utstyr" || s_setuptable == "t45reserve_del")
                            {
                                string s_kategori = s_pancategory;
                                if (s_pancategory == "U" && s_panvariant == "SEARCH")
                                {
                                    s_kategori = "C";
                                }
                                else if (s_pancategory == "RESDEL")
                                {
                                    s_kategori = "C";
                                }
                                // Her hentes alle felter
                                string s_proplistquery = "select utstyr_k, ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, tek_nr, enhet, laast, sortering, gruppering, gruppetype, lov_type, lov_sql, validatetype, validatesql, obligatorisk, felttype from " + s_proptable + " where kategori = '" + s_kategori + "' and utstyr_k = '" + s_eq_type_sql + "' order by gruppering, sortering, tek_nr";
                                s_common_sql = "select value_code, description_" + NordeNia.cStartData.LangSuffix + " from t136tekn_type_values where utstyr_k = '" + s_eq_type_sql + "' and kategori = '" + s_kategori + "' and tek_nr = p_tek_nr_p order by value_code";
                                // Finner tidligere verdier av fritekstmetallfelter
                                if (s_pancategory == "C" || s_pancategory == "U")
                                {
                                    s_common_table = "select distinct t.tekn_verdi from t137uts_tekn t, t243individ u where t.objid = u.objectid and u.utstyr_k = '" + s_eq_type_sql + "'";
                                }
                                else
                                {
                                    s_common_table = "select distinct t.tekn_verdi from t137uts_tekn t, utstyr u where t.objid = u.objid and u.utstyr_k = '" + s_eq_type_sql + "'";
                                }
                                if (activeconn.GetDataSet(ref ds_proplist, s_proptable, s_proplistquery) != "OK")
                                {
                                    throw new cDBException();
                                }
                            }
                            else
                            {
                                string s_proplistquery = "select object_type, ledetekst_no, ledetekst_en, ledetekst_se, ledetekst_de, ledetekst_es, ledetekst_fr, tek_nr, enhet, laast, sortering, gruppering, gruppetype, lov_type, lov_sql, validatetype, validatesql, obligatorisk from " + s_proptable + " where object_type = '" + s_eq_type_sql + "' order by gruppering, sortering, tek_nr";
                                if (activeconn.GetDataSet(ref ds_proplist, s_proptable, s_proplistquery) != "OK")
                                {
                                    throw new cDBException();
                                }
                            }
                        }
                    }
                    if (ds_proplist.Tables[s_proptable] != null && ds_proplist.Tables[s_proptable].Rows.Count > 0)
                    {
                        if (s_eq_type == null)
                        {
                            s_eq_type = ds_proplist.Tables[0].Rows[0]["utstyr_k"].ToString();
                        }
                        int n_width = 10;
                        // Sett en hardkodet største bredde først for ledetekst:
                        int n_caption_width = 125;
                        if (s_screenresolution == "UXGA")
                        {
                            n_caption_width = 140;
                        }
                        if (NordeNia.cJTFonts.JTFontSize > 10)
                        {
                            n_caption_width = 205;
                        }
                        int n_columns = 1;
                        int n_column_width = grp_properties.Width;
                        if (grp_properties.Width > 500 && s_pancategory != "U" && s_pancategory != "C")
                        {
                            n_columns = 2;
                            n_column_width = grp_properties.Width / 2;
                        }
                        int n_antal_records = ds_proplist.Tables[0].Rows.Count;
                        int n_column_records = n_antal_records / n_columns;
                        int n_height = grp_properties.Height;
                        if (n_antal_records < (n_height * 30) && s_pancategory != "U" && s_pancategory != "C")
                        {
                            n_column_records = n_antal_records;
                            n_columns = 1;
                            n_column_width = grp_properties.Width;
                        }
                        int n_left_lookupedit = n_caption_width + n_width + 5;
                        int n_unit_widht = 50;
                        int n_lookup_width = (n_column_width - n_unit_widht) - 25;
                        int n_width_lookupedit = n_lookup_width - n_left_lookupedit - 5;
                        int n_top = 20;
                        int n_column_hit = 0;
                        grp_properties.Tag = new string[] {s_proptable, s_eq_type_in, s_validatetable, s_identificationcolumn};
                        bool b_current_is_header = false;
                        int n_tabindex = 0;
                        // Går gjennom alle kolonnene
                        foreach (DataRow row_property in ds_proplist.Tables[0].Rows)
                        {
                            if (n_column_hit > n_column_records)
                            {
                                n_column_hit = 0;
                                n_width = n_width + n_column_width;
                                n_left_lookupedit = n_left_lookupedit + n_column_width;
                                n_lookup_width = n_lookup_width + n_column_width;
                                n_top = 20;
                            }
                            if (s_panvariant.IndexOf("SEARCH") > -1 || s_formmode == "Search")
                            {
                                row_property["obligatorisk"] = "N";
                                row_property["laast"] = "N";
                            }
                            // Setter tilordnet felt, først vurdere om standard, deretter det tilordnede feltet
                            if (s_proptype == "STD")
                            {
                                if (row_property["isyfieldmapping"].ToString().Length > 0)
                                {
                                    ht_propertyfieldmapping.Add(row_property["tek_nr"].ToString(), row_property["isyfieldmapping"].ToString());
                                }
                            }
                            if (row_property["gruppetype"].ToString().Length > 0)
                            {
                                if (row_property["gruppetype"].ToString() == "H")
                                {
                                    b_current_is_header = true;
                                }
                            }

                            cJTLookUpEdit lookupedit = null;
                            cJTTextEdit textedit = null;
                            cJTMemoEdit memoedit = null;
                            cJTCheckEdit checkedit = null;
                            cJTMRUEdit mruedit = null;
                            cJTLabel label = null;
                            cJTLabel unitlabel = null;

                            // lager tekstfelt for ledetekst
                            label = new cJTLabel();
                            if (b_current_is_header)
                            {
                                label.Font = NordeNia.cJTFonts.JTBoldFont((float)NordeNia.cJTFonts.JTFontSize);
                            }
                            label.Left = n_width;
                            label.Top = n_top;
                            label.Width = n_caption_width;
                            label.Height = 30;
                            if (row_property["enhet"].ToString().Length > 0)
                            {
                                unitlabel = new cJTLabel();
                                unitlabel.Left = n_lookup_width;
                                unitlabel.Top = n_top;
                                unitlabel.Width = n_unit_widht;
                                unitlabel.Height = 22;
                                unitlabel.Text = row_property["enhet"].ToString();
                                pan_properties.Controls.Add(unitlabel);
                            }
                            if (!b_current_is_header)
                            {
                                if (row_property["ledetekst_" + NordeNia.cStartData.LangSuffix].ToString().Length > 0)
                                {
                                    label.Text = row_property["ledetekst_" + NordeNia.cStartData.LangSuffix] + ":";
                                }
                                if (row_property["felttype"].ToString() == "COMBOBOX")
                                {
                                    string s_sql = row_property["lov_sql"].ToString();
                                    if (s_proptype == "STD")
                                    {
                                        s_sql = "select value_text, description_" + NordeNia.cStartData.LangSuffix + " from std_taskproc_det_values where taskproc_code = '" + row_property["taskproc_code"].ToString().Replace("'", "''") + "' and isyindex = " + row_property["tek_nr"] + " order by value_code";
                                    }
                                    else
                                    {
                                        if (s_sql.Length == 0)
                                        {
                                            s_sql = s_common_sql.Replace("p_tek_nr_p", row_property["tek_nr"].ToString());
                                        }
                                    }
                                    NordeNia.cControl cob_tekdetfield = new NordeNia.cControl(s_valuetable, row_property["tek_nr"].ToString(), false, "COMBOBOX", row_property["lov_type"].ToString(), s_sql, row_property["validatetype"].ToString(), row_property["validatesql"].ToString(), row_property["obligatorisk"].ToString(), null);
                                    if (pan_dataobject != null)
                                    {
                                        lookupedit = new cJTLookUpEdit(activeconn, cob_tekdetfield, label.Text, pan_dataobject.DSObject);
                                    }
                                    else
                                    {
                                        lookupedit = new cJTLookUpEdit(activeconn, cob_tekdetfield, label.Text, (DataSet)null);
                                    }
                                    lookupedit.Enter += new EventHandler(cob_tekdetfield_Enter);
                                    lookupedit.Left = n_left_lookupedit;
                                    lookupedit.Top = n_top;
                                    lookupedit.Width = n_width_lookupedit;
                                    if (row_property["gruppetype"].ToString().Length > 0 && row_property["gruppetype"].ToString() == "HL")
                                    {
                                        lookupedit.Height = 52;
                                        n_top = n_top + 60;
                                    }
                                    else
                                    {
                                        lookupedit.Height = 22;
                                        n_top = n_top + 30;
                                    }

                                    if (row_property["laast"].ToString() == "J" | b_readonly)
                                    {
                                        lookupedit.Properties.ReadOnly = true;
                                    }

                                    lookupedit.Name = row_property["tek_nr"].ToString();
                                    if (NordeNia.cStartData.JTReadOnly)
                                    {
                                        lookupedit.Properties.ReadOnly = true;
                                    }
                                    lookupedit.Tag = new NordeNia.cControl(s_valuetable, row_property["tek_nr"].ToString(), false, row_property["felttype"].ToString(), row_property["lov_type"].ToString(), row_property["lov_sql"].ToString(), row_property["validatetype"].ToString(), row_property["validatesql"].ToString(), row_property["obligatorisk"].ToString(), null);
                                    if (((NordeNia.cControl)lookupedit.Tag).MandatoryField == "J")
                                    {
                                        lookupedit.BackColor = Color.Cornsilk;
                                        lookupedit.Mandatory = true;
                                    }
                                    lookupedit.Properties.AllowNullInput = DefaultBoolean.True;
                                    a_lookupedits.Add(lookupedit);
                                    lookupedit.TabIndex = n_tabindex;
                                    n_tabindex++;
                                    pan_properties.Controls.Add(lookupedit);
                                }
                                else if (row_property["felttype"].ToString() == "TEKST2")
                                {
                                    memoedit = new cJTMemoEdit();
                                    memoedit.Left = n_left_lookupedit;
                                    memoedit.Top = n_top;
                                    memoedit.Width = n_width_lookupedit;
                                    memoedit.Height = 72;
                                    n_top = n_top + 80;
                                    if (row_property["laast"].ToString() == "J" | b_readonly)
                                    {
                                        memoedit.Properties.ReadOnly = true;
                                    }
                                    memoedit.Name = row_property["tek_nr"].ToString();
                                    a_memoedits.Add(memoedit);
                                    memoedit.Tag = new NordeNia.cControl(s_valuetable, row_property["tek_nr"].ToString(), false, "TEKST", row_property["lov_type"].ToString(), row_property["lov_sql"].ToString(), row_property["validatetype"].ToString(), row_property["validatesql"].ToString(), row_property["obligatorisk"].ToString(), null);
                                    if (NordeNia.cStartData.JTReadOnly)
                                    {
                                        memoedit.Properties.ReadOnly = true;
                                    }

                                    if (((NordeNia.cControl)memoedit.Tag).MandatoryField == "J")
                                    {
                                        memoedit.BackColor = Color.Cornsilk;
                                        memoedit.Mandatory = true;
                                    }
                                    memoedit.TabIndex = n_tabindex;
                                    n_tabindex++;
                                    pan_properties.Controls.Add(memoedit);
                                }
                                else if (row_property["felttype"].ToString() == "CHECKBOX")
                                {
                                    checkedit = new cJTCheckEdit();
                                    checkedit.Left = n_left_lookupedit;
                                    checkedit.Top = n_top;
                                    checkedit.Text = "";
                                    n_top = n_top + 30;
                                    if (row_property["laast"].ToString() == "J" | b_readonly)
                                    {
                                        checkedit.Properties.ReadOnly = true;
                                    }

                                    checkedit.Name = row_property["tek_nr"].ToString();
                                    a_checkedits.Add(checkedit);
                                    string s_validatesql = row_property["validatesql"].ToString();
                                    string s_validatetype = row_property["validatetype"].ToString();
                                    if (s_validatesql.Length == 0)
                                    {
                                        s_validatesql = "JN";
                                        s_validatetype = "CHB";
                                    }
                                    checkedit.Tag = new NordeNia.cControl(s_valuetable, row_property["tek_nr"].ToString(), false, "TEKST", row_property["lov_type"].ToString(), row_property["lov_sql"].ToString(), s_validatetype, s_validatesql, row_property["obligatorisk"].ToString(), null);
                                    if (NordeNia.cStartData.JTReadOnly)
                                    {
                                        checkedit.Properties.ReadOnly = true;
                                    }

                                    checkedit.TabIndex = n_tabindex;
                                    n_tabindex++;
                                    pan_properties.Controls.Add(checkedit);
                                }
                                else if (s_common_table.Length > 0 & b_secondcolumnaccess)
                                {
                                    mruedit = new cJTMRUEdit(activeconn, s_common_table + " and tek_nr = " + row_property["tek_nr"].ToString() + " order by 1", true);
                                    mruedit.Left = n_left_lookupedit;
                                    mruedit.Top = n_top;
                                    mruedit.Width = n_width_lookupedit;
                                    if (row_property["gruppetype"].ToString().Length > 0 && row_property["gruppetype"].ToString() == "HL")
                                    {
                                        mruedit.Height = 52;
                                        n_top = n_top + 60;
                                    }
                                    else
                                    {
                                        mruedit.Height = 22;
                                        n_top = n_top + 30;
                                    }
                                    if (row_property["laast"].ToString() == "J" | b_readonly)
                                    {
                                        mruedit.Properties.ReadOnly = true;
                                    }

                                    mruedit.Name = row_property["tek_nr"].ToString();
                                    a_mruedits.Add(mruedit);
                                    mruedit.Tag = new NordeNia.cControl(s_valuetable, row_property["tek_nr"].ToString(), false, "TEKST", row_property["lov_type"].ToString(), row_property["lov_sql"].ToString(), row_property["validatetype"].ToString(), row_property["validatesql"].ToString(), row_property["obligatorisk"].ToString(), null);
                                    if (NordeNia.cStartData.JTReadOnly)
                                    {
                                        mruedit.Properties.ReadOnly = true;
                                    }
                                    if (((NordeNia.cControl)mruedit.Tag).MandatoryField == "J")
                                    {
                                        mruedit.BackColor = Color.Cornsilk;
                                        mruedit.Mandatory = true;
                                    }
                                    mruedit.TabIndex = n_tabindex;
                                    n_tabindex++;
                                    mruedit.Validating += new CancelEventHandler(mru_detfield_Validating);
                                    pan_properties.Controls.Add(mruedit);
                                }
                                else
                                {
                                    textedit = new cJTTextEdit();
                                    textedit.Left = n_left_lookupedit;
                                    textedit.Top = n_top;
                                    textedit.Width = n_width_lookupedit;
                                    if (row_property["gruppetype"].ToString().Length > 0 && row_property["gruppetype"].ToString() == "HL")
                                    {
                                        textedit.Height = 52;
                                        n_top = n_top + 60;
                                    }
                                    else
                                    {
                                        textedit.Height = 22;
                                        n_top = n_top + 30;
                                    }

                                    if (row_property["laast"].ToString() == "J" | b_readonly)
                                    {
                                        textedit.Properties.ReadOnly = true;
                                    }

                                    textedit.Name = row_property["tek_nr"].ToString();
                                    this.SetMaxLength(textedit, s_valuetable);
                                    // Registerer feltet slik at det kommer med på Validering
                                    a_txb_tags.Add(textedit);
                                    // Lagrer verdien til senere sjekk
                                    textedit.Tag = new NordeNia.cControl(s_valuetable, row_property["tek_nr"].ToString(), false, "TEKST", row_property["lov_type"].ToString(), row_property["lov_sql"].ToString(), row_property["validatetype"].ToString(), row_property["validatesql"].ToString(), row_property["obligatorisk"].ToString(), null);
                                    if (row_property.Table.Columns.Contains("ledetekst_" + NordeNia.cStartData.LangSuffix))
                                    {
                                        ((NordeNia.cControl)textedit.Tag).FieldCaption = row_property["ledetekst_" + NordeNia.cStartData.LangSuffix].ToString();
                                    }
                                    if (NordeNia.cStartData.JTReadOnly)
                                    {
                                        textedit.Properties.ReadOnly = true;
                                    }

                                    if (((NordeNia.cControl)textedit.Tag).MandatoryField == "J")
                                    {
                                        textedit.BackColor = Color.Cornsilk;
                                        textedit.Mandatory = true;
                                    }
                                    textedit.TabIndex = n_tabindex;
                                    n_tabindex++;
                                    textedit.Validating += new CancelEventHandler(txb_detfield_Validating);
                                    textedit.DoubleClick += new EventHandler(txb_propfield_DoubleClick);
                                    pan_properties.Controls.Add(textedit);
                                }
                            }
                            else
                            {
                                n_top = n_top + 30;
                                label.Width = n_caption_width + n_width_lookupedit;
                                label.Text = row_property["ledetekst_" + NordeNia.cStartData.LangSuffix].ToString();
                            }
                            //add to arraylist for validation.
                            al_propertyindexes.Add(row_property["tek_nr"].ToString());
                            label.Name = "Label_" + row_property["tek_nr"];
                            pan_properties.Controls.Add(label);
                            a_labels.Add(label);
                            label = null;
                            lookupedit = null;
                            textedit = null;
                            unitlabel = null;
                            b_current_is_header = false;
                            n_column_hit++;
                        }

                        pan_properties.Height = n_top + 30;
                    }
                }
            }
            catch(cDBException cDBError)
            {
                cUserMessage.ShowMessage(cDBError.JTMessage);
            }
            catch(Exception exceptn)
            {
                cUserMessage.ExceptionHandling(exceptn);
            }
        }

        private void SetMaxLength(cJTTextEdit txb_detfield, string s_datatable)
        {
            txb_detfield.Properties.MaxLength = GetDefinedLength(s_datatable);
        }

        private int GetDefinedLength(string s_datatable)
        {
            try
            {
                switch (s_datatable.ToUpper())
                {
                    case "T270JOBB_DET":
                        if (definedLengthTeknVerdiT270 == -1)
                            activeconn.GetInteger("select data_length from user_tab_cols where table_name = 'T270JOBB_DET' and column_name = 'TEKN_VERDI'", ref definedLengthTeknVerdiT270);
                        return definedLengthTeknVerdiT270;

                    case "T137UTS_TEKN":
                        if (definedLengthTeknVerdiT137 == -1)
                            activeconn.GetInteger("select data_length from user_tab_cols where table_name = 'T137UTS_TEKN' and column_name = 'TEKN_VERDI'", ref definedLengthTeknVerdiT137);
                        return definedLengthTeknVerdiT137;

                    case "T234RESDEL_TEKN":
                        if (definedLengthTeknVerdiT234 == -1)
                            activeconn.GetInteger("select data_length from user_tab_cols where table_name = 'T234RESDEL_TEKN' and column_name = 'TEKN_VERDI'", ref definedLengthTeknVerdiT234);
                        return definedLengthTeknVerdiT234;

                    default:
                        break;
                }
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private void txb_propfield_DoubleClick(object sender, EventArgs e)
        {
            cJTTextEdit txb_sender;
            txb_sender = (cJTTextEdit)sender;
            string s_descriptioncaption = "";
            if (txb_sender.Tag != null)
            {
                s_descriptioncaption = ((cControl)txb_sender.Tag).FieldCaption;
            }

            string s_fieldcontent = txb_sender.EditValue != null ? txb_sender.EditValue.ToString() : "";
            string s_containercaption = string.Empty;
            if (string.IsNullOrWhiteSpace(s_descriptioncaption))
            { 
                s_containercaption = s_fieldcontent;
            }
            else 
            {
                s_containercaption = s_descriptioncaption;
            }

            cJTMemoEditEditor dialog = new cJTMemoEditEditor(s_fieldcontent, s_containercaption, txb_sender.Properties.ReadOnly, txb_sender.Properties.MaxLength);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (dialog.NewValue != s_fieldcontent)
                {
                    txb_sender.EditValue = dialog.NewValue;
                }
            }
            dialog.Dispose();
            dialog = null;
        }

        private void mru_detfield_Validating(object sender, CancelEventArgs e)
        {
            cJTMRUEdit mru_detfield = (cJTMRUEdit)sender;

            if (mru_detfield.Validate() != "OK")
            {
                e.Cancel = true;
            }
        }

        private void cob_tekdetfield_Enter(object sender, System.EventArgs e)
        {
            try
            {
                cJTLookUpEdit lookupedit = (cJTLookUpEdit)sender;
                FillLookUpEdit(ref lookupedit);
            }
            catch
            {
                
            }
        }

        public string PropertyFieldMapping(string s_teknr)
        {
            if (ht_propertyfieldmapping != null && ht_propertyfieldmapping.ContainsKey(s_teknr))
            {
                return ht_propertyfieldmapping[s_teknr].ToString();
            }
            return "";
        }

        public void SetBackColor(Color value)
        {
            this.BackColor = value;
            foreach (Control ctl_control in this.Controls)
            {
                ctl_control.BackColor = value;
            }
            ctl_main.BackColor = value;
            foreach (Control ctl_control in ctl_main.Controls)
            {
                ctl_control.BackColor = value;
            }
            if (grp_properties != null)
            {
                grp_properties.BackColor = value;
            }
            if (pan_properties != null)
            {
                pan_properties.BackColor = value;
            }
        }

        public void ChangeFormMode(string s_mode)
        {
            bool b_readonly = true;
            if (s_mode == "Get")
            {
                b_readonly = false;
                for (int n_index = 0; n_index < a_txb_tags.Count; n_index++)
                {
                    if (!this.UpdateAllowed((cControl)((Control)a_txb_tags[n_index]).Tag))
                    {
                        ((BaseEdit)a_txb_tags[n_index]).Properties.ReadOnly =! b_readonly;
                    }
                }
                for (int n_index = 0; n_index < a_dateedits.Count; n_index++)
                {
                    if (!this.UpdateAllowed((cControl)((Control)a_dateedits[n_index]).Tag))
                    {
                        ((DateTimePicker)a_dateedits[n_index]).Enabled = b_readonly;
                    }
                }
                for (int n_index = 0; n_index < a_checkedits.Count; n_index++)
                {
                    if (!this.UpdateAllowed((cControl)((Control)a_checkedits[n_index]).Tag))
                    {
                        ((CheckEdit)a_checkedits[n_index]).Enabled = b_readonly;
                    }
                }
                for (int n_index = 0; n_index < a_mruedits.Count; n_index++)
                {
                    if (!this.UpdateAllowed((cControl)((Control)a_mruedits[n_index]).Tag))
                    {
                        ((MRUEdit)a_mruedits[n_index]).Properties.ReadOnly =! b_readonly;
                    }
                }
                for (int n_index = 0; n_index < a_lookupedits.Count; n_index++)
                {
                    if (!this.UpdateAllowed((cControl)((Control)a_lookupedits[n_index]).Tag))
                    {
                        ((LookUpEdit)a_lookupedits[n_index]).Properties.ReadOnly =! b_readonly;
                    }
                }
                for (int n_index = 0; n_index < a_checkedcomboboxes.Count; n_index++)
                {
                    if (!this.UpdateAllowed((cControl)((Control)a_checkedcomboboxes[n_index]).Tag))
                    {
                        ((CheckedComboBoxEdit)a_checkedcomboboxes[n_index]).Properties.ReadOnly =! b_readonly;
                    }
                }
                for (int n_index = 0; n_index < a_specialcomboboxes.Count; n_index++)
                {
                    if (!this.UpdateAllowed((cControl)((Control)a_specialcomboboxes[n_index]).Tag))
                    {
                        ((PopupContainerEdit)a_specialcomboboxes[n_index]).Properties.ReadOnly =! b_readonly;
                    }
                }
                for (int n_index = 0; n_index < a_buttonedits.Count; n_index++)
                {
                    if (!this.UpdateAllowed((cControl)((Control)a_buttonedits[n_index]).Tag))
                    {
                        ((ButtonEdit)a_buttonedits[n_index]).Properties.ReadOnly =! b_readonly;
                    }
                }
                for (int n_index = 0; n_index < a_memoedits.Count; n_index++)
                {
                    if (!this.UpdateAllowed((cControl)((Control)a_memoedits[n_index]).Tag))
                    {
                        ((cJTMemoEdit)a_memoedits[n_index]).Properties.ReadOnly =! b_readonly;
                    }
                }
            }
            else if (s_mode == "ReadOnly")
            {
                b_readonly = false;
                for (int n_index = 0; n_index < a_txb_tags.Count; n_index++)
                {
                    ((BaseEdit)a_txb_tags[n_index]).Properties.ReadOnly =! b_readonly;
                }
                for (int n_index = 0; n_index < a_dateedits.Count; n_index++)
                {
                    ((DateTimePicker)a_dateedits[n_index]).Enabled = b_readonly;
                }
                for (int n_index = 0; n_index < a_checkedits.Count; n_index++)
                {
                    ((CheckEdit)a_checkedits[n_index]).Enabled = b_readonly;
                }
                for (int n_index = 0; n_index < a_mruedits.Count; n_index++)
                {
                    ((MRUEdit)a_mruedits[n_index]).Properties.ReadOnly =! b_readonly;
                }
                for (int n_index = 0; n_index < a_lookupedits.Count; n_index++)
                {
                    ((LookUpEdit)a_lookupedits[n_index]).Properties.ReadOnly =! b_readonly;
                }
                for (int n_index = 0; n_index < a_checkedcomboboxes.Count; n_index++)
                {
                    ((CheckedComboBoxEdit)a_checkedcomboboxes[n_index]).Properties.ReadOnly =! b_readonly;
                }
                for (int n_index = 0; n_index < a_specialcomboboxes.Count; n_index++)
                {
                    ((PopupContainerEdit)a_specialcomboboxes[n_index]).Properties.ReadOnly =! b_readonly;
                }
                for (int n_index = 0; n_index < a_buttonedits.Count; n_index++)
                {
                    ((ButtonEdit)a_buttonedits[n_index]).Properties.ReadOnly =! b_readonly;
                }
                for (int n_index = 0; n_index < a_memoedits.Count; n_index++)
                {
                    ((cJTMemoEdit)a_memoedits[n_index]).Properties.ReadOnly =! b_readonly;
                }
            }
        }
    }
}
