using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using ZallaLin;
using GaldeRio = ZallaLin.GaldeRio;
using OMServerGUI.XML;
using OMServerGUI.Properties;
using ZallaLin.Forms;

namespace OMServerGUI.Modbus
{
    public partial class AutoDetectDevice  : RestorableForm
    {
        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_SearchAll")]
        // Returns RetValue.
        private extern static UInt32 ZN_SearchAll();
        
        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_Search")]
        // Returns RetValue.
        private extern static UInt32 ZN_Search([MarshalAs(UnmanagedType.LPStr)] string szip);
        
        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_GetSearchDev")]
        // Returns RetValue
        private extern static UInt32 ZN_GetSearchDev(ref Byte szip, ref Byte szver, ref Byte szmac, ref Byte pdevtype, ref Byte pipmode, ref Int32 ptcpport);

        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_GetDevInfoUDPbyIP")]
        // Returns RetValue
        private extern static UInt32 ZN_GetDevInfoUDPbyIP([MarshalAs(UnmanagedType.LPStr)] string szip, Byte devtype);

        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_GetDevConfigUDP")]
        // Returns RetValue
        private extern static UInt32 ZN_GetDevConfigUDP([MarshalAs(UnmanagedType.LPStr)] string szname, ref Byte szval);

        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_ResetModifyConfigUDP")]
        // Returns RetValue
        private extern static UInt32 ZN_ResetModifyConfigUDP();

        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_SetModifyConfigUDP")]
        // Returns RetValue
        private extern static UInt32 ZN_SetModifyConfigUDP([MarshalAs(UnmanagedType.LPStr)] string szname, [MarshalAs(UnmanagedType.LPStr)] string szval);

        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_ModifyDevUDPbyIP")]
        // Returns RetValue
        private extern static UInt32 ZN_ModifyDevUDPbyIP([MarshalAs(UnmanagedType.LPStr)] string szip,
                                    [MarshalAs(UnmanagedType.LPStr)] string szpwd, Byte devtype);

        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_LoginTCP")]
        // Returns RetValue 
        private extern static UInt32 ZN_LoginTCP(Byte devtype, [MarshalAs(UnmanagedType.LPStr)] string szip, Int32 port, [MarshalAs(UnmanagedType.LPStr)] string szpwd);

        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_GetDevConfigTCP")]
        // Returns RetValue
        private extern static UInt32 ZN_GetDevConfigTCP([MarshalAs(UnmanagedType.LPStr)] string szname, ref Byte szval);

        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_ModifyDevConfigTCP")]
        // Returns RetValue
        private extern static UInt32 ZN_ModifyDevConfigTCP([MarshalAs(UnmanagedType.LPStr)] string szname, [MarshalAs(UnmanagedType.LPStr)] string szval);

        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_ResetDevTCP")]
        // Returns RetValue
        private extern static UInt32 ZN_ResetDevTCP();

        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_ExitTCP")]
        // Returns RetValue
        private extern static UInt32 ZN_ExitTCP();
       
        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_SendCmd")]
        // Returns RetValue
        private extern static uint ZN_SendCmd(             Byte devtype, [MarshalAs(UnmanagedType.LPStr)] string szip, int port, 
                                                                        [MarshalAs(UnmanagedType.LPStr)] string szname, 
                                                                        [MarshalAs(UnmanagedType.LPStr)] string szval, 
                                                                        Byte budp); 

        /// <summary>
        /// Opens a connection and returns a handle that the I/O calls take as hd.
        /// </summary>
        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_TCPInit")]
        // Returns hd
        // Creates a device connection, 
        // a connecting socket object, in which TCP operated for socket protocol is encapsuled. It returns hd while success.
        // "0" while failed.
        private extern static UInt32 ZN_TCPInit([MarshalAs(UnmanagedType.LPStr)] string szip, Int32 port);

        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_GetAD")]
        // Returns RetValue...
        // In which hd is the device connection , padc0 & padc1 are analog I/O pins. It returns 0 while success.
        private extern static UInt32 ZN_GetAD(UInt32 hd, ref Int32 padc0, ref Int32 padc1);

        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_GetIO")]
        // Returns RetValue
        // In which hd is the device connection , pdirection is mask bit for IO direction, and pelevel is mask bit of IO I/O. 
        // It returns mask bit of direction in pdirection, and mask bitt of level in pelevel. It returns 0 while success. 
        private extern static UInt32 ZN_GetIO(UInt32 hd, ref Byte pdirection, ref Byte pelevel);

        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_SetIODir")]
        // Returns RetValue
        // In which hd is the device connection , and pdirection is mask bit of directions. 1 is as output , and 0 as input. 
        // Sets function for IO pins direction. 
        // IO0 = 0x01, IO1 = 0x02...It returns 0 while success. 
        private extern static UInt32 ZN_SetIODir(UInt32 hd, Byte dir);

        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_GetIOLevel")]
        // Returns RetValue
        // In which hd is the device connection , and pdirection is mask bit of directions. 1 is as output , and 0 as IIO I/O. 
        // Sets IIO level. IO0 = 0x01, IO1 = 0x02.... 
        // It returns 0 while success. 
        private extern static UInt32 ZN_GetIOLevel(UInt32 hd, Byte level);

