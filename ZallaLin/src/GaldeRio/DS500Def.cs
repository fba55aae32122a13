/*
 * Holds the fixed definitions for addressing a DS500 device over Modbus: channel and value
 * enumerations, register start addresses for the normal, virtual and extended blocks, and channel
 * index bounds. The only computed member is the channel count, which is taken from E_CHANNEL when
 * the type is initialised.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Modbus.Utility;
using ZallaLin.DB;

namespace ZallaLin.GaldeRio
{
    public static class DS500Def
    {
        #region > Enumerations for valuek access <
               
        /// <summary>
        /// Sixteen channels numbered 0 to 15, four each in groups A, B, C and V, with the
        /// Description text used for display.
        /// </summary>
        public enum E_CHANNEL : byte { [Description("A1")] CH_A1 = 0, [Description("A2")] CH_A2, [Description("A3")] CH_A3, [Description("A4")] CH_A4,
                                       [Description("B1")] CH_B1, [Description("B2")] CH_B2, [Description("B3")] CH_B3, [Description("B4")] CH_B4,
                                       [Description("C1")] CH_C1, [Description("C2")] CH_C2, [Description("C3")] CH_C3, [Description("C4")] CH_C4,
                                       [Description("V1")] CH_V1, [Description("V2")] CH_V2, [Description("V3")] CH_V3, [Description("V4")] CH_V4
        };

        /// <summary>
        /// Eight value slots numbered 0 to 7.
        /// </summary>
        public enum E_VAL : byte { [Description("Value 1")] VAL_1 = 0, [Description("Value 2")] VAL_2, [Description("Value 3")] VAL_3, [Description("Value 4")] VAL_4,
                                   [Description("Value 5")] VAL_5,     [Description("Value 6")] VAL_6, [Description("Value 7")] VAL_7, [Description("Value 8")] VAL_8 };

        #endregion

        #region > Defines / Constants <

        public const uint VERS_NEW_MODBUS = 150;        // minimum DP-KSA1 version for 8 Value in one telegramm

        /// <summary>
        /// Evaluated once at type initialisation from E_CHANNEL, so it is 16 and follows any member
        /// added to that enum.
        /// </summary>
        public static int NUMBER_OF_CHANNELS = Enum.GetValues(typeof(E_CHANNEL)).Length;

        public const ushort START_ADR_SW_VERS =     8;
        public const ushort START_ADR_VALUE =      1000;
        public const ushort START_ADR_STATUS =     2000;
        /// <summary>
        /// Virtual value registers start 96 after START_ADR_VALUE (1096 - 1000), and virtual status
        /// registers start 48 after START_ADR_STATUS (2048 - 2000); the extended virtual pair
        /// repeats these offsets (1296 - 1200, 2148 - 2100).
        /// </summary>
        public const ushort START_VIRTUAL_ADR_VALUE= 1096;
        public const ushort START_VIRTUAL_ADR_STATUS= 2048;
        public const ushort START_EXTENDED_ADR_VALUE= 1200;
        public const ushort START_EXTENDED_ADR_STATUS= 2100;
        public const ushort START_VIRTUAL_EXTENDED_ADR_VALUE= 1296;
        public const ushort START_VIRTUAL_EXTENDED_ADR_STATUS= 2148;
        public const ushort START_ADR_CONFIG =     3000;
        public const byte LEN_SW_VERS = 2;
        public const byte LEN_CHDESCR = 32;

        /// <summary>
        /// The distance from FIRST_EXTENDED to FIRST_VIRTUAL_EXTENDED (112 - 64) equals
        /// FIRST_VIRTUAL, the same 48 used between the status blocks.
        /// </summary>
        public const ushort FIRST_VIRTUAL = 48;
        public const ushort FIRST_EXTENDED = 64;
        public const ushort FIRST_VIRTUAL_EXTENDED = 112;
        public const ushort LAST_VIRTUAL_EXTENDED = 128;

        /// <summary>
        /// Same address as START_ADR_CONFIG.
        /// </summary>
        public const ushort HREG_START_ADR_CHDESCR = 3000;

        #endregion
    }
}
