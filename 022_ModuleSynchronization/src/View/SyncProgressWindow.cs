using System.Drawing;
using System.Windows.Forms;

namespace ModuleSynchronization.View
{
    /// <summary>
    /// Shows which stage a running equipment synchronisation is in. EquipmentSyncController opens
    /// it before the worker starts, passes each stage text to UpdateProgress and closes it when the
    /// worker has finished. The stages carry no percentage, so the bar only shows that work goes on.
    /// </summary>
    public class SyncProgressWindow : Form
    {
        private Label progressLabel;
        private ProgressBar progressBar;

        public SyncProgressWindow()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            progressLabel = new Label();
            progressBar = new ProgressBar();
            SuspendLayout();

            progressLabel.Location = new Point(12, 12);
            progressLabel.Size = new Size(360, 20);
            progressLabel.Text = "";

            progressBar.Location = new Point(12, 40);
            progressBar.Size = new Size(360, 20);
            progressBar.Style = ProgressBarStyle.Marquee;

            ClientSize = new Size(384, 72);
            Controls.Add(progressLabel);
            Controls.Add(progressBar);
            // The controller closes the window when the sync ends, so the user gets no close box.
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Synkroniserer utstyr";
            ResumeLayout(false);
        }

        public void UpdateProgress(string progressText)
        {
            progressLabel.Text = progressText;
            progressLabel.Refresh();
        }
    }
}
