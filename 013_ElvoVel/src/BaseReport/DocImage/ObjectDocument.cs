/*
 * Holds one document attached to an object for display in a report. The first read of Thumbnail
 * asks ReportDatabaseHandler for an icon that matches FileName, so the handler must be set before
 * then. Dispose releases the cached thumbnail, and a later read loads it again.
 */
using System;
using System.Drawing;

namespace ElvoVel.BaseReport.DocImage
{
    public class ObjectDocument : IDisposable
    {
        private Image _Thumbnail;
        public ElvoVel.BaseReport.Database.ReportDatabaseHandler ReportDatabaseHandler { get; set; }
        public int ObjectID { get; set; }
        public string Name { get; set; }
        public string FileCode { get; set; }
        public string FileName { get; set; }

        public string FileCodeAndName
        {
            get
            {
                // A null part simply leaves that side of " - " empty.
                return FileCode + " - " + Name;
            }
        }

        public string DocumentCategory { get; set; }
        public string PrintDocument { get; set; }
        public int DocumentID { get; set; }

        public void Dispose()
        {
            if (_Thumbnail != null)
            {
                _Thumbnail.Dispose();
                _Thumbnail = null;
            }
        }

        public Image Thumbnail
        {
            get
            {
                if (_Thumbnail == null)
                    _Thumbnail = ReportDatabaseHandler.GetDocumentIcon(FileName);
                return _Thumbnail;
            }
            set
            {
                _Thumbnail = value; 
            }
        }
    }
}
