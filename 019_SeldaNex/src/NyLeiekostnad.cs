/*
 * A borderless dialog that opens at the mouse pointer and shows the LEASEADD fields in one group,
 * with OK and Cancel buttons. Callers copy values in from a DataRow with SetFromDataRow and back
 * out with SetDataRow; both match controls to columns by the control's lower-cased Name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using NordeNia;
using WELDEBEX;
using JTUserMessage;
using SeldaNex;
using JTDBConn;

namespace SeldaNex
{
    public partial class NyLeiekostnad : XtraForm
    {
        public NyLeiekostnad(bool b_cost)
        {
            InitializeComponent();

            // StartPosition must be Manual, or the Location set at the cursor would not take
            // effect.
            StartPosition = FormStartPosition.Manual;
            Location = new Point(Cursor.Position.X, Cursor.Position.Y);

            cJTPanelControl pan_bottom;

            pan_bottom = new cJTPanelControl();
            pan_bottom.BorderStyle = BorderStyles.Flat;
            pan_bottom.Dock = DockStyle.Bottom;
            pan_bottom.Height = 45;

            DevExpress.XtraEditors.SimpleButton btnok = new DevExpress.XtraEditors.SimpleButton();
            btnok.Size = new Size(60, 25);
            btnok.Location = new Point(175, 10);
            btnok.Text = cJTApplicationText.GetUserMessage("OK");
            btnok.Click += new System.EventHandler(this.btnok_Click);
            pan_bottom.Controls.Add(btnok);

            DevExpress.XtraEditors.SimpleButton btncancel = new DevExpress.XtraEditors.SimpleButton();
            btncancel.Size = new Size(60, 25);
            btncancel.Location = new Point(255, 10);
            btncancel.Text = cJTApplicationText.GetUserMessage("CANCEL");
            btncancel.Click += new System.EventHandler(this.btncancel_Click);
            pan_bottom.Controls.Add(btncancel);

            Size = new Size(490, 400);
            ClientSize = new Size(490, 400);
            ShowIcon = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ControlBox = false;
            CloseBox = false;
            // With no border and no control box, the two buttons are the only way to close the
            // form.
            FormBorderStyle = FormBorderStyle.None;

            grp_reg = new DevExpress.XtraEditors.GroupControl();
            grp_reg.Dock = DockStyle.Fill;
            grp_reg.Size = new Size(490, 355);
            grp_reg.Location = new Point(0, 0);
            // grp_reg is added before pan_bottom, so pan_bottom docks first to the bottom 45
            // pixels. grp_reg then fills the remaining 355, which matches its set height.
            Controls.Add(grp_reg);

            cDetPanel el_main;
            el_main = new cDetPanel(cActiveConn.ActiveConn);
            DataSet ds_ledetekster = new DataSet();
            cActiveConn.ActiveConn.GetDataSet(ref ds_ledetekster, "objektledetekster", "select * from objektledetekster where vis = 'J' and kategori = 'LEASEADD' and tabpage = 'GRP_MAIN' order by sortering");
            el_main.AddFieldsForGroup(grp_reg, ref ds_ledetekster);

            Controls.Add(pan_bottom);
        }

        public void SetFromDataRow(DataRow dr)
        {
            // Each control whose name matches a column is cast to BaseEdit, so every matching
            // control must be an editor. Controls without a matching column keep their value.
            foreach (Control ct in grp_reg.Controls)
            {
                if (dr.Table.Columns.Contains(ct.Name.ToLower()))
                {
                    ((BaseEdit)ct).EditValue = dr[ct.Name.ToLower()];
                }
            }
        }

        public void SetDataRow(ref DataRow dr)
        {
            foreach (Control ct in grp_reg.Controls)
            {
                if (dr.Table.Columns.Contains(ct.Name.ToLower()))
                {
                    // A null editor value, or one whose text is empty, is written as DBNull. Any
                    // other value, including 0, whose text is "0", is written as it is.
                    if (((BaseEdit)ct).EditValue != null && ((BaseEdit)ct).EditValue.ToString().Length > 0)
                    {
                        dr[ct.Name.ToLower()] = ((BaseEdit)ct).EditValue;
                    }
                    else
                    {
                        dr[ct.Name.ToLower()] = DBNull.Value;
                    }
                }
            }
        }

        private void btncancel_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog and returns this value to
            // the caller.
            DialogResult = DialogResult.Cancel;
        }

        private void btnok_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
