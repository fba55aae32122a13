/*
 * Turns the raw registers of one meter value into a float, caches valid readings, checks alarms
 * and publishes the registers. SetData chooses the decoding from the display data type given at
 * construction: a 32-bit float, a 32-bit unsigned integer, or an integer plus a float fraction
 * spread over four registers. A register pattern that decodes as NaN counts as invalid and is not
 * cached. GetOffset gives the register offset of a unit within a category block, in the same way
 * as VA5xxDef.GetUnitOffset.
 */
using System;
using System.Runtime.Serialization;
using Modbus.Utility;

namespace ZallaLin.GaldeRio
{
    /// <summary>
    /// This class specificates the specific behaviour of an OMValue for a VA550 device.
    /// </summary>
    [DataContractAttribute]
    internal class OMValue_VA5xx : OMValue
    {
        #region Member

        /// <summary>
        /// Holds the channel byte passed to the constructor, widened to ushort.
        /// </summary>
        private ushort u16SubValue;

        #endregion

        #region CTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="OMValue_VA5xx" /> class.
        /// </summary>
        /// <param name="i32ValueID">The value ID.</param>
        /// <param name="sName">The name.</param>
        /// <param name="u8NrDisplay">The nr display.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="unitnam">The unit name.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="pointPosition">The point position.</param>
        /// <param name="u8DataPageIndex">The data page index.</param>
        /// <param name="u8DataLineIndex">The data line index.</param>
        /// <param name="u8Channel">The channel.</param>
        /// <param name="alarm1">The first alarm.</param>
        /// <param name="alarm2">The second alarm.</param>
        public OMValue_VA5xx(
            int i32ValueID,
            String sName,
            byte u8NrDisplay,
            E_UNIT_IDX unit,
            String unitnam,
            E_DISPL_VAL_DATA_TYPE dataType,
            E_POINT_POSITION pointPosition,
            byte u8DataPageIndex,
            byte u8DataLineIndex,
            byte u8Channel,
            Alarm alarm1,
            Alarm alarm2)
            : base(i32ValueID, sName, u8NrDisplay, unit, unitnam, dataType, pointPosition, u8DataPageIndex, u8DataLineIndex, alarm1, alarm2)
        {
            u16SubValue = u8Channel;
        }

        #endregion

        #region Methods

        #region PRIVATE

        /// <summary>
        /// The offset is the unit's position in the category's unit list, times the number of
        /// values per unit, times two registers per 32-bit value. Example: FLOW with the third flow
        /// unit (index 2) gives 2 * 4 * 2 = 16. A unit missing from the list falls through to 0,
        /// the same offset as the first unit. A category outside the six cases throws
        /// NotImplementedException.
        /// </summary>
        private int GetOffset(VA5xxDef.E_VA5xxValues eCat, E_UNIT_IDX eUnit)
        {
            int i = 0;
            int offs = 0;

            switch (eCat)
            {
                case VA5xxDef.E_VA5xxValues.CONSUMPTION:
                    for (i = 0; i < VA5xxDef.aConsumptUnits.Length; i++)
                    {
                        if (eUnit == VA5xxDef.aConsumptUnits[i])
                        {
                            offs = i * (int)VA5xxDef.E_CONSUMPTION.NR_OF_ELEMENTS * 2;
                            return offs;
                        }
                    }
                    break;

                // Summed consumption uses the consumption unit list but has four values per unit,
                // so index 1 gives 8 here rather than the 6 that CONSUMPTION gives.
                case VA5xxDef.E_VA5xxValues.CONSUMPT_SUM:
                    for (i = 0; i < VA5xxDef.aConsumptUnits.Length; i++)
                    {
                        if (eUnit == VA5xxDef.aConsumptUnits[i])
                        {
                            offs = i * (int)VA5xxDef.E_CONSUMP_SUM.NR_OF_ELEMENTS * 2;
                            return offs;
                        }
                    }
                    break;

                case VA5xxDef.E_VA5xxValues.FLOW:
                    for (i = 0; i < VA5xxDef.aFlowUnits.Length; i++)
                    {
                        if (eUnit == VA5xxDef.aFlowUnits[i])
                        {
                            offs = i * (int)VA5xxDef.E_FLOW.NR_OF_ELEMENTS * 2;
                            return offs;
                        }
                    }
                    break;

                case VA5xxDef.E_VA5xxValues.PRESSURE:
                    for (i = 0; i < VA5xxDef.aPressUnits.Length; i++)
                    {
                        if (eUnit == VA5xxDef.aPressUnits[i])
                        {
                            offs = i * (int)VA5xxDef.E_PRESS.NR_OF_ELEMENTS * 2;
                            return offs;
                        }
                    }
                    break;

                case VA5xxDef.E_VA5xxValues.TEMPERATURE:
                    for (i = 0; i < VA5xxDef.aTempUnits.Length; i++)
                    {
                        if (eUnit == VA5xxDef.aTempUnits[i])
                        {
                            offs = i * (int)VA5xxDef.E_TEMP.NR_OF_ELEMENTS * 2;
                            return offs;
                        }
                    }
                    break;

                case VA5xxDef.E_VA5xxValues.VELOCITY:
                    for (i = 0; i < VA5xxDef.aVelocityUnits.Length; i++)
                    {
                        if (eUnit == VA5xxDef.aVelocityUnits[i])
                        {
                            offs = i * (int)VA5xxDef.E_VELOCITY.NR_OF_ELEMENTS * 2;
                            return offs;
                        }
                    }
                    break;

                default:
                    throw new NotImplementedException();
            }

            return 0;
        }
        #endregion

