using System;
using System.Data;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Column setup of the program's grids. The columns of a list come from the listledetekster
    /// rows with the list's type (DETAIL, LIST, TREELIST ...) and name, in the order of indeks;
    /// rows with kolonne = 'N' are left out. The first row's tabellnavn is the table the list
    /// shows and its listsql, if any, the select that fills it. Display-only columns (felttype
    /// DSP...) get their text from their dspsql, with {column} tags filled from the row.
    /// </summary>
    public class cJTGridSupport
    {
        private GridControl grid;
        private cDBConn activeconn;
        private DataSet ds_data;
        private string s_listname;

        public cJTGridSupport(GridControl grid_in, cDBConn conn, DataSet ds, string s_list)
        {
            grid = grid_in;
            activeconn = conn;
            ds_data = ds;
            s_listname = s_list;
        }

        /// <summary>The tabellnavn of the list's first column row; empty when none is given.</summary>
        public string TableName { get; private set; }

        /// <summary>The listsql of the list's first column row; empty when none is given.</summary>
        public string ListSQL { get; private set; }

        /// <summary>
        /// Reads the list's rows from listledetekster, ordered by indeks.
        /// </summary>
        public DataTable GetColumnSetup(string s_listtype)
        {
            return cDBQuery.Select(activeconn, "select * from listledetekster where listtype = ? and listnavn = ? order by indeks",
                s_listtype, s_listname);
        }

        /// <summary>
        /// Gives the view one column for each shown row of the list's setup. A column's Tag is
        /// its cControl; combo boxes get a lookup of the column's lovsql, hyperlinks a link, check
        /// boxes a check edit storing J/N, and read-only grids or _RO types may not be edited. Returns the
        /// number of columns made.
        /// </summary>
        public int CreateColumns(ColumnView view, string s_listtype, bool b_readonly)
        {
            TableName = "";
            ListSQL = "";
            DataTable dt = GetColumnSetup(s_listtype);
            int i_cols = 0;
            bool b_first = true;
            foreach (DataRow dr in dt.Rows)
            {
                if (b_first)
                {
                    TableName = Text(dr, "tabellnavn");
                    ListSQL = Text(dr, "listsql");
                    b_first = false;
                }
                if (Text(dr, "kolonne") == "N")
                {
                    continue;
                }
                string s_field = Text(dr, "feltnavn");
                if (s_field.EndsWith("_lang"))
                {
                    s_field = s_field.Replace("_lang", "_" + cStartData.LangSuffix);
                }
                string s_type = Text(dr, "felttype");
                cControl c_control = new cControl(Text(dr, "tabellnavn"), s_field, true, s_type, Text(dr, "lovtype"),
                    Text(dr, "lovsql"), Text(dr, "validatetype"), Text(dr, "validatesql"), Text(dr, "obligatorisk"),
                    null, Text(dr, "dspsql"), Text(dr, "defaultvalue"));
                c_control.FieldCaption = Text(dr, "overskrift_" + cStartData.LangSuffix);

                GridColumn col = new GridColumn();
                col.Name = "col_" + s_field;
                col.FieldName = s_field;
                col.Caption = c_control.FieldCaption;
                col.Tag = c_control;
                int i_width;
                if (int.TryParse(Text(dr, "bredde"), out i_width) && i_width > 0)
                {
                    col.Width = i_width;
                }
                col.Visible = true;
                col.VisibleIndex = i_cols;
                string s_sortdir = Text(dr, "sorteringsretning").ToUpper();
                int i_sort;
                if (int.TryParse(Text(dr, "sorteringsindeks"), out i_sort) && i_sort > 0)
                {
                    col.SortIndex = i_sort - 1;
                    col.SortOrder = s_sortdir.StartsWith("D") ? DevExpress.Data.ColumnSortOrder.Descending : DevExpress.Data.ColumnSortOrder.Ascending;
                }
                if (s_type.StartsWith("COMBOBOX"))
                {
                    cJTRepositoryItemLookUpEditor rep_lookup = new cJTRepositoryItemLookUpEditor(activeconn, s_listname, c_control.FieldCaption, col.Width, c_control);
                    col.ColumnEdit = rep_lookup;
                }
                else if (s_type.StartsWith("HYPERLINK"))
                {
                    col.ColumnEdit = new RepositoryItemHyperLinkEdit();
                }
                else if (s_type.StartsWith("CHECKBOX"))
                {
                    RepositoryItemCheckEdit rep_check = new RepositoryItemCheckEdit();
                    rep_check.ValueChecked = "J";
                    rep_check.ValueUnchecked = "N";
                    col.ColumnEdit = rep_check;
                }
                if (b_readonly || s_type.EndsWith("_RO") || s_type.StartsWith("DSP"))
                {
                    col.OptionsColumn.AllowEdit = false;
                }
                view.Columns.Add(col);
                i_cols++;
            }
            return i_cols;
        }

        /// <summary>
        /// Checks that every row of dt has the view's columns set up as mandatory (obligatorisk =
        /// 'J'); returns "OK" or the message naming the first missing column.
        /// </summary>
        public static string CheckMandatory(cDBConn conn, ColumnView view, DataTable dt)
        {
            foreach (GridColumn col in view.Columns)
            {
                cControl ctl = col.Tag as cControl;
                if (ctl == null || ctl.MandatoryField != "J" || !dt.Columns.Contains(col.FieldName))
                {
                    continue;
                }
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted && dr[col.FieldName].ToString().Length == 0)
                    {
                        return cJTApplicationText.GetUserMessage(conn, "MandatoryField") + ": " + col.Caption;
                    }
                }
            }
            return "OK";
        }

        /// <summary>
        /// The text a display-only (DSP...) or formatted column shows for a row: the result of
        /// its dspsql with the {column} tags filled from the row, or else the row's own value.
        /// </summary>
        public object Formdatacell_BeforePrint(cControl ctr_def, DataRow dr)
        {
            string s_sql = ctr_def.DspSQL;
            if (!String.IsNullOrEmpty(s_sql) && dr != null && dr.RowState != DataRowState.Deleted)
            {
                foreach (DataColumn col in dr.Table.Columns)
                {
                    string s_tag = "{" + col.ColumnName + "}";
                    if (s_sql.IndexOf(s_tag, StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        s_sql = Regex.Replace(s_sql, Regex.Escape(s_tag), dr[col].ToString().Replace("'", "''").Replace("$", "$$"), RegexOptions.IgnoreCase);
                    }
                }
                if (s_sql.IndexOf('{') > -1)
                {
                    return "";
                }
                object o_val = HelpClasses.GetDBText(activeconn ?? cActiveConn.ActiveConn, s_sql);
                return o_val ?? "";
            }
            if (dr != null && dr.RowState != DataRowState.Deleted && dr.Table.Columns.Contains(ctr_def.FieldName))
            {
                return dr[ctr_def.FieldName].ToString();
            }
            return "";
        }

        /// <summary>
        /// The node a SUBFORM field of a panel shows: the panel's object (s_objid) in the
        /// category the field is named after. Its ObjectCatType is SUBFORM when that category is
        /// an object class (objektklassedefinisjon), so that a form can be made for it; else
        /// empty, and the panel shows an empty form.
        /// </summary>
        public static cNodeType GetSubFormNode(string s_subformname, string s_objid)
        {
            cNodeType node = new cNodeType();
            node.NodeCode = s_objid ?? "";
            node.ObjectCategory = s_subformname ?? "";
            node.ObjectCatType = "";
            if (!String.IsNullOrEmpty(s_subformname)
                && cDBQuery.Text(cActiveConn.ActiveConn, "select count(*) from objektklassedefinisjon where upper(kategori) = ?", s_subformname.ToUpper()) != "0")
            {
                node.ObjectCatType = "SUBFORM";
            }
            return node;
        }

        /// <summary>
        /// Keeps the order, widths, sorting and grouping of a view's columns for the user, in a
        /// file named after the list under the user's application data.
        /// </summary>
        public static void SaveLayout(ColumnView view, string s_name)
        {
            if (String.IsNullOrEmpty(s_name))
            {
                return;
            }
            System.IO.Directory.CreateDirectory(LayoutFolder);
            System.IO.File.WriteAllLines(LayoutFile(s_name), System.Linq.Enumerable.Select(view.Columns,
                c => String.Join(";", c.FieldName, c.VisibleIndex, c.Width, (int)c.SortOrder, c.GroupIndex)));
        }

        /// <summary>Gives the view's columns the layout SaveLayout kept for the list, if any.</summary>
        public static void RestoreLayout(ColumnView view, string s_name)
        {
            if (String.IsNullOrEmpty(s_name) || !System.IO.File.Exists(LayoutFile(s_name)))
            {
                return;
            }
            foreach (string s_line in System.IO.File.ReadAllLines(LayoutFile(s_name)))
            {
                string[] parts = s_line.Split(';');
                GridColumn col = parts.Length == 5 ? view.Columns[parts[0]] : null;
                if (col == null)
                {
                    continue;
                }
                col.VisibleIndex = Convert.ToInt32(parts[1]);
                col.Width = Convert.ToInt32(parts[2]);
                col.SortOrder = (DevExpress.Data.ColumnSortOrder)Convert.ToInt32(parts[3]);
                col.GroupIndex = Convert.ToInt32(parts[4]);
            }
            view.LayoutChanged();
        }

        private static string LayoutFolder
        {
            get { return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GARDETO", "Layout"); }
        }

        private static string LayoutFile(string s_name)
        {
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                s_name = s_name.Replace(c, '_');
            }
            return System.IO.Path.Combine(LayoutFolder, s_name + ".layout");
        }

        private static string Text(DataRow dr, string s_col)
        {
            return dr.Table.Columns.Contains(s_col) ? dr[s_col].ToString() : "";
        }
    }
}
