/*
 * Builds a DevExpress vertical grid whose rows come from the listledetekster table, with one row
 * for each visible record of the given grid name, in index order. A GROUP record opens a category
 * row, and every later field record is nested under it until the next GROUP. Field records that
 * come before any GROUP are placed at top level. The start of each record's field type picks the
 * editor, and an "_RO" in the type or the constructor flag makes the row read-only. Data is bound
 * afterwards through SetDataSource, which matches each row's FieldName to a column. The checkbox
 * handlers convert between stored values and check states.
 */
using JTDBConn;
using NordeNia;
using System;
using System.CodeDom;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraPrinting;


namespace SeldaNex.GARDETOControls
{
    /// <summary>
    /// User control that hosts a single VGridControl filling its whole area. All rows are created
    /// in the constructor from database metadata.
    /// </summary>
    public class GARDETOVerticalGrid : XtraUserControl
    {
        private VGridControl vgrid;
        private string _GridName;

        /// <summary>
        /// Hendingen oppstår når man dobbelclicker i et billede.
        /// </summary>
        public event EventHandler jtimagedoubleclick;

        /// <summary>
        /// Retunerer VGridControl
        /// </summary>
        public VGridControl VerticalGridControl
        {
            get { return this.vgrid; }
        }

        /// <summary>
        /// Returnerer gridnamet.
        /// </summary>
        public string GridName
        {
            get { return this._GridName; }
        }

        /// <summary>
        /// Sætter alle felter til readonly.
        /// </summary>
        /// <param name="b_ro"></param>
        public void SetReadOnly(bool b_ro)
        {
            // Top-level editor rows and rows nested one level under a top-level row are changed.
            foreach (BaseRow s in this.vgrid.Rows)
            {
                // Category rows at top level are skipped here, so only their nested rows change.
                if (s is EditorRow)
                {
                    s.Properties.ReadOnly = b_ro;
                }
                foreach (BaseRow p in s.ChildRows)
                {
                    p.Properties.ReadOnly = b_ro;
                }
            }

        }

        /// <summary>
        ///  Laver GARDETOVerticalGrid.
        /// </summary>
        /// <param name="gridname">Listnavn i Listledetekster-tabellen med Listtype VGRID</param>
        public GARDETOVerticalGrid(string gridname) : this(gridname, false)
        { }

