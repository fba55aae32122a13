using System;

namespace OMServer
{
    /// <summary>
    /// Raised by the periodic licence check when no licence is available; it ends the service.
    /// </summary>
    public class OutOfLicenceException : Exception
    {
        public OutOfLicenceException(string sMessage)
            : base(sMessage)
        {
        }
    }
}
