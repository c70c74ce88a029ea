// Stand-in for DevExpress XtraReports report parameters (DevExpress.XtraReports.Parameters) and the
// preview window with its parameters panel (ReportPrintTool, DevExpress.XtraPrinting.Preview
// PrintPreviewFormEx/PrintControl): the preview shows the report's text (see XtraReportsDocument.cs);
// a report with visible parameters gets a "Parameters" panel holding one editor per parameter, and
// "Submit" builds the document again with the edited values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.Parameters
{
    /// <summary>A named report value; conditions read it as [Parameters.Name].</summary>
    public class Parameter : Component
    {
        private object value;

        public Parameter()
        {
            Type = typeof(string);
            Visible = true;
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public Type Type { get; set; }
        public bool Visible { get; set; }

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>The value as the designer writes it ("True", "12"), read as Type.</summary>
        public string ValueInfo
        {
            get { return Convert.ToString(value, CultureInfo.InvariantCulture); }
            set { this.value = Type == typeof(string) ? value : Convert.ChangeType(value, Type, CultureInfo.InvariantCulture); }
        }
    }

    public class ParameterCollection : List<Parameter>
    {
        public Parameter this[string name]
        {
            get { return this.FirstOrDefault(p => p.Name == name); }
        }
    }

    /// <summary>A parameter and the editor the preview's parameters panel shows for it.</summary>
    public class ParameterInfo
    {
        public ParameterInfo(Parameter parameter, Control editor)
        {
            Parameter = parameter;
            Editor = editor;
        }

        public Parameter Parameter { get; private set; }
        public Control Editor { get; set; }
    }

    public class ParametersRequestEventArgs : EventArgs
    {
        public ParametersRequestEventArgs(ParameterInfo[] parametersInformation)
        {
            ParametersInformation = parametersInformation;
        }

        public ParameterInfo[] ParametersInformation { get; private set; }
    }
}

namespace DevExpress.XtraReports.UI
{
    /// <summary>Shows a report in a preview window, modal or not.</summary>
    public class ReportPrintTool
    {
        private readonly XtraReport report;

        public ReportPrintTool(XtraReport report)
        {
            this.report = report;
            PreviewForm = new PrintPreviewFormEx();
            PreviewForm.Text = string.IsNullOrEmpty(report.Name) ? report.GetType().Name : report.Name;
        }

        public PrintPreviewFormEx PreviewForm { get; private set; }

        public void ShowPreview()
        {
            Prepare();
            PreviewForm.Show();
        }

        public void ShowPreviewDialog()
        {
            Prepare();
            PreviewForm.ShowDialog();
        }

        /// <summary>Fills the preview: the parameters panel (when the report has visible
        /// parameters; the report's handlers may swap the editors) and the document's text.</summary>
        private void Prepare()
        {
            List<ParameterInfo> infos = new List<ParameterInfo>();
            foreach (Parameter parameter in report.Parameters.Where(p => p.Visible))
            {
                Control editor;
                if (parameter.Type == typeof(bool))
                    editor = new CheckEdit { Text = parameter.Description, Checked = parameter.Value is bool && (bool)parameter.Value };
                else
                    editor = new TextBox { Text = Convert.ToString(parameter.Value, CultureInfo.CurrentCulture) };
                infos.Add(new ParameterInfo(parameter, editor));
            }
            if (infos.Count > 0)
            {
                report.RaiseParametersRequestBeforeShow(new ParametersRequestEventArgs(infos.ToArray()));
                DockPanel panel = new DockPanel { Text = "Parameters", Dock = DockStyle.Left, Width = 200 };
                FlowLayoutPanel editors = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
                foreach (ParameterInfo info in infos)
                {
                    editors.Controls.Add(new Label { Text = info.Parameter.Description, AutoSize = true });
                    editors.Controls.Add(info.Editor);
                }
                Button submit = new Button { Text = "Submit" };
                submit.Click += (sender, e) =>
                {
                    foreach (ParameterInfo info in infos)
                        info.Parameter.Value = EditorValue(info);
                    PreviewForm.PrintControl.Lines = report.CreateDocument().ToArray();
                };
                editors.Controls.Add(submit);
                panel.Controls.Add(editors);
                PreviewForm.PrintControl.DockManager.Panels.Add(panel);
                PreviewForm.Controls.Add(panel);
            }
            PreviewForm.PrintControl.Lines = report.CreateDocument().ToArray();
        }

        private static object EditorValue(ParameterInfo info)
        {
            CheckEdit check = info.Editor as CheckEdit;
            if (check != null)
                return check.Checked;
            if (info.Parameter.Type == typeof(string))
                return info.Editor.Text;
            return Convert.ChangeType(info.Editor.Text, info.Parameter.Type, CultureInfo.CurrentCulture);
        }
    }
}

namespace DevExpress.XtraPrinting.Preview
{
    /// <summary>The preview window: the document's text in PrintControl, docked panels beside it.</summary>
    public class PrintPreviewFormEx : Form
    {
        public PrintPreviewFormEx()
        {
            Size = new Size(900, 900);
            PrintControl = new PrintControl();
            Controls.Add(PrintControl);
        }

        public PrintControl PrintControl { get; private set; }
    }

    /// <summary>Shows the document's lines read-only.</summary>
    public class PrintControl : TextBox
    {
        public PrintControl()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Both;
            WordWrap = false;
            Dock = DockStyle.Fill;
            Font = new Font(FontFamily.GenericMonospace, 9F);
            DockManager = new DockManager();
        }

        public DockManager DockManager { get; private set; }
    }
}
