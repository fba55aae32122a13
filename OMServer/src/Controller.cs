/*
 * Starts and stops the whole server on the thread that calls Run. Run checks the licence, connects
 * the database from the XML configuration, opens the WCF endpoint and clears current alarms. It
 * then starts three worker threads: Modbus polling, the scheduled MySQL dump, which is handed the
 * ModbusController so it can pause readers during a backup, and periodic licence checking. After
 * that it blocks in an infinite sleep, and interrupting the thread is the stop signal: the workers
 * are stopped and joined and the host closed. Any startup failure is logged and rethrown to the
 * caller.
 */
using ZallaLin.DB;
using ZallaLin.Licence;
using ZallaLin.WCF;
using OMServer.DB;
using System;
using System.Configuration;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading;

namespace OMServer
{
    /// <summary>
    /// Controls the interaction between devices and clients.
    /// </summary>
    internal class Controller
    {
        #region Fields
        /// <summary>
        /// These are held as fields so the shutdown branch of Run can reach what startup created.
        /// </summary>
        private ServiceHost _host;
        private Thread _mySqlDumpThread;
        private ScheduledMySqlDump _mySqlDump;
        private LicenceCheck _LicCheck;
        private Thread _LicenceCheckThread;
        private Thread _modbusControllerThread;
        private readonly EventLog _serviceLog;
        #endregion

        #region Constructor
        /// <summary>
        /// Contructor of the Controller class.
        /// </summary>
        /// <param name="log">The event log where class can log events.</param>
        public Controller(EventLog log)
        {
            _serviceLog = log;
        }
        #endregion

