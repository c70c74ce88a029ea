/*
 * Shows a borderless dialog near the mouse where the user picks an article, an amount and one or
 * more persons, then writes one resource row per person for the job given to the constructor. The
 * constructor builds the form fields from the SPARTICLE rows of objektledetekster and keeps the
 * three editors it needs, found by name. The Chosen properties read those editors, and the OK
 * handler reads the properties to build and run the insert statements. An editor field stays null
 * when no matching field exists, so each property then falls back to null, 0 or an empty list.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NordeNia;
using JTDBConn;
using WELDEBEX;
using SeldaNex;

namespace SeldaNex.Dialogbilder
{
    public partial class AddSpecialArticle : XtraForm
    {
        DevExpress.XtraEditors.GroupControl grp_reg;
        cJTTextEdit txb_ant;
        cJTLookUpEdit com_art;
        cJTCheckedComboBoxEdit chb_pers;
        /// <summary>
        /// Job object id from the constructor; the OK handler loads the job with it and writes it
        /// into the insert without quotes.
        /// </summary>
        string s_object;

        public AddSpecialArticle(string s_obj)
        {
            s_object = s_obj;
            InitializeComponent();
            StartPosition = FormStartPosition.Manual;
            // Opens the form left of and just above the cursor: with the cursor at (900, 500) the
            // top-left corner lands at (520, 460).
            Location = new Point(System.Windows.Forms.Cursor.Position.X - 380, System.Windows.Forms.Cursor.Position.Y - 40);

            cJTPanelControl panbot = new cJTPanelControl();
            panbot.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            panbot.Dock = DockStyle.Bottom;
            panbot.Height = 45;
            SimpleButton button1 = new SimpleButton();
            button1.Size = new Size(60, 25);
            button1.Location = new Point(175, 10);
            button1.Text = cJTApplicationText.GetUserMessage("OK");
            button1.Click += new EventHandler(btnok_Click);
            panbot.Controls.Add(button1);
            SimpleButton button2 = new SimpleButton();
            button2.Size = new Size(60, 25);
            button2.Location = new Point(255, 10);
            button2.Text = cJTApplicationText.GetUserMessage("CANCEL");
            button2.Click += new EventHandler(btncancel_Click);
            panbot.Controls.Add(button2);

            Size = new Size(400, 120);
            ClientSize = new System.Drawing.Size(400, 120);
            this.ShowIcon = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.CloseBox = false;
            this.FormBorderStyle = FormBorderStyle.None;
            grp_reg = new DevExpress.XtraEditors.GroupControl();
            grp_reg.Dock = DockStyle.Fill;
            grp_reg.Size = new System.Drawing.Size(400, 90);
            grp_reg.Location = new System.Drawing.Point(0, 0);
            this.Controls.Add(grp_reg);

            cDetPanel detpan = new cDetPanel(cActiveConn.ActiveConn);
            DataSet dsdescr = new DataSet();
            cActiveConn.ActiveConn.GetDataSet(ref dsdescr, "objektledetekster", "select * from objektledetekster where vis = 'J' and kategori = 'SPARTICLE' and tabpage = 'GRP_MAIN' order by sortering");
            // Builds labels and editors inside grp_reg from the description rows in sortering
            // order. The loops below pick editors out of detpan's lists by name compared in upper
            // case, so Antall also matches ANTALL; if two editors share a name, the last one wins.
            detpan.AddFieldsForGroup(grp_reg, ref dsdescr);
            for (int i = 0; i < detpan.LookupEdits.Count; i++)
            {
                if (detpan.LookupEdits[i].Name.ToUpper() == "RESDEL_K")
                {
                    com_art = (cJTLookUpEdit)detpan.LookupEdits[i];
                }
            }
            for (int i = 0; i < detpan.CheckedComboBoxes.Count; i++)
            {
                if (detpan.CheckedComboBoxes[i].Name.ToUpper() == "PERSON")
                {
                    chb_pers = (cJTCheckedComboBoxEdit)detpan.CheckedComboBoxes[i];
                }
            }
            for (int i = 0; i < detpan.TextControlsVal.Count; i++)
            {
                if (detpan.TextControlsVal[i].Name.ToUpper() == "ANTALL")
                {
                    txb_ant = (cJTTextEdit)detpan.TextControlsVal[i];
                }
            }
            // Added after grp_reg, so grp_reg keeps index 0 and WinForms docks the bottom panel
            // first; the filled group then takes only the space above the buttons.
            Controls.Add(panbot);
        }
        public string ChosenArticle
        {
            get
            {
                if (com_art != null && com_art.EditValue != null)
                {
                    return com_art.EditValue.ToString();
                }
                return null;
            }
        }
        public int ChosenAmount
        {
            get
            {
                if (txb_ant != null && txb_ant.EditValue != null && txb_ant.EditValue.ToString().Length > 0)
                {
                    // Convert.ToInt32 parses the text, so "12" gives 12; text that isn't a whole
                    // number throws instead of returning 0.
                    return Convert.ToInt32(txb_ant.EditValue);
                }
                return 0;
            }
        }
        /// <summary>
        /// Splits the checked list text on commas and trims leading spaces, so "Ann, Bo" gives
        /// ["Ann","Bo"]. An empty value gives an empty list. A missing chb_pers or an unset
        /// EditValue also gives an empty list.
        /// </summary>
        public System.Collections.Generic.List<string> ChosenPersons
        {
            get
            {
                System.Collections.Generic.List<string> pers = new System.Collections.Generic.List<string>();
                string checkValue = (chb_pers != null && chb_pers.EditValue != null) ? chb_pers.EditValue.ToString() : "";
                bool finish = false;

                while (!finish)
                {
                    if (checkValue.Length > 0)
                    {
                        int i = checkValue.IndexOf(",");
                        if (i > -1)
                        {
                            pers.Add(checkValue.Substring(0, i));
                            if (checkValue.Length > i)
                            {
                                // Drops the comma and trims the spaces after it. A trailing comma,
                                // as in "Ann,Bo,", leaves "" and the next pass ends the loop. Text
                                // before a comma is kept as is, so "A,,B" gives ["A","","B"].
                                checkValue = checkValue.Substring(i + 1).TrimStart();
                            }
                            else
                            {
                                checkValue = "";
                            }
                        }
                        else
                        {
                            pers.Add(checkValue);
                            finish = true;
                        }
                    }
                    else
                    {
                        finish = true;
                    }
                }
                return pers;
            }
        }
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil. Null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }
        private void btncancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal dialog, so nothing is written on cancel.
            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Inserts one resource line of type R for each chosen person on the job. Amount and
        /// estimate are the amount entered (ChosenAmount), 1 when the field is empty. When the job
        /// isn't found, nothing is inserted, but the dialog still returns OK.
        /// </summary>
        private void btnok_Click(object sender, EventArgs e)
        {
            cJob job = new cJob(cActiveConn.ActiveConn, s_object);
            if (job.ObjectFound)
            {
                string s_objectid = s_object;
                string s_type = "'R'";
                // Each value below is kept as SQL literal text, quotes included, and spliced into
                // the insert at the same position as its column.
                string s_code = "'" + SqlText(ChosenArticle) + "'";
                string s_date = "null";
                // An amount of 0 and an empty field both give 1; the estimate copies whichever
                // amount is used.
                string s_amount = ChosenAmount != 0 ? ChosenAmount.ToString() : "1";
                string s_estamount = s_amount;
                // Formatted with the en-US culture so a price such as 12.5 is written with a
                // point, not a comma, whatever the machine's culture.
                string s_price = cCommonSQL.GetArticlePrice(cActiveConn.ActiveConn, ChosenArticle.ToString()).ToString(System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                // The save time goes in as text with a matching to_date format mask, so the
                // database parses it the same way under any culture.
                string s_savedate = "to_date('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', 'YYYY-MM-DD HH24:MI:SS')";
                string s_user = "'" + SqlText(cStartData.JTUser) + "'";
                string s_baseprice = "null";
                string s_reginterntxt = "'INTERN'";
                string s_status = "'A'";
                // Rows start as status A with no date and no base price; an executed job changes
                // all three below.
                string s_timestamp = "'" + cFunctions.JTTicks().ToString() + "'";
                if (job.IsExecuted())
                {
                    // Takes pabegynt_dato from the first row of the job's history table as the
                    // resource date, uses the article price as base price and sets status U.
                    DateTime dt = Convert.ToDateTime(job.DSObject.Tables["t24jobb_historikk"].Rows[0]["pabegynt_dato"]);
                    s_date = "to_date('" + dt.ToString("yyyy-MM-dd HH:mm:ss") + "', 'YYYY-MM-DD HH24:MI:SS')";
                    s_baseprice = s_price;
                    s_status = "'U'";
                }
                int ressnr = -1;
                // Fills ressnr by ref with the first resource number to use for this job; the -1
                // is only its value before the call.
                cCommonSQL.GetResourceIndex(cActiveConn.ActiveConn, s_object, "J", ref ressnr);
                // ChosenPersons is read once here; with no checked persons no rows are inserted.
                foreach (string person_name in ChosenPersons)
                {
                    // Maps the checked display name (person_t) to its key person_k through
                    // t146person.
                    string person = HelpClasses.GetDBText("select person_k from t146person where person_t = '" + SqlText(person_name) + "'").ToString();
                    person = "'" + SqlText(person) + "'";
                    string s_ressnr = ressnr.ToString();
                    // firma_k receives the INTERN text and the last column name comes from
                    // cStartData.timestampfieldname; the 15 values follow the column list in
                    // order.
                    HelpClasses.RunInsertCommand("insert into t135ressurser (objectid, ressnr, restype, kode, dato, antall, antall_est, pris, reg_dato, reg_av, basval_pris, firma_k, person_k, status, " + cStartData.timestampfieldname + ") values (" + s_objectid + ", " + s_ressnr + ", " + s_type + ", " + s_code + ", " + s_date + ", " + s_amount + ", " + s_estamount + ", " + s_price + "," + s_savedate + ", " + s_user + ", " + s_baseprice + ", " + s_reginterntxt + "," + person + ", " + s_status + ", " + s_timestamp + ")");
                    // Each person gets the next resource number: starting at 5 with two persons,
                    // the rows get 5 and 6.
                    ressnr++;
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
