/*
 * Sends a server error text to every mail recipient and then every SMS recipient listed in the
 * database, using the inherited mailer and SMS sender. Each channel adds its own header, and the
 * SMS text is cut to 160 characters. A failure for one recipient is logged as a warning and the
 * loop continues.
 */
using ZallaLin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Mail;

namespace OMServer
{
    internal class ServerErrorNotification : Notification
    {
        /// <summary>
        /// Sends the error notification.
        /// </summary>
        /// <param name="sMessage">Message to be sent.</param>
        public void SendError(string sMessage)
        {
            SendMail(sMessage);
            SendSMS(sMessage);
        }
        private void SendMail(string sMessage)
        {
            DataTable dtRecipients = ZallaLin.DB.DbHandler.Instance.GetMailRecipients();
            // For "disk full" the body becomes "Server Error", a newline, then "disk full".
            sMessage = String.Format("Server Error {0}{1}", System.Environment.NewLine, sMessage);

            foreach (DataRow dr in dtRecipients.Rows)
            {
                // A new message per recipient keeps each To list to a single address.
                MailMessage alarmMailMessage = new MailMessage()
                {
                    Body = sMessage
                };

                MailMessage mail = alarmMailMessage;
                try
                {
                    mail.To.Add(new MailAddress(dr["eMailAddress"].ToString()));
                    _mailer.SendAlarmMail(mail);
                }
                catch (Exception e)
                {
                    ServerEventLog.AddWarning(String.Format("Server Error Notification Error (Mail){0}{1}", System.Environment.NewLine, e));
                }
            }
        }
        private void SendSMS(string sMessage)
        {
            DataTable dtRecipients = ZallaLin.DB.DbHandler.Instance.GetSmsRecipients();
            sMessage = "Server Error -" + sMessage;
            // The prefix counts toward the limit, so a 200-character error keeps only its first
            // 160 characters including "Server Error -"; this is done once before the loop.
            string smessage = (sMessage.Length > 160) ? sMessage.Substring(0, 160) : sMessage;

            foreach (DataRow dr in dtRecipients.Rows)
            {
                try
                {
                    _smser.SendAlarmSMS(new KeyValuePair<string, string>(dr["phoneNumber"].ToString(), smessage));
                }
                catch (Exception e)
                {
                    ServerEventLog.AddWarning(String.Format("Server Error Notification Error (SMS){0}{1}", System.Environment.NewLine, e));
                }
            }
        }
    }
}
