/*
 * Shows a small wait box that stays on top of other windows and is centred on screen. It has no
 * title text and no window buttons, and its only content is a bordered panel holding a bold label
 * with an image and the caller's text. The constructor builds all of this layout itself, while
 * InitializeComponent only creates the components container, sets font scaling and sets a designer
 * title. The class never closes the form, so the caller must close it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JTImageRes;
using NordeNia;

namespace SeldaNex.MessageGUI.UserControls
{
    /// <summary>
    /// When you want to wait for data being saved or retreived
    /// </summary>
    public class DataWaitForm : XtraForm
    {

        public DataWaitForm(string waitText)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            Icon = cJTImageRes.GetJTIcon(cStartData.JTFormIcon);
            // Clears the title that InitializeComponent set just before, so this line must stay
            // after that call or the designer title would show.
            this.Text = null;
            this.TopMost = true;


            PanelControl p = new PanelControl();
            p.Location = new Point(3, 3);
            p.Size = new Size(250, 40);
            p.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            
            LabelControl lbl = new LabelControl();
            // The label starts at x=10 and is 240 wide, so its right edge falls at 250, which is
            // the right edge of the panel.
            lbl.Size = new Size(240, 25);
            lbl.Font = new Font("Tahoma", 8, System.Drawing.FontStyle.Bold);
            lbl.Location = new Point(10, 2);
            lbl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            lbl.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            lbl.Appearance.Image = cJTImageRes.GetJTImage("AppIcon1");
            lbl.Text = waitText;
            
            p.Controls.Add(lbl);

            this.Controls.Add(p);

            // The client area is the panel's 250x40 plus its 3-pixel offset on each side: 250+3+3
            // = 256 wide and 40+3+3 = 46 high.
            this.ClientSize = new Size(256, 46);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "SavingDataWaitForm";
        }

        #endregion




    }
}
