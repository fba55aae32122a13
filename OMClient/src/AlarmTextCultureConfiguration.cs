/*
 * Shows the neutral cultures by native name in a drop-down and exposes the chosen culture name
 * through SelectedCulture once Add closes the dialog with OK; the window's restore state is bound
 * to settings that are saved on close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using OMClient.XML;

namespace OMClient
{
    public partial class AlarmTextCultureConfiguration : ZallaLin.Forms.RestorableForm
    {
        public string SelectedCulture
        {
            // Every item is a pair from the bound list, so the cast holds; Key is the culture
            // name, not the native name that is displayed.
            get { return ((KeyValuePair<string, string>)cbCultures.SelectedItem).Key; }
        }
        
        public AlarmTextCultureConfiguration()
        {
            InitializeComponent();

            var dict = new List<KeyValuePair<string, string>>();
            // Only neutral cultures are listed, so the choice is a language name without a region.
            var cInfoAvailable = CultureInfo.GetCultures(CultureTypes.NeutralCultures);

            foreach (var cInfo in cInfoAvailable)
                dict.Add(new KeyValuePair<string, string>(cInfo.Name, cInfo.NativeName));

            // The list is sorted by culture name, so the visible native names need not appear in
            // alphabetical order.
            dict.Sort((x, y) => x.Key.CompareTo(y.Key));
            cbCultures.DataSource = new BindingSource(dict, null);
            cbCultures.DisplayMember = "Value";
            cbCultures.ValueMember = "Key";         // Name of the culture
        }

        private void AlarmTextCultureConfiguration_FormClosed(object sender, FormClosedEventArgs e)
        {
            Properties.Settings.Default.Save();
        }

        private void AlarmTextCultureConfiguration_Load(object sender, EventArgs e)
        {
			try {
				// A failure to set the icon is shown to the user and does not stop the dialog from
				// loading.
				Icon = NAMING.ICON;
			} catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }
    }
}
