/*
 * Holds the register map of the meter: the start address and block length of each measured
 * category, the option-board bit masks, and the unit lists that fix the order of the per-unit
 * sub-blocks inside each block. Each block holds one sub-block per unit, in list order. Each
 * sub-block holds a fixed number of 32-bit values, two registers each, and every length and offset
 * here is derived from that layout. GetStartAdr picks the block for a category and direction, and
 * GetUnitOffset finds a unit's sub-block within it. Adding a unit to a list therefore shifts the
 * offsets of all later units and lengthens the block the reader fetches.
 */
using System;
using System.ComponentModel;

namespace ZallaLin.GaldeRio
{
    /// <summary>
    /// Static only. The unit arrays and length fields are public and mutable, and the lengths are
    /// computed once when the type initializes, so changing an array afterwards does not change
    /// them.
    /// </summary>
    public static class VA5xxDef
    {
        #region OFFSET

        /// <summary>
        /// Added to a normal start address to give the bidirectional counterpart of the same block;
        /// for example, flow at 1100 becomes 10100.
        /// </summary>
        public const ushort OFFSET_BI_VALUES = 9000;

        #endregion

        #region MASK

        /// <summary>
        /// Bits of the 32-bit option-board value read from ADR_OPTBOARD. MB_VA5xx tests
        /// MASK_PRESSURE and MASK_DIRECTION, each by checking that the bit is set.
        /// </summary>
        public const uint MASK_4_20MA = 0x00000001;
        public const uint MASK_ETHERNET = 0x00000002;
        public const uint MASK_MBUS = 0x00000004;
        public const uint MASK_PROFIBUS = 0x00000008;
        public const uint MASK_SDI = 0x00000010;
        /// <summary>
        /// When this bit is clear, the normal and bidirectional pressure blocks are not read.
        /// </summary>
        public const uint MASK_PRESSURE = 0x00000020;
        /// <summary>
        /// When this bit is set, the bidirectional blocks and the summed consumption are read.
        /// </summary>
        public const uint MASK_DIRECTION = 0x00000040;

        #endregion

        #region ADDRESSES REGION

        #region IDENTIFIACTION

        /// <summary>
        /// Register address of the option-board value.
        /// </summary>
        public const ushort ADR_OPTBOARD = 28;
        public const ushort LEN_OPTBOARD = 2;   //32Bit

        #endregion

        #region FLOW

        /// <summary>
        /// The flow block spans 128 registers from here, 1100 to 1227.
        /// </summary>
        public const ushort START_ADR_FLOW_VAL = 1100;
        public const ushort START_ADR_FLOW_BI_VAL = START_ADR_FLOW_VAL + OFFSET_BI_VALUES;

        /// <summary>
        /// The order matters: a unit's index here fixes the position of its sub-block, and 16 units
        /// give the 128-register flow length.
        /// </summary>
        public static E_UNIT_IDX[] aFlowUnits = new E_UNIT_IDX[]
        {
            E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR,
            E_UNIT_IDX.UNIT_IDX_NORMAL_QUBICMETRES_PER_HOUR,

            E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_MINUTE,
            E_UNIT_IDX.UNIT_IDX_NORMAL_QUBICMETRES_PER_MINUTE,

            E_UNIT_IDX.UNIT_IDX_LITRES_PER_HOUR,
            E_UNIT_IDX.UNIT_IDX_NORMAL_LITRES_PER_HOUR,

            E_UNIT_IDX.UNIT_IDX_LITRE_PER_MINUTE,
            E_UNIT_IDX.UNIT_IDX_NORMAL_LITRES_PER_MINUTE,

            E_UNIT_IDX.UNIT_IDX_LITRE_PER_SECOND,
            E_UNIT_IDX.UNIT_IDX_NORMAL_LITRES_PER_SECOND,

            E_UNIT_IDX.UNIT_IDX_CUBICFEET_PER_MINUTE,
            E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICFEET_PER_MINUTE,

            E_UNIT_IDX.UNIT_IDX_KILOGRAM_PER_HOUR,
            E_UNIT_IDX.UNIT_IDX_KILOGRAM_PER_MINUTE,
            E_UNIT_IDX.UNIT_IDX_KILOGRAM_PER_SECOND,
            E_UNIT_IDX.UNIT_IDX_KILOWATT,
        };

