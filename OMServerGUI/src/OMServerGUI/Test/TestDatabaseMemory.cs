/*
 * Estimates how many more days the database's disk can absorb new data. On Calculate, it reads the
 * database config and asks DbHandler for the data directory. When a directory is returned, it
 * combines the free space on that drive with the average row length and the average number of data
 * points per day, and fills the read-only boxes. IsLocalIpAddress decides, before the per-day
 * query, whether the configured host is this machine. An empty data directory blanks every result
 * box instead.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

using ZallaLin;
using ZallaLin.DB;
using ZallaLin.Forms;
using OMServerGUI.Properties;
using OMServerGUI.XML;

namespace OMServerGUI.Test
{
    public partial class TestDatabaseMemory : RestorableForm
    {
        #region Constructor
        public TestDatabaseMemory()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handling
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                DbHandler xDbInstance = DbHandler.Instance;

                string xDBConString = string.Empty;
                int nDBPort = 0;
                string strDBDatabase = string.Empty;
                string strDBUser = string.Empty;
                string strDBPassword = string.Empty;
                int nDBTimout = 0;
                int nDBPingTimout = 0;

                // ReadDbConfig fills these locals by reference; the first value is later resolved
                // as a host name, and the database name selects whose average row length is
                // queried.
                ConfigXML.ReadDbConfig(ref xDBConString, ref nDBPort, ref strDBDatabase, ref strDBUser, ref strDBPassword, ref nDBTimout, ref nDBPingTimout);

                /////////////
                //DB Data Path
                /////////////
                this.txtDatabaseDataPath.Text = xDbInstance.GetDataDir();

                // An empty data directory leaves nothing to measure, so every result box is
                // cleared.
                if (this.txtDatabaseDataPath.Text.Length > 0)
                {  
                    /////////////
                    //Available Disk Space
                    /////////////
                    long nAvailableMemory = 0;
                    // DriveInfo resolves the drive that holds the data directory, so the free
                    // space reported is for the whole volume.
                    DriveInfo driveSpace = new DriveInfo(this.txtDatabaseDataPath.Text);

                    // TotalFreeSpace counts all free bytes on the volume and ignores per-user
                    // quotas, which AvailableFreeSpace would respect.
                    nAvailableMemory = driveSpace.TotalFreeSpace;
                    // Integer division truncates to whole megabytes: 5,368,709,120 bytes is shown
                    // as 5120 MB.
                    this.txtAvailableDiskSpace.Text = string.Format("{0} MB", nAvailableMemory / 1024 / 1024);

                    /////////////
                    //Average Data Length
                    /////////////
                    int nAverageDataLength = xDbInstance.GetAverageDataLength(strDBDatabase);
                    this.txtAverageDataLength.Text = string.Format("{0} bytes", nAverageDataLength.ToString());

                    /////////////
                    //Average Count per day
                    /////////////
                    int nAverageDataCountPerDay = 0;
                    int nDays = 0;
                    // The first argument says whether the configured host resolves to this
                    // machine; both counts come back by reference.
                    xDbInstance.GetDataAverageAndCountPerDay(IsLocalIpAddress(xDBConString), ref nAverageDataCountPerDay, ref nDays);
                    this.txtAverageCountPerDay.Text = nAverageDataCountPerDay.ToString();

                    this.txtDays.Text = nDays.ToString();

                    /////////////
                    //Space per day needed
                    /////////////
                    int nSpacePerDay = nAverageDataCountPerDay * nAverageDataLength;
                    // Bytes per day is points per day times the average bytes per point: 100,000 ×
                    // 50 = 5,000,000 bytes, which is shown truncated as 4 MB.
                    this.txtSpacePerDay.Text = string.Format("{0} MB", nSpacePerDay / 1024 / 1024);

                    /////////////
                    //How many days are left
                    /////////////
                    if (0 == nSpacePerDay)
                    {
                        // With no daily growth the disk never fills, and taking this branch avoids
                        // dividing by zero below.
                        this.txtDaysLeft.Text = "∞";
                    }
                    else
                    {
                        // Both operands are in bytes, so the quotient is whole days: 5,368,709,120
                        // / 5,000,000 gives 1073.
                        long nDaysLeft = nAvailableMemory / nSpacePerDay;
                        this.txtDaysLeft.Text = nDaysLeft.ToString();
                    }

                }
                else
                {
                    this.txtAvailableDiskSpace.Text = string.Empty;
                    this.txtAverageDataLength.Text = string.Empty;
                    this.txtAverageCountPerDay.Text = string.Empty;
                    this.txtSpacePerDay.Text = string.Empty;
                    this.txtDays.Text = string.Empty;
                    this.txtDaysLeft.Text = string.Empty;
                }

                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception xe)
            {
              MessageBox.Show(xe.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns true when the name or address resolves to a loopback address or to any address
        /// of this machine's own host name. Null or empty input, no match, or a resolution failure
        /// (shown in a message box) all return false.
        /// </summary>
        private bool IsLocalIpAddress(string hostNameOrAddress)
        {
            try
            {
                if (string.IsNullOrEmpty(hostNameOrAddress))
                {
                    return false;
                }
                
                // get host IP addresses
                IPAddress[] hostIPs = Dns.GetHostAddresses(hostNameOrAddress);

                // get local IP addresses
                IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());

                // test if any host IP equals to any local IP or to localhost
                foreach (IPAddress hostIP in hostIPs)
                {
                    // is localhost
                    if (IPAddress.IsLoopback(hostIP)) return true;

                    // is local address
                    foreach (IPAddress localIP in localIPs)
                    {
                        if (hostIP.Equals(localIP)) return true;
                    }
                }
            }
            catch (Exception xe)
            {
              MessageBox.Show(xe.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        #endregion

        private void TestDatabaseMemory_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves settings so the bound window restore state persists.
            Properties.Settings.Default.Save();
        }

        private void TestDatabaseMemory_Load(object sender, EventArgs e)
        {
            try
            {
                // Swaps in NAMING.ICON; if that fails, the error is only shown.
                this.Icon = NAMING.ICON;
            }
            catch (Exception xe)
            {
                MessageBox.Show(xe.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
