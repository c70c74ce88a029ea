using System.Drawing;
using WorkOrderModule.Database;

namespace WorkOrderModule.Model
{
    /// <summary>
    /// A document linked to a work order (t132dok_jobb, reg_som 'Dokument').
    /// </summary>
    public class WorkOrderDocument
    {
        private Image _Icon;

        public int WorkOrderID { get; set; }
        public string Title { get; set; }
        public string FileName { get; set; }
        public string Category { get; set; }
        public int DocumentID { get; set; }

        /// <summary>
        /// The icon for the file type, chosen from FileName on first read.
        /// </summary>
        public Image Icon
        {
            get
            {
                if (_Icon == null)
                    _Icon = WorkOrderHandler.GetDocumentIcon(FileName);
                return _Icon;
            }
        }
    }
}
