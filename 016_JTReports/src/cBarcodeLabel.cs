/*
 * Builds and outputs one barcode label for a single item key. cBarcodeLabelPrint queries the item
 * and its storage location into an ARTICLEINFO table. It then reads the barcode type, printer,
 * preview flag and background flag from start parameters, and constructs cBarcodeLabel either
 * directly or on a BackgroundWorker. cBarcodeLabel lays out text labels and a barcode in code from
 * the first row of that table, then previews or prints from inside its own constructor. The copy
 * count is applied when printing starts, and any further location rows are ignored.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;

namespace JTReports
{
    public class cBarcodeLabel : XtraReport
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Number of copies, applied later in PrintingSystem_StartPrint; it is kept as a field
        /// because that handler runs after the constructor has stored it.
        /// </summary>
        int i_printqty = 1;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        /// <summary>
        /// Requires ds to contain an ARTICLEINFO table with at least one row, since an empty table
        /// throws when Rows[0] is read. Output happens here, so creating the object is enough to
        /// preview or print the label.
        /// </summary>
        public cBarcodeLabel(DataSet ds, int i_quantity, string s_BarcodeType, string s_BarcodePrinter, bool b_BarcodePreview)
        {
            i_printqty = i_quantity;
            //*********** Base Properties *****************
            PaperKind = System.Drawing.Printing.PaperKind.Custom;
            PrinterName = s_BarcodePrinter;
            // All sizes and positions below are in tenths of a millimetre, so the 980 by 248 page
            // is 98 mm by 24.8 mm.
            ReportUnit = ReportUnit.TenthsOfAMillimeter;
            PrinterSettingsUsing u = new PrinterSettingsUsing(false, false, false);
            Margins = new System.Drawing.Printing.Margins(1, 1, 4, 1);
            // This must be subscribed before printing starts, so that the copy count reaches the
            // print document.
            PrintingSystem.StartPrint += new DevExpress.XtraPrinting.PrintDocumentEventHandler(PrintingSystem_StartPrint);
            PageHeight = 248;
            PageWidth = 980;

            DetailBand detb = new DetailBand();

            //***********************************Label 
            XRLabel lab1 = new XRLabel();
            lab1.LocationF = new PointF(10, 5);
            lab1.SizeF = new System.Drawing.SizeF(90f, 13f);
            lab1.Font = new System.Drawing.Font("Arial", 10.0F, System.Drawing.FontStyle.Bold);
            lab1.NullValueText = " ";
            lab1.WordWrap = false;
            lab1.Text = ds.Tables["ARTICLEINFO"].Rows[0]["resdel_k"].ToString();
            detb.Controls.Add(lab1);
            XRLabel lab2 = new XRLabel();
            lab2.LocationF = new PointF(10, 28);
            lab2.SizeF = new System.Drawing.SizeF(370f, 13f);
            lab2.NullValueText = " ";
            lab2.WordWrap = false;
            lab2.Text = ds.Tables["ARTICLEINFO"].Rows[0]["navn"].ToString();
            // Word wrap is off and the width is fixed at 37 mm, so texts longer than 70 characters
            // drop from 10 to 8 point; for example, 71 characters gives 8 point and 70 keeps 10.
            if (lab2.Text.Length <= 70)
            {
                lab2.Font = new System.Drawing.Font("Calibri", 10f);
            }
            else
            {
                lab2.Font = new System.Drawing.Font("Calibri", 8f);
            }
            detb.Controls.Add(lab2);
            XRLabel lab3 = new XRLabel();
            lab3.LocationF = new PointF(10, 43);
            lab3.SizeF = new System.Drawing.SizeF(370f, 13f);
            lab3.NullValueText = " ";
            lab3.WordWrap = false;
            lab3.Text = ds.Tables["ARTICLEINFO"].Rows[0]["type_bet"].ToString();
            if (lab3.Text.Length <= 70)
            {
                lab3.Font = new System.Drawing.Font("Calibri", 10f);
            }
            else
            {
                lab3.Font = new System.Drawing.Font("Calibri", 8f);
            }
            detb.Controls.Add(lab3);
            XRLabel lab4 = new XRLabel();
            lab4.LocationF = new PointF(10, 58);
            lab4.SizeF = new System.Drawing.SizeF(190f, 13f);
            lab4.Font = new System.Drawing.Font("Calibri", 10f);
            lab4.NullValueText = " ";
            lab4.WordWrap = false;
            lab4.Text = ds.Tables["ARTICLEINFO"].Rows[0]["alt_k"].ToString();
            detb.Controls.Add(lab4);
            XRLabel lab5 = new XRLabel();
            lab5.LocationF = new PointF(210, 58);
            lab5.SizeF = new System.Drawing.SizeF(170f, 13f);
            lab5.Font = new System.Drawing.Font("ERAS Demi ITC", 10f);
            lab5.NullValueText = " ";
            lab5.WordWrap = false;
            lab5.TextAlignment = TextAlignment.MiddleRight;
            // The five location parts are joined with dots; for example, A, 1, 2, 3 and 4 give
            // A.1.2.3.4. When the outer join finds no location row, every part is empty and the
            // label shows four dots.
            lab5.Text = ds.Tables["ARTICLEINFO"].Rows[0]["reslager_k"].ToString() + "." + ds.Tables["ARTICLEINFO"].Rows[0]["reol"].ToString() + "." + ds.Tables["ARTICLEINFO"].Rows[0]["seksjon"].ToString() + "." + ds.Tables["ARTICLEINFO"].Rows[0]["hylle"].ToString() + "." + ds.Tables["ARTICLEINFO"].Rows[0]["skuff"].ToString();
            detb.Controls.Add(lab5);
            //***********************************Bar Code
            XRBarCode bc1 = new XRBarCode();
            bc1.LocationF = new PointF(180, 2);
            bc1.SizeF = new Size(180, 30);
            bc1.ShowText = false;
            bc1.Alignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            bc1.AnchorVertical = VerticalAnchorStyles.Top;
            // AutoModule scales the bar width to fit the fixed 18 mm by 3 mm area.
            bc1.AutoModule = true; 
            // An unknown or empty type matches no case and leaves the control's default symbology
            // in place.
            switch (s_BarcodeType)
            {
                case "Code128":
                    bc1.Symbology = new DevExpress.XtraPrinting.BarCode.Code128Generator();
                    break;
                case "EAN128":
                    bc1.Symbology = new DevExpress.XtraPrinting.BarCode.EAN128Generator();
                    break;
                case "EAN13":
                    bc1.Symbology = new DevExpress.XtraPrinting.BarCode.EAN13Generator();
                    break;
                case "EAN8":
                    bc1.Symbology = new DevExpress.XtraPrinting.BarCode.EAN8Generator();
                    break;
                case "UPCA":
                    bc1.Symbology = new DevExpress.XtraPrinting.BarCode.UPCAGenerator();
                    break;
                case "UPCE0":
                    bc1.Symbology = new DevExpress.XtraPrinting.BarCode.UPCE0Generator();
                    break;
                case "UPCE1":
                    bc1.Symbology = new DevExpress.XtraPrinting.BarCode.UPCE1Generator();
                    break;
                case "UPCSupplemental2":
                    bc1.Symbology = new DevExpress.XtraPrinting.BarCode.UPCSupplemental2Generator();
                    break;
                case "UPCSupplemental5":
                    bc1.Symbology = new DevExpress.XtraPrinting.BarCode.UPCSupplemental5Generator();
                    break;
            }
            // The barcode encodes the same key that the first text label shows.
            bc1.Text = ds.Tables["ARTICLEINFO"].Rows[0]["resdel_k"].ToString();
            detb.Controls.Add(bc1);

            Bands.Add(detb);

            // Preview shows the report on screen, while Print sends it straight to the printer set
            // in PrinterName without a dialog.
            if (b_BarcodePreview)
            {
                DevExpress.XtraReports.UI.XtraReportExtensions.ShowPreview(this);
            }
            else
            {
                DevExpress.XtraReports.UI.XtraReportExtensions.Print(this);
            }

        }
        void PrintingSystem_StartPrint(object sender, PrintDocumentEventArgs e)
        {
            // One print job carries all copies; for example, a quantity of 3 gives one job with
            // three copies.
            e.PrintDocument.PrinterSettings.Copies = (short)i_printqty;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            this.TopMargin.Height = 100;

            // 
            // BottomMargin
            // 
            this.BottomMargin.Height = 100;
            // 
            // cBarcodeLabel
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }

    /// <summary>
    /// All work runs in the constructor, so callers only need to create an instance.
    /// </summary>
    public class cBarcodeLabelPrint
    {
        private BackgroundWorker bgw_lbl = null;
        private JTWaitForm wait = null;

        /// <summary>
        /// A null key is treated as empty, and single quotes are doubled before the key goes into
        /// the query.
        /// </summary>
        public cBarcodeLabelPrint(string s_resdel_k, int i_quantity)
        {
            DataSet ds_ize = new DataSet();
            try
            {
                // A failed query shows its message and no label is printed.
                CommonLibraries.DatabaseManager.ActiveDatabase.DatabaseHandler.GetDataSet(ds_ize, "ARTICLEINFO",
                    string.Format("Select d.resdel_k,d.navn,d.type_bet,d.alt_k,dl.reslager_k,dl.reol,dl.seksjon,dl.hylle,dl.skuff from t45reserve_del d left outer join t45reserve_del_pa_lager dl on d.resdel_k=dl.resdel_k where d.resdel_k='{0}'", (s_resdel_k ?? string.Empty).Replace("'", "''")));
            }
            catch (Exception ex)
            {
                // The return stops here, so no label is built after a failed query.
                MessageBox.Show(ex.Message);
                return;
            }
            string s_BarcodeType = "";
            string s_BarcodePrinter = "";
            bool b_BarcodePreview = false;
            bool b_BarcodeBackgroundPrint = false;

            // The flags count as set only when the parameter equals lowercase "true" exactly; any
            // other value, such as "True", counts as off.
            s_BarcodeType = NordeNia.cStartData.GetJTParameter("BarcodeType");
            s_BarcodePrinter = NordeNia.cStartData.GetJTParameter("BarcodeLabelPrinter");
            b_BarcodePreview = NordeNia.cStartData.GetJTParameter("BarcodeLabelPreview") == "true";
            b_BarcodeBackgroundPrint = NordeNia.cStartData.GetJTParameter("BarcodeLabelBackgroundPrint") == "true";

            // Preview always runs on the calling thread, even when background printing is also on;
            // the worker is used only when background printing is on and preview is off.
            if (b_BarcodePreview || !b_BarcodeBackgroundPrint)
            {
                cBarcodeLabel bc = new cBarcodeLabel(ds_ize, i_quantity, s_BarcodeType, s_BarcodePrinter, b_BarcodePreview);
            }
            else
            {
                //Laster inn labels i bakgrunnen
                bgw_lbl = new System.ComponentModel.BackgroundWorker();
                bgw_lbl.WorkerSupportsCancellation = true;
                bgw_lbl.DoWork += new System.ComponentModel.DoWorkEventHandler(bgw_lbl_DoWork);
                bgw_lbl.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgw_lbl_RunWorkerCompleted);
                // The arguments travel as an object array in a fixed order that bgw_lbl_DoWork
                // unpacks by index.
                object[] o_arg = { ds_ize, i_quantity, s_BarcodeType, s_BarcodePrinter, b_BarcodePreview };
                bgw_lbl.RunWorkerAsync(o_arg);
            }
        }
        /// <summary>
        /// For å få med progressbars når kjøring er ferdig
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void bgw_lbl_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Each branch closes the wait form if one exists. Only the error branch also shows a
            // message, which holds any exception thrown while building or printing the label in
            // DoWork.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                if (wait != null)
                    wait.Close();
            }
            else if (e.Cancelled)
            {
                if (wait != null)
                    wait.Close();
            }
            else if (!bgw_lbl.CancellationPending)
            {
                if (wait != null)
                    wait.Close();
            }
            else
            {
                if (wait != null)
                    wait.Close();
            }
        }
        private void bgw_lbl_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //Her kjøres det på background
            object[] o_arg = (object[])e.Argument;
            // These indices must match the order packed in the constructor, or the casts throw.
            System.Data.DataSet o_ds = (System.Data.DataSet)o_arg[0];
            int i_antall = (int)o_arg[1];
            string s_BarcodeType = o_arg[2].ToString();
            string s_BarcodePrinter = o_arg[3].ToString();
            bool b_BarcodePreview = (bool)o_arg[4];

            // Building the label prints it here, on the worker thread.
            cBarcodeLabel bc = new cBarcodeLabel(o_ds, i_antall, s_BarcodeType, s_BarcodePrinter, b_BarcodePreview);

            //Hvis det blir forsøk på å avslutte uten å ha fått svar
            if (((System.ComponentModel.BackgroundWorker)sender).CancellationPending)
            {
                e.Cancel = true;
            }
        }
    }
}