        /// <summary>
        /// Eight registers per unit: four 32-bit values (E_FLOW) of two registers each. Static
        /// field initializers run in text order, so these lengths must stay below the array they
        /// count, or the array would still be null when they run.
        /// </summary>
        public static ushort LEN_FLOW_VAL = (ushort)(8 * aFlowUnits.Length);
        public static ushort LEN_FLOW_BI_VAL = (ushort)(8 * aFlowUnits.Length);

        /// <summary>
        /// Position of each value inside one unit's flow sub-block. NR_OF_ELEMENTS is the count
        /// used to size the sub-block, not a value.
        /// </summary>
        public enum E_FLOW : byte
        {
            [DescriptionAttribute("Flow")]
            FLOW                = 0,

            [DescriptionAttribute("Flow MIN")]
            FLOW_MIN            = 1,

            [DescriptionAttribute("Flow MAX")]
            FLOW_MAX            = 2,

            [DescriptionAttribute("Flow AV")]
            FLOW_AV             = 3,

            NR_OF_ELEMENTS      = 4,
        }

        #endregion

        #region CONSUMPTION

        /// <summary>
        /// The consumption block covers 48 registers, from 1268 to 1315.
        /// </summary>
        public const ushort START_ADR_CONSUMPTION_VAL = 1268;
        public const ushort START_ADR_CONSUMPT_BI_VAL = START_ADR_CONSUMPTION_VAL + OFFSET_BI_VALUES;
        /// <summary>
        /// Summed consumption has no bidirectional counterpart, and GetStartAdr returns this
        /// address for every direction. Its 64 registers run from 1532 to 1595.
        /// </summary>
        public const ushort START_ADR_CONSUMPT_SUM = 1532;

        /// <summary>
        /// Shared by CONSUMPTION and CONSUMPT_SUM; eight units, so the sub-block offsets for
        /// CONSUMPTION are 0, 6, 12 and so on up to 42.
        /// </summary>
        public static E_UNIT_IDX[] aConsumptUnits = new E_UNIT_IDX[]
        {
            E_UNIT_IDX.UNIT_IDX_QUBICMETRE,
            E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICMETRE,
            E_UNIT_IDX.UNIT_IDX_LITRE,
            E_UNIT_IDX.UNIT_IDX_NORMAL_LITRE,
            E_UNIT_IDX.UNIT_IDX_CUBICFEET,
            E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICFEET,
            E_UNIT_IDX.UNIT_IDX_KILOGRAM,
            E_UNIT_IDX.UNIT_IDX_KILOWATTS_HOUR,
        };

        /// <summary>
        /// Six registers per unit: three 32-bit values (E_CONSUMPTION) of two registers each.
        /// </summary>
        public static ushort LEN_CONSUMPTION_VAL = (ushort)(6 * aConsumptUnits.Length);
        public static ushort LEN_CONSUMPT_BI_VAL = (ushort)(6 * aConsumptUnits.Length);
        /// <summary>
        /// Eight registers per unit: four values (E_CONSUMP_SUM), 64 registers in all.
        /// </summary>
        public static ushort LEN_CONSUMPT_SUM = (ushort)(8 * aConsumptUnits.Length);

        /// <summary>
        /// The part before and the part after the decimal comma are consecutive values, four
        /// registers together, which matches the four-register layout of the mixed data type in
        /// OMValue_VA5xx.
        /// </summary>
        public enum E_CONSUMPTION : byte
        {
            [DescriptionAttribute("Consumpt. ")]
            CONSUMPT_BEFORE_COMMA = 0,

            [DescriptionAttribute("Consumpt. ac")]
            CONSUMPT_AFTER_COMMA = 1,

            [DescriptionAttribute("Consumpt. AV")]
            CONSUMPT_AV         = 2,

            NR_OF_ELEMENTS      = 3,
        }

        /// <summary>
        /// Totals for green minus blue and green plus blue, each stored as a part before and a part
        /// after the comma.
        /// </summary>
        public enum E_CONSUMP_SUM : byte
        {
            [DescriptionAttribute("Consumpt. g-b ")]
            GREEN_MINUS_BLUE = 0,

