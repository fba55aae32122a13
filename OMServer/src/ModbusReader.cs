/*
 * Polls one Modbus TCP device in a loop and passes each read to a device-type helper (MB_DS300,
 * MB_DS500 or MB_VA5xx) chosen in the constructor. Run repeats a fixed sequence. WaitTillConnected
 * opens the TcpClient. WaitTillDeviceRunning builds the ModbusIpMaster, waits for a DS300's run
 * indicator and checks the configured value count. ExecuteReader then reads once per cycle time
 * until the connection drops or the reader stops. Failures come back as exceptions, and Run sorts
 * them by type into retry after a wait, stop the reader, or count and then stop;
 * _device.SetErrorData() runs after each pass. The volatile _xIsRunning and _xBackupOn flags, set
 * through StopReader and SetBackupOnOff, are checked by the wait and read loops.
 */
using System;
using System.Configuration;
using System.Data;
using System.Threading;
using System.Net.Sockets;
using ZallaLin;
using ZallaLin.GaldeRio;
using Modbus;
using Modbus.Data;
using Modbus.Device;

namespace OMServer
{
    public class ModbusReader
    {
        /// <summary>
        /// 3500*10 = 35000 ms. It is the reconnect wait, the socket ReceiveTimeout, the DS300
        /// run-indicator retry wait and the base of most error waits in Run.
        /// </summary>
        private const int _i32RetryTimer        = 3500*10;
        private const int _i32MySQLErrIgnoreTime= 3*1000*10;

        private MB_DS300 _DS300;
        private MB_DS500 _DS500;
        private MB_VA5xx _VA5xx;

        private readonly String _sIp;
        private readonly int    _i32Port;
        private readonly byte   _u8ModbusID;

        private const UInt16 _u16NumberOfDisplayValuesAddress   = 400;
        private const UInt16 _u16NumberOfDisplayValueslength    = 1;
        private int _i32NumberOfDisplayValuesOnModbus;

        private const int _i32BytesPerDataset = 8;

        /// <summary>
        /// Volatile because StopReader may clear it while Run's loops are reading it; clearing it
        /// ends every loop in this class.
        /// </summary>
        private volatile bool _xIsRunning;
        private volatile bool _xBackupOn = false;
        private bool _xIsConnected;
        /// <summary>
        /// True when WaitTillConnected found the client already connected, so WaitTillDeviceRunning
        /// skips transport setup and value-count validation on that pass.
        /// </summary>
        private bool _xIsAlwaysConnected;
        /// <summary>
        /// The cycle time in ticks (1 ms = 10,000 ticks), used to space reads in ExecuteReader.
        /// </summary>
        private readonly long _i64cycleTime;

        private const UInt16 _u16DeviceRunIndicatorAddress = 601;
        private const int _i32MaxCountOfIOEx = 5;
        /// <summary>
        /// Consecutive IOExceptions in ExecuteReader; reset after each successful GetData.
        /// </summary>
        private int _i32CountOfIOEx = 0;
        /// <summary>
        /// Exceptions caught by Run's general handler; reset after a clean pass and after each
        /// successful GetData.
        /// </summary>
        private int _i32CountOfEx = 0;
        const UInt16 _u16DeviceRunIndicatorLength = 1;

        private readonly OMDevice _device;

        private TcpClient _client;

