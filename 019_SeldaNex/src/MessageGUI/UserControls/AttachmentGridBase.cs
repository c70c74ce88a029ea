using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DatabaseManager.Models;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MessageDataManagement;
using SeldaNex.MessageGUI.Utilities;

namespace SeldaNex.MessageGUI.UserControls
{
    /// <summary>
    /// The documents or images attached to a message: a row of buttons over a grid of the
    /// attachments. Requests for new attachments and for showing one go to the form through
    /// gardetoWinFormEvent; "Fjern" removes the link from the list, and SaveDeletedAttachments
    /// deletes the removed links from the database when the message is saved.
    /// </summary>
    public abstract class AttachmentGridBase : XtraUserControl
    {
        protected readonly GridControl gridControl;
        protected readonly GridView gridView;
        private readonly FlowLayoutPanel buttonPanel;
        private List<MessageAttachment> attachments = new List<MessageAttachment>();
        private readonly List<MessageAttachment> deletedAttachments = new List<MessageAttachment>();

        public event EventHandler gardetoWinFormEvent;

        protected AttachmentGridBase()
        {
            GridBindingSource = new BindingSource();
            gridControl = new GridControl();
            gridView = new GridView();
            gridControl.MainView = gridView;
            gridControl.Dock = DockStyle.Fill;
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.Columns.AddVisible("Title", "Tittel");
            gridView.Columns.AddVisible("FileName", "Filnavn");
            gridView.Columns.AddVisible("Revision", "Revisjon");
            gridView.Columns.AddVisible("CreatedBy", "Registrert av");
            gridView.Columns.AddVisible("CreatedDate", "Registrert");
            gridView.DoubleClick += (s, e) => ShowChosen();

            buttonPanel = new FlowLayoutPanel();
            buttonPanel.Dock = DockStyle.Top;
            buttonPanel.Height = 34;

            Controls.Add(gridControl);
            Controls.Add(buttonPanel);
        }

        public bool AttachmentsHasChanges { get; set; }

        /// <summary>
        /// The attachments last chosen in the grid.
        /// </summary>
        public List<MessageAttachment> ChosenAttachments { get; set; }

        /// <summary>
        /// The binding source of the grid's rows.
        /// </summary>
        public BindingSource GridBindingSource { get; set; }

        public void SetData(List<MessageAttachment> messageAttachments)
        {
            // Links removed but not yet saved stay out of the list.
            attachments = (messageAttachments ?? new List<MessageAttachment>()).Where(a => !deletedAttachments.Contains(a)).ToList();
            if (GridBindingSource == null)
            {
                GridBindingSource = new BindingSource();
            }
            GridBindingSource.DataSource = attachments.Select(a => new AttachmentRow(a)).ToList();
            gridControl.DataSource = GridBindingSource;
        }

        public void RefreshData()
        {
            gridControl.RefreshDataSource();
        }

        /// <summary>
        /// Deletes the links removed from the list and takes them out of the message.
        /// </summary>
        public void SaveDeletedAttachments(MessageBase message)
        {
            foreach (var attachment in deletedAttachments)
            {
                if (message.Id != 0 && attachment.MessageId != 0)
                {
                    MessageDatabaseHandler.Instance.DeleteAttachment(attachment.MessageId, attachment.AttachmentId);
                }
                if (message.Attachments != null)
                {
                    message.Attachments.Remove(attachment);
                }
            }
            deletedAttachments.Clear();
        }

        protected void AddButton(string text, EventHandler click)
        {
            var button = new SimpleButton();
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
            buttonPanel.Controls.Add(button);
        }

        protected void SetChosenAttachments()
        {
            ChosenAttachments = gridView.GetSelectedRows()
                .Select(i => gridView.GetRow(i))
                .OfType<AttachmentRow>()
                .Select(r => r.Attachment)
                .ToList();
            var focused = gridView.GetFocusedRow() as AttachmentRow;
            if (ChosenAttachments.Count == 0 && focused != null)
            {
                ChosenAttachments.Add(focused.Attachment);
            }
        }

        /// <summary>
        /// Raises a request with the codes of the chosen attachments, or without codes.
        /// </summary>
        protected void RaiseEvent(string eventType, Func<MessageAttachment, string> code)
        {
            var args = new MessageEventArgs { EventType = eventType };
            if (code != null)
            {
                SetChosenAttachments();
                if (ChosenAttachments.Count == 0)
                {
                    return;
                }
                args.Codes = ChosenAttachments.Select(code).ToList();
                args.EventParameters = ChosenAttachments;
            }
            gardetoWinFormEvent?.Invoke(this, args);
        }

        /// <summary>
        /// Opens the chosen attachment.
        /// </summary>
        protected abstract void ShowChosen();

        /// <summary>
        /// Takes the chosen links out of the list; they are deleted when the message is saved,
        /// unless the host has already deleted them (linkDeleted).
        /// </summary>
        protected void RemoveChosen(bool linkDeleted = false)
        {
            SetChosenAttachments();
            if (ChosenAttachments.Count == 0)
            {
                return;
            }
            if (linkDeleted)
            {
                attachments = attachments.Except(ChosenAttachments).ToList();
            }
            else
            {
                deletedAttachments.AddRange(ChosenAttachments);
                AttachmentsHasChanges = true;
            }
            SetData(attachments);
        }

        private class AttachmentRow
        {
            public AttachmentRow(MessageAttachment attachment)
            {
                Attachment = attachment;
            }

            public MessageAttachment Attachment { get; private set; }

            public string Title { get { return Attachment.DocumentMetadata?.Title; } }

            public string FileName { get { return Attachment.DocumentMetadata?.FileName; } }

            public string Revision { get { return Attachment.DocumentMetadata?.Revision; } }

            public string CreatedBy { get { return Attachment.CreatedBy; } }

            public DateTime? CreatedDate { get { return Attachment.CreatedDate; } }
        }
    }
}
