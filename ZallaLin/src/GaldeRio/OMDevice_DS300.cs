using System;
using System.Runtime.Serialization;

namespace ZallaLin.GaldeRio
{
    /// <summary>
    /// Modbus device of type DS300.
    /// </summary>
    [DataContractAttribute]
    public class OMDevice_DS300 : OMDevice
    {
        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="OMDevice_DS300" /> class.
        /// </summary>
        /// <param name="i32DeviceID">The i32 device ID.</param>
        /// <param name="sName">Name of the device.</param>
        /// <param name="u8ModbusID">The u8 modbus ID.</param>
        /// <param name="i32AreaID">The i32 area ID.</param>
        /// <param name="sAreaName">Name of the s area.</param>
        /// <param name="sAreaDescription">The sAreaDescription.</param>
        /// <param name="i32IPAddress">The i32 IP address.</param>
        /// <param name="sDescription">The sDescription.</param>
        /// <param name="deviceType">Type of the device.</param>
        internal OMDevice_DS300(
            int i32DeviceID,
            string sName,
            byte u8ModbusID,
            int i32AreaID,
            string sAreaName,
            string sAreaDescription,
            int i32IPAddress,
            string sDescription,
            E_DEV_TYP deviceType)
            : base(i32DeviceID, sName, u8ModbusID, i32AreaID, sAreaName, sAreaDescription, i32IPAddress, sDescription, deviceType)
        {
        }
        #endregion

        #region other methods

        /// <summary>
        /// Each value reads 8 registers starting at (display number - 1) * 8 - start address.
        /// Example: display 3 with start 0 begins at 16. A display number of 0 or a slice outside
        /// the buffer makes Array.Copy throw. Every entry in aOMValue must be an OMValue_DS300, or
        /// the cast throws.
        /// </summary>
        public void SetData(ushort[] rawModbusData, ushort u16StartAddress)
        {
            try
            {
                foreach (var value in aOMValue)
                {
                    var val = (OMValue_DS300)value;

                    var adr = new ushort[8];

                    Array.Copy(rawModbusData, (val.u8NrDisplay - 1) * 8 - u16StartAddress, adr, 0, 8);

                    ((OMValue_DS300)val).SetData(adr);
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
