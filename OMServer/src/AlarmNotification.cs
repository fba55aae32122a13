/*
 * Subscribes to alarm raised and reset events on OMValue and turns each raised alarm into e-mail
 * and SMS messages for recipients read from the database. A raised alarm id passes through
 * SendAlarm, which mails first and texts second, and each body is the id followed by the alarm
 * text in the recipient's culture. A failure for one recipient is logged and the loop moves on to
 * the next. A reset, and also the start of every mail round, notifies clients through AlarmEvent
 * with a null argument. Attach must run before any event is received.
 */
using ZallaLin.DB;
using ZallaLin.WCF;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Mail;

namespace OMServer
{
    internal class AlarmNotification : Notification
    {
        /// <summary>
        /// Attaches to AlarmChanged event from DS300Data.
        /// </summary>
        public void Attach()
        {
            ZallaLin.GaldeRio.OMValue.AlarmChanged += new EventHandler<ZallaLin.TEventArgs<int>>(DS300Data_AlarmChanged);
            ZallaLin.GaldeRio.OMValue.AlarmReset += new EventHandler<ZallaLin.TEventArgs<int>>(DS300Data_AlarmReset);
        }
        /// <summary>
        /// Detaches from AlarmChanged event from DS300Data.
        /// </summary>
        public void Detach()
        {
            ZallaLin.GaldeRio.OMValue.AlarmChanged -= new EventHandler<ZallaLin.TEventArgs<int>>(DS300Data_AlarmChanged);
            ZallaLin.GaldeRio.OMValue.AlarmReset -= new EventHandler<ZallaLin.TEventArgs<int>>(DS300Data_AlarmReset);
        }
        /// <summary>
        /// Mail goes out before SMS; if reading the mail recipients throws, the exception escapes
        /// here and no SMS is sent for this alarm.
        /// </summary>
        private void SendAlarm(int i32AlarmID)
        {
           SendMail(i32AlarmID);
           SendSMS(i32AlarmID);
        }
        private void SendMail(int i32AlarmID)
        {
            DataTable dtRecipients = ZallaLin.DB.DbHandler.Instance.GetMailRecipients();
            string sRecipient = String.Empty;
            // Clients are told once per alarm, before any mail is built, even when the recipient
            // table is empty.
            ZallaLin.WCF.AlarmEvent.AlarmChanged(null);

            foreach (DataRow dr in dtRecipients.Rows)
            {
                MailMessage alarmMailMessage = new MailMessage();
                // The culture column picks the text language, so alarm 42 gives a body like "42 -
                // " followed by that recipient's localized text.
                sRecipient = dr["alarmTextCulture"].ToString();
                try
                {
                    alarmMailMessage.Body = String.Format("{0} - {1}", i32AlarmID, ZallaLin.DB.DbHandler.Instance.GetAlarmText(i32AlarmID, sRecipient));
                    // A malformed or empty address makes MailAddress throw; the catch below logs
                    // it so later recipients still get mail.
                    alarmMailMessage.To.Add(new MailAddress(dr["eMailAddress"].ToString()));
                    _mailer.SendAlarmMail(alarmMailMessage);
                }
                catch (Exception e)
                {
                    ServerEventLog.AddError("Alarm Notification Error (Mail)\n" + e.ToString());
                }
            }
        }
        private void SendSMS(int i32AlarmID)
        {
            DataTable dtRecipients = ZallaLin.DB.DbHandler.Instance.GetSmsRecipients();

            foreach (DataRow dr in dtRecipients.Rows)
            {
                string sRecipient = dr["alarmTextCulture"].ToString();
                try
                {
                    string smessage = String.Format("{0} - {1}", i32AlarmID, ZallaLin.DB.DbHandler.Instance.GetAlarmText(i32AlarmID, sRecipient));
                    // The pair holds the phone number as key and the message as value.
                    _smser.SendAlarmSMS(new KeyValuePair<string, string>(dr["phoneNumber"].ToString(), smessage));
                }
                catch (Exception e)
                {
                    ServerEventLog.AddError("Alarm Notification Error (SMS)\n" + e.ToString());
                }
            }
        }
        /// <summary>
        /// Notify Clients that the alarm table has changed.
        /// </summary>
        private void ResetAlarm()
        {
            ZallaLin.WCF.AlarmEvent.AlarmChanged(null);
        }
        /// <summary>
        /// Starts sending the Alarm.
        /// </summary>
        private void DS300Data_AlarmChanged(object sender, ZallaLin.TEventArgs<int> e)
        {
            try
            {
                SendAlarm(e.Value);
            }
            catch (Exception)
            {

                // Rethrowing hands any failure back to the code that raised AlarmChanged.
                throw;
            }
            
        }
        /// <summary>
        /// Starts resetting the Alarm.
        /// </summary>
        private void DS300Data_AlarmReset(object sender, ZallaLin.TEventArgs<int> e)
        {
            ResetAlarm();
        }
    }
}
