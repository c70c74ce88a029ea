/*
 * Shows the given text in a read-only, disabled memo that fills a 500 by 400 ribbon window; the
 * constructor itself opens the window modally, so creating the object blocks until it closes.
 */
using DevExpress.XtraEditors;
using System.Drawing;

namespace SeldaNex {
    public class cJobHistoryBox :cJTRibbonFormWindow {
        public cJobHistoryBox(string s_text) {
            InitializeRibbonForm("LOVSTD");
            this.ClientSize = new Size(500, 400);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            
            cJTMemoEdit memo_text = new cJTMemoEdit();
            memo_text.Properties.ReadOnly = true;
            memo_text.Enabled = false;
            memo_text.Padding = new System.Windows.Forms.Padding(10);
            memo_text.Dock = System.Windows.Forms.DockStyle.Fill;
            memo_text.EditValue = s_text;
            this.Controls.Add(memo_text);

            AddRibbon();
            this.ShowDialog();
        }
    }
}