            [DescriptionAttribute("Consumpt. g-b ac")]
            GREEN_MINUS_BLUE_AFTER_COMMA = 1,

            [DescriptionAttribute("Consumpt. g+b ")]
            GREEN_PLUS_BLUE = 2,

            [DescriptionAttribute("Consumpt. g+b ac")]
            GREEN_PLUS_BLUE_AFTER_COMMA = 3,

            NR_OF_ELEMENTS = 4,
        }

        #endregion

        #region VELOCITY

        /// <summary>
        /// The velocity block covers 32 registers, from 1346 to 1377.
        /// </summary>
        public const ushort START_ADR_VELOCITY_VAL = 1346;
        public const ushort START_ADR_VELOCITY_BI_VAL = START_ADR_VELOCITY_VAL + OFFSET_BI_VALUES;

        /// <summary>
        /// Four units; their order fixes the sub-block offsets 0, 8, 16 and 24.
        /// </summary>
        public static E_UNIT_IDX[] aVelocityUnits = new E_UNIT_IDX[]
        {
            E_UNIT_IDX.UNIT_IDX_METRE_PER_SECOND,
            E_UNIT_IDX.UNIT_IDX_NEWTON,
            E_UNIT_IDX.UNIT_IDX_FEET_PER_MINUTE,
            E_UNIT_IDX.UNIT_IDX_NORMAL_FEET_PER_MINUTE,
        };

        /// <summary>
        /// Eight registers per unit: four values (E_VELOCITY) of two registers each.
        /// </summary>
        public static ushort LEN_VELOCITY_VAL = (ushort)(8 * aVelocityUnits.Length);
        public static ushort LEN_VELOCITY_BI_VAL = (ushort)(8 * aVelocityUnits.Length);

        public enum E_VELOCITY : byte
        {
            [DescriptionAttribute("Velocity")]
            VELOCITY            = 0,

            [DescriptionAttribute("Velocity MIN")]
            VELOCITY_MIN        = 1,

            [DescriptionAttribute("Velocity MAX")]
            VELOCITY_MAX        = 2,

            [DescriptionAttribute("Velocity AV")]
            VELOCITY_AV         = 3,

            NR_OF_ELEMENTS      = 4,
        }

        #endregion

        #region GAS TEMPERATURE

        /// <summary>
        /// The gas temperature block covers 16 registers, from 1418 to 1433, with two units at
        /// offsets 0 and 8.
        /// </summary>
        public const ushort START_ADR_GASTEMP_VAL = 1418;
        public const ushort START_ADR_GASTEMP_BI_VAL = START_ADR_GASTEMP_VAL + OFFSET_BI_VALUES;

        public static E_UNIT_IDX[] aTempUnits = new E_UNIT_IDX[]
        {
            E_UNIT_IDX.UNIT_IDX_CENTIGRADE,
            E_UNIT_IDX.UNIT_IDX_DEGREES_FAHRENHEIT,
        };

        /// <summary>
        /// Eight registers per unit: four values (E_TEMP) of two registers each.
        /// </summary>
        public static ushort LEN_TEMP_VAL = (ushort)(8 * aTempUnits.Length);
        public static ushort LEN_TEMP_BI_VAL = (ushort)(8 * aTempUnits.Length);

        public enum E_TEMP : byte
        {
            [DescriptionAttribute("Gas Temp")]
            GAS_TEMP            = 0,

            [DescriptionAttribute("Gas Temp MIN")]
            GAS_TEMP_MIN        = 1,

            [DescriptionAttribute("Gas Temp MAX")]
            GAS_TEMP_MAX        = 2,

            [DescriptionAttribute("Gas Temp AV")]
            GAS_TEMP_AV         = 3,

            NR_OF_ELEMENTS      = 4,
        }

        #endregion

        #region SYSTEM PRESSURE

        /// <summary>
        /// The pressure block covers 12 registers, from 1474 to 1485.
        /// </summary>
        public const ushort START_ADR_SYSPRESS_VAL = 1474;
        public const ushort START_ADR_SYSPRESS_BI_VAL = START_ADR_SYSPRESS_VAL + OFFSET_BI_VALUES;

        public static E_UNIT_IDX[] aPressUnits = new E_UNIT_IDX[]
        {
            E_UNIT_IDX.UNIT_IDX_HECTOPASCAL,
            E_UNIT_IDX.UNIT_IDX_BAR,
        };

