namespace  CommonLibraries.DatabaseManager {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OLEDB")]
        public string DBProviderType {
            get {
                return ((string)(this["DBProviderType"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OraOLEDB.Oracle.1")]
        public string DBProvider {
            get {
                return ((string)(this["DBProvider"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("gjest")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DefaultUser {
            get {
                return ((string)(this["DefaultUser"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("DEFAULT_PASSWORD")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DefaultPwd {
            get {
                return ((string)(this["DefaultPwd"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://203.0.113.10/WSJTDBConn.asmx")]
        public string FDVDBConn_cDBWebService_WSJTDBConn {
            get {
                return ((string)(this["FDVDBConn_cDBWebService_WSJTDBConn"]));
            }
        }
    }
}