        //used to surpress the InvalidModbusException which occurs not very often
        //when stopping the Modbus Read
        private bool _xSurpressInvalidOperationException = false;


/// <summary>
/// When on, ExecuteReader stops polling and idles in 10 ms steps without dropping the connection;
/// when switched off, polling resumes with the next due cycle.
/// </summary>
public void SetBackupOnOff(bool xOnOff)
       {
          _xBackupOn = xOnOff;
       }
        /// <summary>
        /// The IP arrives as an Int32 and is stored as a dotted string for TcpClient and the log
        /// messages. Only the helper that matches device.deviceType is created; the other two
        /// fields stay null.
        /// </summary>
        public ModbusReader(int i32Ip, int i32Port, byte u8ModbusID, UInt16 u16StartAddressOffset,  OMDevice device, int i32cycleTime)
        {
            _sIp = IpUtils.Int32IPv4ToDottedDecimalString(i32Ip);
            _i32Port = i32Port;
            _u8ModbusID = u8ModbusID;
            _device = device;
            // new DateTime() has 0 ticks, so this is just i32cycleTime converted to ticks, e.g.
            // 500 ms gives 5,000,000.
            _i64cycleTime = new DateTime().AddMilliseconds(i32cycleTime).Ticks;
 
            _xIsRunning = true;
            _xIsConnected = false;

            _xSurpressInvalidOperationException = false;

            switch (device.deviceType)
            {
                case E_DEV_TYP.DS300:
                    _DS300 = new MB_DS300(u8ModbusID, u16StartAddressOffset, device);
                    break;
                // OTHER is served by MB_DS500.
                case E_DEV_TYP.OTHER:
                    _DS500 = new MB_DS500(u8ModbusID, u16StartAddressOffset, device);
                    break;
                case E_DEV_TYP.VA5xx:
                    // VA5xx gets no start address offset, unlike the other two helpers.
                    _VA5xx = new MB_VA5xx(u8ModbusID, device);
                    break;
                // No helper is created for other types; IsDeviceRunning, GetNumberOfValues and
                // GetData then throw NotSupportedException, which Run treats as a configuration
                // error and stops.
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns as soon as the client is connected or the reader is stopped. Otherwise it
        /// retries every _i32RetryTimer ms. The ref parameter is Run's _client, so a new TcpClient
        /// replaces the field itself.
        /// </summary>
        private void WaitTillConnected(ref TcpClient client)
        {
            bool firstFail = false;

            _xIsConnected = client == null ? false  : client.Connected;
            // Remembers whether the connection was kept from the last pass.
            _xIsAlwaysConnected = _xIsConnected;

            while (!_xIsConnected && _xIsRunning)
            {
                try
                {
                    client = new TcpClient(_sIp, _i32Port);
                    // Lingering is disabled so a later Close does not block on unsent data.
                    client.LingerState = new LingerOption(false, 0);
                    _xIsConnected = true;
                    client.ReceiveTimeout = _i32RetryTimer;

                    ServerEventLog.AddEvent(string.Format("Starting Modbus monitoring for device {0}:{1} with modbus ID {2} ", _sIp, _i32Port, _u8ModbusID));
                }
                catch (SocketException)
                {
                    // On failure client is still the previous instance or null, because the
                    // constructor threw before assigning it.
                    FastClose(client);
                    // Only the first failure in this call is a warning; later ones are logged as
                    // plain events.
                    if (firstFail)
                    {
                        ServerEventLog.AddEvent(string.Format("Device {0}:{1} with modbus ID {2} unreachable.\r\n\r\nRetrying to connect in {3} milliseconds.", _sIp, _i32Port, _u8ModbusID, _i32RetryTimer));
                    }
                    else
                    {
                        ServerEventLog.AddWarning(string.Format("Device {0}:{1} with modbus ID {2} unreachable.\r\n\r\nRetrying to connect in {3} milliseconds.\nThis error is only reported once", _sIp, _i32Port, _u8ModbusID, _i32RetryTimer));
                    }
                    firstFail = true;
                    _xIsConnected = false;

                    if (_xIsRunning)
                    {
                        try
                        {
                            Thread.Sleep(_i32RetryTimer);
                        }
                        catch (ThreadInterruptedException)
                        {
                            // An interrupt during the wait ends the connect loop; Run then sees
                            // _xIsRunning as set by StopReader.
                            break;
                        }
                    }
                }
                catch (ArgumentException)
                {
                    // Rethrown to Run, whose ArgumentException handler stops the reader for good.
                    throw;
                }
            }
        }

        /// <summary>
        /// The master is assigned before any return, so the out parameter is always set unless
        /// CreateIp throws.
        /// </summary>
        private void WaitTillDeviceRunning(ref TcpClient client, out ModbusIpMaster master)
        {
            try
            {
                bool xWriteLog    = false;
                bool xDeviceRuns  = false;
                
                master = ModbusIpMaster.CreateIp(client);

                // A kept connection already went through setup and validation, so it is not
                // repeated.
                if(!_xIsRunning | _xIsAlwaysConnected)
                {
                    return;
                }

                master.Transport.Retries              = 10;   //don't have to do this again and again
                master.Transport.WaitToRetryMilliseconds = 1000;
                // With no bytes pending, a readable Poll (1000 µs) means the peer closed the
                // socket. The client is closed so the next pass reconnects.
                if(_client.Client.Available == 0 && _client.Client.Poll(1000,SelectMode.SelectRead))
                {
                    ServerEventLog.AddEvent(string.Format("Modbus closed (device: IP {0}, ID {1}). The device will be reconnected.", _sIp, _u8ModbusID));
                    _client.Close();
                    return;
                }

                if (_device.deviceType == E_DEV_TYP.DS300)
                {
                    // Only DS300 is checked for its run indicator; while it is not running, the
                    // log entry is written once and the check is repeated after each retry period.
                    do
                    {
                        xDeviceRuns = IsDeviceRunning(master);

                        if (!xDeviceRuns && !xWriteLog)
                        {
                            ServerEventLog.AddEvent(string.Format("Device {0}:{1} with modbus ID {2} is not running (device Run indicator is 0). Waiting {3} milliseconds before retry"
                                                                , _sIp, _i32Port, _u8ModbusID, _i32RetryTimer));
                            xWriteLog = true;
                        }
                        if (!xDeviceRuns && _xIsRunning)
                        {
                            try
                            {
                                Thread.Sleep(_i32RetryTimer);
                            }
                            catch (ThreadInterruptedException)
                            {
                                return;
                            }
                        }
                    }
                    while (!xDeviceRuns && _xIsRunning);
                }                
      
                // The value count is validated only on a fresh connection and only while the
                // reader is still running.
                if (_xIsRunning)
                {
                    try
                    {
                        Thread.Sleep(500); //android workaround; a quick improvement
                    }
                    catch (ThreadInterruptedException)
                    {
                        return;
                    }

                    ValidateNumberOfDisplayValues(ref master);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Compares the device's reported value count with the configured _device.aOMValue. For
        /// example, a device with 20 and a configuration of 24 throws, and Run stops the reader. A
        /// device with 20 and a configuration of 16 only logs the unused values. A configuration
        /// with 0 values always throws.
        /// </summary>
        private void ValidateNumberOfDisplayValues(ref ModbusIpMaster master)
        {
            try
            {
                _i32NumberOfDisplayValuesOnModbus = GetNumberOfValues(master);

                if (_device.aOMValue.Length == 0)
                {
                    throw new NotSupportedException("Requested number of Points is 0 (zero). Please configure at least one value.");
                }
                else if (_i32NumberOfDisplayValuesOnModbus < _device.aOMValue.Length)
                {
                    throw new NotSupportedException("Requested number of Points exceeds the supported number of Points of the DS300 connected.");
                }
                else if (_i32NumberOfDisplayValuesOnModbus > _device.aOMValue.Length)
                {
                    ServerEventLog.AddEvent(string.Format("Device {0}:{1} with modbus ID {2} has unused Modbus Values", _sIp, _i32Port, _u8ModbusID));
                    if (_xIsRunning)
                    {
                        Thread.Sleep(500); //android workaround; a quick improvement
                    }
                }
            }
            catch (ThreadInterruptedException)
            {                    
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads until _xIsRunning is cleared, the peer closes the connection, or an uncaught
        /// exception leaves for Run. Each break returns to Run, which reconnects.
        /// </summary>
        private void ExecuteReader(ref ModbusIpMaster master)
        {
          Int64 iNow;
          // Starting from now means the first read comes one full cycle after connecting.
          Int64 iNextCycle = DateTime.Now.Ticks;

          while (_xIsRunning)
            {
                //if backup is running, sleep for a while
                if (_xBackupOn == false)
                {
                    try
                    {
                        iNow = DateTime.Now.Ticks;

                        // A read is due once the clock passes iNextCycle plus the cycle time.
                        // GetData receives iNextCycle by reference and schedules from it.
                        if (DateTime.Now.Ticks >= iNextCycle + _i64cycleTime)
                        {
                            if (_client.Client.Available == 0 && _client.Client.Poll(1000, SelectMode.SelectRead))
                            {
                                ServerEventLog.AddEvent(string.Format("Modbus closed (device: IP {0}, ID {1}). The device will be reconnected.", _sIp, _u8ModbusID));
                                _client.Close();
                                break;
                            }

                            GetData(master, _xIsRunning, iNow, ref iNextCycle);
                            // A successful read resets both failure counters, so only consecutive
                            // failures count towards the limits.
                            _i32CountOfIOEx = 0;
                            _i32CountOfEx   = 0;
                        }
          
                        //android workaround a quick improvement
                        if (_xIsRunning)
                        {
                            // A 10 ms pause between due-time checks keeps the loop from spinning.
                            Thread.Sleep(10);
                        }
                        // A pass with no exception re-arms the first-time error report for
                        // InvalidOperationException in Run.
                        _xSurpressInvalidOperationException = false;
                    }
                    catch (ThreadInterruptedException)
                    {
                        break;
                    }
                    catch (System.IO.IOException ex)
                    {
                        _i32CountOfIOEx++;

                        // The sixth consecutive IOException logs an error and closes the client.
                        // Earlier ones are retried silently on the next pass.
                        if (_i32CountOfIOEx > _i32MaxCountOfIOEx)
                        {
                            ServerEventLog.AddError(string.Format("Device Error occured in Modbus Reader.\r\n\r\naffected device is {0}:{1} with modbus ID {2}.\r\n\r\nError description: {3}\r\n\r\n at\r\n{4}\r\n\r\n{5}",
                                                                        _sIp, _i32Port, _u8ModbusID,
                                                                        ex.Message, ex.Source, ex.StackTrace, ex));
                            FastClose(_client);
                        }
                    }
                    catch(ModbusConfigurationChangedException ex)
                    {
                        ServerEventLog.AddError(string.Format("Device {0}:{1} with modbus ID {2}. Configuration Changed.{3}{4}",
                            _sIp,
                            _i32Port,
                            _u8ModbusID,
                            Environment.NewLine,
                            ex.Message));
                        // A changed device configuration is not retried: the reader stops and
                        // closes the connection.
                        _xIsRunning = false;
                        FastClose(_client);
                    }
                }
                else
                {
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Closes without lingering and swallows any exception, so it can be called on null, closed
        /// or half-open clients from any handler.
        /// </summary>
        private void FastClose(TcpClient client)
        {
            try
            {
                if (client != null)
                {
                    Socket sock = client.Client;
                    client.LingerState = new LingerOption(false, 0);
                    // The stream is closed only while the socket is connected.
                    if (sock.Connected)
                    {
                        client.GetStream().Close();
                    }
                    client.Close();
                }
            }
            catch (Exception)
            {                
            }
        }


        public void Run()
        {
            _client = null;
            ModbusIpMaster master;
            Int64 i64Retryms = DateTime.Now.Ticks;
            bool xReUseOfLastError = false;

            // The handlers below wait with Thread.Sleep; an interrupt during such a wait (StopReader,
            // then Interrupt) is caught here and ends the reader.
            try
            {
            // Each pass runs connect, device check and reading in order. A normal return from
            // ExecuteReader loops back to reconnect while _xIsRunning holds.
            while (_xIsRunning)
            {
                try
                {
                    WaitTillConnected(ref _client);                                                
                    WaitTillDeviceRunning(ref _client, out master);
                    ExecuteReader(ref master);
                    // Reaching here means a pass without exceptions, so the general error counter
                    // and the MySQL error window start over.
                    _i32CountOfEx   = 0;
                    xReUseOfLastError = false;
                }
                catch (SocketException)
                {
                    // There is no wait here; the loop goes straight back to WaitTillConnected,
                    // which has its own retry wait.
                    ServerEventLog.AddError(string.Format("Device {0}:{1} with modbus ID {2} refused the connection\r\n\r\nTrying to reconnect in {3} milliseconds",
                                                            _sIp, _i32Port, _u8ModbusID, _i32RetryTimer));
                }
                catch (System.InvalidOperationException ex)
                {
                    // The first InvalidOperationException is an error with a 35 s wait and sets
                    // the flag. Repeats while the flag holds are events with a 105 s wait, until a
                    // clean ExecuteReader pass clears the flag.
                    if (_xSurpressInvalidOperationException)
                    {
                        ServerEventLog.AddEvent
                                    (string.Format("Device {0}:{1} with modbus ID {2} disconnected\r\nTrying to reconnect in {3} milliseconds.\r\n\r\nError description:\n{4}"
                                                    , _sIp, _i32Port, _u8ModbusID, _i32RetryTimer * 3, ex.Message));

                        try
                        {
                            if (_xIsRunning)
                            {
                                Thread.Sleep(_i32RetryTimer * 3);
                            }
                        }
                        catch (ThreadInterruptedException)
                        {
                            break;
                        }

                    }
                    else
                    {
                        ServerEventLog.AddError
                            (string.Format("Device {1}:{2} with modbus ID {3} disconnected{0}Trying to reconnect in {4} milliseconds.{0}{0}Error description:{0}{5}"
                                                , Environment.NewLine, _sIp, _i32Port, _u8ModbusID, _i32RetryTimer, ex.Message));

                        _xSurpressInvalidOperationException = true;

                        ServerEventLog.AddEvent(string.Format("Waiting for {0} milliseconds", _i32RetryTimer));
                        // Unlike the other sleeps, an interrupt here is not caught locally and
                        // ends up in the ThreadInterruptedException handler around the loop.
                        Thread.Sleep(_i32RetryTimer);
                    }
                }
                catch (ArgumentException ex)
                {
                    // A configuration error is permanent, so the reader stops instead of retrying.
                    _xIsRunning = false;
                    
                    ServerEventLog.AddError(
                                string.Format("Device {1}:{2} with modbus ID {3} configuration contains Errors.{0}Device will be ignored.{0}This error is only reported once.{0}{0}Error description:{0}{4}"
                                            , Environment.NewLine, _sIp, _i32Port, _u8ModbusID, ex.Message));
                }
                catch(NotSupportedException ex)
                {
                    // Raised by the value-count check or by an unsupported device type; the reader
                    // is stopped and the socket closed.
                    _xIsRunning = false;

                    ServerEventLog.AddError(
                                string.Format("Configuration Error occurred in Modbus Reader.{0}Device will be ignored.{0}Affected device is {1}:{2} with modbus ID {3}.{0}{0}Error description:{0}{4}"
                                            , Environment.NewLine, _sIp, _i32Port, _u8ModbusID, ex.Message));
                    
                    FastClose(_client);
                }
                catch (System.IO.IOException ex)
                    {
                  ServerEventLog.AddError(ex.Message);
                  ServerEventLog.AddEvent(string.Format("Waiting for {0} milliseconds", _i32RetryTimer));
                  // This wait is not guarded locally; an interrupt goes to the outer handler.
                  Thread.Sleep(_i32RetryTimer);
                }
                catch(MySql.Data.MySqlClient.MySqlException ex)
                {
                    // Opens a 35 s window at the first MySQL error. Errors inside it are warnings
                    // followed by a 1 s wait. The first one after the window is logged as an error
                    // and closes it. With errors every second, roughly 35 warnings come before one
                    // error.
                    if (!xReUseOfLastError)
                    {
                        i64Retryms      = DateTime.Now.Ticks;
                        xReUseOfLastError = true;
                    }
                    
                    Int64 i64WaitPeriod = (DateTime.Now.Ticks - i64Retryms);

                    //wait for the retry time
                    if (i64WaitPeriod > _i32RetryTimer * TimeSpan.TicksPerMillisecond)
                    {
                        ServerEventLog.AddError(string.Format("MySQL: {0}", ex.Message));
                        xReUseOfLastError = false;
                    }
                    else
                    {
                        ServerEventLog.AddWarning(string.Format("MySQL: {0}", ex.Message));
                        ServerEventLog.AddEvent(string.Format("Waiting for {0} milliseconds", 1000));
                        Thread.Sleep(1000);
                    }
                }
                catch (ThreadInterruptedException)
                {
                    _xIsRunning = false;
                    break;
                }
                catch (Exception ex)
                {
                    // Other exceptions are retried after 35 s; the sixth without a clean pass in
                    // between is fatal and stops the reader.
                    _i32CountOfEx++;

                    if (_i32CountOfEx > _i32MaxCountOfIOEx)
                    {
                        ServerEventLog.AddError(
                                    string.Format("Fatal Error occurred in Modbus Reader. Affected device is {0}:{1} with modbus ID {2}. Error description: {3}"
                                                , _sIp, _i32Port, _u8ModbusID, ex.ToString()));
                        _xIsRunning = false;
                        break;
                    }

                    Thread.Sleep(_i32RetryTimer);                    
                }
                finally
                {
                    // Runs after every pass, successful or not, including the passes that stop the
                    // reader.
                    _device.SetErrorData(); 
                }
            } 
            }
            catch (ThreadInterruptedException)
            {
                _xIsRunning = false;
            }
        }

        /// <summary>
        /// Clearing the flag first makes every loop end at its next check. Closing the client makes
        /// a blocking Modbus read fail, so ExecuteReader leaves even while it waits on the socket.
        /// </summary>
        public void StopReader()
        {
            _xIsRunning = false;
            
            if(_client != null)            
                if(_client.Connected)
                {
                    FastClose(_client);
                }
        }

        //--------------- MODBUS DEVICE DEPENDENT FUNCTIONALITIES ----------------------------------

        private bool IsDeviceRunning(ModbusIpMaster master)
        {
            try
            {
                bool xDeviceRuns = false;

                switch (_device.deviceType)
                {
                    case E_DEV_TYP.DS300:
                        xDeviceRuns = _DS300.IsDeviceRunning(master);
                        break;
                    case E_DEV_TYP.OTHER:
                        xDeviceRuns = _DS500.IsDeviceRunning(master);
                        break;
                    case E_DEV_TYP.VA5xx:
                        xDeviceRuns = _VA5xx.IsDeviceRunning(master);
                        break;
                    default:
                        throw new NotSupportedException("Device not supported");
                }

                return xDeviceRuns;
            }
            catch(Exception)
            {    
                throw;
            }
        }

        private int GetNumberOfValues(ModbusIpMaster master)
        {
            int iDispVals = 0;

            switch (_device.deviceType)
            {
                case E_DEV_TYP.DS300:
                    iDispVals = _DS300.GetNumberOfValues(master);
                    break;
                case E_DEV_TYP.OTHER:
                    iDispVals = _DS500.GetNumberOfValues(master);
                    break;
                case E_DEV_TYP.VA5xx:
                    iDispVals = _VA5xx.GetNumberOfValues(master);
                    break;
                default:
                    throw new NotSupportedException("Device not supported");
            }

            return iDispVals;
        }

        /// <summary>
        /// xIsRunning is passed as a copy taken at call time; a later StopReader is not seen by
        /// this call through this parameter.
        /// </summary>
        private void GetData(ModbusIpMaster master, bool xIsRunning, Int64 now, ref Int64 i64LastCycle)
        {
            switch (_device.deviceType)
            {
                case E_DEV_TYP.DS300:
                    _DS300.GetData(master, xIsRunning, now, ref i64LastCycle);                    
                    break;
                case E_DEV_TYP.OTHER:
                    _DS500.GetData(master, xIsRunning, now, ref i64LastCycle);                    
                    break;
                case E_DEV_TYP.VA5xx:
                    _VA5xx.GetData(master, xIsRunning, now, ref i64LastCycle);                    
                    break;
                default:
                    throw new NotSupportedException("Device not supported");
            }
        }
    }
}
