/*
 * Keeps one application settings instance for the project, wrapped by
 * ApplicationSettingsBase.Synchronized.
 */
using System.Configuration;

namespace Gardeto.Nis.WinMapLink.My {
    /// <summary>
    /// The project's settings, reached through My.Settings (MySettingsProperty.Settings).
    /// </summary>
    internal sealed partial class MySettings : ApplicationSettingsBase {
        
        /// <summary>
        /// Created in the static initializer, so Default never returns null.
        /// </summary>
        private static MySettings defaultInstance = ((MySettings)(ApplicationSettingsBase.Synchronized(new MySettings())));
        
        public static MySettings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
