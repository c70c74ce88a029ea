// Stand-in for DevExpress.LookAndFeel (DevExpress WinForms suite): look-and-feel settings are
// kept, with no visible effect.
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();
        public static UserLookAndFeel Default { get { return defaultLookAndFeel; } }

        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }

        /// <summary>
        /// With no skin name set here this is null, whereas DevExpress always reports the name of
        /// an active skin.
        /// </summary>
        public string ActiveSkinName { get { return SkinName ?? (UseDefaultLookAndFeel && this != Default ? Default.ActiveSkinName : null); } }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { if (container != null) container.Add(this); }

        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}
