/*
 * Shows and edits the two alarm definitions of one value, reading them from the database and
 * writing them back through the query server. The constructor fills the type and text lists and
 * the stored settings, but only when the user's access level is high enough and the server is
 * connected; otherwise OK is disabled and Edit and Unlock are hidden. Input controls start
 * disabled, and Edit first takes a server-side lock under the user's name before enabling them. OK
 * sends both alarms' settings in one call and then releases the lock, as do Unlock and closing the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using ZallaLin.DB;
using ZallaLin.Extensions;
using ZallaLin.Forms;
using ZallaLin.GaldeRio;

namespace OMClient
{
    public partial class AlarmConfiguration : RestorableForm
    {
        /// <summary>
        /// Access levels 0 to 9; only level_3 is used, as the editing threshold.
        /// </summary>
        private enum E_USER
        {
            level_0,
            level_1,
            level_2,
            level_3,
            level_4,
            level_5,
            level_6,
            level_7,
            level_8,
            level_9
        }

        private readonly ZallaLin.Access.AccessData _access;

        /// <summary>
        /// Users with u8AccessLevel 3 or higher may edit; a level-2 user takes the read-only branch
        /// of the constructor.
        /// </summary>
        private const int i32MinimumAccessLevel = (int)E_USER.level_3;

        private readonly int _i32ValueID;
        private readonly string sCulture;

        public bool IsSufficientAccesslevel
        {
            // Checked once in the constructor and again in btnEdit_Click after the lock has been
            // taken.
            get { return _access.user.u8AccessLevel >= i32MinimumAccessLevel; }
        }


        public AlarmConfiguration(ref ZallaLin.Access.AccessData access, int i32ValueID)
        {
            _access = access;
            _i32ValueID = i32ValueID;
            InitializeComponent();

            // Both paths start with inputs, OK and Unlock disabled, so nothing can change until
            // Edit succeeds.
            EnableControls(false);
            EnableControlsForEdit(false);

            if (IsSufficientAccesslevel == true && WcfQueryServer.Instance.xIsConnected == true)
            {
                // Each enum member becomes a key, with its description as the display text.
                Dictionary<E_ALARM_TYPE, string> dict = new Dictionary<E_ALARM_TYPE, string>();
                foreach (E_ALARM_TYPE op in Enum.GetValues(typeof(E_ALARM_TYPE)))
                    dict.Add(op, op.ToDescription());

                // Each combo gets its own BindingSource, so each keeps its own position over the
                // shared dictionary and choosing a type in one does not move the other.
                cbAlarm1Typ.DataSource = new BindingSource(dict, null);
                cbAlarm1Typ.DisplayMember = "Value";
                cbAlarm1Typ.ValueMember = "Key";

                cbAlarm2Typ.DataSource = new BindingSource(dict, null);
                cbAlarm2Typ.DisplayMember = "Value";
                cbAlarm2Typ.ValueMember = "Key";

                List<string> languages = DbHandler.Instance.GetAlarmdefCulture();

                // Only an exact match counts: with UI culture "de-DE", "en" is used unless "de-DE"
                // itself is in the list.
                if (languages.Contains(CultureInfo.CurrentUICulture.Name))
                    sCulture = CultureInfo.CurrentUICulture.Name;
                else
                    sCulture = "en";

                DataTable dt = DbHandler.Instance.GetAlarmText(sCulture);

                cbAlarmText1.DataSource = new BindingSource(dt, null);
                // The column named after the chosen culture holds the shown text, and alarmTextID
                // is the stored key.
                cbAlarmText1.DisplayMember = sCulture;
                cbAlarmText1.ValueMember = "alarmTextID";

                cbAlarmText2.DataSource = new BindingSource(dt, null);
                cbAlarmText2.DisplayMember = sCulture;
                cbAlarmText2.ValueMember = "alarmTextID";

                // Only the first row is read; an empty result throws before any control is filled.
                DataTable d = DbHandler.Instance.GetValue(i32ValueID);
                Text = String.Format("{0} - {1}", Text, Convert.ToString(d.Rows[0]["name"]));

                chkAlarm1.Checked = Convert.ToBoolean(d.Rows[0]["alarm1"]);
                // Stored values pass through float before decimal. A value outside the control's
                // Minimum/Maximum, such as a negative tOn against the default minimum of 0, makes
                // the setter throw.
                numericUpDownAlarm1Value.Value = (decimal)Convert.ToSingle(d.Rows[0]["alarm1_value"]);
                // The stored type is used as a list position, so it matches only while the enum's
                // members run 0, 1, 2… in the same order as Enum.GetValues returns them.
                cbAlarm1Typ.SelectedIndex = Convert.ToInt32(d.Rows[0]["alarm1_typ"]);
                cbAlarmText1.SelectedValue = Convert.ToInt32(d.Rows[0]["alarm1_txt"]);
                numericUpDownAlarm1TOn.Value = (decimal)Convert.ToSingle(d.Rows[0]["alarm1_tOn"]);
                numericUpDownAlarm1TOff.Value = (decimal)Convert.ToSingle(d.Rows[0]["alarm1_tOff"]);

                chkAlarm2.Checked = Convert.ToBoolean(d.Rows[0]["alarm2"]);
                numericUpDownAlarm2Value.Value = (decimal)Convert.ToSingle(d.Rows[0]["alarm2_value"]);
                cbAlarm2Typ.SelectedIndex = Convert.ToInt32(d.Rows[0]["alarm2_typ"]);
                cbAlarmText2.SelectedValue = Convert.ToInt32(d.Rows[0]["alarm2_txt"]);
                numericUpDownAlarm2TOn.Value = (decimal)Convert.ToSingle(d.Rows[0]["alarm2_tOn"]);
                numericUpDownAlarm2TOff.Value = (decimal)Convert.ToSingle(d.Rows[0]["alarm2_tOff"]);
            }
            else
            {
                btnOK.Enabled = false;
                btnEdit.Visible = false;
                btnUnlock.Visible = false;

                // The message tells missing rights apart from a lost connection.
                if (WcfQueryServer.Instance.xIsConnected)
                    MessageBox.Show(this, Properties.Resources.ConfigurationChangesNotAllowedYouDoNotHave, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(this, Properties.Resources.ConnectionToServerLostNTheServiceYouHaveRe, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void btnEdit_Click(object sender, EventArgs e) 
        {
            try
            {
                // Returns the lock holder's name, or an empty string when nobody holds the lock.
                string sLock = WcfQueryServer.Instance.IsLocked();

                if (!String.IsNullOrEmpty(sLock))
                {
                    var builder = new StringBuilder();
                    // The holder's name fills both placeholders of the resource template.
                    builder.AppendLine(String.Format(Properties.Resources.AlarmsTemplateIsAlreadyLockedBy, sLock, sLock));

                    MessageBox.Show(builder.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (WcfQueryServer.Instance.Lock(_access.user.sUserName))
                {
                    // The lock is already taken here; if this check fails, it stays held until
                    // Unlock or form close.
                    if (IsSufficientAccesslevel == true)
                    {
                        EnableControls(true);
                        EnableControlsForEdit(true);
                        MessageBox.Show(this, Properties.Resources.YouAreNowAllowedToChangeTheConfiguration, Properties.Resources.SuccessfullyLocked, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                    MessageBox.Show(Properties.Resources.AlarmsCouldNotBeLocked, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Both text ids are read from the alarmTextID column of the selected row and cast
                // to int. An empty selection or a type mismatch throws and ends up in the catch
                // below.
                WcfQueryServer.Instance.AlarmConfiguration(_i32ValueID, chkAlarm1.Checked, (float)numericUpDownAlarm1Value.Value,
                ((KeyValuePair<E_ALARM_TYPE, string>)cbAlarm1Typ.SelectedItem).Key,
                (int)((System.Data.DataRowView)cbAlarmText1.SelectedItem).Row["alarmTextID"],
                (int)numericUpDownAlarm1TOn.Value, (int)numericUpDownAlarm1TOff.Value,
                chkAlarm2.Checked, (float)numericUpDownAlarm2Value.Value,
                ((KeyValuePair<E_ALARM_TYPE, string>)cbAlarm2Typ.SelectedItem).Key,
                (int)((System.Data.DataRowView)cbAlarmText2.SelectedItem)["alarmTextID"],
                (int)numericUpDownAlarm2TOn.Value, (int)numericUpDownAlarm2TOff.Value);
                // Reached only after the send succeeds; on failure the lock is released later by
                // FormClosed.
                WcfQueryServer.Instance.Unlock(_access.user.sUserName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Set here and not on the button: Mono closes the dialog as soon as its DialogResult is
            // set, so FormClosed would unlock before the configuration above is sent.
            DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Switches all twelve alarm inputs and OK together, so OK is only usable while editing.
        /// </summary>
        private void EnableControls(bool xEnabled)
        {
            chkAlarm1.Enabled = xEnabled;
            numericUpDownAlarm1Value.Enabled = xEnabled;
            numericUpDownAlarm1TOn.Enabled = xEnabled;
            numericUpDownAlarm1TOff.Enabled = xEnabled;
            cbAlarm1Typ.Enabled = xEnabled;
            cbAlarmText1.Enabled = xEnabled;

            chkAlarm2.Enabled = xEnabled;
            numericUpDownAlarm2Value.Enabled = xEnabled;
            numericUpDownAlarm2TOn.Enabled = xEnabled;
            numericUpDownAlarm2TOff.Enabled = xEnabled;
            cbAlarm2Typ.Enabled = xEnabled;
            cbAlarmText2.Enabled = xEnabled;

            btnOK.Enabled = xEnabled;
        }


        private void EnableControlsForEdit(bool xEnabled)
        {
            // Edit and Unlock are always in opposite states.
            btnEdit.Enabled = !xEnabled;
            btnUnlock.Enabled = xEnabled;
        }


        private void AlarmConfiguration_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Persists settings, including the window restore state bound to this form in
            // InitializeComponent.
            Properties.Settings.Default.Save();

            try
            {
                // Runs even after OK has already unlocked, so the unlock can be sent twice. It is
                // skipped when disconnected, and any lock still held then is not released.
                if(WcfQueryServer.Instance.xIsConnected)
                    WcfQueryServer.Instance.Unlock(_access.user.sUserName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void btnUnlock_Click(object sender, EventArgs e)
        {
            try
            {
                WcfQueryServer.Instance.Unlock(_access.user.sUserName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Inputs go back to read-only even when the unlock call throws.
                EnableControls(false);
                EnableControlsForEdit(false);
            }
        }

        private void AlarmConfiguration_Load(object sender, EventArgs e)
        {
            try
            {
                this.Icon = XML.NAMING.ICON;
            }
            catch (Exception ex)
            {
                // Shows the full exception text rather than only its message.
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
