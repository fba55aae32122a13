using System;
using System.Linq;


using Modbus.Device;


namespace ZallaLin.GaldeRio
{
    /// <summary>
    /// DS500 device class for Modbus TCP/IP functionality.
    /// </summary>
    public class MB_DS500 : IModbusData
    {
        #region Member variables

        /// <summary>
        /// Member variable for Modbus ID // IP port (e.g. 192.168.0.1:502)
        /// </summary>
        readonly byte _u8ModbusID;

        /// <summary>
        /// Member variable for Modbus start address of values.
        /// </summary>
        ushort _u16StartAdrValue;

        /// <summary>
        /// Member variable for Modbus start address of status.
        /// </summary>
        ushort _u16StartAdrStatus;

        /// <summary>
        /// Member variable for Modbus start address of virtual values.
        /// </summary>
        ushort _u16StartAdrVirtualValue;

        /// <summary>
        /// Member variable for Modbus start address of virtual status.
        /// </summary>
        ushort _u16StartAdrVirtualStatus;

        /// <summary>
        /// Member variable for Modbus start address of extended values.
        /// </summary>
        ushort _u16StartAdrExtendedValue;

        /// <summary>
        /// Member variable for Modbus start address of extended status.
        /// </summary>
        ushort _u16StartAdrExtendedStatus;

        /// <summary>
        /// Member variable for Modbus start address of extended virtual values.
        /// </summary>
        ushort _u16StartAdrVirtualExtendedValue;

        /// <summary>
        /// Member variable for Modbus start address of extended virtual status.
        /// </summary>
        ushort _u16StartAdrVirtualExtendedStatus;

        /// <summary>
        /// Member variable for Modbus number of values.
        /// </summary>
        ushort _u16NumberOfValues;

        /// <summary>
        /// Member variables for Modbus number of virtual values.
        /// </summary>
        ushort _u16NumberOfVirtualValues;

        /// <summary>
        /// Member variables for Modbus number of extended values.
        /// </summary>
        ushort _u16NumberOfExtendedValues;

        /// <summary>
        /// Member variables for Modbus number of extended virtual values.
        /// </summary>
        ushort _u16NumberOfVirtualExtendedValues;

        /// <summary>
        /// Member variable of "OMdevice" representing this "DS500".
        /// </summary>
        readonly OMDevice_DS500 _device;

        /// <summary>
        /// Indicates that DS500 possesses values. Will be calculated automatically for each device from start.
        /// </summary>
        bool _xHasValues;

        /// <summary>
        /// Indicates that DS500 possesses extended values. Will be calculated automatically for each device from start.
        /// </summary>
        bool _xHasExtendedValues;

        /// <summary>
        /// Indicates that DS500 possesses virtual values. Will be calculated automatically for each device from start.
        /// </summary>
        bool _xHasVirtualValues;

        /// <summary>
        /// Indicates that DS500 possesses extended virtual values. Will be calculated automatically for each device from start.
        /// </summary>
        bool _xHasVirtualExtendedValues;

        #endregion


        #region Constructors

        /// <summary>
        /// Sets the instance's fields to the given values.
        /// </summary>
        /// <param name="u8ModbusID">Modbus ID // IP port (e.g. 192.168.0.1:502).</param>
        /// <param name="u16StartAddressOffset">Start address offset for modbus master (normally the same for all devices).</param>
        /// <param name="device">Related OMdevice object.</param>
        public MB_DS500(byte u8ModbusID, ushort u16StartAddressOffset, OMDevice device)
        {
            _u8ModbusID = u8ModbusID;
            // If the given device is not an OMDevice_DS500, this is null and later calls on
            // _device fail. The range calculation still works, because it uses the base device.
            _device = device as OMDevice_DS500;
            CalculateValueRange(device, u16StartAddressOffset);
        }


