/*
 * Shows one grid filling the whole view and hands all saving to it. Save passes on the grid's
 * result, and SaveChanges adds an optional Yes/No prompt and reports the outcome as "OK", "Reset"
 * or "Cancel".
 */
using CommonLibraries;
using DevExpress.XtraEditors;
using NordeNia;
using JTUserMessage;
using System.Windows.Forms;

namespace SeldaNex.MessageGUI.UserControls
{
    public class MaturityCodeView : cForm
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so Save and SaveChanges always act
        /// on the same grid instance.
        /// </summary>
        MaturityCodeGrid grid;
        private System.ComponentModel.IContainer components;

        #region constructor
        public MaturityCodeView()
        {
            InitializeComponent();

            grid = new MaturityCodeGrid();
            grid.Dock = DockStyle.Fill;
            Controls.Add(grid);
        }
        #endregion

        #region public methods

        public override bool Save()
        {
            return grid.Save();
        }
        /// <summary>
        /// Acts only when the grid reports unsaved edits; when asked to prompt, saves only on Yes.
        /// A failed save gives "Cancel", so the caller keeps the view, and No gives "Reset".
        /// </summary>
        public override string SaveChanges(bool b_ask)
        {
            if (grid.HasChanges)
            {
                // With b_ask false the short-circuit skips the dialog and saves straight away;
                // with b_ask true only a Yes answer reaches the save.
                if (!b_ask || XtraMessageBox.Show(cJTApplicationText.GetUserMessage("ASKSAVE"), cStartData.JTAppMainName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (!grid.Save())
                    {
                        return "Cancel";
                    }
                }
                else
                {
                    return "Reset";
                }
            }

            // Returned both when nothing was changed and when the save succeeded.
            return "OK";
        }

        #endregion

        #region designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
