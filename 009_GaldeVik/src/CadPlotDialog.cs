/*
 * Lets the user set how a drawing layout is plotted, then preview or print it. The constructor
 * applies a window picked in the drawing when asked to, then builds the controls from the layout's
 * current plot settings. The preview and print buttons both run ApplySettings first and stop if it
 * returns false. ApplySettings writes through PlotSettingsValidator.Current into the layout and
 * copies the title choice to the renderer. The PrintDocument passed in by the caller is shared by
 * preview and print.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace GaldeVik
{
    /// <summary>
    /// Plot dialog of the CAD viewer: plot area, rotation, scale and the drawing title for the
    /// layout being printed. The settings are written to the layout and stored for the drawing
    /// (DrawingModel.SavePlotSettingsToDb) before the document is previewed or printed. The
    /// answer Yes asks the viewer to let the user pick the plot window in the drawing.
    /// </summary>
    internal class CadPlotDialog : Form
    {
        private DrawingRenderer renderer;
        private PrintDocument document;
        private Layout layout;
        private ComboBox cboPlotType;
        private ComboBox cboRotation;
        private CheckBox chkFit;
        private TextBox txtNumerator;
        private TextBox txtDenominator;
        private CheckBox chkTitle;

        public CadPlotDialog(DrawingRenderer renderer, PrintDocument doc, Layout layout, TransactionManager manager, Transaction tr, bool setPlotWindowArea, Extents2d plotWindowArea)
        {
            this.renderer = renderer;
            this.document = doc;
            this.layout = layout;
            TeighaTransaction = tr;

            // A window picked in the drawing becomes the plot area at once.
            if (setPlotWindowArea)
            {
                PlotSettingsValidator.Current.SetPlotWindowArea(layout, plotWindowArea);
                PlotSettingsValidator.Current.SetPlotType(layout, PlotType.Window);
            }
            // InitializeComponent reads layout.PlotType to preselect the combo, so it runs after
            // the window is applied; a picked window therefore opens the dialog on Window.
            InitializeComponent();
        }

        /// <summary>
        /// The transaction the layout is open in; the caller ends it.
        /// </summary>
        public Transaction TeighaTransaction { get; private set; }

        /// <summary>
        /// The Layout plot type is offered only for paper layouts. If the layout's current type is
        /// not in the list, Extents is selected instead. The scale fields are disabled while
        /// fit-to-sheet is checked, and the title option is enabled only on the model layout. Velg
        /// vindu closes the dialog with Yes and Avbryt with Cancel, while preview and print leave
        /// it open because their result is None.
        /// </summary>
        private void InitializeComponent()
        {
            this.Text = "Skriv ut tegning";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 230);

            AddLabel("Utskriftsområde", 12, 15);
            cboPlotType = AddCombo(130, 12);
            cboPlotType.Items.AddRange(new object[] { PlotType.Display, PlotType.Extents, PlotType.Window });
            if (!layout.ModelType)
            {
                cboPlotType.Items.Add(PlotType.Layout);
            }
            cboPlotType.SelectedItem = cboPlotType.Items.Contains(layout.PlotType) ? (object)layout.PlotType : PlotType.Extents;

            AddLabel("Rotasjon", 12, 45);
            cboRotation = AddCombo(130, 42);
            cboRotation.Items.AddRange(new object[] { PlotRotation.Degrees000, PlotRotation.Degrees090, PlotRotation.Degrees180, PlotRotation.Degrees270 });
            cboRotation.SelectedItem = layout.PlotRotation;

            chkFit = new CheckBox();
            chkFit.Text = "Tilpass til arket";
            chkFit.Location = new Point(12, 75);
            chkFit.AutoSize = true;
            chkFit.Checked = layout.UseStandardScale;
            chkFit.CheckedChanged += delegate { txtNumerator.Enabled = txtDenominator.Enabled = !chkFit.Checked; };
            this.Controls.Add(chkFit);

            AddLabel("Målestokk", 12, 105);
            txtNumerator = AddText(130, 102, layout.CustomPrintScale.Numerator.ToString());
            AddLabel(":", 192, 105);
            txtDenominator = AddText(205, 102, layout.CustomPrintScale.Denominator.ToString());
            txtNumerator.Enabled = txtDenominator.Enabled = !chkFit.Checked;

            chkTitle = new CheckBox();
            chkTitle.Text = "Ta med tegningstittel";
            chkTitle.Location = new Point(12, 135);
            chkTitle.AutoSize = true;
            chkTitle.Checked = renderer.IncludeDrawingTitleInPlot;
            chkTitle.Enabled = layout.ModelType;
            this.Controls.Add(chkTitle);

            AddButton("Velg vindu", 12, DialogResult.Yes, null);
            AddButton("Forhåndsvis", 97, DialogResult.None, delegate { if (ApplySettings()) Preview(); });
            AddButton("Skriv ut", 182, DialogResult.None, delegate { if (ApplySettings()) PrintDocument(); });
            Button cancel = AddButton("Avbryt", 267, DialogResult.Cancel, null);
            this.CancelButton = cancel;
        }

        /// <summary>
        /// Writes the dialog's values to the layout and stores them for the drawing. A scale
        /// that is no positive number is refused with a message.
        /// </summary>
        private bool ApplySettings()
        {
            // Plot type and rotation are written before the scale is checked, so they stay on the
            // layout even when the scale is refused and false is returned.
            PlotSettingsValidator psv = PlotSettingsValidator.Current;
            psv.SetPlotType(layout, (PlotType)cboPlotType.SelectedItem);
            psv.SetPlotRotation(layout, (PlotRotation)cboRotation.SelectedItem);
            if (chkFit.Checked)
            {
                psv.SetStdScaleType(layout, StdScaleType.ScaleToFit);
            }
            else
            {
                double numerator, denominator;
                // For example, 1 and 500 give a custom scale of 1:500. A zero, a negative value or
                // text that does not parse shows the message, and nothing is previewed or printed.
                if (!double.TryParse(txtNumerator.Text, out numerator) || !double.TryParse(txtDenominator.Text, out denominator)
                    || numerator <= 0 || denominator <= 0)
                {
                    MessageBox.Show(this, "Målestokken må være to positive tall.");
                    return false;
                }
                psv.SetCustomPrintScale(layout, new CustomScale(numerator, denominator));
            }
            renderer.IncludeDrawingTitleInPlot = chkTitle.Checked;
            // With no model, the choices stay only on the layout and the renderer and are not
            // stored for the drawing.
            if (renderer.Model != null)
            {
                renderer.Model.SavePlotSettingsToDb(layout.LayoutName, layout, chkTitle.Checked);
            }
            return true;
        }

        private void Preview()
        {
            using (PrintPreviewDialog dlg = new PrintPreviewDialog())
            {
                dlg.Document = document;
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// The print dialog edits the printer settings of the shared document, so printing uses the
        /// printer chosen there. Only after OK does it print and close the plot dialog with OK;
        /// cancelling leaves the plot dialog open.
        /// </summary>
        private void PrintDocument()
        {
            using (PrintDialog dlg = new PrintDialog())
            {
                dlg.Document = document;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    document.Print();
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        private void AddLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(x, y);
            label.AutoSize = true;
            this.Controls.Add(label);
        }

        private ComboBox AddCombo(int x, int y)
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Location = new Point(x, y);
            combo.Width = 210;
            this.Controls.Add(combo);
            return combo;
        }

        private TextBox AddText(int x, int y, string text)
        {
            TextBox box = new TextBox();
            box.Location = new Point(x, y);
            box.Width = 55;
            box.Text = text;
            this.Controls.Add(box);
            return box;
        }

        private Button AddButton(string text, int x, DialogResult result, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(x, 190);
            button.Width = 80;
            button.DialogResult = result;
            if (click != null)
            {
                button.Click += click;
            }
            this.Controls.Add(button);
            return button;
        }
    }
}
