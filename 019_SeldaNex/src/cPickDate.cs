/*
 * A small modal dialog with a month calendar and OK/Cancel buttons that returns a picked date. The
 * calendar starts on today, and each change of selection stores the range start and end.
 * Datechosen returns the start. The OK button, Enter and a double-click on the form surface close
 * it with OK, while Cancel and Escape close it with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SeldaNex {
    /// <summary>
    /// Dialog for choosing a date.
    /// </summary>
    public class cPickDate : System.Windows.Forms.Form {
        private System.Windows.Forms.MonthCalendar calender;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.DateTime dDatechosenStart;    // date chosen in the calendar
        private System.DateTime dDatechosenEnd;    // date chosen in the calendar

        #region Properties, public methods

        public System.DateTime Datechosen {
            get { return dDatechosenStart; }
        }

        #endregion

        /// <summary>
        ///  Write the codes which executes when the form is initialized and the variables are set.
        /// </summary>
        private void InitializeComponent() {

            this.calender = new System.Windows.Forms.MonthCalendar();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            // Calender
            this.calender.Location = new System.Drawing.Point(0, 0);
            this.calender.Name = "kalender";
            this.calender.TabIndex = 0;
            this.calender.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.calender_DateSelected);

            // OK button
            this.btnOK.Location = new System.Drawing.Point(10, 200);
            this.btnOK.Name = "ok";
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = NordeNia.cJTApplicationText.GetUserMessage("OK");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

            // Cancel button
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(115, 200);
            this.btnCancel.Name = "avbryt";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = NordeNia.cJTApplicationText.GetUserMessage("CANCEL");
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            // Forms Open
            this.AcceptButton = btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = btnCancel;
            this.ClientSize = new System.Drawing.Size(200, 232);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.calender);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Velgdato";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

            this.DoubleClick += new EventHandler(this.cPickDate_DoubleClick);

            this.ResumeLayout(false);

        }   // InitializeComponent
        /// <summary>
        /// Constructer
        /// </summary> 
        public cPickDate() {
            InitializeComponent();
            // The selection and the stored dates both start at today, so accepting without
            // touching the calendar returns today.
            this.calender.SelectionStart = System.DateTime.Today;
            this.calender.SelectionEnd = System.DateTime.Today;
            dDatechosenEnd = System.DateTime.Today;
            dDatechosenStart = System.DateTime.Today;

        }   // Constructer 

        /// <summary>
        /// Get the portion of Calender(calender) which has been selected  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void calender_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e) {

            // Only the start of the selected range is exposed through Datechosen.
            dDatechosenStart = e.Start;
            dDatechosenEnd = e.End;

        }   // calender_DateSelected
        #region Eventhandlers

        /// <summary>
        /// Fires on the form surface, not on the calendar itself.
        /// </summary>
        private void cPickDate_DoubleClick(object sender, EventArgs e) {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnOK_Click(object sender, System.EventArgs e) {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

    }   // Class 

}
