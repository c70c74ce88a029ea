using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTImageRes;

namespace SeldaNex
{
    /// <summary>
    /// Window shown while an installation step runs in the background: its title says what is
    /// being installed and a running bar shows that work goes on. The step that finishes (or
    /// times out) closes it by setting DialogResult.
    /// </summary>
    public class WaitInstall : XtraForm
    {
        public WaitInstall(string s_text)
        {
            this.Text = s_text;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ControlBox = false;
            this.Icon = cJTImageRes.GetJTIcon("DravoRia");
            this.ClientSize = new Size(360, 70);
            MarqueeProgressBarControl bar = new MarqueeProgressBarControl();
            bar.Location = new Point(20, 24);
            bar.Size = new Size(320, 18);
            this.Controls.Add(bar);
        }
    }
}
