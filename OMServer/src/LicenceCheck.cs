/*
 * Rechecks the licence every six seconds on a worker thread, and ends that thread with an
 * OutOfLicenceException once the check reports OUT_OF_LICENSE.
 */
using ZallaLin.Licence;
using System;
using System.Threading;

namespace OMServer
{
    public class LicenceCheck
    {
        #region Fields
        private volatile bool _xIsRunning = false;
        private Licence _lic;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public LicenceCheck()
        {
            _xIsRunning = true;
            _lic = new Licence();
        }
        #endregion

        /// <summary>
        /// Periodically checks the licence.
        /// </summary>
        public void Run()
        {
            try
            {
                while (_xIsRunning)
                {
                    // Sleeps before each check, so the first check comes six seconds after Run
                    // starts.
                    Thread.Sleep(6000);
                    Licence.E_LIC ret = _lic.Check();

                    if (ret == Licence.E_LIC.OUT_OF_LICENSE)
                        throw new OutOfLicenceException("No licence available.");
                }
            }
            catch (Exception)
            {
                // The flag is cleared and the exception is passed out of Run, so it leaves the
                // thread unhandled.
                _xIsRunning = false;
                throw;
            }
        }
    }
}
