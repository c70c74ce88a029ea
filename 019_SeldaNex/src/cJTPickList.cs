using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTImageRes;
using NordeNia;

namespace SeldaNex
{
    /// <summary>
    /// Dialog for choosing a set of rows: the rows to choose from on the left, the chosen ones
    /// on the right, moved between them with the arrow buttons or a double click. Both lists show
    /// the display column and are keyed by the value column; a source row whose value is already
    /// chosen is not offered. On OK, jtpicklistok is raised and ChosenData holds the chosen rows
    /// with the columns of the source table.
    /// </summary>
    public class cJTPickList : XtraForm
    {
        private readonly ListBox lis_source;
        private readonly ListBox lis_dest;
        private DataTable dt_source;
        private DataTable dt_chosen;
        private string s_displaymember;
        private string s_valuemember;

        public event EventHandler jtpicklistok;

        public cJTPickList()
        {
            this.Text = cStartData.JTFormTitle;
            this.Icon = cJTImageRes.GetJTIcon("DravoRia");
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ClientSize = new Size(560, 380);

            lis_source = new ListBox();
            lis_source.SetBounds(12, 12, 230, 310);
            lis_source.SelectionMode = SelectionMode.MultiExtended;
            lis_source.DoubleClick += new EventHandler(btn_add_Click);
            lis_dest = new ListBox();
            lis_dest.SetBounds(318, 12, 230, 310);
            lis_dest.SelectionMode = SelectionMode.MultiExtended;
            lis_dest.DoubleClick += new EventHandler(btn_remove_Click);

            SimpleButton btn_add = NewButton(">", new Point(255, 120), new Size(50, 25));
            btn_add.Click += new EventHandler(btn_add_Click);
            SimpleButton btn_remove = NewButton("<", new Point(255, 160), new Size(50, 25));
            btn_remove.Click += new EventHandler(btn_remove_Click);
            SimpleButton btn_ok = NewButton(cJTApplicationText.GetUserMessage("OK"), new Point(380, 340), new Size(80, 25));
            btn_ok.Click += new EventHandler(btn_ok_Click);
            SimpleButton btn_cancel = NewButton(cJTApplicationText.GetUserMessage("CANCEL"), new Point(468, 340), new Size(80, 25));
            btn_cancel.DialogResult = DialogResult.Cancel;
            this.CancelButton = btn_cancel;

            this.Controls.AddRange(new Control[] { lis_source, lis_dest, btn_add, btn_remove, btn_ok, btn_cancel });
        }

        /// <summary>
        /// The chosen rows, with the columns of the source table.
        /// </summary>
        public DataTable ChosenData
        {
            get { return dt_chosen; }
        }

        /// <summary>
        /// The rows to choose from; s_display is the column shown, s_value the key column.
        /// </summary>
        public void SetSourceData(DataTable dt, string s_display, string s_value)
        {
            dt_source = dt;
            s_displaymember = s_display;
            s_valuemember = s_value;
            dt_chosen = dt.Clone();
            FillLists();
        }

        /// <summary>
        /// The rows chosen already; s_display is the column shown, s_value the key column.
        /// </summary>
        public void SetDestinationData(DataTable dt, string s_display, string s_value)
        {
            s_displaymember = s_display;
            s_valuemember = s_value;
            if (dt_chosen == null)
            {
                dt_chosen = dt.Clone();
            }
            dt_chosen.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                dt_chosen.ImportRow(dr);
            }
            FillLists();
        }

        private SimpleButton NewButton(string s_text, Point location, Size size)
        {
            SimpleButton btn = new SimpleButton();
            btn.Text = s_text;
            btn.Location = location;
            btn.Size = size;
            return btn;
        }

        private bool IsChosen(object value)
        {
            foreach (DataRow dr in dt_chosen.Rows)
            {
                if (dr[s_valuemember].ToString() == value.ToString())
                {
                    return true;
                }
            }
            return false;
        }

        private void FillLists()
        {
            lis_source.Items.Clear();
            lis_dest.Items.Clear();
            if (dt_chosen != null)
            {
                foreach (DataRow dr in dt_chosen.Rows)
                {
                    lis_dest.Items.Add(new PickItem(dr, s_displaymember));
                }
            }
            if (dt_source != null)
            {
                foreach (DataRow dr in dt_source.Rows)
                {
                    if (dt_chosen == null || !IsChosen(dr[s_valuemember]))
                    {
                        lis_source.Items.Add(new PickItem(dr, s_displaymember));
                    }
                }
            }
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            foreach (PickItem item in lis_source.SelectedItems)
            {
                dt_chosen.ImportRow(item.Row);
            }
            FillLists();
        }

        private void btn_remove_Click(object sender, EventArgs e)
        {
            foreach (PickItem item in lis_dest.SelectedItems)
            {
                dt_chosen.Rows.Remove(item.Row);
            }
            FillLists();
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (jtpicklistok != null)
            {
                jtpicklistok(this, e);
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A row in one of the lists, shown by its display column.
        /// </summary>
        private class PickItem
        {
            public readonly DataRow Row;
            private readonly string s_display;

            public PickItem(DataRow dr, string s_displaycolumn)
            {
                Row = dr;
                s_display = dr.Table.Columns.Contains(s_displaycolumn) ? dr[s_displaycolumn].ToString() : "";
            }

            public override string ToString()
            {
                return s_display;
            }
        }
    }
}
