/*
 * A ribbon window for editing a risk matrix analysis, with a close toolbar on top, a chooser panel
 * on the left, an info panel at the bottom and the matrix form filling the rest. The window relays
 * events between the two forms. A risk combination chosen in the matrix is inserted into the
 * chooser, and a change of active risk parameter in the chooser makes the matrix reload through
 * UpdateData. On closing, the chooser copies its comment into the dataset. On disposal,
 * ReleaseForm unhooks the handlers and disposes each child.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JTDBConn;
using JTWin32;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    public class cAnalysisRiskMatrixWindow: cJTRibbonFormWindow
    {
        private cAnalysisRiskMatrixForm def_form;
        private cAnalsyisInfoForm info_form;
        private cAnalysisRiskMatrixChooserForm choose_form;
        private cJTDevExToolStrip det_tstr;

        /// <summary>
        /// Each child has its handlers detached before it is removed and disposed, then its field
        /// is nulled, so a second call skips it.
        /// </summary>
        private void ReleaseForm()
        {
            if (det_tstr != null)
            {
                det_tstr.ItemClicked -= det_tstr_ItemClicked;
                base.Controls.Remove(det_tstr);
                det_tstr.Dispose();
                det_tstr = null;
            }
            if (def_form != null)
            {
                def_form.jtriskcombinationchosen -= def_form_jtriskcombinationchosen;
                base.Controls.Remove(def_form);
                def_form.Dispose();
                def_form = null;
            }
            if (info_form != null)
            {
                base.Controls.Remove(info_form);
                info_form.Dispose();
                info_form = null;
            }
            if (choose_form != null)
            {
                choose_form.jtactiveriskparamchanged -= choose_form_jtactiveriskparamchanged;
                base.Controls.Remove(choose_form);
                choose_form.Dispose();
                choose_form = null;
            }
        }


        /// <summary>
        /// All three forms share dbval, the table name and the analysis type; only the matrix form
        /// receives the read-only flag.
        /// </summary>
        public cAnalysisRiskMatrixWindow(cDBConn conn, cObject dbval, string s_tablename, string s_analysetype, bool b_ro)
        {
            this.InitializeRibbonForm("LOVSTD");

            // Show the control panel with the close command
            cJTDevExToolStrip ctr_strip = null;
            // The toolbar comes from the "FORMCLOSE" definition, and its clicks are routed to
            // det_tstr_ItemClicked.
            ctr_strip = new cJTDevExToolStrip(conn, "FORMCLOSE", "Get", null);
            ctr_strip.ItemClicked += new EventHandler(det_tstr_ItemClicked);
            ctr_strip.Dock = DockStyle.Top;

            info_form = new cAnalsyisInfoForm(conn, dbval, s_tablename, s_analysetype, "RMRCM");
            info_form.Height = 200;
            info_form.Dock = DockStyle.Bottom;

            choose_form = new cAnalysisRiskMatrixChooserForm(conn, dbval, s_tablename, s_analysetype, "");
            choose_form.Width = 275;
            choose_form.Dock = DockStyle.Left;
            choose_form.jtactiveriskparamchanged += new EventHandler(choose_form_jtactiveriskparamchanged);

            def_form = new cAnalysisRiskMatrixForm(conn, dbval, s_tablename, s_analysetype, b_ro, "Modalt");
            def_form.Dock = DockStyle.Fill;
            def_form.jtriskcombinationchosen += new EventHandler(def_form_jtriskcombinationchosen);

            // This runs after def_form is created and the chooser handler is hooked, so a
            // parameter-change event raised here can reach def_form.UpdateData.
            choose_form.Initialize();

            // Docking is laid out from the last control added, so the toolbar spans the top, the
            // chooser takes the left, info takes the bottom beside it, and the matrix fills what
            // remains.
            base.Controls.Add(def_form);
            base.Controls.Add(info_form);
            base.Controls.Add(choose_form);
            base.Controls.Add(ctr_strip);

            this.AddRibbon();
            // AddRibbon runs first so Ribbon.Height is known; a 140 px ribbon gives a 1024 x 840
            // window.
            this.Size = new Size(1024, 700 + Ribbon.Height);
            this.Closing += cAnalysisRiskMatrixWindow_Closing;
        }

        void cAnalysisRiskMatrixWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The comment is copied while the chooser still exists, before Dispose releases it.
            choose_form.TransferCommentToDataSet();
        }

        void def_form_jtriskcombinationchosen(object sender, EventArgs e)
        {
            // In this event EventType carries the chosen reference id, EventParameter the matrix
            // id and EventParameter2 the criterion; any other args type fails the cast.
            string s_chooserefid = ((cJTEventArgs)e).EventType;
            string s_matrixid = ((cJTEventArgs)e).EventParameter;
            string s_reskmcriterion = ((cJTEventArgs)e).EventParameter2;
            choose_form.InsertChosenRiskCombination(s_chooserefid, s_matrixid, s_reskmcriterion);
        }

        void choose_form_jtactiveriskparamchanged(object sender, EventArgs e)
        {
            // EventType names the changed parameter that the matrix form reloads for.
            string eventtype = ((cJTEventArgs)e).EventType;
            def_form.UpdateData(eventtype);
        }

        private void det_tstr_ItemClicked(object sender, EventArgs e)
        {
            // Only the "Close" tag is handled and other tags are ignored; an item without a Tag
            // would throw here.
            string senderTag = ((DevExpress.XtraBars.ItemClickEventArgs)e).Item.Tag.ToString();
            switch (senderTag)
            {
                case "Close":
                    this.Close();
                    break;
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Children are released regardless of the disposing flag, before the base form
            // disposes.
            this.ReleaseForm();
            base.Dispose(disposing);
        }
    }
}   
