using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SeldaNex.MessageGUI
{
    /// <summary>
    /// The grid panel of the maintenance notification group: the maintenance message grid above
    /// and the operation message grid below, each in its own panel.
    /// </summary>
    public class MaintenanceNotificationGridControl : XtraUserControl
    {
        public MaintenanceNotificationGridControl()
        {
            var splitContainer = new SplitContainerControl();
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Horizontal = false;

            MaintenanceMessagePanel = new PanelControl();
            MaintenanceMessagePanel.Dock = DockStyle.Fill;
            splitContainer.Panel1.Controls.Add(MaintenanceMessagePanel);

            OperationMessagePanel = new PanelControl();
            OperationMessagePanel.Dock = DockStyle.Fill;
            splitContainer.Panel2.Controls.Add(OperationMessagePanel);

            Controls.Add(splitContainer);
        }

        public PanelControl MaintenanceMessagePanel { get; private set; }

        public PanelControl OperationMessagePanel { get; private set; }
    }
}
