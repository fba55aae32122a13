/*
 * Builds a mysqldump argument line from connection settings and runs the executable to write one
 * database to a .sql file, either blocking until it exits or in the background. GetCommandString
 * validates the inputs, creates the target directory and stores the password, which
 * GetProcessStartInfo later passes through the MYSQL_PWD environment variable, so it must run
 * first. AppendPathToCommandString adds the --result-file target to a base argument string.
 * CreateDumpAndWait returns a MySQLDumpResult directly, while CreateDumpNoWait gathers output in
 * shared string fields through event handlers and reports it through the static DumpCreated event
 * once the process exits.
 */
namespace ZallaLin.DB
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using System.Threading.Tasks;
    using ZallaLin;

    public class MySQLDump
    {
        protected string _sMySqlDumpExePath;
        /// <summary>
        /// Base argument string used by both dump methods; AppendPathToCommandString appends
        /// straight onto it, so it needs a trailing space like the output of GetCommandString.
        /// </summary>
        protected string _sCommandString;
        protected string _sDatabaseName;
        protected string _sPath;
        /// <summary>
        /// Written by GetCommandString and read by GetProcessStartInfo, so a process started before
        /// GetCommandString runs gets whatever value was stored last.
        /// </summary>
        protected string _sPassword;
        /// <summary>
        /// Holds a running process only inside CreateDumpAndWait and is reset to null after
        /// disposal.
        /// </summary>
        private Process _mySqlDumpProcess;
        /// <summary>
        /// Returns space-separated mysqldump options with a trailing space, for example ending in
        /// "--port 3306 --insert-ignore ".
        /// </summary>
        protected string GetCommandString(string sHostName, int i32Port, string sDbName, string sUsername, string sPassword, string sPath, bool xSingleTransactionMode)
        {
            // Throws before any option is built, and may create the dump directory as a side
            // effect.
            SanityCheck(sHostName, i32Port, sDbName, sUsername, sPath, this._sMySqlDumpExePath);


            StringBuilder sbCommandString = new StringBuilder();
            sbCommandString.Append("--databases"); 
            sbCommandString.Append(" ");
            sbCommandString.Append(QuoteArgument(sDbName));
            sbCommandString.Append(" ");

            // With this option, mysqldump takes a consistent snapshot in a single transaction.
            if (xSingleTransactionMode)
            {
                sbCommandString.Append("--single-transaction");
                sbCommandString.Append(" ");
            }

            sbCommandString.Append("--routines"); 
            sbCommandString.Append(" ");
            sbCommandString.Append("--triggers"); 
            sbCommandString.Append(" ");
            sbCommandString.Append("--user"); 
            sbCommandString.Append(" ");
            sbCommandString.Append(QuoteArgument(sUsername)); 
            sbCommandString.Append(" ");
            // The password goes to the process through MYSQL_PWD, not on its command line.
            _sPassword = sPassword;
            sbCommandString.Append("--host"); 
            sbCommandString.Append(" ");
            sbCommandString.Append(QuoteArgument(sHostName)); 
            sbCommandString.Append(" ");
            sbCommandString.Append("--port"); 
            sbCommandString.Append(" ");
            // Appended unquoted, since SanityCheck has limited it to 1 through 65535.
            sbCommandString.Append(i32Port); 
            sbCommandString.Append(" ");
            // Makes the dump emit INSERT IGNORE statements, so rows with duplicate keys are
            // skipped on restore.
            sbCommandString.Append("--insert-ignore");
            sbCommandString.Append(" ");

            return sbCommandString.ToString();
        }

        /// <summary>
        /// Wraps a value in double quotes using Windows argument parsing rules: a backslash run is
        /// doubled only when a quote or the end of the string follows it.
        /// </summary>
        private static string QuoteArgument(string sValue)
        {
            // A null value becomes an empty quoted argument rather than being dropped.
            if (sValue == null) return "\"\"";

            StringBuilder sbQuoted = new StringBuilder("\"");
            int i32Backslashes = 0;
            foreach (char c in sValue)
            {
                // Backslashes are counted, not written, until the next character shows whether
                // they must be doubled.
                if (c == '\\') { i32Backslashes++; continue; }
                // Example: a\"b has one pending backslash before the quote, so 1*2+1 = 3 are
                // written, giving a\\\"b.
                if (c == '"') sbQuoted.Append('\\', i32Backslashes * 2 + 1);
                else sbQuoted.Append('\\', i32Backslashes);
                i32Backslashes = 0;
                sbQuoted.Append(c);
            }
            // Trailing backslashes sit before the closing quote, so they are doubled: C:\dir\
            // becomes "C:\dir\\".
            sbQuoted.Append('\\', i32Backslashes * 2);
            sbQuoted.Append('"');
            return sbQuoted.ToString();
        }

        /// <summary>
        /// Joins directory and file name with the platform separator and wraps the whole path in
        /// double quotes after --result-file.
        /// </summary>
        public string AppendPathToCommandString(string sCommandString, string sPath, string sFileName)
        {
            StringBuilder sbCommandString = new StringBuilder();
            sbCommandString.Append(sCommandString);
            sbCommandString.Append("--result-file");
            sbCommandString.Append(" ");
            sbCommandString.Append("\"");
            sbCommandString.Append(sPath);
            sbCommandString.Append(Path.DirectorySeparatorChar);
            sbCommandString.Append(sFileName);
            sbCommandString.Append("\"");

            return sbCommandString.ToString();
        }

        /// <summary>
        /// Rejects blank strings and ports outside 1 through 65535 with one generic message, then
        /// makes sure the output directory exists.
        /// </summary>
        protected void SanityCheck(string sHostName, int i32Port, string sDbName, string sUsername, string sPath, string sMySqlDumpExePath)
        {
            if (string.IsNullOrWhiteSpace(sHostName) || string.IsNullOrWhiteSpace(sDbName) || string.IsNullOrWhiteSpace(sUsername) ||
                string.IsNullOrWhiteSpace(sPath) || string.IsNullOrWhiteSpace(sMySqlDumpExePath) ||
                i32Port <= 0 || i32Port > 65535)
            {
                throw new ArgumentException("One or more Parameter is null or empty.");
            }

            if (!Directory.Exists(sPath))
            {
                Directory.CreateDirectory(sPath);
            }
        }

        /// <summary>
        /// UseShellExecute must be false for stream redirection and for setting environment
        /// variables on the child process.
        /// </summary>
        protected ProcessStartInfo GetProcessStartInfo(string sCommandString)
        {
            ProcessStartInfo processStartInfo = new ProcessStartInfo
            {
                FileName = this._sMySqlDumpExePath, 
                RedirectStandardInput = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WindowStyle = ProcessWindowStyle.Hidden,
                Arguments = sCommandString,
                CreateNoWindow = true
            };
            // Keeps the password off the command line, where other processes could read it.
            processStartInfo.EnvironmentVariables["MYSQL_PWD"] = _sPassword;

            return processStartInfo;
        }

        /// <summary>
        /// Blocks until mysqldump exits and returns its stderr, stdout and exit code.
        /// </summary>
        protected MySQLDumpResult CreateDumpAndWait(string sFileName)
        {
            string sCommandAppendedPath = AppendPathToCommandString(_sCommandString, _sPath, sFileName);

            if (!string.IsNullOrWhiteSpace(sCommandAppendedPath))
            {
                try
                {
                    // get ProcessStartInfo and start MySQL dump
                    ProcessStartInfo processStartInfo = GetProcessStartInfo(sCommandAppendedPath);
                    this._mySqlDumpProcess = Process.Start(processStartInfo);

                    // wait for process to finish and get results
                    Task<string> standardErrorTask = this._mySqlDumpProcess.StandardError.ReadToEndAsync();
                    string sStandardOutput = this._mySqlDumpProcess.StandardOutput.ReadToEnd();
                    string sStandardError = standardErrorTask.Result;
                    // Called after both streams hit end of file, so ExitCode is available next.
                    this._mySqlDumpProcess.WaitForExit();
                    int i32ExitCode = this._mySqlDumpProcess.ExitCode;
                    this._mySqlDumpProcess.Close();
                    this._mySqlDumpProcess.Dispose();
                    this._mySqlDumpProcess = null;

                    MySQLDumpResult mySQLDumpResult = new MySQLDumpResult(sStandardError, sStandardOutput, i32ExitCode);

                    return mySQLDumpResult;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            else
            {
                // Int32.MinValue marks a dump that was never started.
                return new MySQLDumpResult(string.Empty, string.Empty, Int32.MinValue);
            }
        }

        /// <summary>
        /// Starts mysqldump and returns at once; the caller owns the returned Process, and results
        /// arrive through DumpCreated.
        /// </summary>
        public Process CreateDumpNoWait(string sFileName)
        {
            string sCommandAppendedPath = this.AppendPathToCommandString(this._sCommandString, _sPath, sFileName);

            if (!string.IsNullOrWhiteSpace(sCommandAppendedPath))
            {
                try
                {
                    // get ProcessStartInfo and start MySQL dump
                    this._sProcessOutputData = string.Empty;
                    this._sProcessErrorData = string.Empty;
                    Process dumpProcess = new Process();
                    // Exited is raised only when this is true.
                    dumpProcess.EnableRaisingEvents = true;
                    dumpProcess.OutputDataReceived += new DataReceivedEventHandler(_mySqlDumpProcess_OutputDataReceived);
                    dumpProcess.ErrorDataReceived += new DataReceivedEventHandler(_mySqlDumpProcess_ErrorDataReceived);
                    dumpProcess.Exited += new EventHandler(Process_Exited);
                    dumpProcess.StartInfo = GetProcessStartInfo(sCommandAppendedPath);
                    dumpProcess.Start();
                    // Asynchronous line reading may begin only after Start.
                    dumpProcess.BeginOutputReadLine();
                    dumpProcess.BeginErrorReadLine();

                    return dumpProcess;
                }
                catch
                {
                    throw;
                }
            }
            else
            {
                throw new ArgumentException("Command string must not be null or empty.");
            }
        }

        /// <summary>
        /// Each call adds one line; at end of stream e.Data is null, which adds only a newline.
        /// </summary>
        private void _mySqlDumpProcess_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            lock (this._sProcessErrorData)
            {
                this._sProcessErrorData += e.Data + Environment.NewLine;
            }
        }
        private void _mySqlDumpProcess_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            lock (this._sProcessOutputData)
            {
                this._sProcessOutputData += e.Data + Environment.NewLine;
            }
        }

        /// <summary>
        /// Reset by CreateDumpNoWait and filled by the handlers, so these buffers belong to the
        /// most recent background dump of this instance.
        /// </summary>
        private string _sProcessOutputData;
        private string _sProcessErrorData;

        /// <summary>
        /// Static, so subscribers receive results from every instance; the sender is the MySQLDump
        /// instance.
        /// </summary>
        public static event EventHandler<TEventArgs<MySQLDumpResult>> DumpCreated;

        private void Process_Exited(object sender, EventArgs e)
        {
            try
            {
                string sOutput = this._sProcessOutputData;
                string sError = this._sProcessErrorData;
                int i32ExitCode = (sender as Process).ExitCode;

                
                // Copying to a local keeps the null check and the call on the same delegate if a
                // subscriber detaches meanwhile.
                EventHandler<TEventArgs<MySQLDumpResult>> dumpCreatedHandler = DumpCreated;
                if (dumpCreatedHandler != null)
                {
                    dumpCreatedHandler(this, new TEventArgs<MySQLDumpResult>(new MySQLDumpResult(sError, sOutput, i32ExitCode)));
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the name from the local time, as in &lt;yyyyMMdd_HHmmss&gt;_shop_Dump.sql, so
        /// names sort in time order.
        /// </summary>
        public static string GetFileName(string sDatabaseName)
        {
            return string.Format("{0}_{1}_Dump.sql", DateTime.Now.ToString("yyyyMMdd_HHmmss"), sDatabaseName);
        }

        protected string GetMySqlExePath()
        {
            // Resolves the executable under the machine's common program files folder.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), "OMConfig/mysqldump.exe");
        }
    }
}
