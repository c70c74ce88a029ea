/*
 * Grid of operation messages. The generic list grid is typed to OperationMessage and given its two
 * hooks: one opens a message in an OperationMessageForm, the other reads the message back from
 * that form.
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
    /// The operation messages; a row opens in OperationMessageForm.
    /// </summary>
    public class OperationMessageGrid : MessageListGridBase<OperationMessage>
    {
        public OperationMessageGrid(string nameOfGrid)
            : base(nameOfGrid)
        {
        }

        protected override MessageFormBase CreateForm(OperationMessage message)
        {
            var form = new OperationMessageForm(message);
            // Subscribing OnFormEvent lets the grid receive every gardetoWinFormEvent the form
            // raises.
            form.gardetoWinFormEvent += OnFormEvent;
            return form;
        }

        protected override OperationMessage GetFormMessage(MessageFormBase form)
        {
            // The cast holds only for forms made by CreateForm; any other form type throws
            // InvalidCastException.
            return ((OperationMessageForm)form).OperationMessageObject;
        }
    }
}
