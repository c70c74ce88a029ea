using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DatabaseManager.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using SeldaNex.MessageGUI.Utilities;

namespace SeldaNex.MessageGUI.UserControls
{
    /// <summary>
    /// A tab page of a message form listing the objects related to the message (orders, defects,
    /// job specifications): a row of buttons over a grid. SetData hands over the form's binding
    /// source, whose current object is the message, and fills the grid from it; RefreshData fills
    /// it again. Requests (new object, show object) go to the form through gardetoWinFormEvent.
    /// New relations are saved as soon as they are made; "Fjern kobling" takes the chosen relation
    /// out of the message, which deletes it when the message is saved, and raises HasChanged.
    /// </summary>
    public abstract class MessageRelationsTabPageBase : XtraUserControl
    {
        protected readonly GridControl gridControl;
        protected readonly GridView gridView;
        protected readonly FlowLayoutPanel buttonPanel;
        protected BindingSource messageBindingSource;

        public event EventHandler gardetoWinFormEvent;

        public event EventHandler HasChanged;

        protected MessageRelationsTabPageBase()
        {
            gridControl = new GridControl();
            gridView = new GridView();
            gridControl.MainView = gridView;
            gridControl.Dock = DockStyle.Fill;
            gridView.OptionsBehavior.Editable = false;

            buttonPanel = new FlowLayoutPanel();
            buttonPanel.Dock = DockStyle.Top;
            buttonPanel.Height = 34;

            Controls.Add(gridControl);
            Controls.Add(buttonPanel);
        }

        /// <summary>
        /// The message shown in the form.
        /// </summary>
        protected MessageBase Message
        {
            get
            {
                if (messageBindingSource == null)
                {
                    return null;
                }
                return (messageBindingSource.Current ?? messageBindingSource.DataSource) as MessageBase;
            }
        }

        /// <summary>
        /// Takes the form's binding source and shows the related objects of its message.
        /// </summary>
        public void SetData(BindingSource bindingSource)
        {
            messageBindingSource = bindingSource;
            RefreshData();
        }

        public void RefreshData()
        {
            var message = Message;
            gridControl.DataSource = message == null ? null : CreateRows(message);
        }

        /// <summary>
        /// The grid rows for the related objects of the message.
        /// </summary>
        protected abstract object CreateRows(MessageBase message);

        /// <summary>
        /// Takes the relation of the grid row out of the message; false when there is none.
        /// </summary>
        protected abstract bool RemoveRelation(MessageBase message, object row);

        /// <summary>
        /// Adds the "Fjern kobling" button after the page's own buttons.
        /// </summary>
        protected void AddRemoveButton()
        {
            AddButton("Fjern kobling", RemoveButton_Click);
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            var message = Message;
            var row = FocusedRow;
            if (message != null && row != null && RemoveRelation(message, row))
            {
                RefreshData();
                HasChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected SimpleButton AddButton(string text, EventHandler click)
        {
            var button = new SimpleButton();
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
            buttonPanel.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Raises a request to the form; the form adds the message before it passes it on.
        /// </summary>
        protected void RaiseEvent(string eventType, List<string> codes, object parameters)
        {
            var args = new MessageEventArgs
            {
                EventType = eventType,
                Codes = codes,
                ParentCode = Message != null ? Message.EquipmentId.ToString() : null,
                EventParameters = parameters
            };
            gardetoWinFormEvent?.Invoke(this, args);
        }

        protected object FocusedRow
        {
            get { return gridView.GetFocusedRow(); }
        }
    }
}
