/*
 * Reads one meter over Modbus IP and hands the raw register blocks to its device object. GetData
 * first reads the option-board value, and its bits decide whether the pressure blocks, the
 * bidirectional blocks and the summed consumption are read. Blocks that are not read are passed on
 * as empty arrays, so the device's SetData always receives eleven non-null arrays. The device
 * object, fixed at construction, turns the registers into values. This class holds only the Modbus
 * unit address and the order of the reads.
 */
using System;
using System.Linq;
using System.ServiceModel;

using Modbus;
using Modbus.Device;

namespace ZallaLin.GaldeRio
{
    /// <summary>
    /// Communication with VA550
    /// </summary>
    public class MB_VA5xx : IModbusData
    {
        #region member
        /// <summary>
        /// Unit identifier sent with every holding-register read in GetData.
        /// </summary>
        private readonly byte _u8ModbusID;

        /// <summary>
        /// Receives every block read in GetData through SetData, and supplies the value list that
        /// GetNumberOfValues counts.
        /// </summary>
        private readonly OMDevice_VA5xx _device;
        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="MB_VA5xx" /> class.
        /// </summary>
        /// <param name="u8ModbusID">The s8modbuss address.</param>
        /// <param name="device">The device.</param>
        public MB_VA5xx(
            byte u8ModbusID,
            OMDevice device)
        {
            _u8ModbusID = u8ModbusID;
            // The cast yields null for any device that is not an OMDevice_VA5xx. The constructor
            // accepts that, and the first call to GetNumberOfValues or GetData then throws a
            // NullReferenceException.
            _device = device as OMDevice_VA5xx;
        }

        #endregion

        #region IISDeviceModbusValues Members

        /// <summary>
        /// Returns true without any bus traffic, whatever master is passed.
        /// </summary>
        public bool IsDeviceRunning(ModbusIpMaster master)
        {
            //VA550 never stops -> it's implemented property allways returns true
            return true;
        }

        /// <summary>
        /// Returns the number of values to read.
        /// </summary>
        /// <returns>The number of values to read.</returns>
        public int GetNumberOfValues(ModbusIpMaster master)
        {
            // Counts the value definitions held by the device, not registers; the master is not
            // used.
            return _device.aOMValue.Count();
        }

