/*
 * Defines a WCF duplex service in which clients connect, take and release a lock, and configure
 * mail and SMS recipients, alarm texts, cultures and thresholds. Clients can also acknowledge
 * alarms and delete data. The server pushes values, alarm updates and error messages back through
 * ICommunicationCallback. With SessionMode.Required, the binding must support sessions.
 */
using ZallaLin.DB;
using ZallaLin.GaldeRio;
using System;
using System.ServiceModel;

namespace ZallaLin.WCF
{
    /// <summary>
    /// Severity sent along with OnErrServer.
    /// </summary>
    public enum E_SERVERERROR_KIND
    {
        Information, Warning, Error
    }

    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(ICommunicationCallback))]
    public interface ICommunication
    {
        [OperationContract]
        Int32 Connect(string sUser);

        [OperationContract(IsOneWay = true)]
        void Disconnect();

        /// <summary>
        /// This call is one-way and returns nothing, so any values reach the client only through
        /// the callback contract.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetValues();

        [OperationContract]
        string IsLocked();

        [OperationContract]
        bool Lock(string sUser);

        [OperationContract(IsOneWay = true)]
        void Unlock(string sUser);


        [OperationContract]
        void ConfigureMailRecipients(int _i32MailID, string sName, string sMailAddress, string sCulture, E_DB_OPERATION_TYPE dbOperationType);

        [OperationContract]
        void ConfigureSmsRecipients(int i32SmsID, string sName, string sMobilePhoneNumber, string sCulture, E_DB_OPERATION_TYPE dbOperationType);

        [OperationContract]
        void AlarmTextConfiguration(int i32AlarmID, string sAlarmText, string sCulture, E_DB_OPERATION_TYPE dbOperationType);

        [OperationContract]
        void AlarmCultureConfiguration(string sCultureName, E_DB_OPERATION_TYPE dbOperationType);

        /// <summary>
        /// Takes two independent alarm definitions, each with an enable flag, a limit, a type, a
        /// text ID and on/off times.
        /// </summary>
        [OperationContract]
        void AlarmConfiguration(int i32ValueID, bool xAlarm1, float dfAlarm1, E_ALARM_TYPE Alarm1Type, int Alarm1TxtID, int alarm1_tOn, int alarm1_tOff,
                                                                            bool xAlarm2, float dfAlarm2, E_ALARM_TYPE Alarm2Type, int Alarm2TxtID, int alarm2_tOn, int alarm2_tOff);
        
        [OperationContract(IsOneWay = true)]
        void ReceiptAlarm(int i32AlarmID, string sUser);

        /// <summary>
        /// This call is one-way, so the caller gets no confirmation or fault back.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DeleteData(DateTime rangeEnd);
    }

    public interface ICommunicationCallback
    {
        [OperationContract(IsOneWay = true)]
        void ValueChanged(ModbusData values);

        [OperationContract(IsOneWay = true)]
        void OnErrServer(string exceptionText, E_SERVERERROR_KIND errorKind);

        [OperationContract(IsOneWay = true)]
        void AlarmUpdated();
    }
}
