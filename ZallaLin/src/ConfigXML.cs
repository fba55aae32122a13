/*
 * Loads and updates one XML settings file under the common program files folder: database
 * connection, Modbus and client/server endpoint timing, mail, SMS gateway and database dump
 * settings. Each read method loads the file afresh, checks that its second top-level node is
 * ONLINEMonitoring, walks to one element and copies trimmed, converted attributes into ref
 * parameters or a return value. Each write method loads the file, overwrites existing attributes
 * and saves the whole document. All methods lock on the same static _path object, so threads in
 * this process run them one at a time. Nothing is cached, and missing elements or attributes are
 * never created.
 */
using System;
using System.Xml;

namespace ZallaLin
{
    public static class ConfigXML
    {
        /// <summary>
        /// Full path of the settings file, built once from the machine-wide common program files
        /// folder. The same string object is also the lock for every method, so if it were
        /// reassigned, methods could end up locking on different objects.
        /// </summary>
        static private string _path = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles)
            + @"\OMConfig\OMConfig.xml";

        /// <summary>
        /// Reads the Database element's connection attributes plus LoggingCycle and Factor. The ref
        /// parameters are assigned one by one, so if a later attribute is missing or not numeric,
        /// the ones already read keep their new values while the exception propagates.
        /// </summary>
        public static void ReadDbConfig(ref string sHostName,ref int i32Port, ref string sDbName, ref string sUsername,
            ref string sPassword,ref int i32LoggingCycle,ref int i32Factor)
        {
            // Load and parse run inside the lock, so a write from another thread of this process
            // cannot save the file while this read is in progress.
            lock (_path)
            {
                XmlDocument doc = new XmlDocument();
                XmlNodeList xml_docs;
                XmlElement xml_elem;

                try
                {
                    doc.Load(_path);
                    xml_docs = doc.ChildNodes;
                    // ChildNodes[1] is the root element only when exactly one node, such as the
                    // XML declaration, comes before it. With a leading comment the name check
                    // fails, and with no second node Name is read from null and throws. Any other
                    // root name raises XmlException.
                    if (xml_docs[1].Name != "ONLINEMonitoring") throw new XmlException();

                    // The element indexer returns the first child element with that name, or null.
                    // A missing element or attribute therefore shows up as a
                    // NullReferenceException on the following lines rather than as a specific
                    // error.
                    xml_elem = doc.DocumentElement["Database"];

                    sHostName = Convert.ToString(xml_elem.Attributes["HostName"].Value.Trim());
                    // Convert.ToInt32 throws FormatException for non-numeric text and
                    // OverflowException for values outside the Int32 range.
                    i32Port = Convert.ToInt32(xml_elem.Attributes["Port"].Value.Trim());
                    sDbName = Convert.ToString(xml_elem.Attributes["DatabaseName"].Value.Trim());
                    sUsername = Convert.ToString(xml_elem.Attributes["UserName"].Value.Trim());
                    sPassword = Convert.ToString(xml_elem.Attributes["Password"].Value.Trim());
                    i32LoggingCycle = Convert.ToInt32(xml_elem.Attributes["LoggingCycle"].Value.Trim());
                    i32Factor = Convert.ToInt32(xml_elem.Attributes["Factor"].Value.Trim());
                }
                catch
                {
                    // A bare rethrow keeps the original stack trace. No exception is translated or
                    // suppressed here or in any other method of this class.
                    throw;
                }
            }
        }

        public static void ReadModbusconfig(ref int i32CycleTime)
        {
            lock (_path)
            { 
            XmlDocument doc = new XmlDocument();
            XmlNodeList xml_docs;
            XmlElement xml_elem;

            try
            {
                doc.Load(_path);
                xml_docs = doc.ChildNodes;
                if (xml_docs[1].Name != "ONLINEMonitoring") throw new XmlException();

                xml_elem = doc.DocumentElement["Server"]["Modbus"];

                // The value is parsed as UInt16 and then widened to int, so only 0 to 65535 is
                // accepted; for example "70000" or "-1" throws OverflowException even though the
                // parameter is an int.
                i32CycleTime = Convert.ToUInt16(xml_elem.Attributes["CycleTime"].Value.Trim());
            }
            catch
            {
                throw;
            }
            }
        }

