// Stand-in for DevExpress skins (DevExpress.Skins, DevExpress.UserSkins): skins are registered
// and enabled without any visible effect; a skin's colours are the system colours.
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace DevExpress.Skins
{
    public class SkinManager
    {
        private static readonly SkinManager defaultManager = new SkinManager();
        public static SkinManager Default { get { return defaultManager; } }
        public static bool FormSkinsEnabled { get; private set; }
        public static void EnableFormSkins() { FormSkinsEnabled = true; }
        /// <summary>
        /// Registers nothing, whereas DevExpress adds the skins the assembly holds.
        /// </summary>
        public void RegisterAssembly(Assembly assembly) { }
    }
}

namespace DevExpress.Skins
{
    /// <summary>Names of the colours a skin defines.</summary>
    public static class CommonColors
    {
        public const string DisabledControl = "DisabledControl";
        public const string Highlight = "Highlight";
        public const string Control = "Control";
        public const string WindowText = "WindowText";
    }

    /// <summary>A skin: its colours by name.</summary>
    public class Skin
    {
        public Skin(string name)
        {
            Name = name;
            Colors = new Dictionary<string, Color>
            {
                { CommonColors.DisabledControl, SystemColors.Control },
                { CommonColors.Highlight, SystemColors.Highlight },
                { CommonColors.Control, SystemColors.Control },
                { CommonColors.WindowText, SystemColors.WindowText }
            };
        }

        public string Name { get; private set; }
        public Dictionary<string, Color> Colors { get; private set; }
    }

    public static class CommonSkins
    {
        public static Skin GetSkin(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
        {
            // Any name gives system colours here, whereas DevExpress returns the named skin's own
            // colours.
            return new Skin(lookAndFeel == null ? null : lookAndFeel.ActiveSkinName);
        }
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>
    /// Empty here, whereas DevExpress registers these skin sets.
    /// </summary>
    public class OfficeSkins { public static void Register() { } }
    public class BonusSkins { public static void Register() { } }
}
