using System;

namespace OMServerGUI.Database
{
    /// <summary>
    /// A dump of one schema started by hand (ExportDatabase), with the connection and target folder given
    /// by the caller; the scheduled dump of the server reads them from the configuration instead.
    /// </summary>
    public class ManualMySQLDump : ZallaLin.DB.MySQLDump
    {
        #region Constructor
        public ManualMySQLDump(string sHostName, int i32Port, string sDbName, string sUsername, string sPassword,
            string sPath, bool xSingleTransactionMode)
        {
            _sMySqlDumpExePath = GetMySqlExePath();
            _sDatabaseName = sDbName;
            _sPath = sPath;
            _sCommandString = GetCommandString(sHostName, i32Port, sDbName, sUsername, sPassword, sPath, xSingleTransactionMode);
        }
        #endregion
    }
}