        /// <summary>
        /// Reads only the Port attribute of Server/ClientServerendpoint. The CycleTime attribute of
        /// the same element is read by ReadClientServerendpointConfigCycleTime, and both are
        /// written together by WriteClientServerendpointConfig.
        /// </summary>
        public static void ReadClientServerendpointConfig(ref int i32Port)
        { 
            lock (_path)
            { 
            XmlDocument doc = new XmlDocument();
            XmlNodeList xml_docs;
            XmlElement xml_elem;

            try
            {
                doc.Load(_path);
                xml_docs = doc.ChildNodes;
                if (xml_docs[1].Name != "ONLINEMonitoring") throw new XmlException();

                xml_elem = doc.DocumentElement["Server"]["ClientServerendpoint"];

                i32Port = Convert.ToInt32(xml_elem.Attributes["Port"].Value.Trim());
            }
            catch
            {
                throw;
            }
            }
  
        }

        /// <summary>
        /// Returns the endpoint CycleTime directly instead of through a ref parameter.
        /// </summary>
        public static int ReadClientServerendpointConfigCycleTime()
        {
            int i32CycleTime;
                 
            lock (_path)
            {

                XmlDocument doc = new XmlDocument();
                XmlNodeList xml_docs;
                XmlElement xml_elem;

                try
                {
                    doc.Load(_path);
                    xml_docs = doc.ChildNodes;
                    if (xml_docs[1].Name != "ONLINEMonitoring") throw new XmlException();

                    xml_elem = doc.DocumentElement["Server"]["ClientServerendpoint"];

                    i32CycleTime = Convert.ToInt32(xml_elem.Attributes["CycleTime"].Value.Trim());
                        
                }
                catch
                {
                    throw;
                }
            }
            
            // The variable is always assigned when this line is reached, because every failure
            // path inside the try rethrows.
            return i32CycleTime;
            
        }

        public static void ReadMailConfiguration(ref bool xActive, ref string sHostName, ref int i32Port, ref bool xSsl,
              ref string sUserName, ref string sPassword, ref string sMailFrom, ref string sSubject)
        {
            lock (_path)
            {
            XmlDocument doc = new XmlDocument();
            XmlNodeList xml_docs;
            XmlElement xml_elem;

            try
            {
                doc.Load(_path);
                xml_docs = doc.ChildNodes;
                if (xml_docs[1].Name != "ONLINEMonitoring") throw new XmlException();

                xml_elem = doc.DocumentElement["Server"]["MailConfiguration"];

                // Convert.ToBoolean on a string accepts only True or False, in any letter case; 1,
                // 0, yes or no throw FormatException. WriteMailConfiguration stores
                // bool.ToString(), which is True or False, so written values read back.
                xActive = Convert.ToBoolean(xml_elem.Attributes["Active"].Value.Trim());
                sHostName = Convert.ToString(xml_elem.Attributes["HostName"].Value.Trim());
                i32Port = Convert.ToInt32(xml_elem.Attributes["Port"].Value.Trim());
                xSsl = Convert.ToBoolean(xml_elem.Attributes["SSL"].Value.Trim());
                sUserName = Convert.ToString(xml_elem.Attributes["UserName"].Value.Trim());
                sPassword = Convert.ToString(xml_elem.Attributes["Password"].Value.Trim());
                sMailFrom = Convert.ToString(xml_elem.Attributes["MailFrom"].Value.Trim());
                sSubject = Convert.ToString(xml_elem.Attributes["Subject"].Value.Trim());
            }
            catch
            {
                throw;
            }
            }
        }

