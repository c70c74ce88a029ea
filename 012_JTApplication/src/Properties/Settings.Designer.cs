using System.Windows.Forms;
using JTStartup;
using NordeNia;
namespace JTApplication.Properties {
    // This class allows you to handle specific events on the settings class:
    //  The SettingChanging event is raised before a setting's value is changed.
    //  The PropertyChanged event is raised after a setting's value is changed.
    //  The SettingsLoaded event is raised after the setting values are loaded.
    //  The SettingsSaving event is raised before the setting values are saved.
    /// <summary>
    /// Default user settings for DravoRia and for oradb
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGen" +
        "erator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("isyjobt")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string JTDatabase {
            get {
                return ((string)(this["JTDatabase"]));
            }
            set {
                this["JTDatabase"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("Yes")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string JTAuthent {
            get {
                return ((string)(this["JTAuthent"]));
            }
            set {
                this["JTAuthent"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("OraOLEDB.Oracle.1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string JTDBProvider {
            get {
                return ((string)(this["JTDBProvider"]));
            }
            set {
                this["JTDBProvider"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("OLEDB")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string JTDBProviderType {
            get {
                return ((string)(this["JTDBProviderType"]));
            }
            set {
                this["JTDBProviderType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("no")]
        public string CurrentUICulture {
            get {
                return ((string)(this["CurrentUICulture"]));
            }
            set {
                this["CurrentUICulture"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("nb-NO")]
        public string CurrentCulture {
            get {
                return ((string)(this["CurrentCulture"]));
            }
            set {
                this["CurrentCulture"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("dravoria")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string JTUserName {
            get {
                return ((string)(this["JTUserName"]));
            }
            set {
                this["JTUserName"] = value;
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("password")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string JTPassword {
            get {
                return ((string)(this["JTPassword"]));
            }
            set {
                this["JTPassword"] = value;
            }
        }
    }
}
