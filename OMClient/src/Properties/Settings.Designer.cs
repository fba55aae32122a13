namespace OMClient.Properties {
    
    
    /// <summary>
    ///   The user settings of the client: database and server connection, culture, the last file
    ///   locations and the window states of the forms (bound to RestorableForm.WindowRestoreState).
    ///   An empty connection setting makes the program ask for it at the start.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Globalization.CultureInfo lastCulture {
            get {
                return ((global::System.Globalization.CultureInfo)(this["lastCulture"]));
            }
            set {
                this["lastCulture"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string sDatabaseHostName {
            get {
                return ((string)(this["sDatabaseHostName"]));
            }
            set {
                this["sDatabaseHostName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int i32DatabasePort {
            get {
                return ((int)(this["i32DatabasePort"]));
            }
            set {
                this["i32DatabasePort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string sDbName {
            get {
                return ((string)(this["sDbName"]));
            }
            set {
                this["sDbName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string sDatabaseUsername {
            get {
                return ((string)(this["sDatabaseUsername"]));
            }
            set {
                this["sDatabaseUsername"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string sDatabasePassword {
            get {
                return ((string)(this["sDatabasePassword"]));
            }
            set {
                this["sDatabasePassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string sWcfHostName {
            get {
                return ((string)(this["sWcfHostName"]));
            }
            set {
                this["sWcfHostName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int i32WcfPort {
            get {
                return ((int)(this["i32WcfPort"]));
            }
            set {
                this["i32WcfPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AnalysisLastFileSaveLocation {
            get {
                return ((string)(this["AnalysisLastFileSaveLocation"]));
            }
            set {
                this["AnalysisLastFileSaveLocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ChartShowMovingAverageChecked {
            get {
                return ((bool)(this["ChartShowMovingAverageChecked"]));
            }
            set {
                this["ChartShowMovingAverageChecked"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo MainWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["MainWindowRestoreState"]));
            }
            set {
                this["MainWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo AlarmConfigurationWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["AlarmConfigurationWindowRestoreState"]));
            }
            set {
                this["AlarmConfigurationWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo AlarmTextConfigurationWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["AlarmTextConfigurationWindowRestoreState"]));
            }
            set {
                this["AlarmTextConfigurationWindowRestoreState"] = value;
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
        public global::ZallaLin.Forms.WindowRestoreStateInfo AnalysisWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["AnalysisWindowRestoreState"]));
            }
            set {
                this["AnalysisWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo ChartAxisSettingsWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["ChartAxisSettingsWindowRestoreState"]));
            }
            set {
                this["ChartAxisSettingsWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo ChartLineSettingsWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["ChartLineSettingsWindowRestoreState"]));
            }
            set {
                this["ChartLineSettingsWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo ClientServerCommunicationWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["ClientServerCommunicationWindowRestoreState"]));
            }
            set {
                this["ClientServerCommunicationWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo ConfigPriceWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["ConfigPriceWindowRestoreState"]));
            }
            set {
                this["ConfigPriceWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo ConfigShiftWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["ConfigShiftWindowRestoreState"]));
            }
            set {
                this["ConfigShiftWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo ConfigurationDatabaseWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["ConfigurationDatabaseWindowRestoreState"]));
            }
            set {
                this["ConfigurationDatabaseWindowRestoreState"] = value;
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
        public global::ZallaLin.Forms.WindowRestoreStateInfo FrmAlarmsWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["FrmAlarmsWindowRestoreState"]));
            }
            set {
                this["FrmAlarmsWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo InfoAboutWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["InfoAboutWindowRestoreState"]));
            }
            set {
                this["InfoAboutWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo MailRecipientsConfigurationWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["MailRecipientsConfigurationWindowRestoreState"]));
            }
            set {
                this["MailRecipientsConfigurationWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo MovingAverageConfigurationWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["MovingAverageConfigurationWindowRestoreState"]));
            }
            set {
                this["MovingAverageConfigurationWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo SelectDeviceToAddWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["SelectDeviceToAddWindowRestoreState"]));
            }
            set {
                this["SelectDeviceToAddWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo SelectLanguageWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["SelectLanguageWindowRestoreState"]));
            }
            set {
                this["SelectLanguageWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo SelectReportValuesWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["SelectReportValuesWindowRestoreState"]));
            }
            set {
                this["SelectReportValuesWindowRestoreState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::ZallaLin.Forms.WindowRestoreStateInfo SmsRecipientsConfigurationWindowRestoreState {
            get {
                return ((global::ZallaLin.Forms.WindowRestoreStateInfo)(this["SmsRecipientsConfigurationWindowRestoreState"]));
            }
            set {
                this["SmsRecipientsConfigurationWindowRestoreState"] = value;
            }
        }
    }
}
