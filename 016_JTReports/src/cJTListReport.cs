/*
 * Base class for the fixed list reports. A subclass supplies its SQL, the column that date
 * criteria apply to, and its columns, and the constructor does the rest in order. First
 * BuildSortOrder yields the ORDER BY text and fills a_include and a_group. BuildWhere then turns
 * the criteria into conditions with positional parameters. The subclass SQL is wrapped as subquery
 * q and run on the active connection into table "rapport". Display-code columns are filled row by
 * row, and BuildLayout creates the header, the detail labels and the group headers from a_include
 * and a_group. BuildSortOrder must therefore run before BuildLayout.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using DevExpress.XtraReports.UI;
using JTDBConn;
using WELDEBEX;

namespace JTReports
{
    /// <summary>
    /// Listerapportene cJTReports.GenerateReport lager: spørringen til rapporten avgrenset med
    /// søkekriteriene (a_where), sortert, gruppert og med kolonnene valgt etter valgene (a_sort, se
    /// cJTReports.BuildSortOrder), én linje pr rad. En kolonne med visningskode får verdien fra
    /// cJTReports.GetDSPValue.
    /// </summary>
    public class cJTListReport : cJTReportTemplet
    {
        /// <summary>
        /// field names a column of the query result. dsp is a display code, or null for a plain
        /// column. param and param2 are passed on to GetDSPValue.
        /// </summary>
        public struct ListColumn
        {
            public string field;
            public string caption;
            public int width;
            public string dsp;
            public string param;
            public string param2;
        }

        /// <summary>
        /// Holds the single table "rapport". It becomes the report's DataSource, so it outlives the
        /// constructor.
        /// </summary>
        protected DataSet ds_data = new DataSet();
        /// <summary>
        /// Passed by ref to BuildSortOrder, which decides its contents. BuildLayout then shows only
        /// the columns IncludeDetail accepts from it.
        /// </summary>
        protected ArrayList a_include = new ArrayList();
        /// <summary>
        /// Also filled through BuildSortOrder. BuildLayout makes one group header for each entry
        /// that has a value and names a result column.
        /// </summary>
        protected ArrayList a_group = new ArrayList();

        /// <summary>
        /// A plain column: no display code and empty parameters, so BuildLayout binds the field
        /// itself.
        /// </summary>
        public static ListColumn Col(string s_field, string s_caption, int i_width)
        {
            return Dsp(s_field, null, s_caption, i_width, "", "");
        }

        public static ListColumn Dsp(string s_field, string s_dsp, string s_caption, int i_width, string s_param, string s_param2)
        {
            ListColumn c = new ListColumn();
            c.field = s_field;
            c.caption = s_caption;
            c.width = i_width;
            c.dsp = s_dsp;
            c.param = s_param;
            c.param2 = s_param2;
            return c;
        }

        /// <summary>
        /// s_sql er spørringen til rapporten; kriteriene legges på kolonnene den gir (FraDato og
        /// TilDato på s_datefield), verdiene som parametere.
        /// </summary>
        public cJTListReport(string s_header, ArrayList a_where, ArrayList a_sort, string s_sql, string s_datefield, ListColumn[] cols)
            : base(s_header)
        {
            // A null a_sort becomes an empty list. The returned ORDER BY text is appended
            // unchanged to the select below.
            string s_order = cJTReports.BuildSortOrder(a_sort ?? new ArrayList(), ref a_include, ref a_group);
            ArrayList al_values = new ArrayList();
            string s_where = BuildWhere(a_where, s_datefield, cols, al_values);
            // Wrapping lets criteria and sorting use the aliases of the inner select, such as
            // belop or utstyr. Example: "select * from (<s_sql>) q where upper(navn) like ?"
            // followed by the sort text.
            string s_select = "select * from (" + s_sql + ") q" + (s_where.Length > 0 ? " where " + s_where : "") + s_order;

            // Runs on the shared active connection, not on one passed in by the caller.
            cDBConn conn = cActiveConn.ActiveConn;
            conn.NewSelectCommand(s_select);
            for (int i = 0; i < al_values.Count; i++)
            {
                object o = al_values[i];
                // The parameter type follows the value's runtime type: DateTime is sent as date,
                // double as double, and anything else as varchar2. BuildWhere adds the values in
                // the same order as the ? marks.
                conn.NewParameterValue("Select", "p" + i, o is DateTime ? "date" : o is double ? "double" : "varchar2", 255, o);
            }
            string s_ret = conn.GetDataSetForSelectCommand(ref ds_data, "rapport");
            // A failed select is thrown as cDBException from the constructor.
            if (s_ret != "OK")
                throw new cDBException(s_ret);
            DataTable dt = ds_data.Tables["rapport"];

            // Kolonner med visningskode fylles rad for rad
            foreach (ListColumn c in cols)
            {
                if (c.dsp == null)
                    continue;
                // The display column is named "dsp_" plus the lower-cased code, so LEVNAVN becomes
                // dsp_levnavn. BuildLayout derives the same name.
                string s_col = "dsp_" + c.dsp.ToLower();
                // The column is added only when the query did not already return one with that
                // name.
                if (!dt.Columns.Contains(s_col))
                    dt.Columns.Add(s_col, typeof(string));
                foreach (DataRow row in dt.Rows)
                    row[s_col] = Convert.ToString(cJTReports.GetDSPValue(row, c.dsp, c.param, c.param2), CultureInfo.CurrentCulture);
            }

            DataSource = ds_data;
            DataMember = "rapport";
            // The printed parameter form shows the criteria and the sort choices. A null a_where
            // is replaced by an empty list.
            AddParameterForm(null, a_where ?? new ArrayList(), a_sort);
            BuildLayout(dt, cols);
        }

        /// <summary>
        /// Builds the condition text and collects the parameter values in the same order. A null
        /// a_where gives an empty string, which means no WHERE clause at all.
        /// </summary>
        private static string BuildWhere(ArrayList a_where, string s_datefield, ListColumn[] cols, ArrayList al_values)
        {
            string s_where = "";
            if (a_where == null)
                return s_where;
            foreach (object o in a_where)
            {
                cObject.PanQuery pq = (cObject.PanQuery)o;
                // Entries with no name, entries with no value, and SEPERATOR entries add no
                // condition.
                if (string.IsNullOrEmpty(pq.fieldname) || string.IsNullOrEmpty(pq.fieldvalue) || pq.fieldtype == "SEPERATOR")
                    continue;
                string s_name = pq.fieldname.ToLower();
                string s_field = null;
                string s_val = pq.fieldvalue.Trim();
                string s_op;
                // FraDato maps to >= and TilDato to <= on s_datefield. When a report passes no
                // date field, both are ignored.
                if (s_name == "fradato" || s_name == "tildato")
                {
                    if (string.IsNullOrEmpty(s_datefield))
                        continue;
                    s_field = s_datefield;
                    s_op = s_name == "fradato" ? ">=" : "<=";
                }
                else
                {
                    // The criterion name must match a report column, ignoring case. The column's
                    // own spelling is used in the SQL, and any other criterion is dropped.
                    foreach (ListColumn c in cols)
                        if (c.field.ToLower() == s_name)
                            s_field = c.field;
                    if (s_field == null)
                        continue;  // kriterier rapporten ikke har kolonne for
                    // SearchOperator takes s_val by ref, so it may change the value as well as
                    // return the operator.
                    s_op = cObject.SearchOperator(ref s_val);
                }
                DateTime d;
                decimal n;
                string s_cond;
                // The value is typed in a fixed order. A number read with the invariant culture is
                // used first, except under "like". Then a date is tried, and anything else is
                // compared as upper-cased text. Example: "42" with "=" gives "antall = ?" bound as
                // 42.0, and "abc" with "like" gives "upper(navn) like ?" bound as "ABC".
                if (decimal.TryParse(s_val, NumberStyles.Number, CultureInfo.InvariantCulture, out n) && s_op != "like")
                {
                    s_cond = s_field + " " + s_op + " ?";
                    al_values.Add((double)n);
                }
                else if (DateTime.TryParse(s_val, out d))
                {
                    // A date cannot be used with like, so that operator becomes "=".
                    s_cond = s_field + " " + (s_op == "like" ? "=" : s_op) + " ?";
                    al_values.Add(d);
                }
                else
                {
                    // Both sides are upper-cased, so text criteria ignore case.
                    s_cond = "upper(" + s_field + ") " + s_op + " ?";
                    al_values.Add(s_val.ToUpper());
                }
                s_where += (s_where.Length > 0 ? " and " : "") + s_cond;
            }
            return s_where;
        }

        /// <summary>
        /// Kolonneoverskrifter i sidetoppen, én linje pr rad i detaljen, og et gruppehode for
        /// hvert grupperingsvalg som er satt (ASC/DESC).
        /// </summary>
        private void BuildLayout(DataTable dt, ListColumn[] cols)
        {
            // Lays the columns out left to right at a running x. Columns that are excluded, or
            // missing from the result, take no space, so the remaining ones close up.
            PageHeaderBand ph = new PageHeaderBand();
            ph.Height = 25;
            int x = 0;
            foreach (ListColumn c in cols)
            {
                // The label binds to the display column when the column has a code, and to the
                // field itself otherwise, using the same naming rule as the constructor.
                string s_col = c.dsp == null ? c.field : "dsp_" + c.dsp.ToLower();
                if (!cJTReports.IncludeDetail(a_include, c.field.ToUpper()) || !dt.Columns.Contains(s_col))
                    continue;
                XRLabel lh = new XRLabel();
                lh.Text = c.caption;
                lh.Font = new Font("Arial", 9F, FontStyle.Bold);
                lh.Location = new Point(x, 0);
                lh.Width = c.width;
                ph.Controls.Add(lh);

                XRLabel ld = new XRLabel();
                ld.Location = new Point(x, 0);
                ld.Width = c.width;
                ld.CanGrow = true;
                ld.EvenStyleName = "EvenReportTableRow";
                ld.OddStyleName = "OddReportTableRow";
                ld.DataBindings.Add("Text", null, s_col);
                Detail.Controls.Add(ld);
                x += c.width;
            }
            Detail.Height = 20;
            Bands.Add(ph);

            int i_level = 0;
            // Walks the group list from the end, raising the level each time a band is added. The
            // last valid entry gets Level 0 and the first gets the highest level. Example: with
            // groups A and B both set, B gets Level 0 and A gets Level 1.
            for (int i = a_group.Count - 1; i >= 0; i--)
            {
                cObject.PanQuery g = (cObject.PanQuery)a_group[i];
                // Entries without a value or name, or naming a column the result lacks, are
                // skipped without using up a level, so levels stay contiguous.
                if (string.IsNullOrEmpty(g.fieldvalue) || string.IsNullOrEmpty(g.fieldname) || !dt.Columns.Contains(g.fieldname))
                    continue;
                GroupHeaderBand gh = new GroupHeaderBand();
                gh.Level = i_level++;
                // The sort direction for the group comes from GroupSortOrder, looked up by the
                // upper-cased field name.
                gh.GroupFields.Add(new GroupField(g.fieldname, cJTReports.GroupSortOrder(a_group, g.fieldname.ToUpper())));
                XRLabel lg = new XRLabel();
                lg.Font = new Font("Arial", 10F, FontStyle.Bold);
                lg.Location = new Point(0, 0);
                lg.Width = 150;
                lg.Text = g.fieldtext;
                XRLabel lv = new XRLabel();
                lv.Location = new Point(150, 0);
                lv.Width = 450;
                lv.DataBindings.Add("Text", null, g.fieldname);
                gh.Controls.Add(lg);
                gh.Controls.Add(lv);
                gh.Height = 25;
                Bands.Add(gh);
            }
        }
    }
}