        /// <summary>
        ///  Laver GARDETOVerticalGrid.
        /// </summary>
        /// <param name="gridname">Listnavn i Listledetekster-tabellen med Listtype VGRID</param>
        public GARDETOVerticalGrid(string gridname, bool b_ro)
        {
            // The grid name is kept because it selects the metadata rows and is also handed to
            // each lookup editor.
            this._GridName = gridname;
            this.vgrid = new VGridControl();
            // Value column and caption column are both 200 pixels wide.
            this.vgrid.RecordWidth = 200;
            this.vgrid.RowHeaderWidth = 200;
            this.vgrid.Dock = DockStyle.Fill;
            this.vgrid.Appearance.RowHeaderPanel.Font = cJTFonts.JTBoldFont();

            this.Controls.Add(this.vgrid);

            DataTable dt = new DataTable();
            // Doubling each single quote keeps the name inside the SQL string literal, so O'Hara
            // becomes O''Hara. A null name stays null.
            string safeGridName = this._GridName == null ? null : this._GridName.Replace("'", "''");
            // Only records with vis = 'J' are loaded. Ordering by indeks fixes both the display
            // order and which category each field falls under.
            string retur = cActiveConn.ActiveConn.GetDataTable(ref dt, "select * from listledetekster where listtype = 'VGRID' and listnavn = '" + safeGridName + "' and vis = 'J' order by indeks");
            // GetDataTable returns "OK" on success and otherwise an error text. That text is
            // thrown, so construction stops before any row is built.
            if (retur != "OK")
            {
                throw new cDBException(retur);
            }

            // Holds the current category. It stays null until the first GROUP record, so earlier
            // fields are added at top level.
            CategoryRow cat = null;

            foreach (DataRow dr in dt.Rows)
            {

                if (dr["felttype"].ToString() == "GROUP")
                {
                    cat = null;
                    cat = new CategoryRow();
                    cat.Name = dr["feltnavn"].ToString();
                    cat.Appearance.Font = cJTFonts.JTBoldFont(10);
                    cat.Appearance.Options.UseFont = true;
                    // The caption column is picked by the language suffix, so the same metadata
                    // serves several languages.
                    cat.Properties.Caption = dr["overskrift_" + cStartData.LangSuffix].ToString();
                    this.vgrid.Rows.Add(cat);
                }
                else
                {
                    
                    EditorRow dataRow = new EditorRow();
                    // Editor rows are named "r_" plus the field name, while category rows use the
                    // bare field name. FieldName is what binds the row to a data column.
                    dataRow.Name = "r_" + dr["feltnavn"].ToString();
                    dataRow.Properties.Caption = dr["overskrift_" + cStartData.LangSuffix].ToString();
                    dataRow.Properties.FieldName = dr["feltnavn"].ToString();

                    // Carries the field's table, type, value-list, validation and display SQL for
                    // the lookup and formatted-text editors.
                    cControl c_Control = new cControl(dr["tabellnavn"].ToString(), dr["feltnavn"].ToString(), false, dr["felttype"].ToString(), dr["lovtype"].ToString(), dr["lovsql"].ToString(), dr["validatetype"].ToString(),
                                                      dr["validatesql"].ToString(), dr["obligatorisk"].ToString(), null, dr["dspsql"].ToString(), null);

                    c_Control.FieldCaption = dr["overskrift_" + cStartData.LangSuffix].ToString();
                    c_Control.FieldCalculate = dr["calculate"].ToString();

                    // Prefixes are tested in order and the first match wins. For example,
                    // "DATE_RO" gets a date editor and is made read-only further down. "TEKST_RO"
                    // matches no branch, so it keeps the default editor and is only made
                    // read-only.
                    if (dr["felttype"].ToString().StartsWith("COMBOBOX"))
                    {
                        cJTRepositoryItemLookUpEditor rep_lookup = new cJTRepositoryItemLookUpEditor(cActiveConn.ActiveConn, this._GridName, c_Control.FieldCaption, 100, c_Control);
                        // Null NullText leaves the editor's own empty display in place.
                        rep_lookup.NullText = null;
                        this.vgrid.RepositoryItems.Add(rep_lookup);
                        dataRow.Properties.RowEdit = rep_lookup;
                        // Lets Delete or Backspace clear the chosen lookup value.
                        rep_lookup.KeyDown += new KeyEventHandler(this.rep_lookup_KeyDown);
                    }
                        else if (dr["felttype"].ToString().StartsWith("IMAGE"))
                    {
                        RepositoryItemPictureEdit rep_image = new RepositoryItemPictureEdit();
                        // Double-clicks are forwarded to jtimagedoubleclick subscribers.
                        rep_image.DoubleClick += new EventHandler(this.rep_image_DoubleClick);
                        rep_image.NullText = "";
                        this.vgrid.RepositoryItems.Add(rep_image);
                        // Tab navigation skips image rows.
                        dataRow.TabStop = false;
                        dataRow.Properties.RowEdit = rep_image;
                    }
                    else if (dr["felttype"].ToString().StartsWith("DATE"))
                    {
                        RepositoryItemDateEdit rep_date = new RepositoryItemDateEdit();
                        dataRow.Properties.RowEdit = rep_date;
                        // "d" is the short date pattern of the current culture.
                        dataRow.Properties.Format.FormatString = "d";
                        dataRow.Properties.Format.FormatType = FormatType.DateTime;
                    }
                    else if (dr["felttype"].ToString().StartsWith("MEMO"))
                    {
                        RepositoryItemMemoEdit rep_memo = new RepositoryItemMemoEdit();
                        dataRow.Properties.RowEdit = rep_memo;
                        // Gives memo rows room for several text lines.
                        dataRow.Height = 60;
                    }
                    else if (dr["felttype"].ToString().StartsWith("CHECKBOX"))
                    {
                        RepositoryItemCheckEdit rep_check = new RepositoryItemCheckEdit();
                        // The full field type is stored in Tag so the check handlers can choose
                        // the stored value, such as 1, -1 or "J".
                        rep_check.Tag = dr["felttype"].ToString();
                        rep_check.QueryCheckStateByValue += new DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventHandler(this.reCheckBox_QueryCheckStateByValue);
                        rep_check.QueryValueByCheckState += new DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventHandler(this.reCheckBox_QueryValueByCheckState);
                        dataRow.Properties.RowEdit = rep_check;
                    }
                    else if (dr["felttype"].ToString().StartsWith("NUMBER"))
                    {
                        // "n0" shows group separators and no decimals, so 12345.6 is shown as
                        // 12,346 under an en-US culture.
                        dataRow.Properties.Format.FormatString = "n0";
                        dataRow.Properties.Format.FormatType = FormatType.Numeric;
                    }
                    else if (dr["felttype"].ToString().StartsWith("TEKST_FORMATTED"))
                    {
                        cJTRepositoryItemButtonEdit rep_textformatted = new cJTRepositoryItemButtonEdit(cActiveConn.ActiveConn, c_Control);
                        rep_textformatted.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.reButtonEdit_ButtonClick);
                        rep_textformatted.Enter += new EventHandler(this.reButtonEdit_Enter);
                        // Only the exact "TEKST_FORMATTED_RO" type locks the editor itself. The
                        // "_RO" test below still locks the row.
                        if (dr["felttype"].ToString() == "TEKST_FORMATTED_RO")
                        {
                            rep_textformatted.ReadOnly = true;
                        }
                        dataRow.Properties.RowEdit = rep_textformatted;
                        // Left-aligns the text both in the editor and in the row cell.
                        dataRow.Properties.RowEdit.Appearance.Options.UseTextOptions = true;
                        dataRow.Properties.RowEdit.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                        dataRow.Appearance.Options.UseTextOptions = true;
                        dataRow.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
                    }
                    else if (dr["felttype"].ToString() == "TEKST")
                    {
                        // Only the exact type "TEKST" forces typed letters to upper case.
                        RepositoryItemTextEdit rep_text = new RepositoryItemTextEdit();
                        rep_text.CharacterCasing = CharacterCasing.Upper;
                        dataRow.Properties.RowEdit = rep_text;
                    }



                    // "_RO" anywhere in the type counts, for example "CHECKBOX_RO".
                    if (dr["felttype"].ToString().Contains("_RO"))
                    {
                        dataRow.Properties.ReadOnly = true;
                    }

                    // The constructor flag makes every editor row read-only, whatever its type.
                    if (b_ro)
                    {
                        dataRow.Properties.ReadOnly = true;
                    }

                    // Nests the row under the last GROUP seen, or adds it at top level if there is
                    // none yet.
                    if (cat != null)
                    {
                        cat.ChildRows.Add(dataRow);
                    }
                    else
                    {
                        this.vgrid.Rows.Add(dataRow);
                    }
                }
            }

        }

