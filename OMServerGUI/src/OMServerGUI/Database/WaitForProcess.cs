/*
 * Shows only the name of the running program. It keeps no reference to the Process, so it can
 * neither watch nor stop it.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using OMServerGUI.XML;
using ZallaLin.Forms;

namespace OMServerGUI.Database
{
    /// <summary>
    /// Shown while an external program (mysqldump) runs; the owner closes it when the program has ended.
    /// </summary>
    public partial class WaitForProcess : RestorableForm
    {
        #region Constructor
        public WaitForProcess(Process process)
        {
            InitializeComponent();
            // FileName is the text set in the ProcessStartInfo, so a full path to the executable
            // appears in the label as it was given.
            lblProcess.Text = string.Format("{0} is running ...", process.StartInfo.FileName);
        }
        #endregion

        #region Event Handling
        private void WaitForProcess_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = NAMING.ICON;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
