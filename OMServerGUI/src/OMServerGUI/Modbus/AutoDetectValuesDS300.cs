/*
 * Reads display value definitions from every DS300 device listed in the database over Modbus TCP.
 * It shows them in a list grouped by device, and the caller can take the selected definition from
 * it. btnSearch_Click fetches the devices and connects to each one in turn. For each device it
 * reads the display count and then one eight-register block per display, decodes the block with
 * SetData, and adds a list row and a MODBUS_DATA entry in step. The static _data list and
 * _aDestination array outlive the form: on close, Save copies the rows into _aDestination, and the
 * next instance's constructor rebuilds the list from them without a new search.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ZallaLin.DB;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Linq;
using ZallaLin;
using ZallaLin.Extensions;
using Modbus.Device;
using ZallaLin.GaldeRio;

namespace OMServerGUI.Modbus
{
    using ZallaLin.Forms;

    public partial class AutoDetectValuesDS300 : RestorableForm
    {
        /// <summary>
        /// Refills the list from the rows saved by the last closed instance, if any.
        /// </summary>
        public AutoDetectValuesDS300()
        {
            InitializeComponent();

            btnCancel.Enabled = true;
            btnOK.Enabled = true;

            if ((_aDestination != null) && (_aDestination.Length > 0))
            {
                var grpList = from item
                                  in _aDestination.Cast<ListViewItem>()
                              select item.Group;

                // Groups the saved rows' groups by name and keeps the first of each, giving one
                // group per device in first-seen order.
                var grpListUnique = from grp
                                        in from item
                                               in grpList
                                           group item by item.Name
                                    select grp.First();

                foreach (var mgroup in grpListUnique)
                {
                    ListViewGroup group = listViewValues.Groups.Add(mgroup.Name, mgroup.Header);

                    // Takes the saved rows of this group in their saved order, so the rebuilt rows
                    // keep the order in which they were added alongside _data.
                    var items = from item
                                   in _aDestination.Cast<ListViewItem>()
                                where item.Group.Name == mgroup.Name
                                select item;

                    foreach (ListViewItem mitem in items)
                    {
                        ListViewItem item = listViewValues.Items.Add(mitem.Text);

                        // Starts at 1 because sub-item 0 is the item's own Text, which Items.Add
                        // has already copied.
                        for (int i = 1; i < mitem.SubItems.Count; i++)
                        {
                            item.SubItems.Add(mitem.SubItems[i].Text);    
                        }
                        
                        item.Group = group;    
                    }    
                }

                listViewValues.Refresh();
            }
        }

        #region Definition einer MODBUS Value

        /// <summary>
        /// One decoded display definition. sDevice holds the group header text of its device, and
        /// i32NrDisplay counts from 1.
        /// </summary>
        public struct MODBUS_DATA
        {
            public string sDevice;
            public int i32NrDisplay;

            public E_UNIT_IDX eUnit;
            public E_DISPL_VAL_DATA_TYPE eDataType;
            public E_POINT_POSITION ePointPos;
            public Int32 i32DisplayPage;
            public Int32 i32DisplayLine;
            public E_CHANNEL_TYPE eChannel;
        }

        #endregion

        #region Konstanten für die Datenkommunikation

        /// <summary>
        /// Serves both as the register distance between consecutive display blocks and as the
        /// number of registers read per display. For example, display i = 2 reads registers 16 to
        /// 23.
        /// </summary>
        private const Int32 _i32BytesPerDaDataset = 8;

        #endregion

        #region MODBUS TCP Client
        private TcpClient _client;
        private ModbusIpMaster _master;
        #endregion

        #region Globale Parameter

        // a) Gefundene Displaywerte
        private static List<MODBUS_DATA> _data = new List<MODBUS_DATA>();

        /// <summary>
        /// Static, so the rows survive the closing of the form; it stays null until the first
        /// instance has closed.
        /// </summary>
        private static ListViewItem[] _aDestination = null;

        #endregion

        #region Dienste

        //Löscht alle Anzeigewerte innerhalb der Liste
        private void ClearValues()
        {
            // Clears the static data and the list together, so that list row indices and _data
            // positions stay aligned.
            _data.Clear();

            listViewValues.Items.Clear();

            listViewValues.Groups.Clear();
        }

        /// <summary>
        /// Stellt die Verbindung zum Modbustcpip-Server her
        /// </summary>
        private Boolean Connect(string sIp)
        {
            Boolean bRtn = false;
            try
            {
                if (sIp == "0.0.0.0")
                {
                    return false;
                }
                // Create a TCP/IP client socket. 
                // sIp is the host running the server application. 
                _client = new TcpClient(sIp, 502);

                //Create Modbus master
                _master = ModbusIpMaster.CreateIp(_client);
                // A Modbus read that gets no answer within 5000 ms throws, and btnSearch_Click
                // catches that exception.
                _master.Transport.ReadTimeout = 5000; 

                bRtn = true;
            }
            catch (Exception)
            {
                // If opening the socket fails, a message is shown and false is returned; the
                // caller then moves on to the next device.
                string sText = string.Format("The device with IP-Address: {0} could not be connected." +
                               "\n\rPlease check the device configuration or try again in one minute.", sIp);
                MessageBox.Show(sText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return bRtn;
        }

        /// <summary>
        /// Trennt die Verbindung zum Modbustcpip-Server 
        /// </summary>
        private void Disconnect()
        {
            // Only the socket is closed; _client and _master keep their references until the next
            // Connect replaces them.
            if (_client != null)
            {
                _client.Close();
            }
        }

        /// <summary>
        /// Decodes one eight-register block. Register 2 is the data type, 3 the unit, 4 the point
        /// position and 6 the display page. Register 7 packs the line number in its low byte and a
        /// channel letter in its high byte. Registers 0, 1 and 5 are not read here.
        /// </summary>
        private void SetData(UInt16[] ai16Data, ref MODBUS_DATA data)
        {
            data.eDataType = (E_DISPL_VAL_DATA_TYPE)System.Convert.ToInt32(ai16Data[2]);
            data.eUnit = (E_UNIT_IDX)ai16Data[3];
            data.ePointPos = (E_POINT_POSITION)ai16Data[4];
            data.i32DisplayPage = ai16Data[6];
            data.i32DisplayLine = (int)(ai16Data[7] & 0xFF);

            switch ((char)((ai16Data[7] & 0xFF00) >> 8))
            {
                case 'E':
                    data.eChannel = E_CHANNEL_TYPE.CHANNEL_E;
                    break;
                case 'F':
                    data.eChannel = E_CHANNEL_TYPE.CHANNEL_F;
                    break;
                case 'G':
                    data.eChannel = E_CHANNEL_TYPE.CHANNEL_G;
                    break;
                case 'I':
                    data.eChannel = E_CHANNEL_TYPE.CHANNEL_I;
                    break;
                default:
                    data.eChannel = E_CHANNEL_TYPE.CHANNEL_UNDEF;
                    break;
            }
        }

        private void EnableActionFields()
        {
            btnCancel.Enabled = true;
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Paired with EnableActionFields, which both the normal end and the catch block of
        /// btnSearch_Click call.
        /// </summary>
        private void DisableActionFields()
        {
            // a) Aktionsfelder deaktivieren
            btnCancel.Enabled = false;
            btnOK.Enabled = false;
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Rebuilds the whole list and _data from scratch by querying every DS300 device again.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                int iGroup = 0;

                // a) Aktionsfelder deaktivieren
                DisableActionFields();
                Boolean bConnect;

                // b) Werte löschen
                ClearValues();
                 
                // One row per device, with the areaName, deviceName, IPAddress and modbusID
                // columns read below.
                DataTable tbl = DbHandler.Instance.GetDeviceWithAreaName(E_DEV_TYP.DS300);
                foreach (DataRow row in tbl.Rows)
                {
                    // The IPAddress column holds the IPv4 address as an Int32, which is converted
                    // to dotted text for connecting and for the header.
                    string sIp = IpUtils.Int32IPv4ToDottedDecimalString(System.Convert.ToInt32(row["IPAddress"]));

                    string sDevice = string.Format("{0} - {1} {2}:{3} ModbusID: {4}", row["areaName"], row["deviceName"],
                                                    sIp, 502, row["modbusID"]);
                    // Group keys are a running counter ("0", "1", ...). The group is created
                    // before the address check, so a device without an address still appears as an
                    // empty header.
                    ListViewGroup group = listViewValues.Groups.Add((iGroup++).ToString(), sDevice);
                    
                    // An address of 0 skips the device after its group has been created.
                    if (System.Convert.ToInt32(row["IPAddress"]) == 0)
                    {
                        continue;
                    }

                    Byte ModbusID = System.Convert.ToByte(row["ModbusID"]);
                    // b) Forderung der gesamten Anzahl an Displays für das Gerät
                    bConnect = Connect(sIp);
                    if (!bConnect) //Verbindung konnte nicht hergestellt werden!
                    {
                        // Clears any socket left from an earlier device before moving on to the
                        // next row.
                        Disconnect();
                        EnableActionFields(); 
                        continue;
                    }

                    Int32 u32NrOfDisplay;
                    
                    try
                    {
                        // The first command entry of ModbusDef300 gives the register range of the
                        // display count, and the first register of the reply is taken as that
                        // count.
                        u32NrOfDisplay = _master.ReadHoldingRegisters(ModbusID, ModbusDef300.Cmd[0].u16Address, ModbusDef300.Cmd[0].bLen)[0];
                    }
                    catch (Exception)
                    {
                        string sText = string.Format("The device with IP-Address: {0} and Modbus-ID: {1} could not be connected." +
                               "\n\rPlease check the device configuration. Auto-Detection is aborted!", sIp, ModbusID);

                        MessageBox.Show(sText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand); 
                        Disconnect();
                        EnableActionFields(); 
                        // Only this device is given up; the loop continues with the next row.
                        continue;
                    }

                    // A count of 0 or less adds no rows, so the device's group stays empty.
                    for (int i = 0; i < u32NrOfDisplay; i++)
                    {
                        MODBUS_DATA data = new MODBUS_DATA();
                        
                        // f) Lese die Daten für den Einzelnen Wert
                        UInt16[] ai16Data = _master.ReadHoldingRegisters(ModbusID, (UInt16)(i * _i32BytesPerDaDataset), _i32BytesPerDaDataset);

                        // The display number counts from 1 and is also the text of the first
                        // column.
                        Int32 ai32Cnt = i + 1;
                        data.i32NrDisplay = ai32Cnt;
                        data.sDevice = sDevice;

                        SetData(ai16Data, ref data);

                        // d) Darstellung in ListView
                        ListViewItem item = listViewValues.Items.Add(ai32Cnt.ToString());
                        item.SubItems.Add(data.eUnit.ToDescription());
                        item.SubItems.Add(data.eDataType.ToDescription());
                        item.SubItems.Add(data.ePointPos.ToDescription());
                        item.SubItems.Add(data.i32DisplayPage.ToString());
                        item.SubItems.Add(data.i32DisplayLine.ToString());
                        item.SubItems.Add(data.eChannel.ToDescription());
                        item.Group = group;

                        // Entries are added in the same order as the list rows, and
                        // GetSelectedValue relies on that order to map a row index to its _data
                        // entry.
                        _data.Add(data);
                    }

                    // Each device's connection is closed before the next one is opened.
                    Disconnect();
                }

                // e) Aktionsfelder aktivieren
                EnableActionFields();
            }
            catch (Exception ex)
            {
                // A failing per-display read lands here and ends the whole search, and the rows
                // read so far stay in the list.
                Disconnect();
                EnableActionFields();
                MessageBox.Show(ex.ToString(), Properties.Resources.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The function that reads the selected value definition
        /// </summary>
        /// <param name="selValue"></param>
        public bool GetSelectedValue(ref MODBUS_DATA selValue)
        {
            // a) Position des letzten markierten DS am Bildschirm
            if (listViewValues.SelectedItems.Count > 0)
            {
                // b) Die Datenstruktur für das entsprechende Bildschirmelement
                selValue = _data[listViewValues.SelectedItems[0].Index];
                return true;
            }
            else
            {
                // selValue is left unchanged when no row is selected.
                return false;
            }
        }

        private void Save()
        {
            // Clones each row so it outlives this form's ListView, then sets the group on each
            // clone explicitly, because the constructor reads back the group's Name and Header.
            _aDestination = new ListViewItem[listViewValues.Items.Count];
            for (int i = 0; i < listViewValues.Items.Count; i++)
            {
                _aDestination[i] = (listViewValues.Items[i].Clone() as ListViewItem);    
                _aDestination[i].Group = listViewValues.Items[i].Group;
            }
        }

        private void AutoDetectValues_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, whether through OK or Cancel, so the last search result is
            // always kept.
            Save();
        }

        #endregion

        private void AutoDetectValuesDS300_Load(object sender, EventArgs e)
        {
            try
            {
                // A failure here only produces a message, so the dialog still opens.
                this.Icon = XML.NAMING.ICON;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
