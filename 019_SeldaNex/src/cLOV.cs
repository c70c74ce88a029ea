/*
 * A list-of-values window inside a ribbon form: a grid of rows, a filter box above it, and OK and
 * Cancel buttons below. The protected constructor builds the window, and then the public
 * constructor or a subclass hands a table to ShowValues. OK, the ribbon's enter event or a double
 * click turns each selected row into a cNodeType, stores the nodes in ChosenNodes and calls
 * ValuesChosen, which subclasses override to act on the choice or veto it. Rows built by
 * ConditionValues carry lov_code and lov_nodetype columns, which are hidden, skipped by the
 * filter, and decide how nodes are made.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// List-of-values dialog: lists the rows to choose from, with a text box that filters them.
    /// The rows come from sSQL when it is given; otherwise from the LOV type: "FOLDER_U_COND"
    /// (and _SPKT, _COUN, _METE) gives the conditions of that kind on the equipment s_utsobj,
    /// leaving out the ids in al_exclude, together with the parameters of that kind the equipment
    /// has no condition for yet; any other "FOLDER_cat" gives the objects of category cat, from the
    /// table objektkonfig names for it. OK (or a double click) gives ChosenNodes, one cNodeType
    /// for each selected row.
    /// </summary>
    public class cLOV : cJTRibbonFormWindow
    {
        protected cDBConn activeconn;
        private DataGridView grd_values;
        private TextBox txb_filter;
        private DataTable dt_values;
        private string s_valuetable = "lov";
        private string s_parentobj;
        private ArrayList al_nodes;

        /// <summary>
        /// Null until the first OK with at least one row selected; each later such OK replaces the
        /// list.
        /// </summary>
        public ArrayList ChosenNodes
        {
            get { return al_nodes; }
        }

        /// <summary>
        /// The first source that applies is used: sSQL, then the FOLDER_U_ kinds, then other
        /// FOLDER_ categories. With none of them the grid stays empty.
        /// </summary>
        public cLOV(cDBConn conn, string sSQL, string sLOVType, string s_table, string s_topelement, bool b_multiselect,
            List<int> al_exclude, string s_utsobj) : this(conn, b_multiselect)
        {
            s_parentobj = s_utsobj;
            try
            {
                string s_type = sLOVType ?? "";
                if (!string.IsNullOrEmpty(sSQL))
                {
                    // The rows are read under s_table, or "lov" when it is empty, and ShowValues
                    // then keeps "lov" as the node table too.
                    ShowValues(Select(sSQL, string.IsNullOrEmpty(s_table) ? "lov" : s_table), s_table);
                }
                else if (s_type.StartsWith("FOLDER_U_"))
                {
                    // Substring(9) drops "FOLDER_U_", so "FOLDER_U_COND" gives the kind "COND".
                    ShowValues(ConditionValues(s_type.Substring(9), al_exclude, s_utsobj), "t160tilstander");
                }
                else if (s_type.StartsWith("FOLDER_"))
                {
                    // Substring(7) drops "FOLDER_", so "FOLDER_X" gives the category "X".
                    string s_cat = s_type.Substring(7);
                    string s_objtable = cDBQuery.Text(conn, "select objekttabell from objektkonfig where kategori = ?", s_cat);
                    // A category that objektkonfig does not know returns an empty name, and the
                    // list stays empty.
                    if (s_objtable.Length > 0)
                    {
                        ShowValues(Select("select * from " + s_objtable, s_objtable), s_objtable);
                    }
                }
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowMessage(dbe.JTMessage);
            }
        }

        /// <summary>
        /// Builds only the window; subclasses fill it themselves through ShowValues.
        /// </summary>
        protected cLOV(cDBConn conn, bool b_multiselect)
        {
            activeconn = conn;
            InitializeRibbonForm("LOVSTD");
            // The ribbon's enter event runs the same handler as the OK button.
            this.jtdialogenter += new EventHandler(btn_ok_Click);
            this.Text = cStartData.JTFormTitle;
            this.StartPosition = FormStartPosition.CenterParent;

            grd_values = new DataGridView();
            grd_values.Dock = DockStyle.Fill;
            grd_values.ReadOnly = true;
            grd_values.AllowUserToAddRows = false;
            grd_values.AllowUserToDeleteRows = false;
            grd_values.RowHeadersVisible = false;
            grd_values.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grd_values.MultiSelect = b_multiselect;
            grd_values.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            grd_values.CellDoubleClick += new DataGridViewCellEventHandler(grd_values_CellDoubleClick);
            // The grid is added first and docked Fill, so it takes the space left by the filter
            // box on top and the button panel at the bottom, which are added after it.
            this.Controls.Add(grd_values);

            txb_filter = new TextBox();
            txb_filter.Dock = DockStyle.Top;
            txb_filter.TextChanged += new EventHandler(txb_filter_TextChanged);
            this.Controls.Add(txb_filter);

            cJTPanelControl cpc = new cJTPanelControl();
            cpc.Dock = DockStyle.Bottom;
            cpc.Height = 45;
            cJTButton btn_ok = new cJTButton();
            btn_ok.Text = cJTApplicationText.GetUserMessage("OK");
            btn_ok.Location = new Point(10, 10);
            btn_ok.Width = 100;
            btn_ok.Click += new EventHandler(btn_ok_Click);
            cpc.Controls.Add(btn_ok);
            cJTButton btn_cancel = new cJTButton();
            btn_cancel.Text = cJTApplicationText.GetUserMessage("MCancel");
            btn_cancel.Location = new Point(120, 10);
            btn_cancel.Width = 100;
            btn_cancel.Click += new EventHandler(btn_cancel_Click);
            cpc.Controls.Add(btn_cancel);
            this.Controls.Add(cpc);

            AddRibbon();
            this.ClientSize = new Size(500, 600);
        }

        private DataTable Select(string s_sql, string s_table)
        {
            DataSet ds = new DataSet();
            // GetDataSet reports failure as text other than "OK"; it is thrown as cDBException,
            // which the public constructor catches and shows.
            string s_ret = activeconn.GetDataSet(ref ds, s_table, s_sql);
            if (s_ret != "OK")
            {
                throw new cDBException(s_ret);
            }
            return ds.Tables[s_table];
        }

        /// <summary>
        /// Conditions of the kind (COND: parameter category TILST, otherwise the kind itself) on the
        /// equipment, as nodes of type TILSTAND, and the parameters of that kind the equipment has no
        /// condition for, as nodes of type PARAMETER.
        /// </summary>
        private DataTable ConditionValues(string s_kind, List<int> al_exclude, string s_utsobj)
        {
            // The kind "COND" maps to the parameter category TILST; any other kind is used as the
            // category itself. In both queries a parameter without a category counts as TILST.
            string s_paramcat = s_kind == "COND" ? "TILST" : s_kind;
            long l_uts;
            // A non-numeric s_utsobj leaves l_uts at 0, so the queries then look for equipment id
            // 0.
            long.TryParse(s_utsobj, out l_uts);
            DataTable dt = new DataTable("t160tilstander");
            dt.Columns.Add("navn", typeof(string));
            dt.Columns.Add("lov_code", typeof(string));
            dt.Columns.Add("lov_nodetype", typeof(string));
            // The name is the condition's own beskrivelse, or the parameter's text in the user's
            // language when that is null; rows are sorted by that name.
            DataTable dt_cond = cDBQuery.Select(activeconn, "select t.objectid, " + gardetoDBC.gardetoNvl("t.beskrivelse", "p.beskrivelse_" + cStartData.LangSuffix) +
                " navn from t160tilstander t, t159tilstandsparam p where t.paramnr = p.paramnr and t.uts_objectid = ? and " +
                gardetoDBC.gardetoNvl("p.kategori", "'TILST'") + " = ? order by 2", l_uts, s_paramcat);
            foreach (DataRow dr in dt_cond.Rows)
            {
                // Ids are compared after ObjectIdToInt; a null exclude list leaves every condition
                // in.
                if (al_exclude == null || !al_exclude.Contains(cFunctions.ObjectIdToInt(dr["objectid"])))
                {
                    dt.Rows.Add(dr["navn"].ToString(), cFunctions.ObjectIdToString(dr["objectid"]), "TILSTAND");
                }
            }
            // Only parameters with paramnr of at least 0 and no condition on this equipment are
            // listed. A parameter whose condition was excluded above therefore does not come back
            // here.
            DataTable dt_param = cDBQuery.Select(activeconn, "select p.paramnr, p.beskrivelse_" + cStartData.LangSuffix +
                " navn from t159tilstandsparam p where p.paramnr >= 0 and " + gardetoDBC.gardetoNvl("p.kategori", "'TILST'") + " = ? " +
                "and p.paramnr not in (select t.paramnr from t160tilstander t where t.uts_objectid = ? and t.paramnr is not null) order by 2",
                s_paramcat, l_uts);
            foreach (DataRow dr in dt_param.Rows)
            {
                // PARAMETER rows carry the paramnr as their code.
                dt.Rows.Add(dr["navn"].ToString(), dr["paramnr"].ToString(), "PARAMETER");
            }
            return dt;
        }

        protected void ShowValues(DataTable dt, string s_table)
        {
            // The table is kept so the filter box can act on it; an empty s_table keeps the
            // earlier table name for building nodes.
            dt_values = dt;
            if (!string.IsNullOrEmpty(s_table))
            {
                s_valuetable = s_table;
            }
            // Binding to DefaultView is what makes the RowFilter set by the filter box show in the
            // grid.
            grd_values.DataSource = dt == null ? null : dt.DefaultView;
            foreach (string s_col in new string[] { "lov_code", "lov_nodetype" })
            {
                if (grd_values.Columns.Contains(s_col))
                {
                    // The helper columns stay in the table for MakeNode but are not shown.
                    grd_values.Columns[s_col].Visible = false;
                }
            }
        }

        private void txb_filter_TextChanged(object sender, EventArgs e)
        {
            if (dt_values == null)
            {
                return;
            }
            // Escapes the text for a DataView LIKE: quotes are doubled and [, * and % are
            // bracketed, so "50%" becomes "50[%]" and matches a literal percent sign.
            string s_value = txb_filter.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            StringBuilder sb = new StringBuilder();
            if (s_value.Length > 0)
            {
                foreach (DataColumn col in dt_values.Columns)
                {
                    // The hidden lov_ columns are never matched against.
                    if (col.ColumnName.StartsWith("lov_"))
                    {
                        continue;
                    }
                    if (sb.Length > 0)
                    {
                        sb.Append(" or ");
                    }
                    // Each column is converted to text, so numbers and dates match as well. Typing
                    // "ab" gives "Convert([navn], 'System.String') like '%ab%'" joined by or for
                    // every column. An empty box gives an empty filter, which shows all rows.
                    sb.Append("Convert([" + col.ColumnName + "], 'System.String') like '%" + s_value + "%'");
                }
            }
            dt_values.DefaultView.RowFilter = sb.ToString();
        }

        private cNodeType MakeNode(DataRow dr)
        {
            // Rows from ConditionValues become nodes built from their hidden columns, with
            // s_parentobj as the parent. Any other row is turned into a node by cNodeType from the
            // row and s_valuetable.
            if (dr.Table.Columns.Contains("lov_nodetype"))
            {
                cNodeType node = new cNodeType();
                node.NodeCode = dr["lov_code"].ToString();
                node.NodeName = dr["navn"].ToString();
                node.DspName = node.NodeName;
                node.NodeType = dr["lov_nodetype"].ToString();
                node.ParentNodeCode = s_parentobj;
                return node;
            }
            return new cNodeType(activeconn, dr, s_valuetable);
        }

        /// <summary>
        /// Called when the user has chosen; false keeps the dialog open.
        /// </summary>
        protected virtual bool ValuesChosen()
        {
            return true;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            ArrayList al_chosen = new ArrayList();
            foreach (DataGridViewRow row in grd_values.SelectedRows)
            {
                DataRowView drv = row.DataBoundItem as DataRowView;
                if (drv != null)
                {
                    // Inserting at 0 reverses the order in which SelectedRows returns the rows.
                    al_chosen.Insert(0, MakeNode(drv.Row));
                }
            }
            // OK with nothing selected does nothing, and the dialog stays open.
            if (al_chosen.Count == 0)
            {
                return;
            }
            al_nodes = al_chosen;
            // The result is set only when ValuesChosen agrees; setting it closes a modal dialog.
            if (ValuesChosen())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void grd_values_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, so double clicks on headers are ignored. The handler
            // then takes all selected rows, not only the clicked one.
            if (e.RowIndex >= 0)
            {
                btn_ok_Click(sender, e);
            }
        }
    }
}
