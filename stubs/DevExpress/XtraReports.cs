// Stand-in for DevExpress XtraReports (DevExpress.XtraReports.UI, and the ObjectDataSource of
// DevExpress.DataAccess.ObjectBinding that reports bind to). A plain report model: bands hold
// controls, controls hold text or bind it from the data source, formatting rules hide controls,
// BeforePrint events run. Its "document" is the text the controls hold or bind to, band by band and
// row by row of the data source (see ReportTextWriter in XtraReportsDocument.cs); preview, print
// and the exports show that text. No page layout is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;

namespace DevExpress.XtraReports.UI
{
    /// <summary>Base of every report element. Enumerating a control yields its child controls
    /// (a table's rows, a row's cells, a band's controls, a report's bands).</summary>
    public class XRControl : Component, IEnumerable, ISupportInitialize
    {
        private float? width;
        private int initDepth;

        public XRControl()
        {
            Controls = new XRControlCollection(this);
            DataBindings = new XRBindingCollection();
            FormattingRules = new FormattingRuleCollection();
            StylePriority = new StylePriority();
            Visible = true;
            Text = "";
        }

        public string Name { get; set; }
        public virtual string Text { get; set; }
        public float Dpi { get; set; }
        public double Weight { get; set; }
        public string StyleName { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public float BorderWidth { get; set; }
        public BorderSide Borders { get; set; }
        public BorderDashStyle BorderDashStyle { get; set; }
        public PaddingInfo Padding { get; set; }
        public SizeF SizeF { get; set; }
        public PointFloat LocationFloat { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public bool Visible { get; set; }
        public bool KeepTogether { get; set; }
        public bool CanShrink { get; set; }
        public bool CanGrow { get; set; }
        public bool Multiline { get; set; }
        public object Tag { get; set; }
        public string EvenStyleName { get; set; }
        public string OddStyleName { get; set; }
        public StylePriority StylePriority { get; private set; }

        public virtual float HeightF
        {
            get { return SizeF.Height; }
            set { SizeF = new SizeF(SizeF.Width, value); }
        }

        /// <summary>Width in report units; a control set to width 0 is collapsed and prints
        /// nothing.</summary>
        public int Width
        {
            get { return (int)(width ?? SizeF.Width); }
            set { width = value; }
        }

        public float WidthF
        {
            get { return width ?? SizeF.Width; }
            set { width = value; }
        }

        public int Height
        {
            get { return (int)HeightF; }
            set { HeightF = value; }
        }

        public Size Size
        {
            get { return new Size(Width, Height); }
            set { SizeF = value; width = null; }
        }

        public PointF LocationF
        {
            get { return LocationFloat.ToPointF(); }
            set { LocationFloat = new PointFloat(value.X, value.Y); }
        }

        public Point Location
        {
            get { return Point.Round(LocationF); }
            set { LocationF = value; }
        }

        public float TopF
        {
            get { return LocationFloat.Y; }
            set { LocationFloat = new PointFloat(LocationFloat.X, value); }
        }

        public int Top
        {
            get { return (int)TopF; }
            set { TopF = value; }
        }

        public int Left
        {
            get { return (int)LocationFloat.X; }
            set { LocationFloat = new PointFloat(value, LocationFloat.Y); }
        }

        public VerticalAnchorStyles AnchorVertical { get; set; }

        internal bool IsCollapsed
        {
            get { return width.HasValue && width.Value <= 0; }
        }

        public XRControl Parent { get; internal set; }
        public XRControlCollection Controls { get; private set; }
        public XRBindingCollection DataBindings { get; private set; }
        public FormattingRuleCollection FormattingRules { get; private set; }

        /// <summary>The report the control belongs to.</summary>
        public XtraReport Report
        {
            get
            {
                XRControl control = this;
                while (control != null && !(control is XtraReport))
                    control = control.Parent;
                return (XtraReport)control;
            }
        }

        public event PrintEventHandler BeforePrint;

        /// <summary>Raises BeforePrint; returns false when a handler cancelled printing.</summary>
        internal bool RaiseBeforePrint()
        {
            PrintEventArgs e = new PrintEventArgs();
            PrintEventHandler handler = BeforePrint;
            if (handler != null)
                handler(this, e);
            return !e.Cancel;
        }

        public IEnumerator GetEnumerator()
        {
            return Controls.GetEnumerator();
        }

        public void BeginInit()
        {
            initDepth++;
        }

        public void EndInit()
        {
            if (initDepth > 0)
                initDepth--;
        }
    }

    public class XRControlCollection : IEnumerable<XRControl>
    {
        private readonly List<XRControl> items = new List<XRControl>();
        private readonly XRControl owner;

        public XRControlCollection(XRControl owner)
        {
            this.owner = owner;
        }

        public int Count { get { return items.Count; } }
        public XRControl this[int index] { get { return items[index]; } }

        public XRControl this[string name]
        {
            get { return items.FirstOrDefault(c => c.Name == name); }
        }

        public void Add(XRControl control)
        {
            control.Parent = owner;
            items.Add(control);
        }

        public void AddRange(XRControl[] controls)
        {
            foreach (XRControl control in controls)
                Add(control);
        }

        public bool Remove(XRControl control)
        {
            if (!items.Remove(control))
                return false;
            control.Parent = null;
            return true;
        }

        public IEnumerator<XRControl> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>A typed view on an owner's child controls (a table's rows, a report's bands).</summary>
    public class XRControlCollection<T> : IEnumerable<T> where T : XRControl
    {
        private readonly XRControl owner;

        internal XRControlCollection(XRControl owner)
        {
            this.owner = owner;
        }

        private IEnumerable<T> Items
        {
            get { return owner.Controls.OfType<T>(); }
        }

        public int Count { get { return Items.Count(); } }
        public T this[int index] { get { return Items.ElementAt(index); } }

        public void Add(T item)
        {
            owner.Controls.Add(item);
        }

        public void AddRange(T[] items)
        {
            foreach (T item in items)
                owner.Controls.Add(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class StylePriority
    {
        public bool UseBorders { get; set; }
        public bool UsePadding { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextAlignment { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderWidth { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseBorderDashStyle { get; set; }
    }

    /// <summary>Binds a control property ("Text", "Rtf", "Image") to a field path of the data
    /// source, e.g. "Resources.Articles.Date", with an optional format such as "{0:d}".</summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember)
            : this(propertyName, dataSource, dataMember, null)
        {
        }

        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            DataMember = dataMember;
            FormatString = formatString;
        }

        public string PropertyName { get; private set; }
        public object DataSource { get; private set; }
        public string DataMember { get; private set; }
        public string FormatString { get; set; }
    }

    public class XRBindingCollection : List<XRBinding>
    {
        public void Add(string propertyName, object dataSource, string dataMember)
        {
            Add(new XRBinding(propertyName, dataSource, dataMember));
        }
    }

    /// <summary>Shows or hides the controls it is attached to when its Condition holds for the
    /// current data row. Conditions use the report expression forms the reports write:
    /// [Field], [List].Count(), IsNull(), IsNullOrEmpty(), !, &amp;&amp;, ||, comparisons.</summary>
    public class FormattingRule : Component
    {
        public FormattingRule()
        {
            Formatting = new Formatting();
        }

        public string Name { get; set; }
        public string Condition { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public Formatting Formatting { get; private set; }
    }

    public class Formatting
    {
        public Formatting()
        {
            Visible = DefaultBoolean.Default;
        }

        public DefaultBoolean Visible { get; set; }
        public Color BackColor { get; set; }
    }

    public class FormattingRuleCollection : List<FormattingRule>
    {
    }

    public class FormattingRuleSheet : List<FormattingRule>
    {
    }

    public class XRControlStyle : Component
    {
        public string Name { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public float BorderWidth { get; set; }
        public BorderSide Borders { get; set; }
        public BorderDashStyle BorderDashStyle { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
    }

    public class XRControlStyleSheet : List<XRControlStyle>
    {
        public XRControlStyle this[string name]
        {
            get { return this.FirstOrDefault(s => s.Name == name); }
        }
    }

    public enum VerticalAnchorStyles
    {
        None,
        Top,
        Bottom,
        Both
    }

    public class XRLabel : XRControl
    {
        public bool AutoWidth { get; set; }
    }

    /// <summary>A check box; it prints [x] or [ ].</summary>
    public class XRCheckBox : XRControl
    {
        public bool Checked { get; set; }

        public override string Text
        {
            get { return (Checked ? "[x] " : "[ ] ") + base.Text; }
            set { base.Text = value; }
        }
    }

    /// <summary>Starts a new page (the text document has no pages; it prints nothing).</summary>
    public class XRPageBreak : XRControl
    {
    }

    /// <summary>A container of controls; it prints the text of the controls it holds.</summary>
    public class XRPanel : XRControl
    {
    }

    public class XRTableCell : XRLabel
    {
    }

    public class XRTableRow : XRControl
    {
        public XRTableRow()
        {
            Cells = new XRControlCollection<XRTableCell>(this);
        }

        public XRControlCollection<XRTableCell> Cells { get; private set; }
    }

    public class XRTable : XRControl
    {
        public XRTable()
        {
            Rows = new XRControlCollection<XRTableRow>(this);
        }

        public XRControlCollection<XRTableRow> Rows { get; private set; }
        public PaddingInfo SnapLineMargin { get; set; }
    }

    /// <summary>Rich text; its printed text is the plain text of Rtf.</summary>
    public class XRRichText : XRControl
    {
        private string rtf = "";

        public string Rtf
        {
            get { return rtf; }
            set { rtf = value ?? ""; }
        }

        public string SerializableRtfString
        {
            get { return Rtf; }
            set { Rtf = value; }
        }

        private string html;

        /// <summary>The text as HTML; it prints without its tags.</summary>
        public string Html
        {
            get { return html; }
            set { html = value; rtf = ""; }
        }

        public override string Text
        {
            get
            {
                if (html != null)
                    return System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(html.Replace("<br>", "\n"), "<[^>]*>", "")).Trim();
                return RtfText.ToPlainText(Rtf);
            }
            set { Rtf = value; html = null; }
        }
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        public string ImageUrl { get; set; }
        public ImageSizeMode Sizing { get; set; }
        public string NavigateUrl { get; set; }
    }

    public class XRPageInfo : XRControl
    {
        public string Format { get; set; }
        public PageInfo PageInfo { get; set; }
    }

    public class XRLine : XRControl
    {
        public System.Drawing.Drawing2D.DashStyle LineStyle { get; set; }
        public int LineWidth { get; set; }
        public LineDirection LineDirection { get; set; }
    }

    public enum LineDirection
    {
        Horizontal,
        Vertical,
        Slant,
        BackSlant
    }

    public enum XRColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }

    /// <summary>A field that groups (GroupHeaderBand.GroupFields) or sorts (DetailBand.SortFields)
    /// the rows of a report.</summary>
    public class GroupField
    {
        public GroupField()
        {
            SortOrder = XRColumnSortOrder.Ascending;
        }

        public GroupField(string fieldName, XRColumnSortOrder sortOrder)
        {
            FieldName = fieldName;
            SortOrder = sortOrder;
        }

        public string FieldName { get; set; }
        public XRColumnSortOrder SortOrder { get; set; }
    }

    public class GroupFieldCollection : List<GroupField>
    {
    }

    public enum PageBreak
    {
        None,
        BeforeBand,
        AfterBand
    }

    public enum MultiColumnMode
    {
        None,
        UseColumnCount
    }

    public class MultiColumn
    {
        public MultiColumnMode Mode { get; set; }
        public ColumnLayout Layout { get; set; }
        public int ColumnCount { get; set; }
    }

    public class Band : XRControl
    {
        public bool Expanded { get; set; }
        public PageBreak PageBreak { get; set; }
    }

    public class DetailBand : Band
    {
        public DetailBand()
        {
            MultiColumn = new MultiColumn();
            SortFields = new GroupFieldCollection();
        }

        public MultiColumn MultiColumn { get; private set; }
        /// <summary>Sort the rows, after the group fields.</summary>
        public GroupFieldCollection SortFields { get; private set; }
    }

    public class TopMarginBand : Band
    {
    }

    public class BottomMarginBand : Band
    {
    }

    public class PageHeaderBand : Band
    {
    }

    public class PageFooterBand : Band
    {
    }

    public class ReportHeaderBand : Band
    {
    }

    public class ReportFooterBand : Band
    {
    }

    /// <summary>Prints above each run of rows that share the values of its GroupFields and of those
    /// of the headers around it (higher Level); without GroupFields, once above all rows. The rows
    /// are sorted by the group fields, outermost first.</summary>
    public class GroupHeaderBand : Band
    {
        public GroupHeaderBand()
        {
            GroupFields = new GroupFieldCollection();
        }

        public int Level { get; set; }
        public GroupFieldCollection GroupFields { get; private set; }
    }

    /// <summary>Prints below each group of the header of its Level (below all rows when that
    /// header has no GroupFields).</summary>
    public class GroupFooterBand : Band
    {
        public int Level { get; set; }
    }

    public class ReportPrintOptions
    {
        public ReportPrintOptions()
        {
            PrintOnEmptyDataSource = true;
        }

        public bool PrintOnEmptyDataSource { get; set; }
    }

    /// <summary>A band holding bands of its own, repeated for each row of DataSource/DataMember.</summary>
    public class XtraReportBase : Band
    {
        public XtraReportBase()
        {
            Bands = new XRControlCollection<Band>(this);
            ReportPrintOptions = new ReportPrintOptions();
        }

        public XRControlCollection<Band> Bands { get; private set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public ReportPrintOptions ReportPrintOptions { get; private set; }

        internal object currentRow;

        /// <summary>The data row being printed (valid inside BeforePrint handlers); for rows of a
        /// DataTable, its DataRowView.</summary>
        public object GetCurrentRow()
        {
            return currentRow;
        }
    }

    /// <summary>A sub-report over a list of the report's data (DataMember, e.g. "Tasks"); sub-reports
    /// of one parent print in the order of Level.</summary>
    public class DetailReportBand : XtraReportBase
    {
        public int Level { get; set; }
    }

    public class PrinterSettingsUsing
    {
        public bool UsePaperKind { get; set; }
        public bool UseMargins { get; set; }
    }

    /// <summary>The report. Its document is built from the data source on each preview, print or
    /// export.</summary>
    public class XtraReport : XtraReportBase
    {
        public XtraReport()
        {
            StyleSheet = new XRControlStyleSheet();
            FormattingRuleSheet = new FormattingRuleSheet();
            Watermark = new Watermark();
            ComponentStorage = new List<IComponent>();
            DefaultPrinterSettingsUsing = new PrinterSettingsUsing();
            Margins = new Margins(100, 100, 100, 100);
            PaperKind = PaperKind.A4;
        }

        public Margins Margins { get; set; }
        public int PageHeight { get; set; }
        public int PageWidth { get; set; }
        public PaperKind PaperKind { get; set; }
        public string Version { get; set; }
        public XRControlStyleSheet StyleSheet { get; private set; }
        public FormattingRuleSheet FormattingRuleSheet { get; private set; }
        public Watermark Watermark { get; private set; }
        public List<IComponent> ComponentStorage { get; private set; }
        public PrinterSettingsUsing DefaultPrinterSettingsUsing { get; private set; }
        public DevExpress.XtraReports.Parameters.ParameterCollection Parameters { get; } = new DevExpress.XtraReports.Parameters.ParameterCollection();
        public bool RequestParameters { get; set; }

        /// <summary>Raised by the preview before it shows the parameters panel.</summary>
        public event EventHandler<DevExpress.XtraReports.Parameters.ParametersRequestEventArgs> ParametersRequestBeforeShow;

        internal void RaiseParametersRequestBeforeShow(DevExpress.XtraReports.Parameters.ParametersRequestEventArgs e)
        {
            EventHandler<DevExpress.XtraReports.Parameters.ParametersRequestEventArgs> handler = ParametersRequestBeforeShow;
            if (handler != null)
                handler(this, e);
        }

        public bool Landscape { get; set; }

        /// <summary>Builds the report's document: the lines of text its controls print.</summary>
        public IList<string> CreateDocument()
        {
            return new ReportTextWriter(this).Write();
        }

        public void ShowPreview()
        {
            ReportPreviewForm.Create(this).Show();
        }

        public void Print()
        {
            ReportExport.Print(this, CreateDocument());
        }

        public void ExportToText(Stream stream)
        {
            ReportExport.WriteText(stream, CreateDocument());
        }

        public void ExportToText(string path)
        {
            using (FileStream stream = File.Create(path))
                ExportToText(stream);
        }

        public void ExportToPdf(Stream stream)
        {
            ReportExport.WritePdf(stream, CreateDocument());
        }

        public void ExportToPdf(string path)
        {
            using (FileStream stream = File.Create(path))
                ExportToPdf(stream);
        }

        public void ExportToHtml(string path)
        {
            using (FileStream stream = File.Create(path))
                ReportExport.WriteHtml(stream, CreateDocument());
        }

        public void ExportToRtf(string path)
        {
            using (FileStream stream = File.Create(path))
                ReportExport.WriteRtf(stream, CreateDocument());
        }
    }

}

namespace DevExpress.DataAccess.ObjectBinding
{
    /// <summary>Hands a report the objects in DataSource (a list, one object, or at design time
    /// only a Type, which gives no rows).</summary>
    public class ObjectDataSource : Component, ISupportInitialize
    {
        private int initDepth;

        public ObjectDataSource()
        {
        }

        public ObjectDataSource(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public string Name { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }

        public void BeginInit()
        {
            initDepth++;
        }

        public void EndInit()
        {
            if (initDepth > 0)
                initDepth--;
        }
    }
}
