// Stand-in for DevExpress skins (DevExpress.Skins, DevExpress.UserSkins): skins are registered
// and enabled without any visible effect.
using System.Reflection;

namespace DevExpress.Skins
{
    public class SkinManager
    {
        private static readonly SkinManager defaultManager = new SkinManager();
        public static SkinManager Default { get { return defaultManager; } }
        public static bool FormSkinsEnabled { get; private set; }
        public static void EnableFormSkins() { FormSkinsEnabled = true; }
        public void RegisterAssembly(Assembly assembly) { }
    }
}

namespace DevExpress.UserSkins
{
    public class OfficeSkins { public static void Register() { } }
    public class BonusSkins { public static void Register() { } }
}