        /// <summary>
        /// Six registers per unit, because E_PRESS has three values and no average entry.
        /// </summary>
        public static ushort LEN_PRESS_VAL = (ushort)(6 * aPressUnits.Length);
        public static ushort LEN_PRESS_BI_VAL = (ushort)(6 * aPressUnits.Length);


        public enum E_PRESS : byte
        {
            [DescriptionAttribute("Pressure")]
            PRESS               = 0,

            [DescriptionAttribute("Pressure MIN")]
            PRESS_MIN           = 1,

            [DescriptionAttribute("Pressure MAX")]
            PRESS_MAX           = 2,

            NR_OF_ELEMENTS      = 3,
        }

        #endregion

        #endregion

        #region ENUMS / STRUCTS

        /// <summary>
        /// The categories that GetStartAdr and GetUnitOffset accept.
        /// </summary>
        public enum E_VA5xxValues : byte
        {
            [DescriptionAttribute("Flow")]
            FLOW                = 0,

            [DescriptionAttribute("Consumption")]
            CONSUMPTION         = 1,

            [DescriptionAttribute("Velocity")]
            VELOCITY            = 2,

            [DescriptionAttribute("Temperature")]
            TEMPERATURE         = 3,

            [DescriptionAttribute("Pressure")]
            PRESSURE            = 4,

            [DescriptionAttribute("Consumpt.")]
            CONSUMPT_SUM        = 5,
        }

        /// <summary>
        /// Flow direction of a value. In GetStartAdr, NO and GREEN both select the normal blocks,
        /// BLUE selects the bidirectional blocks, and TOTAL is rejected.
        /// </summary>
        public enum E_VA5xxDir : byte
        {
            [DescriptionAttribute("")]
            NO                  = 0,

            [DescriptionAttribute("green")]
            GREEN               = 1,

            [DescriptionAttribute("blue")]
            BLUE                = 2,

            [DescriptionAttribute("total")]
            TOTAL               = 3,
        }
        #endregion

        #region CONVERSION FUNCTIONS

        /// <summary>
        /// Returns the start register of a category's block for a given direction. Example:
        /// VELOCITY with BLUE gives 1346 + 9000 = 10346. CONSUMPT_SUM ignores the direction. For
        /// the other categories TOTAL throws NotImplementedException, and so does any category
        /// outside the enum. The first assignment in each case is always overwritten by the inner
        /// switch or cut short by a throw.
        /// </summary>
        public static ushort GetStartAdr(VA5xxDef.E_VA5xxValues eCat, VA5xxDef.E_VA5xxDir eDir)
        {
            ushort ret = 0;

            switch (eCat)
            {
                case E_VA5xxValues.FLOW:
                    ret = START_ADR_FLOW_VAL;
                    switch (eDir)
                    {
                        case E_VA5xxDir.NO:
                            ret = START_ADR_FLOW_VAL;
                            break;
                        case E_VA5xxDir.GREEN:
                            ret = START_ADR_FLOW_VAL;
                            break;
                        case E_VA5xxDir.BLUE:
                            ret = START_ADR_FLOW_BI_VAL;
                            break;
                        default: throw new NotImplementedException();
                    }
                    break;

                case E_VA5xxValues.CONSUMPTION:
                    ret = START_ADR_CONSUMPTION_VAL;
                    switch (eDir)
                    {
                        case E_VA5xxDir.NO:
                            ret = START_ADR_CONSUMPTION_VAL;
                            break;
                        case E_VA5xxDir.GREEN:
                            ret = START_ADR_CONSUMPTION_VAL;
                            break;
                        case E_VA5xxDir.BLUE:
                            ret = START_ADR_CONSUMPT_BI_VAL;
                            break;
                        default: throw new NotImplementedException();
                    }
                    break;

                case E_VA5xxValues.CONSUMPT_SUM:
                    ret = START_ADR_CONSUMPT_SUM;
                    break;

                case E_VA5xxValues.VELOCITY:
                    ret = START_ADR_VELOCITY_VAL;
                    switch (eDir)
                    {
                        case E_VA5xxDir.NO:
                            ret = START_ADR_VELOCITY_VAL;
                            break;
                        case E_VA5xxDir.GREEN:
                            ret = START_ADR_VELOCITY_VAL;
                            break;
                        case E_VA5xxDir.BLUE:
                            ret = START_ADR_VELOCITY_BI_VAL;
                            break;
                        default: throw new NotImplementedException();
                    }
                    break;

                case E_VA5xxValues.TEMPERATURE:
                    ret = START_ADR_GASTEMP_VAL;
                    switch (eDir)
                    {
                        case E_VA5xxDir.NO:
                            ret = START_ADR_GASTEMP_VAL;
                            break;
                        case E_VA5xxDir.GREEN:
                            ret = START_ADR_GASTEMP_VAL;
                            break;
                        case E_VA5xxDir.BLUE:
                            ret = START_ADR_GASTEMP_BI_VAL;
                            break;
                        default: throw new NotImplementedException();
                    }
                    break;

                case E_VA5xxValues.PRESSURE:
                    ret = START_ADR_SYSPRESS_VAL;
                    switch (eDir)
                    {
                        case E_VA5xxDir.NO:
                            ret = START_ADR_SYSPRESS_VAL;
                            break;
                        case E_VA5xxDir.GREEN:
                            ret = START_ADR_SYSPRESS_VAL;
                            break;
                        case E_VA5xxDir.BLUE:
                            ret = START_ADR_SYSPRESS_BI_VAL;
                            break;
                        default: throw new NotImplementedException();
                    }
                    break;

                default: throw new NotImplementedException();
            }

            return ret;
        }

