using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using Modbus.Device;
using Modbus.Utility;
using System.IO;
using System.Windows.Forms;
using ZallaLin.Extensions;

namespace Modbus{
    public class ModbusReader{
        
        #region Variables
        // The port where Modbus uses to communicate
        private const ushort MODBUS_PORT = 502;
        // TCP interface to communicate with Modbusdevice
        private TcpClient _client = null;
        // The Master to communicate with Modbusdevice
        private ModbusIpMaster _master = null;
        // IP-Adress of the connected Modbus device
        private string _sIP;
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Constructor for the Class ModbusReader. Builds up a connection with the
        /// connected Modbus device. If there is no Device connected an error message 
        /// will be shown.
        /// </summary>
        /// <param name="sIP">
        /// IP-Address of the connected Modbus device
        /// </param>
        public ModbusReader(string sIP)
        {
            // If the connection fails, the message box is the only signal. _client and _master
            // then stay null and Connected reports false.
            try
            {
                // Save ip adress
                _sIP = sIP;
                // Build up client for communication with a Modbus device
                _client = new TcpClient(sIP, MODBUS_PORT);
                // Create communication pipe with Modbus device
                _master = ModbusIpMaster.CreateIp(_client);
                // Define retries to access a Modbus device in case of communication error
                _master.Transport.Retries = 10;
                // Define wait time to retry after communication error
                _master.Transport.WaitToRetryMilliseconds = 1000;
            }
            catch (System.Net.Sockets.SocketException)
            {
                // Can not connect to selected ip adress
                string sMessage = String.Format(OMServerGUI.Properties.Resources.CouldNotBeConnectet,_sIP);
                MessageBox.Show(sMessage, OMServerGUI.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }
        /// <summary>
        /// Destructor.
        /// Close and dispose connection with Modbus device
        /// </summary>
        ~ModbusReader()
        {
            try
            {
                // close and dispose connection with Modbus master
                if (_client != null && _client.Connected)
                {
                    System.Net.Sockets.Socket client = _client.Client;
                    if (client.Connected)
                    {
                        // Turning lingering off makes Close drop the socket at once instead of
                        // waiting to send data still queued.
                        _client.LingerState = new LingerOption(false, 0);
                    }
                    if (client.Connected)
                    {
                        _client.GetStream().Close();
                    }
                    // Exceptions are swallowed because the socket may already be closed by the
                    // remote side while it is being torn down.
                    _client.Close();
                }
            }
            catch (Exception)
            {
            }

        }
        #endregion

        #region Methods

        public void Disconnect()
        {
            try
            {
                // close and dispose connection with Modbus master
                if (_client != null && _client.Connected)
                {
                    System.Net.Sockets.Socket client = _client.Client;
                    if (client.Connected)
                    {
                        _client.LingerState = new LingerOption(false, 0);
                    }
                    if (client.Connected)
                    {
                        _client.GetStream().Close();
                    }
                    _client.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a fresh client and master against the stored IP. The old objects are only
        /// replaced, so call Disconnect first to close the previous socket.
        /// </summary>
        private void Reconnect()
        {
            // Build up client for communication with a Modbus device
            _client = new TcpClient(_sIP, MODBUS_PORT);
            // Create communication pipe with Modbus device
            _master = ModbusIpMaster.CreateIp(_client);
            // Define retries to access a Modbus device in case of communication error
            _master.Transport.Retries = 10;
            // Define wait time to retry after communication error
            _master.Transport.WaitToRetryMilliseconds = 1000;
        }
     
        public Boolean Connected
        {
            get
            {
                if (_client != null)
                {
                    return _client.Connected;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Unpacks an ASCII/UTF-8 string stored two bytes per register, high byte first, so
        /// register 0x4142 yields "AB". Reading stops at the first zero byte, and the rest of the
        /// buffer stays zero.
        /// </summary>
        private string DecodeString(ref ushort[] au16Val, ushort u16WordPos, ushort u16ByteLength)
        {
            string decodedString;
            // Memory for Byte swapped Registers
            Byte[] u8UTF8 = new Byte[u16ByteLength];
            // Memory for decoded string
            char[] charString = new char[u16ByteLength];
            // Swap registers
            for (int i = 0; i < u16ByteLength / 2; i++)
            {
                u8UTF8[i * 2] = (byte)((au16Val[u16WordPos + i] & 0xFF00) >> 8);
                if (u8UTF8[i * 2] == 0)
                {
                    break;
                }
                u8UTF8[i * 2 + 1] = (byte)(au16Val[u16WordPos + i] & 0xFF);
                if (u8UTF8[i * 2 + 1] == 0)
                {
                    break;
                }
            }
            System.Text.UTF8Encoding enc = new UTF8Encoding();
            // Decode string
            charString = enc.GetChars(u8UTF8);
            // Build up string
            string stringResult = new string(charString);
            // The zero-filled tail of the buffer decodes to '\0' characters, so the text is cut at
            // the first one. A name that fills the whole length has no terminator and is kept in
            // full.
            if (stringResult.Contains('\0'))
            {
                decodedString = stringResult.Substring(0, stringResult.IndexOf('\0'));
            }
            else
            {
                decodedString = stringResult;
            }
            return decodedString;
        }
        /// <summary>
        /// Read the configuration of the chosen channel from Modbus device
        /// memory and decode it to a string.
        /// </summary>
        /// <param name="sysinfo">
        /// System information needed to determine the bigger amount of channels
        /// of the 500 type
        /// </param>
        /// <param name="eChannel">
        /// Channel to be read.
        /// Defined in enum T_CHANNEL_NO.
        /// </param>
        /// <param name="ChDescr">
        /// Function returns a reference to a struct chdescr, containing the
        /// channel description.
        /// </param>
        /// <returns>
        /// Returns false in case of an error or true if successfull.
        /// </returns>
        public bool GetConfig(DS500.T_SYSINFO sysinfo, DS500.E_CHANNEL eChannel, ref DS500.T_CHANNEL_DESCR ChDescr)
        {
            try
            {
                // Before SW 150 there are no virtual channels. For those channels nothing is read,
                // ChDescr is left unchanged, and the method still returns true.
                if (sysinfo.u32SwVersion >= (uint)150 || (byte)eChannel < (byte)DS500.E_CHANNEL.CH_V1)
                {
                    // Read channel configuration from Modbus device 
                    // Start address can be calculated by multiply the selected channel
                    // with the amount of Registers for one channel
                    // Read 32 Registers
                    ushort[] au16ChConfig = _master.ReadHoldingRegisters(1, (ushort)(3000 + (byte)eChannel * 32), 32);

                    if (au16ChConfig.Length != 32)
                    {
                        return false;
                    }
                    // Sensor typ is stored in first byte of first register
                    ChDescr.bSensBasicTyp = (E_SENSOR_TYPE)((au16ChConfig[0] & 0xFF00) >> 8);
                    // Sensor subtyp is stored in second byte of first register
                    ChDescr.bSensSubTyp = (E_SENSORSUB_TYPE)(au16ChConfig[0] & 0xFF);
                    // Channel name is stored in 24 byte long string
                    ChDescr.sName = DecodeString(ref au16ChConfig, 1, 24);

                    // There is one value slot per E_VAL member. The slots start at register 13,
                    // right after the 12 name registers (1 to 12).
                    ChDescr.tValue = new DS500.T_VALUE[Enum.GetValues(typeof(DS500.E_VAL)).Length];

                    for (int i = 0; i < Enum.GetValues(typeof(DS500.E_VAL)).Length; i++)
                    {
                        // Value word layout: bit 15 is the data type, bits 12-14 the decimal point
                        // position, bits 7-11 the value index, and bits 0-6 the unit. For 0x9083
                        // that gives DWORD, point 1, value 1, unit 3.
                        if ((au16ChConfig[13 + i] & 0x8000) == 0x8000)
                        {
                            ChDescr.tValue[i].eDatatyp = E_DATA_TYPE.VAL_DWORD;
                        }
                        else
                        {
                            ChDescr.tValue[i].eDatatyp = E_DATA_TYPE.VAL_FLOAT;
                        }
                        // Position of the point is stored in bits 12 to 14
                        ChDescr.tValue[i].bPosOfPoint = (byte)((au16ChConfig[13 + i] & 0x7000) >> 12);
                        // VALUE is stored in bits 7 to 11
                        ChDescr.tValue[i].eValue = (DS500.E_VALUE_IDX)((au16ChConfig[13 + i] & 0x0F80) >> 7);
                        // Unit is stored in bits 0 to 6
                        ChDescr.tValue[i].eUnit = (ZallaLin.GaldeRio.E_UNIT_IDX)((au16ChConfig[13 + i] & 0x7F));
                        // Unit as string
                        ChDescr.tValue[i].sUnit = ChDescr.tValue[i].eUnit.ToDescription();
                    }
                }

                return true;
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show(OMServerGUI.Properties.Resources.DeviceDisconnected, OMServerGUI.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool GetUnits(DS500.T_SYSINFO sysinfo, ref string[] units)
        {
            try
            {
                // Slot 0 stays empty, so units[n] is the name of unit index n. The caller's array
                // must hold at least 128 entries for SW 150 and later.
                units[0] = String.Empty;
                if (sysinfo.u32SwVersion >= (uint)150)
                {
                    for (int i = 0; i < 127; i++)
                    {
                        // Each unit name takes 8 registers from 14000. Only the first 10 bytes (5
                        // registers) are decoded. The last unit, i = 126, starts at 15008.
                        ushort[] au16Unit = _master.ReadHoldingRegisters(1, (ushort)(14000 + (byte)i * 8), 8);
                        if (au16Unit.Length != 8)
                        {
                            return false;
                        }
                        // Unit name is stored in 10 byte long string
                        units[i + 1] = DecodeString(ref au16Unit, 0, 10);
                    }
                }
                else
                {
                    int iUnitIdx = 0;
                    // In SW < 150 unit names are taken from the unit enum descriptions
                    foreach (ZallaLin.GaldeRio.E_UNIT_IDX value in Enum.GetValues(typeof(ZallaLin.GaldeRio.E_UNIT_IDX)))
                    {
                        // The fallback list is filled in enum order. The array must be at least as
                        // long as E_UNIT_IDX has members.
                        units[iUnitIdx++] = value.ToDescription();
                    }

                }
                return true;
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show(OMServerGUI.Properties.Resources.DeviceDisconnected, OMServerGUI.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        public bool VirtualChannelUsed(DS500.T_SYSINFO sysinfo, ref DS500.T_CHANNEL_DESCR[] ChDescr)
        {
            Boolean bUsed = false;
            // Virtual channels were introduced in SW version 150
            // If a virtual channel is used can only be signaled when a virtual channel exist
            // Therfore set virtual used always to 0 (= not used) in case of software version lower than 150
            int iChannelIdx = 0;
            if (sysinfo.u32SwVersion >= (uint)150)
            {
                foreach (DS500.T_CHANNEL_DESCR descr in ChDescr)
                {
                    // The array position is taken as the channel number, so ChDescr must be
                    // ordered by E_CHANNEL, with virtual channels from CH_V1 on.
                    if (iChannelIdx >= Convert.ToInt32(DS500.E_CHANNEL.CH_V1))
                    {
                        foreach (DS500.T_VALUE sValue in descr.tValue)
                        {
                            // The method returns as soon as any value of a virtual channel is
                            // assigned, that is, not NONE.
                            bUsed = sValue.eValue != DS500.E_VALUE_IDX.NONE;
                            if (bUsed)
                                return true;
                        }
                    }
                    iChannelIdx++;
                }
            }
            return bUsed;
        }
        /// <summary>
        /// Read the status, all 48 or 64 depending on the sw version
        /// and its extended status from Modbus device and decode it to 
        /// a boolean value.
        /// </summary>
        /// <param name="sysinfo">
        /// System information needed to determine the Software version
        /// of the Device. In SW 150 the amount of statuses will be increased
        /// from 48 to 64. 
        /// </param>
        /// <param name="status">
        /// Function returns a reference to an array with structs T_STATUS.
        /// The Array holds all 48 or 64 statuses depending on the Software Version.
        /// Each struct represent one channel or virtual channel and contains 16 statuses
        /// which can be true or false.
        /// </param>
        /// <param name="status_ext">
        /// Function returns a reference to an array with structs T_STATUS.
        /// The Array holds all 48 or 64 extended statuses depending on the Software Version.
        /// Each struct represent one channel or virtual channel and contains 12 statuses
        /// which can be true or false.
        /// </param>
        /// <returns>
        /// Returns false in case of an error or true if successfull
        /// </returns>
        public bool GetStatus(DS500.T_SYSINFO sysinfo, ref DS500.T_STATUS[] status, ref DS500.T_STATUS[] status_ext)
        {
            ushort[] au16Status;
            ushort[] au16StatusExt;
            // The arrays are replaced before the read. If the read fails, the caller's references
            // already point to new, empty arrays.
            try
            {
                if (sysinfo.u32SwVersion >= (uint)150)
                {
                    // Read Statuses for 64 channels with 16 Bit
                    status = new DS500.T_STATUS[64];
                    status_ext = new DS500.T_STATUS[64];
                    au16Status = _master.ReadHoldingRegisters(1, 2000, 64);
                    au16StatusExt = _master.ReadHoldingRegisters(1, 2100, 64);
                }
                else
                {
                    // Read Statuses for 48 channels with 16 Bit
                    status = new DS500.T_STATUS[48];
                    status_ext = new DS500.T_STATUS[48];
                    au16Status = _master.ReadHoldingRegisters(1, 2000, 48);
                    au16StatusExt = _master.ReadHoldingRegisters(1, 2100, 48);
                }
            }
            // On I/O Error CLOSE and restart connection to device
            catch (IOException)
            {
                // A single reconnect and re-read is attempted. Exceptions from this second attempt
                // are outside the try and go to the caller.
                Disconnect();
                Reconnect();
                if (sysinfo.u32SwVersion >= (uint)150)
                {
                    // Read Statuses for 64 channels with 16 Bit
                    au16Status = _master.ReadHoldingRegisters(1, 2000, 64);
                    au16StatusExt = _master.ReadHoldingRegisters(1, 2100, 64);
                }
                else
                {
                    // Read Statuses for 48 channels with 16 Bit
                    au16Status = _master.ReadHoldingRegisters(1, 2000, 48);
                    au16StatusExt = _master.ReadHoldingRegisters(1, 2100, 48);
                }
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show(OMServerGUI.Properties.Resources.DeviceDisconnected, OMServerGUI.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            if (sysinfo.u32SwVersion >= (uint)150)
            {
                if (au16Status.Length != 64 || au16StatusExt.Length != 64)
                {
                    return false;
                }
            }
            else
            {
                if (au16Status.Length != 48 || au16StatusExt.Length != 48)
                {
                    return false;
                }
            }

            // status and status_ext always have the same length here, so one bound serves both
            // loops.
            for (int i = 0; i < status.Length; i++)
            {
                // This is true when any of the four "changed" bits 12-15 is set.
                status[i].xConfigChanged = ((au16Status[i] & 0xF000) != 0);
                status[i].xSensChanged = (au16Status[i] & 0x8000) == 0x8000;
                status[i].xSensSettingChanged = (au16Status[i] & 0x4000) == 0x4000;
                status[i].xSensAlarmSettingChanced = (au16Status[i] & 0x2000) == 0x2000;
                status[i].xSensNameChanged = (au16Status[i] & 0x1000) == 0x1000;
                status[i].xLowerAlarm = (au16Status[i] & 0x800) == 0x800;
                status[i].xLowerWarning = (au16Status[i] & 0x400) == 0x400;
                status[i].xUpperAlarm = (au16Status[i] & 0x200) == 0x200;
                status[i].xUpperWarning = (au16Status[i] & 0x100) == 0x100;
                status[i].xChannelError = (au16Status[i] & 0x40) == 0x40;
                status[i].xValueError = (au16Status[i] & 0x20) == 0x20;
                status[i].xOutOfRange = (au16Status[i] & 0x10) == 0x10;
                status[i].xStopped = (au16Status[i] & 0x08) == 0x08;
                // Undervoltage
                status[i].xUvp = (au16Status[i] & 0x04) == 0x04;
                // Overcurrent
                status[i].xOcp = (au16Status[i] & 0x02) == 0x02;
                status[i].xDisconnected = (au16Status[i] & 0x01) == 0x01;
            }
            for (int i = 0; i < status.Length; i++)
            {
                status_ext[i].xConfigChanged = (au16StatusExt[i] & 0xF000) == 0xF000;
                status_ext[i].xSensChanged = (au16StatusExt[i] & 0x8000) == 0x8000;
                status_ext[i].xSensSettingChanged = (au16StatusExt[i] & 0x4000) == 0x4000;
                status_ext[i].xSensAlarmSettingChanced = (au16StatusExt[i] & 0x2000) == 0x2000;
                status_ext[i].xSensNameChanged = (au16StatusExt[i] & 0x1000) == 0x1000;
                status_ext[i].xLowerAlarm = (au16StatusExt[i] & 0x800) == 0x800;
                status_ext[i].xLowerWarning = (au16StatusExt[i] & 0x400) == 0x400;
                status_ext[i].xUpperAlarm = (au16StatusExt[i] & 0x200) == 0x200;
                status_ext[i].xUpperWarning = (au16StatusExt[i] & 0x100) == 0x100;
                status_ext[i].xChannelError = (au16StatusExt[i] & 0x40) == 0x40;
                status_ext[i].xValueError = (au16StatusExt[i] & 0x20) == 0x20;
                status_ext[i].xOutOfRange = (au16StatusExt[i] & 0x10) == 0x10;
                status_ext[i].xStopped = (au16StatusExt[i] & 0x08) == 0x08;
                // Sensor not connected
                status_ext[i].xDisconnected = (au16StatusExt[i] & 0x01) == 0x01;
            }
            return true;
        }
        /// <summary>
        /// Writes All 48 or 64 depending on the sw version statuses to 0xFFFF
        /// on the Modbus device
        /// </summary>
        /// <param name="sysinfo">
        /// System information needed to determine the Software version
        /// of the Device. In SW 150 the amount of statuses will be increased
        /// from 48 to 64. 
        /// </param>
        /// <returns>
        /// retunr false in case of an error or true if successfull
        /// </returns>
        public bool AckStatusChanged(DS500.T_SYSINFO sysinfo)
        {
            ushort[] au16Status;
            ushort[] au16StatusExt;
            if (sysinfo.u32SwVersion >= (uint)150)
            {
                au16Status = new ushort[64];
                au16StatusExt = new ushort[64];
            }
            else
            {
                au16Status = new ushort[48];
                au16StatusExt = new ushort[48];
            }
            for (int i = 0; i < au16Status.Length; i++)
            {
                // 0xFFFF is written into every status and extended status register. Status
                // registers (2000) are written before extended ones (2100).
                au16Status[i] = 0xFFFF;
            }
            for (int i = 0; i < au16StatusExt.Length; i++)
            {
                au16StatusExt[i] = 0xFFFF;
            }
            try
            {
                _master.WriteMultipleRegisters(1, 2000, au16Status);
                _master.WriteMultipleRegisters(1, 2100, au16StatusExt);
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show(OMServerGUI.Properties.Resources.DeviceDisconnected, OMServerGUI.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            return true;
        }
        /// <summary>
        /// Read the current value of all Channels from Modbus device and decode it to 
        /// a float value.
        /// </summary>
        /// <param name="sysinfo">
        /// System information needed to determine the bigger amount of channels
        /// of the 500 type
        /// </param>
        /// <param name="xVirtualUsed">
        /// Flag if a virtual channel is defined.
        /// </param>
        /// <param name="au16Value">
        /// Function returns a reference to the u16 values of a Modbus device.
        /// </param>
        /// <param name="au16ValueExt">
        /// Funktion returns a reference to the u16 values of a Modbus device.
        /// </param>
        /// <returns> 
        /// Returns false in case of an error or true if successfull.
        /// </returns>
        public bool GetValue(DS500.T_SYSINFO sysinfo, Boolean xVirtualUsed, ref ushort[] au16Value, ref ushort[] au16ValueExt)
        {
            try
            {
                // Read 96 value registers of the channels
                ushort[] auValue = _master.ReadHoldingRegisters(1, 1000, 96);
                ushort[] auValueVirtual;
                if (sysinfo.u32SwVersion >= (uint)150 && xVirtualUsed == true)
                {
                    // Read Virtual channel values
                    auValueVirtual = _master.ReadHoldingRegisters(1, 1096, 32);
                }
                else
                {
                    // Without virtual channels the last 32 entries are filled with zeros, so the
                    // output always has a fixed 128-entry layout.
                    auValueVirtual = new ushort[32];
                }
                // Read 96 extended value registers of the channels
                ushort[] auValueExt = _master.ReadHoldingRegisters(1, 1200, 96);
                ushort[] auValueExtVirtual;
                if (sysinfo.u32SwVersion >= (uint)150 && xVirtualUsed == true)
                {
                    // Read extended values of the virtual channels
                    auValueExtVirtual = _master.ReadHoldingRegisters(1, 1296, 32);
                }
                else
                {
                    auValueExtVirtual = new ushort[32];
                }

                if (auValue.Length != 96 || 
                    auValueExt.Length != 96 || 
                    auValueVirtual.Length != 32 ||
                    auValueExtVirtual.Length != 32)
                {
                    return false;
                }
                // au16Value and au16ValueExt must already be allocated with at least 128 entries.
                // This method only copies into them.
                Array.Copy(auValue, 0, au16Value, 0, 96);
                Array.Copy(auValueVirtual, 0, au16Value, 96, 32);
                Array.Copy(auValueExt, 0, au16ValueExt, 0, 96);
                Array.Copy(auValueExtVirtual, 0, au16ValueExt, 96, 32);
                return true;
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show(OMServerGUI.Properties.Resources.DeviceDisconnected, OMServerGUI.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Unlike the other readers, this method shows the message and then rethrows, so
                // callers also receive the exception.
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Read the channel description of the chosen channel from Modbus device
        /// memory and decode it to a string.
        /// </summary>
        /// <param name="sysinfo">
        /// System information needed to determine the bigger amount of channels
        /// of the 500 type.
        /// </param>
        /// <param name="eChannel">
        /// Channel to be read.
        /// Defined in enum T_CHANNEL_NO.
        /// </param>
        /// <param name="aValDescr">
        /// Function returns a reference to a struct adescr, containing the
        /// 8 values descriptions of the defined channel.
        /// </param>
        /// <returns> 
        /// Returns false in case of an error or true if successfull.
        /// </returns>
        public bool GetValueDescr(DS500.T_SYSINFO sysinfo, DS500.E_CHANNEL eChannel, ref DS500.T_VALUE_DESCR[] aValDescr)
        {
            try
            {
                // Channels at CH_V1 and above are skipped before SW 150. aValDescr is left
                // unchanged and the method returns true.
                if (sysinfo.u32SwVersion >= (uint)150 || (byte)eChannel < (byte)DS500.E_CHANNEL.CH_V1)
                {

                    // Read channel descriptions from Modbus device 
                    // Start address can be calculated by multiply the selected channel
                    // with the amount of Registers for one channel description (200).
                    // Read 2 x 100 Registers. One register holds two ascii characters.
                    // One value description has a
                    // Long value name (12 byte)
                    // Short value name ( 6 byte)
                    // Resolution ( 1 register )
                    // One value description occupies 25 registers
                    // Structure is repeated 4 times in each block of 100 registers
                    ushort[] au16ValDescr1 = _master.ReadHoldingRegisters(1, (ushort)(10000 + (byte)eChannel * 200), 100);
                    ushort[] au16ValDescr2 = _master.ReadHoldingRegisters(1, (ushort)(10000 + (byte)eChannel * 200 + 100), 100);

                    // There are 8 descriptions per channel, so channel n fills aValDescr[n*8] to
                    // [n*8+7]. The array must be at least that long.
                    ushort u16StartVal = (ushort)((byte)eChannel * 8);
                    if (au16ValDescr1.Length != 100 && au16ValDescr2.Length != 100)
                    {
                        return false;
                    }
                    for (ushort i = 0; i < 4; i++)
                    {
                        // Add value long name
                        aValDescr[u16StartVal].sNameLong =           DecodeString(ref au16ValDescr1, (ushort)(i * 25), 12);
                        // Add value short name
                        aValDescr[u16StartVal].sNameShort =          DecodeString(ref au16ValDescr1, (ushort)(i * 25 + 6), 6);
                        // Value
                        aValDescr[u16StartVal].u16Resolution = au16ValDescr1[(ushort)(i * 25 + 9)];
                        u16StartVal++;
                    }
                    // Read the other 4 Values
                    for (ushort i = 0; i < 4; i++)
                    {
                        // Add value long name
                        aValDescr[u16StartVal].sNameLong =           DecodeString(ref au16ValDescr2, (ushort)(i * 25), 12);
                        // Add value short name
                        aValDescr[u16StartVal].sNameShort =          DecodeString(ref au16ValDescr2, (ushort)(i * 25 + 6), 6);
                        // Value
                        aValDescr[u16StartVal].u16Resolution = au16ValDescr2[(ushort)(i * 25 + 9)];
                        u16StartVal++;
                    }
                }
                return true;
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show(OMServerGUI.Properties.Resources.DeviceDisconnected, OMServerGUI.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Read the system information from Modbus device
        /// memory and decode it to a string.
        /// </summary>
        /// <param name="sysinfo">
        /// Function returns a reference to a struct sysinfo, containing the
        /// system description.
        /// </param>
        /// <returns> 
        /// Returns false in case of an error or true if successfull.
        /// </returns>
        public bool GetSysInfo(ref DS500.T_SYSINFO sysinfo)
        {
            try
            {
                // Read 29 registers with 16 Bit
                ushort[] au16SysInfo = _master.ReadHoldingRegisters(1, 0, 29);
                if (au16SysInfo.Length != 29)
                {
                    return false;
                }

                // Build up serial number
                sysinfo.ui32Serialnr = (uint)(((au16SysInfo[1] << 16) & 0xFFFF0000) | (au16SysInfo[0]));
                // Hostname is stored in 8 byte long string
                sysinfo.sHostName = DecodeString(ref au16SysInfo, 2, 8) ;
                // Hw version is stored in registers 6 and 7
                sysinfo.sHwVerison = String.Format("{0}.{1:00}", au16SysInfo[7], au16SysInfo[6]);
                // Sw version is stored in registers 8 and 9
                sysinfo.u32SwVersion = (uint)(au16SysInfo[9] * 100 + au16SysInfo[8]);
                
                sysinfo.sSwVersion = String.Format("{0}.{1:00}", au16SysInfo[9], au16SysInfo[8]);
                // Convert mac adress to human readable string
                sysinfo.sMac = String.Format("{0:X02} {1:X02} {2:X02} {3:X02} {4:X02} {5:X02}",
                      (au16SysInfo[10] & 0xFF00) >> 8, au16SysInfo[10] & 0xFF,
                    (au16SysInfo[11] & 0xFF00) >> 8, au16SysInfo[11] & 0xFF,
                    (au16SysInfo[12] & 0xFF00) >> 8, au16SysInfo[12] & 0xFF);

                // Seconds since 1970-01-01, low word first. The cast to int turns values from
                // 0x80000000 upward negative, which moves the date before 1970.
                int sec = (int)(au16SysInfo[15] << 16 & 0xFFFF0000 | au16SysInfo[14]);
                DateTime dtCalibrDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                sysinfo.dtCalibrDate = dtCalibrDate.AddSeconds(sec);

                sysinfo.ui32OperatingHours = (uint)(au16SysInfo[17] << 16 & 0xFFFF0000 | au16SysInfo[16]);

                // The device time uses the same seconds-since-1970 encoding. The DateTime has no
                // time zone kind set.
                sec = (int)(au16SysInfo[19] << 16 & 0xFFFF0000 | au16SysInfo[18]);
                DateTime dtSystemTiem = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                sysinfo.dtTime = dtSystemTiem.AddSeconds(sec);

                // Device name is stored in 16 byte long string
                sysinfo.sDeviceName = DecodeString(ref au16SysInfo, 20, 16);
                return true;
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show(OMServerGUI.Properties.Resources.DeviceDisconnected, OMServerGUI.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
