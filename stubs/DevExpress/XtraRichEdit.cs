// Stand-in for DevExpress.XtraRichEdit (DevExpress WinForms rich text editor): RichEditControl is
// a RichTextBox; documents load and save as RTF or plain text.
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.XtraRichEdit
{
    public enum RichEditViewType { Simple, Draft, PrintLayout }
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml, Mht, WordML, OpenDocument }

    /// <summary>A rich text editor on RichTextBox.</summary>
    public class RichEditControl : RichTextBox, ISupportInitialize
    {
        public RichEditViewType ActiveViewType { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public object MenuManager { get; set; }

        /// <summary>The document as RTF.</summary>
        public string RtfText
        {
            get { return Rtf; }
            set { if (string.IsNullOrEmpty(value)) Clear(); else if (value.StartsWith("{\\rtf")) Rtf = value; else Text = value; }
        }

        public void LoadDocument(Stream stream, DocumentFormat format) { LoadFile(stream, format); }
        public void LoadDocument(string fileName, DocumentFormat format) { using (var s = File.OpenRead(fileName)) LoadFile(s, format); }
        public void SaveDocument(Stream stream, DocumentFormat format) { SaveFile(stream, format == DocumentFormat.PlainText ? RichTextBoxStreamType.PlainText : RichTextBoxStreamType.RichText); }
        public void SaveDocument(string fileName, DocumentFormat format) { SaveFile(fileName, format == DocumentFormat.PlainText ? RichTextBoxStreamType.PlainText : RichTextBoxStreamType.RichText); }

        public void LoadFile(Stream stream, DocumentFormat format)
        {
            LoadFile(stream, format == DocumentFormat.PlainText ? RichTextBoxStreamType.PlainText : RichTextBoxStreamType.RichText);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraRichEdit.Commands
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}
