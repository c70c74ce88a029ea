/*
 * Two disposable holders pair an object with an attached document or image and load its picture
 * lazily through CodeDatabaseHandler. ObjectDocument fetches an icon for its FileName the first
 * time Thumbnail is read. ObjectImage fetches its thumbnail by ImageId in the same way. Dispose
 * releases the cached images and resets the fields, so a later read of a thumbnail property
 * fetches it again.
 */
using System.Windows.Forms;
using ElvoVel.Database.CodeHandlers;
using System;

namespace ElvoVel.Model.DocImage
{
    public class ObjectDocument : IDisposable
    {
        System.Drawing.Image _Thumbnail;

        public void Dispose()
        {
            if (_Thumbnail != null)
            {
                _Thumbnail.Dispose();
                _Thumbnail = null;
            }
        }

        public int ObjectID { get; set; }
        public string Name { get; set; }
        public string FileName { get; set; }
        public string DocumentCategory { get; set; }

        public int DocumentID { get; set; }
        public System.Drawing.Image Thumbnail 
        {
            get 
            {
                // If the lookup returns null the field stays null, so every later read calls the
                // database again.
                if (_Thumbnail == null)
                    _Thumbnail = CodeDatabaseHandler.GetDocumentIcon(FileName);
                return _Thumbnail;
            }
            set
            {
                _Thumbnail = value;
            }
        }

    }

    public class ObjectImage : IDisposable
    {
        private System.Drawing.Image _ThumbnailImage = null;

        public void Dispose()
        {
            if (_ThumbnailImage != null)
            {
                _ThumbnailImage.Dispose();
                _ThumbnailImage = null;
            }
            // The object owns whatever image was assigned to OriginalImage and disposes it here,
            // so the caller must not keep using that image afterwards.
            if (OriginalImage != null)
            {
                OriginalImage.Dispose();
                OriginalImage = null;
            }
        }

        public int ObjectID { get; set; }
        public string Name { get; set; }
        public int ImageId { get; set; }

        public System.Drawing.Image ThumbnailImage 
        {
            get
            {
                // The id is passed as its decimal string, e.g. ImageId 42 becomes "42".
                if (_ThumbnailImage == null)
                    _ThumbnailImage = CodeDatabaseHandler.GetImage(ImageId.ToString());
                return _ThumbnailImage;
            }
            set 
            {
                _ThumbnailImage = value;
            }
        }

        public System.Drawing.Image OriginalImage { get; set; }
    }
}
