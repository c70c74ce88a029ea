// Stand-in for DevExpress.Export and the Excel export options of DevExpress.XtraPrinting that the
// grid exports take (DevExpress WinForms suite): the options are kept; the grid writes the rows shown.
namespace DevExpress.Export
{
    public enum ExportType { Default, DataAware, WYSIWYG }
}

namespace DevExpress.XtraPrinting
{
    public class XlsExportOptionsEx
    {
        public DevExpress.Export.ExportType ExportType { get; set; }
    }

    public class XlsxExportOptionsEx : XlsExportOptionsEx
    {
    }
}