        /// <summary>
        /// Reads the Active flag and the activeConfig text of Server/SmsConfiguration. activeConfig
        /// is returned as trimmed text, with no check against the child elements read by the other
        /// SMS methods.
        /// </summary>
        public static void ReadActiveSMSConfiguration(ref bool xActive,ref string ActiveConfiguration)
        {
            lock (_path)
            {
                XmlDocument doc = new XmlDocument();
                XmlNodeList xml_docs;
                XmlElement xml_elem;

                try
                {
                    doc.Load(_path);
                    xml_docs = doc.ChildNodes;
                    if (xml_docs[1].Name != "ONLINEMonitoring") throw new XmlException();

                    xml_elem = doc.DocumentElement["Server"]["SmsConfiguration"];
                    xActive =  Convert.ToBoolean(xml_elem.Attributes["Active"].Value.Trim());
                    ActiveConfiguration = xml_elem.Attributes["activeConfig"].Value.Trim();
                }
                catch
                {
                    throw;
                }
            }
 
        }


        public static void ReadSMSTradeConfiguration(ref string sURI, ref string sKey,ref string sRoute, ref string sFrom)
        {
            lock (_path)
            { 
            XmlDocument doc = new XmlDocument();
            XmlNodeList xml_docs;
            XmlElement xml_elem;

            try
            {
                doc.Load(_path);
                xml_docs = doc.ChildNodes;
                if (xml_docs[1].Name != "ONLINEMonitoring") throw new XmlException();

                xml_elem = doc.DocumentElement["Server"]["SmsConfiguration"]["smstrade"];
                sURI = xml_elem.Attributes["URI"].Value.Trim();
                sKey = xml_elem.Attributes["Key"].Value.Trim();
                sRoute = xml_elem.Attributes["Route"].Value.Trim();
                // sFrom comes from the attribute spelled Form. WriteSMSTradeConfiguration writes
                // the same name, so the two methods and existing files must change together.
                sFrom = xml_elem.Attributes["Form"].Value.Trim();
            }
            catch
            {
                throw;
            }
            }
        }

        /// <summary>
        /// Reads Server/SmsConfiguration/smskaufen; the attributes PW and Sender map to sPassword
        /// and sFrom.
        /// </summary>
        public static void ReadSMSKaufenConfiguration(ref string sURI, ref string sID, ref string sPassword, ref string sFrom,ref string sType)
        {
            lock (_path)
            { 
            XmlDocument doc = new XmlDocument();
            XmlNodeList xml_docs;
            XmlElement xml_elem;

            try
            {
                doc.Load(_path);
                xml_docs = doc.ChildNodes;
                if (xml_docs[1].Name != "ONLINEMonitoring") throw new XmlException();

                xml_elem = doc.DocumentElement["Server"]["SmsConfiguration"]["smskaufen"];
                sURI = xml_elem.Attributes["URI"].Value.Trim();
                sID = xml_elem.Attributes["ID"].Value.Trim();
                sPassword = xml_elem.Attributes["PW"].Value.Trim();
                sFrom = xml_elem.Attributes["Sender"].Value.Trim();
                sType = xml_elem.Attributes["Type"].Value.Trim();
            }
            catch
            {
                throw;
            }
            }
        }

        /// <summary>
        /// Reads only the URI attribute of Server/SmsConfiguration/custom.
        /// </summary>
        public static void ReadCustomSMSConfiguration(ref string sURI)
        {
            lock (_path)
            { 
            XmlDocument doc = new XmlDocument();
            XmlNodeList xml_docs;
            XmlElement xml_elem;

            try
            {
                doc.Load(_path);
                xml_docs = doc.ChildNodes;
                if (xml_docs[1].Name != "ONLINEMonitoring") throw new XmlException();

                xml_elem = doc.DocumentElement["Server"]["SmsConfiguration"]["custom"];
                sURI = xml_elem.Attributes["URI"].Value.Trim();
            }
            catch
            {
                throw;
            }
            }
        }

