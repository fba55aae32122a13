/*
 * Lets the user pick a schema, check some of its values, and choose a date range and step size,
 * then packs each checked value one at a time. OK queues the checked items, and QueryDatabase
 * takes one from the queue, starts an asynchronous command with PackDatabaseCallback as its
 * callback, shows a Wait form and disables the buttons. The callback sends the outcome back to the
 * UI thread through Invoke. DisplayResult then marks the item as done and calls QueryDatabase
 * again, so the jobs chain until the queue is empty. An error stops the chain, and the form cannot
 * be closed while a Wait form is open.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace OMServerGUI.Database
{
    public partial class PackDatabase : ZallaLin.Forms.RestorableForm
    {
        /// <summary>
        /// These delegates let PackDatabaseCallback run DisplayResult and DisplayStatus on the UI
        /// thread through Invoke.
        /// </summary>
        private delegate void DisplayResultDelegate(string message, string caption, int i32ValueID);
        private delegate void DisplayStatusDelegate(string message, string caption);
        /// <summary>
        /// Each key is a ValueID and each value is the item's display text; btnOk_Click fills the
        /// queue and each successful command takes one entry off it.
        /// </summary>
        private readonly Queue<KeyValuePair<int, string>> _packJobs;
        /// <summary>
        /// Set while a command runs and cleared by CloseWaitForm; PackDatabase_FormClosing checks
        /// it to block closing.
        /// </summary>
        private Wait _waitForm;

        public PackDatabase()
        {
            InitializeComponent();
            cbSchemes.DataSource = ZallaLin.DB.DbHandler.Instance.GetSchemas();
            // Checking this button runs radioButtonHour_CheckedChanged, which fills cbStepSize, so
            // a step is already selected before OK is pressed.
            radioButtonHour.Checked = true;
            _packJobs = new Queue<KeyValuePair<int, string>>();
        }

        void Pack_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Persists the settings, including the window restore state bound in
            // InitializeComponent.
            Properties.Settings.Default.Save();
        }

        private void radioButtonSecond_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // CheckedChanged fires on the button being unchecked as well, so only the newly
                // checked button rebuilds the step list.
                if (radioButtonSecond.Checked)
                {
                    // Each step is stored as a DateTime offset from tick 0, so the key's Ticks
                    // equal the step length; for example, 10 seconds gives 100,000,000 ticks,
                    // which QueryDatabase passes on.
                    Dictionary<DateTime, string> l_dibValues = new Dictionary<DateTime, string>();
                    l_dibValues.Add(new DateTime().AddSeconds(10), "10");
                    l_dibValues.Add(new DateTime().AddSeconds(20), "20");
                    l_dibValues.Add(new DateTime().AddSeconds(30), "30");
                    cbStepSize.DataSource = new BindingSource(l_dibValues, null);
                    cbStepSize.DisplayMember = "Value";
                    cbStepSize.ValueMember = "Key";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void radioButtonMinute_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radioButtonMinute.Checked)
                {
                    Dictionary<DateTime, string> l_dibValues = new Dictionary<DateTime, string>();
                    // Same scheme in minutes: 1 minute is 600,000,000 ticks.
                    l_dibValues.Add(new DateTime().AddMinutes(1), "1");
                    l_dibValues.Add(new DateTime().AddMinutes(2), "2");
                    l_dibValues.Add(new DateTime().AddMinutes(5), "5");
                    l_dibValues.Add(new DateTime().AddMinutes(10), "10");
                    l_dibValues.Add(new DateTime().AddMinutes(15), "15");
                    l_dibValues.Add(new DateTime().AddMinutes(20), "20");
                    l_dibValues.Add(new DateTime().AddMinutes(30), "30");
                    cbStepSize.DataSource = new BindingSource(l_dibValues, null);
                    cbStepSize.DisplayMember = "Value";
                    cbStepSize.ValueMember = "Key";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void radioButtonHour_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radioButtonHour.Checked)
                {
                    Dictionary<DateTime, string> l_dibValues = new Dictionary<DateTime, string>();
                    // Same scheme in hours: 1 hour is 36,000,000,000 ticks.
                    l_dibValues.Add(new DateTime().AddHours(1), "1");
                    l_dibValues.Add(new DateTime().AddHours(2), "2");
                    l_dibValues.Add(new DateTime().AddHours(4), "4");
                    l_dibValues.Add(new DateTime().AddHours(8), "8");
                    l_dibValues.Add(new DateTime().AddHours(12), "12");
                    cbStepSize.DataSource = new BindingSource(l_dibValues, null);
                    cbStepSize.DisplayMember = "Value";
                    cbStepSize.ValueMember = "Key";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void cbSchemes_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A duplicate ValueID makes Add throw, and the catch below then empties the list.
                DataTable dt = ZallaLin.DB.DbHandler.Instance.GetValuesInSchema(cbSchemes.SelectedItem.ToString());
                Dictionary<Int32, String> l_dicValues = new Dictionary<int, string>();
                foreach (DataRow l_dtrValues in dt.Rows)
                {
                    l_dicValues.Add(Convert.ToInt32(l_dtrValues["ValueID"]),
                        String.Format("{0} {1} {2}",
                        l_dtrValues["areaName"],
                        l_dtrValues["deviceName"],
                        l_dtrValues["valueName"]));
                }
                if (l_dicValues.Count == 0)
                {
                    // DataSource is cleared before Items.Clear because a data-bound list's items
                    // cannot be changed directly.
                    checkedListBoxValues.DataSource = null;
                    checkedListBoxValues.Items.Clear();
                }
                else
                {
                    // Each item is a KeyValuePair<int, string>; btnOk_Click and DisableListBoxItem
                    // cast the items back to that type.
                    checkedListBoxValues.DataSource = new BindingSource(l_dicValues, null);
                    checkedListBoxValues.DisplayMember = "Value";
                    checkedListBoxValues.ValueMember = "Key";
                }
            }
            catch (Exception ex)
            {
                checkedListBoxValues.DataSource = null;
                checkedListBoxValues.Items.Clear();
                MessageBox.Show(ex.Message, ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Drops any jobs left over from an earlier run that an error stopped.
                _packJobs.Clear();
                for (int i = 0; i < checkedListBoxValues.Items.Count; i++)
                {
                    // Only fully checked items are queued, so values already packed (set to
                    // Indeterminate) are skipped.
                    if (checkedListBoxValues.GetItemCheckState(i) == CheckState.Checked)
                    {
                        _packJobs.Enqueue((KeyValuePair<int, string>) checkedListBoxValues.Items[i]);
                    }
                }
                // Starts the first job only; the others follow through DisplayResult.
                QueryDatabase();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void QueryDatabase()
        {
            // An empty queue does nothing, which ends the chain of jobs.
            if (_packJobs.Count > 0)
            {
                KeyValuePair<int, string> l_kpItem = _packJobs.Dequeue();
                // The end bound is the day after the end date at midnight, so the whole end day is
                // included; a start and end of the 5th covers 5th 00:00 up to 6th 00:00. The step
                // comes from the Ticks of the selected DateTime key.
                MySqlCommand command = ZallaLin.DB.DbHandler.Instance.PackDatabase(cbSchemes.SelectedValue.ToString(),
                                                                                l_kpItem.Key,
                                                                                dateTimePickerStart.Value.Date.Ticks,
                                                                                dateTimePickerEnd.Value.Date.AddDays(1).Ticks,
                                                                                ((DateTime)cbStepSize.SelectedValue).Ticks,
                                                                                new AsyncCallback(PackDatabaseCallback));

                // Assigning _waitForm here is what blocks closing the form until the command
                // finishes.
                _waitForm = new Wait(command);
                _waitForm.Show(this);
                EnableButtons(false);
            }
        }

        public void PackDatabaseCallback(IAsyncResult ar)
        {
            try
            {
                Console.WriteLine("ar.IsCompleted " + ar.IsCompleted);
                // The code expects the async state to be the command that was started, and calls
                // EndExecuteNonQuery on it to get the row count or the error.
                MySqlCommand myCommand = (MySqlCommand)ar.AsyncState;
                Int32 l_int32rowsAffected = myCommand.EndExecuteNonQuery(ar);
                string l_strRowsAffected = l_int32rowsAffected == 1 ? " row affected." : " rows affected.";
                l_strRowsAffected = l_int32rowsAffected + l_strRowsAffected;
                // The ValueID is read back from the command's parameter so that DisplayResult
                // knows which list item finished.
                Int32 l_int32ValueID = Convert.ToInt32(myCommand.Parameters["?valueID"].Value);
                // Invoke waits until the UI thread has run DisplayResult, including its message
                // box.
                Invoke(new DisplayResultDelegate(DisplayResult), new object[]{l_strRowsAffected, "Operation successful", l_int32ValueID});
            }
            catch (Exception ex1)
            {
                // The failure path does not call QueryDatabase, so the remaining jobs stay queued
                // until the next OK clears them.
                Invoke(new DisplayStatusDelegate(DisplayStatus), new object[] { ex1.Message, ex1.GetType().Name });
            }
        }

        private void DisplayStatus(String message, String caption)
        {
            CloseWaitForm();
            EnableButtons(true);
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void EnableButtons(bool xEnabled)
        {
            btnOk.Enabled = xEnabled;
            btnCancel.Enabled = xEnabled;
            // Turning off ControlBox also removes the title-bar close button while a command runs.
            ControlBox = xEnabled;
        }

        private void DisplayResult(String message, String caption, int valueID)
        {
            CloseWaitForm();
            EnableButtons(true);
            // Marks the finished value before the next job starts.
            DisableListBoxItem(valueID);
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Runs after CloseWaitForm so that _waitForm is null before QueryDatabase stores the
            // next Wait form.
            QueryDatabase();
        }

        private void CloseWaitForm()
        {
            if (_waitForm != null)
            {
                _waitForm.Close();
                _waitForm = null;
            }
        }

        /// <summary>
        /// Matches by key, and keys are unique in the dictionary that feeds the list, so at most
        /// one item is marked.
        /// </summary>
        private void DisableListBoxItem(Int32 i32ValueID)
        {
            for (int i = 0; i < checkedListBoxValues.Items.Count; i++)
            {
                if (((KeyValuePair<Int32, String>)checkedListBoxValues.Items[i]).Key == i32ValueID)
                {
                    checkedListBoxValues.SetItemCheckState(i, CheckState.Indeterminate);
                }
            }
        }

        private void PackDatabase_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_waitForm != null)
            {
                // Setting Cancel keeps the form open while a command is still running.
                e.Cancel = true;
                MessageBox.Show("Please wait for an asynchronous operation to finish", "Please wait...", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void PackDatabase_Load(object sender, EventArgs e)
        {
            // If the icon cannot be set, the error is shown and the form still loads.
            try{Icon = XML.NAMING.ICON;}
            catch(Exception ex){MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);}
        }
    }
}
