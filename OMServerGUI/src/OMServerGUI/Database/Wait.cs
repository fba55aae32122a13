/*
 * Holds the command it was given but never runs it. Its one action is the cancel button, and
 * errors there or while setting the icon go to a message box instead of leaving the event handler.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using OMServerGUI.XML;
using ZallaLin.Forms;

namespace OMServerGUI.Database
{
    /// <summary>
    /// Shown while an asynchronous database command runs; the owner closes it from the command's
    /// callback. Cancel asks the server to stop the command.
    /// </summary>
    public partial class Wait : RestorableForm
    {
        private readonly MySqlCommand _command;

        #region Constructor
        public Wait(MySqlCommand command)
        {
            InitializeComponent();
            _command = command;
        }
        #endregion

        #region Event Handling
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled first and never re-enabled, so one click sends at most one cancel, even
                // if Cancel throws.
                btnCancel.Enabled = false;
                _command.Cancel();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Wait_Load(object sender, EventArgs e)
        {
            try
            {
                // The first use of NAMING loads the settings file and the icon file. A failure
                // there is shown, and the form keeps its default icon.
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
