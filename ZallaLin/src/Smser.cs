/*
 * Sends text messages through an HTTP gateway, using a request URL that is built once in the
 * constructor from the configuration. The constructor reads whether sending is active and which
 * provider is set, then stores a URL template with placeholders for the receiver and the text.
 * Each send fills both placeholders with URL-escaped values and issues the request by creating a
 * WebRequest and closing its response. When sending is inactive, both send methods do nothing, and
 * only SendTestSMS tells the caller so.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace ZallaLin
{
    /// <summary>
    /// Sends emergency SMS.
    /// </summary>
    public class Smser
    {
        #region class members

        /// <summary>
        /// Placeholders in the URL template. string.Replace substitutes every occurrence, and a
        /// template that lacks them sends no receiver or text.
        /// </summary>
        private const string contentPlaceholder = "%%CONTENT%%";
        private const string receiverPlaceholder = "%%TO%%";

        /// <summary>
        /// The URL template with both placeholders still in it, fixed at construction.
        /// </summary>
        private readonly string _connectionString;
        private readonly bool _xActive;

        #endregion

        #region CTOR
        /// <summary>
        /// Initializes a new instance of the <see cref="Smser" /> class.
        /// </summary>
        public Smser()
        {
            string providerStr = string.Empty;
            // Fills _xActive and the provider name. A readonly field can be passed by ref only
            // inside a constructor, as it is here.
            ConfigXML.ReadActiveSMSConfiguration(ref _xActive, ref providerStr);

            // An inactive configuration stops here, so no provider settings are read.
            if (!_xActive)
            {
                _connectionString = string.Empty;
                return;
            }

            string url = string.Empty;
            string key = string.Empty;
            string route = string.Empty;
            string from = string.Empty;
            string id = string.Empty;
            string pw = string.Empty;
            string type = string.Empty;

            var connection = new StringBuilder();

            // Provider names are matched exactly and case-sensitively; an unknown name leaves an
            // empty template.
            switch (providerStr)
            {
                case "smstrade":
                    {
                        ConfigXML.ReadSMSTradeConfiguration(ref url, ref key, ref route, ref from);

                        // Query values are appended as configured, without URL encoding. Receiver
                        // and text are inserted later, URL-encoded.
                        connection.Append(url);
                        connection.Append("?");
                        connection.Append("key=");
                        connection.Append(key);
                        connection.Append("&");
                        connection.Append("to=");
                        connection.Append(receiverPlaceholder);
                        connection.Append("&");
                        connection.Append("message=");
                        connection.Append(contentPlaceholder);
                        connection.Append("&");
                        connection.Append("route=");
                        connection.Append(route);
                        connection.Append("&");
                        connection.Append("from=");
                        connection.Append(from);

                        _connectionString = connection.ToString();

                        break;
                    }
                case "smskaufen":
                    {
                        ConfigXML.ReadSMSKaufenConfiguration(ref url, ref id, ref pw, ref from, ref type);

                        connection.Append(url);
                        connection.Append("?");
                        connection.Append("id=");
                        connection.Append(id);
                        connection.Append("&");
                        connection.Append("pw=");
                        connection.Append(pw);
                        connection.Append("&");
                        connection.Append("empfaenger=");
                        connection.Append(receiverPlaceholder);
                        connection.Append("&");
                        connection.Append("text=");
                        connection.Append(contentPlaceholder);
                        connection.Append("&");
                        connection.Append("absender=");
                        connection.Append(from);
                        connection.Append("&");
                        connection.Append("type=");
                        connection.Append(type);

                        _connectionString = connection.ToString();

                        break;
                    }
                // The custom URL is used exactly as given, so it must carry the placeholders
                // itself for the receiver and text to be inserted.
                case "custom":
                    {
                        ConfigXML.ReadCustomSMSConfiguration(ref url);
                        _connectionString = url;
                        break;
                    }
                default:
                    _connectionString = string.Empty;
                    break;
            }

        }
        #endregion

        #region other methods
        /// <summary>
        /// Sends an alarm SMS; the text is cut to 160 characters.
        /// </summary>
        /// <param name="sms">An SMSContainer with all neccessary information.</param>
        public void SendAlarmSMS(
            KeyValuePair<string, string> sms)
        {
            if (_xActive)
            {
                // The receiver is inserted before the text. Escaping turns '%' into %25, so an
                // escaped receiver can never contain the text placeholder and be replaced in the
                // second step.
                var connection = _connectionString.Replace(receiverPlaceholder, Uri.EscapeDataString(sms.Key));

                string txt = sms.Value;
                // The text is cut to its first 160 characters before escaping, so the escaped
                // query value can be longer than 160; a 200-character message loses its last 40
                // characters.
                if (txt.Length > 160)
                {
                    txt = sms.Value.Remove(160);
                }

                connection = connection.Replace(contentPlaceholder, Uri.EscapeDataString(txt));

                try
                {
                    var req = WebRequest.Create(connection);
                    // Any HTTP or network failure is passed on to the caller. The response is not
                    // read; it is closed, so that its connection is free for the next message.
                    req.GetResponse().Close();
                }
                catch
                {
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Sends a test SMS.
        /// </summary>
        /// <param name="to">The number.</param>
        /// <param name="text">The text.</param>
        /// <returns>If SMS sender is active.</returns>
        public bool SendTestSMS(
            string to,
            string text)
        {
            if (_xActive)
            {
                var connection = _connectionString.Replace(receiverPlaceholder, Uri.EscapeDataString(to));

                // Unlike SendAlarmSMS, this sends the test text at full length.
                connection = connection.Replace(contentPlaceholder, Uri.EscapeDataString(text));

                try
                {
                    var req = WebRequest.Create(connection);
                    req.GetResponse().Close();
                }
                catch
                {
                    throw;
                }
            }

            // False means nothing was sent because the sender is inactive. True means the request
            // completed without an exception.
            return _xActive;
        }
        #endregion
    }
}
