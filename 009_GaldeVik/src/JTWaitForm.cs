/*
 * Builds in code a topmost, centred, captionless form that shows a text with an icon while other
 * work runs, in a small, a big or a cancel-button layout. The two shorter constructors chain to
 * the three-argument one, defaulting the missing flags to false. The form never closes itself; a
 * cancel button only raises jtcancelevent for the caller to act on.
 */
using System;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;
using JTImageRes;

namespace GaldeVik
{
    public class JTWaitForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Raised only by the cancel button, which exists only when b_cancelbtn is true; the sender
        /// passed on is the button.
        /// </summary>
        public event EventHandler jtcancelevent;
        public JTWaitForm( string s_text )
            : this( s_text , false ) // default all waitforms are small
        {
        }
        public JTWaitForm( string s_text, bool b_big) 
            : this( s_text, b_big ,false)
        { 
        }
        public JTWaitForm(string s_text, bool b_big, bool b_cancelbtn)
        {
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // With no control box, no minimize or maximize box and empty text, Windows Forms shows
            // no title bar.
            this.ControlBox = false;
            this.Icon = cJTImageRes.GetJTIcon( "gardetoJTIcon6" );
            this.Text = null;
            this.TopMost = true;

            PanelControl panel1 = new PanelControl();
            panel1.Location = new Point( 3, 3 );

            // A cancel button forces the big font and width even when b_big is false; panel sizes
            // are 250x40 small, 450x60 big and 450x100 with cancel.
            if( b_big || b_cancelbtn)
            {
                if( b_cancelbtn )
                {
                    panel1.Size = new Size( 450, 100 );
                }
                else
                {
                    panel1.Size = new Size( 450, 60 );
                }
                
            }
            else
            {
                panel1.Size = new Size( 250, 40 );
            }
            panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;

            LabelControl msg_lbl = new LabelControl();

            if( b_big || b_cancelbtn )
            {
                msg_lbl.Size = new Size( 440, 35 );
                msg_lbl.Font = new Font( "Tahoma", 12, FontStyle.Bold );
                msg_lbl.Location = new Point( 10, 12 );
            }
            else
            {
                msg_lbl.Size = new Size( 240, 25 );
                msg_lbl.Font = new Font( "Tahoma", 8, FontStyle.Bold );
                msg_lbl.Location = new Point( 10, 2 );
            }
            msg_lbl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            msg_lbl.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            msg_lbl.Appearance.Image = cJTImageRes.GetJTImage( "AppIcon1" );
            msg_lbl.Text = s_text;

            if( b_cancelbtn )
            {
                SimpleButton btn = new SimpleButton();
                btn.Size = new Size(100,25);
                // A left edge of 175 plus half the button's 100-pixel width puts its centre at
                // 225, the middle of the 450-wide panel.
                btn.Location = new Point(175,55);
                btn.Text = NordeNia.cJTApplicationText.GetUserMessage("MCancel");
                btn.Click += new EventHandler( cancel_btn_Click );
                panel1.Controls.Add(btn);
            }
            panel1.Controls.Add( msg_lbl );
            this.Controls.Add( panel1 );
            // The client size is the panel size plus a 3-pixel margin on each side, matching the
            // panel's location: 450+6 by 100+6 gives 456 by 106.
            if( b_big || b_cancelbtn )
            {
                if( b_cancelbtn )
                {
                    this.ClientSize = new Size( 456, 106 );
                }
                else
                {
                    this.ClientSize = new Size( 456, 66 );
                }
                
            }
            else
            {
                this.ClientSize = new Size( 256, 46 );
            }
        }

        #region EVENT-HANDLER METHODS.

        private void cancel_btn_Click( object sender, EventArgs e )
        {
            if( jtcancelevent != null )
            {
                jtcancelevent(sender , e);
            }
        }

        #endregion
    }
}