        [DllImport("ZNetAdv.dll", EntryPoint = "ZN_TCPUninit")]
        // Returns RetValue
        // Destroys existing device connection return 0 while failing.
        private extern static UInt32 ZN_TCPUninit(UInt32 hd);

        /// <summary>
        /// This table maps the device type code reported by the search to a display name. Codes
        /// missing from it are shown as the plain number. GetDeviceType compares these names, so
        /// changing a name changes which type is detected.
        /// </summary>
        private T_ZN_DEVICE[] _zndev = 
        {
            new T_ZN_DEVICE(1,"ZNE-100"),
            new T_ZN_DEVICE(2,"ZNE-100T"),
            new T_ZN_DEVICE(3,"ZNE-10"),
            new T_ZN_DEVICE(4,"ZNE-200T"),
            new T_ZN_DEVICE(5,"NETCOM-10"),
            new T_ZN_DEVICE(6,"ZNE-200"),
            new T_ZN_DEVICE(7,"ZNE-10T"),
            new T_ZN_DEVICE(8,"ZNE-100TI"),
            new T_ZN_DEVICE(9,"NETCOM-BASIC"),
            new T_ZN_DEVICE(17,"CANET-E"),
            new T_ZN_DEVICE(18,"CANET-100"),
            new T_ZN_DEVICE(19,"CANET-200"),
            new T_ZN_DEVICE(20,"CANET-100T"),
            new T_ZN_DEVICE(21,"CANET-200T"),
            new T_ZN_DEVICE(32,"ZNE-300T"),
            new T_ZN_DEVICE(34,"ZNE-100TL"),
            new T_ZN_DEVICE(35,NAMING.DEVICE_DS300),
            new T_ZN_DEVICE(40,"MPORT-100"),
            new T_ZN_DEVICE(48,"NETCOM-400"),
            new T_ZN_DEVICE(49,"NETCOM-400SEF"),
            new T_ZN_DEVICE(56,"NETCOM-200"),
            new T_ZN_DEVICE(64,"NETCOM-800"),
            new T_ZN_DEVICE(200,NAMING.DEVICE_DS500),
            new T_ZN_DEVICE(201,NAMING.DEVICE_DS400),
            new T_ZN_DEVICE(202,NAMING.SENS_VA5xx),
            new T_ZN_DEVICE(203,NAMING.SENS_PC400),
            new T_ZN_DEVICE(204,NAMING.DEVICE_DS550),
            new T_ZN_DEVICE(206,NAMING.DEVICE_DS450)
            };


