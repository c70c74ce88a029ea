/*
 * Edits a copy of a mark style through a fixed column of controls and shows the result in a
 * JTStyleView preview. ShowStyle copies the style into the controls, and ReadStyle copies all
 * controls back into the style. Every control calls ReadStyle when it changes, and the loading
 * flag stops those calls while ShowStyle fills the controls. A caller calls LoadStyle, shows the
 * dialog and, on OK, reads EditStyle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GaldeVik
{
    /// <summary>
    /// Dialog for editing a mark style: fill (style, hatch, colour, background), outline (style,
    /// colour, width) and transparency, with a preview. The style given to LoadStyle is copied;
    /// EditStyle holds the edited copy after OK.
    /// </summary>
    public class GARDETOStyleEditor : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Starts as a copy of the default style, so EditStyle is never null even if LoadStyle is
        /// never called.
        /// </summary>
        private FSMarkStyle style = new FSMarkStyle(FSMarkStyle.DefaultStyle);
        private ComboBox cboBrushStyle;
        private ComboBox cboHatch;
        private ComboBox cboBackground;
        private ComboBox cboPenStyle;
        private NumericUpDown numPenWidth;
        private NumericUpDown numAlpha;
        private Button btnBrushColor;
        private Button btnBackColor;
        private Button btnPenColor;
        private JTStyleView preview;
        private bool loading;

        public GARDETOStyleEditor()
        {
            this.Text = "Markeringsstil";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(330, 330);

            // Each Add helper places its row at y and moves y down by 28. After nine rows y is 12
            // + 9 × 28 = 264, where the preview goes; the preview ends at 288, above the buttons
            // at 295.
            int y = 12;
            cboBrushStyle = AddCombo("Fyll", ref y, Enum.GetValues(typeof(FSBrushStyle)));
            cboHatch = AddCombo("Skravur", ref y, Enum.GetValues(typeof(FSBrushHatch)));
            btnBrushColor = AddColorButton("Fyllfarge", ref y);
            cboBackground = AddCombo("Bakgrunn", ref y, Enum.GetValues(typeof(FSBackgroundMode)));
            btnBackColor = AddColorButton("Bakgrunnsfarge", ref y);
            cboPenStyle = AddCombo("Linje", ref y, Enum.GetValues(typeof(FSPenStyle)));
            btnPenColor = AddColorButton("Linjefarge", ref y);
            numPenWidth = AddNumber("Linjebredde", ref y, 0, 20);
            numAlpha = AddNumber("Dekkevne", ref y, 0, 255);

            preview = new JTStyleView();
            preview.Location = new Point(12, y);
            preview.Size = new Size(306, 24);
            this.Controls.Add(preview);

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(162, 295);
            this.Controls.Add(ok);
            Button cancel = new Button();
            cancel.Text = "Avbryt";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(243, 295);
            this.Controls.Add(cancel);
            this.AcceptButton = ok;
            this.CancelButton = cancel;

            ShowStyle();
        }

        /// <summary>
        /// The edited style.
        /// </summary>
        public FSMarkStyle EditStyle
        {
            get { return style; }
        }

        public void LoadStyle(FSMarkStyle markStyle)
        {
            // The copy leaves the caller's object untouched. EditStyle changes with every edit,
            // even if the dialog is later cancelled, so the caller goes by the dialog result.
            style = new FSMarkStyle(markStyle);
            ShowStyle();
        }

        private void ShowStyle()
        {
            // Setting SelectedItem and Value raises the change events that call ReadStyle. Without
            // the flag, the first assignment would read the other controls, still showing the
            // previous style, and write those old values into the new one.
            loading = true;
            cboBrushStyle.SelectedItem = style.BrushStyle;
            cboHatch.SelectedItem = style.BrushHatch;
            cboBackground.SelectedItem = style.BackgroundMode;
            cboPenStyle.SelectedItem = style.PenStyle;
            // NumericUpDown throws when Value is outside its Minimum and Maximum, so the width is
            // clamped to 0..20. A stored width of 25 shows as 20, and the style keeps 25 until
            // some control changes.
            numPenWidth.Value = Math.Max(0, Math.Min(20, style.PenWidth));
            numAlpha.Value = Math.Max((short)0, Math.Min((short)255, style.AlphaValue));
            // ReadStyle stores colours without an alpha byte, so Color.FromArgb(int) would give a
            // transparent colour (0xFF0000 has alpha 0). Forcing alpha to 255 makes the button
            // show it opaque.
            btnBrushColor.BackColor = Color.FromArgb(255, Color.FromArgb(style.BrushColor));
            btnBackColor.BackColor = Color.FromArgb(255, Color.FromArgb(style.BackgroundColor));
            btnPenColor.BackColor = Color.FromArgb(255, Color.FromArgb(style.PenColor));
            loading = false;
            preview.LoadStyle(style);
        }

        private void ReadStyle(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            // All controls are read on every change, not only the one that raised the event.
            style.BrushStyle = (FSBrushStyle)cboBrushStyle.SelectedItem;
            style.BrushHatch = (FSBrushHatch)cboHatch.SelectedItem;
            style.BackgroundMode = (FSBackgroundMode)cboBackground.SelectedItem;
            style.PenStyle = (FSPenStyle)cboPenStyle.SelectedItem;
            style.PenWidth = (int)numPenWidth.Value;
            style.AlphaValue = (short)numAlpha.Value;
            // Masking with 0xffffff drops the alpha byte: opaque red, with ToArgb 0xFFFF0000, is
            // stored as 0xFF0000. Opacity is kept separately in AlphaValue.
            style.BrushColor = btnBrushColor.BackColor.ToArgb() & 0xffffff;
            style.BackgroundColor = btnBackColor.BackColor.ToArgb() & 0xffffff;
            style.PenColor = btnPenColor.BackColor.ToArgb() & 0xffffff;
            preview.LoadStyle(style);
        }

        private void AddLabel(string text, int y)
        {
            Label label = new Label();
            label.Text = text;
            // Each label sits 3 pixels below its row's y so its text lines up with the control.
            label.Location = new Point(12, y + 3);
            label.AutoSize = true;
            this.Controls.Add(label);
        }

        private ComboBox AddCombo(string text, ref int y, Array values)
        {
            AddLabel(text, y);
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Location = new Point(130, y);
            combo.Width = 188;
            foreach (object value in values)
            {
                combo.Items.Add(value);
            }
            combo.SelectedIndexChanged += ReadStyle;
            this.Controls.Add(combo);
            y += 28;
            return combo;
        }

        private Button AddColorButton(string text, ref int y)
        {
            AddLabel(text, y);
            Button button = new Button();
            button.Location = new Point(130, y);
            button.Width = 60;
            // Changing BackColor raises nothing that ReadStyle listens to, so ReadStyle is called
            // directly after the button takes the new colour; Cancel changes nothing.
            button.Click += delegate
            {
                using (ColorDialog dlg = new ColorDialog())
                {
                    dlg.Color = button.BackColor;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        button.BackColor = dlg.Color;
                        ReadStyle(button, EventArgs.Empty);
                    }
                }
            };
            this.Controls.Add(button);
            y += 28;
            return button;
        }

        private NumericUpDown AddNumber(string text, ref int y, int min, int max)
        {
            AddLabel(text, y);
            NumericUpDown num = new NumericUpDown();
            num.Location = new Point(130, y);
            num.Minimum = min;
            num.Maximum = max;
            num.Width = 60;
            num.ValueChanged += ReadStyle;
            this.Controls.Add(num);
            y += 28;
            return num;
        }
    }
}
