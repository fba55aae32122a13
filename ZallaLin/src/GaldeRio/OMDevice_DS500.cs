/*
 * Maps raw Modbus register blocks and configuration words onto the DS500 values of a device.
 * SetData walks every value in the inherited aOMValue collection and picks one of four register
 * blocks by display number (1–48, 49–64, 65–112, 113–128). It copies that display's two data
 * registers and one status word into the value. SetConfiguration and SetDataType share one formula
 * that turns a display number into an index of a configuration array, then pass that word on.
 * Every value must be an OMValue_DS500, otherwise the cast throws InvalidCastException.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace ZallaLin.GaldeRio
{
    [DataContract]
    public class OMDevice_DS500 : OMDevice
    {
        /// <summary>
        /// Constructor of OMDevice_DS500
        /// </summary>
        /// <param name="i32DeviceID">Device ID</param>
        /// <param name="sName">Device name from database</param>
        /// <param name="u8ModbusID">Modbus ID</param>
        /// <param name="i32AreaID">Area ID</param>
        /// <param name="sAreaName">Area name</param>
        /// <param name="sAreaDescription">Area description</param>
        /// <param name="i32IPAddress">IP address</param>
        /// <param name="sDescription">Device's description from database</param>
        /// <param name="deviceType">Device type</param>
        internal OMDevice_DS500(Int32 i32DeviceID, string sName, Byte u8ModbusID, Int32 i32AreaID, string sAreaName, string sAreaDescription, Int32 i32IPAddress, string sDescription, ZallaLin.GaldeRio.E_DEV_TYP deviceType)
            : base(i32DeviceID, sName, u8ModbusID, i32AreaID, sAreaName, sAreaDescription, i32IPAddress, sDescription, deviceType)
        {
        }

        /// <summary>
        /// Set data and status values (low level - all at once)
        /// </summary>
        /// <param name="au16rawModbusData">Display1&2: born: Int16, normal:Float</param>
        /// <param name="au16rawModbusStatus">Display1&2: born: Int16, normal:Float</param>
        /// <param name="au16VirtualModbusData">Display3: born: Int16, normal:Float</param>
        /// <param name="au16VirtualModbusStatus">Display3: born: Int16, normal:Float</param>
        /// <param name="au16extendedModbusData">Display4-5: born: Int16, normal:Float</param>
        /// <param name="au16extendedModbusStatus">Display4-5: born: Int16, normal:Float</param>
        /// <param name="au16VirtualextendedModbusData">Display6: born: Int16, normal:Float</param>
        /// <param name="au16VirtualextendedModbusStatus">Display6: born: Int16, normal:Float</param>
        public void SetData(ushort[] au16rawModbusData, ushort[] au16rawModbusStatus,ushort u16StartAddress,
            ushort[] au16VirtualModbusData, ushort[] au16VirtualModbusStatus, ushort u16VirtualStartAddress,
            ushort[] au16extendedModbusData, ushort[] au16extendedModbusStatus, ushort u16excendedStartAddress,
            ushort[] au16VirtualextendedModbusData, ushort[] au16VirtualextendedModbusStatus, ushort u16VirtualexcendedStartAddress)
        {
            // The outer catch only rethrows. Any exception other than DS500StatusException, such
            // as a failed cast, an out-of-range copy or a display number above 128, ends the loop,
            // leaving earlier values updated and later ones untouched.
            try
            {
                foreach (OMValue omValue in aOMValue)
                {
                    OMValue_DS500 omValueDS500 = (OMValue_DS500)omValue;
                    // A DS500StatusException from one value is swallowed so the remaining values
                    // are still updated.
                    try
                    {

                    if (omValueDS500.u8NrDisplay <= 48)
                    {
                        ushort[] au16Buffer = new ushort[2];
                        // Each display has two data registers and one status word, with start
                        // addresses counted in data registers. For example, display 5 with
                        // u16StartAddress 4 copies from data offset (5-1)*2-4 = 4 and reads status
                        // index 5-1-2 = 2. An offset outside the array makes Array.Copy throw.
                        Array.Copy(
                            au16rawModbusData, (omValueDS500.u8NrDisplay - 1) * 2 - u16StartAddress,
                            au16Buffer, 0, 2);

                        ushort u16Status = au16rawModbusStatus[omValueDS500.u8NrDisplay - 1 - u16StartAddress/2];
                        omValueDS500.SetData(au16Buffer, u16Status);
                    }
                    else if (omValueDS500.u8NrDisplay > 48 && omValueDS500.u8NrDisplay <= 64)
                    {
                        // Displays 49 to 64 are renumbered from 1 within the virtual block:
                        // display 50 with start 0 copies from data offset 2 and reads status index
                        // 1.
                        ushort[] au16Buffer = new ushort[3];
                        Array.Copy(
                            au16VirtualModbusData, (omValueDS500.u8NrDisplay - 48 - 1) * 2 - u16VirtualStartAddress,
                            au16Buffer, 0, 2);

                        ushort u16Status = au16VirtualModbusStatus[omValueDS500.u8NrDisplay - 48 - 1- u16VirtualStartAddress/2];
                        omValueDS500.SetData(au16Buffer, u16Status);
                    }
                    else if (omValueDS500.u8NrDisplay > 64 && omValueDS500.u8NrDisplay <= 112)
                    {
                        // Displays 65 to 112 use the extended block, offset by 64 in the same way.
                        ushort[] au16Buffer = new ushort[3];
                        Array.Copy(
                            au16extendedModbusData, (omValueDS500.u8NrDisplay - 64 - 1) * 2 - u16excendedStartAddress,
                            au16Buffer, 0, 2);

                        ushort u16Status = au16extendedModbusStatus[omValueDS500.u8NrDisplay - 64 - 1- u16excendedStartAddress/2];

                        omValueDS500.SetData(au16Buffer, u16Status);
                    }
                    else if (omValueDS500.u8NrDisplay > 112 && omValueDS500.u8NrDisplay <= 128)
                    {
                        // Displays 113 to 128 use the virtual extended block, offset by 112.
                        ushort[] au16Buffer = new ushort[3];
                        Array.Copy(
                            au16VirtualextendedModbusData, (omValueDS500.u8NrDisplay - 112 - 1) * 2 -u16VirtualexcendedStartAddress,
                            au16Buffer, 0, 2);

                        ushort u16Status = au16VirtualextendedModbusStatus[omValueDS500.u8NrDisplay - 112 - 1- u16VirtualexcendedStartAddress/2];
                        omValueDS500.SetData(au16Buffer, u16Status);
                    }
                    else
                        throw new NotSupportedException("Display numbers greater than 128 are not supported.");
                    }
                    catch (DS500StatusException) { }
                }
            }
            catch
            {
                throw;
            }
        }

        public void SetConfiguration(ushort[] au16ValueConfigurations)
        {
            int i32DataIndex, i32DisplayIndex, i32ModuleIndex, i32DisplayID;

            foreach (OMValue Value in aOMValue)
            {
                OMValue_DS500 omvalueDS500 = (OMValue_DS500)Value;

                i32DisplayID = omvalueDS500.u8NrDisplay - 1;

                // get display index
                if (i32DisplayID < 64)
                {
                    // Displays 1 to 64 map to module id/4 and slot id%4; for example display 6 (id
                    // 5) gives module 1, slot 1.
                    i32ModuleIndex = i32DisplayID / 4;
                    i32DisplayIndex = i32DisplayID % 4;
                }
                else
                {
                    i32ModuleIndex = (i32DisplayID - 64) / 4;
                    // Displays 65 to 128 reuse modules 0 to 15 with slots 4 to 7; for example
                    // display 66 (id 65) gives module 0, slot 5.
                    i32DisplayIndex = i32DisplayID % 4 + 4;
                }

                // resulting data index
                i32DataIndex = i32ModuleIndex * 32 + i32DisplayIndex + 13;

                // Each module spans 32 words, and slots start at word 13: display 6 reads index
                // 32+1+13 = 46, display 66 reads 18. Display 128 needs index 500, so a shorter
                // array throws IndexOutOfRangeException. Numbers above 128 are not rejected here.
                omvalueDS500.SetConfiguration(au16ValueConfigurations[i32DataIndex]);
            }
        }

        /// <summary>
        /// Uses the same display-to-index mapping as SetConfiguration, applied to a second
        /// configuration array, so both formulas must be changed together.
        /// </summary>
        public void SetDataType(ushort[] au16ValueConfigurations)
        {
            int i32DataIndex, i32DisplayIndex, i32ModuleIndex, i32DisplayID;

            foreach (OMValue Value in aOMValue)
            {
                OMValue_DS500 omvalueDS500 = (OMValue_DS500)Value;
                i32DisplayID = omvalueDS500.u8NrDisplay - 1;

                // get display index
                if (i32DisplayID < 64)
                {
                    i32ModuleIndex = i32DisplayID / 4;
                    i32DisplayIndex = i32DisplayID % 4;
                }
                else
                {
                    i32ModuleIndex = (i32DisplayID - 64) / 4;
                    i32DisplayIndex = i32DisplayID % 4 + 4;
                }

                // resulting data index
                i32DataIndex = i32ModuleIndex * 32 + i32DisplayIndex + 13;

                omvalueDS500.SetDataType(au16ValueConfigurations[i32DataIndex]);
            }
        }
    }
}