        /// <summary>
        /// Calculate range of values to be read from DS500 to improve performance.
        /// </summary>
        /// <param name="ds500">Related OMdevice object.</param>
        /// <param name="u16StartAddressOffset">Start address offset for modbus master.</param>
        private void CalculateValueRange(OMDevice ds500, ushort u16StartAddressOffset)
        {
            // Each min starts at the ushort maximum and each max at 1, so the first display number
            // in a range replaces them. The range is only used when its flag is set, so the seed
            // values never reach an address.
            ushort u16MinValue = 65535;
            ushort u16MaxValue = 1;
            ushort u16MinVirtualValue = 65535;
            ushort u16MaxVirtualValue = 1;
            ushort u16MinExtendedValue = 65535;
            ushort u16MaxExtendedValue = 1;
            ushort u16MinVirtualExtendedValue = 65535;
            ushort u16MaxVirtualExtendedValue = 1;

            _xHasValues = false;
            _xHasExtendedValues = false;
            _xHasVirtualValues = false;
            _xHasVirtualExtendedValues = false;

            // The display number alone decides the block: up to 48 is regular, 49..64 virtual,
            // 65..112 extended and 113..128 virtual extended. Any display above 128 aborts
            // construction with an exception.
            foreach (OMValue value in ds500.aOMValue)
            {
                byte u8NrDisplay = value.u8NrDisplay;

                if (u8NrDisplay <= 48)
                {
                    _xHasValues = true;
                    u16MinValue = Math.Min(u16MinValue, u8NrDisplay);
                    u16MaxValue = Math.Max(u16MaxValue, u8NrDisplay);
                }
                else if (u8NrDisplay <= 64)
                {
                    _xHasVirtualValues = true;
                    u16MinVirtualValue = Math.Min(u16MinVirtualValue, u8NrDisplay);
                    u16MaxVirtualValue = Math.Max(u16MaxVirtualValue, u8NrDisplay);
                }
                else if (u8NrDisplay <= 112)
                {
                    _xHasExtendedValues = true;
                    u16MinExtendedValue = Math.Min(u16MinExtendedValue, u8NrDisplay);
                    u16MaxExtendedValue = Math.Max(u16MaxExtendedValue, u8NrDisplay);
                }
                else if (u8NrDisplay <= 128)
                {
                    _xHasVirtualExtendedValues = true;
                    u16MinVirtualExtendedValue = Math.Min(u16MinVirtualExtendedValue, u8NrDisplay);
                    u16MaxVirtualExtendedValue = Math.Max(u16MaxVirtualExtendedValue, u8NrDisplay);
                }
                else
                {
                    throw new NotSupportedException("Display numbers greater than 128 are not supported.");
                }
            }

            // A block spans from the lowest to the highest display number seen, so unused channels
            // in between are read as well. This costs extra registers but needs only two requests
            // per block.
            if (_xHasValues)
            {
                _u16NumberOfValues = (ushort)(u16MaxValue - u16MinValue + 1);
                // Each channel spans two value registers from 1000 and one status register from
                // 2000, numbered from display 1. Example: displays 3..7 give 5 values, value start
                // 1004 (10 registers), status start 2002.
                _u16StartAdrValue = (ushort)((u16MinValue - 1) * 2 + 1000);
                _u16StartAdrStatus = (ushort)(u16MinValue - 1 + 2000);
            }
            else
            {
                // The start addresses are zeroed, and no registers are read when a block is empty.
                _u16NumberOfValues = 0;
                _u16StartAdrValue = 0;
                _u16StartAdrStatus = 0;
            }

            if (_xHasVirtualValues)
            {
                _u16NumberOfVirtualValues = (ushort)(u16MaxVirtualValue - u16MinVirtualValue + 1);
                // Virtual displays 49..64 are rebased to 0 and mapped from 1096 for values and
                // 2048 for status. Example: display 50 gives value start 1098 and status start
                // 2049.
                _u16StartAdrVirtualValue = (ushort)((u16MinVirtualValue - 48 - 1) * 2 + 1096);
                _u16StartAdrVirtualStatus = (ushort)(u16MinVirtualValue - 48 - 1 + 2048);
            }
            else
            {
                _u16NumberOfVirtualValues = 0;
                _u16StartAdrVirtualValue = 0;
                _u16StartAdrVirtualStatus = 0;
            }

            if (_xHasExtendedValues)
            {
                _u16NumberOfExtendedValues = (ushort)(u16MaxExtendedValue - u16MinExtendedValue + 1);
                // Extended displays 65..112 are rebased to 0 and mapped from 1200 for values and
                // 2100 for status. Example: display 70 gives value start 1210 and status start
                // 2105.
                _u16StartAdrExtendedValue = (ushort)((u16MinExtendedValue - 64 - 1) * 2 + 1200);
                _u16StartAdrExtendedStatus = (ushort)(u16MinExtendedValue - 64 - 1 + 2100);
            }
            else
            {
                _u16NumberOfExtendedValues = 0;
                _u16StartAdrExtendedValue = 0;
                _u16StartAdrExtendedStatus = 0;
            }

            if (_xHasVirtualExtendedValues)
            {
                _u16NumberOfVirtualExtendedValues = (ushort)(u16MaxVirtualExtendedValue - u16MinVirtualExtendedValue + 1);
                // Virtual extended displays 113..128 are rebased to 0 and mapped from 1296 for
                // values and 2148 for status. Example: display 113 gives value start 1296 and
                // status start 2148.
                _u16StartAdrVirtualExtendedValue = (ushort)((u16MinVirtualExtendedValue - 112 - 1) * 2 + 1296);
                _u16StartAdrVirtualExtendedStatus = (ushort)(u16MinVirtualExtendedValue - 112 - 1 + 2148);
            }
            else
            {
                _u16NumberOfVirtualExtendedValues = 0;
                _u16StartAdrVirtualExtendedValue = 0;
                _u16StartAdrVirtualExtendedStatus = 0;
            }
        }

