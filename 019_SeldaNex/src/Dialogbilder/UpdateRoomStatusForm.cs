/*
 * Runs the status update for all rooms and flats on a background thread. Meanwhile a small window
 * shows a marquee bar, a progress text and a cancel button. Update builds the worker, shows the
 * window and starts the work, and the progress and completion handlers update and finally close
 * that window. The worker is passed into the update routine, which uses it to report progress and
 * can check it for cancellation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JTDBConn;
using DevExpress.XtraEditors;
using RaldaFen;
using NordeNia;

namespace SeldaNex.Dialogbilder
{
    /// <summary>
    /// Not a form itself; it creates and owns the progress window.
    /// </summary>
    public class UpdateRoomStatusForm
    {
        BackgroundWorker bgw_konv = null;

        private XtraForm progrfrm = null;
        private MarqueeProgressBarControl progrbar = null;
        private LabelControl progrlabel = null;
        private SimpleButton cancelbtn = null;        

        public UpdateRoomStatusForm()
        {
        }

        private void ShowProgressBar()
        {
            progrfrm = new XtraForm();
            // With no control box the user can't close the window; it goes away only through
            // HideProgressBar when the work completes.
            progrfrm.ControlBox = false;
            progrfrm.MaximizeBox = false;
            progrfrm.MinimizeBox = false;
            progrfrm.StartPosition = FormStartPosition.CenterScreen;
            progrfrm.Size = new Size(500, 150);

            progrbar = new MarqueeProgressBarControl();
            progrbar.Location = new Point(10, 10);
            progrbar.Size = new Size(480, 30);
            progrfrm.Controls.Add(progrbar);

            progrlabel = new LabelControl();
            progrlabel.Location = new Point(10, 50);
            progrlabel.Font = cJTFonts.HeaderFont();
            progrlabel.Size = new Size(480, 30);
            progrfrm.Controls.Add(progrlabel);

            cancelbtn = new SimpleButton();
            cancelbtn.Location = new Point(150, 80);
            cancelbtn.Size = new Size(200, 30);
            cancelbtn.Text = "Avbryt";
            cancelbtn.Click += new EventHandler(cancelbtn_Click);
            progrfrm.Controls.Add(cancelbtn);

            progrfrm.Show();
        }

        private void HideProgressBar()
        {
            progrfrm.Close();
            progrfrm.Dispose();

            progrfrm = null;
            progrbar = null;
            progrlabel = null;
            cancelbtn = null;
        }

        void cancelbtn_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending; the work ends early only if the running
            // routine checks that flag.
            if (bgw_konv.WorkerSupportsCancellation)
            {
                // Cancel the asynchronous operation.
                bgw_konv.CancelAsync();
            }
        }

        private void UpdateProgress(string s_text)
        {
            progrlabel.Text = s_text;
        }

        void bgw_konv_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string s_text = "";
            // One percentage range covers two phases: 0 to 100 is rooms, and 101 to 200 is flats
            // offset by 100, so 150 reads as flats at 50 %. Values above 200 leave the label
            // blank.
            if (e.ProgressPercentage <= 100.0)
            {
                s_text = "Oppdaterer status for rom " + e.ProgressPercentage.ToString() + " % utført";
            }
            else if (e.ProgressPercentage <= 200.0)
            {
                s_text = "Oppdaterer status for leiligheter " + (e.ProgressPercentage - 100).ToString() + " % utført";
            }
            this.UpdateProgress(s_text);
        }

        
        void bgw_konv_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Check if there was an error during finalization
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                // Next, handle the case where the user cancelled the operation.
                // Note that due to a race condition in the DoWork event handler,
                // the Cancelled flag may not have been set, even though CancelAsync was called.
                // If this is the case do not handle the event.
            }

            // Runs after errors, cancellation and normal completion alike. It nulls the fields so
            // that a later Update builds a fresh window.
            this.HideProgressBar();
        }

        void bgw_konv_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = RomStatus.UpdateAllFlatsAndRooms(bgw_konv);
        }

        public void Update()
        {

            bgw_konv = new BackgroundWorker();
            bgw_konv.WorkerSupportsCancellation = true;
            bgw_konv.WorkerReportsProgress = true;
            bgw_konv.DoWork += new DoWorkEventHandler(bgw_konv_DoWork);
            bgw_konv.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_konv_RunWorkerCompleted);
            bgw_konv.ProgressChanged += new ProgressChangedEventHandler(bgw_konv_ProgressChanged);

            // The window is shown before the worker starts because progress events write to its
            // label. ProgressChanged and RunWorkerCompleted run on the calling UI thread, so they
            // can work with the controls.
            ShowProgressBar();

            bgw_konv.RunWorkerAsync();
        }

    }
}