        #region PUBLIC
        public void SetData(ushort[] au16Value)
        {
            // Only the three listed data types assign Value. For any other type, Value keeps its
            // previous reading, but alarms are still handled and the registers are still
            // published.
            switch (displayValueDataTypeIndex)
            {
                case E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT:
                    {
                        // Two registers form one IEEE 754 single, in the word order that
                        // ModbusUtility.GetSingle uses.
                        Value = ModbusUtility.GetSingle(au16Value[0], au16Value[1]);

                        lock (_fValueCache)
                        {
                            // A NaN reading still becomes Value but is kept out of the cache. The
                            // cache is only added to under a lock on the cache object itself.
                            if (!Single.IsNaN(Value))
                                _fValueCache.Add(ModbusUtility.GetSingle(au16Value[0], au16Value[1]));
                        }
                        break;
                    }
                case E_DISPL_VAL_DATA_TYPE.DISPL_VAL_DWORD:
                    {
                        // The two registers are first read as a float only to test for NaN. A NaN
                        // pattern leaves Value as NaN, and nothing is cached.
                        Value = ModbusUtility.GetSingle(au16Value[0], au16Value[1]);

                        if (!Single.IsNaN(Value))
                        {
                            // Otherwise the same 32 bits are read again as an unsigned integer and
                            // converted to float. Integers above 16777216 (2^24) are rounded to
                            // the nearest representable float.
                            Value = (float)ModbusUtility.GetUInt32(au16Value[0], au16Value[1]);

                            lock (_fValueCache)
                            {
                                _fValueCache.Add((float)ModbusUtility.GetUInt32(au16Value[0], au16Value[1]));
                            }
                        }
                        break;
                    }
                case E_DISPL_VAL_DATA_TYPE.DISPL_VAL_MIXED:
                    {
                        // Mixed values span four registers: an integer part in the first two and a
                        // float fraction in the last two. Example: an integer of 12 and a fraction
                        // of 0.5 give a Value of 12.5.
                        float fVal_DWORD = ModbusUtility.GetSingle(au16Value[0], au16Value[1]);

                        // A NaN pattern in the integer part is kept as NaN, which makes the sum
                        // NaN and keeps it out of the cache.
                        if (!Single.IsNaN(fVal_DWORD))
                        {
                            fVal_DWORD = ModbusUtility.GetUInt32(au16Value[0], au16Value[1]);
                        }

                        // straight after DWORD (32bits)
                        float fVal_Float = ModbusUtility.GetSingle(au16Value[2], au16Value[3]);

                        // Summed as a double, then narrowed back to float.
                        Value = (float)(Convert.ToDouble(fVal_DWORD) + fVal_Float);

                        lock (_fValueCache)
                        {
                            if (!Single.IsNaN(Value))
                                _fValueCache.Add(Value);
                        }
                        break;
                    }
            }

            //Check alarmstate for value
            this.HandleAlarms();

            // Runs after HandleAlarms, so the alarm state is updated from the new Value before the
            // raw registers are published.
            PublishData(au16Value);
        }

        #endregion

        #endregion
    }
}