        public AutoDetectDevice()
        {
            try
            {
                InitializeComponent();
                // Shows the result of the previous search straight away. The array is null until a
                // dialog has been closed once.
                if (_aDestination != null && _aDestination.Length > 0)
                {
                    listViewDevices.Items.AddRange(_aDestination);
                    listViewDevices.Refresh();
                }
            }
            catch (Exception e)
            {

                MessageBox.Show(e.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Pairs a numeric device type code with the name shown in the list.
        /// </summary>
        private struct T_ZN_DEVICE
        {
            private int _i32Type;
            private string _sDeviceType;

            public T_ZN_DEVICE(int i32Type, string sDeviceType)
            {
                _i32Type = i32Type;
                _sDeviceType = sDeviceType;
            }

            public int i32Type
            {
                get { return _i32Type; }
            }
            public string sDeviceType
            {
                get { return _sDeviceType; }
            }
        }

        private void ClearDevices()
        {
            listViewDevices.Items.Clear();
        }

        /// <summary>
        /// Returns the name of the first entry whose code matches. When no entry matches, it
        /// returns the decimal code, for example "99".
        /// </summary>
        private string GetDevType(Byte bDevType)
        {
            string sTyp = string.Empty;
            int iIndex = 0;

            foreach (T_ZN_DEVICE ta in _zndev)
            {
                if (bDevType == _zndev[iIndex].i32Type)
                {
                    sTyp = _zndev[iIndex].sDeviceType;
                    break;
                }
                iIndex++;
            }
            if (sTyp == string.Empty)
            {
                sTyp = bDevType.ToString();
            }
            return sTyp;
        }

        private void EnableActionFields()
        {
            btnCancel.Enabled = true;
            btnOK.Enabled = true;
        }
        private void DisableActionFields()
        {
            btnCancel.Enabled = false;
            btnOK.Enabled = false;
        }


        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                string sIP;
                // Only the first byte of each buffer is passed by reference, so the native side
                // writes into the array from that byte on. The lengths of 20 and 30 bytes limit
                // how much text it can write without going past the end of the array.
                Byte[] szip = new Byte[20];
                Byte[] szver = new Byte[20];
                Byte[] szmac = new Byte[30];
                Byte bDevType = 0;
                Byte bIPMode = 0;
                Int32 i32Port=0;

                ClearDevices();
                // OK and Cancel stay disabled during the blocking search, and they are enabled
                // again only when the search succeeds.
                DisableActionFields();

                ZN_SearchAll();
                for (int i = 0; i < 200; i++)
                {
                    // ZN_GetSearchDev is called in a loop while it returns 1, and each pass fills
                    // the buffers with one device. The outer loop polls 200 times with a 10 ms
                    // sleep, which gives devices about two seconds in total to answer
                    // ZN_SearchAll. Each answer becomes one list row.
                    while (1 == ZN_GetSearchDev(ref szip[0], ref szver[0], ref szmac[0], ref bDevType, ref bIPMode, ref i32Port))
                    {
                        // The buffers are reused and are not cleared between devices, so each text
                        // is cut at its first NUL; what follows may be left from an earlier, longer one.
                        sIP = Encoding.Default.GetString(szip).Split('\0')[0];

                        ListViewItem lvi = listViewDevices.Items.Add(sIP);
                        lvi.SubItems.Add(GetDevType(bDevType));
                        string sMac = Encoding.Default.GetString(szmac).Split('\0')[0];
                        lvi.SubItems.Add(sMac);
                  }
                    Thread.Sleep(10);
                }
                EnableActionFields();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        /// <summary>
        /// Returns the IP text of the selected row, or an empty string when no row is selected.
        /// </summary>
        public string GetSelectedDevice()
        {
            if (listViewDevices.SelectedItems.Count>0)
            {
                return listViewDevices.SelectedItems[0].Text;
            }
            return string.Empty;
        }

        /// <summary>
        /// Reads the type column of the selected row. If nothing is selected or the name is not
        /// recognised, it falls back to DS300. DS400 and DS500 both map to OTHER (DS400/DS500).
        /// </summary>
        public GaldeRio.E_DEV_TYP GetDeviceType()
        {
            GaldeRio.E_DEV_TYP e_TYP = GaldeRio.E_DEV_TYP.DS300;
            if (listViewDevices.SelectedItems.Count > 0)
            {
                if (listViewDevices.SelectedItems[0].SubItems[1].Text == NAMING.DEVICE_DS300)
                {
                    e_TYP = GaldeRio.E_DEV_TYP.DS300;
                }
                if (listViewDevices.SelectedItems[0].SubItems[1].Text == NAMING.DEVICE_DS400)
                {
                    e_TYP = GaldeRio.E_DEV_TYP.OTHER;
                }
                if (listViewDevices.SelectedItems[0].SubItems[1].Text == NAMING.DEVICE_DS500)
                {
                    e_TYP = GaldeRio.E_DEV_TYP.OTHER;       // DS500 is identical with DS4xx
                }
                if (listViewDevices.SelectedItems[0].SubItems[1].Text == NAMING.SENS_VA5xx)
                {
                    e_TYP = GaldeRio.E_DEV_TYP.VA5xx;
                }
            }
            return e_TYP;

        }

        public void Save()
        {
            // Each row is cloned because a ListViewItem can belong to only one ListView. The
            // originals go away when this form is disposed.
            _aDestination = new ListViewItem[listViewDevices.Items.Count];

            for (int i = 0; i < listViewDevices.Items.Count; i++)
            {
                _aDestination[i] = listViewDevices.Items[i].Clone() as ListViewItem;
            }
        }

        /// <summary>
        /// This field is static, so the saved rows outlive the dialog instance. The next instance
        /// fills its list from them in the constructor.
        /// </summary>
        private static System.Windows.Forms.ListViewItem[] _aDestination;


        /// <summary>
        /// Saves on every close, whether the user pressed OK or Cancel, so the list is always
        /// remembered.
        /// </summary>
        private void AutoDetectDevice_FormClosed(object sender, FormClosedEventArgs e)
        {
            Save();
        }

        private void AutoDetectDevice_Load(object sender, EventArgs e)
        {
            try
            {
                this.Icon = NAMING.ICON;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