        #endregion


        #region Public methods

        /// <summary>
        /// Indicates whether the device is running.
        /// </summary>
        /// <param name="master">Modbus master.</param>
        /// <returns>Always true.</returns>
        public bool IsDeviceRunning(ModbusIpMaster master)
        {
            // No register is read here, so a lost connection surfaces only in the read calls of
            // GetData.
            return true;
        }


        /// <summary>
        /// Reads the channel configuration and returns the number of used values.
        /// </summary>
        /// <param name="master">Modbus master.</param>
        /// <returns>Number of used values.</returns>
        public int GetNumberOfValues(ModbusIpMaster master)
        {
            // The configuration is read first, so the count below reflects the channels the device
            // reports now.
            GetChannelDescription(master);
            // This cast assumes every entry in aOMValue is an OMValue_DS500. Another type would
            // throw InvalidCastException.
            return _device.aOMValue.Cast<OMValue_DS500>().Count(x => x.ModbusConfiguration.IsValueUsed);
        }


        /// <summary>
        /// Reads values and status of all value ranges and hands them to the device.
        /// </summary>
        /// <param name="master">Modbus master.</param>
        /// <param name="xIsRunning">Indicates whether the device is running.</param>
        /// <param name="now">Current time.</param>
        /// <param name="i64LastCycle">Time of the last read cycle.</param>
        public void GetData(ModbusIpMaster master, bool xIsRunning, long now, ref long i64LastCycle)
        {
            ushort[] au16Values = null;
            ushort[] au16Status = null;
            ushort[] au16VirtualValues = null;
            ushort[] au16VirtualStatus = null;
            ushort[] au16ExtendedValues = null;
            ushort[] au16ExtendedStatus = null;
            ushort[] au16VirtualExtendedValues = null;
            ushort[] au16VirtualExtendedStatus = null;

            if (_xHasValues)
            {
                // Values take two registers each, so twice as many are read as status words. The
                // value and status reads for a block always happen together, so the device gets
                // matching arrays.
                au16Values = master.ReadHoldingRegisters(_u8ModbusID, _u16StartAdrValue, (ushort)(_u16NumberOfValues * 2));
                au16Status = master.ReadHoldingRegisters(_u8ModbusID, _u16StartAdrStatus, _u16NumberOfValues);
            }

            if (_xHasExtendedValues)
            {
                au16ExtendedValues = master.ReadHoldingRegisters(_u8ModbusID, _u16StartAdrExtendedValue, (ushort)(_u16NumberOfExtendedValues * 2));
                au16ExtendedStatus = master.ReadHoldingRegisters(_u8ModbusID, _u16StartAdrExtendedStatus, _u16NumberOfExtendedValues);
            }

            if (_xHasVirtualValues)
            {
                au16VirtualValues = master.ReadHoldingRegisters(_u8ModbusID, _u16StartAdrVirtualValue, (ushort)(_u16NumberOfVirtualValues * 2));
                au16VirtualStatus = master.ReadHoldingRegisters(_u8ModbusID, _u16StartAdrVirtualStatus, _u16NumberOfVirtualValues);
            }

            if (_xHasVirtualExtendedValues)
            {
                au16VirtualExtendedValues = master.ReadHoldingRegisters(_u8ModbusID, _u16StartAdrVirtualExtendedValue, (ushort)(_u16NumberOfVirtualExtendedValues * 2));
                au16VirtualExtendedStatus = master.ReadHoldingRegisters(_u8ModbusID, _u16StartAdrVirtualExtendedStatus, _u16NumberOfVirtualExtendedValues);
            }

            // The offset is the first value register minus the block base. It tells the device
            // where in the block the read arrays begin. For an empty block the zero start wraps
            // around in ushort arithmetic. The arrays for that block are null then.
            _device.SetData(au16Values, au16Status, (ushort)(_u16StartAdrValue - 1000),
                            au16VirtualValues, au16VirtualStatus, (ushort)(_u16StartAdrVirtualValue - 1096),
                            au16ExtendedValues, au16ExtendedStatus, (ushort)(_u16StartAdrExtendedValue - 1200),
                            au16VirtualExtendedValues, au16VirtualExtendedStatus, (ushort)(_u16StartAdrVirtualExtendedValue - 1296));

            // The cycle time is updated only after all reads and SetData return. An exception in a
            // read leaves the previous time in place.
            i64LastCycle = now;
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Reads the channel descriptions from the DS500 and hands them to the device.
        /// </summary>
        /// <param name="master">Modbus master.</param>
        private void GetChannelDescription(ModbusIpMaster master)
        {
            // The buffer has room for all channels at 32 registers each. Channels that are skipped
            // stay zero, and SetConfiguration still receives the full-size array.
            ushort[] au16Configuration = new ushort[DS500Def.NUMBER_OF_CHANNELS * 32];
            ushort[] au16Version = master.ReadHoldingRegisters(_u8ModbusID, 8, 2);
            // The two version registers are combined as register 1 times 100 plus register 0.
            // Example: 1 and 50 give 150.
            uint u32Version = au16Version[1] * 100u + au16Version[0];

            for (int i = 0; i < DS500Def.NUMBER_OF_CHANNELS; i++)
            {
                // Firmware below 1.50 provides no virtual channels
                if (u32Version < 150u && i >= (int)DS500Def.E_CHANNEL.CH_V1)
                {
                    // Channel order puts virtual channels from CH_V1 onward, so breaking here
                    // skips all remaining channels at once.
                    break;
                }

                // Each channel description is a block of 32 registers, starting at 3000. Example:
                // channel 2 starts at 3064.
                ushort[] au16Channel = master.ReadHoldingRegisters(_u8ModbusID, (ushort)(3000 + i * 32), 32);
                Array.Copy(au16Channel, 0, au16Configuration, i * 32, 32);
            }

            _device.SetConfiguration(au16Configuration);
        }

        #endregion
    }
}
