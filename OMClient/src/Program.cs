/*
 * Starts the client. It applies the saved culture, then connects first to the database and then to
 * the communication server, each in a loop that opens a configuration dialog when settings are
 * incomplete or after a failed attempt the user retries. Cancelling any of these dialogs ends the
 * program. The login dialog then repeats until the user logs in or cancels, and only a successful
 * login starts the main form.
 */
using System;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using OMClient.Properties;
using ZallaLin.Access;
using ZallaLin.DB;

namespace OMClient
{
    internal static class Program
	{
        public static IEnumerable<DirectoryInfo> subDir { get; set; }
        [STAThread]
        private static void Main()
		{
			try
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				CultureInfo cCulture;
				// With no stored culture, English is used; the same culture drives both formatting
				// and resource lookup on the UI thread.
				if (Settings.Default.lastCulture == null) {
					cCulture = new CultureInfo("en");
				} else cCulture = Settings.Default.lastCulture;

				Application.CurrentCulture = cCulture;
				Thread.CurrentThread.CurrentUICulture = cCulture;
				Thread.CurrentThread.CurrentCulture = cCulture;

				// These flags are shared by all three stages: RepeatNecessary forces the dialog on
				// the next pass, Abort ends the loop and then the program, and Initialized ends
				// the loop with success.
				var x_b_RepeatNecessary = false;
				var x_b_Abort = false;
				var x_b_Initialized = false;

				while (!x_b_Abort && !x_b_Initialized)
				{
					try
					{
						var sDbHostname = OMClient.Properties.Settings.Default.sDatabaseHostName;
						var i32DbPort = OMClient.Properties.Settings.Default.i32DatabasePort;
						var sDbName = OMClient.Properties.Settings.Default.sDbName;
						var sDbUser = OMClient.Properties.Settings.Default.sDatabaseUsername;
						var sDbPassword = OMClient.Properties.Settings.Default.sDatabasePassword;

						// Stored settings are used directly only if every value is present and the
						// port is positive; after a retried failure, the dialog is shown even when
						// they are.
						if (string.IsNullOrEmpty(sDbHostname) || string.IsNullOrEmpty(sDbName) || string.IsNullOrEmpty(sDbUser) || 
							string.IsNullOrEmpty(sDbPassword) || (i32DbPort <= 0) || x_b_RepeatNecessary)
						{
							// Application needs db login parameters
							DialogResult configurationResult = new ConfigurationDatabaseForm(sDbHostname, i32DbPort, sDbName, sDbUser, sDbPassword).ShowDialog();
							// Any result other than OK leaves Main without connecting.
							if (configurationResult != DialogResult.OK) return;    // Application needs correct db login parameters

							// The values used are read back from settings, not taken from the
							// dialog object.
							sDbHostname = OMClient.Properties.Settings.Default.sDatabaseHostName;
							i32DbPort = OMClient.Properties.Settings.Default.i32DatabasePort;
							sDbName = OMClient.Properties.Settings.Default.sDbName;
							sDbUser = OMClient.Properties.Settings.Default.sDatabaseUsername;
							sDbPassword = OMClient.Properties.Settings.Default.sDatabasePassword;
						}

						// Initialize db-handler
						string sDbConnection = string.Format("SERVER={0};PORT={1};DATABASE={2};UID={3};PASSWORD={4};allow user variables = true;CharSet = utf8;", sDbHostname, i32DbPort, sDbName, sDbUser, sDbPassword);
						// Any exception from here jumps to the catch and leaves Initialized false,
						// so the loop either runs again or aborts.
						DbHandler.Instance.Init(sDbConnection);

						x_b_RepeatNecessary = false;
						x_b_Initialized = true;
					} catch (Exception ex)
					{
						// Database connection failed
						var sbMessage = new StringBuilder();
						sbMessage.AppendLine(Resources.UnableToConnectToDatabasePleaseCheckYourDa);
						sbMessage.AppendLine(ex.Message);
						DialogResult result = MessageBox.Show(sbMessage.ToString(), Resources.Error, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
						// Retry makes the next pass reopen the configuration dialog with the
						// current values; Cancel, or any other result, aborts.
						switch (result)
						{
							case DialogResult.Cancel:
								x_b_RepeatNecessary = false;
								x_b_Abort = true;
								break;

							case DialogResult.Retry:
								x_b_RepeatNecessary = true;
								x_b_Abort = false;
								break;

							default:
								x_b_RepeatNecessary = false;
								x_b_Abort = true;
								break;
						}
					}
				}

				if (x_b_Abort) return;

				// Initialize Communication object with the communication server

				x_b_RepeatNecessary = false;
				// The reset is required because Initialized is still true from the database stage
				// and would otherwise skip the communication loop.
				x_b_Abort = false;
				x_b_Initialized = false;

				while (!x_b_Abort && !x_b_Initialized)
				{
					try
					{
						var sWcfHostname = OMClient.Properties.Settings.Default.sWcfHostName;
						var i32Port = OMClient.Properties.Settings.Default.i32WcfPort;

						// The same rule as for the database applies: a missing host, a
						// non-positive port or a retry forces the dialog.
						if (string.IsNullOrEmpty(sWcfHostname) || (i32Port <= 0) || x_b_RepeatNecessary)
						{
							// Application needs communication parameters
							DialogResult configurationResult = new ConfigurationClientServerCommunicationForm(sWcfHostname, i32Port).ShowDialog();
							if (configurationResult != DialogResult.OK) return;

							sWcfHostname = OMClient.Properties.Settings.Default.sWcfHostName;
							i32Port = OMClient.Properties.Settings.Default.i32WcfPort;
						}

						// Initialize Communication object with the communication server
						WcfQueryServer.Instance.Init(sWcfHostname, i32Port);

						x_b_RepeatNecessary = false;
						x_b_Initialized = true;
					} catch (Exception ex)
					{
						// Communication setup failed
						var sbMessage = new StringBuilder();
                        sbMessage.AppendLine(Resources.UnableToEstablishCommunicationToMonitoring);
						sbMessage.AppendLine(ex.Message);
						DialogResult result = MessageBox.Show(sbMessage.ToString(), Resources.Error, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
						switch (result)
						{
							case DialogResult.Cancel:
								x_b_RepeatNecessary = false;
								x_b_Abort = true;
								break;

							case DialogResult.Retry:
								x_b_RepeatNecessary = true;
								x_b_Abort = false;
								break;

							default:
								x_b_RepeatNecessary = false;
								x_b_Abort = true;
								break;
						}
					}
				}

				if (x_b_Abort) return;


				// Create a new DbUser object
				var dbUser = new AccessData();

				x_b_RepeatNecessary = true;
				x_b_Abort = false;

				// Because dbUser is passed with ref, the Login constructor can replace the
				// instance that is later handed to Main.
				var frmLogin = new Login(ref dbUser);

				do
				{
					// Get login data from user
					DialogResult resultLogin = frmLogin.ShowDialog();
					// OK ends the loop with success, Cancel ends it with Abort, and No asks
					// whether to retry. Any other result leaves RepeatNecessary true, so the
					// dialog is shown again.
					switch (resultLogin)
					{
						case DialogResult.OK:
							x_b_RepeatNecessary = false;
							break;

						case DialogResult.Cancel:
							x_b_RepeatNecessary = false;
							x_b_Abort = true;
							break;

						case DialogResult.No:
							switch (MessageBox.Show(Resources.LoginFailed, Resources.Login, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning))
							{
								case DialogResult.Retry:
									x_b_RepeatNecessary = true;
									x_b_Abort = false;
									break;

								case DialogResult.Cancel:
									x_b_RepeatNecessary = false;
									x_b_Abort = true;
									break;
							}
							break;
					}
				} while (x_b_RepeatNecessary);

				// Only the Cancel paths set Abort, so reaching here without it means the login
				// succeeded.
				if (!x_b_Abort)
					Application.Run(new Main(dbUser));
			} catch (Exception ex)
			{
				// This catches any exception the stage loops do not handle. The full text is shown
				// with the HelpLink as the caption, and then Main returns.
				MessageBox.Show(ex.ToString(), ex.HelpLink);
			}
		}
	}
}