        /// <summary>
        /// Mainloop of server.
        /// Communication is started here.
        /// </summary>
        public void Run()
        {
            try
            {
                // The log is handed over first so every AddEvent and AddError call below has a log
                // to write to.
                ServerEventLog._serviceLog = _serviceLog;

                #region Database Initialisation

                string DBServer = String.Empty;
                int DBPort = 0;
                string DBName = String.Empty;
                string DBUser = String.Empty;
                string DBPassword = String.Empty;
                int CommandTimeout = 0;
                int ConnectionTimeout = 0;

                #region  Check licence
               
                try
                {
                    Licence licCheck = new Licence();
                    // Run waits five seconds before the first licence check.
                    Thread.Sleep(5000);
                    Licence.E_LIC licRet = licCheck.Check();
                    if (licRet == Licence.E_LIC.OUT_OF_LICENSE)
                    {
                        ServerEventLog.AddError(String.Format("No licence available. You must buy a licence. More info you get with OMServerGUI. Retrun Value: {0}", licRet));
                        // Returns without starting anything and without rethrowing, so the caller
                        // sees a normal return. A DEMO result only warns and startup continues.
                        return;
                    }
                    else if (licRet == Licence.E_LIC.DEMO)
                    {
                        ServerEventLog.AddWarning("Demo version of OMServer is running. You should buy a licence. More info you get with OMServerGUI.");
                    }
                }
                catch (Exception e)
                {
                    ServerEventLog.AddError("Can't read licence information.\n" + e.ToString());
                    throw;
                }
                #endregion

                try
                {
                    ZallaLin.ConfigXML.ReadDbConfig(ref DBServer, ref DBPort, ref DBName, ref DBUser, ref DBPassword, ref CommandTimeout, ref ConnectionTimeout);
                }
                catch (Exception e)
                {
                    ServerEventLog.AddError("Can't read database configuration.\n" + e);
                    throw;
                }
                
                // Builds the MySQL connection string from the configured parts. The user-variable
                // and utf8 charset options are appended to every connection.
                string StrDB = "SERVER=" + DBServer +
                        ";PORT=" + DBPort +
                        ";DATABASE=" + DBName +
                        ";UID=" + DBUser +
                        ";PASSWORD=" + DBPassword +
                        ";allow user variables = true;CharSet = utf8;";
                try
                {
                    ZallaLin.DB.DbHandler.Instance.Init(StrDB, CommandTimeout, ConnectionTimeout);
                }
                catch (Exception e)
                {
                    ServerEventLog.AddError(String.Format("MySQL: {0}", e.Message));
                    throw;
                }
                // Turned on only once DbHandler.Init has succeeded.
                ServerEventLog.DoDatabaseLogLogging = true;
    
                #endregion

                ServerEventLog.AddEvent("Server started");

                #region Read Server Configuration and start WCF Services
                // Read Server Configuration
                int Port = 0;
                try
                {
                    ZallaLin.ConfigXML.ReadClientServerendpointConfig(ref Port);

                    ServerEventLog.AddEvent("Configuration file read");
                }
                catch (Exception e)
                {
                    ServerEventLog.AddError(String.Format("Can't read Configuration file{0}{1}", System.Environment.NewLine, e));
                    throw;
                }

                // start WCF service
                int retries = 0;
                try
                {
                    // Create a Uri object.
                    string address = "net.tcp://localhost:" + Port;
                    _host = new ServiceHost(typeof(WcfCommunication), new Uri[1] { new Uri(address) });
                    _host.AddServiceEndpoint(typeof(ICommunication), new NetTcpBinding(SecurityMode.None), "OnlineMonitoring");

                    // Makes up to five Open attempts with growing pauses. Failures at retries 0,
                    // 1, 2 and 3 wait 1, 2, 3 and 4 seconds, and a fifth failure at retries 4
                    // rethrows to the WCF catch. Success sets retries to Int32.MaxValue only to
                    // leave the loop.
                    while (retries < 5)
                    {
                        try
                        {
                            _host.Open();
                            retries = Int32.MaxValue;
                        }
                        catch (Exception)
                        {
                            if (retries >= 4)
                                throw;
                            try
                            {
                                Thread.Sleep(1000 * (retries + 1));
                            }
                            catch (ThreadInterruptedException)
                            {
                                // An interrupt during the backoff is taken as a stop request, and
                                // Run returns without starting the workers.
                                return;
                            }
                            if (retries != Int32.MaxValue)
                                retries++;
                        }
                    }
                    ServerEventLog.AddEvent("Client - Server Communication initialized\nServer is waiting for request ...");
                    // Re-initiate Thread
                    Thread.Sleep(0);
                    retries = 0;
                }
                catch (Exception e)
                {
                    ServerEventLog.AddError(String.Format("WCF Connection failed{0}{1}", System.Environment.NewLine, e));
                    throw;
                }
                #endregion

                // Clear Alarm Actual
                try
                {
                    ServerEventLog.AddEvent("Deleting actual alarms.");
                    // This is done before any worker thread is started.
                    ZallaLin.DB.DbHandler.Instance.DeleteAlarmAct();
                }
                catch (Exception e)
                {
                    ServerEventLog.AddError(String.Format("Can't delete actual alarms.{0}{1}", System.Environment.NewLine, e));
                    throw;
                }

                // start ModbusController Thread
                _modbusControllerThread = null;
                ModbusController modbusController;
                try
                {
                    modbusController = new ModbusController();
                    _modbusControllerThread = new Thread(modbusController.Run);
                    _modbusControllerThread.Start();
                }
                catch (Exception e)
                {
                    ServerEventLog.AddError("Modbus Error Occured\n\n" + e);
                    throw;
                }

                // start ScheduledMySqlDump Thread
                _mySqlDump = new ScheduledMySqlDump(modbusController);
                try
                {
                    _mySqlDumpThread = new Thread(new ThreadStart(_mySqlDump.Run));
                    _mySqlDumpThread.Start();
                }
                catch (Exception e)
                {
                    ServerEventLog.AddError("MySQL Dump Error\n\n" + e);
                    throw;
                }

                // start LicenceCheck Thread
                try
                {
                    _LicCheck = new LicenceCheck();
                    _LicenceCheckThread = new Thread(_LicCheck.Run);
                    // A background thread never keeps the process alive, which is why it is not
                    // joined at shutdown.
                    _LicenceCheckThread.IsBackground = true;
                    _LicenceCheckThread.Start();
                }
                catch (Exception e)
                {
                    ServerEventLog.AddError("Licence Error\n\n" + e);
                    throw;
                }
                
            }
            catch (Exception e)
            {
                // Every startup failure, including those already logged by an inner catch, is
                // logged again here and rethrown, so the caller sees the exception.
                ServerEventLog.AddError(String.Format("General Failure:\n{0}\n\nServer stopped!", e));
                throw;
            }
            // operate service until stopped
            try
            {
                // Blocks until another thread calls Interrupt on this one, which is the only way
                // into the shutdown branch.
                Thread.Sleep(Timeout.Infinite);
            }
            catch (ThreadInterruptedException)
            {
                ServerEventLog.AddEvent("Server stopping");
                try
                {
                    // Both workers are interrupted and the dump loop's flag is cleared before the
                    // joins. Interrupt wakes a thread blocked in Thread.Sleep, and Stop ends the
                    // dump loop even if the interrupt arrives while it is not sleeping.
                    _modbusControllerThread.Interrupt();
                    _mySqlDump.Stop();
                    _mySqlDumpThread.Interrupt();
                    _modbusControllerThread.Join();
                    _mySqlDumpThread.Join();
                    _host.Close();
                    _host.Abort();
                    ServerEventLog.AddEvent("Server stopped");
                }
                catch (Exception e)
                {
                    ServerEventLog.AddError("Can't stop server\n" + e);
                }
            }
            catch (Exception e)
            {
                ServerEventLog.AddError("General Failure\n" + e);
            }
        }
    }
}