        /// <summary>
        /// Combines the Database connection attributes (without LoggingCycle and Factor) with the
        /// dump settings under Server/MySqlDumpConfiguration and its Schedule, ResultFile and
        /// SingleTransaction children.
        /// </summary>
        public static void ReadDumpDbConfig(ref bool xActive, ref string sHostName, ref int i32Port, 
            ref string sDbName, ref string sUsername, ref string sPassword, ref int i32Interval,
            ref DateTime time, ref string sPath,ref bool xSingleTransactionMode)
        {
            lock (_path)
            { 
            XmlDocument doc = new XmlDocument();
            XmlNodeList xml_docs;
            XmlElement xml_ondate, xml_time;
            String[] sTime;

            try
            {
                doc.Load(_path);
                xml_docs = doc.ChildNodes;
                if (xml_docs[1].Name != "ONLINEMonitoring") throw new XmlException();

                // Read Database config
                xml_ondate = doc.DocumentElement["Database"]; // Dump Settings
                sHostName = Convert.ToString(xml_ondate.Attributes["HostName"].Value.Trim());
                i32Port = Convert.ToInt32(xml_ondate.Attributes["Port"].Value.Trim());
                sDbName = Convert.ToString(xml_ondate.Attributes["DatabaseName"].Value.Trim());
                sUsername = Convert.ToString(xml_ondate.Attributes["UserName"].Value.Trim());
                sPassword = Convert.ToString(xml_ondate.Attributes["Password"].Value.Trim());

                // Read Database Dump Configuration
                xml_ondate = doc.DocumentElement["Server"]["MySqlDumpConfiguration"]; // Dump Settings

                // The dump element's flag is spelled lowercase active, unlike Active elsewhere.
                // Attribute lookup is case-sensitive, so the spelling must match the file exactly.
                xActive = Convert.ToBoolean(xml_ondate.Attributes["active"].Value);
                i32Interval = Convert.ToInt32(xml_ondate["Schedule"].Attributes["Interval"].Value.Trim());
                // An interval of zero or below is raised to 1, so "0" or "-3" both yield 1.
                // WriteDumpDbConfig stores whatever it is given, so this clamp happens only on
                // read.
                if (i32Interval < 1) i32Interval = 1;
                // Time must be hours and minutes separated by exactly one colon. "07:30" splits
                // into two parts, while "7:30:00" gives three and is rejected below.
                sTime = xml_ondate["Schedule"].Attributes["Time"].Value.Trim().Split(new char[] { ':' });
                if (sTime.Length == 2)
                {
                    // Only the time of day matters; it is anchored to 1 January 2000. AddHours
                    // does not limit the range, so "25:00" yields 2 January 01:00 instead of
                    // failing, while non-numeric parts throw FormatException.
                    time = new DateTime(2000, 1, 1).AddHours(Convert.ToInt32(sTime[0]));
                    time = time.AddMinutes(Convert.ToInt32(sTime[1]));
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Time Format invalid");
                }
                // The path is taken as stored, without trimming.
                sPath = xml_ondate["ResultFile"].Attributes["Path"].Value;
                xSingleTransactionMode = Convert.ToBoolean(xml_ondate["SingleTransaction"].Attributes["SingleTransactionMode"].Value.Trim());
            }
            catch
            {
                throw;
            }
            }

        }

        /// <summary>
        /// Updates the same seven Database attributes that ReadDbConfig reads. All assignments
        /// happen in memory before Save, so a missing element or attribute throws before the file
        /// is touched. No new attributes are created.
        /// </summary>
        public static void WriteDbConfig(string sHostName, int i32Port, string sDbName, string sUsername,
            string sPassword, int i32LoggingCycle, int i32Factor)
        {
            // Holding the lock across Load and Save stops two writers in this process from each
            // loading the old file and overwriting the other's change.
            lock (_path)
            {
            XmlDocument doc = new XmlDocument();
            XmlElement xml_elem;

            try
            {
                doc.Load(_path);
                xml_elem = doc.DocumentElement["Database"];

                xml_elem.Attributes["HostName"].Value = sHostName;
                xml_elem.Attributes["Port"].Value = i32Port.ToString() ;
                xml_elem.Attributes["DatabaseName"].Value = sDbName;
                xml_elem.Attributes["UserName"].Value = sUsername;
                xml_elem.Attributes["Password"].Value = sPassword;
                xml_elem.Attributes["LoggingCycle"].Value = i32LoggingCycle.ToString();
                xml_elem.Attributes["Factor"].Value = i32Factor.ToString();

                // Save rewrites the whole file from the loaded document, so every other section is
                // written back exactly as it was read.
                doc.Save(_path);
            }
            catch
            {
                throw;
            }
            }
        }

