namespace Syletix.Facade {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    public sealed partial class DS : global::System.Configuration.ApplicationSettingsBase {
        
        private static DS defaultInstance = ((DS)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DS())));
        
        public static DS Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string lastSqlServerInstance {
            get {
                return ((string)(this["lastSqlServerInstance"]));
            }
            set {
                this["lastSqlServerInstance"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string lastSqlDatabaseName {
            get {
                return ((string)(this["lastSqlDatabaseName"]));
            }
            set {
                this["lastSqlDatabaseName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection LastSqlDatabaseNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["LastSqlDatabaseNames"]));
            }
            set {
                this["LastSqlDatabaseNames"] = value;
            }
        }
    }
}
