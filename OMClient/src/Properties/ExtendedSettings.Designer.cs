namespace OMClient.Properties {
    /// <summary>
    ///   Eine stark typisierte Einstellungsklasse für die Anwendung.
    /// </summary>
    internal sealed class ExtendedSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static readonly ExtendedSettings singleton = new ExtendedSettings();

        public static ExtendedSettings Settings {
            get { return singleton; }
        }
        
        [global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Binary)]
        [global::System.Configuration.UserScopedSetting()]
        public OMClient.SerializableForm.SerializableFrmMainControl SerializableFrmMain {
            get {
                return ((OMClient.SerializableForm.SerializableFrmMainControl)(this["SerializableFrmMain"]));
            }
            set {
                this["SerializableFrmMain"] = value;
            }
        }

        [global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Binary)]
        [global::System.Configuration.UserScopedSetting()]
        public OMClient.SerializableForm.SerializableMovingAverageProperties SerializableMovingAverage {
            get {
                return ((OMClient.SerializableForm.SerializableMovingAverageProperties)(this["SerializableMovingAverage"]));
            }
            set {
                this["SerializableMovingAverage"] = value;
            }
        }
        
        [global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Binary)]
        [global::System.Configuration.UserScopedSetting()]
        public global::System.IO.Stream DockStream {
            get {
                return ((global::System.IO.Stream)(this["DockStream"]));
            }
            set {
                this["DockStream"] = value;
            }
        }

        [global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Binary)]
        [global::System.Configuration.UserScopedSetting()]
        public OMClient.SerializableForm.SerializableAnalysis SerializedAnalysis {
            get {
                return ((OMClient.SerializableForm.SerializableAnalysis)(this["SerializedAnalysis"]));
            }
            set {
                this["SerializedAnalysis"] = value;
            }
        }
        
        [global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Binary)]
        [global::System.Configuration.UserScopedSetting()]
        public global::System.IO.Stream SerializedAnalysisTrees {
            get {
                return ((global::System.IO.Stream)(this["SerializedAnalysisTrees"]));
            }
            set {
                this["SerializedAnalysisTrees"] = value;
            }
        }
        
        [global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Binary)]
        [global::System.Configuration.UserScopedSetting()]
        public OMClient.SerializableForm.SerializableDataUI SerializedChartUI {
            get {
                return ((OMClient.SerializableForm.SerializableDataUI)(this["SerializedChartUI"]));
            }
            set {
                this["SerializedChartUI"] = value;
            }
        }
        
        [global::System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.Binary)]
        [global::System.Configuration.UserScopedSetting()]
        public global::System.IO.Stream SerializedChartTreeView {
            get {
                return ((global::System.IO.Stream)(this["SerializedChartTreeView"]));
            }
            set {
                this["SerializedChartTreeView"] = value;
            }
        }
    }
}