        private void rep_lookup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                // Slet
                ((BaseEdit)sender).EditValue = null;
            }
        }

        private void rep_image_DoubleClick(object sender, EventArgs e)
        {
            // The event is raised only when a handler is attached. The sender is the picture
            // editor.
            if (this.jtimagedoubleclick != null)
            {
                this.jtimagedoubleclick(sender, e);
            }
        }

        /// <summary>
        /// Sætter datakilden.
        /// </summary>
        /// <param name="ds">Dataset</param>
        /// <param name="datamember">Datamember</param>
        public void SetDataSource(DataSet ds, string datamember)
        {
            // DataSource is set before DataMember, which names the table inside the set whose
            // columns the rows' FieldNames refer to.
            this.vgrid.DataSource = ds;
            this.vgrid.DataMember = datamember;
        }

        private void reButtonEdit_Enter(object sender, EventArgs e)
        {
        }

        private void reButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }

        protected void reCheckBox_QueryValueByCheckState(object sender, DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventArgs e)
        {
            // Properties.Tag holds the field type that was stored when the row was built.
            CheckEdit cd = sender as CheckEdit;
            CheckState st = e.CheckState;
            // When checked, a tag starting with CHECKBOXN2 stores 1, one starting with CHECKBOXN
            // stores -1 and every other checkbox stores "J". CHECKBOXN2 is tested first, as the
            // shorter prefix also matches it. Unchecked always stores DBNull.
            if (st == CheckState.Checked)
            {
                if (cd.Properties != null && cd.Properties.Tag != null && cd.Properties.Tag.ToString().StartsWith("CHECKBOXN2"))
                {
                    e.Value = 1;
                }
                else if (cd.Properties != null && cd.Properties.Tag != null && cd.Properties.Tag.ToString().StartsWith("CHECKBOXN"))
                {
                    e.Value = -1;
                }
                else
                {
                    e.Value = "J";
                }
            }
            else e.Value = DBNull.Value;
            // Handled makes the grid store e.Value instead of its default value.
            e.Handled = true;
        }


        protected void reCheckBox_QueryCheckStateByValue(object sender, DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventArgs e)
        {
            string val = null;
            if (e.Value != null)
            {
                val = e.Value.ToString();
            }
            // Only "-1", "1" (what a CHECKBOXN2 row stores), "j" and "J" read as checked. Null,
            // DBNull (empty text) and any other value read as unchecked.
            if ((val == "-1") || (val == "1") || (val == "j") || (val == "J"))
            {
                e.CheckState = CheckState.Checked;
            }
            else
            {
                e.CheckState = CheckState.Unchecked;
            }
            // Handled makes the grid use this check state instead of its default mapping.
            e.Handled = true;
        }
    }
}
