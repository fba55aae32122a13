/*
 * Reads the SMTP settings through ConfigXML once, at construction. Only when mailing is active
 * does it build an SmtpClient; otherwise both send methods do nothing.
 */
using System;
using System.Net;
using System.Net.Mail;

namespace ZallaLin
{
    /// <summary>Represents the mailing class.</summary>
    public class Mailer
    {
        private SmtpClient _client;
        private object lockMail = new object();
        private string _subject;
        private string _mailFrom;
        /// <summary>
        /// readonly, yet filled through ref in the constructor, which is the only place that may
        /// assign it.
        /// </summary>
        private readonly bool _xActive;
        /// <summary>
        /// Initializes a new instance of the <see cref="Mailer"/> class.
        /// </summary>
        public Mailer()
        {
            // default values
            string sSMTPHost = string.Empty;
            // These defaults stand only where ReadMailConfiguration leaves a value unchanged.
            int i32SMTPPort = 25;
            bool xSMTPSSL = true;
            string sSMTPUsername = string.Empty;
            string sSMTPPassword = string.Empty;
            _mailFrom = string.Empty;
            _subject = string.Empty;

            ConfigXML.ReadMailConfiguration(ref _xActive, ref sSMTPHost, ref i32SMTPPort, ref xSMTPSSL,
                                    ref sSMTPUsername, ref sSMTPPassword, 
                                    ref _mailFrom, ref _subject);

            if (_xActive)
            {
                this._client = new SmtpClient
                {
                    DeliveryMethod = SmtpDeliveryMethod.Network,
                    EnableSsl = xSMTPSSL,
                    Host = sSMTPHost,
                    Port = i32SMTPPort,
                    UseDefaultCredentials = false,
                    Credentials = new NetworkCredential(sSMTPUsername,
                                                     sSMTPPassword)
                };
            }
        }

        public void SendAlarmMail(MailMessage message)
        {
            if (_xActive)
            {
                // Sends are serialised because SmtpClient throws if Send is called while another
                // send is still in progress.
                lock (lockMail)
                {
                    // Overwrites the caller's subject and sender with the configured ones.
                    message.Subject = _subject;
                    message.From = new MailAddress(_mailFrom);

                    try 
                    {
                        _client.Send(message);
                    } 
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether mailing is active; false means nothing was sent. A send failure
        /// propagates as an exception, and this send does not take the lock.
        /// </summary>
        public bool SendTestMail(MailAddress to) 
        {
            if (_xActive)
            {
                MailMessage message = new MailMessage();
                message.To.Add(to);
                message.From = new MailAddress(_mailFrom);
                message.Subject = "test";
                message.Body = "This is a test Mail send from ONLINE_Monitoring";
                message.IsBodyHtml = false;
                try
                {
                    _client.Send(message);
                }
                catch
                {
                    throw;
                }
            }
            return _xActive;
        }
    }
}
