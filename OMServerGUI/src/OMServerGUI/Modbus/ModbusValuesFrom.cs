/*
 * Shows a fixed dialog in which the user picks one device family by radio button, then reads that
 * choice back as an E_DEV_TYP. On load it sets the icon and the DS300 button's label from NAMING,
 * and shows any failure in a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OMServerGUI.XML;
using OMServerGUI.Properties;
using ZallaLin;
using GaldeRio = ZallaLin.GaldeRio;

namespace OMServerGUI.Modbus
{
    public partial class ModbusValuesFrom : Form
    {
        public ModbusValuesFrom()
        {
            InitializeComponent();
        }
      
        private void ModbusValuesFrom_Load(object sender, EventArgs e)
        {
            try
            {
                this.Icon = NAMING.ICON;
                this.rbDeviceDS300.Text = NAMING.DEVICE_DS300;                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public GaldeRio.E_DEV_TYP GetDeviceTyp()
        {
            // DS300 is the result if no button is checked; otherwise the last checked button in
            // the order below decides.
            GaldeRio.E_DEV_TYP eDevTyp = GaldeRio.E_DEV_TYP.DS300;
            if(this.rbDeviceDS300.Checked)
            {
                eDevTyp = GaldeRio.E_DEV_TYP.DS300;
            }
            if (this.rbDeviceOther.Checked)
            {
                eDevTyp = GaldeRio.E_DEV_TYP.OTHER;
            }
            if (this.rbVA5xx.Checked)
            {
                eDevTyp = GaldeRio.E_DEV_TYP.VA5xx;
            }
            return eDevTyp;
        }


    }
}
