using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using OMClient.Properties;
using OMClient.XML;

namespace OMClient
{
    /// <summary>
    /// The about box: logo, product name and version, manufacturer with address and web address
    /// (from the XML settings of the administrator).
    /// </summary>
    public partial class InfoAbout : ZallaLin.Forms.RestorableForm
    {
        #region Constructor
        public InfoAbout()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handling
        private void InfoAbout_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = NAMING.ICON;
                Text = NAMING.PRODUCT;
                lblProduct.Text = NAMING.PRODUCT + " " + Assembly.GetExecutingAssembly().GetName().Version;
                lblManufacturer.Text = NAMING.MANUFACTURER;
                lblAddress.Text = NAMING.MANUFACTURER_ADR;
                linkUrl.Text = NAMING.MANUFACTURER_URL;
                // Read through a stream: the path is built with '\\' (see NAMING), which only the
                // managed file API maps under Mono (MONO_IOMAP), not GDI+.
                picLogo.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(NAMING.IMAGE)));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void linkUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(linkUrl.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
