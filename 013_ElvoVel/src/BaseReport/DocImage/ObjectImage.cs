/*
 * Holds one image attached to an object. The first read of ThumbnailImage loads it through
 * ReportDatabaseHandler.GetImage, so the handler must be set before then, and ImageId 0 gives the
 * "Document" placeholder. Dispose releases both the thumbnail and OriginalImage, which callers
 * assign.
 */
using System;
using System.Drawing;

namespace ElvoVel.BaseReport.DocImage
{
    public class ObjectImage : IDisposable
    {
        private Image _ThumbnailImage;

        public void Dispose()
        {
            if (_ThumbnailImage != null)
            {
                _ThumbnailImage.Dispose();
                _ThumbnailImage = null;
            }
            if (OriginalImage != null)
            {
                OriginalImage.Dispose();
                OriginalImage = null;
            }
        }

        public ElvoVel.BaseReport.Database.ReportDatabaseHandler ReportDatabaseHandler { get; set; }

        public int ObjectID { get; set; }
        public string Name { get; set; }
        public int ImageId { get; set; }

        public Image ThumbnailImage
        {
            get {
                if (_ThumbnailImage == null)
                    _ThumbnailImage = ReportDatabaseHandler.GetImage(ImageId.ToString());
                return _ThumbnailImage;
            }
            set
            {
                _ThumbnailImage = value;
            }
        }
        public Image OriginalImage { get; set; }
    }
}
