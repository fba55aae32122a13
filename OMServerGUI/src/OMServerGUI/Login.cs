using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using OMServerGUI.Properties;
using OMServerGUI.XML;
using ZallaLin;

namespace OMServerGUI
{
    /// <summary>
    /// Asks for a user name and password and checks them against the `user` table of the configured
    /// database. Closes with OK for a valid user, No for a failed login, Cancel when cancelled.
    /// It has its own connection, since the program shows it before DbHandler is initialised.
    /// </summary>
    public partial class Login : ZallaLin.Forms.RestorableForm
    {
        #region Constructor
        public Login()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// True if the user exists and the password is the stored one (compared case-sensitively).
        /// </summary>
        private static bool IsValidUser(string sUserName, string sPassword)
        {
            string sHostName = string.Empty, sDbName = string.Empty, sUsername = string.Empty, sDbPassword = string.Empty;
            int i32Port = 0, i32Interval = 0, i32Factor = 0;
            ConfigXML.ReadDbConfig(ref sHostName, ref i32Port, ref sDbName, ref sUsername, ref sDbPassword, ref i32Interval, ref i32Factor);

            using (MySqlConnection connection = new MySqlConnection("SERVER=" + sHostName + ";PORT=" + i32Port + ";DATABASE=" + sDbName +
                ";UID=" + sUsername + ";PASSWORD=" + sDbPassword + ";CharSet = utf8;"))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand("SELECT `password` FROM `user` WHERE `name` = @name", connection);
                command.Parameters.AddWithValue("@name", sUserName);
                object oPassword = command.ExecuteScalar();
                return oPassword != null && string.Equals(Convert.ToString(oPassword), sPassword, StringComparison.Ordinal);
            }
        }
        #endregion

        #region Event Handling
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = IsValidUser(txtUserName.Text, txtPassword.Text) ? DialogResult.OK : DialogResult.No;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.No;
            }
            finally
            {
                txtPassword.Text = string.Empty;
            }
        }

        private void Login_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = NAMING.ICON;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
