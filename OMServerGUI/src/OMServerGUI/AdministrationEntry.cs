using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OMServerGUI.Properties;
using OMServerGUI.XML;

namespace OMServerGUI
{
    /// <summary>
    /// Small dialog of the main window for an area, device, value or user: a name and a description,
    /// and where the entry has them a password, a number (access level, Modbus ID) and a choice (area).
    /// Rows that are not shown take no room.
    /// </summary>
    public partial class AdministrationEntry : Form
    {
        #region Constructor
        /// <param name="sTitle">Caption of the dialog.</param>
        /// <param name="sName">Name shown for editing; null hides the name.</param>
        /// <param name="sDescription">Description shown for editing; null hides the description.</param>
        public AdministrationEntry(string sTitle, string sName, string sDescription)
        {
            InitializeComponent();
            Text = sTitle;
            txtName.Text = sName;
            lblName.Visible = txtName.Visible = sName != null;
            txtDescription.Text = sDescription;
            lblDescription.Visible = txtDescription.Visible = sDescription != null;
        }
        #endregion

        #region Properties
        public string sName
        {
            get { return txtName.Text.Trim(); }
        }

        public string sDescription
        {
            get { return txtDescription.Text.Trim(); }
        }

        public string sPassword
        {
            get { return txtPassword.Text; }
        }

        public int i32Number
        {
            get { return (int)numUpDownNumber.Value; }
        }

        /// <summary>
        /// Key of the chosen entry of ShowChoice.
        /// </summary>
        public int i32Choice
        {
            get { return ((KeyValuePair<int, string>)cbChoice.SelectedItem).Key; }
        }

        /// <summary>
        /// The name can be seen but not changed (a user's name is its key).
        /// </summary>
        public bool xIsNameReadOnly
        {
            set { txtName.ReadOnly = value; }
        }
        #endregion

        #region Methods
        public void ShowPassword(string sPassword)
        {
            lblPassword.Visible = txtPassword.Visible = true;
            txtPassword.Text = sPassword;
        }

        public void ShowNumber(string sLabel, int i32Min, int i32Max, int i32Value)
        {
            lblNumber.Visible = numUpDownNumber.Visible = true;
            lblNumber.Text = sLabel;
            numUpDownNumber.Minimum = i32Min;
            numUpDownNumber.Maximum = i32Max;
            numUpDownNumber.Value = i32Value;
        }

        /// <summary>
        /// Shows a list to choose from (key and text); i32Selected is chosen first, else the first entry.
        /// </summary>
        public void ShowChoice(string sLabel, IEnumerable<KeyValuePair<int, string>> choices, int i32Selected)
        {
            lblChoice.Visible = cbChoice.Visible = true;
            lblChoice.Text = sLabel;
            cbChoice.Items.AddRange(choices.Cast<object>().ToArray());
            cbChoice.SelectedItem = choices.FirstOrDefault(x => x.Key == i32Selected);
            if (cbChoice.SelectedIndex < 0 && cbChoice.Items.Count > 0)
            {
                cbChoice.SelectedIndex = 0;
            }
        }
        #endregion

        #region Event Handling
        private void AdministrationEntry_Load(object sender, EventArgs e)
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
