/*
 * Builds a panel of read-only, labelled fields that shows where an object sits, working from the
 * codes on one DataRow. The constructor first decides which fields to show from the row's columns,
 * and fetches the equipment row by objid when the row lacks the k-level columns. It then counts
 * the flagged fields to pick a grid of rows and columns and an editor width. Last, it reads each
 * value as text from the database and passes it to AddField, which moves the shared xpos/ypos
 * cursor. The grid must be fixed before the first AddField call, because wrapping and column
 * spacing depend on i_rows and iwidth.
 */
using System;
using System.Data;
using System.Drawing;

using NordeNia;
using WELDEBEX;
using JTDBConn;
namespace SeldaNex
{
    public class PropertyFieldsGroup : cJTPanelControl
    {
        /// <summary>
        /// One flag per possible field; the constructor sets each one once, and a field is added
        /// only when its flag is true.
        /// </summary>
        bool b_pro;
        bool b_probld;
        bool b_eq;
        bool b_group;
        bool b_unit;
        bool b_probldflat;
        bool b_probldfloor;
        bool b_probldrom;
        bool b_probldzone;
        bool b_techdata;

        /// <summary>
        /// Display texts, each filled by a database lookup just before it is passed to AddField.
        /// </summary>
        string s_pro_name;
        string s_probld_name;
        string s_group_name;
        string s_unit_name;
        string s_probldflat_name;
        string s_probldfloor_name;
        string s_probldrom_name;
        string s_probldzone_name;
        string s_fab_name;
        string s_type_name;
        string s_serie_name;

