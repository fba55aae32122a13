using System;

namespace ZallaLin.WCF
{
    /// <summary>
    /// A server message and its kind, raised by the server's event log and handed on to the clients.
    /// </summary>
    public class ServerExceptionEventArgs : EventArgs
    {
        public ServerExceptionEventArgs(string sError, E_SERVERERROR_KIND errorKind)
        {
            Error = sError;
            ErrorKind = errorKind;
        }

        public string Error { get; private set; }
        public E_SERVERERROR_KIND ErrorKind { get; private set; }
    }
}
