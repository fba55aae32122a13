/*
 * Static relay for server errors. ErrorOccured forwards its arguments to OnError subscribers,
 * always with a fresh Object as sender, and does nothing when no one has subscribed.
 */
using ZallaLin.WCF;
using System;

namespace OMServer
{
    internal static class Error
    {
        /// <summary>
        /// Event for Event for Errors.
        /// </summary>
        public static event EventHandler<ServerExceptionEventArgs> OnError;

        /// <summary>
        /// Pass any Server Error-Messages into here:
        /// </summary>
        public static void ErrorOccured(object sender, ServerExceptionEventArgs e)
        {
            if (OnError != null)
                OnError(new Object(), e);
        }
    }
}
