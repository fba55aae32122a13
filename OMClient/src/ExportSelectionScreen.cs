/*
 * Dialog that lets the user pick an export timespan limit (hour, day, week or none) from four
 * radio buttons in one group box, and exposes the choice through setElimitType. A caller builds
 * it, optionally seeding the property from a LimitProperties value, then shows it. After an OK
 * result the caller reads setElimitType, which btnOk_Click has overwritten from the checked
 * button. Errors in the handlers and in the seeding constructor are shown in a message box instead
 * of being passed on.
 */
using System;
using System.Windows.Forms;
using OMClient.Charting;

namespace OMClient
{
    public partial class ExportSelectionScreen : Form
    {
        public ExportSelectionScreen()
        {
            try
            {
                InitializeComponent();
            }
            catch(Exception)
            {
                // The bare throw rethrows with the original stack trace, so a failed
                // InitializeComponent reaches the caller.
                throw;
            }
        }

        public ExportSelectionScreen(LimitProperties elimitPropertiesType)
        {
            try
            {
                InitializeComponent();
                // The radio buttons are not set from this value; the designer leaves rbHour
                // checked when the form opens.
                setElimitType = elimitPropertiesType.eLimitType;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the timespan limit
        /// </summary>
        public E_TIMESPAN_LIMIT_TYPE setElimitType { set; get;}

        /// <summary>
        /// Enter button click event
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The four buttons share one group box, so at most one is checked and only one
                // branch sets the value. The button's DialogResult then closes the form with OK
                // after this handler runs.
                if (rbHour.Checked == true)
                {
                    setElimitType = E_TIMESPAN_LIMIT_TYPE.Hour;
                }
                if (rbDay.Checked == true)
                {
                    setElimitType = E_TIMESPAN_LIMIT_TYPE.Day;
                }
                if (rbWeek.Checked == true)
                {
                    setElimitType = E_TIMESPAN_LIMIT_TYPE.Week;
                }
                if (rbNone.Checked == true)
                {
                    setElimitType = E_TIMESPAN_LIMIT_TYPE.None;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Form closed event
        /// </summary>
        private void ExportSelectionScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the icon
        /// </summary>
        private void ExportSelectionScreen_Load(object sender, EventArgs e)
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
