/*
 * Installer for the Windows service that also creates the service's event log when it is first
 * installed.
 */
using System.Configuration.Install;
using System.Diagnostics;
using System.ComponentModel;

namespace OMServer
{
    /// <summary>
    /// Handles the Installation of the Service
    /// </summary>
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        /// <summary>
        /// Contructor of the Project Installer handling the creation of the event log.
        /// </summary>
        public ProjectInstaller()
        {
            InitializeComponent();
            // Check if our event log is available
            if (!EventLog.SourceExists("CS_OMServer"))
            {
                // Create event log if not available
                EventLog.CreateEventSource("CS_OMServer", "OnlineMonitoring");
                // Source CS_OMServer is registered to the OnlineMonitoring log only when it does
                // not exist yet, so a reinstall keeps an existing log and its settings.
                EventLog myLog = new EventLog("OnlineMonitoring");
                // When the log is full, its oldest entries are overwritten.
                myLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 7);
            }
        }
    }
}
