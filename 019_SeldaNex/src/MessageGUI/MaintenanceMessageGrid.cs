/*
 * Grid of maintenance messages. The generic list grid is typed to MaintenanceMessage and given its
 * two hooks: one opens a message in a MaintenanceForm, the other reads the message back out of
 * such a form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DatabaseManager.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using SeldaNex.MessageGUI.Interfaces;
using SeldaNex.MessageGUI.Utilities;

namespace SeldaNex.MessageGUI
{
    /// <summary>
    /// The maintenance messages (improvement proposals); a row opens in MaintenanceForm.
    /// </summary>
    public class MaintenanceMessageGrid : MessageListGridBase<MaintenanceMessage>
    {
        public MaintenanceMessageGrid(string nameOfGrid)
            : base(nameOfGrid)
        {
        }

        protected override MessageFormBase CreateForm(MaintenanceMessage message)
        {
            var form = new MaintenanceForm(message);
            // Subscribing OnFormEvent lets the grid receive every gardetoWinFormEvent the form
            // raises.
            form.gardetoWinFormEvent += OnFormEvent;
            return form;
        }

        protected override MaintenanceMessage GetFormMessage(MessageFormBase form)
        {
            // The cast holds only for forms made by CreateForm; any other form type throws
            // InvalidCastException.
            return ((MaintenanceForm)form).MaintenanceMessage;
        }
    }
}
