using System;
using System.Drawing;
using System.Windows.Forms;
using JTDBConn;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// Modal window around one analysis graphic (cAnalysisGraphicForm in "Modalt" mode, where a
    /// double click opens nothing more), with the close command above it. The form works on the
    /// caller's cObject, so the caller reads the answers back from it when the window closes.
    /// </summary>
    public class cAnalysisGraphicWindow : cJTRibbonFormWindow
    {
        private cAnalysisGraphicForm def_form;
        private cJTDevExToolStrip ctr_strip;

        public cAnalysisGraphicWindow(cDBConn conn, cObject dbval, string s_tablename, string s_category, bool b_ro)
        {
            this.InitializeRibbonForm("LOVSTD");

            ctr_strip = new cJTDevExToolStrip(conn, "FORMCLOSE", "Get", null);
            ctr_strip.ItemClicked += new EventHandler(ctr_strip_ItemClicked);
            ctr_strip.Dock = DockStyle.Top;

            def_form = new cAnalysisGraphicForm(conn, dbval, s_tablename, s_category, b_ro, "Modalt", "A", null, null);
            def_form.Dock = DockStyle.Fill;

            base.Controls.Add(def_form);
            base.Controls.Add(ctr_strip);

            this.AddRibbon();
            this.Size = new Size(1024, 700 + Ribbon.Height);
        }

        private void ctr_strip_ItemClicked(object sender, EventArgs e)
        {
            object tag = ((DevExpress.XtraBars.ItemClickEventArgs)e).Item.Tag;
            if (tag != null && tag.ToString() == "Close")
                this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (ctr_strip != null)
            {
                ctr_strip.ItemClicked -= ctr_strip_ItemClicked;
                base.Controls.Remove(ctr_strip);
                ctr_strip.Dispose();
                ctr_strip = null;
            }
            if (def_form != null)
            {
                base.Controls.Remove(def_form);
                def_form.Dispose();
                def_form = null;
            }
            base.Dispose(disposing);
        }
    }
}
