/*
 * Starts the administration GUI. It refuses a second instance and checks the licence. It then
 * decides from the Windows administrator role and a login dialog whether configuration may be
 * changed. Finally it loads the database settings and initialises DbHandler before running
 * AdministrationForm. Settings come from ConfigXML. When required values are missing, or after a
 * failed connection the user chooses to retry, ConfigurationDatabaseForm is shown and the settings
 * are read again. Cancelling either path ends the program without opening the main form.
 */
using System;
using System.Windows.Forms;
using OMServerGUI.Config;
using System.Security.Principal;
using OMServerGUI.Modbus;
using ZallaLin.DB;
using System.Threading;
using ZallaLin;
using System.Text;
using ZallaLin.Licence;

namespace OMServerGUI
{
    static class Program
    {
        /// <summary>
        /// Static fields hold the settings across passes of the connection loop, so a retry can
        /// fill the dialog with the values of the previous pass.
        /// </summary>
        private static string sHostName;
        private static string sDbName;
        private static string sUsername;
        private static string sPassword;
        private static int i32Port;
        private static int i32Interval;
        private static int i32Factor;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool bIsAdmin, bLogOn;

            try
            {
                bool createdNew;
                // With initiallyOwned true, createdNew comes back false when a mutex with this
                // name already exists, which means another process is holding it open.
                Mutex m = new Mutex(true, "OMServerGUI", out createdNew);
                //Check instance already running...
                if (!createdNew)
                {
                    MessageBox.Show("Another instance is already running.", "Info");
                    return;
                }
                // Ownership is released at once, but the named mutex exists as long as m is alive.
                // GC.KeepAlive after Application.Run keeps it alive, so later starts still see it
                // until the main form closes.
                m.ReleaseMutex();

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                //Check Licence
                Licence licence = new Licence();
                // Exits without a message of its own when the licence check fails.
                if (!licence.IsProtected())
                {
                    return;
                }

                //Prüfe, ob der angemeldete User berechtigt ist und ask for Adminrights
                WindowsIdentity Identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal Principal = new WindowsPrincipal(Identity);
                // The admin role alone does not grant changes; it is passed to AdministrationForm
                // together with the login result.
                bIsAdmin = Principal.IsInRole(WindowsBuiltInRole.Administrator);

                if (bIsAdmin)
                {
                    Login l = new Login();
                    // Only administrators see the login dialog; any result other than OK leaves
                    // the session view-only.
                    if (l.ShowDialog() == DialogResult.OK)
                    {
                        bLogOn = true;
                    }
                    else
                    {
                        bLogOn = false;
                        MessageBox.Show("Login failed.\nYou are only allowed to view the configuration.","Permission denied", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    bLogOn = false;
                    MessageBox.Show(
                        "Administrator privileges required to change configuration.\n\n" +
                        "You are only allowed to view the configuration.",
                        "Permission denied", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                bool bRetry = false;
                bool bCancel = false;
                bool bFound = false;
                while (!bCancel && !bFound)
                {
                    try
                    {
                        // On a retry the dialog opens with the values read last, so a missing or
                        // incomplete file does not fail again before the dialog is reached.
                        if (!bRetry)
                        {
                            ConfigXML.ReadDbConfig(ref sHostName, ref i32Port, ref sDbName, ref sUsername, ref sPassword, ref i32Interval, ref i32Factor);
                        }

                        // The port must be positive, while the interval and factor are not
                        // checked. bRetry forces the dialog even when all values are present.
                        if (string.IsNullOrEmpty(sHostName) ||
                            string.IsNullOrEmpty(sDbName) ||
                            string.IsNullOrEmpty(sUsername) ||
                            string.IsNullOrEmpty(sPassword) ||
                            i32Port <= 0 ||
                            bRetry)
                        {
                            DialogResult dlgres = new OMServerGUI.Config.ConfigurationDatabaseForm(sHostName,
                                i32Port, sDbName, sUsername, sPassword, i32Interval, i32Factor).ShowDialog();
                            if (dlgres != DialogResult.OK)
                            {
                                return;
                            }
                            // Reads the configuration again after OK, so the connection uses what
                            // the configuration now holds.
                            ConfigXML.ReadDbConfig(ref sHostName, ref i32Port, ref sDbName, ref sUsername, ref sPassword, ref i32Interval, ref i32Factor);
                        }

                        // Set up the server settings 
                        string temp = "SERVER=" + sHostName + ";" + "PORT=" + i32Port + ";" + "DATABASE=" + sDbName + ";" +
                                      "UID=" + sUsername + ";" + "PASSWORD=" + sPassword + ";" + "allow user variables = true;" +
                                      "CharSet = utf8;";

                        // The connection string uses MySQL Connector/NET keys. "allow user
                        // variables" permits @variables in SQL. Any exception from here or from
                        // the reads above leads to the Retry/Cancel prompt.
                        DbHandler.Instance.Init(temp);
                        bRetry = false;
                        bFound = true;
                    }
                    catch (Exception ex)
                    {
                        StringBuilder errMsg = new StringBuilder();
                        errMsg.AppendLine("Error in database settings");
                        errMsg.AppendLine("\n");
                        errMsg.AppendLine(ex.Message);
                        DialogResult dlgres = MessageBox.Show(errMsg.ToString(), "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand);
                        // Retry sets bRetry, so the next pass opens the settings dialog directly.
                        // Cancel, or any other result, ends the loop.
                        switch (dlgres)
                        {
                            case DialogResult.Cancel:
                                bRetry = false;
                                bCancel = true;
                                break;
                            case DialogResult.Retry:
                                bRetry = true;
                                bCancel = false;
                                break;
                            default:
                                bRetry = false;
                                bCancel = true;
                                break;
                        }
                    }
                }

                // Reached only through Cancel, and returns before the main form is created.
                if (bCancel)
                {
                    return;
                }

                // Blocks until the main form closes.
                Application.Run(new AdministrationForm(bLogOn, bIsAdmin));
                GC.KeepAlive(m);
            }
            catch (Exception ex)
            {
                // Any failure not handled above is shown with its full text, using the exception's
                // HelpLink as the caption.
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }
    }
}