        /// <summary>
        /// Returns the register offset of a unit's sub-block inside a category block: the unit's
        /// index, times the values per unit, times two. Example: PRESSURE with the second pressure
        /// unit (index 1) gives 1 * 3 * 2 = 6, so its values start at 1474 + 6 = 1480. A unit that
        /// is not in the category's list returns 0, which cannot be told apart from the first unit.
        /// </summary>
        public static int GetUnitOffset(VA5xxDef.E_VA5xxValues eCat, E_UNIT_IDX eUnit)
        {
            int i = 0;
            int offs = 0;

            switch (eCat)
            {
                case E_VA5xxValues.CONSUMPTION:
                    for (i = 0; i < aConsumptUnits.Length; i++)
                    {
                        if (eUnit == aConsumptUnits[i])
                        {
                            offs = i * (int)E_CONSUMPTION.NR_OF_ELEMENTS * 2;
                            return offs;
                        }
                    }
                    break;

                case E_VA5xxValues.CONSUMPT_SUM:
                    for (i = 0; i < aConsumptUnits.Length; i++)
                    {
                        if (eUnit == aConsumptUnits[i])
                        {
                            offs = i * (int)E_CONSUMP_SUM.NR_OF_ELEMENTS * 2;
                            return offs;
                        }
                    }
                    break;

                case E_VA5xxValues.FLOW:
                    for (i = 0; i < aFlowUnits.Length; i++)
                    {
                        if (eUnit == aFlowUnits[i])
                        {
                            offs = i * (int)E_FLOW.NR_OF_ELEMENTS * 2;
                            return offs;
                        }
                    }
                    break;

                case E_VA5xxValues.PRESSURE:
                    for (i = 0; i < aPressUnits.Length; i++)
                    {
                        if (eUnit == aPressUnits[i])
                        {
                            offs = i * (int)E_PRESS.NR_OF_ELEMENTS * 2;
                            return offs;
                        }
                    }
                    break;

                case E_VA5xxValues.TEMPERATURE:
                    for (i = 0; i < aTempUnits.Length; i++)
                    {
                        if (eUnit == aTempUnits[i])
                        {
                            offs = i * (int)E_TEMP.NR_OF_ELEMENTS * 2;
                            return offs;
                        }
                    }
                    break;

                case E_VA5xxValues.VELOCITY:
                    for (i = 0; i < aVelocityUnits.Length; i++)
                    {
                        if (eUnit == aVelocityUnits[i])
                        {
                            offs = i * (int)E_VELOCITY.NR_OF_ELEMENTS * 2;
                            return offs;
                        }
                    }
                    break;

                default: throw new NotImplementedException();
            }

            // Reached only when no unit matched; offs is still 0 at this point.
            return offs;
        }

        #endregion
    }
}
