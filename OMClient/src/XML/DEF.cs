/*
 * Supplies installation-specific names and file paths as static fields. NAMING reads the
 * manufacturer, product and device names from the XML settings, and DEF builds paths from those
 * names. Per-user files live under LocalApplicationData, shared data under CommonApplicationData,
 * and default databases and logos beside the executable.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace OMClient.XML {
    /**
      * Naming static class. Contains element names from the XML file set by the administrator.
      */
    static class NAMING {
        /// <summary>
        /// Static initializers run in the order written, on the first access to NAMING. If any of
        /// them throws, the whole class fails with a TypeInitializationException.
        /// </summary>
        public static string MANUFACTURER = XMLSettings.Get("Settings", "Manufacturer", "Name");
        public static string MANUFACTURER_ADR = XMLSettings.Get("Settings", "Manufacturer", "Address");
        public static string MANUFACTURER_URL = XMLSettings.Get("Settings", "Manufacturer", "Url");
        public static string PRODUCT = XMLSettings.Get("Settings", "Product", "Name");
        /// <summary>
        /// The icon file is loaded right away, while IMAGE below holds only a path string.
        /// </summary>
        public static Icon ICON = new Icon(Path.GetDirectoryName(Application.ExecutablePath) + "\\Logo\\" + XMLSettings.Get("Settings","Manufacturer","Logo"));
        public static string IMAGE = Path.GetDirectoryName(Application.ExecutablePath) + "\\Logo\\" + XMLSettings.Get("Settings","Manufacturer","Image");
        public static string DEVICE_DS500 = XMLSettings.Get("Settings", "Device_DS500", "Name");
        public static string DEVICE_DS300 = XMLSettings.Get("Settings", "Device_DS300", "Name");
        public static string DEVICE_DS400 = XMLSettings.Get("Settings", "Device_DS400", "Name");
    }

    /**
      * Definitions static class. Contains path definitions used inside OMClient.
      */
    static class DEF {

        /// <summary>
        /// This is the file name prefix; the extension is kept separately in HELP_FILE_TEXT.
        /// </summary>
        public const string HELP_FILE_NAME = "Manual_OMClient_";                    //Help documentation filename.
        public const string HELP_FILE_TEXT = ".pdf";                                //Documentation fileformat.
        public const string SUBFOLDER_DATA = "data";                                //Data subfolder name.
        public const string SUBFOLDER_SETTINGS = "settings";                        //Settings subfolder name.    
        public const string LOG_RECORDS = "RECORDS.log";                            //Records backup file.
        public const string LOG_STATUS = "STATUS.log";                              //Devicestatus backup file.
        public const string EXTENSION_SETTINGS = "csset";                           //Settingsfiles extension.
		/// <summary>
		/// The leading backslash is part of the value, so it is appended directly to SETTINGS_DATA,
		/// for example SETTINGS_DATA + "\cdb".
		/// </summary>
		public const string SUBFOLDER_COMPRDATA = "" + @"\cdb";						//Subfolder_compressordata
		public const string SUBFOLDER_LOG = "" + @"\log";							//Subfolder_log
        public const string DEVICEOLD = "DS300";                                    // Für Backward Compatibilität

        /// <summary>
        /// Reading NAMING here forces NAMING to initialize before DEF does, including the icon
        /// load. The fields below use SETTINGS_DATA, so it must stay above them: an initializer
        /// placed earlier would see null.
        /// </summary>
        public static string SETTINGS_DATA = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\" + NAMING.MANUFACTURER + @"\" + NAMING.PRODUCT;
        /// <summary>
        /// Sits under CommonApplicationData, so it is shared by all users rather than kept per user
        /// like SETTINGS_DATA.
        /// </summary>
        public static string PATH_DATA = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + NAMING.MANUFACTURER + @"\" + NAMING.PRODUCT;
        public static string VALUES_DAT = SETTINGS_DATA + @"\data.txt";             //Archive file.

		public static string COMPR_CURRENT = SETTINGS_DATA + @"\compr_current.txt";
		public static string COMPR_ENERGY = SETTINGS_DATA + @"\compr_energy.txt";
		public static string COMPR_POWER = SETTINGS_DATA + @"\compr_pwr.txt";
		public static string COMPR_FLOW = SETTINGS_DATA + @"\compr_flow.txt";
        public static string COMPR_CONSUMPTION = SETTINGS_DATA + @"\compr_consumption.txt";
        /// <summary>
        /// Lies directly in LocalApplicationData, outside the manufacturer and product folder.
        /// </summary>
        public static string FILE_DUMMY = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\DummyDeleteLocApplData.txt";

        /// <summary>
        /// Folder that holds the compressor databases. Each database type below has a working XML
        /// file, a backup copy and a schema.
        /// </summary>
        public static string PATH_CDB = SETTINGS_DATA + SUBFOLDER_COMPRDATA;

        public static string CDB_SCREW = SETTINGS_DATA + SUBFOLDER_COMPRDATA + @"\cdb_screw.xml";
        public static string CDB_SCREW_BACK = SETTINGS_DATA + SUBFOLDER_COMPRDATA + @"\cdb_screw_backup.xml";
        public static string CDB_SCREW_XSD = SETTINGS_DATA + SUBFOLDER_COMPRDATA + @"\cdb_screw_xsd.xsd";

        public static string CDB_PISTON = SETTINGS_DATA + SUBFOLDER_COMPRDATA + @"\cdb_piston.xml";
        public static string CDB_PISTON_BACK = SETTINGS_DATA + SUBFOLDER_COMPRDATA + @"\cdb_piston_backup.xml";
        public static string CDB_PISTON_XSD = SETTINGS_DATA + SUBFOLDER_COMPRDATA + @"\cdb_piston_xsd.xsd";

        public static string CDB_VARSPEED = SETTINGS_DATA + SUBFOLDER_COMPRDATA + @"\cdb_varspeed.xml";
        public static string CDB_VARSPEED_BACK = SETTINGS_DATA + SUBFOLDER_COMPRDATA + @"\cdb_varspeed_backup.xml";
        public static string CDB_VARSPEED_XSD = SETTINGS_DATA + SUBFOLDER_COMPRDATA + @"\cdb_varspeed_xsd.xsd";

        /// <summary>
        /// Default copies are shipped in the executable's Compressor\cdb folder, not in the user
        /// settings folder.
        /// </summary>
        public static string CDB_SCREW_DEFAULT = Path.GetDirectoryName(Application.ExecutablePath) + @"\Compressor\cdb\cdb_screw_default.xml";
        public static string CDB_PISTON_DEFAULT = Path.GetDirectoryName(Application.ExecutablePath) + @"\Compressor\cdb\cdb_piston_default.xml";
        public static string CDB_VARSPEED_DEFAULT = Path.GetDirectoryName(Application.ExecutablePath) + @"\Compressor\cdb\cdb_varspeed_default.xml";

        public static string CDB_SCREW_XSD_DEFAULT = Path.GetDirectoryName(Application.ExecutablePath) + @"\Compressor\cdb\cdb_screw_xsd_default.xsd";
        public static string CDB_PISTON_XSD_DEFAULT = Path.GetDirectoryName(Application.ExecutablePath) + @"\Compressor\cdb\cdb_piston_xsd_default.xsd";
        public static string CDB_VARSPEED_XSD_DEFAULT = Path.GetDirectoryName(Application.ExecutablePath) + @"\Compressor\cdb\cdb_varspeed_xsd_default.xsd";

        /// <summary>
        /// Log folder under the per-user settings path; the XML error log is written into it.
        /// </summary>
        public static string PATH_LOG = SETTINGS_DATA + SUBFOLDER_LOG;
        public static string XML_ERROR_LOG = SETTINGS_DATA + SUBFOLDER_LOG + @"\xml_error_log.txt";

    }
}
