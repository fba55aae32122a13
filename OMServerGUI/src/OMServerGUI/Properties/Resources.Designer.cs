namespace OMServerGUI.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // 此類是由 StronglyTypedResourceBuilder
    // 類別透過像是 ResGen 或 Visual Studio 的工具自動產生的。
    // 若要加入或移除成員，請編輯 .ResX 檔，然後重新執行 ResGen
    // (使用 /str 選項)，或重建 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取化 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OMServerGUI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對
        ///   使用這個強類型資源類別的所有資源查閱執行覆寫。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BMP_Documents {
            get {
                return ResourceManager.GetString("BMP_Documents", resourceCulture);
            }
        }
        
        internal static string CannotOpenHelpFile {
            get {
                return ResourceManager.GetString("CannotOpenHelpFile", resourceCulture);
            }
        }
        
        internal static string Channel {
            get {
                return ResourceManager.GetString("Channel", resourceCulture);
            }
        }
        
        internal static string ChannelName {
            get {
                return ResourceManager.GetString("ChannelName", resourceCulture);
            }
        }
        
        internal static string Chart {
            get {
                return ResourceManager.GetString("Chart", resourceCulture);
            }
        }
        
        internal static string Chart_Too_few_datapoints {
            get {
                return ResourceManager.GetString("Chart_Too_few_datapoints", resourceCulture);
            }
        }
        
        internal static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }
        
        internal static string ConnectedToDevice {
            get {
                return ResourceManager.GetString("ConnectedToDevice", resourceCulture);
            }
        }
        
        internal static string ConnectedToNoDevice {
            get {
                return ResourceManager.GetString("ConnectedToNoDevice", resourceCulture);
            }
        }
        
        internal static string Continue {
            get {
                return ResourceManager.GetString("Continue", resourceCulture);
            }
        }
        
        internal static string Could_not_find_DevExpress_XtraPrinting_dll {
            get {
                return ResourceManager.GetString("Could_not_find_DevExpress_XtraPrinting_dll", resourceCulture);
            }
        }
        
        internal static string CouldNotBeConnectet {
            get {
                return ResourceManager.GetString("CouldNotBeConnectet", resourceCulture);
            }
        }
        
        internal static string Damaged_File {
            get {
                return ResourceManager.GetString("Damaged_File", resourceCulture);
            }
        }
        
        internal static string DatFileEmpty {
            get {
                return ResourceManager.GetString("DatFileEmpty", resourceCulture);
            }
        }
        
        internal static string DatFileNotReadable {
            get {
                return ResourceManager.GetString("DatFileNotReadable", resourceCulture);
            }
        }
        
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        internal static string DeleteDatabase {
            get {
                return ResourceManager.GetString("DeleteDatabase", resourceCulture);
            }
        }
        
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        internal static string Device {
            get {
                return ResourceManager.GetString("Device", resourceCulture);
            }
        }
        
        internal static string DeviceDisconnected {
            get {
                return ResourceManager.GetString("DeviceDisconnected", resourceCulture);
            }
        }
        
        internal static string DisconnectDevice {
            get {
                return ResourceManager.GetString("DisconnectDevice", resourceCulture);
            }
        }
        
        internal static string Disconnected {
            get {
                return ResourceManager.GetString("Disconnected", resourceCulture);
            }
        }
        
        internal static string DoYouWantToContinue {
            get {
                return ResourceManager.GetString("DoYouWantToContinue", resourceCulture);
            }
        }
        
        internal static string DualTariff {
            get {
                return ResourceManager.GetString("DualTariff", resourceCulture);
            }
        }
        
        internal static string End {
            get {
                return ResourceManager.GetString("End", resourceCulture);
            }
        }
        
        internal static string EnvelopeOnly {
            get {
                return ResourceManager.GetString("EnvelopeOnly", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string ErrTFTP {
            get {
                return ResourceManager.GetString("ErrTFTP", resourceCulture);
            }
        }
        
        internal static string ErrValidateSoftware {
            get {
                return ResourceManager.GetString("ErrValidateSoftware", resourceCulture);
            }
        }
        
        internal static string ExponentialMovingAverage {
            get {
                return ResourceManager.GetString("ExponentialMovingAverage", resourceCulture);
            }
        }
        
        internal static string ExportWithChart {
            get {
                return ResourceManager.GetString("ExportWithChart", resourceCulture);
            }
        }
        
        internal static string Filename {
            get {
                return ResourceManager.GetString("Filename", resourceCulture);
            }
        }
        
        internal static string FileNotExists {
            get {
                return ResourceManager.GetString("FileNotExists", resourceCulture);
            }
        }
        
        internal static string GIF_Documents {
            get {
                return ResourceManager.GetString("GIF_Documents", resourceCulture);
            }
        }
        
        internal static string HTML_Documents {
            get {
                return ResourceManager.GetString("HTML_Documents", resourceCulture);
            }
        }
        
        internal static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        internal static string InitialAnalysisFileName {
            get {
                return ResourceManager.GetString("InitialAnalysisFileName", resourceCulture);
            }
        }
        
        internal static string InitialDiagramFileName {
            get {
                return ResourceManager.GetString("InitialDiagramFileName", resourceCulture);
            }
        }
        
        internal static string InitialOverviewFileName {
            get {
                return ResourceManager.GetString("InitialOverviewFileName", resourceCulture);
            }
        }
        
        internal static string Interpretation_of {
            get {
                return ResourceManager.GetString("Interpretation_of", resourceCulture);
            }
        }
        
        internal static string InvalidShiftDef {
            get {
                return ResourceManager.GetString("InvalidShiftDef", resourceCulture);
            }
        }
        
        internal static string JPG_Documents {
            get {
                return ResourceManager.GetString("JPG_Documents", resourceCulture);
            }
        }
        
        internal static string LicenceNotPrepared {
            get {
                return ResourceManager.GetString("LicenceNotPrepared", resourceCulture);
            }
        }
        
        internal static string LicViewer {
            get {
                return ResourceManager.GetString("LicViewer", resourceCulture);
            }
        }
        
        internal static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        internal static string LoadingDB {
            get {
                return ResourceManager.GetString("LoadingDB", resourceCulture);
            }
        }
        
        internal static string MHT_Documents {
            get {
                return ResourceManager.GetString("MHT_Documents", resourceCulture);
            }
        }
        
        internal static string ModbusID {
            get {
                return ResourceManager.GetString("ModbusID", resourceCulture);
            }
        }
        
        internal static string MovingAverage {
            get {
                return ResourceManager.GetString("MovingAverage", resourceCulture);
            }
        }
        
        internal static string MovingAverageAndEnvelope {
            get {
                return ResourceManager.GetString("MovingAverageAndEnvelope", resourceCulture);
            }
        }
        
        internal static string MovingAverageOnly {
            get {
                return ResourceManager.GetString("MovingAverageOnly", resourceCulture);
            }
        }
        
        internal static string NoFileSelected {
            get {
                return ResourceManager.GetString("NoFileSelected", resourceCulture);
            }
        }
        
        internal static string NoItemInTreeViewSelected {
            get {
                return ResourceManager.GetString("NoItemInTreeViewSelected", resourceCulture);
            }
        }
        
        internal static string NothingTo_Export {
            get {
                return ResourceManager.GetString("NothingTo_Export", resourceCulture);
            }
        }
        
        internal static string NoValidDeviceFoundForAnalysisPleaseAddAVal {
            get {
                return ResourceManager.GetString("NoValidDeviceFoundForAnalysisPleaseAddAVal", resourceCulture);
            }
        }
        
        internal static string Number {
            get {
                return ResourceManager.GetString("Number", resourceCulture);
            }
        }
        
        internal static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        internal static string PDF_Documents {
            get {
                return ResourceManager.GetString("PDF_Documents", resourceCulture);
            }
        }
        
        internal static string PleaseSelectAtLeastOneDeviceForReport {
            get {
                return ResourceManager.GetString("PleaseSelectAtLeastOneDeviceForReport", resourceCulture);
            }
        }
        
        internal static string PleaseWait {
            get {
                return ResourceManager.GetString("PleaseWait", resourceCulture);
            }
        }
        
        internal static string PNG_Documents {
            get {
                return ResourceManager.GetString("PNG_Documents", resourceCulture);
            }
        }
        
        internal static string PricePerUnit {
            get {
                return ResourceManager.GetString("PricePerUnit", resourceCulture);
            }
        }
        
        internal static string Question {
            get {
                return ResourceManager.GetString("Question", resourceCulture);
            }
        }
        
        internal static string RealTime {
            get {
                return ResourceManager.GetString("RealTime", resourceCulture);
            }
        }
        
        internal static string RestartRequired {
            get {
                return ResourceManager.GetString("RestartRequired", resourceCulture);
            }
        }
        
        internal static string SaveActualSettings {
            get {
                return ResourceManager.GetString("SaveActualSettings", resourceCulture);
            }
        }
        
        internal static string SaveAs {
            get {
                return ResourceManager.GetString("SaveAs", resourceCulture);
            }
        }
        
        internal static string SelectFiles {
            get {
                return ResourceManager.GetString("SelectFiles", resourceCulture);
            }
        }
        
        internal static string SelectTimeSpan {
            get {
                return ResourceManager.GetString("SelectTimeSpan", resourceCulture);
            }
        }
        
        internal static string ServerError {
            get {
                return ResourceManager.GetString("ServerError", resourceCulture);
            }
        }
        
        internal static string ServerMessage {
            get {
                return ResourceManager.GetString("ServerMessage", resourceCulture);
            }
        }
        
        internal static string ServerWarning {
            get {
                return ResourceManager.GetString("ServerWarning", resourceCulture);
            }
        }
        
        internal static string Shift {
            get {
                return ResourceManager.GetString("Shift", resourceCulture);
            }
        }
        
        internal static string ShiftName {
            get {
                return ResourceManager.GetString("ShiftName", resourceCulture);
            }
        }
        
        internal static string SimpleMovingAverage {
            get {
                return ResourceManager.GetString("SimpleMovingAverage", resourceCulture);
            }
        }
        
        internal static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        internal static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        internal static string Subchannel {
            get {
                return ResourceManager.GetString("Subchannel", resourceCulture);
            }
        }
        
        internal static string SwitchLanguage {
            get {
                return ResourceManager.GetString("SwitchLanguage", resourceCulture);
            }
        }
        
        internal static string SwitchToChart {
            get {
                return ResourceManager.GetString("SwitchToChart", resourceCulture);
            }
        }
        
        internal static string Tariff {
            get {
                return ResourceManager.GetString("Tariff", resourceCulture);
            }
        }
        
        internal static string TFTPCouldNotBeConnected {
            get {
                return ResourceManager.GetString("TFTPCouldNotBeConnected", resourceCulture);
            }
        }
        
        internal static string ThereIsAnErrorInTheSavedView {
            get {
                return ResourceManager.GetString("ThereIsAnErrorInTheSavedView", resourceCulture);
            }
        }
        
        internal static string TIFF_Documents {
            get {
                return ResourceManager.GetString("TIFF_Documents", resourceCulture);
            }
        }
        
        internal static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        internal static string Timestamp {
            get {
                return ResourceManager.GetString("Timestamp", resourceCulture);
            }
        }
        
        internal static string TriangularMovingAverage {
            get {
                return ResourceManager.GetString("TriangularMovingAverage", resourceCulture);
            }
        }
        
        internal static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
        
        internal static string Updating {
            get {
                return ResourceManager.GetString("Updating", resourceCulture);
            }
        }
        
        internal static string UpdatingChart {
            get {
                return ResourceManager.GetString("UpdatingChart", resourceCulture);
            }
        }
        
        internal static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        internal static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        
        internal static string ValueMax {
            get {
                return ResourceManager.GetString("ValueMax", resourceCulture);
            }
        }
        
        internal static string ValueMin {
            get {
                return ResourceManager.GetString("ValueMin", resourceCulture);
            }
        }
        
        internal static string ValueName {
            get {
                return ResourceManager.GetString("ValueName", resourceCulture);
            }
        }
        
        internal static string VersionConfliktReloadDataFromDevice {
            get {
                return ResourceManager.GetString("VersionConfliktReloadDataFromDevice", resourceCulture);
            }
        }
        
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        internal static string WeightedMovingAverage {
            get {
                return ResourceManager.GetString("WeightedMovingAverage", resourceCulture);
            }
        }
        
        internal static string XLS_Documents {
            get {
                return ResourceManager.GetString("XLS_Documents", resourceCulture);
            }
        }
    }
}