        /// <summary>
        /// Retrieves data from the device.
        /// </summary>
        /// <param name="xIsRunning">Indicates whether the device is running.</param>
        /// <param name="now">The time when this operation was started.</param>
        /// <param name="i64LastCycle">The time when the last iteration of this method was started.</param>
        public void GetData(
            ModbusIpMaster master,
            Boolean xIsRunning,
            long now,
            ref long i64LastCycle)
        {
            // Flow is assembled from two reads into this full-length buffer. With 16 flow units of
            // 8 registers each, LEN_FLOW_VAL is 128, which is above the 125-register limit of a
            // single Modbus holding-register read, so each read fetches 64.
            ushort[] u16VA_ValueBuf_Flow = new ushort[VA5xxDef.LEN_FLOW_VAL];
            // Allocated at full length up front. Without the direction option it reaches SetData
            // as 128 zero registers, not as an empty array like the other absent blocks.
            ushort[] u16VA_ValueBuf_Flow_Bi = new ushort[VA5xxDef.LEN_FLOW_VAL];
            ushort[] u16VA_ValueBuf_Consumption;
            ushort[] u16VA_ValueBuf_Consumption_Bi;
            ushort[] u16VA_ValueBuf_Velocity;
            ushort[] u16VA_ValueBuf_Velocity_Bi;
            ushort[] u16VA_ValueBuf_Temperature;
            ushort[] u16VA_ValueBuf_Temperature_Bi;
            ushort[] u16VA_ValueBuf_Pressure;
            ushort[] u16VA_ValueBuf_Pressure_Bi;
            ushort[] u16VA_ValueBuf_Consumpt_Sum;

            UInt32 u32OptBoardMask = 0;

            ushort[] u16VA_Buf1;
            ushort[] u16VA_Buf2;

            // read optionboard value
            u16VA_Buf1 = master.ReadHoldingRegisters(
                _u8ModbusID,
                VA5xxDef.ADR_OPTBOARD,
                VA5xxDef.LEN_OPTBOARD);

            // The option-board value spans two registers, high word first. Example: registers
            // 0x0000 and 0x0060 give 0x60, which has both MASK_PRESSURE (0x20) and MASK_DIRECTION
            // (0x40) set, so every optional block below is read.
            u32OptBoardMask = (UInt32)((u16VA_Buf1[0] << 16) + u16VA_Buf1[1]);

            //Flow

            // read value from device            
            u16VA_Buf1= master.ReadHoldingRegisters(
                    _u8ModbusID,
                    VA5xxDef.START_ADR_FLOW_VAL,
                    (ushort)(VA5xxDef.LEN_FLOW_VAL / 2));

            // The second half starts 64 registers after START_ADR_FLOW_VAL, at 1164, and ends at
            // 1227.
            u16VA_Buf2 = master.ReadHoldingRegisters(
                    _u8ModbusID,
                    (ushort)(VA5xxDef.START_ADR_FLOW_VAL + VA5xxDef.LEN_FLOW_VAL / 2),
                    (ushort)(VA5xxDef.LEN_FLOW_VAL / 2));

            Array.Copy(u16VA_Buf1, u16VA_ValueBuf_Flow, VA5xxDef.LEN_FLOW_VAL / 2);
            // Places the second half at index 64, so the buffer holds registers 1100 to 1227 in
            // address order.
            Array.Copy(u16VA_Buf2, 0, u16VA_ValueBuf_Flow, VA5xxDef.LEN_FLOW_VAL / 2, VA5xxDef.LEN_FLOW_VAL / 2);

            //copy direction buf if it's bidirec
            if ((u32OptBoardMask & VA5xxDef.MASK_DIRECTION) == VA5xxDef.MASK_DIRECTION)
            {
                // Same two-half read for the bidirectional flow block, which starts
                // OFFSET_BI_VALUES (9000) above the normal block, at 10100.
                u16VA_Buf1 = master.ReadHoldingRegisters(
                    _u8ModbusID,
                    VA5xxDef.START_ADR_FLOW_BI_VAL,
                    (ushort)(VA5xxDef.LEN_FLOW_BI_VAL / 2));

                u16VA_Buf2 = master.ReadHoldingRegisters(
                    _u8ModbusID,
                    (ushort)(VA5xxDef.START_ADR_FLOW_BI_VAL + VA5xxDef.LEN_FLOW_BI_VAL / 2),
                    (ushort)(VA5xxDef.LEN_FLOW_VAL / 2));

                Array.Copy(u16VA_Buf1, u16VA_ValueBuf_Flow_Bi, VA5xxDef.LEN_FLOW_BI_VAL / 2);
                // Both halves are 64 registers because the normal and bidirectional flow lengths
                // are computed from the same unit list.
                Array.Copy(u16VA_Buf2, 0, u16VA_ValueBuf_Flow_Bi, VA5xxDef.LEN_FLOW_BI_VAL / 2, VA5xxDef.LEN_FLOW_BI_VAL / 2);
            }

            //Consumption
            u16VA_ValueBuf_Consumption = master.ReadHoldingRegisters(
                    _u8ModbusID,
                    VA5xxDef.START_ADR_CONSUMPTION_VAL,
                    (ushort)VA5xxDef.LEN_CONSUMPTION_VAL);

            //Velocity
            u16VA_ValueBuf_Velocity = master.ReadHoldingRegisters(
                    _u8ModbusID,
                    VA5xxDef.START_ADR_VELOCITY_VAL,
                    (ushort)VA5xxDef.LEN_VELOCITY_VAL);

            //Gas-Temperature
            u16VA_ValueBuf_Temperature = master.ReadHoldingRegisters(
                    _u8ModbusID,
                    VA5xxDef.START_ADR_GASTEMP_VAL,
                    (ushort)VA5xxDef.LEN_TEMP_VAL);

            //Pressure
            if ((u32OptBoardMask & VA5xxDef.MASK_PRESSURE) == VA5xxDef.MASK_PRESSURE)
            {
                // Read only when the option board reports MASK_PRESSURE; the 12 registers are two
                // units of three 32-bit values each.
                u16VA_ValueBuf_Pressure = master.ReadHoldingRegisters(
                        _u8ModbusID,
                        VA5xxDef.START_ADR_SYSPRESS_VAL,
                        (ushort)VA5xxDef.LEN_PRESS_VAL);
            }
            else
            {
                // Empty rather than null, so SetData receives an array for every block.
                u16VA_ValueBuf_Pressure = new ushort[0];
            }

            //if OptBord is Bidirectional Flow -> read all non-Flow-Non-Pulse BiValues
            if ((u32OptBoardMask & VA5xxDef.MASK_DIRECTION) == VA5xxDef.MASK_DIRECTION)
            {
                //Consumption Bi
                u16VA_ValueBuf_Consumption_Bi = master.ReadHoldingRegisters(
                        _u8ModbusID,
                        VA5xxDef.START_ADR_CONSUMPT_BI_VAL,
                        (ushort)VA5xxDef.LEN_CONSUMPT_BI_VAL);

                //Velocity Bi
                u16VA_ValueBuf_Velocity_Bi = master.ReadHoldingRegisters(
                        _u8ModbusID,
                        VA5xxDef.START_ADR_VELOCITY_BI_VAL,
                        (ushort)VA5xxDef.LEN_VELOCITY_BI_VAL);

                //Gas-Temperature Bi
                u16VA_ValueBuf_Temperature_Bi = master.ReadHoldingRegisters(
                        _u8ModbusID,
                        VA5xxDef.START_ADR_GASTEMP_BI_VAL,
                        (ushort)VA5xxDef.LEN_TEMP_BI_VAL);

                //Pressure
                if ((u32OptBoardMask & VA5xxDef.MASK_PRESSURE) == VA5xxDef.MASK_PRESSURE)
                {
                    // Bidirectional pressure needs both option bits: the direction bit to reach
                    // this branch and the pressure bit here.
                    u16VA_ValueBuf_Pressure_Bi = master.ReadHoldingRegisters(
                            _u8ModbusID,
                            VA5xxDef.START_ADR_SYSPRESS_BI_VAL,
                            (ushort)VA5xxDef.LEN_PRESS_BI_VAL);
                }
                else
                {
                    u16VA_ValueBuf_Pressure_Bi = new ushort[0];
                }

                //Summ-Consumption
                u16VA_ValueBuf_Consumpt_Sum = master.ReadHoldingRegisters(
                        _u8ModbusID,
                        VA5xxDef.START_ADR_CONSUMPT_SUM,
                        (ushort)VA5xxDef.LEN_CONSUMPT_SUM);
            }
            else
            {
                // Without the direction option, none of the bidirectional blocks and no summed
                // consumption are read, and each is passed on empty.
                u16VA_ValueBuf_Consumption_Bi = new ushort[0];
                u16VA_ValueBuf_Velocity_Bi = new ushort[0];
                u16VA_ValueBuf_Temperature_Bi = new ushort[0];
                u16VA_ValueBuf_Pressure_Bi = new ushort[0];

                u16VA_ValueBuf_Consumpt_Sum = new ushort[0];
            }

            // The arguments are positional and must match the parameter order of the device's
            // SetData. If any read above throws, the exception leaves the method before this call
            // and before i64LastCycle is updated, so the previous cycle time is kept.
            _device.SetData(
                u16VA_ValueBuf_Flow,
                u16VA_ValueBuf_Flow_Bi,
                u16VA_ValueBuf_Consumption,
                u16VA_ValueBuf_Consumption_Bi,
                u16VA_ValueBuf_Velocity,
                u16VA_ValueBuf_Velocity_Bi,
                u16VA_ValueBuf_Temperature,
                u16VA_ValueBuf_Temperature_Bi,
                u16VA_ValueBuf_Pressure,
                u16VA_ValueBuf_Pressure_Bi,
                u16VA_ValueBuf_Consumpt_Sum);

            //Zeitoffset zur erneuten Abfrage aktualisieren
            i64LastCycle = now;
        }

        #endregion
    }
}
