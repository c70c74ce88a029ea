/*
 * Shows a modal dialog that records either an invoice or a planned cost against a work order and
 * inserts it as one row into t135ressurser. The constructor builds every label and editor in code,
 * and the wording of the labels depends on the event string it is given. A work-order lookup row
 * is added only when the node's category is "TILTAK". The OK handler checks the required fields
 * and resolves the work order id from the node or the lookup. It then takes the next ressnr for
 * that id and runs a parameterised insert. The dialog closes with OK only if that insert reports
 * "OK".
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


using DevExpress.XtraEditors;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using WELDEBEX;
using JTDBConn;
using NordeNia;

namespace SeldaNex.Dialogbilder
{
    public class AddInvoiceForm: XtraForm
    {
        /// <summary>
        /// Exists only for "TILTAK" nodes and stays null otherwise, so btn_ok_Click checks it for
        /// null before reading it.
        /// </summary>
        private cJTLookUpEdit arbordr;
        private cJTLookUpEdit invtype;
        private cJTTextEdit invnr;
        private cJTDateEdit invdate;
        private cJTTextEdit invamount;
        private cJTMemoEdit invdesc;
        /// <summary>
        /// May be null, and both the constructor and btn_ok_Click check for that before reading its
        /// category.
        /// </summary>
        private cNodeType jtnode;
        /// <summary>
        /// "RegInvoice" selects the invoice wording for the labels, "RegPlannedCost" makes the
        /// insert write pris instead of basval_pris, and any other value gets the non-invoice
        /// labels.
        /// </summary>
        private string s_event;
        private System.ComponentModel.IContainer components;

        public AddInvoiceForm(cNodeType in_jtnode, string in_s_event)
        {
            s_event = in_s_event;
            jtnode = in_jtnode;

            InitializeComponent();

            this.Text = cStartData.JTAppMainName;
            this.Icon = cJTIconLists.getFormIcon();

            // Top of the first row; it becomes 40 when the lookup row is added, so every later
            // control shifts down by 30 (for example the buttons move from y 230 to 260).
            int i_ypos = 10;
            if ((jtnode != null) && (jtnode.ObjectCategory == "TILTAK"))
            {
                cJTLabel arb_lbl = new cJTLabel();
                arb_lbl.Location = new Point(10, i_ypos);
                arb_lbl.Width = 130;
                arb_lbl.Text = cJTApplicationText.GetUserMessage("MJob") + ":";
                this.Controls.Add(arb_lbl);

                long l_tiltak_id;
                // Only a value that parses as a long reaches the SQL text, so a non-numeric
                // NodeCode gives "tiltak_id = null", which returns no rows and leaves the lookup
                // empty.
                string s_tiltak_id = long.TryParse(jtnode.NodeCode, out l_tiltak_id) ? l_tiltak_id.ToString() : "null";

                arbordr = new cJTLookUpEdit(cActiveConn.ActiveConn, "select objectid, navn from t24jobb_historikk where tiltak_id = " + s_tiltak_id + " order by 2");
                arbordr.Location = new Point(140, i_ypos);
                arbordr.Width = 200;
                this.Controls.Add(arbordr);

                i_ypos += 30;
            }

            cJTLabel invnr_lbl = new cJTLabel();
            invnr_lbl.Location = new Point(10, i_ypos);
            invnr_lbl.Width = 130;
            if (s_event == "RegInvoice")
            {
                invnr_lbl.Text = cJTApplicationText.GetUserMessage("INVNR") + ":";
            }
            else
            {
                invnr_lbl.Text = cJTApplicationText.GetUserMessage("DESC") + ":";
            }
                
            this.Controls.Add(invnr_lbl);

            invnr = new cJTTextEdit();
            invnr.Location = new Point(140, i_ypos);
            invnr.Width = 200;
            this.Controls.Add(invnr);

            cJTLabel invdate_lbl = new cJTLabel();
            invdate_lbl.Location = new Point(10, i_ypos + 30);
            invdate_lbl.Width = 130;
            if (s_event == "RegInvoice")
            {
                invdate_lbl.Text = cJTApplicationText.GetUserMessage("INVDATE") + ":";
            }
            else
            {
                invdate_lbl.Text = cJTApplicationText.GetUserMessage("DATO") + ":";
            }
            
            this.Controls.Add(invdate_lbl);

            invdate = new cJTDateEdit();
            invdate.Location = new Point(140, i_ypos + 30);
            invdate.Width = 200;
            this.Controls.Add(invdate);

            cJTLabel invamount_lbl = new cJTLabel();
            invamount_lbl.Location = new Point(10, i_ypos + 60);
            invamount_lbl.Width = 130;
            if (s_event == "RegInvoice")
            {
                invamount_lbl.Text = cJTApplicationText.GetUserMessage("INVAMOUNT") + ":";
            }
            else
            {
                invamount_lbl.Text = cJTApplicationText.GetUserMessage("ESTCOST") + ":";
            }
            this.Controls.Add(invamount_lbl);

            invamount = new cJTTextEdit();
            invamount.Location = new Point(140, i_ypos + 60);
            invamount.Width = 200;
            this.Controls.Add(invamount);

            cJTLabel invtyp_lbl = new cJTLabel();
            invtyp_lbl.Location = new Point(10, i_ypos + 90);
            invtyp_lbl.Width = 130;
            invtyp_lbl.Text = cJTApplicationText.GetUserMessage("INVTYPE") + ":";
            this.Controls.Add(invtyp_lbl);

            // The type list is loaded by a resource key rather than a SQL string, and its value is
            // not checked on OK, so it may be inserted as null.
            invtype = new cJTLookUpEdit(cActiveConn.ActiveConn, "RESOURCE_TILTAKCOSTREGAS");
            invtype.Location = new Point(140, i_ypos + 90);
            invtype.Width = 200;
            this.Controls.Add(invtype);

            cJTLabel invdesc_lbl = new cJTLabel();
            invdesc_lbl.Location = new Point(10, i_ypos + 120);
            invdesc_lbl.Width = 130;
            if (s_event == "RegInvoice")
            {
                invdesc_lbl.Text = cJTApplicationText.GetUserMessage("INVDESC") + ":";
            }
            else
            {
                invdesc_lbl.Text = cJTApplicationText.GetUserMessage("REPCOMMENT") + ":";
            }
            this.Controls.Add(invdesc_lbl);

            invdesc = new cJTMemoEdit();
            // The memo starts 20 pixels below its label, unlike the other rows, because it is 60
            // pixels tall.
            invdesc.Location = new Point(140, i_ypos + 140);
            invdesc.Width = 340;
            invdesc.Height = 60;
            this.Controls.Add(invdesc);

            DevExpress.XtraEditors.SimpleButton btn_ok = new DevExpress.XtraEditors.SimpleButton();
            btn_ok.Location = new Point(100, i_ypos + 220);
            btn_ok.Text = cJTApplicationText.GetUserMessage("BtnOK");
            btn_ok.Size = new Size(60, 30);
            // OK gets no DialogResult of its own, so the form stays open until btn_ok_Click sets
            // the result after a successful insert.
            btn_ok.Parent = this;
            btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            this.Controls.Add(btn_ok);

           DevExpress.XtraEditors.SimpleButton btn_cancel = new DevExpress.XtraEditors.SimpleButton();
           btn_cancel.Location = new Point(380, i_ypos + 220);
           btn_cancel.Text = cJTApplicationText.GetUserMessage("BTNCancel");
           btn_cancel.Size = new Size(60, 30);

            btn_cancel.Parent = this;
            // Setting DialogResult on the button makes a click close the modal dialog with Cancel
            // without any handler.
            btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Controls.Add(btn_cancel);

            
            this.Size = new Size(540, 390);
            this.StartPosition = FormStartPosition.CenterParent;
        }

        private void btn_ok_Click(System.Object sender, System.EventArgs e)
        {
            // Number or description, date and amount are required, and a value whose text is empty
            // counts as missing; the type and the memo are optional.
            if (invnr.EditValue != null && 
                invnr.EditValue.ToString().Length>0 &&
                invdate.EditValue != null &&
                invdate.EditValue.ToString().Length > 0 &&
                invamount.EditValue != null &&
                invamount.EditValue.ToString().Length > 0 )
            {
                string s_objectid = "";
                // A node of category "J" is itself the work order, so its code is used and the
                // lookup is ignored; any other node falls back to the lookup choice.
                if ((jtnode != null) && (jtnode.ObjectCategory == "J"))
                {
                    s_objectid = jtnode.NodeCode;
                }
                else if (arbordr != null &&
                    arbordr.EditValue != null &&
                    arbordr.EditValue.ToString().Length > 0)
                {
                    s_objectid = arbordr.EditValue.ToString();
                }

                long l_objectid;
                // Parsing guards the id that is concatenated into both SQL strings below, and a
                // failed parse turns into the "must choose" message.
                if (!long.TryParse(s_objectid, out l_objectid))
                {
                    s_objectid = "";
                }

                if (s_objectid.Length > 0)
                {


                    // Chooses the price column, so invoices fill basval_pris and planned costs
                    // fill pris.
                    string s_temp = "basval_";
                    if (s_event == "RegPlannedCost")
                    {
                        s_temp = "";
                    }

                    // Numbers the new row after the highest ressnr of the same object; with rows 1
                    // to 4 present, i_ressnr becomes 5.
                    int i_ressnr = HelpClasses.GetDBInt("select max(ressnr) from t135ressurser where objectid = "+s_objectid)+1;
                    
                    // restype 'D' and status 'U' are literals, and the six "?" placeholders take
                    // the parameters below strictly in the order they are added.
                    string s_sql = "insert into t135ressurser (objectid, ressnr, restype, kost_type, kode, dato, "+ s_temp+"pris, merknad, reg_av, status) values ("+
                        s_objectid+", "+ i_ressnr.ToString()+", 'D', ?, ?, ?, ?, ?, ?, 'U')";

                  cActiveConn.ActiveConn.NewInsertCommand(s_sql);
                  cActiveConn.ActiveConn.NewParameterValue("Insert", "kost_type", "varchar2", 10, invtype.EditValue);
                  cActiveConn.ActiveConn.NewParameterValue("Insert", "kode", "varchar2", 255, invnr.EditValue);
                  cActiveConn.ActiveConn.NewParameterValue("Insert", "dato", "date", 70, invdate.EditValue);
                  cActiveConn.ActiveConn.NewParameterValue("Insert", "basval_pris", "double", 0, invamount.EditValue);
                  // An empty memo is stored as DBNull rather than an empty string.
                  cActiveConn.ActiveConn.NewParameterValue("Insert", "merknad", "varchar2", 2000, (invdesc.EditValue!= null) &&
                      (invdesc.EditValue.ToString().Length > 0) ? invdesc.EditValue : System.DBNull.Value);
                  cActiveConn.ActiveConn.NewParameterValue("Insert", "reg_av", "varchar2", 255, cStartData.JTUser);
                  

                int i_retur = -1;
                // The command prepared above runs here, and any text other than "OK" is treated as
                // an error message and shown to the user.
                string retur = cActiveConn.ActiveConn.ExecuteInsertSQL(ref i_retur);
                if (retur == "OK")
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(retur);
                    }
                }
                else
                {
                    // Reached when no valid work order id could be resolved; no insert is
                    // attempted.
                    MessageBox.Show("Arbeidsordre må velges for faktura");
                }
               
            }
            else
            {
                MessageBox.Show(cJTApplicationText.GetUserMessage("MISSINGDATA"));
            }

            

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Frees the designer container only on an explicit Dispose, then lets the base form
            // release its own resources.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
                #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "AddArticleForm";
        }
        #endregion

    }
}
