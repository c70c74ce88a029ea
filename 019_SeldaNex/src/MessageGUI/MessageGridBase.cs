using System.Collections.Generic;
using DatabaseManager.Models;
using DevExpress.XtraEditors;
using SeldaNex.Localization;

namespace SeldaNex.MessageGUI
{
    /// <summary>
    /// A grid of messages. gridName is the category its column texts and layout are configured
    /// under (FieldInfosDetail); ChosenMessages holds the rows last chosen and ActiveForms the
    /// message forms opened from the grid.
    /// </summary>
    public class MessageGridBase : XtraUserControl
    {
        protected string gridName;

        /// <summary>
        /// True until the grid has been laid out on load, so that change handlers can ignore the
        /// changes made while loading.
        /// </summary>
        protected bool initialasing = true;

        private List<FieldInfo> fieldInfosDetail;

        public MessageGridBase()
        {
            ActiveForms = new List<MessageFormBase>();
        }

        public MessageGridBase(string nameOfGrid) : this()
        {
            gridName = nameOfGrid;
        }

        public List<MessageBase> ChosenMessages { get; set; }

        public List<MessageFormBase> ActiveForms { get; private set; }

        public List<FieldInfo> FieldInfosDetail
        {
            get
            {
                if (fieldInfosDetail == null)
                {
                    fieldInfosDetail = FieldInfo.GetFieldInfosForCategory(gridName);
                }
                return fieldInfosDetail;
            }
        }
    }
}
