using System;
using System.Runtime.Serialization;
using Modbus.Utility;

namespace ZallaLin.GaldeRio
{
    /// <summary>
    /// Value of a DS300 display. One dataset of 8 registers: [0..1] value (high word first),
    /// [2] data type, [3] unit, [4] point position, [6] page, [7] line (low byte) and channel letter (high byte).
    /// </summary>
    [DataContract]
    internal class OMValue_DS300 : OMValue
    {
        #region > Constructors <

        public OMValue_DS300(int i32ValueID, string sName, byte u8NrDisplay, E_UNIT_IDX unit, string unitnam, E_DISPL_VAL_DATA_TYPE dataType,
            E_POINT_POSITION pointPosition, byte u8DataPageIndex, byte u8DataLineIndex, Alarm alarm1,
            Alarm alarm2)
            : base(i32ValueID, sName, u8NrDisplay, unit, unitnam, dataType, pointPosition, u8DataPageIndex, u8DataLineIndex, alarm1, alarm2)
        {
        }

        #endregion

        #region > Public methods <

        /// <summary>
        /// Converts one dataset. A data type or unit other than the configured one means the display was
        /// reconfigured on the device: the value is set invalid and ModbusConfigurationChangedException is thrown.
        /// </summary>
        public void SetData(ushort[] au16Data)
        {
            string sError = CheckDisplayValueDataTypeIndex(au16Data[2]) ?? CheckDisplayValueUnitIndex(au16Data[3]);
            if (sError != null)
            {
                SetDisplayValueErrorData();
                throw new ModbusConfigurationChangedException(sError);
            }

            switch (displayValueDataTypeIndex)
            {
                case E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT:
                    Value = ModbusUtility.GetSingle(au16Data[0], au16Data[1]);
                    break;
                default:
                    Value = ModbusUtility.GetUInt32(au16Data[0], au16Data[1]);
                    break;
            }

            lock (_fValueCache)
            {
                if (!Single.IsNaN(Value))
                {
                    _fValueCache.Add(Value);
                }
            }

            HandleAlarms();
            PublishData(au16Data);
        }

        #endregion
    }

    /// <summary>
    /// Raised when a device reports a value configuration other than the one stored in the database.
    /// </summary>
    public class ModbusConfigurationChangedException : Exception
    {
        public ModbusConfigurationChangedException(string sMessage)
            : base(sMessage)
        {
        }
    }
}
