using System;
using System.Linq;
using Modbus.Device;

namespace ZallaLin.GaldeRio
{
    /// <summary>
    /// Communication with DS300: the number of display values at register 400, the run indicator at
    /// register 601, and one dataset of 8 registers per display from register 0.
    /// </summary>
    public class MB_DS300 : IModbusData
    {
        #region member

        private const ushort _u16NumberOfDisplayValuesAddress = 400;
        private const ushort _u16DeviceRunIndicatorAddress = 601;
        private const ushort _u16RegistersPerDataset = 8;
        private const ushort _u16MaxRegistersPerRead = 120;

        private readonly byte _u8ModbusID;
        private readonly ushort _u16StartAddressOffset;
        private readonly OMDevice_DS300 _device;

        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="MB_DS300" /> class.
        /// </summary>
        /// <param name="u8ModbusID">Modbus ID.</param>
        /// <param name="u16StartAddressOffset">Start address offset for modbus master.</param>
        /// <param name="device">Related OMdevice object.</param>
        public MB_DS300(byte u8ModbusID, ushort u16StartAddressOffset, OMDevice device)
        {
            _u8ModbusID = u8ModbusID;
            _u16StartAddressOffset = u16StartAddressOffset;
            _device = device as OMDevice_DS300;
        }

        #endregion

        #region IModbusData Members

        /// <summary>
        /// True when the device's run indicator reads running.
        /// </summary>
        public bool IsDeviceRunning(ModbusIpMaster master)
        {
            ushort[] au16RunIndicator = master.ReadHoldingRegisters(_u8ModbusID, (ushort)(_u16DeviceRunIndicatorAddress + _u16StartAddressOffset), 1);
            return au16RunIndicator[0] == (ushort)E_DEVICE_RUN_INDICATOR.running;
        }

        /// <summary>
        /// Returns the number of display values the device offers.
        /// </summary>
        public int GetNumberOfValues(ModbusIpMaster master)
        {
            return master.ReadHoldingRegisters(_u8ModbusID, (ushort)(_u16NumberOfDisplayValuesAddress + _u16StartAddressOffset), 1)[0];
        }

        /// <summary>
        /// Reads the datasets from the lowest to the highest configured display and hands them to the device.
        /// </summary>
        public void GetData(ModbusIpMaster master, bool xIsRunning, long now, ref long i64LastCycle)
        {
            if (_device.aOMValue.Length > 0)
            {
                ushort u16StartAddress = (ushort)((_device.aOMValue.Min(x => x.u8NrDisplay) - 1) * _u16RegistersPerDataset);
                int i32Count = _device.aOMValue.Max(x => x.u8NrDisplay) * _u16RegistersPerDataset - u16StartAddress;
                ushort[] au16Data = new ushort[i32Count];

                for (int i = 0; i < i32Count; i += _u16MaxRegistersPerRead)
                {
                    ushort u16Length = (ushort)Math.Min(_u16MaxRegistersPerRead, i32Count - i);
                    ushort[] au16Part = master.ReadHoldingRegisters(_u8ModbusID, (ushort)(u16StartAddress + i + _u16StartAddressOffset), u16Length);
                    Array.Copy(au16Part, 0, au16Data, i, u16Length);
                }

                _device.SetData(au16Data, u16StartAddress);
            }

            i64LastCycle = now;
        }

        #endregion
    }
}
