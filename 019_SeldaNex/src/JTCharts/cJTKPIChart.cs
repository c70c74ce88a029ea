/*
 * A user control that draws a series of values as bars or as a line. Values come either from a
 * subclass calling SetData or, in the public constructor, from the jtmaltall rows of one mttype.
 * SetData fills a label list and a value list in step and repaints, and OnPaint scales every value
 * against the largest absolute value. When reading the data fails, the control shows a debug
 * message and disposes itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTDBConn;
using JTUserMessage;
using SeldaNex;

namespace JTCharts
{
    /// <summary>
    /// Key figure chart of the navigator: the values (verdi_tall) that jtmaltall holds for one key
    /// figure type (mttype), in the table's order, drawn as bars ("kpichart", the default) or as a
    /// line ("line"). The title is the type's description. A chart whose data can't be read
    /// disposes itself, and the navigator leaves it out.
    /// </summary>
    public class cJTKPIChart : XtraUserControl
    {
        /// <summary>
        /// Searched in this order; the first of these columns the table has labels every row.
        /// </summary>
        private static readonly string[] LabelColumns = { "periode", "dato", "aar", "mnd", "ledetekst" };

        private string s_kpitype;
        private string s_charttype;
        private string s_title;
        private List<string> al_labels = new List<string>();
        private List<double> al_values = new List<double>();

        /// <summary>A chart whose data the subclass gives through SetData.</summary>
        protected cJTKPIChart(string s_chart, string s_text)
        {
            // An empty chart type falls back to bars, and lower-casing makes "Line" draw a line.
            // Any value other than "line" draws bars.
            s_charttype = string.IsNullOrEmpty(s_chart) ? "kpichart" : s_chart.ToLower();
            s_title = s_text ?? "";
            this.DoubleBuffered = true;
            this.BackColor = Color.White;
        }

        public cJTKPIChart(cDBConn conn, string s_type, string s_chart, string s_text)
            : this(s_chart, string.IsNullOrEmpty(s_text) ? s_type : s_text)
        {
            s_kpitype = s_type;
            try
            {
                DataTable dt = WELDEBEX.cDBQuery.Select(conn, "select * from jtmaltall where mttype = ?", s_type);
                SetData(dt);
            }
            catch (cDBException dbe)
            {
                cUserMessage.ShowDebugMessage(dbe.JTMessage);
                this.Dispose();
            }
            catch (Exception ex)
            {
                cUserMessage.ShowDebugMessage(ex.Message);
                this.Dispose();
            }
        }

        public string ChartType
        {
            get { return s_charttype; }
        }

        public IList<double> Values
        {
            get { return al_values; }
        }

        public IList<string> Labels
        {
            get { return al_labels; }
        }

        /// <summary>Takes verdi_tall of each row; the label is the row's period or date column, else its number.</summary>
        public void SetData(DataTable dt)
        {
            al_labels.Clear();
            al_values.Clear();
            string s_labelcol = null;
            foreach (string s_col in LabelColumns)
            {
                if (dt.Columns.Contains(s_col))
                {
                    s_labelcol = s_col;
                    break;
                }
            }
            // Counts every row, including skipped ones, so a fallback label is the row's place in
            // the table. With the second row's value null, the third row is still labelled "3".
            int i_row = 0;
            foreach (DataRow dr in dt.Rows)
            {
                i_row++;
                if (dr["verdi_tall"] == DBNull.Value)
                {
                    continue;
                }
                al_values.Add(Convert.ToDouble(dr["verdi_tall"]));
                string s_label = i_row.ToString();
                // A label and a value are added together for each kept row, so one index gives the
                // name and value of one point.
                if (s_labelcol != null && dr[s_labelcol] != DBNull.Value)
                {
                    s_label = dr[s_labelcol] is DateTime ? ((DateTime)dr[s_labelcol]).ToShortDateString() : dr[s_labelcol].ToString();
                }
                al_labels.Add(s_label);
            }
            this.Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.DrawString(s_title, this.Font, Brushes.Black, 4, 4);
            // The plot runs from 24 px below the top, under the title, to 20 px above the bottom,
            // where the labels go, with a 4 px margin at each side.
            int i_top = 24;
            int i_bottom = this.Height - 20;
            int i_width = this.Width - 8;
            if (al_values.Count == 0 || i_bottom <= i_top || i_width <= 0)
            {
                return;
            }
            double d_max = 0;
            foreach (double d in al_values)
            {
                d_max = Math.Max(d_max, Math.Abs(d));
            }
            // All-zero values would divide by zero; a maximum of 1 keeps every bar at height 0.
            if (d_max == 0)
            {
                d_max = 1;
            }
            float f_step = (float)i_width / al_values.Count;
            PointF? p_last = null;
            for (int i = 0; i < al_values.Count; i++)
            {
                // Heights use the absolute value, so -50 and 50 draw alike. With values 50 and
                // -100 on a 100 px plot, the heights are 50 px and 100 px.
                float f_h = (float)(Math.Abs(al_values[i]) / d_max * (i_bottom - i_top));
                float f_x = 4 + i * f_step;
                if (s_charttype == "line")
                {
                    // The line point sits in the middle of its slot, above its label.
                    PointF p = new PointF(f_x + f_step / 2, i_bottom - f_h);
                    if (p_last.HasValue)
                    {
                        g.DrawLine(Pens.SteelBlue, p_last.Value, p);
                    }
                    p_last = p;
                }
                else
                {
                    // Bars leave 2 px free on each side of their slot, but are never narrower than
                    // 1 px.
                    g.FillRectangle(Brushes.SteelBlue, f_x + 2, i_bottom - f_h, Math.Max(1, f_step - 4), f_h);
                }
                g.DrawString(al_labels[i], this.Font, Brushes.Black, f_x, i_bottom + 2);
            }
        }
    }
}
