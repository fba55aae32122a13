using System;
using System.Windows.Forms;
using OMClient.Properties;
using OMClient.XML;
using ZallaLin.Access;
using ZallaLin.DB;

namespace OMClient
{
    /// <summary>
    /// Asks for a user name and password and checks them against the user table of the database
    /// (DbHandler.GetAccessData). Closes with OK for a valid user, after filling the AccessData it
    /// was given; No for a failed login; Cancel when cancelled.
    /// </summary>
    public partial class Login : ZallaLin.Forms.RestorableForm
    {
        #region Fields
        /// <summary>
        /// The caller's instance, filled on a successful login.
        /// </summary>
        private readonly AccessData _access;
        #endregion

        #region Constructor
        public Login(ref AccessData access)
        {
            InitializeComponent();
            _access = access;
        }
        #endregion

        #region Event Handling
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The stored password is compared case-sensitively; the caller's data is changed
                // only for a valid user.
                AccessData access = new AccessData();
                if (DbHandler.Instance.GetAccessData(txtUserName.Text, ref access) && string.Equals(access.user.sPassword, txtPassword.Text, StringComparison.Ordinal))
                {
                    _access.user = access.user;
                    _access.area = access.area;
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    DialogResult = DialogResult.No;
                }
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

        private void Login_VisibleChanged(object sender, EventArgs e)
        {
            // Each showing starts in the user name, or in the password once a name is given.
            if (Visible)
            {
                ActiveControl = txtUserName.Text.Length == 0 ? (Control)txtUserName : txtPassword;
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
