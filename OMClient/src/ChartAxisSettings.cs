/*
 * Lets the user set a chart axis range by hand or switch it to automatic scaling. The constructor
 * copies the axis's Auto flag and limits into a check box and two numeric fields, and clamps
 * limits that lie outside the decimal range. The two ValueChanged handlers keep the minimum
 * strictly below the maximum. Reading the Axis property writes the fields back into the same axis
 * object. OK and Cancel close the dialog with the matching DialogResult, and closing saves the
 * application settings, which include the bound window restore state.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using OMClient.XML;
using ZallaLin;
using ZallaLin.Forms;

namespace OMClient
{
    /// <summary>
    /// Modul, mit dessen Hilfe das Skalieren von y-Achsen festgelegt werden kann.
    /// </summary>
    public partial class ChartAxisSettings : RestorableForm
    {
        /// <summary>
        /// Übergabevariable für die festzulegende y-Achse
        /// </summary>
        private Axis2D _axis;

        /// <summary>
        /// Konstruktor für das Skaliermodul.
        /// </summary>
        /// <param name="axis">Wertebereichsachse, für die die Skalierung festgelegt werden soll.</param>
        public ChartAxisSettings(Axis2D axis)
        {
            try
            {
                InitializeComponent();
                // With no axis the fields keep their designer values and _axis stays null, so the
                // Axis property later returns null and changes nothing.
                if (axis == null) return;
                chkAuto.Checked = axis.Range.Auto;
                // The limit is compared as a double first because a value above the largest
                // decimal would make Convert.ToDecimal throw.
                if (Convert.ToDouble(axis.Range.MaxValue) > 7.922816251426434E+28)
                {
                    // A decimal built from three all-ones 32-bit parts with scale zero is the
                    // largest positive decimal, the same value as the control's Maximum, so the
                    // field is clamped there and the user is told.
                    MessageBox.Show(String.Format(Properties.Resources.ValuesTooBigToBeDisplayed, new decimal(-1, -1, -1, false, 0)), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    numericUpDownMax.Value = new decimal(-1, -1, -1, false, 0);
                }
                else numericUpDownMax.Value = Convert.ToDecimal(axis.Range.MaxValue);
                if (Convert.ToDouble(axis.Range.MinValue) < -7.922816251426434E+28)
                {
                    MessageBox.Show(String.Format(Properties.Resources.ValuesTooSmallToBeDisplayed, new decimal(-1, -1, -1, true, 0)), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    numericUpDownMin.Value = new decimal(-1, -1, -1, true, 0);
                }
                else numericUpDownMin.Value = Convert.ToDecimal(axis.Range.MinValue);
                // Enabled is set here as well because chkAuto_CheckedChanged runs only when the
                // assignment above actually changed Checked.
                numericUpDownMax.Enabled = (chkAuto.Checked == false);
                numericUpDownMin.Enabled = (chkAuto.Checked == false);
                // Assigned last, so an exception in any earlier step leaves _axis null and the
                // Axis property returns null.
                _axis = axis;
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }


        /// <summary>
        /// Automatische Skalierung aktivieren oder deaktivieren.
        /// </summary>
        private bool AutoRange
        {
            get { return chkAuto.Checked; }
        }

        /// <summary>
        /// Maximal-Wert der Skalierung
        /// </summary>
        private decimal MaxValue
        {
            get { return numericUpDownMax.Value; }
        }

        /// <summary>
        /// Minimalwert der Skalierung
        /// </summary>
        private decimal MinValue
        {
            get { return numericUpDownMin.Value; }
        }

        /// <summary>
        /// Maximum-Wert der Skalierung hat sich verändert.
        /// </summary>
        private void numericUpDownMax_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Lowering the minimum raises numericUpDownMin_ValueChanged, whose own check then
                // fails, so the two handlers stop. For example, max set to 3 while min is 5 gives
                // min 2, and 2 >= 3 is false.
                if (numericUpDownMax.Value <= numericUpDownMin.Value) numericUpDownMin.Value = numericUpDownMax.Value - 1;
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Die Achse mit den festgelegten Werten.
        /// </summary>
        public Axis2D Axis
        {
            get
            {
                if (_axis != null)
                {
                    // Each read applies the dialog's current values to the axis, whichever way the
                    // dialog was closed. In auto mode only the Auto flags of the range and the
                    // scrolling range are set, and the stored limits stay as they are.
                    if (AutoRange)
                    {
                        _axis.Range.Auto = AutoRange;
                        _axis.Range.ScrollingRange.Auto = AutoRange;
                    }
                    else
                    {
                        // In manual mode the scrolling range gets the same limits as the visible
                        // range.
                        _axis.Range.ScrollingRange.SetMinMaxValues(MinValue, MaxValue);
                        _axis.Range.SetMinMaxValues(MinValue, MaxValue);
                    }
                }
                return _axis;
            }
            private set { _axis = value; }
        }

        /// <summary>
        /// Minimum-Wert der Skalierung hat sich verändert.
        /// </summary>
        private void numericUpDownMin_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Equal values also trigger the adjustment, so 0 and 0 become 0 and 1. Raising min
                // to 5 while max is 3 sets max to 6, and the max handler then sees 6 > 5 and
                // stops.
                if (numericUpDownMin.Value >= numericUpDownMax.Value) numericUpDownMax.Value = numericUpDownMin.Value + 1;
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Die Skalierung soll automatisch eingestellt werden.
        /// </summary>
        private void chkAuto_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                numericUpDownMin.Enabled = (chkAuto.Checked == false);
                numericUpDownMax.Enabled = (chkAuto.Checked == false);
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Die Einstellungen sollen bestätigt werden.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // DialogResult is set before Close so that a caller of ShowDialog sees OK. Cancel
                // needs no handler because its button's DialogResult is Cancel.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void ChartAxisSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves all settings, including the window restore state that is bound to
            // ChartAxisSettingsWindowRestoreState.
            OMClient.Properties.Settings.Default.Save();
        }

        private void ChartAxisSettings_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = NAMING.ICON;
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
    }
}
