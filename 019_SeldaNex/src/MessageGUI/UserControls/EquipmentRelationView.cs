/*
 * Constructs the equipment relation control from its designer layout; InitFields must run before
 * SetDataSource, since refreshing reads the lists InitFields creates.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using DatabaseManager.Models;


namespace SeldaNex.MessageGUI.UserControls
{
    public partial class EquipmentRelationView : XtraUserControl
    {
        public EquipmentRelationView()
        {
            InitializeComponent();
        }

    }
}
