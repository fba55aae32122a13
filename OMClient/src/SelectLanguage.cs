using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using OMClient.Properties;
using OMClient.XML;

namespace OMClient
{
    /// <summary>
    /// Lets the user pick the language of the program among the neutral cultures; the current UI
    /// culture is preselected. Culture is the choice after OK.
    /// </summary>
    public partial class SelectLanguage : ZallaLin.Forms.RestorableForm
    {
        #region Constructor
        public SelectLanguage()
        {
            InitializeComponent();

            var cultures = new List<KeyValuePair<CultureInfo, string>>();
            foreach (CultureInfo cInfo in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
            {
                if (cInfo.Name != string.Empty)
                {
                    cultures.Add(new KeyValuePair<CultureInfo, string>(cInfo, cInfo.NativeName));
                }
            }
            cultures.Sort((x, y) => string.Compare(x.Value, y.Value, StringComparison.OrdinalIgnoreCase));
            // With the form's binding context the list is bound at once, so the current language can be selected here.
            cbLanguages.BindingContext = BindingContext;
            cbLanguages.DataSource = new BindingSource(cultures, null);
            cbLanguages.DisplayMember = "Value";
            cbLanguages.ValueMember = "Key";
            CultureInfo current = CultureInfo.CurrentUICulture.IsNeutralCulture ? CultureInfo.CurrentUICulture : CultureInfo.CurrentUICulture.Parent;
            cbLanguages.SelectedIndex = cultures.FindIndex(pair => pair.Key.Name == current.Name);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The chosen culture; null if none is selected.
        /// </summary>
        public CultureInfo Culture
        {
            get { return cbLanguages.SelectedValue as CultureInfo; }
        }
        #endregion

        #region Event Handling
        private void SelectLanguage_Load(object sender, EventArgs e)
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
