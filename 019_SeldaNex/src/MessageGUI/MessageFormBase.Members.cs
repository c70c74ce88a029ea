using System.Windows.Forms;
using DatabaseManager.Models;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using MessageDataManagement;

namespace SeldaNex.MessageGUI
{
    public partial class MessageFormBase
    {
        /// <summary>
        /// Loads the equipment object when the message's EquipmentId no longer matches the loaded
        /// Equipment (the equipment picker sets only the id). Returns true when the relation changed,
        /// so the form can mark the message as changed.
        /// </summary>
        protected bool RefreshEquipmentForMessage(MessageBase message)
        {
            if (message == null)
            {
                return false;
            }

            int loadedId = message.Equipment != null ? message.Equipment.Id : 0;
            if (message.EquipmentId == loadedId)
            {
                return false;
            }

            message.Equipment = message.EquipmentId != 0 ? MessageDatabaseHandler.Instance.GetEquipmentWithId(message.EquipmentId) : null;
            // The cached code is cleared so that it is read again from the new equipment.
            message.EquipmentCode = null;
            return true;
        }

        /// <summary>
        /// For users with read access only: every editor on the form is made read-only, and the
        /// buttons and ribbon items that change or save the message are disabled.
        /// </summary>
        protected void SetFormToReadOnly()
        {
            SetControlsToReadOnly(Controls);
        }

        private static void SetControlsToReadOnly(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is BaseEdit)
                {
                    ((BaseEdit)control).Properties.ReadOnly = true;
                }
                else if (control is SimpleButton)
                {
                    control.Enabled = false;
                }
                else if (control is DevExpress.XtraGrid.GridControl)
                {
                    var view = ((DevExpress.XtraGrid.GridControl)control).MainView as DevExpress.XtraGrid.Views.Base.ColumnView;
                    if (view != null)
                    {
                        view.OptionsBehavior.Editable = false;
                    }
                }
                else if (control is RibbonControl)
                {
                    foreach (DevExpress.XtraBars.BarItem item in ((RibbonControl)control).Items)
                    {
                        item.Enabled = false;
                    }
                }

                if (!(control is BaseEdit))
                {
                    SetControlsToReadOnly(control.Controls);
                }
            }
        }
    }
}
