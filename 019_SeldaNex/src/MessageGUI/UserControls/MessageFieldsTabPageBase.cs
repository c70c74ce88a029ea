using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SeldaNex.MessageGUI.UserControls
{
    /// <summary>
    /// A tab page of a message form made of labelled editors, each bound to one property of the
    /// message through the form's binding source. The editors are laid out in two columns.
    /// </summary>
    public abstract class MessageFieldsTabPageBase : XtraUserControl
    {
        private const int RowHeight = 30;
        private readonly Panel fieldPanel;
        private readonly Dictionary<string, BaseEdit> edits = new Dictionary<string, BaseEdit>();
        private readonly int[] nextTop = { 10, 10 };
        protected BindingSource messageBindingSource;

        protected MessageFieldsTabPageBase()
        {
            fieldPanel = new Panel();
            fieldPanel.Dock = DockStyle.Fill;
            fieldPanel.AutoScroll = true;
            Controls.Add(fieldPanel);
        }

        /// <summary>
        /// Adds an editor for the property fieldName in column 0 or 1; an unbound editor shows a
        /// value that is no property of the message.
        /// </summary>
        protected T AddField<T>(string caption, string fieldName, T edit, int column, bool bound = true) where T : BaseEdit
        {
            int left = 10 + column * 480;
            var label = new LabelControl();
            label.Text = caption;
            label.Location = new Point(left, nextTop[column] + 3);
            fieldPanel.Controls.Add(label);

            edit.Name = fieldName;
            edit.Location = new Point(left + 170, nextTop[column]);
            edit.Width = 280;
            if (edit is MemoEdit)
            {
                edit.Height = 3 * RowHeight - 6;
                nextTop[column] += 2 * RowHeight;
            }
            nextTop[column] += RowHeight;
            fieldPanel.Controls.Add(edit);
            if (bound)
            {
                edits[fieldName] = edit;
            }
            return edit;
        }

        /// <summary>
        /// A lookup listing dataSource with the given display and value members.
        /// </summary>
        protected LookUpEdit AddLookUp(string caption, string fieldName, object dataSource, string displayMember, string valueMember, int column)
        {
            var edit = AddField(caption, fieldName, new LookUpEdit(), column);
            edit.Properties.DataSource = dataSource;
            edit.Properties.DisplayMember = displayMember;
            edit.Properties.ValueMember = valueMember;
            edit.Properties.NullText = "";
            return edit;
        }

        protected BaseEdit GetEdit(string fieldName)
        {
            return edits[fieldName];
        }

        /// <summary>
        /// Binds every editor to its property in the binding source.
        /// </summary>
        protected void BindFields(BindingSource bindingSource)
        {
            messageBindingSource = bindingSource;
            foreach (var pair in edits)
            {
                pair.Value.DataBindings.Clear();
                pair.Value.DataBindings.Add(new Binding("EditValue", messageBindingSource, pair.Key, true));
            }
        }
    }
}
