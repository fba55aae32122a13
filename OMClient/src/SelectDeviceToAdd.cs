/*
 * Modal picker that lists the devices of the user's area in a read-only grid and returns the
 * chosen device's ID through DeviceID. The constructor loads the table and rewrites its IP column
 * for display. Confirming with OK, or double-clicking a row, reads DeviceID from the focused row
 * into _i32DeviceID and closes the dialog with an OK result. Window restore state is bound to
 * application settings in the designer and saved when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using ZallaLin;
using ZallaLin.Access;
using ZallaLin.DB;

namespace OMClient
{
    /// <summary>
    /// Shows list of devices that can be added
    /// </summary>
    public partial class SelectDeviceToAdd : ZallaLin.Forms.RestorableForm
    {
        /// <summary>
        /// Holds 0 until btnOK_Click or a double-click stores the focused row's DeviceID; the
        /// DeviceID property returns it.
        /// </summary>
        int _i32DeviceID;

        /// <summary>
        /// Constructor of Device selection
        /// </summary>
        public SelectDeviceToAdd(AccessData _access)
        {
            try
            {
                InitializeComponent();
                var deviceTable = DbHandler.Instance.GetDeviceOfArea(_access.area);

                // With an empty table the grid stays unbound and OK is disabled, leaving only
                // Cancel.
                if (deviceTable.Rows.Count > 0)
                {
                    // The stored IPAddress is an integer, so each row gets a dotted-decimal string
                    // copy in a new column. The numeric column is dropped afterwards so the grid
                    // shows only the readable form.
                    deviceTable.Columns.Add("IP Address", typeof(string));

                    foreach (System.Data.DataRow row in deviceTable.Rows)
                    {
                        int IpAddress = Convert.ToInt32(row["IPAddress"]);
                        row["IP Address"] = IpUtils.Int32IPv4ToDottedDecimalString(IpAddress);
                    }

                    deviceTable.Columns.Remove("IPAddress");

                    grdControlDevice.DataSource = deviceTable;
                    grdViewDevice.BestFitColumns();
                    grdViewDevice.SelectRow(0);

                }
                else
                {
                    btnOK.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Retrieve the chosen DeviceID
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                System.Data.DataRow drCurrent = grdViewDevice.GetFocusedDataRow();
                _i32DeviceID = Convert.ToInt32(drCurrent["DeviceID"]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the Device ID chosen
        /// </summary>
        public int DeviceID
        {
            get
            {
                return _i32DeviceID;
            }
        }

        /// <summary>
        /// Safe Settings upon close
        /// </summary>
        private void SelectDeviceToAdd_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Persists the WindowRestoreState that the designer binds to this setting with
            // OnPropertyChanged.
            OMClient.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Add the selected device to the list by a double click on the row
        /// </summary>
        private void grdViewDevice_RowClick(object sender, RowClickEventArgs e)
        {
            try
            {
                // Only a double-click picks a device. Setting DialogResult before Close makes
                // ShowDialog return OK, just as the OK button does.
                if (e.Clicks == 2)
                {
                    System.Data.DataRow drCurrent = grdViewDevice.GetFocusedDataRow();
                    _i32DeviceID = Convert.ToInt32(drCurrent["DeviceID"]);
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SelectDeviceToAdd_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = XML.NAMING.ICON;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
