/*
 * Immutable value carrying a dump's error text, captured output and exit code, taken by the
 * constructor in that order.
 */
namespace ZallaLin.DB
{
    public struct MySQLDumpResult
    {
        public readonly string sError;
        public readonly string sResult;
        public readonly int i32ExitCode;

        public MySQLDumpResult(string sError, string sResult, int i32ExitCode)
            : this()
        {
            this.sError = sError;
            this.sResult = sResult;
            this.i32ExitCode = i32ExitCode;
        }
    }
}
