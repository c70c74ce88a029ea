// Stand-in for DevExpress.XtraLayout (DevExpress WinForms layout control): a Panel that holds
// the controls added to it; its root group keeps the appearance settings, without visible effect.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    public class OptionsViewLayoutControl
    {
        public bool ShareLookAndFeelWithChildren { get; set; } = true;
    }

    /// <summary>A group of layout items; the root group of a LayoutControl.</summary>
    public class LayoutControlGroup
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool TextVisible { get; set; } = true;
        public bool GroupBordersVisible { get; set; } = true;
        public DevExpress.XtraLayout.Utils.Padding Spacing { get; set; }
        public DevExpress.XtraLayout.Utils.Padding Padding { get; set; }
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
    }

    public class LayoutControl : Panel
    {
        public LayoutControl()
        {
            Root = new LayoutControlGroup { Name = "Root" };
        }

        public LayoutControlGroup Root { get; private set; }
        public OptionsViewLayoutControl OptionsView { get; } = new OptionsViewLayoutControl();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(); }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>Space around a layout item (left, right, top, bottom).</summary>
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }

        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int All { get { return Left == Right && Right == Top && Top == Bottom ? Left : -1; } }
    }

}

namespace DevExpress.XtraLayout.Customization.Controls
{
    // The program imports this namespace but calls none of its types; the marker makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}
