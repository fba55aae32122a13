/*
 * Shows the progress of a MySQL script run in a window whose restore state is bound to the
 * application settings. The three public handlers take the argument types of MySqlScript's
 * StatementExecuted, ScriptCompleted and Error events. When one is called from another thread, it
 * calls itself again on the form's UI thread through Invoke, and only that second call touches
 * controls or shows a message. Settings are saved when the form closes, so the bound restore state
 * persists between runs.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using OMServerGUI.XML;
using ZallaLin.DB;
using MySql.Data.MySqlClient;

namespace OMServerGUI.Database
{
    using ZallaLin.Forms;

    public partial class WaitForScript : RestorableForm
    {
        public WaitForScript()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Copies the statement text, character position and line number of the statement just
        /// executed into the three text boxes. Any failure, including one raised during Invoke, is
        /// shown in a message box rather than thrown back to the caller.
        /// </summary>
        public void StatementExecuted(object sender, MySqlScriptEventArgs args)
        {
            MethodInvoker method = null;
            try
            {
                if (base.InvokeRequired)
                {
                    if (method == null)
                    {
                        method = delegate { this.StatementExecuted(sender, args); };
                    }
                    // Invoke is synchronous, so the calling thread waits until the UI thread has
                    // updated the boxes. The return stops this off-thread call from touching the
                    // controls itself.
                    base.Invoke(method);
                    return;
                }
                this.txtStatement.Text = args.StatementText;
                this.txtPosition.Text = args.Position.ToString();
                this.txtLine.Text = args.Line.ToString();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public void ScriptCompleted(object sender, EventArgs e)
        {
            MethodInvoker method = null;
            try
            {
                if (base.InvokeRequired)
                {
                    if (method == null)
                    {
                        method = delegate { this.ScriptCompleted(sender, e); };
                    }
                    base.Invoke(method);
                }
                else
                {
                    // Passing this as owner keeps the message box modal over this form.
                    MessageBox.Show(this, "Script executed", "Finished", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public void ScriptError(object sender, MySqlScriptErrorEventArgs args)
        {
            MethodInvoker method = null;
            try
            {
                if (base.InvokeRequired)
                {
                    if (method == null)
                    {
                        method = delegate { this.ScriptError(sender, args); };
                    }
                    base.Invoke(method);
                }
                else
                {
                    // Shows the full exception text of the script error, including its stack
                    // trace.
                    MessageBox.Show(this, args.Exception.ToString(), "Script Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void WaitForScript_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Persists all default settings, including WaitForScriptWindowRestoreState, which the
            // designer binding updates on each property change.
            Properties.Settings.Default.Save();
        }

        private void WaitForScript_Load(object sender, EventArgs e)
        {
            try
            {
                // A failure here only produces a message, so the form still opens without the
                // icon.
                this.Icon = NAMING.ICON;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
