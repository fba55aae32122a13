using System;
using System.Drawing;
using System.IO;
using System.Xml;

namespace OMServerGUI.XML
{
    /// <summary>
    /// Naming static class. Contains element names from the XML file set by the administrator
    /// (OMServerGUI.Settings.xml beside the program); the icon file lies in the Logo folder there.
    /// </summary>
    static class NAMING
    {
        public static Icon ICON = new Icon(Path.Combine(XMLSettings.sDirectory, "Logo", XMLSettings.Get("Settings", "Manufacturer", "Logo")));
        public static string DEVICE_DS300 = XMLSettings.Get("Settings", "Device_DS300", "Name");
        public static string DEVICE_DS400 = XMLSettings.Get("Settings", "Device_DS400", "Name");
        public static string DEVICE_DS450 = XMLSettings.Get("Settings", "Device_DS450", "Name");
        public static string DEVICE_DS500 = XMLSettings.Get("Settings", "Device_DS500", "Name");
        public static string DEVICE_DS550 = XMLSettings.Get("Settings", "Device_DS550", "Name");
        public static string SENS_VA5xx = XMLSettings.Get("Settings", "Sens_VA5xx", "Name");
        public static string SENS_PC400 = XMLSettings.Get("Settings", "Sens_PC400", "Name");
    }

    /// <summary>
    /// Reads the XML settings file of the administrator once, at the first use.
    /// </summary>
    static class XMLSettings
    {
        #region Fields
        public static readonly string sDirectory = AppDomain.CurrentDomain.BaseDirectory;

        private static readonly XmlDocument _xmlDocument = Load();
        #endregion

        #region Methods
        private static XmlDocument Load()
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(Path.Combine(sDirectory, "OMServerGUI.Settings.xml"));
            return xmlDocument;
        }

        /// <summary>
        /// The attribute sAttribute of the element sElement in the section sSection; a missing one throws.
        /// </summary>
        public static string Get(string sSection, string sElement, string sAttribute)
        {
            return _xmlDocument.SelectSingleNode(sSection + "/" + sElement).Attributes[sAttribute].Value;
        }
        #endregion
    }
}
