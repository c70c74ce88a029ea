/*
 * Builds a small dialog of two drop-down lists and three check boxes in one column and exposes
 * their current values through read-only properties that the caller reads after the dialog closes.
 * The constructor stores the report event first. It then creates each control through NewCombo or
 * NewCheck, which place it and add it to the form in one step, and it sizes the form last.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JTDBConn;
using NordeNia;
using WELDEBEX;

namespace SeldaNex
{
    /// <summary>
    /// The choices for printing the detail report of an object: output (Preview or Print),
    /// orientation, and for work orders whether estimated hours, earlier condition readings and
    /// related documents are printed. ReportType is the report event the wizard was opened for.
    /// </summary>
    public class cJTReportWizard : cJTRibbonFormWindow
    {
        private string s_reporttype;
        private ComboBox cbx_output;
        private ComboBox cbx_orientation;
        private CheckBox chk_hours;
        private CheckBox chk_conditions;
        private CheckBox chk_reldocs;

        public cJTReportWizard(cDBConn conn, cNodeType jtnode, string s_event, string s_objcode)
        {
            s_reporttype = s_event;
            InitializeRibbonForm("LOVSTD");
            this.Text = cStartData.JTFormTitle;
            this.StartPosition = FormStartPosition.CenterParent;

            // The combos sit at tops 10 and 40 and the check boxes at 75, 100 and 125. A client
            // height of 160 leaves room below the last box, which ends at 125 plus 22.
            cbx_output = NewCombo(new string[] { "Preview", "Print" }, 10);
            cbx_orientation = NewCombo(new string[] { "Portrait", "Landscape" }, 40);
            chk_hours = NewCheck("REPSHOWHOURS", 75);
            chk_conditions = NewCheck("REPPRINTCONDITIONREADINGS", 100);
            chk_reldocs = NewCheck("REPPRINTRELATEDDOCUMENTS", 125);

            AddRibbon();
            this.ClientSize = new Size(320, 160 + this.Ribbon.Height);
        }

        private ComboBox NewCombo(string[] s_items, int i_top)
        {
            ComboBox cbx = new ComboBox();
            cbx.DropDownStyle = ComboBoxStyle.DropDownList;
            cbx.Items.AddRange(s_items);
            cbx.SelectedIndex = 0;
            // The ribbon height is added only when a ribbon already exists at the moment the
            // control is made; otherwise the top is used as given.
            cbx.SetBounds(10, i_top + (this.Ribbon != null ? this.Ribbon.Height : 0), 200, 22);
            this.Controls.Add(cbx);
            return cbx;
        }

        private CheckBox NewCheck(string s_key, int i_top)
        {
            CheckBox chk = new CheckBox();
            chk.Text = cJTApplicationText.GetUserMessage(s_key);
            chk.SetBounds(10, i_top + (this.Ribbon != null ? this.Ribbon.Height : 0), 300, 22);
            this.Controls.Add(chk);
            return chk;
        }

        public string ReportType { get { return s_reporttype; } }
        /// <summary>
        /// SelectedItem is never null here: NewCombo selects index 0, and the DropDownList style
        /// allows no free text.
        /// </summary>
        public string ReportOutput { get { return cbx_output.SelectedItem.ToString(); } }
        public string RepOrientation { get { return cbx_orientation.SelectedItem.ToString(); } }
        public bool RepShowHours { get { return chk_hours.Checked; } }
        public bool RepPrintConditionReadings { get { return chk_conditions.Checked; } }
        public bool RepPrintRelDocs { get { return chk_reldocs.Checked; } }
    }
}
