// Stand-in for the DevExpress XtraReports document engine (preview, printing, export): walks a
// report's bands row by row of its data source, applies bindings, formatting rules and BeforePrint
// handlers, and collects the text the controls print. Preview shows those lines in a window,
// Print sends them to the printer, the exports write them as text, HTML, RTF or a plain PDF.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    internal sealed class ReportTextWriter
    {
        private sealed class Frame
        {
            public string Member;
            public object Row;
        }

        private readonly XtraReport report;
        private readonly List<string> lines = new List<string>();
        private readonly List<Frame> frames = new List<Frame>();
        private int page;
        private int pageCount;

        public ReportTextWriter(XtraReport report)
        {
            this.report = report;
        }

        public IList<string> Write()
        {
            IList rows = RowsOf(report.DataSource, report.DataMember);
            pageCount = Math.Max(rows.Count, 1);
            // The watermark becomes one text line at the top of the output, whereas XtraReports
            // draws it across every page.
            if (!string.IsNullOrEmpty(report.Watermark.Text))
                lines.Add("*** " + report.Watermark.Text + " ***");
            Band[] bands = report.Bands.ToArray();
            WriteBands(bands.OfType<ReportHeaderBand>(), rows.Count > 0 ? rows[0] : null, "");
            if (rows.Count == 0 && report.DataSource == null)
                rows = new object[] { null };
            rows = Sorted(rows, bands);
            for (int i = 0; i < rows.Count; i++)
            {
                object row = rows[i];
                // page counts data rows, not pages: each row is one page here, so XRPageInfo
                // prints the row's number over the row count. XtraReports numbers the pages its
                // layout actually produces.
                page++;
                Push("", row);
                report.currentRow = row;
                // Margin bands and page header and footer bands print once around every data row.
                // XtraReports prints them once per laid-out page, however many rows that page
                // holds.
                WriteBands(bands.Where(b => b is TopMarginBand || b is PageHeaderBand), null, null);
                WriteBands(GroupHeadersAt(bands, rows, i), null, null);
                WriteBands(bands.OfType<DetailBand>(), null, null);
                WriteDetailReports(bands.OfType<DetailReportBand>());
                WriteBands(GroupFootersAt(bands, rows, i), null, null);
                WriteBands(bands.Where(b => b is PageFooterBand || b is BottomMarginBand), null, null);
                frames.RemoveAt(frames.Count - 1);
            }
            WriteBands(bands.OfType<ReportFooterBand>(), null, null);
            report.currentRow = null;
            return lines;
        }

        private void Push(string member, object row)
        {
            frames.Add(new Frame { Member = member ?? "", Row = row });
        }

        /// <summary>Writes bands in the current row (or, when row is given, in that row).</summary>
        private void WriteBands(IEnumerable<Band> bands, object row, string member)
        {
            foreach (Band band in bands.ToList())
            {
                if (row != null)
                    Push(member, row);
                if (IsShown(band))
                    WriteControls(band);
                if (row != null)
                    frames.RemoveAt(frames.Count - 1);
            }
        }

        private void WriteDetailReports(IEnumerable<DetailReportBand> detailReports)
        {
            foreach (DetailReportBand detailReport in detailReports.OrderBy(d => d.Level).ToList())
            {
                if (!IsShown(detailReport))
                    continue;
                string member = detailReport.DataMember ?? "";
                IList rows;
                if (detailReport.DataSource != null && !SameSource(detailReport.DataSource, report.DataSource)
                    && !IsDesignTimeBinding(detailReport.DataSource))
                    rows = RowsOf(detailReport.DataSource, member);
                else if (member.Length == 0)
                {
                    rows = new[] { Current.Row };
                    member = Current.Member;
                }
                else
                    rows = ListOf(Resolve(member, true));
                if (rows.Count == 0 && !detailReport.ReportPrintOptions.PrintOnEmptyDataSource)
                    continue;
                Band[] bands = detailReport.Bands.ToArray();
                rows = Sorted(rows, bands);
                WriteBands(bands.OfType<ReportHeaderBand>(), rows.Count > 0 ? rows[0] : null, member);
                for (int i = 0; i < rows.Count; i++)
                {
                    Push(member, rows[i]);
                    detailReport.currentRow = rows[i];
                    WriteBands(GroupHeadersAt(bands, rows, i), null, null);
                    WriteBands(bands.OfType<DetailBand>(), null, null);
                    WriteDetailReports(bands.OfType<DetailReportBand>());
                    WriteBands(GroupFootersAt(bands, rows, i), null, null);
                    frames.RemoveAt(frames.Count - 1);
                }
                detailReport.currentRow = null;
                WriteBands(bands.OfType<ReportFooterBand>(), null, null);
            }
        }

        /// <summary>The group headers that start at row i, outermost (highest Level) first: one
        /// without group fields above the first row only, one with group fields also where its
        /// group's values differ from those of the row before.</summary>
        private static IEnumerable<Band> GroupHeadersAt(Band[] bands, IList rows, int i)
        {
            return bands.OfType<GroupHeaderBand>().OrderByDescending(g => g.Level)
                .Where(g => i == 0 || (g.GroupFields.Count > 0 && !SameGroup(bands, g, rows[i - 1], rows[i])));
        }

        /// <summary>The group footers that end at row i, innermost (lowest Level) first.</summary>
        private static IEnumerable<Band> GroupFootersAt(Band[] bands, IList rows, int i)
        {
            return bands.OfType<GroupFooterBand>().OrderBy(f => f.Level).Where(f =>
            {
                if (i == rows.Count - 1)
                    return true;
                GroupHeaderBand header = bands.OfType<GroupHeaderBand>().FirstOrDefault(g => g.Level == f.Level && g.GroupFields.Count > 0);
                return header != null && !SameGroup(bands, header, rows[i], rows[i + 1]);
            });
        }

        /// <summary>Two rows are in one group of a header when they agree on its group fields and
        /// on those of the headers around it.</summary>
        private static bool SameGroup(Band[] bands, GroupHeaderBand header, object a, object b)
        {
            return bands.OfType<GroupHeaderBand>().Where(g => g.Level >= header.Level).SelectMany(g => g.GroupFields)
                .All(f => CompareValues(ValueOf(a, f.FieldName), ValueOf(b, f.FieldName)) == 0);
        }

        /// <summary>The rows ordered by the group fields, outermost first, then by the detail
        /// band's sort fields.</summary>
        private static IList Sorted(IList rows, Band[] bands)
        {
            List<GroupField> fields = bands.OfType<GroupHeaderBand>().OrderByDescending(g => g.Level).SelectMany(g => g.GroupFields)
                .Concat(bands.OfType<DetailBand>().SelectMany(d => d.SortFields))
                .Where(f => f.SortOrder != XRColumnSortOrder.None).ToList();
            if (fields.Count == 0)
                return rows;
            Comparison<object> compare = (a, b) =>
            {
                foreach (GroupField field in fields)
                {
                    int order = CompareValues(ValueOf(a, field.FieldName), ValueOf(b, field.FieldName));
                    if (order != 0)
                        return field.SortOrder == XRColumnSortOrder.Descending ? -order : order;
                }
                return 0;
            };
            // OrderBy keeps rows that compare equal in their order.
            return rows.Cast<object>().OrderBy(r => r, Comparer<object>.Create(compare)).ToList();
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null || b == null)
                return a == null ? (b == null ? 0 : -1) : 1;
            if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string) && !(a is DateTime) && !(b is DateTime))
                return Convert.ToDecimal(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(b, CultureInfo.InvariantCulture));
            if (a is DateTime && b is DateTime)
                return ((DateTime)a).CompareTo((DateTime)b);
            return string.CompareOrdinal(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture));
        }

        private static bool SameSource(object a, object b)
        {
            return ReferenceEquals(a, b) || (a is ObjectDataSource && b is ObjectDataSource
                && ReferenceEquals(((ObjectDataSource)a).DataSource, ((ObjectDataSource)b).DataSource));
        }

        /// <summary>A BindingSource that only names the row type (the designer's binding): a sub-report
        /// on it reads its DataMember from the report's current row, whatever data the report was
        /// given.</summary>
        private static bool IsDesignTimeBinding(object dataSource)
        {
            BindingSource binding = dataSource as BindingSource;
            return binding != null && binding.DataSource is Type;
        }

        private Frame Current
        {
            get { return frames.Count > 0 ? frames[frames.Count - 1] : new Frame { Member = "", Row = null }; }
        }

        private void WriteControls(XRControl parent)
        {
            foreach (XRControl control in parent.Controls.ToList())
            {
                if (control is Band)
                    continue;
                if (control is XRTable)
                {
                    if (!IsShown(control))
                        continue;
                    foreach (XRTableRow tableRow in ((XRTable)control).Rows.ToList())
                    {
                        if (!IsShown(tableRow))
                            continue;
                        List<string> cells = new List<string>();
                        foreach (XRTableCell cell in tableRow.Cells.ToList())
                        {
                            string text = IsShown(cell) ? CellText(cell) : null;
                            if (!string.IsNullOrEmpty(text))
                                cells.Add(text);
                        }
                        if (cells.Count > 0)
                            lines.AddRange(string.Join(" | ", cells).Replace("\r\n", "\n").Split('\n'));
                    }
                }
                else if (IsShown(control))
                {
                    string text = TextOf(control);
                    if (!string.IsNullOrEmpty(text))
                        lines.AddRange(text.Replace("\r\n", "\n").Split('\n'));
                    if (!(control is XRTableRow) && !(control is XRLabel))
                        WriteControls(control);
                }
            }
        }

        /// <summary>A cell's text and the texts of the controls placed in it.</summary>
        private string CellText(XRTableCell cell)
        {
            List<string> texts = new List<string> { TextOf(cell) };
            foreach (XRControl control in cell.Controls.ToList())
            {
                if (IsShown(control))
                    texts.Add(TextOf(control));
            }
            return string.Join(" ", texts.Where(t => !string.IsNullOrEmpty(t)));
        }

        private string TextOf(XRControl control)
        {
            if (control is XRPictureBox)
                return ((XRPictureBox)control).Image != null ? "[" + (control.Name ?? "image") + "]" : "";
            if (control is XRLine)
                return "----------";
            XRPageInfo pageInfo = control as XRPageInfo;
            if (pageInfo != null)
            {
                if (pageInfo.PageInfo == PageInfo.DateTime)
                    return string.Format(CultureInfo.CurrentCulture, string.IsNullOrEmpty(pageInfo.Format) ? "{0}" : pageInfo.Format, DateTime.Now);
                return string.Format(CultureInfo.CurrentCulture, string.IsNullOrEmpty(pageInfo.Format) ? "{0} / {1}" : pageInfo.Format, page, pageCount).Trim();
            }
            if (control is XRLabel)
                return MergeFields(control.Text);
            return control.Text;
        }

        /// <summary>Replaces each [Field] in a label's text by that field of the current row.</summary>
        private string MergeFields(string text)
        {
            if (string.IsNullOrEmpty(text) || text.IndexOf('[') < 0)
                return text;
            return System.Text.RegularExpressions.Regex.Replace(text, @"\[([A-Za-z0-9_.]+)\]",
                m => Convert.ToString(Resolve(m.Groups[1].Value, false), CultureInfo.CurrentCulture));
        }

        /// <summary>Applies the control's bindings, then its formatting rules and BeforePrint
        /// handlers; true when the control prints.</summary>
        private bool IsShown(XRControl control)
        {
            if (control.IsCollapsed)
                return false;
            foreach (XRBinding binding in control.DataBindings)
                ApplyBinding(control, binding);
            bool visible = control.Visible;
            foreach (FormattingRule rule in control.FormattingRules)
            {
                // Only a rule's Visible setting is honoured. The colours, fonts and other
                // appearance settings that a DevExpress formatting rule applies are ignored.
                if (rule.Formatting.Visible == DefaultBoolean.Default || string.IsNullOrEmpty(rule.Condition))
                    continue;
                if (ConditionHolds(rule))
                    visible = rule.Formatting.Visible == DefaultBoolean.True;
            }
            if (!visible)
                return false;
            return control.RaiseBeforePrint();
        }

        private bool ConditionHolds(FormattingRule rule)
        {
            Func<string, object> field = name => Resolve(name, false);
            if (!string.IsNullOrEmpty(rule.DataMember))
            {
                // The rule reads the row of its data member: the one being printed, or else the
                // first row of that list.
                Frame frame = frames.LastOrDefault(f => f.Member == rule.DataMember);
                object row = frame != null ? frame.Row : ListOf(Resolve(rule.DataMember, true)).Cast<object>().FirstOrDefault();
                if (row != null)
                    field = name => ValueOf(row, name) ?? Resolve(name, false);
            }
            if (rule.Condition.Contains("[Parameters."))
            {
                // [Parameters.Name] reads the value of the report's parameter Name.
                Func<string, object> rowField = field;
                field = name => name.StartsWith("Parameters.", StringComparison.Ordinal)
                    ? ParameterValue(name.Substring("Parameters.".Length)) : rowField(name);
            }
            return ReportCondition.IsTrue(new ReportCondition(rule.Condition, field).Evaluate());
        }

        private object ParameterValue(string name)
        {
            DevExpress.XtraReports.Parameters.Parameter parameter = report.Parameters[name];
            return parameter != null ? parameter.Value : null;
        }

        private void ApplyBinding(XRControl control, XRBinding binding)
        {
            object value = Resolve(binding.DataMember ?? "", false);
            if (binding.PropertyName == "Image" && control is XRPictureBox)
            {
                ((XRPictureBox)control).Image = value as Image;
                return;
            }
            string text;
            if (value == null)
                text = "";
            else if (!string.IsNullOrEmpty(binding.FormatString))
                text = string.Format(CultureInfo.CurrentCulture, binding.FormatString, value);
            else
                text = Convert.ToString(value, CultureInfo.CurrentCulture);
            if (binding.PropertyName == "Rtf" && control is XRRichText)
                ((XRRichText)control).Rtf = text;
            else if (binding.PropertyName == "Text")
                control.Text = text;
            else
            {
                PropertyInfo property = control.GetType().GetProperty(binding.PropertyName);
                if (property != null && property.CanWrite && property.PropertyType.IsInstanceOfType(value))
                    property.SetValue(control, value, null);
            }
        }

        /// <summary>Reads a field path ("Resources.Articles.Date") from the innermost row whose data
        /// member it extends, or else from the current row and then the rows around it.</summary>
        private object Resolve(string path, bool wantList)
        {
            for (int i = frames.Count - 1; i >= 0; i--)
            {
                string member = frames[i].Member;
                if (member.Length > 0 && (path == member || path.StartsWith(member + ".", StringComparison.Ordinal)))
                {
                    string rest = path.Length == member.Length ? "" : path.Substring(member.Length + 1);
                    return rest.Length == 0 ? frames[i].Row : ValueOf(frames[i].Row, rest, wantList);
                }
            }
            for (int i = frames.Count - 1; i >= 0; i--)
            {
                object value = ValueOf(frames[i].Row, path, wantList);
                if (value != null)
                    return value;
            }
            return null;
        }

        private static object ValueOf(object row, string path)
        {
            return ValueOf(row, path, false);
        }

        /// <summary>Follows a dotted property path. A list met on the way gives its items' values
        /// (all of them when a list is wanted, else the first one's).</summary>
        private static object ValueOf(object row, string path, bool wantList)
        {
            if (row == null)
                return null;
            if (path.Length == 0)
                return row;
            int dot = path.IndexOf('.');
            string name = dot < 0 ? path : path.Substring(0, dot);
            string rest = dot < 0 ? "" : path.Substring(dot + 1);
            object value;
            if (row is System.Data.DataRowView)
                row = ((System.Data.DataRowView)row).Row;
            if (row is System.Data.DataRow)
            {
                System.Data.DataRow dataRow = (System.Data.DataRow)row;
                value = dataRow.Table.Columns.Contains(name) && dataRow[name] != DBNull.Value ? dataRow[name] : null;
            }
            else
            {
                PropertyInfo property = row.GetType().GetProperty(name);
                if (property == null)
                    return null;
                try
                {
                    value = property.GetValue(row, null);
                }
                catch (TargetInvocationException)
                {
                    // A field whose getter fails (for example a look-up with no database)
                    // prints empty, as a field without value.
                    return null;
                }
            }
            if (rest.Length == 0)
                return value;
            if (value is IEnumerable && !(value is string))
            {
                List<object> values = new List<object>();
                foreach (object item in (IEnumerable)value)
                {
                    object itemValue = ValueOf(item, rest, wantList);
                    if (wantList && itemValue is IEnumerable && !(itemValue is string))
                        values.AddRange(((IEnumerable)itemValue).Cast<object>());
                    else if (itemValue != null)
                        values.Add(itemValue);
                }
                return wantList ? values : values.FirstOrDefault();
            }
            return ValueOf(value, rest, wantList);
        }

        private static IList ListOf(object value)
        {
            if (value == null || value is Type)
                return new object[0];
            if (value is System.Data.DataTable)
                return ((System.Data.DataTable)value).DefaultView.Cast<object>().ToList();
            if (value is IEnumerable && !(value is string))
                return ((IEnumerable)value).Cast<object>().ToList();
            return new[] { value };
        }

        private static IList RowsOf(object dataSource, string dataMember)
        {
            if (dataSource is ObjectDataSource)
                dataSource = ((ObjectDataSource)dataSource).DataSource;
            if (dataSource is System.Data.DataSet && !string.IsNullOrEmpty(dataMember))
                return ListOf(((System.Data.DataSet)dataSource).Tables[dataMember]);
            IList rows = ListOf(dataSource);
            if (string.IsNullOrEmpty(dataMember))
                return rows;
            List<object> items = new List<object>();
            foreach (object row in rows)
                items.AddRange(ListOf(ValueOf(row, dataMember, true)).Cast<object>());
            return items;
        }
    }

    /// <summary>Evaluates a formatting rule condition.</summary>
    internal sealed class ReportCondition
    {
        private readonly string text;
        private readonly Func<string, object> field;
        private int pos;

        public ReportCondition(string text, Func<string, object> field)
        {
            this.text = text ?? "";
            this.field = field;
        }

        public object Evaluate()
        {
            pos = 0;
            object value = Or();
            SkipSpace();
            if (pos < text.Length)
                throw new FormatException("Unexpected '" + text.Substring(pos) + "' in condition: " + text);
            return value;
        }

        public static bool IsTrue(object value)
        {
            return value is bool && (bool)value;
        }

        private object Or()
        {
            object value = And();
            while (Take("||") || TakeWord("or"))
            {
                object right = And();
                value = IsTrue(value) || IsTrue(right);
            }
            return value;
        }

        private object And()
        {
            object value = Unary();
            while (Take("&&") || TakeWord("and"))
            {
                object right = Unary();
                value = IsTrue(value) && IsTrue(right);
            }
            return value;
        }

        private object Unary()
        {
            if (!Peek("!=") && Take("!") || TakeWord("not"))
                return !IsTrue(Unary());
            object left = Primary();
            foreach (string op in new[] { "==", "!=", "<>", "<=", ">=", "=", "<", ">" })
            {
                if (Take(op))
                    return Compare(left, op, Primary());
            }
            return left;
        }

        private static bool Compare(object left, string op, object right)
        {
            int order;
            if (left == null || right == null)
                order = left == null && right == null ? 0 : (left == null ? -1 : 1);
            else if (IsNumber(left) && IsNumber(right))
                order = Convert.ToDecimal(left).CompareTo(Convert.ToDecimal(right));
            else
                order = string.Compare(Convert.ToString(left, CultureInfo.InvariantCulture), Convert.ToString(right, CultureInfo.InvariantCulture), StringComparison.Ordinal);
            switch (op)
            {
                case "==":
                case "=": return order == 0;
                case "!=":
                case "<>": return order != 0;
                case "<": return order < 0;
                case ">": return order > 0;
                case "<=": return order <= 0;
                default: return order >= 0;
            }
        }

        private static bool IsNumber(object value)
        {
            return value is int || value is long || value is decimal || value is double || value is float || value is short;
        }

        private object Primary()
        {
            SkipSpace();
            if (Take("("))
            {
                object value = Or();
                Expect(")");
                return value;
            }
            if (Take("["))
            {
                int end = text.IndexOf(']', pos);
                if (end < 0)
                    throw new FormatException("Missing ']' in condition: " + text);
                object value = field(text.Substring(pos, end - pos));
                pos = end + 1;
                if (Take(".Count"))
                {
                    Expect("(");
                    Expect(")");
                    return value is IEnumerable && !(value is string) ? ((IEnumerable)value).Cast<object>().Count() : 0;
                }
                return value;
            }
            if (Take("'"))
            {
                int end = text.IndexOf('\'', pos);
                if (end < 0)
                    throw new FormatException("Missing quote in condition: " + text);
                string value = text.Substring(pos, end - pos);
                pos = end + 1;
                return value;
            }
            int start = pos;
            if (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '-'))
            {
                pos++;
                while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
                    pos++;
                return decimal.Parse(text.Substring(start, pos - start), CultureInfo.InvariantCulture);
            }
            while (pos < text.Length && char.IsLetter(text[pos]))
                pos++;
            string word = text.Substring(start, pos - start);
            if (word.Equals("True", StringComparison.OrdinalIgnoreCase))
                return true;
            if (word.Equals("False", StringComparison.OrdinalIgnoreCase))
                return false;
            // Besides comparisons, and/or/not, literals, [Field] and [List].Count(), only IsNull
            // and IsNullOrEmpty are understood. Any other function, such as Iif, ends in
            // FormatException, though the DevExpress criteria language supports it.
            if (word.Length > 0 && Take("("))
            {
                object argument = Or();
                Expect(")");
                if (word == "IsNull")
                    return argument == null;
                if (word == "IsNullOrEmpty")
                    return argument == null || (argument is string && ((string)argument).Length == 0);
            }
            throw new FormatException("Unknown '" + word + "' in condition: " + text);
        }

        private void SkipSpace()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
                pos++;
        }

        private bool Peek(string token)
        {
            SkipSpace();
            return string.CompareOrdinal(text, pos, token, 0, token.Length) == 0;
        }

        private bool Take(string token)
        {
            if (!Peek(token))
                return false;
            pos += token.Length;
            return true;
        }

        private bool TakeWord(string word)
        {
            SkipSpace();
            if (pos + word.Length >= text.Length || string.Compare(text, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0
                || !char.IsWhiteSpace(text[pos + word.Length]))
                return false;
            pos += word.Length;
            return true;
        }

        private void Expect(string token)
        {
            if (!Take(token))
                throw new FormatException("Expected '" + token + "' in condition: " + text);
        }
    }

    /// <summary>Plain text of an RTF string (text that is no RTF is returned as it is).</summary>
    internal static class RtfText
    {
        public static string ToPlainText(string rtf)
        {
            if (string.IsNullOrEmpty(rtf) || !rtf.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal))
                return rtf ?? "";
            StringBuilder text = new StringBuilder();
            Stack<bool> skip = new Stack<bool>();
            bool skipping = false;
            Encoding ansi = Encoding.GetEncoding(1252);
            int i = 0;
            while (i < rtf.Length)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    skip.Push(skipping);
                    i++;
                    if (rtf.Length > i + 1 && rtf[i] == '\\' && rtf[i + 1] == '*')
                        skipping = true;
                    else
                    {
                        int end = i;
                        while (end < rtf.Length && (rtf[end] == '\\' || char.IsLetter(rtf[end])))
                            end++;
                        string word = rtf.Substring(i, end - i);
                        if (word == "\\fonttbl" || word == "\\colortbl" || word == "\\stylesheet" || word == "\\info" || word == "\\pict")
                            skipping = true;
                    }
                }
                else if (c == '}')
                {
                    skipping = skip.Count > 0 && skip.Pop();
                    i++;
                }
                else if (c == '\\')
                {
                    i++;
                    if (i >= rtf.Length)
                        break;
                    char next = rtf[i];
                    if (next == '\\' || next == '{' || next == '}')
                    {
                        if (!skipping)
                            text.Append(next);
                        i++;
                    }
                    else if (next == '\'')
                    {
                        if (!skipping && i + 2 < rtf.Length)
                            text.Append(ansi.GetString(new[] { byte.Parse(rtf.Substring(i + 1, 2), NumberStyles.HexNumber) }));
                        i += 3;
                    }
                    else if (char.IsLetter(next))
                    {
                        int start = i;
                        while (i < rtf.Length && char.IsLetter(rtf[i]))
                            i++;
                        string word = rtf.Substring(start, i - start);
                        int numberStart = i;
                        if (i < rtf.Length && rtf[i] == '-')
                            i++;
                        while (i < rtf.Length && char.IsDigit(rtf[i]))
                            i++;
                        string number = rtf.Substring(numberStart, i - numberStart);
                        if (i < rtf.Length && rtf[i] == ' ')
                            i++;
                        if (skipping)
                            continue;
                        if (word == "par" || word == "line")
                            text.Append('\n');
                        else if (word == "tab")
                            text.Append('\t');
                        else if (word == "u" && number.Length > 0)
                        {
                            text.Append((char)(short)int.Parse(number, CultureInfo.InvariantCulture));
                            if (i < rtf.Length && rtf[i] == '?')
                                i++;
                        }
                    }
                    else
                        i++;
                }
                else
                {
                    if (!skipping && c != '\r' && c != '\n')
                        text.Append(c);
                    i++;
                }
            }
            return text.ToString().Trim('\n', ' ');
        }
    }

    internal static class ReportExport
    {
        public static void WriteText(Stream stream, IList<string> lines)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(string.Join(Environment.NewLine, lines) + Environment.NewLine);
            stream.Write(bytes, 0, bytes.Length);
        }

        public static void WriteHtml(Stream stream, IList<string> lines)
        {
            // The HTML export is one paragraph per text line, without the table layout, fonts or
            // images of the DevExpress HTML export.
            StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body>\n");
            foreach (string line in lines)
                html.Append("<p>").Append(System.Net.WebUtility.HtmlEncode(line)).Append("</p>\n");
            html.Append("</body></html>\n");
            byte[] bytes = new UTF8Encoding(false).GetBytes(html.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        public static void WriteRtf(Stream stream, IList<string> lines)
        {
            // The RTF export likewise writes one Arial paragraph per text line instead of the
            // report's laid-out pages.
            StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\f0\\fs18\n");
            foreach (string line in lines)
            {
                foreach (char c in line)
                {
                    if (c == '\\' || c == '{' || c == '}')
                        rtf.Append('\\').Append(c);
                    else if (c > 127)
                        rtf.Append("\\u").Append((int)(short)c).Append('?');
                    else
                        rtf.Append(c);
                }
                rtf.Append("\\par\n");
            }
            rtf.Append("}");
            byte[] bytes = Encoding.ASCII.GetBytes(rtf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>Writes the lines as a PDF of A4 pages in Helvetica 9 pt, 70 lines a page.</summary>
        public static void WritePdf(Stream stream, IList<string> lines)
        {
            // Only the text lines reach the PDF; images, control positions, fonts and borders of
            // the report are dropped. The DevExpress PDF export keeps the laid-out pages.
            const int linesPerPage = 70;
            Encoding ansi = Encoding.GetEncoding(1252);
            List<string> pages = new List<string>();
            for (int start = 0; start == 0 || start < lines.Count; start += linesPerPage)
            {
                StringBuilder content = new StringBuilder("BT /F1 9 Tf 11 TL 50 800 Td\n");
                foreach (string line in lines.Skip(start).Take(linesPerPage))
                {
                    content.Append('(');
                    foreach (char c in line)
                    {
                        if (c == '(' || c == ')' || c == '\\')
                            content.Append('\\');
                        content.Append(c);
                    }
                    content.Append(") Tj T*\n");
                }
                content.Append("ET");
                pages.Add(content.ToString());
            }
            List<byte[]> objects = new List<byte[]>();
            string kids = string.Join(" ", Enumerable.Range(0, pages.Count).Select(p => (4 + 2 * p) + " 0 R"));
            objects.Add(ansi.GetBytes("<< /Type /Catalog /Pages 2 0 R >>"));
            objects.Add(ansi.GetBytes("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>"));
            objects.Add(ansi.GetBytes("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"));
            for (int p = 0; p < pages.Count; p++)
            {
                byte[] content = ansi.GetBytes(pages[p]);
                objects.Add(ansi.GetBytes("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * p) + " 0 R >>"));
                byte[] head = ansi.GetBytes("<< /Length " + content.Length + " >>\nstream\n");
                byte[] tail = ansi.GetBytes("\nendstream");
                objects.Add(head.Concat(content).Concat(tail).ToArray());
            }
            MemoryStream pdf = new MemoryStream();
            Action<string> write = s => { byte[] b = ansi.GetBytes(s); pdf.Write(b, 0, b.Length); };
            write("%PDF-1.4\n");
            List<long> offsets = new List<long>();
            for (int o = 0; o < objects.Count; o++)
            {
                offsets.Add(pdf.Position);
                write((o + 1) + " 0 obj\n");
                pdf.Write(objects[o], 0, objects[o].Length);
                write("\nendobj\n");
            }
            long xref = pdf.Position;
            write("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long offset in offsets)
                write(offset.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
            write("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            pdf.Position = 0;
            pdf.CopyTo(stream);
        }

        public static void Print(XtraReport report, IList<string> lines)
        {
            using (PrintDocument document = new PrintDocument())
            using (Font font = new Font("Arial", 9F))
            {
                int next = 0;
                document.DefaultPageSettings.Margins = report.Margins;
                document.PrintPage += (sender, e) =>
                {
                    float y = e.MarginBounds.Top;
                    while (next < lines.Count && y + font.GetHeight(e.Graphics) <= e.MarginBounds.Bottom)
                    {
                        // Printing draws the text lines one under another in Arial 9 pt within the
                        // report's margins. XtraReports prints the report's laid-out controls
                        // instead.
                        e.Graphics.DrawString(lines[next++], font, Brushes.Black, e.MarginBounds.Left, y);
                        y += font.GetHeight(e.Graphics);
                    }
                    e.HasMorePages = next < lines.Count;
                };
                document.Print();
            }
        }
    }

    /// <summary>Preview window: the report's lines in a read-only text box.</summary>
    internal static class ReportPreviewForm
    {
        public static Form Create(XtraReport report)
        {
            Form form = new Form();
            form.Text = string.IsNullOrEmpty(report.Name) ? report.GetType().Name : report.Name;
            form.Size = new Size(800, 900);
            TextBox box = new TextBox();
            box.Multiline = true;
            box.ReadOnly = true;
            box.ScrollBars = ScrollBars.Both;
            box.WordWrap = false;
            box.Dock = DockStyle.Fill;
            box.Font = new Font(FontFamily.GenericMonospace, 9F);
            // The preview is a read-only text box of the generated lines, not the DevExpress print
            // preview with its page view and toolbar.
            box.Lines = report.CreateDocument().ToArray();
            form.Controls.Add(box);
            return form;
        }
    }
}