        /// <summary>
        /// Writes CycleTime as plain decimal text; ReadModbusconfig accepts it back only if it lies
        /// within 0 to 65535.
        /// </summary>
        public static void WriteModbusConfig(int i32CycleTime)
        {
           lock (_path)
            { 
            XmlDocument doc = new XmlDocument();
            XmlElement xml_elem;

            try
            {
                doc.Load(_path);
                xml_elem = doc.DocumentElement["Server"]["Modbus"];

                xml_elem.Attributes["CycleTime"].Value = i32CycleTime.ToString();

                doc.Save(_path);
            }
            catch
            {
                throw;
            }
            }
        }

        /// <summary>
        /// Updates Port and CycleTime of Server/ClientServerendpoint in a single load and save.
        /// </summary>
        public static void WriteClientServerendpointConfig(int i32Port,int i32CycleTime)
        {
            lock (_path)
            { 
                XmlDocument doc = new XmlDocument();
                XmlElement xml_elem;

                try
                {
                    doc.Load(_path);
                    xml_elem = doc.DocumentElement["Server"]["ClientServerendpoint"];
                    xml_elem.Attributes["Port"].Value    = i32Port.ToString();
                    xml_elem.Attributes["CycleTime"].Value = i32CycleTime.ToString();
                    doc.Save(_path);
                }
                catch
                {
                    throw;
                }
            }
        }

        public static void WriteMailConfiguration(bool xActive, string sHostName, int i32Port, bool xSsl,
              string sUserName, string sPassword, string sMailFrom, string sSubject)
        {
            lock (_path)
            {
            XmlDocument doc = new XmlDocument();
            XmlNodeList xml_docs;
            XmlElement xml_elem;

            try
            {
                doc.Load(_path);
                xml_docs = doc.ChildNodes;
                // Like the readers, this writer rejects a file whose second top-level node is not
                // ONLINEMonitoring, so nothing is saved in that case.
                if (xml_docs[1].Name != "ONLINEMonitoring") throw new XmlException();

                xml_elem = doc.DocumentElement["Server"]["MailConfiguration"];

                xml_elem.Attributes["Active"].Value = xActive.ToString();
                xml_elem.Attributes["HostName"].Value = sHostName;
                xml_elem.Attributes["Port"].Value = i32Port.ToString();
                xml_elem.Attributes["SSL"].Value = xSsl.ToString();
                xml_elem.Attributes["UserName"].Value = sUserName;
                xml_elem.Attributes["Password"].Value = sPassword;
                xml_elem.Attributes["MailFrom"].Value = sMailFrom;
                xml_elem.Attributes["Subject"].Value = sSubject;

                doc.Save(_path);
            }
            catch
            {
                throw;
            }
            }
        }

        /// <summary>
        /// Writes Active as True or False and activeConfig unchanged, in the forms
        /// ReadActiveSMSConfiguration parses.
        /// </summary>
        public static void WriteActiveSMSConfiguration(bool xActive, string sActiveConfiguration)
        {
            lock (_path)
            { 

            XmlDocument doc = new XmlDocument();
            XmlNodeList xml_docs;
            XmlElement xml_elem;

            try
            {
                doc.Load(_path);
                xml_docs = doc.ChildNodes;
                if (xml_docs[1].Name != "ONLINEMonitoring") throw new XmlException();

                xml_elem = doc.DocumentElement["Server"]["SmsConfiguration"];
                xml_elem.Attributes["Active"].Value = xActive.ToString();
                xml_elem.Attributes["activeConfig"].Value = sActiveConfiguration;

                doc.Save(_path);
            }
            catch
            {
                throw;
            }

            }
        }

