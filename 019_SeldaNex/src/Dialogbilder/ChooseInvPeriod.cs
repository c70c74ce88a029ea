/*
 * Asks for an invoice year and period, both preset from today's date. The constructor builds the
 * fields from the CHOOSEINVPERIOD description rows, keeps the INV_YEAR editor and swaps the
 * INV_PERIOD text editor for a lookup list chosen by the frequency code. ChosenYear and
 * ChosenPeriod read those editors after the dialog closes, falling back to the current year and to
 * 1.
 */
using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NordeNia;
using JTDBConn;
using WELDEBEX;
using SeldaNex;

namespace SeldaNex.Dialogbilder
{
    public partial class ChooseInvPeriod : XtraForm
    {
        cJTLookUpEdit com_period;
        cJTTextEdit txb_year;
        /// <summary>
        /// Frequency code from the caller, read only in the constructor to pick the period list and
        /// its preset.
        /// </summary>
        string s_freqtype;

        public ChooseInvPeriod(string s_ft)
        {
            s_freqtype = s_ft;
            InitializeComponent();
            StartPosition = FormStartPosition.Manual;
            Location = new System.Drawing.Point(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
            SimpleButton btnok = new SimpleButton();
            btnok.Size = new Size(60, 25);
            btnok.Location = new Point(50, 85);
            btnok.Text = cJTApplicationText.GetUserMessage("OK");
            btnok.Click += new EventHandler(btnok_Click);
            Controls.Add(btnok);
            SimpleButton btncancel = new SimpleButton();
            btncancel.Size = new Size(60, 25);
            btncancel.Location = new Point(140, 85);
            btncancel.Text = cJTApplicationText.GetUserMessage("CANCEL");
            btncancel.Click += new EventHandler(btncancel_Click);
            Controls.Add(btncancel);
            Size = new Size(250, 120);
            ClientSize = new System.Drawing.Size(250, 120);
            this.ShowIcon = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.CloseBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            cDetPanel detpan = new cDetPanel(cActiveConn.ActiveConn);
            DataSet dsdescr = new DataSet();
            cActiveConn.ActiveConn.GetDataSet(ref dsdescr, "objektledetekster", "select * from objektledetekster where vis = 'J' and kategori = 'CHOOSEINVPERIOD' and tabpage = 'GRP_MAIN' order by sortering");
            // Fields go straight onto the form rather than into a group; the loop then finds the
            // two editors by upper-cased name.
            detpan.AddFieldsForGroup(this, ref dsdescr);
            for (int i_ctr = 0; i_ctr < detpan.TextControlsVal.Count; i_ctr++)
            {
                if (detpan.TextControlsVal[i_ctr].Name.ToUpper() == "INV_YEAR")
                {
                    txb_year = ((cJTTextEdit)detpan.TextControlsVal[i_ctr]);
                    txb_year.EditValue = DateTime.Now.Year;
                }
                else if (detpan.TextControlsVal[i_ctr].Name.ToUpper() == "INV_PERIOD")
                {
                    ((cJTTextEdit)detpan.TextControlsVal[i_ctr]).Visible=false;
                    // The INV_PERIOD text editor is hidden and a lookup takes its place with the
                    // same parent, location and size. The switch picks the lookup list and the
                    // preset period for the current month.
                    string sql = "";
                    int period=1;
                    switch (s_freqtype)
                    {
                        case "M1":
                            sql = "RESOURCE_MND";
                            period = DateTime.Now.Month;
                            break;
                        case "M2":
                            sql = "RESOURCE_FREQTYPE_M2";
                            // Integer division counts periods of n months from 1: with n = 2 in
                            // August, 1 + 7 / 2 = 4; with n = 3 in August, 1 + 7 / 3 = 3.
                            period = 1 + (DateTime.Now.Month - 1) / 2;
                            break;
                        case "M3":
                            sql = "RESOURCE_FREQTYPE_M3";
                            period = 1 + (DateTime.Now.Month - 1) / 3;
                            break;
                        case "M4":
                            sql = "RESOURCE_FREQTYPE_M4";
                            period = 1 + (DateTime.Now.Month - 1) / 4;
                            break;
                        case "M6":
                            sql = "RESOURCE_FREQTYPE_M6";
                            period = 1 + (DateTime.Now.Month - 1) / 6;
                            break;
                        case "M12":
                            sql = "RESOURCE_FREQTYPE_M12";
                            period = 1;
                            break;
                        // Any other code leaves sql empty, so no lookup is made and ChosenPeriod
                        // returns 1.
                        default:
                            break;
                    }

                    if (sql.Length > 0)
                    {
                        com_period = new cJTLookUpEdit(cActiveConn.ActiveConn, sql);
                        com_period.Location = ((cJTTextEdit)detpan.TextControlsVal[i_ctr]).Location;
                        com_period.Size = ((cJTTextEdit)detpan.TextControlsVal[i_ctr]).Size;
                        ((cJTTextEdit)detpan.TextControlsVal[i_ctr]).Parent.Controls.Add(com_period);
                        com_period.EditValue = period;
                    }
                }
            }
        }
        public int ChosenPeriod
        {
            get
            {
                // Falls back to 1 when no lookup was made or nothing is selected.
                if (com_period != null && com_period.EditValue != null)
                {
                    return Convert.ToInt32(com_period.EditValue);
                }
                return 1;
            }
        }
        public int ChosenYear
        {
            get
            {
                if (txb_year != null && txb_year.EditValue != null && txb_year.EditValue.ToString().Length > 0)
                {
                    // Non-numeric text throws rather than falling back; an empty field uses the
                    // current year.
                    return Convert.ToInt32(txb_year.EditValue);
                }
                return DateTime.Now.Year;
            }
        }
        private void btncancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        private void btnok_Click(object sender, EventArgs e)
        {
            // Only closes the dialog; the values are read through ChosenYear and ChosenPeriod, not
            // stored here.
            DialogResult = DialogResult.OK;
        }
    }
}
