/*
 * Imports a SQL script into the configured database by running the mysql client hidden and piping
 * the script into its standard input. The constructor reads connection settings from ConfigXML,
 * validates them and builds the argument string, keeping the password aside for the MYSQL_PWD
 * environment variable. ImportDatabase starts the process and streams the script to it. When the
 * process exits, Process_Exited reads its error and output streams and raises the static
 * DatabaseImported event with those and the exit code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace ZallaLin.DB
{
    public class MySqlImport
    {
        private Process _mySqlImportProcess;
        private string _sCommandString;
        private readonly string _sMySqlExePath;
        private string _sScriptPath;
        private string _sPassword;
        private string _sProcessOutputData;
        private string _sProcessErrorData;

        /// <summary>
        /// The event is static, so subscribers hear about every instance's imports, and the sender
        /// argument identifies which instance finished.
        /// </summary>
        public static event EventHandler<TEventArgs<MySQLDumpResult>> DatabaseImported;

        public MySqlImport(string sScriptPath)
        {
            // The client is expected under OMConfig in the common program files folder; the path
            // is fixed here and is only checked for being non-blank.
            _sMySqlExePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), "OMConfig/mysql.exe");

            // Some Initialization

            string sHostName = string.Empty;
            int i32Port = 0;
            string sUserName = string.Empty;
            string sPassword = string.Empty;
            string sDBName = string.Empty;
            int i32TimeOut = 0;
            int i32ConnectTimeOut = 0;

            ConfigXML.ReadDbConfig(ref sHostName, ref i32Port, ref sDBName, ref sUserName, ref sPassword, ref i32TimeOut, ref i32ConnectTimeOut);
            // The database name follows the options' trailing space, giving for example "--user u
            // --host h --port 3306 mydb". GetCommandString also stores the password in _sPassword,
            // which GetProcessStartInfo needs later.
            _sCommandString = GetCommandString(sHostName, i32Port, sUserName, sPassword, sScriptPath) + sDBName;
            _sScriptPath = sScriptPath;
        }

        private ProcessStartInfo GetProcessStartInfo(string sCommandString)
        {
            // Standard input must be redirected so the script can be piped in, and output and
            // error are redirected so Process_Exited can read them.
            var psi = new ProcessStartInfo
            {
                FileName = _sMySqlExePath,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
                WindowStyle = ProcessWindowStyle.Hidden,
                Arguments = sCommandString, 
                CreateNoWindow = true
            };
            psi.EnvironmentVariables["MYSQL_PWD"] = _sPassword;

            return psi;
        }

        /// <summary>
        /// Produces arguments such as "--user u --host h --port 3306 "; the password goes to the
        /// client through MYSQL_PWD, not on its command line.
        /// </summary>
        private string GetCommandString(string sHostName, int i32Port, string sUsername, string sPassword,
            string sScriptPath)
        {
            SanityCheck(sHostName, i32Port, sUsername, sScriptPath, _sMySqlExePath);

            var sbCommand = new StringBuilder();

            sbCommand.Append("--user");
            sbCommand.Append(" ");
            sbCommand.Append(sUsername);

            _sPassword = sPassword;

            sbCommand.Append(" ");
            sbCommand.Append("--host");
            sbCommand.Append(" ");
            sbCommand.Append(sHostName);

            sbCommand.Append(" ");
            sbCommand.Append("--port");
            sbCommand.Append(" ");
            sbCommand.Append(i32Port);
            sbCommand.Append(" ");

            return sbCommand.ToString();
        }

        private void SanityCheck(string sHostName, int i32Port, string sUsername,
            string sPath, string sMySqlDumpExePath)
        {
            // The port must be 1 to 65535, so 0 or 70000 fail, as does a blank host, user, script
            // path or client path.
            if (string.IsNullOrWhiteSpace(sHostName) || string.IsNullOrWhiteSpace(sUsername) || string.IsNullOrWhiteSpace(sPath)
                || string.IsNullOrWhiteSpace(sMySqlDumpExePath) || i32Port <= 0 || i32Port > UInt16.MaxValue)
            {
                throw new ArgumentException("One or more Parameter is null or empty.");
            }
        }

        public Process ImportDatabase()
        {
            try
            {
                _sProcessOutputData = string.Empty;
                _sProcessErrorData = string.Empty;

                var psi = GetProcessStartInfo(_sCommandString);

                _mySqlImportProcess = Process.Start(psi);
                // Exited is only raised when EnableRaisingEvents is true.
                _mySqlImportProcess.EnableRaisingEvents = true;
                _mySqlImportProcess.Exited += Process_Exited;

                var inputStream = _mySqlImportProcess.StandardInput;

                using (var sr = File.OpenText(_sScriptPath))
                if (inputStream.BaseStream.CanWrite)
                {
                    // The script is copied line by line; if the stream cannot be written, nothing
                    // is sent but standard input is still closed.
                    while (!sr.EndOfStream)
                    {
                        inputStream.WriteLine(sr.ReadLine());
                    }
                }
                // Closing standard input signals end of input, so the client can finish and exit.
                inputStream.Close();

                return _mySqlImportProcess;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        private void Process_Exited(object sender, EventArgs e)
        {
            var i32ExitCode = (sender as Process).ExitCode;
            var sError = (sender as Process).StandardError.ReadToEnd();
            var sOutput = (sender as Process).StandardOutput.ReadToEnd();

            // Raises the static event with the exit code and both captured streams; nothing is
            // raised if nothing is subscribed.
            var handler = DatabaseImported;
            if (handler != null)
                handler(this, new TEventArgs<MySQLDumpResult>(new MySQLDumpResult(sError, sOutput, i32ExitCode)));
        }
    }
}
