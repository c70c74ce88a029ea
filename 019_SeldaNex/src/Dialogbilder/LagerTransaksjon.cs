/*
 * A dialog that books a withdrawal ("U") or a receipt of a spare part on one store. The
 * constructor loads every part-and-store row with its name and current quantity into dt_beholdning
 * and fills the drop-down in the same order, so the selected index is also the table row.
 * btnok_Click checks the input, adds the signed quantity to that row's nuant, and closes with OK
 * only when the update reports "OK".
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTDBConn;
using JTUserMessage;
using NordeNia;
using WELDEBEX;

namespace SeldaNex.Dialogbilder
{
    /// <summary>
    /// Lagertransaksjon: uttak ("U") eller mottak ("M") av en reservedel på ett lager. Delen og
    /// lageret velges blant radene i t45reserve_del_pa_lager; antallet trekkes fra eller legges
    /// til beholdningen (nuant).
    /// </summary>
    public class LagerTransaksjon : XtraForm
    {
        private string s_type;
        private ComboBox cbx_del = new ComboBox();
        private NumericUpDown num_antall = new NumericUpDown();
        /// <summary>
        /// Rows in the same order as the drop-down items. The field stays null when the select
        /// throws, but the drop-down is then empty, so the SelectedIndex check on OK stops before
        /// the table is used.
        /// </summary>
        private DataTable dt_beholdning;

        public LagerTransaksjon(string s_transtype)
        {
            // Any type other than "U" counts as a receipt, both for the title and for the sign of
            // the change.
            s_type = s_transtype;
            Text = cJTApplicationText.GetJTText(s_type == "U" ? "LagerUttak" : "LagerMottak");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 120);
            Controls.Add(CreateNewObject.NewLabel(cJTApplicationText.GetJTText("Reservedel"), 12));
            Controls.Add(CreateNewObject.NewLabel(cJTApplicationText.GetJTText("Antall"), 42));
            cbx_del.DropDownStyle = ComboBoxStyle.DropDownList;
            cbx_del.SetBounds(100, 10, 310, 22);
            num_antall.SetBounds(100, 40, 100, 22);
            // Range 0 to 1,000,000 with two decimals; zero is refused on OK.
            num_antall.DecimalPlaces = 2;
            num_antall.Maximum = 1000000;
            SimpleButton btnok = new SimpleButton();
            btnok.Text = "OK";
            btnok.SetBounds(250, 85, 75, 25);
            btnok.Click += new EventHandler(btnok_Click);
            SimpleButton btncancel = new SimpleButton();
            btncancel.Text = cJTApplicationText.GetJTText("Cancel");
            btncancel.DialogResult = DialogResult.Cancel;
            btncancel.SetBounds(335, 85, 75, 25);
            CancelButton = btncancel;
            Controls.AddRange(new Control[] { cbx_del, num_antall, btnok, btncancel });
            try
            {
                dt_beholdning = cDBQuery.Select(cActiveConn.ActiveConn, "select rl.resdel_k, rl.reslager_k, r.navn, rl.nuant from t45reserve_del_pa_lager rl inner join t45reserve_del r on rl.resdel_k = r.resdel_k order by rl.resdel_k, rl.reslager_k");
                foreach (DataRow dr in dt_beholdning.Rows)
                {
                    cbx_del.Items.Add(dr["resdel_k"] + " - " + dr["navn"] + " (" + dr["reslager_k"] + ": " + dr["nuant"] + ")");
                }
            }
            catch (cDBException e)
            {
                cUserMessage.ShowMessage(e.JTMessage);
            }
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            if (cbx_del.SelectedIndex < 0 || num_antall.Value <= 0)
            {
                cUserMessage.ShowMessage(cJTApplicationText.GetUserMessage("NOVALUEINFIELD"));
                return;
            }
            DataRow dr = dt_beholdning.Rows[cbx_del.SelectedIndex];
            // Withdrawing 2.5 gives -2.5, so a nuant of 10 becomes 7.5. The coalesce in the update
            // makes a null nuant count as 0.
            decimal d_endring = s_type == "U" ? -num_antall.Value : num_antall.Value;
            string s_ret = cDBQuery.Execute(cActiveConn.ActiveConn, "update t45reserve_del_pa_lager set nuant = coalesce(nuant, 0) + ? where resdel_k = ? and reslager_k = ?",
                d_endring, dr["resdel_k"].ToString(), dr["reslager_k"].ToString());
            if (s_ret != "OK")
            {
                cUserMessage.ShowMessage(s_ret);
                return;
            }
            // Setting DialogResult closes the modal dialog. On a failed update the method returns
            // earlier, so the dialog stays open for another try.
            DialogResult = DialogResult.OK;
        }
    }
}
