using System;
using System.Runtime.Serialization;

namespace ZallaLin.GaldeRio
{
    /// <summary>
    /// Modbus device of type VA5xx. Each value's register address is stored as page (high byte) and
    /// line (low byte); SetData hands every value the registers at that address.
    /// </summary>
    [DataContract]
    public class OMDevice_VA5xx : OMDevice
    {
        #region ctor

        internal OMDevice_VA5xx(int i32DeviceID, string sName, byte u8ModbusID, int i32AreaID, string sAreaName,
            string sAreaDescription, int i32IPAddress, string sDescription, E_DEV_TYP deviceType)
            : base(i32DeviceID, sName, u8ModbusID, i32AreaID, sAreaName, sAreaDescription, i32IPAddress, sDescription, deviceType)
        {
        }

        #endregion

        #region other methods

        /// <summary>
        /// Sets the values from the register blocks read by MB_VA5xx. An empty block was not read;
        /// a value in it gets no data.
        /// </summary>
        public void SetData(ushort[] au16Flow, ushort[] au16FlowBi, ushort[] au16Consumption, ushort[] au16ConsumptionBi,
            ushort[] au16Velocity, ushort[] au16VelocityBi, ushort[] au16Temperature, ushort[] au16TemperatureBi,
            ushort[] au16Pressure, ushort[] au16PressureBi, ushort[] au16ConsumptSum)
        {
            var aBlocks = new[]
            {
                Tuple.Create(VA5xxDef.START_ADR_FLOW_VAL, au16Flow),
                Tuple.Create(VA5xxDef.START_ADR_FLOW_BI_VAL, au16FlowBi),
                Tuple.Create(VA5xxDef.START_ADR_CONSUMPTION_VAL, au16Consumption),
                Tuple.Create(VA5xxDef.START_ADR_CONSUMPT_BI_VAL, au16ConsumptionBi),
                Tuple.Create(VA5xxDef.START_ADR_VELOCITY_VAL, au16Velocity),
                Tuple.Create(VA5xxDef.START_ADR_VELOCITY_BI_VAL, au16VelocityBi),
                Tuple.Create(VA5xxDef.START_ADR_GASTEMP_VAL, au16Temperature),
                Tuple.Create(VA5xxDef.START_ADR_GASTEMP_BI_VAL, au16TemperatureBi),
                Tuple.Create(VA5xxDef.START_ADR_SYSPRESS_VAL, au16Pressure),
                Tuple.Create(VA5xxDef.START_ADR_SYSPRESS_BI_VAL, au16PressureBi),
                Tuple.Create(VA5xxDef.START_ADR_CONSUMPT_SUM, au16ConsumptSum),
            };

            foreach (OMValue value in aOMValue)
            {
                int i32Address = (value.u8PageNr << 8) | value.u8LineNr;
                // MIXED values hold an integer and a float part, four registers
                int i32Length = value.displayValueDataTypeIndex == E_DISPL_VAL_DATA_TYPE.DISPL_VAL_MIXED ? 4 : 2;

                foreach (var block in aBlocks)
                {
                    int i32Offset = i32Address - block.Item1;
                    if (i32Offset >= 0 && i32Offset + i32Length <= block.Item2.Length)
                    {
                        var au16Value = new ushort[i32Length];
                        Array.Copy(block.Item2, i32Offset, au16Value, 0, i32Length);
                        ((OMValue_VA5xx)value).SetData(au16Value);
                        break;
                    }
                }
            }
        }

        #endregion
    }
}