        /// <summary>
        /// Layout state shared by the constructor and AddField; iwidth and i_rows are replaced from
        /// the field count before any field is added, so these start values never reach AddField.
        /// </summary>
        int iwidth = 460;
        int i_rows = 1;
        int i_cols = 1;
        /// <summary>
        /// xpos/ypos mark where the next label goes; 25 is the top row, and AddField returns to it
        /// when a column is full.
        /// </summary>
        int xpos = 10;
        int ypos = 25;
        /// <summary>
        /// Adds a 130-wide label and a read-only editor, then moves down 30 pixels. A new column
        /// starts once ypos reaches i_rows*30+25. With i_rows 3, a column takes y 25, 55 and 85
        /// before wrapping.
        /// </summary>
        private void AddField(string fieldname, string label, string value)
        {
            cJTLabel jt_lbl;
            jt_lbl = new cJTLabel();
            jt_lbl.Name = fieldname + "_label";
            jt_lbl.Text = label;
            jt_lbl.Location = new Point(xpos, ypos);
            jt_lbl.Width = 130;
            this.Controls.Add(jt_lbl);

            cJTTextEdit jt_edit;
            jt_edit = new cJTTextEdit();
            jt_edit.Name = fieldname;
            jt_edit.Properties.ReadOnly = true;
            jt_edit.Location = new Point(xpos + 130, ypos);
            jt_edit.Width = iwidth;
            jt_edit.EditValue = value;
            this.Controls.Add(jt_edit);
            ypos += 30;

            // The bound is the y just below the last row, so a column never holds more than i_rows
            // fields.
            if (ypos >= (i_rows * 30)+25)
            {
                ypos = 25;
                // The next column starts after the 130-wide label, the editor and a 10-pixel gap:
                // with iwidth 460 it moves right by 600.
                xpos = xpos + iwidth + 140;
            }
        }
        public PropertyFieldsGroup(int i_w, int i_h, DataRow objectrow)
        {
            Int32 i_rowcount = 0;
            // A code counts only if its column exists and its text is non-empty; DBNull converts
            // to an empty string, so a null code also hides the field.
            b_pro = (objectrow.Table.Columns.Contains("pro_code") && objectrow["pro_code"].ToString().Length > 0);
            b_probld = (objectrow.Table.Columns.Contains("probld_code") && objectrow["probld_code"].ToString().Length > 0);
            b_probldflat = (objectrow.Table.Columns.Contains("probldflat_code") && objectrow["probldflat_code"].ToString().Length > 0);
            b_probldfloor = (objectrow.Table.Columns.Contains("probldfloor_code") && objectrow["probldfloor_code"].ToString().Length > 0);
            b_probldrom = (objectrow.Table.Columns.Contains("probldrom_code") && objectrow["probldrom_code"].ToString().Length > 0);
            b_probldzone = (objectrow.Table.Columns.Contains("probldzone_code") && objectrow["probldzone_code"].ToString().Length > 0);
            
            // Without a non-empty objid the row is not treated as equipment, and the group, unit
            // and technical fields all stay off.
            b_eq = (objectrow.Table.Columns.Contains("objid") && objectrow["objid"].ToString().Length > 0);
            
            if (b_eq)
            {
                // The group level is NoOfEquipLevels - 4 and the unit level NoOfEquipLevels - 3;
                // with 8 levels that means k4 and k5. Having k1 is taken as a sign that the row
                // carries these columns itself.
                if (objectrow.Table.Columns.Contains("k1"))
                {
                    b_group = (objectrow.Table.Columns.Contains("k" + (cStartData.NoOfEquipLevels - 4).ToString()) && objectrow["k" + (cStartData.NoOfEquipLevels - 4).ToString()].ToString().Length > 0);
                    b_unit = (objectrow.Table.Columns.Contains("k" + (cStartData.NoOfEquipLevels - 3).ToString()) && objectrow["k" + (cStartData.NoOfEquipLevels - 3).ToString()].ToString().Length > 0);
                }
                else
                {
                    // If the lookup returns null or no rows, b_group and b_unit both stay false.
                    DataTable tmp_dt = HelpClasses.GetDataTable("select * from utstyr where objid = " + objectrow["objid"].ToString());
                    if (tmp_dt != null && tmp_dt.Rows.Count > 0)
                    {
                        b_group = (tmp_dt.Rows[0]["k" + (cStartData.NoOfEquipLevels - 4).ToString()].ToString().Length > 0);
                        b_unit = (tmp_dt.Rows[0]["k" + (cStartData.NoOfEquipLevels - 3).ToString()].ToString().Length > 0);
                    }
                        
                }
            }
            // Technical data is looked up only for a unit. The first matching row supplies the
            // three values by position, in the order of the select list.
            if (b_unit && (objectrow.Table.Columns.Contains("objid") && objectrow["objid"].ToString().Length > 0))
            {
                DataSet tmp_ds = new DataSet();
                cActiveConn.ActiveConn.GetDataSet(ref tmp_ds, "t243individ", "select fabrikat, type_bet, serienr from t243individ where funksjon_objectid = " + objectrow["objid"].ToString());
                if (tmp_ds.Tables["t243individ"].Rows.Count > 0)
                {
                    b_techdata = true;
                    s_fab_name = tmp_ds.Tables[0].Rows[0][0].ToString();
                    s_type_name = tmp_ds.Tables[0].Rows[0][1].ToString();
                    s_serie_name = tmp_ds.Tables[0].Rows[0][2].ToString();
                }

            }
            
            // The total counts editors, not lookups: technical data adds three because three
            // fields are added for it below.
            i_rowcount = (b_pro ? 1 : 0) +
                (b_probld ? 1 : 0) +
                (b_probldflat ? 1 : 0) +
                (b_probldfloor ? 1 : 0) +
                (b_probldrom ? 1 : 0) +
                (b_probldzone ? 1 : 0) +
                (b_group ? 1 : 0) +
                (b_unit ? 1 : 0) +
                (b_techdata ? 3 : 0);
            i_rows = i_rowcount;
            // 1 to 3 fields use one column; 4 to 6 use two columns of 3; 7 or 8 use two columns of
            // 4; 9 or more use three columns of 4. For example, 7 fields give four in the first
            // column and three in the second. The largest possible count, 11, still fits in 12
            // places.
            if (i_rowcount > 3)
            {
                i_cols = 2;
                i_rows = 3;
                if (i_rowcount > 6)
                {
                    i_rows = 4;
                    if (i_rowcount > 8)
                    {
                        i_cols = 3;
                    }
                }
            
            }
            // Each column gives 140 pixels to its label and gap, and the rest of the width is
            // split evenly: i_w 1200 with two columns gives (1200 - 280) / 2 = 460.
            iwidth = (i_w - (140 * i_cols)) / i_cols;
            if (b_pro)
            {
                // Single quotes in the code are doubled so that the value stays inside the SQL
                // string literal.
                s_pro_name = HelpClasses.GetDBText("select pro_code || ' - ' || name from pro where pro_code = '" + objectrow["pro_code"].ToString().Replace("'", "''") + "'").ToString();
                AddField("pro", "Eiendom", s_pro_name);
            }
            if (b_probld)
            {
                s_probld_name = HelpClasses.GetDBText("select probld_code || ' - ' || name from probld where probld_code = '" + objectrow["probld_code"].ToString().Replace("'", "''") + "'").ToString();
                AddField("probld", "Bygning", s_probld_name);
            }
            
            // The levels' names and the building's parts are read by the codes on the row, shown as
            // "code - name" like the property and building above.
            string s_grouplevel = (cStartData.NoOfEquipLevels - 4).ToString();
            // The building code is passed as the first key in the flat, floor, room and zone
            // lookups; when there is no building code, an empty string is passed.
            string s_unitlevel = (cStartData.NoOfEquipLevels - 3).ToString();
            string s_probld = b_probld ? objectrow["probld_code"].ToString() : "";
            // Fields are placed in call order, top to bottom and then left to right, so the group
            // and unit come before the building parts.
            if (b_group)
            {
                // The level number is spliced into both column names (level 4 reads k4 and k4_n),
                // while objid is passed as a parameter.
                s_group_name = cDBQuery.Text(cActiveConn.ActiveConn, "select k" + s_grouplevel + " || ' - ' || k" + s_grouplevel + "_n from utstyr where objid = ?", objectrow["objid"].ToString());
                AddField("gruppe", cCommonSQL.EquipLevelPrompt(cActiveConn.ActiveConn, "U", (cStartData.NoOfEquipLevels - 4).ToString()) , s_group_name);
            }
            if (b_unit)
            {
                s_unit_name = cDBQuery.Text(cActiveConn.ActiveConn, "select k" + s_unitlevel + " || ' - ' || k" + s_unitlevel + "_n from utstyr where objid = ?", objectrow["objid"].ToString());
                AddField("utstyr", cJTApplicationText.GetUserMessage("GetUTSTYR"), s_unit_name);
            }
            if (b_probldflat)
            {
                s_probldflat_name = cDBQuery.Text(cActiveConn.ActiveConn, "select probldflat_code || ' - ' || name from probldflat where probld_code = ? and probldflat_code = ?", s_probld, objectrow["probldflat_code"].ToString());
                AddField("probldflat", "Leilighet", s_probldflat_name);
            }
            if (b_probldfloor)
            {
                s_probldfloor_name = cDBQuery.Text(cActiveConn.ActiveConn, "select probldfloor_code || ' - ' || description from probldfloor where probld_code = ? and probldfloor_code = ?", s_probld, objectrow["probldfloor_code"].ToString());
                AddField("probldfloor", "Etasje", s_probldfloor_name);
            }
            if (b_probldrom)
            {
                s_probldrom_name = cDBQuery.Text(cActiveConn.ActiveConn, "select probldrom_code || ' - ' || description from probldrom where probld_code = ? and probldrom_code = ?", s_probld, objectrow["probldrom_code"].ToString());
                AddField("probldrom", "Rom", s_probldrom_name);
            }
            if (b_probldzone)
            {
                s_probldzone_name = cDBQuery.Text(cActiveConn.ActiveConn, "select probldzone_code || ' - ' || description from probldzone where probld_code = ? and probldzone_code = ?", s_probld, objectrow["probldzone_code"].ToString());
                AddField("probldzone", "Sone", s_probldzone_name);
            }
            if (b_techdata)
            {
                // These use the three values kept when the technical row was read.
                AddField("fabrikat", cJTApplicationText.GetUserMessage("REPMANUFACTURE"), s_fab_name);
                AddField("typebet", cJTApplicationText.GetUserMessage("REPTYPE"), s_type_name);
                AddField("serienr", cJTApplicationText.GetUserMessage("REPSERIALNO"), s_serie_name);
            }
        }
    }
}