        public static void WriteSMSTradeConfiguration(string sURI, string sKey, string sRoute,string sFrom)
        {
            lock (_path)
            { 
            XmlDocument doc = new XmlDocument();
            XmlNodeList xml_docs;
            XmlElement xml_elem;

            try
            {
                doc.Load(_path);
                xml_docs = doc.ChildNodes;
                if (xml_docs[1].Name != "ONLINEMonitoring") throw new XmlException();

                xml_elem = doc.DocumentElement["Server"]["SmsConfiguration"]["smstrade"];
                xml_elem.Attributes["URI"].Value = sURI;
                xml_elem.Attributes["Key"].Value = sKey;
                xml_elem.Attributes["Route"].Value = sRoute;
                xml_elem.Attributes["Form"].Value = sFrom;

                doc.Save(_path);
            }
            catch
            {
                throw;
            }
            }
        }

        /// <summary>
        /// Writes the smskaufen attributes, with sPassword going to PW and sFrom to Sender,
        /// mirroring ReadSMSKaufenConfiguration.
        /// </summary>
        public static void WriteSMSKaufenConfiguration(string sURI, string sID, string sPassword, string sFrom,string sType)
        {
            lock (_path)
            { 
            XmlDocument doc = new XmlDocument();
            XmlNodeList xml_docs;
            XmlElement xml_elem;

            try
            {
                doc.Load(_path);
                xml_docs = doc.ChildNodes;
                if (xml_docs[1].Name != "ONLINEMonitoring") throw new XmlException();

                xml_elem = doc.DocumentElement["Server"]["SmsConfiguration"]["smskaufen"];
                xml_elem.Attributes["URI"].Value = sURI;
                xml_elem.Attributes["ID"].Value = sID;
                xml_elem.Attributes["PW"].Value = sPassword;
                xml_elem.Attributes["Sender"].Value = sFrom;
                xml_elem.Attributes["Type"].Value = sType;

                doc.Save(_path);
            }
            catch
            {
                throw;
            }
            }
        }

        /// <summary>
        /// Replaces only the URI attribute of Server/SmsConfiguration/custom.
        /// </summary>
        public static void WriteCustomSMSConfiguration(string sURI)
        {
            lock (_path)
            { 
            XmlDocument doc = new XmlDocument();
            XmlNodeList xml_docs;
            XmlElement xml_elem;

            try
            {
                doc.Load(_path);
                xml_docs = doc.ChildNodes;
                if (xml_docs[1].Name != "ONLINEMonitoring") throw new XmlException();

                xml_elem = doc.DocumentElement["Server"]["SmsConfiguration"]["custom"];
                xml_elem.Attributes["URI"].Value = sURI;
                
                doc.Save(_path);
            }
            catch
            {
                throw;
            }
            }
        }

        /// <summary>
        /// Writes only the dump settings. The Database connection values that ReadDumpDbConfig also
        /// returns are left as they are in the file; WriteDbConfig is the method that updates them.
        /// </summary>
        public static void WriteDumpDbConfig(bool xActive, int i32Interval, DateTime time, string sPath,bool xSingleTransactionMode)
        {
            lock (_path)
            { 
            XmlDocument doc = new XmlDocument();
            XmlElement xml_ondate;

            try
            {
                doc.Load(_path);

                // Write Database Dump Configuration
                xml_ondate = doc.DocumentElement["Server"]["MySqlDumpConfiguration"]; // Dump Settings
                xml_ondate.Attributes["active"].Value = xActive.ToString();
                xml_ondate["Schedule"].Attributes["Interval"].Value = i32Interval.ToString();
                // The quoted colon is a literal, so the separator stays a colon in any culture,
                // and HH gives 24-hour, zero-padded hours: 7:05 pm becomes "19:05", which
                // ReadDumpDbConfig splits back into two parts. The date part of time is dropped.
                xml_ondate["Schedule"].Attributes["Time"].Value = time.ToString("HH':'mm");
                // The path is written unchanged, matching the untrimmed read.
                xml_ondate["ResultFile"].Attributes["Path"].Value = sPath;
                xml_ondate["SingleTransaction"].Attributes["SingleTransactionMode"].Value = xSingleTransactionMode.ToString();

                doc.Save(_path);
            }
            catch
            {
                throw;
            }
            }

        }
    }
}
