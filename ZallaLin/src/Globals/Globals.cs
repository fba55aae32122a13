/*
 * Shared constants for the OMServer service, covering its start, stop and general timeouts, plus
 * the event-log name and source that entries are written under.
 */
namespace ZallaLin.Globals
{
    #region Service constants
    public static class Service
    {
        public const string Name = "OMServer";
        public const int i32StartTimeout = 60000;
        public const int i32StopTimeout = 60000;
        public const int i32Timeout = 0;
        public const int i32MTTimeout = 5000;
        public const int i32MTTimeoutSmall = 500;
    }
    #endregion

    #region Log constants
    public static class Log
    {
        public const string sName = "OnlineMonitoring";
        public const string sSource = "CS_OMServer";
    }
    #endregion
}
