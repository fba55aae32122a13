/*
 * Hosts a single WCF service object that keeps a registry of client callback channels and pushes
 * Modbus data, server messages and alarm updates to them as events elsewhere in the server fire.
 * Value pushes are throttled by a timer that only sets a flag. Each session's channel is cached by
 * session id, so the same reference identifies it across calls, which the reference comparer and
 * the edit-lock owner check rely on. One 15-minute edit lock gates the database configuration
 * calls. ServerEventLog fans each message out to several sinks and turns off any sink that throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZallaLin.WCF;
using System.ServiceModel;
using System.Threading;
using ZallaLin.GaldeRio;
using System.Diagnostics;
using ZallaLin.DB;
using ZallaLin;


namespace OMServer
{
    /// <summary>
    /// Communication class: Wcf communication
    /// </summary>
    [ServiceBehaviorAttribute( InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Reentrant )]
    public class WcfCommunication : ICommunication
    {
        /// <summary>
        /// _clients : contains current clients array
        /// </summary>
        private static Dictionary<ICommunicationCallback, String> _clients;

        /// <summary>
        /// Set by the timer thread and cleared by OnModbusDataValueChanged after a push attempt; it
        /// is volatile because both sides touch it without a common lock.
        /// </summary>
        private static volatile bool _xWriteTimerElapsed;

        private Timer _writeTimer;

        /// <summary>
        /// Minutes a lock lasts from the moment Lock granted it; later operations by the holder do
        /// not extend it.
        /// </summary>
        private const long _lockDuration = 15;

        /// <summary>
        /// Name of the lock holder, or empty when no one holds the lock.
        /// </summary>
        private static volatile string _sLockUserName;

        /// <summary>
        /// Channel of the session that took the lock; the configuration operations compare the
        /// caller's cached channel to it by reference.
        /// </summary>
        private static ICommunicationCallback _LockUserChannel;        

        /// <summary>
        /// The callback channel of each session, taken at its first operation: the channel that
        /// GetCallbackChannel returns may be a new proxy object for every operation of a session.
        /// </summary>
        private static readonly Dictionary<string, ICommunicationCallback> _sessionChannels = new Dictionary<string, ICommunicationCallback>();

        #region Privates

        /// <summary>
        /// Time the lock was granted. DateTime(0) plus 15 minutes lies far in the past, so a reset
        /// value always counts as expired.
        /// </summary>
        private static DateTime _lastLockedTime;

        #endregion

        /// <summary>
        /// WcfCommunication Constructor
        /// </summary>
        public WcfCommunication()
        {
            // _clients is static but built here; the comparer makes keys match by reference only,
            // which is why GetCallerChannel must hand back the same object for a session.
            _clients = new Dictionary<ICommunicationCallback, String>( new ChannelComparer() );

            // These are subscriptions on static events, so this instance keeps receiving value,
            // error and alarm notifications for as long as those events hold it.
            OMValue.ValueChanged += new EventHandler( OnModbusDataValueChanged );
            Error.OnError += new EventHandler<ServerExceptionEventArgs>( OnErrorServer );

            AlarmEvent.OnAlarm += this.OnAlarm;

            _xWriteTimerElapsed = false;

            // The cycle time read here becomes the timer period in milliseconds; the first tick
            // comes 2000 ms after construction.
            int _i32WcfCommunicationCycle = ConfigXML.ReadClientServerendpointConfigCycleTime();

            //Timer initialize
            _writeTimer = new Timer( OnWriteTimerElapsed, null, 2000, _i32WcfCommunicationCycle );

            // Starting with an empty name and a zero time means the lock is free and already
            // expired.
            _lastLockedTime = new DateTime( 0 );
            _sLockUserName = string.Empty;
        }

        private void OnWriteTimerElapsed( object stateInfo )
        {
            // Only marks that a cycle has passed; the actual push waits for the next value change.
            _xWriteTimerElapsed = true;
        }

        private void OnModbusDataValueChanged( object sender, EventArgs e )
        {
            // Example: with a 1000 ms cycle and changes arriving every 100 ms, about one change
            // per second is forwarded and the rest are dropped until the timer sets the flag
            // again.
            if ( _xWriteTimerElapsed )
            {
                lock ( _clients )
                {
                    //removeList is exclusive only for OnModbusDataValueChanged                    
                    Dictionary<ICommunicationCallback, String> removeList = new Dictionary<ICommunicationCallback, string>();
                    // ToList takes a snapshot to iterate over; failing channels are collected and
                    // removed after the loop, since changing a dictionary while enumerating it
                    // throws.
                    foreach ( KeyValuePair<ICommunicationCallback, String> kvp in _clients.ToList() )
                    {
                        try
                        {
                            // The whole ModbusData singleton is sent, not only the value that
                            // changed.
                            kvp.Key.ValueChanged( ModbusData.Instance );
                        }
                        catch ( CommunicationObjectAbortedException )
                        {
                            removeList.Add( kvp.Key, kvp.Value );
                        }
                        catch ( CommunicationException )
                        {
                            removeList.Add( kvp.Key, kvp.Value );
                        }
                        catch ( ObjectDisposedException )
                        {
                            removeList.Add( kvp.Key, kvp.Value );
                        }
                        catch ( Exception exc )
                        {
                            // Any other failure also drops the client and is logged as an error.
                            removeList.Add( kvp.Key, kvp.Value );
                            ServerEventLog.AddError( exc.ToString() );
                        }
                        finally
                        {
                            // Cleared after every client attempt, so one set flag allows one
                            // broadcast; with no clients registered, the loop never runs and the
                            // flag stays set.
                            _xWriteTimerElapsed = false;
                        }
                    }

                    foreach ( ICommunicationCallback callbackChannel in removeList.Keys )
                    {
                        _clients.Remove( callbackChannel );
                    }
                }
            }
        }
        /// <summary>
        /// OnErrorServer : Event handler to inform clients about an server error
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnErrorServer( object sender, ServerExceptionEventArgs e )
        {
            Dictionary<ICommunicationCallback, String> removeList = new Dictionary<ICommunicationCallback, string>();
            lock ( _clients )
            {
                // Unlike the other broadcasts, this iterates _clients itself rather than a
                // snapshot, so removals must wait until after the loop.
                foreach ( KeyValuePair<ICommunicationCallback, String> kvp in _clients )
                {
                    try
                    {
                        // Channels that fail with communication or disposal errors are removed;
                        // any other exception is ignored, not logged, and the client stays
                        // registered.
                        kvp.Key.OnErrServer( e.Error, e.ErrorKind );
                    }
                    catch ( CommunicationObjectAbortedException )
                    {
                        removeList.Add( kvp.Key, kvp.Value );
                    }
                    catch ( CommunicationException )
                    {
                        removeList.Add( kvp.Key, kvp.Value );
                    }
                    catch ( ObjectDisposedException )
                    {
                        removeList.Add( kvp.Key, kvp.Value );
                    }
                    catch ( Exception )
                    {
                        //ignore
                    }
                }
                foreach ( ICommunicationCallback callbackChannel in removeList.Keys )
                {
                    _clients.Remove( callbackChannel );
                }
            }
        }

        public void OnAlarm( object sender, EventArgs e )
        {
            Dictionary<ICommunicationCallback, String> removeList = new Dictionary<ICommunicationCallback, string>();

            lock ( _clients )
            {
                foreach ( KeyValuePair<ICommunicationCallback, String> kvp in _clients.ToList() )
                {
                    try
                    {
                        // No alarm data is sent; AlarmUpdated carries no arguments.
                        kvp.Key.AlarmUpdated();
                    }
                    catch ( CommunicationObjectAbortedException )
                    {
                        removeList.Add( kvp.Key, kvp.Value );
                    }
                    catch ( CommunicationException )
                    {
                        removeList.Add( kvp.Key, kvp.Value );
                    }
                    catch ( ObjectDisposedException )
                    {
                        removeList.Add( kvp.Key, kvp.Value );
                    }
                    catch ( Exception exc )
                    {
                        removeList.Add( kvp.Key, kvp.Value );
                        ServerEventLog.AddError( exc.ToString() );
                    }
                }

                foreach ( ICommunicationCallback callbackChannel in removeList.Keys )
                {
                    _clients.Remove( callbackChannel );
                }
            }
        }

        /// <summary>
        /// The callback channel of the calling session, the same object for every operation of it.
        /// </summary>
        private static ICommunicationCallback GetCallerChannel()
        {
            // This lock is taken either alone or inside the _clients lock, as in Disconnect and
            // the lock checks, never the other way round.
            lock ( _sessionChannels )
            {
                ICommunicationCallback callbackChannel;
                // The first operation of a session stores its channel; later operations get that
                // same reference back, which Connect, Disconnect, Unlock and the configuration
                // checks compare against.
                if ( !_sessionChannels.TryGetValue( OperationContext.Current.SessionId, out callbackChannel ) )
                {
                    callbackChannel = OperationContext.Current.GetCallbackChannel<ICommunicationCallback>();
                    _sessionChannels.Add( OperationContext.Current.SessionId, callbackChannel );
                }
                return callbackChannel;
            }
        }

        /// <summary>
        /// Compares callback channels by reference: a channel proxy need not equal itself.
        /// </summary>
        private class ChannelComparer : IEqualityComparer<ICommunicationCallback>
        {
            public bool Equals( ICommunicationCallback x, ICommunicationCallback y )
            {
                // Reference identity only, so a channel matches only the exact object stored for
                // its session.
                return ReferenceEquals( x, y );
            }

            public int GetHashCode( ICommunicationCallback obj )
            {
                // The identity hash ignores any GetHashCode override of the proxy, in keeping with
                // the reference comparison above.
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode( obj );
            }
        }

        #region ICommunicationSvc Members

        public int Connect( string UID )
        {
            ICommunicationCallback callbackChannel = GetCallerChannel();
            lock ( _clients )
            {
                // A session that is already registered keeps its first UID and gets 12345 instead
                // of 0.
                if ( !_clients.ContainsKey( callbackChannel ) )
                {
                    _clients.Add( callbackChannel, UID );
                    return 0;
                }
            }
            return 12345;
        }

        public void Disconnect()
        {
            ICommunicationCallback callbackChannel;
            lock ( _clients )
            {
                callbackChannel = GetCallerChannel();
                try
                {
                    // The session's cache entry is dropped too, so a later operation under the
                    // same session id would cache whatever channel WCF returns then.
                    _clients.Remove( callbackChannel );
                    lock ( _sessionChannels )
                    {
                        _sessionChannels.Remove( OperationContext.Current.SessionId );
                    }
                }
                catch ( Exception ex )
                {
                    ServerEventLog.AddError( ex.ToString() );
                }
            }
        }
        public void GetValues()
        {
            ICommunicationCallback callbackChannel;
            lock ( _clients )
            {

                callbackChannel = GetCallerChannel();
                try
                {
                    // Sends the current data only to the caller, whether or not it has called
                    // Connect; a failure is logged and the caller is not removed.
                    callbackChannel.ValueChanged( ModbusData.Instance );
                }
                catch ( Exception ex )
                {
                    ServerEventLog.AddError( ex.ToString() );
                }
            }
        }

        public string IsLocked()
        {
            DateTime dt;
            lock ( _clients )
            {
                // Example: locked at time T gives dt = T + 15 minutes; once that has passed,
                // IsLocked clears the name and returns an empty string.
                dt = _lastLockedTime.AddMinutes( _lockDuration );

                if ( dt < DateTime.Now )
                {
                    // Only the name is cleared; _LockUserChannel stays set until the next
                    // successful Lock or an Unlock.
                    _sLockUserName = string.Empty;
                }

                return _sLockUserName;
            }
        }
        public bool Lock( string sUser )
        {
            lock ( _clients )
            {
                DateTime dt = _lastLockedTime.AddMinutes( _lockDuration );

                // Granted when the lock is free or expired; while it is still valid, even the
                // current holder gets false, and its name, channel and time stay unchanged.
                if ( _sLockUserName == string.Empty || dt < DateTime.Now )
                {
                    _sLockUserName = sUser;
                    _LockUserChannel = GetCallerChannel();
                    _lastLockedTime = DateTime.Now;
                    return true;
                }
                return false;
            }
        }
        public void Unlock( string sUser )
        {
            lock ( _clients )
            {
                // sUser is not used; only the caller's channel decides, so just the session that
                // took the lock can release it.
                if ( GetCallerChannel() == _LockUserChannel )
                {
                    _LockUserChannel = null;
                    _sLockUserName = string.Empty;
                    _lastLockedTime = new DateTime( 0 );
                }
            }
        }
        public void ConfigureMailRecipients( int _i32MailID, string sName, string sMailAddress, string sCulture, E_DB_OPERATION_TYPE dbOperationType )
        {
            lock ( _clients )
            {
                // Changes apply only for the lock holder's channel; this check does not look at
                // expiry, and other callers return without an error.
                if ( GetCallerChannel() == _LockUserChannel )
                {
                    try
                    {
                        // Operation types without a case here are ignored; database failures are
                        // logged and not passed to the caller.
                        switch ( dbOperationType )
                        {
                            case E_DB_OPERATION_TYPE.insert:
                                DbHandler.Instance.InsertMailRecipients( sName, sMailAddress, sCulture );
                                break;
                            case E_DB_OPERATION_TYPE.update:
                                DbHandler.Instance.UpdateMailRecipients( _i32MailID, sName, sMailAddress, sCulture );
                                break;
                            case E_DB_OPERATION_TYPE.delete:
                                DbHandler.Instance.DeleteMailRecipients( _i32MailID );
                                break;
                        }
                    }
                    catch ( Exception ex )
                    {
                        ServerEventLog.AddError( ex.ToString() );
                    }
                }
            }
        }

        public void ConfigureSmsRecipients( int i32SmsID, string sName, string sMobilePhoneNumber, string sCulture, E_DB_OPERATION_TYPE dbOperationType )
        {
            lock ( _clients )
            {
                if ( GetCallerChannel() == _LockUserChannel )
                {
                    try
                    {
                        switch ( dbOperationType )
                        {
                            case E_DB_OPERATION_TYPE.insert:
                                DbHandler.Instance.InsertSmsRecipients( sName, sMobilePhoneNumber, sCulture );
                                break;
                            case E_DB_OPERATION_TYPE.update:
                                DbHandler.Instance.UpdateSmsRecipients( i32SmsID, sName, sMobilePhoneNumber, sCulture );
                                break;
                            case E_DB_OPERATION_TYPE.delete:
                                DbHandler.Instance.DeleteSmsRecipients( i32SmsID );
                                break;
                        }
                    }
                    catch ( Exception ex )
                    {
                        ServerEventLog.AddError( ex.ToString() );
                    }
                }
            }
        }

        public void AlarmTextConfiguration( int i32AlarmID, string sAlarmText, string sCulture, E_DB_OPERATION_TYPE dbOperationType )
        {
            lock ( _clients )
            {
                // Same channel gate as the recipient operations; the DbHandler calls take the
                // culture before or after the text, depending on the call.
                if ( GetCallerChannel() == _LockUserChannel )
                {
                    try
                    {
                        switch ( dbOperationType )
                        {
                            case E_DB_OPERATION_TYPE.update:
                                DbHandler.Instance.UpdateAlarmDefText( i32AlarmID, sCulture, sAlarmText );
                                break;
                            case E_DB_OPERATION_TYPE.insert:
                                DbHandler.Instance.InsertAlarmdef( sCulture, sAlarmText );
                                break;
                            case E_DB_OPERATION_TYPE.delete:
                                DbHandler.Instance.DeleteAlarmdef( i32AlarmID );
                                break;
                        }
                    }
                    catch ( Exception ex )
                    {
                        ServerEventLog.AddError( ex.ToString() );
                    }
                }
            }
        }

        public void AlarmCultureConfiguration( string sCultureName, E_DB_OPERATION_TYPE dbOperationType )
        {
            lock ( _clients )
            {
                if ( GetCallerChannel() == _LockUserChannel )
                {
                    try
                    {
                        switch ( dbOperationType )
                        {
                            // Only insert and delete are handled for cultures; an update request
                            // does nothing.
                            case E_DB_OPERATION_TYPE.insert:
                                DbHandler.Instance.InsertAlarmdefCulture( sCultureName );
                                break;
                            case E_DB_OPERATION_TYPE.delete:
                                DbHandler.Instance.DeleteAlarmdefCulture( sCultureName );
                                break;
                        }
                    }
                    catch ( Exception ex )
                    {
                        ServerEventLog.AddError( ex.ToString() );
                    }

                }
            }
        }

        public void AlarmConfiguration( int i32ValueID, bool xAlarm1, float dfAlarm1, E_ALARM_TYPE Alarm1Type, int Alarm1TxtID, int alarm1_tOn, int alarm1_tOff, bool xAlarm2, float dfAlarm2, E_ALARM_TYPE Alarm2Type, int Alarm2TxtID, int alarm2_tOn, int alarm2_tOff )
        {
            lock ( _clients )
            {
                try
                {
                    // The database row is updated first, then the in-memory OMValue with that id
                    // gets the same two alarms, so running monitoring uses the new settings at
                    // once.
                    if ( GetCallerChannel() == _LockUserChannel )
                    {
                        DbHandler.Instance.UpdateValueAlarms( i32ValueID, xAlarm1, dfAlarm1, Alarm1Type, Alarm1TxtID, alarm1_tOn, alarm1_tOff, xAlarm2, dfAlarm2, Alarm2Type, Alarm2TxtID, alarm2_tOn, alarm2_tOff );

                        foreach ( OMDevice dev in ModbusData.Instance.aDevice )
                        {
                            foreach ( OMValue val in dev.aOMValue )
                            {
                                if ( val.i32ValueID == i32ValueID )
                                {
                                    val.UpdateAlarmSettings(
                                   new Alarm( xAlarm1, dfAlarm1, Alarm1Type, Alarm1TxtID, alarm1_tOn, alarm1_tOff, E_ALARM_KIND.ALARM_KIND_1 ),
                                    new Alarm( xAlarm2, dfAlarm2, Alarm2Type, Alarm2TxtID, alarm2_tOn, alarm2_tOff, E_ALARM_KIND.ALARM_KIND_2 ) );
                                    // Stops at the first matching value; if no device holds that
                                    // id, only the database changes.
                                    return;
                                }
                            }
                        }
                    }
                }
                catch ( Exception ex )
                {
                    ServerEventLog.AddError( ex.ToString() );
                }
            }
        }

        public void ReceiptAlarm( int i32AlarmID, string sUser )
        {
            Dictionary<ICommunicationCallback, String> removeList;
            lock ( _clients )
            {
                // There is no lock-holder check here, and database failures are not caught, so
                // they propagate to the calling client before any notification.
                DbHandler.Instance.UpdateAlarmAct( i32AlarmID, sUser );
                DbHandler.Instance.UpdateAlarm();

                removeList = new Dictionary<ICommunicationCallback, string>();
                foreach ( KeyValuePair<ICommunicationCallback, String> kvp in _clients.ToList() )
                {
                    // Monitor locks are reentrant, so taking _clients again on the same thread
                    // does not block.
                    lock ( _clients )
                    {
                        try
                        {
                            kvp.Key.AlarmUpdated();
                        }
                        catch ( CommunicationObjectAbortedException )
                        {
                            removeList.Add( kvp.Key, kvp.Value );
                        }
                        catch ( CommunicationException )
                        {
                            removeList.Add( kvp.Key, kvp.Value );
                        }
                        catch ( Exception ex )
                        {
                            // Other exceptions are logged, but the client stays registered.
                            ServerEventLog.AddError( ex.ToString() );
                        }
                    }
                }

                foreach ( ICommunicationCallback callbackChannel in removeList.Keys )
                {
                    _clients.Remove( callbackChannel );
                }
            }
        }

        public void DeleteData( DateTime rangeEnd )
        {
            // Runs for any caller, outside the _clients lock and without the lock-holder check;
            // exceptions reach the caller.
            DbHandler.Instance.DeleteData( rangeEnd );
        }

        #endregion

    }

    public static class ServerEventLog
    {
        private static EventLog _customLog = null;
        private static ServerErrorNotification _notification = null;

        /// <summary>
        /// Each sink flag is switched off for the rest of the process once its sink throws; nothing
        /// here turns it back on.
        /// </summary>
        private static bool _xDoEventLogLogging;
        private static bool _xDoSendNotification;

        public static EventLog _serviceLog { get; set; }

        /// <summary>
        /// Starts false, so database logging happens only after something outside this class sets
        /// it.
        /// </summary>
        public static bool DoDatabaseLogLogging { get; set; }

        static ServerEventLog()
        {
            // If creating the event log or the notification object throws, event-log logging is
            // turned off and _xDoSendNotification keeps its default false, so notifications are
            // off too.
            try
            {
                _customLog = new EventLog();
                _customLog.Source = "CS_OMServer";
                _customLog.Log = "OnlineMonitoring";

                _notification = new ServerErrorNotification();

                _xDoEventLogLogging = true;
                _xDoSendNotification = true;
                DoDatabaseLogLogging = false;
            }
            catch ( Exception x )
            {
                _xDoEventLogLogging = false;
                if ( _serviceLog != null )
                {
                    _serviceLog.WriteEntry( string.Format( "Eventlogging to {0} disabled because of\n{1}", "OnlineMonitoring", x ) );
                }
            }
        }
        public static void AddEvent( string sMessage )
        {
            Console.WriteLine( string.Format( "Information:\n{0}\n", sMessage ) );
            // Every message is passed to Error.ErrorOccured before any sink is tried, so this step
            // runs even when all sinks are off.
            Error.ErrorOccured( null, new ServerExceptionEventArgs( sMessage, E_SERVERERROR_KIND.Information ) );
            if ( _xDoEventLogLogging )
            {
                try
                {
                    _customLog.WriteEntry( sMessage, EventLogEntryType.Information );
                }
                catch ( Exception x )
                {
                    _xDoEventLogLogging = false;
                    if ( _serviceLog != null )
                    {
                        _serviceLog.WriteEntry( string.Format( "Eventlogging to {0} disabled because of\n{1}", "OnlineMonitoring", x ) );
                    }
                }
            }
            if ( DoDatabaseLogLogging )
            {
                try
                {
                    WriteToDatabase( sMessage, E_SERVERERROR_KIND.Information );
                }
                catch ( Exception x )
                {
                    DoDatabaseLogLogging = false;
                    // The warning about a disabled sink goes to _serviceLog only while custom
                    // event logging is still on.
                    if ( _serviceLog != null && _xDoEventLogLogging )
                    {
                        _serviceLog.WriteEntry( string.Format( "Server Error notification disabled because of{0}{1}", Environment.NewLine, x ), EventLogEntryType.Warning );
                    }
                }
            }
        }

        public static void AddError( string sMessage )
        {
            Console.WriteLine( string.Format( "Error:\n{0}\n", sMessage ) );
            Error.ErrorOccured( null, new ServerExceptionEventArgs( sMessage, E_SERVERERROR_KIND.Error ) );
            if ( _xDoEventLogLogging )
            {
                try
                {
                    _customLog.WriteEntry( sMessage, EventLogEntryType.Error );
                }
                catch ( Exception x )
                {
                    _xDoEventLogLogging = false;
                    if ( _serviceLog != null )
                    {
                        _serviceLog.WriteEntry( string.Format( "Server Error logging to {0} disabled because of{1}{2}", "OnlineMonitoring", Environment.NewLine, x ), EventLogEntryType.Warning );
                    }
                }
            }
            if ( DoDatabaseLogLogging )
            {
                try
                {
                    WriteToDatabase( sMessage, E_SERVERERROR_KIND.Error );
                }
                catch ( Exception x )
                {
                    DoDatabaseLogLogging = false;
                    if ( _serviceLog != null && _xDoEventLogLogging )
                    {
                        _serviceLog.WriteEntry( string.Format( "Server Error database logging disabled because of{0}{1}", Environment.NewLine, x ), EventLogEntryType.Warning );
                    }
                }
            }
            // Only errors trigger a notification; events and warnings never do.
            if ( _xDoSendNotification )
            {
                try
                {
                    _notification.SendError( sMessage );
                }
                catch ( Exception x )
                {
                    _xDoSendNotification = false;
                    if ( _serviceLog != null && _xDoEventLogLogging )
                    {
                        _serviceLog.WriteEntry( string.Format( "Server Error notification disabled because of{0}{1}", Environment.NewLine, x ), EventLogEntryType.Warning );
                    }
                }
            }
        }

        public static void AddWarning( string sMessage )
        {
            Console.WriteLine( string.Format( "Warning:\n{0}\n", sMessage ) );
            Error.ErrorOccured( null, new ServerExceptionEventArgs( sMessage, E_SERVERERROR_KIND.Warning ) );
            if ( _xDoEventLogLogging )
            {
                try
                {
                    _customLog.WriteEntry( sMessage, EventLogEntryType.Warning );
                }
                catch ( Exception x )
                {
                    _xDoEventLogLogging = false;
                    if ( _serviceLog != null )
                    {
                        _serviceLog.WriteEntry( string.Format( "Eventlogging to {0} disabled because of\n{1}", "OnlineMonitoring", x ) );
                    }
                }
            }
            if ( DoDatabaseLogLogging )
            {
                try
                {
                    WriteToDatabase( sMessage, E_SERVERERROR_KIND.Warning );
                }
                catch ( Exception x )
                {
                    DoDatabaseLogLogging = false;
                    if ( _serviceLog != null && _xDoEventLogLogging )
                    {
                        _serviceLog.WriteEntry( string.Format( "Server warning database logging disabled because of{0}{1}", Environment.NewLine, x ), EventLogEntryType.Warning );
                    }
                }
            }
        }
        private static void WriteToDatabase( string sMessage, E_SERVERERROR_KIND servererrorKind )
        {
            try
            {
                DbHandler.Instance.InsertServerError( DateTime.Now, servererrorKind, sMessage );
            }
            catch ( Exception )
            {
                // Rethrowing lets the caller's catch switch database logging off.
                throw;
            }
        }
    }
}
