using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NordeNia;

namespace SeldaNex.Egenskapsbilder
{
    /// <summary>
    /// Manuell regulering: the yearly costs the adjustment has worked out for the contract's
    /// areas (regcostspro) and additions (regcostsadd), where the user may change the new yearly
    /// cost (newyearcost) of each row before OK; the other columns are read only.
    /// </summary>
    public class ManualRegulation : XtraForm
    {
        public ManualRegulation(DataSet regDataset)
        {
            Text = cJTApplicationText.GetJTText("RegulerMan");
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(800, 520);
            Controls.Add(NewGrid(regDataset.Tables["regcostspro"], 10, 230));
            Controls.Add(NewGrid(regDataset.Tables["regcostsadd"], 250, 230));
            SimpleButton btnok = new SimpleButton();
            btnok.Text = "OK";
            btnok.DialogResult = DialogResult.OK;
            btnok.SetBounds(630, 488, 75, 25);
            SimpleButton btncancel = new SimpleButton();
            btncancel.Text = cJTApplicationText.GetJTText("Cancel");
            btncancel.DialogResult = DialogResult.Cancel;
            btncancel.SetBounds(715, 488, 75, 25);
            CancelButton = btncancel;
            Controls.Add(btnok);
            Controls.Add(btncancel);
        }

        private static DataGridView NewGrid(DataTable dt, int i_top, int i_height)
        {
            DataGridView grid = new DataGridView();
            grid.SetBounds(10, i_top, 780, i_height);
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.DataBindingComplete += delegate
            {
                foreach (DataGridViewColumn col in grid.Columns)
                {
                    col.ReadOnly = col.DataPropertyName != "newyearcost";
                }
            };
            grid.DataSource = dt;
            return grid;
        }
    }
}
