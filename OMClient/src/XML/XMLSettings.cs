using System;
using System.IO;
using System.Xml;

namespace OMClient.XML
{
    /// <summary>
    /// Reads the XML settings file set by the administrator (OMClient.Settings.xml beside the
    /// program: manufacturer, product and device names, logo files) once, at the first use.
    /// </summary>
    static class XMLSettings
    {
        #region Fields
        private const string sFileName = "OMClient.Settings.xml";

        private static readonly XmlDocument _xmlDocument = Load();
        #endregion

        #region Methods
        private static XmlDocument Load()
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sFileName));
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
