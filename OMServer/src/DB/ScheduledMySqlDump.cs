/*
 * Runs a MySQL backup on its own thread at a configured time of day, every configured number of
 * days. The constructor reads the dump configuration and builds the mysqldump command through the
 * base class. Run then waits until the next due time, pauses all Modbus readers and runs the dump.
 * On success it deletes backups older than the previous dump, and it records the dump time in user
 * settings. Stop, or an interrupt of the thread, ends the loop.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace OMServer.DB
{
    public class ScheduledMySqlDump : ZallaLin.DB.MySQLDump
    {
        #region Fields
        /// <summary>
        /// Cleared by Stop, by an interrupt and by any exception in a dump cycle. It is volatile
        /// because Stop is called from another thread.
        /// </summary>
        private volatile bool _xIsRunning = false;
        private bool _xActive;
        private DateTime _time;
        private int _i32Interval;
        private ModbusController _modbus;
        #endregion

        #region Constructor
        /// <summary>
        /// On a configuration error the command is blanked, the loop is marked not running, and the
        /// exception is rethrown to the creator.
        /// </summary>
        public ScheduledMySqlDump(ModbusController modbusController)
        {
            try
            {
                _sCommandString = ReadConfiguration();
                _xIsRunning = true;
                _modbus = modbusController;
            }
            catch (Exception)
            {
                _sCommandString = String.Empty;
                _xIsRunning = false;
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Mainloop
        /// </summary>
        public void Run()
        {
            if (!_xActive)
            {
                ServerEventLog.AddEvent("Database Backup is not active.");
                return;
            }

            if (String.IsNullOrWhiteSpace(_sCommandString))
            {
                ServerEventLog.AddWarning("Database Backup is stopped. Invalid configuration.");
                return;
            }

            // With no saved value, the settings default lies far in the past, so the first dump
            // falls due as soon as Run starts.
            DateTime lastDump = OMServer.Properties.Settings.Default.LastMySqlDump;
            DateTime nextMySqlDump = CalculateNextDump(lastDump);

            StringBuilder eventStr = new StringBuilder();
            eventStr.AppendLine("Database Backup service started.");
            eventStr.Append("The last database backup was ");
            eventStr.Append(lastDump.ToString("yyyy/MM/dd HH:mm:ss"));
            eventStr.AppendLine(".");
            eventStr.Append("Next scheduled update is ");
            eventStr.Append(nextMySqlDump.ToString("yyyy/MM/dd HH:mm:ss"));
            eventStr.AppendLine(".");

            ServerEventLog.AddEvent(eventStr.ToString());

            while (_xIsRunning)
            {
                // Checks the due time and the flag once a minute, so a dump can start up to a
                // minute late, and Stop alone can take up to a minute to act.
                while (DateTime.Now < nextMySqlDump && _xIsRunning)
                {
                    try
                    {
                        Thread.Sleep(60000);
                    }
                    catch (ThreadInterruptedException)
                    {
                        // The thread's interrupt is a stop signal, and the settings are saved
                        // before leaving.
                        OMServer.Properties.Settings.Default.Save();
                        _xIsRunning = false;
                    }
                }

                if (_xIsRunning)
                {
                    try
                    {
                        string FileName = GetFileName(_sDatabaseName);

                        ServerEventLog.AddEvent("Stop data monitoring before running database backup.");
                        // Every reader gets SetBackupOnOff(true) before the dump. The finally
                        // below always switches them back, even when the dump throws.
                        foreach (ModbusReader mr in _modbus.GetModbusReader())
                        {
                            if (mr != null)
                                mr.SetBackupOnOff(true);
                        }

                        ZallaLin.DB.MySQLDumpResult result = CreateDumpAndWait(FileName);

                        // Success needs both exit code 0 and empty error output.
                        if (result.i32ExitCode == 0 && String.IsNullOrEmpty(result.sError))
                        {
                            ServerEventLog.AddEvent("Database Backup successfully created");
                            // lastDump still holds the previous dump time here, so files created
                            // up to then are deleted and the one just written is kept.
                            removeOldBackups(_sPath, lastDump);
                        }
                        else
                        {
                            ServerEventLog.AddError(String.Format("Database Backup was not successful. Error in mysqldump. Exit code was {0}.{1}{1}Reported Error:{1}{2}",
                                result.i32ExitCode, System.Environment.NewLine, result.sError));
                        }

                        // The time is recorded whether or not the dump succeeded, so a failed dump
                        // is not repeated until the next interval.
                        OMServer.Properties.Settings.Default.LastMySqlDump = DateTime.Now;
                        OMServer.Properties.Settings.Default.Save();
                        lastDump = DateTime.Now;
                        nextMySqlDump = CalculateNextDump(lastDump);
                    }
                    catch (Exception ex)
                    {
                        // Any exception ends the scheduler for the rest of the process run.
                        _xIsRunning = false;
                        ServerEventLog.AddError(ex.ToString());
                    }
                    finally
                    {
                        ServerEventLog.AddEvent("Restart data monitoring after database backup.");
                        foreach (ModbusReader mr in _modbus.GetModbusReader())
                        {
                            if (mr != null)
                                mr.SetBackupOnOff(false);
                        }
                    }
                }
            }

            Console.WriteLine("Mysqldump stopped");
        }
        private DateTime CalculateNextDump(DateTime lastMySqlDump)
        {
            // Keeps the date of the last dump, replaces its time with the configured hour and
            // minute, then adds the interval in days. For example, a last dump on day D at 14:37
            // with _time 03:00 and interval 2 gives day D+2 at 03:00.
            DateTime next = new DateTime(lastMySqlDump.Year, lastMySqlDump.Month, lastMySqlDump.Day, _time.Hour, _time.Minute, 0);
            return next.AddDays(_i32Interval);
        }
        /// <summary>
        /// Stops the mainloop
        /// </summary>
        public void Stop()
        {
            _xIsRunning = false;
            return;
        }
        /// <summary>
        /// read mysql dump config
        /// </summary>
        /// <returns></returns>
        private string ReadConfiguration()
        {
            // Defaults set before the configuration read are backups off, a 1-day interval,
            // midnight and an empty path.
            _xActive = false;
            string sServer = String.Empty;
            int i32Port = 0;
            _sDatabaseName = String.Empty;
            string sUserName = String.Empty;
            string sPassword = String.Empty;
            _i32Interval = 1;
            _time = new DateTime();
            _sPath = String.Empty;
            bool changeLogFile = false;

            _sMySqlDumpExePath = GetMySqlExePath();

            ZallaLin.ConfigXML.ReadDumpDbConfig(ref _xActive, ref sServer, ref i32Port, ref _sDatabaseName, ref sUserName, ref sPassword, ref _i32Interval,
                ref _time, ref _sPath, ref changeLogFile );

            // Trailing slashes, backslashes and spaces are stripped from the backup folder.
            _sPath = _sPath.TrimEnd(new char[] { '/', '\\', ' ' });

            // Only an active configuration yields a command. An inactive one returns empty text,
            // and Run already stops on the inactive flag before looking at the command.
            if (_xActive)
                return base.GetCommandString(sServer, i32Port, _sDatabaseName, sUserName, sPassword, _sPath, changeLogFile);
            else
                return String.Empty;
        }
        private void removeOldBackups(string path, DateTime lastMysqlDump)
        {
            DateTime dateCreated = new DateTime();
            // Looks at every file in the folder regardless of name and deletes those whose
            // creation time is at or before lastMysqlDump.
            String[] files = Directory.GetFiles(path);

            for (int z = 0; z < files.Length; z++)
            {
                dateCreated = File.GetCreationTime(files[z]);
                if (dateCreated <= lastMysqlDump)
                {
                    File.Delete(files[z]);
                }
            }
        }
    }
}
