namespace OMServerGUI.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo AdministrationFormWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["AdministrationFormWindowRestoreState"]));
            }
            set {
                this["AdministrationFormWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo ConfigAlarmTextWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["ConfigAlarmTextWindowRestoreState"]));
            }
            set {
                this["ConfigAlarmTextWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo ConfigurationSMSGatewayWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["ConfigurationSMSGatewayWindowRestoreState"]));
            }
            set {
                this["ConfigurationSMSGatewayWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo DeleteDataWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["DeleteDataWindowRestoreState"]));
            }
            set {
                this["DeleteDataWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo ExportDatabaseWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["ExportDatabaseWindowRestoreState"]));
            }
            set {
                this["ExportDatabaseWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo PackDatabaseWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["PackDatabaseWindowRestoreState"]));
            }
            set {
                this["PackDatabaseWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo TestDatabaseMemoryWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["TestDatabaseMemoryWindowRestoreState"]));
            }
            set {
                this["TestDatabaseMemoryWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo WaitForScriptWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["WaitForScriptWindowRestoreState"]));
            }
            set {
                this["WaitForScriptWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo AlarmTextCultureConfigurationWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["AlarmTextCultureConfigurationWindowRestoreState"]));
            }
            set {
                this["AlarmTextCultureConfigurationWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ManualMySQLDumpLastFilePath {
            get {
                return ((string)(this["ManualMySQLDumpLastFilePath"]));
            }
            set {
                this["ManualMySQLDumpLastFilePath"] = value;
            }
        }
    }
}
