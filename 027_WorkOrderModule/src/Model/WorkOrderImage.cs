using System.Drawing;
using WorkOrderModule.Database;

namespace WorkOrderModule.Model
{
    /// <summary>
    /// A photo linked to a work order (t132dok_jobb, reg_som 'BILDE').
    /// </summary>
    public class WorkOrderImage
    {
        private Image _Thumbnail;

        public int WorkOrderID { get; set; }
        public string Title { get; set; }
        public string ImageID { get; set; }

        /// <summary>
        /// Loaded on first read; an order photo without a stored image shows the document icon.
        /// </summary>
        public Image Thumbnail
        {
            get
            {
                if (_Thumbnail == null)
                    _Thumbnail = WorkOrderHandler.GetImage(ImageID);
                return _Thumbnail;
            }
        }
    }
}
