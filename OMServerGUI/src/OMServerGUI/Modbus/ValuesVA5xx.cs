/*
 * Lists, for each device row the database returns for the VA5xx type, the measured values that
 * device can provide, and lets the caller fetch the rows the user selected. For each device with a
 * nonzero stored address, it opens a Modbus TCP connection and reads an option board word from two
 * holding registers. That word picks either the bidirectional or the standard value table, and
 * pressure entries are dropped when the word lacks the pressure bit. Min/Max and Average entries
 * stay hidden unless their checkboxes are set. Each listed row is a copy of a table entry tagged
 * with the device ID and appended to selvalues in the same order as the list view items, so a
 * selected index maps straight into selvalues. Toggling either checkbox rebuilds everything,
 * including a fresh connection to each device.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaLin.DB;
using ZallaLin.Extensions;
using OMServerGUI.XML;
using OMServerGUI.Modbus;
using ZallaLin.GaldeRio;
using Modbus.Device;
using System.Net.Sockets;
using System.Linq;

using ZallaLin;

using System.Drawing;

namespace OMServerGUI.Modbus
{
    /// <summary>
    /// Show the available values and could be select some values in special cases
    /// </summary>
    public partial class ValuesVA5xx : ZallaLin.Forms.RestorableForm
    {
        /// <summary>
        /// Show the available values and could be select some values in special cases
        /// </summary>
        public ValuesVA5xx( )
        {
            // The designer controls must exist before LoadData runs, because it fills
            // listViewValues and reads both checkboxes.
            InitializeComponent();
            // LoadData disables these buttons on entry and enables them again only when it
            // finishes without an exception, so after a failed load they stay disabled despite
            // these two lines.
            btnCancel.Enabled = true;
            btnOK.Enabled = true;
            LoadData();            
        }

        // Optionboard bits
        private const uint uOptBoardPress = 0x20;
        /// <summary>
        /// Bit masks tested against the 32-bit option board word from GetOptionboard:
        /// uOptBoardBidir selects values_bi, and uOptBoardPress keeps the pressure entries. For
        /// example, 0x60 has both bits set and 0x40 only the bidirectional one.
        /// </summary>
        private const uint uOptBoardBidir = 0x40;

        /// <summary>
        /// Entries in list view order: element i describes listViewValues.Items[i], and
        /// GetSelectedValue relies on that. ClearValues resets it, and LoadData appends exactly one
        /// element per item it lists.
        /// </summary>
        VA5xxValue[] selvalues = new VA5xxValue[ ] { };
        /// <summary>
        /// Standard table of 16 entries, all with direction NO. LoadData numbers them 1 to 16 by
        /// position and fills name, unit text and register address in place; the rows it lists are
        /// copies of these entries.
        /// </summary>
        VA5xxValue[] values = new VA5xxValue[ ]{
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.VELOCITY, u16SubValue = 0, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_METRE_PER_SECOND, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 3 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.FLOW, u16SubValue = 0, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.CONSUMPTION, u16SubValue = 0, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_QUBICMETRE, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_MIXED, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.TEMPERATURE, u16SubValue = 0, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_CENTIGRADE, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.PRESSURE, u16SubValue = 0, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_BAR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.VELOCITY, u16SubValue = 1, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_METRE_PER_SECOND, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 3 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.VELOCITY, u16SubValue = 2, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_METRE_PER_SECOND, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 3 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.FLOW, u16SubValue = 1, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.FLOW, u16SubValue = 2, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.FLOW, u16SubValue = 3, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.CONSUMPTION, u16SubValue = 2, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_QUBICMETRE, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.TEMPERATURE, u16SubValue = 1, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_CENTIGRADE, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.TEMPERATURE, u16SubValue = 2, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_CENTIGRADE, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.TEMPERATURE, u16SubValue = 3, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_CENTIGRADE, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.PRESSURE, u16SubValue = 1, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_BAR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.PRESSURE, u16SubValue = 2, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_BAR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 }
                                  };

        /// <summary>
        /// Table used when the option board has the bidirectional bit. It holds 29 entries: most
        /// velocity, flow and consumption values come as a GREEN and a BLUE variant, and
        /// CONSUMPT_SUM appears only here. Positions become display numbers 1 to 29, so reordering
        /// changes the names shown.
        /// </summary>
        VA5xxValue[] values_bi = new VA5xxValue[ ]{
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.VELOCITY, u16SubValue = 0, eDir = VA5xxDef.E_VA5xxDir.GREEN    , eUnit = E_UNIT_IDX.UNIT_IDX_METRE_PER_SECOND, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 3 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.VELOCITY, u16SubValue = 0, eDir = VA5xxDef.E_VA5xxDir.BLUE    , eUnit = E_UNIT_IDX.UNIT_IDX_METRE_PER_SECOND, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 3 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.FLOW, u16SubValue = 0, eDir = VA5xxDef.E_VA5xxDir.GREEN    , eUnit = E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.FLOW, u16SubValue = 0, eDir = VA5xxDef.E_VA5xxDir.BLUE    , eUnit = E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.CONSUMPTION, u16SubValue = 0, eDir = VA5xxDef.E_VA5xxDir.GREEN    , eUnit = E_UNIT_IDX.UNIT_IDX_QUBICMETRE         , eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_MIXED, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.CONSUMPTION, u16SubValue = 0, eDir = VA5xxDef.E_VA5xxDir.BLUE    , eUnit = E_UNIT_IDX.UNIT_IDX_QUBICMETRE         , eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_MIXED, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.CONSUMPT_SUM, u16SubValue = 2, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_QUBICMETRE         , eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_MIXED, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.CONSUMPT_SUM, u16SubValue = 0, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_QUBICMETRE         , eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_MIXED, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.TEMPERATURE, u16SubValue = 0, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_CENTIGRADE, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.PRESSURE, u16SubValue = 0, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_BAR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.VELOCITY, u16SubValue = 1, eDir = VA5xxDef.E_VA5xxDir.GREEN    , eUnit = E_UNIT_IDX.UNIT_IDX_METRE_PER_SECOND, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 3 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.VELOCITY, u16SubValue = 1, eDir = VA5xxDef.E_VA5xxDir.BLUE    , eUnit = E_UNIT_IDX.UNIT_IDX_METRE_PER_SECOND, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 3 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.VELOCITY, u16SubValue = 2, eDir = VA5xxDef.E_VA5xxDir.GREEN    , eUnit = E_UNIT_IDX.UNIT_IDX_METRE_PER_SECOND, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 3 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.VELOCITY, u16SubValue = 2, eDir = VA5xxDef.E_VA5xxDir.BLUE    , eUnit = E_UNIT_IDX.UNIT_IDX_METRE_PER_SECOND, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 3 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.VELOCITY, u16SubValue = 3, eDir = VA5xxDef.E_VA5xxDir.GREEN    , eUnit = E_UNIT_IDX.UNIT_IDX_METRE_PER_SECOND, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 3 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.VELOCITY, u16SubValue = 3, eDir = VA5xxDef.E_VA5xxDir.BLUE    , eUnit = E_UNIT_IDX.UNIT_IDX_METRE_PER_SECOND, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 3 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.FLOW, u16SubValue = 1, eDir = VA5xxDef.E_VA5xxDir.GREEN    , eUnit = E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.FLOW, u16SubValue = 1, eDir = VA5xxDef.E_VA5xxDir.BLUE    , eUnit = E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.FLOW, u16SubValue = 2, eDir = VA5xxDef.E_VA5xxDir.GREEN    , eUnit = E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.FLOW, u16SubValue = 2, eDir = VA5xxDef.E_VA5xxDir.BLUE    , eUnit = E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.FLOW, u16SubValue = 3, eDir = VA5xxDef.E_VA5xxDir.GREEN    , eUnit = E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.FLOW, u16SubValue = 3, eDir = VA5xxDef.E_VA5xxDir.BLUE    , eUnit = E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.CONSUMPTION, u16SubValue = 2, eDir = VA5xxDef.E_VA5xxDir.GREEN    , eUnit = E_UNIT_IDX.UNIT_IDX_QUBICMETRE, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.CONSUMPTION, u16SubValue = 2, eDir = VA5xxDef.E_VA5xxDir.BLUE    , eUnit = E_UNIT_IDX.UNIT_IDX_QUBICMETRE, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.TEMPERATURE, u16SubValue = 1, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_CENTIGRADE, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.TEMPERATURE, u16SubValue = 2, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_CENTIGRADE, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.TEMPERATURE, u16SubValue = 3, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_CENTIGRADE, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.PRESSURE, u16SubValue = 1, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_BAR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 },
                                      new VA5xxValue{eCat = VA5xxDef.E_VA5xxValues.PRESSURE, u16SubValue = 2, eDir = VA5xxDef.E_VA5xxDir.NO, eUnit = E_UNIT_IDX.UNIT_IDX_BAR, eTyp = E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, byPointPos = 2 }
                                  };

        /// <summary>
        /// Connection state shared by Connect, GetOptionboard and Disconnect. GetOptionboard
        /// creates a new client for each device and closes it on its normal path and on its
        /// InvalidOperationException path.
        /// </summary>
        private TcpClient _client;
        private ModbusIpMaster _master;

        /// <summary>
        /// Connect to the External Modbus TCP/RTU Gateway via IP-Address.
        /// </summary>
        /// <param name="sIp">IP-Address of the External Modbus TCP/RTU Gateway.</param>
        /// <returns>Return the True if success, False if not.</returns>
        private bool Connect(string sIp)
        {
            // Any exception from resolving the host, connecting or creating the master is shown in
            // a message box and turned into false, so callers only see the result.
            try
            {
                // This address is rejected without a message and without any connection attempt.
                if (sIp == "0.0.0.0")
                    return false;
                // The TcpClient constructor connects at once to Modbus TCP port 502 and throws if
                // the host can't be reached, which lands in the catch below.
                _client = new TcpClient(sIp, 502);               
                _master = ModbusIpMaster.CreateIp(_client);
                // Read timeout in milliseconds: a device that accepts the connection but never
                // answers makes the read fail after five seconds.
                _master.Transport.ReadTimeout = 5000;
            }
            catch (Exception )
            {
                string err = string.Format("The device with IP-Address: {0} could not be connected.\n\rPlease check the device configuration or try again in one minute.",sIp);
                MessageBox.Show(err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                return false;
            }
            return true;
        }

        /// <summary>
        /// Disconnect to the External Modbus TCP/RTU Gateway.
        /// </summary>
        private void Disconnect()
        {
            // Disconnect
            if (_client != null)
                _client.Close();
        }

        /// <summary>
        /// Detect the Optionboard.
        /// </summary>
        /// <param name="sIp">IP-Address for the External Modbus TCP/RTU Gateway</param>
        /// <param name="bModbusID">Modbus-ID for the External Modbus TCP/RTU Gateway</param>
        /// <returns>The state of the Optionboard, 0 if it could not be read.</returns>
        private uint GetOptionboard(string sIp, byte bModbusID)
        {
            bool bConnected = false;

            ushort[] uOptPlug = new ushort[2] { 0, 0 };
            // Stays 0 on every failure path, and LoadData treats 0 as no option board: standard
            // table, no pressure entries.
            uint uOptBoard = 0;

            // Connect already shows its own error message on failure, so nothing more is reported
            // here.
            bConnected = Connect(sIp);
            if (!bConnected)
            {
                // Closes a client that may have been created before the failure.
                Disconnect();
                return uOptBoard;
            }

            // Only InvalidOperationException is handled here; other exceptions from the read pass
            // up to the try around the call in LoadData, which shows the network setup hints.
            try
            {
                // Register # 28 and 29 - State Optionboard
                uOptPlug = _master.ReadHoldingRegisters(bModbusID, 0x001C, 2);
                // The first register is the high word and the second the low word; for example
                // {0x0001, 0x0060} gives 0x00010060. The ushort is promoted to int before the
                // shift, and the cast to uint keeps the bit pattern when the high register's top
                // bit is set.
                uOptBoard = (uint)((uOptPlug[0] << 16) + uOptPlug[1]);
            }
            catch (InvalidOperationException)
            {
                string err = string.Format("The device with IP-Address: {0} and Modbus-ID: {1} could not be connected.\n\rPlease check the device configuration. Auto-Detection is aborted!",sIp,bModbusID);
                MessageBox.Show(err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Disconnect();
                return uOptBoard;
            }

            // Normal path: close the connection before returning the word.
            Disconnect();
            return uOptBoard;
        }

        /// <summary>
        /// True for the entries the Average checkbox controls: VELOCITY and FLOW with sub-value 3,
        /// CONSUMPTION with 2, and TEMPERATURE with 3. Direction plays no part, so GREEN and BLUE
        /// variants both match. For example, FLOW with 3 gives true and FLOW with 0 gives false.
        /// </summary>
        private bool IsAverage(VA5xxDef.E_VA5xxValues eCat, ushort u16SubValue)
        {
            if (eCat == VA5xxDef.E_VA5xxValues.VELOCITY && u16SubValue == 3 ||
                eCat == VA5xxDef.E_VA5xxValues.FLOW && u16SubValue == 3 ||
                eCat == VA5xxDef.E_VA5xxValues.CONSUMPTION && u16SubValue == 2 ||
                eCat == VA5xxDef.E_VA5xxValues.TEMPERATURE && u16SubValue == 3)
                return true;
            return false;
        }

        /// <summary>
        /// True for sub-values 1 and 2 of VELOCITY, FLOW, TEMPERATURE and PRESSURE, the entries the
        /// Min-/Max checkbox controls. CONSUMPT_SUM matches neither this nor IsAverage, so it is
        /// listed whatever the checkboxes say.
        /// </summary>
        private bool IsMinMax(VA5xxDef.E_VA5xxValues eCat, ushort u16SubValue)
        {
            if (eCat == VA5xxDef.E_VA5xxValues.VELOCITY && u16SubValue == 1 ||
                eCat == VA5xxDef.E_VA5xxValues.VELOCITY && u16SubValue == 2 ||
                eCat == VA5xxDef.E_VA5xxValues.FLOW && u16SubValue == 1 ||
                eCat == VA5xxDef.E_VA5xxValues.FLOW && u16SubValue == 2 ||
                eCat == VA5xxDef.E_VA5xxValues.TEMPERATURE && u16SubValue == 1 ||
                eCat == VA5xxDef.E_VA5xxValues.TEMPERATURE && u16SubValue == 2 ||
                eCat == VA5xxDef.E_VA5xxValues.PRESSURE && u16SubValue == 1 ||
                eCat == VA5xxDef.E_VA5xxValues.PRESSURE && u16SubValue == 2)                
                return true;
            return false;
        }
        /// <summary>
        /// Initialization all required data to display the form.
        /// </summary>
        private void LoadData()
        {
            // Any exception in the whole load, including one thrown by GetName or by the device ID
            // cast, ends in the message box below. It skips EnableActionFields, leaving OK and
            // Cancel disabled and the list possibly half filled.
            try
            {
                // Counts the items listed so far and doubles as the key of each new group, so a
                // device that lists nothing leaves the next device with the same key.
                int iCount = 0;
                uint uOptionBoard = 0;
                
                // deactivate input fields
                DisableActionFields();

                // default setting
                ClearValues();

                // Prepare VA5xx-Values
                for (int i = 0; i < values.Count(); i++)
                {
                    // Display numbers follow table position starting at 1, so values[4] gets 5.
                    // GetName builds the name from this number, so it must be set first. Rerunning
                    // on each reload gives the same results, since every field here is recomputed
                    // from the entry's own fields.
                    values[i].byDisplayNr = (byte)(i + 1);
                    values[i].sUnit = values[i].eUnit.ToDescription();
                    GetName(ref values[i]);
                    GetModbusAdr(ref values[i]);
                }

                // Prepare VA5xx-Values
                for (int i = 0; i < values_bi.Count(); i++)
                {
                    // Same preparation for the bidirectional table, numbered 1 to 29.
                    values_bi[i].byDisplayNr = (byte)(i + 1);
                    values_bi[i].sUnit = values_bi[i].eUnit.ToDescription();
                    GetName(ref values_bi[i]);
                    GetModbusAdr(ref values_bi[i]);
                }

                // list all VA5xx in observartion
                foreach (DataRow dr in DbHandler.Instance.GetDeviceWithAreaName(ZallaLin.GaldeRio.E_DEV_TYP.VA5xx).Rows)
                {
                    //IP
                    string szIp = IpUtils.Int32IPv4ToDottedDecimalString(Convert.ToInt32(dr["IPAddress"]));
                    // Group header text: area, device name, dotted address, port and Modbus ID.
                    // The port is the literal 502 that Connect also uses.
                    string sIpAdr = string.Format("{0} - {1} {2}:{3} ModbusID: {4}", dr["areaName"], dr["deviceName"], szIp, 502, dr["modbusID"]);
                    // A device whose stored address is 0 still gets this group header but no items
                    // and no connection attempt.
                    var index = listViewValues.Groups.Add(iCount.ToString(), sIpAdr);

                    // IP-Address with value then auto-detection
                    if (Convert.ToInt32(dr["IPAddress"]) != 0)
                    {
                        // Optionboard -  auto detection
                        byte bModbusID = Convert.ToByte(dr["ModbusID"]);
                        // Reset for each device, so that a previous device's word doesn't apply
                        // when detection throws.
                        uOptionBoard = 0;
                        // If detection throws, the message lists the sensor network settings to
                        // check. uOptionBoard stays 0, so the device falls back to the standard
                        // table without pressure entries.
                        try
                        {
                            uOptionBoard = GetOptionboard(szIp, bModbusID);
                        }
                        catch
                        {
                            // Output
                            string szMsgInfo = string.Format("Infos can not be read from VA5xx-Sensor with IP-address {0}.\n\r\n\r" +
                                                             "1.) Please check the settings on the sensor! \n\r\n\r" +
                                                             "The following settings must be set on 'Network Setup':\n\r" +
                                                             "IP Address = {0}\n\r" +
                                                             "MB TCP - ID = {1}\n\r" +
                                                             "MB TCP - Port = 502\n\r" +
                                                             "MB TCP - Byte Order = ABCD\n\r\n\r" +  
                                                             "2.) The Port 502 must be opened in your network! \n\r\n\r" +
                                                             "3.) Be careful - only one software can access to the sensor at one time!", szIp, bModbusID);
                            MessageBox.Show(szMsgInfo, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        // isBi
                        if ((uOptionBoard & uOptBoardBidir) == uOptBoardBidir)
                        {
                            // The bidirectional bit selects values_bi. Each entry is copied with
                            // CopyOf, so the device ID set below lands on the copy and not on the
                            // shared table entry that every device reuses. Pressure entries are
                            // skipped unless the board word also has uOptBoardPress, and Average
                            // entries are skipped while cbAverage is unchecked.
                            foreach (VA5xxValue dat in values_bi.Select(CopyOf))
                            {
                                // check whether the Optionboard exist
                                if (dat.eCat == VA5xxDef.E_VA5xxValues.PRESSURE)
                                    if ((uOptionBoard & uOptBoardPress) != uOptBoardPress)
                                        continue;

                                // Filter Min/Max or Average
                                if (cbAverage.Checked == false && IsAverage(dat.eCat, dat.u16SubValue)  == true )
                                    continue;

                                // Min/Max entries are skipped while cbMinMax is unchecked. With
                                // both boxes unchecked, this table lists 10 entries when the
                                // pressure bit is set (velocity, flow and consumption sub-value 0
                                // in both directions, both CONSUMPT_SUM entries, temperature 0 and
                                // pressure 0) and 9 without it.
                                if (cbMinMax.Checked == false  && IsMinMax(dat.eCat, dat.u16SubValue)  == true)
                                    continue;

                                // determine whether 'direction' is display because not all value need it
                                string szName = string.Empty;

                                // SELECTION
                                Array.Resize(ref selvalues, selvalues.Length + 1);
                                // The element takes the same index that the list item gets from
                                // Items.Add below. Both happen together for every entry that
                                // passes the filters, so they can't drift apart.
                                selvalues[selvalues.Length - 1] = dat;

                                // additional data
                                dat.i32DeviceID = (int)dr["deviceID"];  
                                // The unboxing cast above needs the deviceID column to hold a
                                // boxed int; any other type throws into the outer catch.
                                // VA5xxValue is a reference type, since fields are assigned
                                // through the foreach variable, so the ID is also seen through
                                // selvalues. Entries with direction NO show only their numbered
                                // name; the others get the direction description appended after a
                                // space.
                                if (dat.eDir == VA5xxDef.E_VA5xxDir.NO)
                                    szName = dat.sName;
                                else
                                    szName = dat.sName + " " + dat.eDir.ToDescription();

                                // List VA5xx-Sensor
                                var item = listViewValues.Items.Add(szName);
                                // The group only places the item under its device's header; its
                                // index in Items is still its insertion position, which matches
                                // selvalues.
                                item.Group = index;
                                // Counted only for listed items, so a device with no listed values
                                // doesn't change the next group key.
                                iCount++;
                            }
                        }
                        else
                        {
                            // Standard table, used both when the bidirectional bit is clear and
                            // when detection failed and left the word at 0. Pressure and Average
                            // entries are filtered as for the bidirectional table.
                            foreach (VA5xxValue dat in values.Select(CopyOf))
                            {
                                // check whether the Optionboard exist

                                if (dat.eCat == VA5xxDef.E_VA5xxValues.PRESSURE)
                                    if ((uOptionBoard & uOptBoardPress) != uOptBoardPress)
                                        continue;

                                // Filter Min/Max or Average
                                if (cbAverage.Checked == false && IsAverage(dat.eCat, dat.u16SubValue) == true)
                                    continue;

                                // With both boxes unchecked, this table lists 5 entries when the
                                // pressure bit is set (sub-value 0 of velocity, flow, consumption,
                                // temperature and pressure) and 4 without it, which also covers
                                // every device whose detection failed.
                                if (cbMinMax.Checked == false && IsMinMax(dat.eCat, dat.u16SubValue) == true)
                                    continue;

                                // determine whether 'direction' is display because not all value need it
                                string szName = string.Empty;

                                // SELECTION
                                Array.Resize(ref selvalues, selvalues.Length + 1);
                                // Same pairing as above: the selvalues index equals the list item
                                // index added a few lines below.
                                selvalues[selvalues.Length - 1] = dat;

                                // additional data
                                dat.i32DeviceID = (int)dr["deviceID"];
                                // Every entry in this table has direction NO, so here the name
                                // never gets a direction suffix.
                                if (dat.eDir == VA5xxDef.E_VA5xxDir.NO)
                                    szName = dat.sName;
                                else
                                    szName = dat.sName + " " + dat.eDir.ToDescription();

                                // List VA5xx-Sensor
                                var item = listViewValues.Items.Add(szName);
                                item.Group = index;
                                iCount++;
                            }
                        }
                    }
                }
                // Reached only when nothing threw, so the dialog becomes usable again only after a
                // complete load.
                EnableActionFields();
            }
            catch (Exception ex)
            {
                // Output
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// A copy of an entry of values or values_bi, so that each listed entry keeps the ID of its own device.
        /// </summary>
        private static VA5xxValue CopyOf(VA5xxValue dat)
        {
            // Copies every field named here, leaving i32DeviceID for LoadData to set on the copy.
            // A field not named here keeps its default value in the copy. byDisplayNr and sName
            // come along unchanged, so once entries are filtered out the visible names can skip
            // numbers.
            return new VA5xxValue { eCat = dat.eCat, u16SubValue = dat.u16SubValue, eDir = dat.eDir, sName = dat.sName, byDisplayNr = dat.byDisplayNr, eUnit = dat.eUnit,
                sUnit = dat.sUnit, eTyp = dat.eTyp, byPointPos = dat.byPointPos, byPage = dat.byPage, byLine = dat.byLine, byChannel = dat.byChannel, sChannelName = dat.sChannelName };
        }

        /// <summary>
        /// Resolves the sub-value through the enum that belongs to the category and writes the
        /// formatted name back through ref. For example, byDisplayNr 2 on a FLOW entry with
        /// sub-value 0 becomes "2: " followed by the description of E_FLOW value 0.
        /// </summary>
        private void GetName(ref VA5xxValue val)
        {
            // Prepare display text
            string szInfo = string.Empty;
            switch (val.eCat)
            {
                case VA5xxDef.E_VA5xxValues.FLOW:
                    szInfo = ((VA5xxDef.E_FLOW)val.u16SubValue).ToDescription();
                    break;
                case VA5xxDef.E_VA5xxValues.CONSUMPTION:
                    szInfo = ((VA5xxDef.E_CONSUMPTION)val.u16SubValue).ToDescription();
                    break;
                case VA5xxDef.E_VA5xxValues.CONSUMPT_SUM:
                    szInfo = ((VA5xxDef.E_CONSUMP_SUM)val.u16SubValue).ToDescription();
                    break;
                case VA5xxDef.E_VA5xxValues.VELOCITY:
                    szInfo = ((VA5xxDef.E_VELOCITY)val.u16SubValue).ToDescription();
                    break;
                case VA5xxDef.E_VA5xxValues.TEMPERATURE:
                    szInfo = ((VA5xxDef.E_TEMP)val.u16SubValue).ToDescription();
                    break;
                case VA5xxDef.E_VA5xxValues.PRESSURE:
                    szInfo = ((VA5xxDef.E_PRESS)val.u16SubValue).ToDescription();
                    break;
                default:
                    // A category with no enum here throws; LoadData's catch then aborts the whole
                    // load.
                    throw new ArgumentOutOfRangeException("val");
            }
            
            // The number always comes first, so names stay unique within a table even when
            // descriptions repeat across directions.
            val.sName = string.Format("{0}: {1}", val.byDisplayNr, szInfo);
        }

        private void GetModbusAdr(ref VA5xxValue val)
        {
            ushort u16StartAdr = 0;
            ushort u16Offset = 0;
            ushort u16VA5xxAdr = 0;

            // get the start address
            u16StartAdr = VA5xxDef.GetStartAdr(val.eCat, val.eDir);

            // calculate the source offset for the local starting address of the register (two registers per value)
            u16Offset = (ushort)(val.u16SubValue * 2);

            // calculate the address on the VA5xx
            u16VA5xxAdr = (ushort)(u16StartAdr + u16Offset);

            // Determine the register address
            val.byPage = (byte)(u16VA5xxAdr >> 8);
            // Page holds the high byte and line the low byte of the 16-bit register address.
            val.byLine = (byte)(u16VA5xxAdr & 0x00FF);
        }

        /// <summary>
        /// Initialize the Form and load all data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValuesVA5xx_Load(object sender, EventArgs e)
        {
            // An icon failure is only reported; the form still opens with the designer icon.
            try
            {
                // Replaces the icon loaded from the form's resources in InitializeComponent.
                Icon = NAMING.ICON;
            }
            catch (Exception ex)
            {
                // Output
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Event handler for form exit.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValuesVA5xx_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
        #region DATA HANDLING
        /// <summary>
        /// Clear all values from the form.
        /// </summary>
        private void ClearValues()
        {
            // clear values
            listViewValues.Items.Clear();
            // Groups and selvalues are cleared together with the items, so that all three are
            // empty before LoadData refills them in step.
            listViewValues.Groups.Clear();
            selvalues = new VA5xxValue[ ] { };
        }       
        
        #endregion
        #region GUI HANDLING
        /// <summary>
        /// Enable the action buttons.
        /// </summary>
        private void EnableActionFields()
        {            
            btnCancel.Enabled = true;
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Disable the action buttons.
        /// </summary>
        private void DisableActionFields()
        {            
            // Called first in LoadData, so the dialog can't be confirmed while the list is only
            // partly built.
            btnCancel.Enabled = false;
            btnOK.Enabled = false;
        }

        /// <summary>
        /// Returns true and a new array with the selvalues entries of the selected rows; with
        /// nothing selected it returns false and leaves va5xx unchanged. The elements are the same
        /// objects held in selvalues, each carrying the device ID set by LoadData.
        /// </summary>
        public bool GetSelectedValue(ref VA5xxValue[] va5xx)
        {
            if (listViewValues.SelectedItems.Count > 0)
            {
                va5xx = new VA5xxValue[listViewValues.SelectedIndices.Count ];
                int val = 0;
                foreach (int sel in listViewValues.SelectedIndices)
                {
                    // A selected index is a position in Items, which is the same position in
                    // selvalues, because both were appended together.
                    va5xx[val] = selvalues[sel];
                    ++val;
                }
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// OnCheckedChanged event handler. Reload the values.
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event Data</param>
        private void cbMinMax_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the whole list: every device is contacted again and the current selection
            // is lost. The new checkbox state is read inside LoadData's filters.
            LoadData();
        }

        /// <summary>
        /// OnCheckedChanged event handler. Reload the values.
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event Data</param>
        private void cbAverage_CheckedChanged(object sender, EventArgs e)
        {
            // Same full rebuild as for cbMinMax, this time applying the Average filter with the
            // new state.
            LoadData();
        }
    }
}
