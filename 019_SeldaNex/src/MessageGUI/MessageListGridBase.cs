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
    /// A labelled grid of messages of one kind (TMessage) that opens the message form of the
    /// chosen row on double click (or ShowChosenObject), passes the form's events on through
    /// gardetoWinFormEvent, and puts the saved message back into its row when the form closes,
    /// raising "UpdateListWithUpdatedMessage". Its columns are configured under the grid name, as
    /// in BudgetMessageGrid.
    /// </summary>
    public abstract class MessageListGridBase<TMessage> : MessageGridBase, IISYRefreshable where TMessage : MessageBase
    {
        protected readonly GridControl gridControl1;
        protected readonly GridView gridView1;
        private readonly LabelControl labelControl1;

        public event EventHandler gardetoWinFormEvent;

        protected MessageListGridBase(string nameOfGrid)
            : base(nameOfGrid)
        {
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsSelection.MultiSelect = true;

            labelControl1 = new LabelControl();
            labelControl1.Dock = DockStyle.Top;
            labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);

            Controls.Add(gridControl1);
            Controls.Add(labelControl1);

            if (!string.IsNullOrEmpty(gridName))
            {
                gridControl1.Load += GridControl1_Load;
                gridControl1.DoubleClick += (s, e) => ShowChosenObject();
            }
        }

        public string Label
        {
            get { return labelControl1.Text; }
            set { labelControl1.Text = value; }
        }

        /// <summary>
        /// The messages of the grid; a sequence is taken as a list so that the grid can show it.
        /// </summary>
        public void SetDataSource(IEnumerable<MessageBase> dataSource)
        {
            gridControl1.DataSource = dataSource == null ? null : dataSource.OfType<TMessage>().ToList();
        }

        /// <summary>
        /// Refreshes the rows and hands the event on to the forms opened from the grid.
        /// </summary>
        public void RefreshData(MessageEventArgs returnArgs)
        {
            gridControl1.RefreshDataSource();
            foreach (var form in ActiveForms.OfType<IISYRefreshable>().ToList())
            {
                form.RefreshData(returnArgs);
            }
        }

        public void SetChosenObjects()
        {
            int[] selected = gridView1.GetSelectedRows();
            if (selected.Length == 0 && gridView1.FocusedRowHandle >= 0)
            {
                selected = new[] { gridView1.FocusedRowHandle };
            }
            ChosenMessages = selected.Select(i => gridView1.GetRow(i)).OfType<MessageBase>().ToList();
        }

        /// <summary>
        /// Opens the form of the first chosen message.
        /// </summary>
        public void ShowChosenObject()
        {
            SetChosenObjects();
            if (ChosenMessages.Count > 0)
            {
                MessageFormBase form = CreateForm((TMessage)ChosenMessages[0]);
                ActiveForms.Add(form);
                form.FormClosed += Form_FormClosed;
                form.Show();
            }
        }

        /// <summary>
        /// The form of the message, with its gardetoWinFormEvent handed to OnFormEvent.
        /// </summary>
        protected abstract MessageFormBase CreateForm(TMessage message);

        /// <summary>
        /// The message the form holds when it closes.
        /// </summary>
        protected abstract TMessage GetFormMessage(MessageFormBase form);

        protected void OnFormEvent(object sender, EventArgs e)
        {
            gardetoWinFormEvent?.Invoke(sender, e);
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            var form = (MessageFormBase)sender;
            ActiveForms.Remove(form);

            TMessage message = GetFormMessage(form);
            var rows = gridControl1.DataSource as List<TMessage>;
            if (message == null || rows == null)
            {
                return;
            }

            int index = rows.FindIndex(m => m.Id == message.Id);
            if (index >= 0)
            {
                rows[index] = message;
                gridControl1.RefreshDataSource();
                gridView1.FocusedRowHandle = index;
                OnFormEvent(this, new MessageEventArgs { EventType = "UpdateListWithUpdatedMessage", Message = message });
            }
        }

        private void GridControl1_Load(object sender, EventArgs e)
        {
            Localization.FieldInfo.SetGridColumnsForFieldInfoList(gridView1, FieldInfosDetail);
            initialasing = false;
        }
    }
}
