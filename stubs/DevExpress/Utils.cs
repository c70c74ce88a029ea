// Stand-in for DevExpress.Utils (DevExpress WinForms suite): the small value types the
// project's code names (DefaultBoolean, PointFloat), the appearance and format settings the
// controls share, key shortcuts and the popup menu items (DevExpress.Utils.Menu).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>A three-state flag: True, False, or Default (take the value from elsewhere).</summary>
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    /// <summary>A location in report units.</summary>
    public struct PointFloat
    {
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }

        public PointF ToPointF()
        {
            return new PointF(X, Y);
        }
    }
}

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    /// <summary>Colours, font and text layout of a control or a part of it; a control that owns it
    /// takes the colours and font over when they are set.</summary>
    public class AppearanceObject
    {
        private readonly Action<AppearanceObject> changed;
        private Color backColor, foreColor;
        private Font font;

        public AppearanceObject() { }
        public AppearanceObject(Action<AppearanceObject> changed) { this.changed = changed; }

        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = true; Changed(); } }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = true; Changed(); } }
        public Color BorderColor { get; set; }
        public Font Font { get { return font; } set { font = value; Options.UseFont = true; Changed(); } }
        public Image Image { get; set; }
        public object ImageList { get; set; }
        public int ImageIndex { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        private void Changed() { if (changed != null) changed(this); }

        /// <summary>Gives a control the colours and font set here.</summary>
        public void ApplyTo(Control control)
        {
            if (control == null) return;
            if (!backColor.IsEmpty) control.BackColor = backColor;
            if (!foreColor.IsEmpty) control.ForeColor = foreColor;
            if (font != null) control.Font = font;
        }
    }

    /// <summary>Appearance settings kept with the designer's buttons.</summary>
    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    /// <summary>Thrown by an event handler to stop the control's own handling of the event.</summary>
    public class HideException : Exception
    {
    }

    /// <summary>How a value is shown: a .NET format string of the given kind.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public IFormatProvider Format { get; set; }

        public string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            var custom = Format == null ? null : Format.GetFormat(typeof(ICustomFormatter)) as ICustomFormatter;
            if (custom != null) return custom.Format(FormatString, value, Format);
            if (!string.IsNullOrEmpty(FormatString) && value is IFormattable)
                return ((IFormattable)value).ToString(FormatString, Format);
            if (!string.IsNullOrEmpty(FormatString) && FormatString.Contains("{0"))
                return string.Format(Format, FormatString, value);
            return value.ToString();
        }
    }

    public class SuperToolTip
    {
        public List<object> Items { get; } = new List<object>();
    }

    /// <summary>A keyboard shortcut of a bar item.</summary>
    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
        public override string ToString() { return Key == Keys.None ? string.Empty : Key.ToString(); }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>An item of a popup menu, shown as a ToolStripMenuItem.</summary>
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) { Caption = caption; if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }

        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public event EventHandler Click;

        public void PerformClick() { if (Click != null) Click(this, EventArgs.Empty); }

        internal virtual ToolStripItem CreateItem()
        {
            var item = new ToolStripMenuItem(Caption, Image, (s, e) => PerformClick());
            item.Enabled = Enabled;
            item.Tag = Tag;
            return item;
        }
    }

    public class DXMenuItemCollection : List<DXMenuItem>
    {
    }

    /// <summary>A popup menu; shown as a ContextMenuStrip.</summary>
    public class DXPopupMenu : DXMenuItem
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        public ContextMenuStrip CreateMenu()
        {
            var menu = new ContextMenuStrip();
            foreach (var i in Items)
            {
                if (!i.Visible) continue;
                if (i.BeginGroup && menu.Items.Count > 0) menu.Items.Add(new ToolStripSeparator());
                menu.Items.Add(i.CreateItem());
            }
            return menu;
        }

        public void ShowPopup(Control control, Point pos) { CreateMenu().Show(control, pos); }
    }
}
