/*
 * Gives the notification senders a mailer and an SMS sender in static fields, which every new
 * instance replaces for all instances.
 */
namespace OMServer
{
    internal abstract class Notification
    {
        #region Fields
        protected static ZallaLin.Mailer _mailer;
        protected static ZallaLin.Smser _smser;
        #endregion

        #region Constructor
        public Notification()
        {
            _mailer = new ZallaLin.Mailer();
            _smser = new ZallaLin.Smser();
        }
        #endregion
    }
}
