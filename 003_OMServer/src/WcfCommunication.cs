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

        private static volatile bool _xWriteTimerElapsed;

        private Timer _writeTimer;

        private const long _lockDuration = 15;

        private static volatile string _sLockUserName;

        private static ICommunicationCallback _LockUserChannel;        

        #region Privates

        private static DateTime _lastLockedTime;

        #endregion

        /// <summary>
        /// WcfCommunication Constructor
        /// </summary>
        public WcfCommunication()
        {
            _clients = new Dictionary<ICommunicationCallback, String>();

            OMValue.ValueChanged += new EventHandler( OnModbusDataValueChanged );
            Error.OnError += new EventHandler<ServerExceptionEventArgs>( OnErrorServer );

            AlarmEvent.OnAlarm += this.OnAlarm;

            _xWriteTimerElapsed = false;

            int _i32WcfCommunicationCycle = ConfigXML.ReadClientServerendpointConfigCycleTime();

            //Timer initialize
            _writeTimer = new Timer( OnWriteTimerElapsed, null, 2000, _i32WcfCommunicationCycle );

            _lastLockedTime = new DateTime( 0 );
            _sLockUserName = string.Empty;
        }

        private void OnWriteTimerElapsed( object stateInfo )
        {
            _xWriteTimerElapsed = true;
        }

        private void OnModbusDataValueChanged( object sender, EventArgs e )
        {
            if ( _xWriteTimerElapsed )
            {
                lock ( (_clients) )
                {
                    //removeList is exclusive only for OnModbusDataValueChanged                    
                    Dictionary<ICommunicationCallback, String> removeList = new Dictionary<ICommunicationCallback, string>();
                    foreach ( KeyValuePair<ICommunicationCallback, String> kvp in _clients )
                    {
                        try
                        {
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
                            removeList.Add( kvp.Key, kvp.Value );
                            ServerEventLog.AddError( exc.ToString() );
                        }
                        finally
                        {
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
            lock ( (_clients) )
            {
                foreach ( KeyValuePair<ICommunicationCallback, String> kvp in _clients )
                {
                    try
                    {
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

            lock ( (_clients) )
            {
                foreach ( KeyValuePair<ICommunicationCallback, String> kvp in _clients )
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

        #region ICommunicationSvc Members

        public int Connect( string UID )
        {
            ICommunicationCallback callbackChannel = OperationContext.Current.GetCallbackChannel<ICommunicationCallback>();
            lock ( (_clients) )
            {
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
            lock ( (_clients) )
            {
                callbackChannel = OperationContext.Current.GetCallbackChannel<ICommunicationCallback>();
                try
                {
                    _clients.Remove( callbackChannel );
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
            lock ( (_clients) )
            {

                callbackChannel = OperationContext.Current.GetCallbackChannel<ICommunicationCallback>();
                try
                {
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
            lock ( (_clients) )
            {
                dt = _lastLockedTime.AddMinutes( _lockDuration );

                if ( dt < DateTime.Now )
                {
                    _sLockUserName = string.Empty;
                }

                return _sLockUserName;
            }
        }
        public bool Lock( string sUser )
        {
            lock ( (_clients) )
            {
                DateTime dt = _lastLockedTime.AddMinutes( _lockDuration );

                if ( _sLockUserName == string.Empty || dt < DateTime.Now )
                {
                    _sLockUserName = sUser;
                    _LockUserChannel = OperationContext.Current.GetCallbackChannel<ICommunicationCallback>();
                    _lastLockedTime = DateTime.Now;
                    return true;
                }
                return false;
            }
        }
        public void Unlock( string sUser )
        {
            lock ( (_clients) )
            {
                if ( OperationContext.Current.GetCallbackChannel<ICommunicationCallback>() == _LockUserChannel )
                {
                    _LockUserChannel = null;
                    _sLockUserName = string.Empty;
                    _lastLockedTime = new DateTime( 0 );
                }
            }
        }
        public void ConfigureMailRecipients( int _i32MailID, string sName, string sMailAddress, string sCulture, E_DB_OPERATION_TYPE dbOperationType )
        {
            lock ( (_clients) )
            {
                if ( OperationContext.Current.GetCallbackChannel<ICommunicationCallback>() == _LockUserChannel )
                {
                    try
                    {
                        switch ( dbOperationType )
                        {
                            case E_DB_OPERATION_TYPE.INSERT:
                                DbHandler.Instance.InsertMailRecipients( sName, sMailAddress, sCulture );
                                break;
                            case E_DB_OPERATION_TYPE.UPDATE:
                                DbHandler.Instance.UpdateMailRecipients( _i32MailID, sName, sMailAddress, sCulture );
                                break;
                            case E_DB_OPERATION_TYPE.DELETE:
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
            lock ( (_clients) )
            {
                if ( OperationContext.Current.GetCallbackChannel<ICommunicationCallback>() == _LockUserChannel )
                {
                    try
                    {
                        switch ( dbOperationType )
                        {
                            case E_DB_OPERATION_TYPE.INSERT:
                                DbHandler.Instance.InsertSmsRecipients( sName, sMobilePhoneNumber, sCulture );
                                break;
                            case E_DB_OPERATION_TYPE.UPDATE:
                                DbHandler.Instance.UpdateSmsRecipients( i32SmsID, sName, sMobilePhoneNumber, sCulture );
                                break;
                            case E_DB_OPERATION_TYPE.DELETE:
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
            lock ( (_clients) )
            {
                if ( OperationContext.Current.GetCallbackChannel<ICommunicationCallback>() == _LockUserChannel )
                {
                    try
                    {
                        switch ( dbOperationType )
                        {
                            case E_DB_OPERATION_TYPE.UPDATE:
                                DbHandler.Instance.UpdateAlarmDefText( i32AlarmID, sCulture, sAlarmText );
                                break;
                            case E_DB_OPERATION_TYPE.INSERT:
                                DbHandler.Instance.InsertAlarmdef( sCulture, sAlarmText );
                                break;
                            case E_DB_OPERATION_TYPE.DELETE:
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
            lock ( (_clients) )
            {
                if ( OperationContext.Current.GetCallbackChannel<ICommunicationCallback>() == _LockUserChannel )
                {
                    try
                    {
                        switch ( dbOperationType )
                        {
                            case E_DB_OPERATION_TYPE.INSERT:
                                DbHandler.Instance.InsertAlarmdefCulture( sCultureName );
                                break;
                            case E_DB_OPERATION_TYPE.DELETE:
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
            lock ( (_clients) )
            {
                try
                {
                    if ( OperationContext.Current.GetCallbackChannel<ICommunicationCallback>() == _LockUserChannel )
                    {
                        DbHandler.Instance.UpdateValueAlarms( i32ValueID, xAlarm1, dfAlarm1, Alarm1Type, Alarm1TxtID, alarm1_tOn, alarm1_tOff, xAlarm2, dfAlarm2, Alarm2Type, Alarm2TxtID, alarm2_tOn, alarm2_tOff );

                        foreach ( OMDevice dev in ModbusData.Instance.aDevice )
                        {
                            foreach ( OMValue val in dev.aOMValue )
                            {
                                if ( val.i32ValueID == i32ValueID )
                                {
                                    val.UpdateAlarmSettings(
                                   new Alarm( xAlarm1, dfAlarm1, Alarm1Type, Alarm1TxtID, alarm1_tOn, alarm1_tOff, E_ALARM_KIND.Alarm1 ),
                                    new Alarm( xAlarm2, dfAlarm2, Alarm2Type, Alarm2TxtID, alarm2_tOn, alarm2_tOff, E_ALARM_KIND.Alarm2 ) );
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
            lock ( (_clients) )
            {
                DbHandler.Instance.UpdateAlarmAct( i32AlarmID, sUser );
                DbHandler.Instance.UpdateAlarm();

                removeList = new Dictionary<ICommunicationCallback, string>();
                foreach ( KeyValuePair<ICommunicationCallback, String> kvp in _clients )
                {
                    lock ( (_clients) )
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
            DbHandler.Instance.DeleteData( rangeEnd );
        }

        #endregion

    }

    public static class ServerEventLog
    {
        private static EventLog _customLog = null;
        private static ServerErrorNotification _notification = null;

        private static bool _xDoEventLogLogging;
        private static bool _xDoSendNotification;

        public static EventLog _serviceLog { get; set; }

        public static bool DoDatabaseLogLogging { get; set; }

        static ServerEventLog()
        {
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
            Error.ErrorOccured( null, new ServerExceptionEventArgs( sMessage, E_SERVERERROR_KIND.InformationMessage ) );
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
                    WriteToDatabase( sMessage, E_SERVERERROR_KIND.InformationMessage );
                }
                catch ( Exception x )
                {
                    DoDatabaseLogLogging = false;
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
            Error.ErrorOccured( null, new ServerExceptionEventArgs( sMessage, E_SERVERERROR_KIND.ErrorMessage ) );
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
                    WriteToDatabase( sMessage, E_SERVERERROR_KIND.ErrorMessage );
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
            Error.ErrorOccured( null, new ServerExceptionEventArgs( sMessage, E_SERVERERROR_KIND.WarningMessage ) );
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
                    WriteToDatabase( sMessage, E_SERVERERROR_KIND.WarningMessage );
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
                throw;
            }
        }
    }
}
