// Stand-in for DevExpress.XtraEditors and its sub-namespaces (Repository, Controls, Mask,
// DXErrorProvider): each editor is built on the nearest System.Windows.Forms control. Every
// editor derives from BaseEdit, a control that hosts that WinForms control, holds its value in
// EditValue, raises EditValueChanging/EditValueChanged when the value changes and keeps its
// settings in Properties (a RepositoryItem, which grids use as column editors as well).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical, Both }
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    public class XtraForm : Form
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>Whether the title bar shows its close button; without it the window
        /// shows no control box at all (Windows Forms has no close button of its own).</summary>
        public bool CloseBox
        {
            get { return ControlBox; }
            set { ControlBox = value; }
        }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance = new AppearanceObject(a => a.ApplyTo(this));
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>A panel; BeginInit/EndInit hold its layout while the designer fills it.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle = BorderStyles.Default;

        public PanelControl()
        {
            Appearance = new AppearanceObject(a => a.ApplyTo(this));
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D
                    : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }

    /// <summary>A group box; BeginInit/EndInit hold its layout while the designer fills it.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupControl()
        {
            Appearance = new AppearanceObject(a => a.ApplyTo(this));
            AppearanceCaption = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceCaption { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// Only stored: the caption always shows. In DevExpress, false hides the group's caption
        /// bar.
        /// </summary>
        public bool ShowCaption { get; set; } = true;
        /// <summary>
        /// Only stored: the group box draws its own frame whatever this holds.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout();
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            Appearance = new AppearanceObject(a =>
            {
                a.ApplyTo(this);
                TextAlign = ToContentAlignment(a.TextOptions.HAlignment);
            });
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>Where Appearance.Image stands beside the text.</summary>
        public ImageAlignToText ImageAlignToText { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple; }
            set { base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        /// <summary>
        /// Horizontal, Vertical and Both all just turn AutoSize on, and the getter then reports
        /// Default. DevExpress treats Vertical as growing the height with the text wrapped to the
        /// label's width.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return AutoSize ? LabelAutoSizeMode.Default : LabelAutoSizeMode.None; }
            set { AutoSize = value != LabelAutoSizeMode.None; }
        }

        /// <summary>
        /// Only the horizontal alignment is used, and the text always sits in the middle row. A
        /// VAlignment set in the appearance's TextOptions has no effect here, unlike DevExpress.
        /// </summary>
        internal static ContentAlignment ToContentAlignment(HorzAlignment a)
        {
            return a == HorzAlignment.Center ? ContentAlignment.MiddleCenter
                : a == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject(a => a.ApplyTo(this));
        }

        public new AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// Only stored: the WinForms button places any image by its own ImageAlign setting, not by
        /// this value.
        /// </summary>
        public ImageLocation ImageLocation { get; set; }

        /// <summary>Flat border styles draw the button flat.</summary>
        public BorderStyles BorderStyle
        {
            get { return FlatStyle == FlatStyle.Flat ? BorderStyles.Flat : BorderStyles.Default; }
            set { FlatStyle = value == BorderStyles.Flat || value == BorderStyles.NoBorder || value == BorderStyles.UltraFlat || value == BorderStyles.HotFlat ? FlatStyle.Flat : FlatStyle.Standard; if (value == BorderStyles.NoBorder) FlatAppearance.BorderSize = 0; }
        }

        /// <summary>Whether the button takes the focus when clicked.</summary>
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }

        private readonly ToolTip toolTip = new ToolTip();
        private string toolTipText;

        /// <summary>The text shown when the mouse rests on the button.</summary>
        public string ToolTip
        {
            get { return toolTipText; }
            set { toolTipText = value; toolTip.SetToolTip(this, value); }
        }
    }

    /// <summary>A button that stays down when pressed (a check box shown as a button).</summary>
    public class CheckButton : CheckBox
    {
        public CheckButton()
        {
            base.Appearance = System.Windows.Forms.Appearance.Button;
            Appearance = new AppearanceObject(a => a.ApplyTo(this));
        }

        public new AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// Only stored: buttons that share a GroupIndex are not linked. In DevExpress, checking one
        /// button of a group unchecks the others in that group.
        /// </summary>
        public int GroupIndex { get; set; }

        /// <summary>Whether the button takes the focus when clicked.</summary>
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }

        public BorderStyles BorderStyle
        {
            get { return FlatStyle == FlatStyle.Flat ? BorderStyles.Flat : BorderStyles.Default; }
            set { FlatStyle = value == BorderStyles.Flat || value == BorderStyles.NoBorder ? FlatStyle.Flat : FlatStyle.Standard; }
        }
    }

    /// <summary>Message boxes.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
    }

    /// <summary>
    /// The base of every editor: hosts a WinForms control that shows the value, holds the value in
    /// EditValue and raises the editor's events. Subclasses say how the value goes to and from the
    /// hosted control (ShowValue / ReadValue).
    /// </summary>
    public class BaseEdit : Control, ISupportInitialize
    {
        private object editValue;
        private bool showing;
        private RepositoryItem properties;

        protected BaseEdit(Control inner, RepositoryItem properties)
        {
            Inner = inner;
            this.properties = properties;
            properties.Attach(this);
            inner.Dock = DockStyle.Fill;
            Controls.Add(inner);
            Size = new Size(100, 20);
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.MouseUp += (s, e) => OnMouseUp(e);
            inner.MouseEnter += (s, e) => OnMouseEnter(e);
            inner.MouseLeave += (s, e) => OnMouseLeave(e);
            inner.TextChanged += (s, e) => { if (!showing) { OnTextChanged(e); HostChanged(); } };
            KeyDown += (s, e) => properties.RaiseKeyDown(this, e);
            KeyPress += (s, e) => properties.RaiseKeyPress(this, e);
            Click += (s, e) => properties.RaiseClick(this, e);
            DoubleClick += (s, e) => properties.RaiseDoubleClick(this, e);
            Enter += (s, e) => properties.RaiseEnter(this, e);
            Leave += (s, e) => properties.RaiseLeave(this, e);
        }

        /// <summary>The WinForms control that shows the value.</summary>
        protected Control Inner { get; private set; }

        public RepositoryItem Properties { get { return properties; } }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        public virtual object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value, false); }
        }

        public object OldEditValue { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// Only stored: the editor's frame is whatever the hosted control draws. DevExpress draws
        /// the border this style names.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        /// <summary>
        /// Only stored: pressing Enter in the editor does not move the focus. In DevExpress, true
        /// sends the focus to the next control in tab order.
        /// </summary>
        public bool EnterMoveNextControl { get; set; }
        public object MenuManager { get; set; }
        private readonly ToolTip toolTip = new ToolTip();
        private string toolTipText;

        /// <summary>The text shown when the mouse rests on the editor.</summary>
        public string ToolTip
        {
            get { return toolTipText; }
            set { toolTipText = value; toolTip.SetToolTip(Inner, value); }
        }

        private string errorText = "";

        /// <summary>The error shown at the editor (as its tool tip) until it is cleared.</summary>
        public string ErrorText
        {
            get { return errorText; }
            set
            {
                errorText = value ?? "";
                toolTip.SetToolTip(Inner, errorText.Length > 0 ? errorText : toolTipText);
            }
        }

        public override string Text
        {
            get { return Inner.Text; }
            set { SetEditValue(value, false); }
        }

        public virtual bool ReadOnly
        {
            get { return properties.ReadOnly; }
            set { properties.ReadOnly = value; }
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get { return Inner.ContextMenuStrip; }
            set { Inner.ContextMenuStrip = value; }
        }

        public override ContextMenu ContextMenu
        {
            get { return Inner.ContextMenu; }
            set { Inner.ContextMenu = value; }
        }

        /// <summary>Sets the value; a handler of EditValueChanging may refuse it.</summary>
        protected bool SetEditValue(object value, bool fromUser)
        {
            if (Equals(value, editValue))
                return true;
            var changing = new ChangingEventArgs(editValue, value);
            if (EditValueChanging != null)
            {
                EditValueChanging(this, changing);
                if (changing.Cancel)
                {
                    ShowValueSafe();
                    return false;
                }
            }
            OldEditValue = editValue;
            editValue = changing.NewValue;
            if (!fromUser)
                ShowValueSafe();
            OnEditValueChanged();
            return true;
        }

        protected virtual void OnEditValueChanged()
        {
            properties.RaiseEditValueChanged(this);
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }

        private void ShowValueSafe()
        {
            showing = true;
            try { ShowValue(editValue); }
            finally { showing = false; }
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>Shows the value in the hosted control.</summary>
        protected virtual void ShowValue(object value)
        {
            Inner.Text = properties.GetDisplayText(value);
        }

        /// <summary>The value the user entered in the hosted control.</summary>
        protected virtual object ReadValue()
        {
            return Inner.Text;
        }

        /// <summary>Takes over what the user changed in the hosted control.</summary>
        protected void HostChanged()
        {
            if (showing) return;
            // Mono's EndCurrentEdit does not pull the bound controls' values as .NET's does, so what
            // the user enters reaches the bound row at once (a tool bar Save takes no focus).
            object value = ReadValue();
            if (!Equals(value, editValue) && SetEditValue(value, true))
                foreach (Binding b in DataBindings)
                    if (b.IsBinding && b.PropertyName == "EditValue" && b.DataSourceUpdateMode != DataSourceUpdateMode.Never) b.WriteValue();
        }

        /// <summary>
        /// Mono's binding writes the value back whenever the editor is validated (closing a form
        /// validates every editor), which marks an unchanged row modified; as with .NET's binding,
        /// a value the row already holds is not written back.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            var same = DataBindings.Cast<Binding>().Where(b => b.IsBinding && b.PropertyName == "EditValue" && b.DataSourceUpdateMode == DataSourceUpdateMode.OnValidation
                && Equals(EditValue ?? DBNull.Value, TypeDescriptor.GetProperties(b.BindingManagerBase.Current).Find(b.BindingMemberInfo.BindingField, true)?.GetValue(b.BindingManagerBase.Current) ?? DBNull.Value)).ToList();
            same.ForEach(b => b.DataSourceUpdateMode = DataSourceUpdateMode.Never);
            try { base.OnValidating(e); }
            finally { same.ForEach(b => b.DataSourceUpdateMode = DataSourceUpdateMode.OnValidation); }
        }

        /// <summary>Shows the value again (after a change of the settings).</summary>
        internal void RefreshShownValue()
        {
            ShowValueSafe();
        }

        /// <summary>
        /// A hosted control that is not a text box is disabled here, so it greys out and cannot
        /// take the focus. In DevExpress a read-only editor stays enabled and focusable and only
        /// refuses changes.
        /// </summary>
        internal virtual void ApplyReadOnly(bool readOnly)
        {
            var tb = Inner as TextBoxBase;
            if (tb != null) tb.ReadOnly = readOnly;
            else Inner.Enabled = !readOnly;
        }


        public new bool Focus() { return Inner.Focus(); }

        /// <summary>The focus goes on to the hosted control, which takes the keys.</summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Inner.Focus();
        }

        public void BeginInit() { properties.BeginInit(); }
        public void EndInit() { properties.EndInit(); }
    }

    /// <summary>A one-line text editor on a TextBox.</summary>
    public class TextEdit : BaseEdit
    {
        public TextEdit() : this(new TextBox(), new RepositoryItemTextEdit()) { }

        protected TextEdit(Control inner, RepositoryItemTextEdit properties) : base(inner, properties)
        {
            inner.Leave += (s, e) => ShowFormatted();
        }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        public int SelectionStart { get { return TextBox.SelectionStart; } set { TextBox.SelectionStart = value; } }
        public int SelectionLength { get { return TextBox.SelectionLength; } set { TextBox.SelectionLength = value; } }
        public string SelectedText { get { return TextBox.SelectedText; } set { TextBox.SelectedText = value; } }

        protected TextBoxBase TextBox { get { return Inner as TextBoxBase ?? new TextBox(); } }

        private void ShowFormatted()
        {
            if (!Focused && Properties.Mask.UseMaskAsDisplayFormat)
                RefreshShownValue();
        }

        protected override object ReadValue()
        {
            string text = Inner.Text;
            if (text.Length == 0 && Properties.AllowNullInput != DefaultBoolean.False && EditValue == null)
                return null;
            return Properties.ParseEditText(text, EditValue);
        }
    }

    /// <summary>A text editor with buttons beside it (ButtonClick/ButtonPressed).</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel();

        public ButtonEdit() : this(new TextBox(), new RepositoryItemButtonEdit()) { }

        protected ButtonEdit(Control inner, RepositoryItemButtonEdit properties) : base(inner, properties)
        {
            buttonPanel.Dock = DockStyle.Right;
            buttonPanel.AutoSize = true;
            buttonPanel.WrapContents = false;
            buttonPanel.Margin = Padding.Empty;
            Controls.Add(buttonPanel);
            inner.BringToFront();
            properties.Buttons.Changed += (s, e) => RebuildButtons();
            RebuildButtons();
        }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick
        {
            add { Properties.ButtonClick += value; }
            remove { Properties.ButtonClick -= value; }
        }

        public event ButtonPressedEventHandler ButtonPressed
        {
            add { Properties.ButtonPressed += value; }
            remove { Properties.ButtonPressed -= value; }
        }

        private void RebuildButtons()
        {
            buttonPanel.Controls.Clear();
            foreach (EditorButton b in Properties.Buttons)
            {
                if (!b.Visible) continue;
                // Every visible button is 20 pixels wide and docked on the right. The
                // EditorButton's Width, IsLeft, Shortcut and ToolTip are not read, while
                // DevExpress honours them.
                var button = new Button { Width = 20, Dock = DockStyle.Right, Margin = Padding.Empty, Image = b.Image, Enabled = b.Enabled, Tag = b };
                button.Text = b.Image == null ? (b.Kind == ButtonPredefines.Combo ? "v" : string.IsNullOrEmpty(b.Caption) ? "..." : b.Caption) : string.Empty;
                button.Click += (s, e) => PerformClick((EditorButton)((Control)s).Tag);
                buttonPanel.Controls.Add(button);
            }
        }

        /// <summary>Presses a button as the user does.</summary>
        public void PerformClick(EditorButton button)
        {
            // ButtonPressed and ButtonClick both fire here when the button is clicked, pressed
            // first. DevExpress raises ButtonPressed when the button goes down, before the click
            // completes.
            var e = new ButtonPressedEventArgs(button);
            Properties.RaiseButtonPressed(this, e);
            Properties.RaiseButtonClick(this, e);
        }
    }

    /// <summary>A multi-line text editor on a TextBox.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true }, new RepositoryItemMemoEdit()) { }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
    }

    /// <summary>A text editor that remembers the values entered (on a ComboBox).</summary>
    public class MRUEdit : TextEdit
    {
        /// <summary>
        /// The list only shows what Properties.Items holds. Text the user enters is never added to
        /// it, whereas a DevExpress MRU editor adds each newly entered value to its items.
        /// </summary>
        public MRUEdit() : base(new ComboBox { DropDownStyle = ComboBoxStyle.DropDown }, new RepositoryItemMRUEdit())
        {
            Properties.Items.Changed += (s, e) => FillItems();
        }

        public new RepositoryItemMRUEdit Properties { get { return (RepositoryItemMRUEdit)base.Properties; } }

        private void FillItems()
        {
            var cb = (ComboBox)Inner;
            cb.Items.Clear();
            foreach (var i in Properties.Items) cb.Items.Add(i);
        }
    }

    /// <summary>A date editor on a DateTimePicker; an empty value shows no date.</summary>
    public class DateEdit : ButtonEdit
    {
        public DateEdit() : base(new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false }, new RepositoryItemDateEdit())
        {
            ((DateTimePicker)Inner).ValueChanged += (s, e) => HostChanged();
            // Mono's picker raises no ValueChanged when its check box is ticked or cleared.
            Inner.MouseUp += (s, e) => HostChanged();
            Inner.KeyUp += (s, e) => HostChanged();
        }

        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override void ShowValue(object value)
        {
            var p = (DateTimePicker)Inner;
            DateTime d;
            if (value is DateTime) d = (DateTime)value;
            else if (value == null || value == DBNull.Value || !DateTime.TryParse(value.ToString(), out d))
            {
                p.Checked = false;
                return;
            }
            if (d < p.MinDate) d = p.MinDate;
            if (d > p.MaxDate) d = p.MaxDate;
            p.Value = d;
            p.Checked = true;
        }

        protected override object ReadValue()
        {
            var p = (DateTimePicker)Inner;
            if (!p.Checked) return null;
            return p.Value;
        }
    }

    /// <summary>A time editor: the date editor's picker showing the time of day.</summary>
    public class TimeEdit : DateEdit
    {
        public TimeEdit()
        {
            ((DateTimePicker)Inner).Format = DateTimePickerFormat.Time;
            ((DateTimePicker)Inner).ShowUpDown = true;
        }
    }

    /// <summary>A number editor on a NumericUpDown.</summary>
    public class SpinEdit : BaseEdit
    {
        /// <summary>
        /// The range is the whole decimal range and the step stays at NumericUpDown's default of 1.
        /// Properties.MinValue, MaxValue and Increment are never read, so they limit nothing.
        /// </summary>
        public SpinEdit() : base(new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue, DecimalPlaces = 2 }, new RepositoryItemSpinEdit())
        {
            ((NumericUpDown)Inner).ValueChanged += (s, e) => HostChanged();
        }

        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

        public decimal Value
        {
            get { return EditValue == null || EditValue == DBNull.Value ? 0m : Convert.ToDecimal(EditValue); }
            set { EditValue = value; }
        }

        protected override void ShowValue(object value)
        {
            var n = (NumericUpDown)Inner;
            n.DecimalPlaces = Properties.IsFloatValue ? 2 : 0;
            decimal d;
            n.Value = value == null || value == DBNull.Value || !decimal.TryParse(value.ToString(), out d) ? 0m : d;
        }

        protected override object ReadValue()
        {
            return ((NumericUpDown)Inner).Value;
        }
    }

    /// <summary>A check box; EditValue is Checked (or the ValueChecked/ValueUnchecked values set).</summary>
    public class CheckEdit : BaseEdit
    {
        public CheckEdit() : base(new CheckBox(), new RepositoryItemCheckEdit())
        {
            Box.CheckedChanged += (s, e) =>
            {
                HostChanged();
                if (CheckedChanged != null) CheckedChanged(this, e);
                Properties.RaiseCheckedChanged(this, e);
            };
            Box.CheckStateChanged += (s, e) => { if (CheckStateChanged != null) CheckStateChanged(this, e); };
            EditValue = false;
        }

        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        private CheckBox Box { get { return (CheckBox)Inner; } }

        public bool Checked
        {
            get { return Box.Checked; }
            set { EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked; }
        }

        public CheckState CheckState
        {
            get { return Box.CheckState; }
            // Indeterminate falls to unchecked: the check box never shows a grayed state. A
            // DevExpress CheckEdit can hold Indeterminate when its properties allow a grayed
            // state.
            set { Checked = value == CheckState.Checked; }
        }

        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        internal void ShowCaption(string caption) { Box.Text = caption; }

        protected override void ShowValue(object value)
        {
            Box.Checked = Properties.IsChecked(value);
        }

        protected override object ReadValue()
        {
            return Properties.ValueOf(Box.CheckState, this);
        }

        internal override void ApplyReadOnly(bool readOnly) { Box.AutoCheck = !readOnly; }
    }

    /// <summary>A row of radio buttons; EditValue is the Value of the chosen item.</summary>
    public class RadioGroup : BaseEdit
    {
        public RadioGroup() : base(new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown }, new RepositoryItemRadioGroup())
        {
            Properties.Items.Changed += (s, e) => BuildButtons();
        }

        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }

        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < Properties.Items.Count; i++)
                    if (Equals(Properties.Items[i].Value, EditValue)) return i;
                return -1;
            }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        public event EventHandler SelectedIndexChanged;

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void BuildButtons()
        {
            Inner.Controls.Clear();
            foreach (RadioGroupItem item in Properties.Items)
            {
                var rb = new RadioButton { Text = item.Description, Tag = item, AutoSize = true, Enabled = item.Enabled };
                rb.CheckedChanged += (s, e) => { if (((RadioButton)s).Checked) HostChanged(); };
                Inner.Controls.Add(rb);
            }
            RefreshShownValue();
        }

        protected override void ShowValue(object value)
        {
            foreach (RadioButton rb in Inner.Controls)
                rb.Checked = Equals(((RadioGroupItem)rb.Tag).Value, value);
        }

        protected override object ReadValue()
        {
            foreach (RadioButton rb in Inner.Controls)
                if (rb.Checked) return ((RadioGroupItem)rb.Tag).Value;
            return null;
        }

        public override string Text { get { return EditValue == null ? string.Empty : EditValue.ToString(); } set { EditValue = value; } }
    }

    /// <summary>The base of the drop-down editors: a ComboBox that lists the items.</summary>
    public class PopupBaseEdit : TextEdit
    {
        protected PopupBaseEdit(RepositoryItemPopupBase properties) : base(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true }, properties)
        {
            Combo.SelectionChangeCommitted += (s, e) => HostChanged();
            Combo.DropDown += (s, e) => { if (Popup != null) Popup(this, e); };
            Combo.DropDownClosed += (s, e) => { if (Closed != null) Closed(this, new ClosedEventArgs()); };
            properties.ItemsChanged += (s, e) => FillItems();
        }

        public event EventHandler Popup;
        public event ClosedEventHandler Closed;

        protected ComboBox Combo { get { return (ComboBox)Inner; } }

        public void ShowPopup() { Combo.DroppedDown = true; }

        /// <summary>Fills the list from the settings.</summary>
        protected virtual void FillItems() { }

        internal override void ApplyReadOnly(bool readOnly) { Combo.Enabled = !readOnly; }
    }

    /// <summary>The panel a PopupContainerEdit drops down.</summary>
    public class PopupContainerControl : Panel
    {
    }

    /// <summary>
    /// An editor that drops down a PopupContainerControl. Popup is raised when it opens; when it
    /// closes, QueryResultValue gives the value the editor takes.
    /// </summary>
    public class PopupContainerEdit : ButtonEdit
    {
        private ToolStripDropDown dropDown;

        public PopupContainerEdit() : base(new TextBox { ReadOnly = true }, new RepositoryItemPopupContainerEdit())
        {
            ButtonClick += (s, e) => ShowPopup();
        }

        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }

        public void ShowPopup()
        {
            var panel = Properties.PopupControl;
            if (panel == null) return;
            dropDown = new ToolStripDropDown();
            dropDown.Items.Add(new ToolStripControlHost(panel) { AutoSize = false, Size = panel.Size });
            dropDown.Closed += (s, e) =>
            {
                dropDown.Items.Clear();
                var args = new QueryResultValueEventArgs(EditValue);
                Properties.RaiseQueryResultValue(this, args);
                EditValue = args.Value;
            };
            Properties.RaisePopup(this);
            dropDown.Show(this, new Point(0, Height));
        }

    }

    /// <summary>A combo box of plain items; EditValue is the chosen item (or the text typed).</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }

        protected ComboBoxEdit(RepositoryItemComboBox properties) : base(properties)
        {
            Combo.DropDownStyle = ComboBoxStyle.DropDown;
            Combo.SelectedIndexChanged += (s, e) => { if (SelectedIndexChanged != null) SelectedIndexChanged(this, e); };
        }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public object SelectedItem
        {
            get { return SelectedIndex >= 0 ? EditValue : null; }
            set { EditValue = value; }
        }

        protected override void FillItems()
        {
            Combo.Items.Clear();
            foreach (var i in Properties.Items) Combo.Items.Add(i);
            RefreshShownValue();
        }

        protected override void ShowValue(object value)
        {
            int i = Properties.Items.IndexOf(value);
            if (i >= 0 && i < Combo.Items.Count) Combo.SelectedIndex = i;
            else Combo.Text = Properties.GetDisplayText(value);
        }

        protected override object ReadValue()
        {
            if (Combo.SelectedIndex >= 0 && Combo.SelectedIndex < Properties.Items.Count && Combo.Text == Combo.Items[Combo.SelectedIndex].ToString())
                return Properties.Items[Combo.SelectedIndex];
            return Combo.Text;
        }

        internal override void ApplyReadOnly(bool readOnly)
        {
            Combo.Enabled = !readOnly;
        }
    }

    /// <summary>A combo box of items with a value, a description and an image index.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit() : base(new RepositoryItemImageComboBox())
        {
            Combo.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }

        protected override void ShowValue(object value)
        {
            Combo.SelectedIndex = Properties.Items.FindIndex(value);
        }

        protected override object ReadValue()
        {
            int i = Combo.SelectedIndex;
            return i >= 0 && i < Properties.Items.Count ? ((ImageComboBoxItem)Properties.Items[i]).Value : null;
        }
    }

    /// <summary>A drop-down list of checked items; EditValue is the checked values joined by the separator.</summary>
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        private readonly CheckedListBox list = new CheckedListBox { CheckOnClick = true, Height = 120 };
        private readonly ToolStripDropDown dropDown = new ToolStripDropDown();

        public CheckedComboBoxEdit() : base(new RepositoryItemCheckedComboBoxEdit())
        {
            dropDown.Items.Add(new ToolStripControlHost(list) { AutoSize = false, Size = new Size(200, 120) });
            Combo.DropDown += (s, e) =>
            {
                Combo.DroppedDown = false;
                dropDown.Show(this, new Point(0, Height));
            };
            list.ItemCheck += (s, e) => BeginInvokeSafe(ReadChecks);
        }

        public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; } }

        private void BeginInvokeSafe(Action a)
        {
            if (IsHandleCreated) BeginInvoke(a); else a();
        }

        private void ReadChecks()
        {
            for (int i = 0; i < list.Items.Count && i < Properties.Items.Count; i++)
                Properties.Items[i].CheckState = list.GetItemChecked(i) ? CheckState.Checked : CheckState.Unchecked;
            HostChanged();
        }

        public void SetEditValue(object value) { EditValue = value; }


        protected override void FillItems()
        {
            list.Items.Clear();
            foreach (CheckedListBoxItem i in Properties.Items) list.Items.Add(i, i.CheckState == CheckState.Checked);
            RefreshShownValue();
        }

        protected override void ShowValue(object value)
        {
            Properties.CheckValues(value == null || value == DBNull.Value ? string.Empty : value.ToString());
            for (int i = 0; i < list.Items.Count && i < Properties.Items.Count; i++)
                list.SetItemChecked(i, Properties.Items[i].CheckState == CheckState.Checked);
            Combo.Items.Clear();
            string text = Properties.GetCheckedText();
            Combo.Items.Add(text);
            Combo.SelectedIndex = 0;
        }

        protected override object ReadValue()
        {
            return Properties.GetCheckedText();
        }
    }

    /// <summary>
    /// A lookup on a ComboBox: lists the rows of Properties.DataSource, shows DisplayMember and
    /// holds the ValueMember of the chosen row in EditValue.
    /// </summary>
    public class LookUpEdit : PopupBaseEdit
    {
        public LookUpEdit() : this(new RepositoryItemLookUpEdit()) { }

        protected LookUpEdit(RepositoryItemLookUpEditBase properties) : base(properties)
        {
        }

        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

        /// <summary>The row (DataRowView or object) of the value shown.</summary>
        public object GetSelectedDataRow()
        {
            return Properties.GetDataSourceRowByKeyValue(EditValue);
        }

        /// <summary>The value of a field (or column) of the row shown.</summary>
        public object GetColumnValue(string fieldName)
        {
            var p = (RepositoryItemLookUpEditBase)base.Properties;
            return p.ValueOf(GetSelectedDataRow(), fieldName);
        }

        public object GetColumnValue(LookUpColumnInfo column) { return column == null ? null : GetColumnValue(column.FieldName); }

        /// <summary>
        /// The list is one column of display texts, one per row, built from the ValueMember value
        /// through GetDisplayText. Properties.Columns, ShowFooter, SearchMode and BestFitMode do
        /// not shape it as they do DevExpress's multi-column lookup.
        /// </summary>
        protected override void FillItems()
        {
            var p = (RepositoryItemLookUpEditBase)base.Properties;
            Combo.Items.Clear();
            foreach (var row in p.Rows())
                Combo.Items.Add(p.GetDisplayText(p.ValueOf(row, p.ValueMember)));
            RefreshShownValue();
        }

        protected override void ShowValue(object value)
        {
            var p = (RepositoryItemLookUpEditBase)base.Properties;
            int i = p.GetIndexByKeyValue(value);
            if (Combo.Items.Count != p.Rows().Count) FillItemsOnly();
            if (i >= 0 && i < Combo.Items.Count) Combo.SelectedIndex = i;
            else
            {
                Combo.SelectedIndex = -1;
                Combo.Text = string.Empty;
            }
        }

        private void FillItemsOnly()
        {
            var p = (RepositoryItemLookUpEditBase)base.Properties;
            Combo.Items.Clear();
            foreach (var row in p.Rows())
                Combo.Items.Add(p.GetDisplayText(p.ValueOf(row, p.ValueMember)));
        }

        protected override object ReadValue()
        {
            var p = (RepositoryItemLookUpEditBase)base.Properties;
            return Combo.SelectedIndex < 0 ? null : p.GetKeyValue(Combo.SelectedIndex);
        }

        public override string Text
        {
            get { return ((RepositoryItemLookUpEditBase)base.Properties).GetDisplayText(EditValue); }
            set { base.Text = value; }
        }
    }

    /// <summary>A link: clicking it opens the address it holds.</summary>
    public class HyperLinkEdit : TextEdit
    {
        public HyperLinkEdit() : base(new LinkLabel(), new RepositoryItemHyperLinkEdit())
        {
            ((LinkLabel)Inner).LinkClicked += (s, e) =>
            {
                // Only the event is raised, and Handled is not read afterwards. When no handler
                // marks the link handled, DevExpress opens the link with the system's default
                // action; here nothing opens it.
                var args = new OpenLinkEventArgs(EditValue);
                if (OpenLink != null) OpenLink(this, args);
            };
        }

        public event OpenLinkEventHandler OpenLink;

        public new RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)base.Properties; } }
    }

    /// <summary>A picture; EditValue is the Image (or its bytes).</summary>
    public class PictureEdit : BaseEdit
    {
        public PictureEdit() : base(new PictureBox { SizeMode = PictureBoxSizeMode.Zoom }, new RepositoryItemPictureEdit()) { }

        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }

        public Image Image
        {
            get { return ((PictureBox)Inner).Image; }
            set { EditValue = value; }
        }

        protected override void ShowValue(object value)
        {
            var bytes = value as byte[];
            if (bytes != null)
            {
                try { value = Image.FromStream(new System.IO.MemoryStream(bytes)); }
                catch (ArgumentException) { value = null; }
            }
            ((PictureBox)Inner).Image = value as Image;
        }

        protected override object ReadValue() { return ((PictureBox)Inner).Image; }
    }

    /// <summary>A progress bar.</summary>
    public class ProgressBarControl : BaseEdit
    {
        public ProgressBarControl() : this(new ProgressBar()) { }
        protected ProgressBarControl(ProgressBar bar) : base(bar, new RepositoryItemProgressBar()) { }

        public new RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)base.Properties; } }

        protected ProgressBar Bar { get { return (ProgressBar)Inner; } }

        public int Position
        {
            get { return Bar.Value; }
            set { EditValue = value; }
        }

        public void Increment(int step) { Position = Math.Min(Bar.Maximum, Position + step); }

        protected override void ShowValue(object value)
        {
            Bar.Minimum = Properties.Minimum;
            Bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            int v = value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
            Bar.Value = Math.Max(Bar.Minimum, Math.Min(Bar.Maximum, v));
        }

        protected override object ReadValue() { return Bar.Value; }
    }

    /// <summary>A progress bar that runs without end (waiting).</summary>
    public class MarqueeProgressBarControl : ProgressBarControl
    {
        public MarqueeProgressBarControl() : base(new ProgressBar { Style = ProgressBarStyle.Marquee }) { }
    }

    /// <summary>A list box of items (or of the rows of DataSource).</summary>
    public class ListBoxControl : ListBox
    {
        public ListBoxControl()
        {
            Appearance = new AppearanceObject(a => a.ApplyTo(this));
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

    }

    /// <summary>One side of a SplitContainerControl.</summary>
    public class SplitGroupPanel : Panel
    {
        public bool ShowCaption { get; set; }
    }

    /// <summary>Two panels with a splitter between them (on SplitContainer).</summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        private SplitPanelVisibility panelVisibility;

        public new SplitGroupPanel Panel1 { get; private set; }
        public new SplitGroupPanel Panel2 { get; private set; }

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
            // Like the control it stands in for: the first panel keeps its width (100) as the
            // container grows, unless a position or FixedPanel is set.
            base.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            SplitterDistance = 100;
            // A splitter the user drags (SplitterMoving, then SplitterMoved once the button is up)
            // sets the position the container keeps; a position the code sets raises only SplitterMoved.
            SplitterMoving += (s, e) => userDrag = true;
            SplitterMoved += (s, e) => { if (userDrag && wantedPosition > 0) wantedPosition = SplitterDistance; userDrag = false; };
        }

        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }

        /// <summary>The first panel's size the code asked for (or the user, by moving the splitter).</summary>
        private int wantedPosition;

        /// <summary>The user is dragging the splitter.</summary>
        private bool userDrag;

        /// <summary>
        /// The first panel's size. The code sets it before the container is on its form and
        /// sized: the position is kept (and reported) and the first panel gets as much of it as
        /// there is room for, again each time the container is sized. 0 (no position) leaves the
        /// splitter where it is.
        /// </summary>
        public int SplitterPosition
        {
            get { return wantedPosition > 0 ? wantedPosition : SplitterDistance; }
            set { if (value > 0) { wantedPosition = value; ApplyWantedPosition(); } }
        }

        private void ApplyWantedPosition()
        {
            int room = (Horizontal ? Width : Height) - SplitterWidth - Panel2MinSize;
            if (wantedPosition <= 0 || room < Panel1MinSize) return;
            try { SplitterDistance = Math.Min(wantedPosition, room); }
            catch (InvalidOperationException) { }
            catch (ArgumentOutOfRangeException) { }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplyWantedPosition();
        }

        public new SplitFixedPanel FixedPanel
        {
            get { return base.FixedPanel == System.Windows.Forms.FixedPanel.Panel2 ? SplitFixedPanel.Panel2 : base.FixedPanel == System.Windows.Forms.FixedPanel.Panel1 ? SplitFixedPanel.Panel1 : SplitFixedPanel.None; }
            set { base.FixedPanel = value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : System.Windows.Forms.FixedPanel.None; }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return panelVisibility; }
            set
            {
                panelVisibility = value;
                Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum ExportMode { Default, Value, DisplayText }

    /// <summary>
    /// Settings of an editor, kept apart from it so that a grid column can use them too.
    /// BeginInit/EndInit bracket the designer's changes.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private int initDepth;
        private bool readOnly;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject(a => { if (OwnerEdit != null) a.ApplyTo(OwnerEdit); });
        }

        /// <summary>The editor these settings belong to (none for a grid column's editor).</summary>
        public BaseEdit OwnerEdit { get; private set; }

        internal void Attach(BaseEdit owner) { OwnerEdit = owner; }

        public string Name { get; set; }
        public object Tag { get; set; }
        public bool AutoHeight { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public string NullText { get; set; }
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public ExportMode ExportMode { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; private set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                if (OwnerEdit != null) OwnerEdit.ApplyReadOnly(value);
            }
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler Enter;
        public event EventHandler Leave;

        internal void RaiseEditValueChanged(object sender)
        {
            if (EditValueChanged != null) EditValueChanged(sender, EventArgs.Empty);
        }

        internal void RaiseKeyDown(object sender, KeyEventArgs e) { if (KeyDown != null) KeyDown(sender, e); }
        internal void RaiseKeyPress(object sender, KeyPressEventArgs e) { if (KeyPress != null) KeyPress(sender, e); }
        internal void RaiseClick(object sender, EventArgs e) { if (Click != null) Click(sender, e); }
        internal void RaiseDoubleClick(object sender, EventArgs e) { if (DoubleClick != null) DoubleClick(sender, e); }
        internal void RaiseEnter(object sender, EventArgs e) { if (Enter != null) Enter(sender, e); }
        internal void RaiseLeave(object sender, EventArgs e) { if (Leave != null) Leave(sender, e); }

        /// <summary>The text shown for a value.</summary>
        public virtual string GetDisplayText(object value)
        {
            if ((value == null || value == DBNull.Value) && NullText != null) return NullText;
            return DisplayFormat.GetDisplayText(value);
        }

        public string GetDisplayText(FormatInfo format, object value)
        {
            return format == null ? GetDisplayText(value) : format.GetDisplayText(value);
        }

        public bool IsLoading { get { return initDepth > 0; } }

        public void BeginInit()
        {
            initDepth++;
        }

        public void EndInit()
        {
            if (initDepth > 0)
                initDepth--;
        }

        public void BeginUpdate() { BeginInit(); }
        public void EndUpdate() { EndInit(); if (OwnerEdit != null) OwnerEdit.RefreshShownValue(); }

        /// <summary>A new editor control with these settings.</summary>
        public virtual BaseEdit CreateEditor() { return new TextEdit(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private CharacterCasing characterCasing;
        private char passwordChar;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
        }

        public MaskProperties Mask { get; private set; }
        /// <summary>
        /// Only stored: the text box is always editable text. DevExpress can hide or disable the
        /// text part with HideTextEditor or DisableTextEditor.
        /// </summary>
        public TextEditStyles TextEditStyle { get; set; }
        /// <summary>
        /// Only stored and never passed to the hosted TextBox, so the system password character is
        /// not used. Only PasswordChar masks the text here.
        /// </summary>
        public bool UseSystemPasswordChar { get; set; }

        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; var tb = OwnerInner as TextBox; if (tb != null) tb.MaxLength = value <= 0 ? 32767 : value; }
        }

        public CharacterCasing CharacterCasing
        {
            get { return characterCasing; }
            set { characterCasing = value; var tb = OwnerInner as TextBox; if (tb != null) tb.CharacterCasing = value; }
        }

        public char PasswordChar
        {
            get { return passwordChar; }
            set { passwordChar = value; var tb = OwnerInner as TextBox; if (tb != null) tb.PasswordChar = value; }
        }

        private Control OwnerInner { get { return OwnerEdit == null || OwnerEdit.Controls.Count == 0 ? null : OwnerEdit.Controls[OwnerEdit.Controls.Count - 1]; } }

        public override string GetDisplayText(object value)
        {
            if (value != null && value != DBNull.Value && Mask.UseMaskAsDisplayFormat && !string.IsNullOrEmpty(Mask.EditMask) && value is IFormattable
                && (Mask.MaskType == MaskType.Numeric || Mask.MaskType == MaskType.DateTime))
            {
                int digits = WholeNumberDigits();
                return ((IFormattable)value).ToString(digits >= 0 ? new string('0', Math.Max(digits, 1)) : Mask.EditMask, Mask.Culture);
            }
            return base.GetDisplayText(value);
        }

        /// <summary>
        /// The digit count of a numeric mask "d" or "dN" (a whole number, of at least N digits), or -1
        /// for another mask. .NET's "d" formats integer types only; the mask means any number the
        /// editor holds (a double or decimal read from the database), shown and typed as a whole number.
        /// </summary>
        private int WholeNumberDigits()
        {
            string mask = Mask.EditMask;
            int digits = 0;
            if (Mask.MaskType == MaskType.Numeric && !string.IsNullOrEmpty(mask) && char.ToLowerInvariant(mask[0]) == 'd' && (mask.Length == 1 || int.TryParse(mask.Substring(1), out digits)))
                return digits;
            return -1;
        }

        /// <summary>The value of a text entered: a number or a date where the mask asks for one.</summary>
        internal object ParseEditText(string text, object oldValue)
        {
            if (Mask.MaskType == MaskType.Numeric)
            {
                decimal d;
                if (text.Length == 0) return null;
                if (decimal.TryParse(text, System.Globalization.NumberStyles.Any, Mask.Culture, out d)) return WholeNumberDigits() >= 0 ? decimal.Round(d, MidpointRounding.AwayFromZero) : d;
                return text;
            }
            if (Mask.MaskType == MaskType.DateTime)
            {
                DateTime d;
                if (text.Length == 0) return null;
                if (DateTime.TryParse(text, Mask.Culture, System.Globalization.DateTimeStyles.None, out d)) return d;
                return text;
            }
            return text;
        }

        public override BaseEdit CreateEditor() { return new TextEdit(); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Add(new EditorButton());
        }

        public EditorButtonCollection Buttons { get; private set; }
        public bool AllowFocused { get; set; } = true;

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { if (ButtonClick != null) ButtonClick(sender, e); }
        internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) { if (ButtonPressed != null) ButtonPressed(sender, e); }

        public override BaseEdit CreateEditor() { return new ButtonEdit(); }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupContainerEdit()
        {
            Buttons[0].Kind = ButtonPredefines.Combo;
        }

        public PopupContainerControl PopupControl { get; set; }

        public event EventHandler Popup;
        public event QueryResultValueEventHandler QueryResultValue;

        internal void RaisePopup(object sender) { if (Popup != null) Popup(sender, EventArgs.Empty); }
        internal void RaiseQueryResultValue(object sender, QueryResultValueEventArgs e) { if (QueryResultValue != null) QueryResultValue(sender, e); }

        public override BaseEdit CreateEditor() { return new PopupContainerEdit(); }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        /// <summary>
        /// These three are only stored. MemoEdit's box always has a vertical scroll bar, accepts
        /// Enter as a new line and wraps words (the TextBox default), whatever they are set to.
        /// </summary>
        public ScrollBars ScrollBars { get; set; }
        public bool WordWrap { get; set; } = true;
        public bool AcceptsReturn { get; set; } = true;
        public override BaseEdit CreateEditor() { return new MemoEdit(); }
    }

    public class RepositoryItemRichTextEdit : RepositoryItemMemoEdit
    {
        public override string GetDisplayText(object value)
        {
            string s = base.GetDisplayText(value);
            if (!s.StartsWith("{\\rtf", StringComparison.Ordinal)) return s;
            using (var box = new RichTextBox())
            {
                try { box.Rtf = s; return box.Text; }
                catch (ArgumentException) { return s; }
            }
        }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit
    {
        public Image Image { get; set; }
        public HorzAlignment ImageAlignment { get; set; }

        public override BaseEdit CreateEditor() { return new HyperLinkEdit(); }
    }

    public class RepositoryItemMRUEdit : RepositoryItemTextEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public override BaseEdit CreateEditor() { return new MRUEdit(); }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// Only stored: the picker limits dates by its own MinDate/MaxDate (ShowValue clamps to
        /// them), not by these values as DevExpress's date editor does.
        /// </summary>
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; }
        public DefaultBoolean VistaEditTime { get; set; }
        public override BaseEdit CreateEditor() { return new DateEdit(); }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public bool IsFloatValue { get; set; } = true;
        /// <summary>
        /// Increment, MinValue and MaxValue are only stored: SpinEdit never reads them. Only
        /// IsFloatValue is used, choosing 2 or 0 decimal places.
        /// </summary>
        public decimal Increment { get; set; } = 1;
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public override BaseEdit CreateEditor() { return new SpinEdit(); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption;

        public RepositoryItemCheckEdit()
        {
            ValueChecked = true;
            ValueUnchecked = false;
        }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                var owner = OwnerEdit as CheckEdit;
                if (owner != null) owner.ShowCaption(value);
            }
        }

        public object ValueChecked { get; set; }
        public object ValueUnchecked { get; set; }
        public CheckStyles CheckStyle { get; set; }
        public int RadioGroupIndex { get; set; } = -1;

        public event QueryCheckStateByValueEventHandler QueryCheckStateByValue;
        public event EventHandler CheckedChanged;

        internal void RaiseCheckedChanged(object sender, EventArgs e) { if (CheckedChanged != null) CheckedChanged(sender, e); }
        public event QueryValueByCheckStateEventHandler QueryValueByCheckState;

        /// <summary>Whether a value counts as checked: ValueChecked, or what QueryCheckStateByValue says.</summary>
        internal bool IsChecked(object value)
        {
            if (QueryCheckStateByValue != null)
            {
                var e = new QueryCheckStateByValueEventArgs(value);
                QueryCheckStateByValue((object)OwnerEdit ?? this, e);
                if (e.Handled) return Equals(e.CheckState, CheckState.Checked) || Equals(e.CheckState, true);
            }
            if (value == null || value == DBNull.Value) return false;
            return Equals(value, ValueChecked) || value.ToString() == Convert.ToString(ValueChecked);
        }

        /// <summary>The value of a check state: ValueChecked/ValueUnchecked, or what QueryValueByCheckState says.</summary>
        internal object ValueOf(CheckState state, object sender)
        {
            if (QueryValueByCheckState != null)
            {
                var e = new QueryValueByCheckStateEventArgs(state);
                QueryValueByCheckState(sender ?? this, e);
                if (e.Handled) return e.Value;
            }
            return state == CheckState.Checked ? ValueChecked : ValueUnchecked;
        }

        public override string GetDisplayText(object value) { return IsChecked(value) ? "True" : "False"; }

        public override BaseEdit CreateEditor() { return new CheckEdit(); }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        /// <summary>
        /// Only stored: the radio buttons always flow top-down in one column. DevExpress arranges
        /// them in this many columns.
        /// </summary>
        public int Columns { get; set; }

        public override string GetDisplayText(object value)
        {
            foreach (RadioGroupItem i in Items)
                if (Equals(i.Value, value)) return i.Description;
            return base.GetDisplayText(value);
        }

        public override BaseEdit CreateEditor() { return new RadioGroup(); }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        /// <summary>
        /// Only stored: PictureEdit's box always zooms the picture to fit, whatever mode is chosen
        /// here.
        /// </summary>
        public PictureSizeMode SizeMode { get; set; }
        public override BaseEdit CreateEditor() { return new PictureEdit(); }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 10;
    }

    /// <summary>Settings of the drop-down editors; ItemsChanged asks the editor to list them again.</summary>
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase()
        {
            Buttons[0].Kind = ButtonPredefines.Combo;
        }

        public int PopupWidth { get; set; }
        public Size PopupFormMinSize { get; set; }
        public event EventHandler ItemsChanged;

        protected void OnItemsChanged() { if (ItemsChanged != null) ItemsChanged(this, EventArgs.Empty); }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
            Items.Changed += (s, e) => OnItemsChanged();
        }

        public ComboBoxItemCollection Items { get; private set; }
        public int DropDownRows { get; set; } = 7;
        /// <summary>
        /// Sorted and DropDownRows are only stored: the list keeps the Items order and the
        /// ComboBox's own drop-down height.
        /// </summary>
        public bool Sorted { get; set; }
        public override BaseEdit CreateEditor() { return new ComboBoxEdit(); }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public ImageComboBoxItemCollection ImageItems { get { return (ImageComboBoxItemCollection)base.Items; } }
        public new ImageComboBoxItemCollection Items { get { return imageItems; } }
        private readonly ImageComboBoxItemCollection imageItems = new ImageComboBoxItemCollection();
        /// <summary>
        /// Only stored: no image is drawn beside an item, so an ImageComboBoxItem's ImageIndex has
        /// no effect.
        /// </summary>
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }

        public RepositoryItemImageComboBox()
        {
            imageItems.Changed += (s, e) =>
            {
                base.Items.Clear();
                foreach (ImageComboBoxItem i in imageItems) base.Items.Add(i);
            };
        }

        public override string GetDisplayText(object value)
        {
            int i = imageItems.FindIndex(value);
            return i >= 0 ? ((ImageComboBoxItem)imageItems[i]).Description : base.GetDisplayText(value);
        }

        public override BaseEdit CreateEditor() { return new ImageComboBoxEdit(); }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public RepositoryItemCheckedComboBoxEdit()
        {
            Items = new CheckedListBoxItemCollection();
            Items.Changed += (s, e) => OnItemsChanged();
        }

        public CheckedListBoxItemCollection Items { get; private set; }
        public char SeparatorChar { get; set; } = ',';
        /// <summary>
        /// These three are only stored: the check list is filled only from Items. DevExpress fills
        /// it from DataSource using ValueMember and DisplayMember when a data source is set.
        /// </summary>
        public object DataSource { get; set; }
        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }

        /// <summary>The checked values joined by the separator.</summary>
        public string GetCheckedText()
        {
            return string.Join(SeparatorChar + " ", Items.Cast<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Checked).Select(i => Convert.ToString(i.Value)));
        }

        internal void CheckValues(string text)
        {
            var values = new HashSet<string>(text.Split(SeparatorChar).Select(v => v.Trim()).Where(v => v.Length > 0));
            foreach (CheckedListBoxItem i in Items)
                i.CheckState = values.Contains(Convert.ToString(i.Value)) ? CheckState.Checked : CheckState.Unchecked;
        }

        public override BaseEdit CreateEditor() { return new CheckedComboBoxEdit(); }
    }

    /// <summary>
    /// Settings of a lookup: the rows of DataSource, the column whose value is kept (ValueMember)
    /// and the one shown (DisplayMember).
    /// </summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object dataSource;
        private string valueMember = string.Empty, displayMember = string.Empty;

        public object DataSource { get { return dataSource; } set { dataSource = value; OnItemsChanged(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value ?? string.Empty; OnItemsChanged(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value ?? string.Empty; OnItemsChanged(); } }

        /// <summary>The rows of the data source.</summary>
        internal IList Rows()
        {
            object ds = dataSource;
            var dt = ds as DataTable;
            if (dt != null) return dt.DefaultView;
            var set = ds as DataSet;
            if (set != null) return set.Tables.Count > 0 ? (IList)set.Tables[0].DefaultView : new object[0];
            var list = ds as IList;
            if (list != null) return list;
            var source = ds as IListSource;
            if (source != null) return source.GetList();
            var e = ds as IEnumerable;
            if (e != null) return e.Cast<object>().ToList();
            return new object[0];
        }

        /// <summary>The value of a member of a row (DataRowView, DataRow or object); the row itself if no member is named.</summary>
        internal object ValueOf(object row, string member)
        {
            if (row == null) return null;
            if (string.IsNullOrEmpty(member)) return row;
            var drv = row as DataRowView;
            if (drv != null) return drv.Row.Table.Columns.Contains(member) ? drv[member] : null;
            var dr = row as DataRow;
            if (dr != null) return dr.Table.Columns.Contains(member) ? dr[member] : null;
            var prop = TypeDescriptor.GetProperties(row).Find(member, true);
            return prop == null ? null : prop.GetValue(row);
        }

        public int GetIndexByKeyValue(object keyValue)
        {
            if (keyValue == null || keyValue == DBNull.Value) return -1;
            var rows = Rows();
            for (int i = 0; i < rows.Count; i++)
            {
                object v = ValueOf(rows[i], ValueMember);
                if (Equals(v, keyValue) || (v != null && v != DBNull.Value && v.ToString() == keyValue.ToString()))
                    return i;
            }
            return -1;
        }

        public object GetKeyValue(int index)
        {
            var rows = Rows();
            return index >= 0 && index < rows.Count ? ValueOf(rows[index], ValueMember) : null;
        }

        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            int i = GetIndexByKeyValue(keyValue);
            return i < 0 ? null : Rows()[i];
        }

        public object GetKeyValueByDisplayText(string displayText)
        {
            foreach (var row in Rows())
                if (Convert.ToString(ValueOf(row, DisplayMember)) == displayText) return ValueOf(row, ValueMember);
            return null;
        }

        public override string GetDisplayText(object value)
        {
            object row = GetDataSourceRowByKeyValue(value);
            if (row == null)
                return value == null || value == DBNull.Value ? (NullText ?? string.Empty) : string.Empty;
            return Convert.ToString(ValueOf(row, DisplayMember.Length > 0 ? DisplayMember : ValueMember));
        }

        public void ForceInitialize() { OnItemsChanged(); }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowFooter { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public int DropDownRows { get; set; } = 7;
        public BestFitMode BestFitMode { get; set; }
        public SearchMode SearchMode { get; set; }

        /// <summary>A column for each field of the data source.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            var rows = Rows();
            PropertyDescriptorCollection props = null;
            var typed = rows as ITypedList;
            if (typed != null) props = typed.GetItemProperties(null);
            else if (rows.Count > 0) props = TypeDescriptor.GetProperties(rows[0]);
            if (props == null) return;
            Columns.BeginUpdate();
            foreach (PropertyDescriptor p in props) Columns.Add(new LookUpColumnInfo(p.Name, p.DisplayName));
            Columns.EndUpdate();
        }
        public override BaseEdit CreateEditor() { return new LookUpEdit(); }
    }

    /// <summary>The editors a grid shares among its columns.</summary>
    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { base.AddRange(items); }
    }

}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, OK, Plus, Minus, Redo, Undo, Delete, Search, Clear }
    public enum TextEditStyles { Standard, HideTextEditor, DisableTextEditor }
    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
    public enum CheckStyles { Standard, Radio, UserDefined, Style1, Style2 }
    public enum BestFitMode { None, BestFit, BestFitResizePopup }
    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter, AutoSearch }

    /// <summary>A button of a ButtonEdit.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; Visible = true; Enabled = true; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag,
            SuperToolTip superTip, bool enableImageTransparency)
            : this(kind)
        {
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            Image = image;
            Shortcut = shortcut;
            ToolTip = toolTip;
            Tag = tag;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool IsLeft { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int Index { get; internal set; }
    }

    /// <summary>A list that says when it changes.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        public event EventHandler Changed;
        private int updating;

        public void AddRange(IEnumerable<T> items)
        {
            updating++;
            foreach (var i in items) Add(i);
            updating--;
            OnChanged();
        }

        public void BeginUpdate() { updating++; }
        public void EndUpdate() { if (updating > 0) updating--; OnChanged(); }

        protected void OnChanged() { if (updating == 0 && Changed != null) Changed(this, EventArgs.Empty); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
    }

    public class EditorButtonCollection : NotifyingCollection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { base.AddRange(buttons); }
        public EditorButton this[string caption] { get { return this.FirstOrDefault(b => b.Caption == caption); } }
        protected override void InsertItem(int index, EditorButton item) { item.Index = index; base.InsertItem(index, item); for (int i = 0; i < Count; i++) this[i].Index = i; }
    }

    public class ComboBoxItemCollection : NotifyingCollection<object>
    {
        public void AddRange(object[] items) { base.AddRange(items); }
    }

    public class ComboBoxItem
    {
        public ComboBoxItem(object value) { Value = value; }
        public object Value { get; set; }
        public override string ToString() { return Convert.ToString(Value); }
    }

    public class ImageComboBoxItem : ComboBoxItem
    {
        public ImageComboBoxItem() : base(null) { }
        public ImageComboBoxItem(object value) : base(value) { Description = Convert.ToString(value); }
        public ImageComboBoxItem(string description, object value) : base(value) { Description = description; }
        public ImageComboBoxItem(string description, object value, int imageIndex) : this(description, value) { ImageIndex = imageIndex; }
        public string Description { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() { return Description; }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public int FindIndex(object value)
        {
            for (int i = 0; i < Count; i++)
            {
                var item = this[i] as ImageComboBoxItem;
                if (item != null && (Equals(item.Value, value) || (value != null && Convert.ToString(item.Value) == value.ToString()))) return i;
            }
            return -1;
        }

        public void Add(string description, object value, int imageIndex) { base.Add(new ImageComboBoxItem(description, value, imageIndex)); }
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value) { Value = value; }
        public CheckedListBoxItem(object value, string description) { Value = value; Description = description; }
        public CheckedListBoxItem(object value, bool isChecked) { Value = value; CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked; }
        public CheckedListBoxItem(object value, string description, CheckState checkState) : this(value, description) { CheckState = checkState; }
        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;
        public override string ToString() { return Description ?? Convert.ToString(Value); }
    }

    public class CheckedListBoxItemCollection : NotifyingCollection<CheckedListBoxItem>
    {
        public void Add(object value) { base.Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value)); }
        public void Add(object value, string description) { base.Add(new CheckedListBoxItem(value, description)); }
        public void Add(object value, bool isChecked) { base.Add(new CheckedListBoxItem(value, isChecked)); }
        public void AddRange(CheckedListBoxItem[] items) { base.AddRange(items); }

    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public RadioGroupItem(object value, string description, bool enabled) : this(value, description) { Enabled = enabled; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
    }

    public class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem>
    {
        public void AddRange(RadioGroupItem[] items) { base.AddRange(items); }
    }

    /// <summary>A column shown in a lookup's list.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { Visible = true; }
        public LookUpColumnInfo(string fieldName) : this() { FieldName = fieldName; Caption = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName) { Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public LookUpColumnInfo(string fieldName, int width) : this(fieldName) { Width = width; }
        public LookUpColumnInfo(string fieldName, int width, string caption) : this(fieldName, caption) { Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width)
        {
            FormatType = formatType;
            FormatString = formatString;
            Visible = visible;
            Alignment = alignment;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; }
        public HorzAlignment Alignment { get; set; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
    }


    public class LookUpColumnInfoCollection : NotifyingCollection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns) { base.AddRange(columns); }
        public LookUpColumnInfo this[string fieldName] { get { return this.FirstOrDefault(c => c.FieldName == fieldName); } }
        public void Add(string fieldName) { base.Add(new LookUpColumnInfo(fieldName)); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>A value about to change; Cancel keeps the old one, NewValue may be changed.</summary>
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class QueryCheckStateByValueEventArgs : EventArgs
    {
        public QueryCheckStateByValueEventArgs(object value) { Value = value; }
        public object Value { get; private set; }
        public object CheckState { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void QueryCheckStateByValueEventHandler(object sender, QueryCheckStateByValueEventArgs e);

    public class QueryValueByCheckStateEventArgs : EventArgs
    {
        public QueryValueByCheckStateEventArgs(CheckState checkState) { CheckState = checkState; }
        public CheckState CheckState { get; private set; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void QueryValueByCheckStateEventHandler(object sender, QueryValueByCheckStateEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; Valid = true; }
        public object Value { get; set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public enum ExceptionMode { Default, DisplayError, ThrowException, NoAction, Ignore }

    public class QueryResultValueEventArgs : EventArgs
    {
        public QueryResultValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
    }

    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    /// <summary>
    /// No mask is applied while the user types. These settings only steer how TextEdit formats a
    /// shown value and parses typed text, for Numeric and DateTime masks. DevExpress masks restrict
    /// keystrokes as they are entered.
    /// </summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; } = System.Globalization.CultureInfo.CurrentCulture;
        public DevExpress.Utils.DefaultBoolean AutoComplete { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ValidationMode { Default, Auto, Manual }
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    /// <summary>
    /// Validates the editors it is given rules for. The program gives it no rules (its forms check
    /// their fields themselves before they call Validate), so there is nothing that can fail.
    /// </summary>
    public class DXValidationProvider : Component
    {
        public ValidationMode ValidationMode { get; set; }

        /// <summary>
        /// Always true. This class keeps no rules and has no way to be given any, unlike the
        /// DevExpress provider, whose Validate returns false when a rule set on a control fails.
        /// </summary>
        public bool Validate()
        {
            return true;
        }
    }
}

namespace DevExpress.XtraEditors.Container
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}
