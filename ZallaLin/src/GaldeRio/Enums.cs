/*
 * Enumerations that give names to numeric codes from the devices and their settings, with a
 * display text in [Description] that EnumExtension.ToDescription returns. The member values are
 * the codes themselves. DS500ValueConfiguration casts the low seven bits of a value word straight
 * to E_UNIT_IDX and maps bit 15 to E_DISPL_VAL_DATA_TYPE, and DS500StatusException carries an
 * E_DATA_STATUS_DS500. The two [Flags] enums are bit sets whose combined values have no
 * description of their own. For enums without Description attributes, ToDescription returns the
 * member name.
 */
using System;
using System.ComponentModel;

namespace ZallaLin.GaldeRio
{
    // Channel Type of the the Displayed Value provide through Modbus Server.
    public enum E_CHANNEL_TYPE : byte
    {
        /// <summary>
        /// Description texts are the display labels; renumbering members changes the values
        /// exchanged with devices.
        /// </summary>
        [Description("-")]
        CHANNEL_UNDEF = 0,
        [Description("E")]
        CHANNEL_E,
        [Description("F")]
        CHANNEL_F,
        [Description("G")]
        CHANNEL_G,
        [Description("I")]
        CHANNEL_I,
    }

    // Device Type
    public enum E_DEV_TYP : byte
    {
        /// <summary>
        /// Value 1, named OTHER, covers both the DS400 and DS500 device families.
        /// </summary>
        [Description("DS300")]
        DS300 = 0,
        [Description("DS400/DS500")]
        OTHER = 1,
        /// <summary>
        /// VA5xx is 2. ToDescription gives the member text for DS300 and VA5xx, but for value 1 it
        /// gives the joint label "DS400/DS500", not OTHER.
        /// </summary>
        [Description("VA5xx")]
        VA5xx = 2
    }

    // Data Type of the data values.
    public enum E_DISPL_VAL_DATA_TYPE : byte
    {
        /// <summary>
        /// DS500ValueConfiguration maps bit 15 of a value word to these values: set gives
        /// DISPL_VAL_DWORD (1) and clear gives DISPL_VAL_FLOAT (0). For example, 0x8081 is DWORD
        /// and 0x0081 is Float.
        /// </summary>
        [Description("Float")]
        DISPL_VAL_FLOAT = 0,
        [Description("DWORD")]
        DISPL_VAL_DWORD,
        /// <summary>
        /// MIXED (2) is never produced by that decoder, since it only tells apart the two states of
        /// bit 15.
        /// </summary>
        [Description("MIXED")]
        DISPL_VAL_MIXED
    }

    // The Position of the decimal point in case Data type is DISPL_VAL_DWORD.
    public enum E_POINT_POSITION : byte
    {
        /// <summary>
        /// Values run from 0 to 6 in declaration order and equal the digit count named in the
        /// description. A cast of 7 or more is not a member, and ToDescription throws
        /// ArgumentException for it.
        /// </summary>
        [Description("No digits after the decimal point")]
        POINT_POSITION_NoDigitsAfterThreDecimalPoint = 0,
        [Description("One digit after the decimal point")]
        POINT_POSITION_OneDigitsAfterThreDecimalPoint,
        [Description("Two digits after the decimal point")]
        POINT_POSITION_TwoDigitsAfterThreDecimalPoint,
        [Description("Three digits after the decimal point")]
        POINT_POSITION_ThreeDigitsAfterThreDecimalPoint,
        [Description("Four digits after the decimal point")]
        POINT_POSITION_FourDigitsAfterThreDecimalPoint,
        [Description("Five digits after the decimal point")]
        POINT_POSITION_FiveDigitsAfterThreDecimalPoint,
        [Description("Six digits after the decimal point")]
        POINT_POSITION_SixDigitsAfterThreDecimalPoint
    }

    // Access Type: Read Only, Write Only, Read/Write
    public enum E_ACCESS : byte
    {
        /// <summary>
        /// RW is a value of its own, 2, and not a union of bits. The enum is not [Flags], and R | W
        /// gives 1, which is W, not RW.
        /// </summary>
        [Description("R")]
        R = 0,
        [Description("W")]
        W = 1,
        [Description("RW")]
        RW = 2
    }

    //Device running status. Present by 0xFF when device running, by zero when device standing still.
    public enum E_DEVICE_RUN_INDICATOR : int
    {
        /// <summary>
        /// ModbusDef300 lists the run indicator as one register at address 601. No member has a
        /// Description, so ToDescription returns "running" or "notrunning", and it throws
        /// ArgumentException for any value other than 255 or 0.
        /// </summary>
        running = 0xFF,
        notrunning = 0
    }

    //Status of the provided data.
    //If the status is 0, the value is valid.
    //Every Status-Bit holds a special status Information.
    [Flags]
    public enum E_DATA_STATUS : int
    {
        /// <summary>
        /// Because Valid is 0, HasFlag of it is true for every status, so only a comparison with 0
        /// shows that the value is valid.
        /// </summary>
        [Description("Valid")]
        DATA_STATUS_IS_VALID = 0,
        /// <summary>
        /// Only 0 and the single bits have descriptions. For 3 (pre-alarm plus alarm), ToString
        /// joins two names with a comma, so GetMember finds nothing, IsDefined is false, and
        /// ToDescription throws ArgumentException.
        /// </summary>
        [Description("Prealarm is triggered")]
        DATA_STATUS_RELATED_PRE_ALARM_IS_TRIGGERED = 1,
        [Description("Alarm is triggered")]
        DATA_STATUS_RELATED_MAIN_ALARM_IS_TRIGGERED = 2,
        [Description("Sensor is Disconnected")]
        DATA_STATUS_CORRESPONDING_SENSOR_IS_DISCONNECTED = 4, 
        /// <summary>
        /// Overrange (8) is the highest bit named here, so a status of 16 or more carries bits that
        /// have no member.
        /// </summary>
        [Description("Overrange")]
        DATA_STATUS_IS_OVERRANGE = 8
    }

    // Defines the unit for the displayed value.
    public enum E_UNIT_IDX : byte
    {
        /// <summary>
        /// Values 0 to 127 fill the seven-bit unit field that DS500ValueConfiguration extracts with
        /// mask 0x007F. The byte type could hold more, but that decoder never yields a value above
        /// 127.
        /// </summary>
        [Description("Custom")]
        UNIT_IDX_NONE_UNIT = 0,
        /// <summary>
        /// For example, the value word 0x0081 gives unit 0x0081 &amp; 0x007F = 1, which is °C. Its
        /// index bits 0x0080 are non-zero, so the value counts as used.
        /// </summary>
        [Description("°C")]
        UNIT_IDX_CENTIGRADE,
        [Description("°F")]
        UNIT_IDX_DEGREES_FAHRENHEIT,
        [Description("%rH")]
        UNIT_IDX_PERCENT_RALATIVE_HUMIDITY,
        [Description("°Ctd")]
        UNIT_IDX_CENTIGRADE_TD,
        [Description("°Ftd")]
        UNIT_IDX_DEGREES_FAHRENHEIT_TD,
        [Description("mg/kg")]
        UNIT_IDX_MILLIGRAM_PER_KILOGRAM,
        [Description("mg/m³")]
        UNIT_IDX_MILLIGRAM_PER_QUBICMETRE,
        [Description("g/kg")]
        UNIT_IDX_GRAM_PER_kILOGRAM,
        [Description("g/m³")]
        UNIT_IDX_GRAM_PER_QUBICMETRE,
        [Description("m/s")]
        UNIT_IDX_METRE_PER_SECOND,
        [Description("Ft/min")]
        UNIT_IDX_FEET_PER_MINUTE,
        [Description("Nm/s")]
        UNIT_IDX_NEWTON,
        [Description("NFt/min")]
        UNIT_IDX_NORMAL_FEET_PER_MINUTE,
        [Description("m³/h")]
        UNIT_IDX_CUBICMETRE_PER_HOUR,
        [Description("m³/min")]
        UNIT_IDX_CUBICMETRE_PER_MINUTE,
        [Description("ltr/min")]
        UNIT_IDX_LITRE_PER_MINUTE,
        [Description("ltr/s")]
        UNIT_IDX_LITRE_PER_SECOND,
        [Description("cfm")]
        UNIT_IDX_CUBICFEET_PER_MINUTE,
        [Description("Nm³/h")]
        UNIT_IDX_NORMAL_QUBICMETRES_PER_HOUR,
        [Description("Nm³/min")]
        UNIT_IDX_NORMAL_QUBICMETRES_PER_MINUTE,
        [Description("Nltr/min")]
        UNIT_IDX_NORMAL_LITRES_PER_MINUTE,
        [Description("Nltr/s")]
        UNIT_IDX_NORMAL_LITRES_PER_SECOND,
        [Description("Ncfm")]
        UNIT_IDX_NORMAL_CUBICFEET_PER_MINUTE,
        [Description("m³")]
        UNIT_IDX_QUBICMETRE,
        [Description("ltr")]
        UNIT_IDX_LITRE,
        [Description("cf")]
        UNIT_IDX_CUBICFEET,
        [Description("Nm³")]
        UNIT_IDX_NORMAL_CUBICMETRE,
        [Description("Nltr")]
        UNIT_IDX_NORMAL_LITRE,
        [Description("SCF")]
        UNIT_IDX_NORMAL_CUBICFEET,
        [Description("ppm")]
        UNIT_IDX_PARTS_PER_MILLION,
        [Description("atm ºC")]
        UNIT_IDX_ATMOSPHERE_CENTIGRADE,
        [Description("atm ºF")]
        UNIT_IDX_ATMOSPHERE_DEGREES_FAHRENHEIT,
        [Description("pa")]
        UNIT_IDX_PASCAL,
        [Description("hpa")]
        UNIT_IDX_HECTOPASCAL,
        [Description("kpa")]
        UNIT_IDX_KILOPASCAL,
        [Description("Mpa")]
        UNIT_IDX_MEGAPASCAL,
        [Description("Mbar")]
        UNIT_IDX_MEGABAR,
        [Description("bar")]
        UNIT_IDX_BAR,
        [Description("psi")]
        UNIT_IDX_PSI,
        [Description("mV")]
        UNIT_IDX_MILLIVOLT,
        [Description("V")]
        UNIT_IDX_VOLT,
        [Description("µV")]
        UNIT_IDX_MICROVOLT,
        [Description("kV")]
        UNIT_IDX_KILOVOLT,
        [Description("mA")]
        UNIT_IDX_MILLIAMPERE,
        [Description("A")]
        UNIT_IDX_AMPERE,
        [Description("kg/s")]
        UNIT_IDX_KILOGRAM_PER_SECOND,
        [Description("kg")]
        UNIT_IDX_KILOGRAM,
        [Description("avg m³/h")]
        UNIT_IDX_AVERAGE_CUBICMETRE_PER_HOUR,
        [Description("avg l/h")]
        UNIT_IDX_AVERAGE_LITRE_PER_HOUR,
        [Description("avg kg/h")]
        UNIT_IDX_AVERAGE_KILOGRAM_PER_HOUR,
        [Description("avg cf/h")]
        UNIT_IDX_AVERAGE_CUBICFEET_PER_HOUR,
        [Description("kg/h")]
        UNIT_IDX_KILOGRAM_PER_HOUR,
        [Description("kg/min")]
        UNIT_IDX_KILOGRAM_PER_MINUTE,
        [Description("Ω")]
        UNIT_IDX_OHM,
        [Description("Hz")]
        UNIT_IDX_HERTZ,
        [Description("%")]
        UNIT_IDX_PERCENT,
        [Description("kW")]
        UNIT_IDX_KILOWATT,
        [Description("kWh")]
        UNIT_IDX_KILOWATTS_HOUR,
        [Description("PCS")]
        UNIT_IDX_PCS,
        [Description("kVA")]
        UNIT_IDX_KILO_VOLT_AMPERE,
        [Description("kVAr")]
        UNIT_IDX_RELATIVE_KILO_VOLT_AMPERE,
        /// <summary>
        /// Labels starting with "Res" are reserved slots and "UU" ones are user units; they keep
        /// later indices in place.
        /// </summary>
        [Description("-")]
        UNIT_IDX_WITHOUT,
        [Description("€")]
        UNIT_IDX_EURO,
        [Description("cts/m³")]
        UNIT_IDX_COUNTS_PER_CUBICMETER,
        [Description("W")]
        UNIT_IDX_WATT,
        [Description("Wh")]
        UNIT_IDX_WATTS_HOUR,
        [Description("h")]
        UNIT_IDX_HOUR,
        [Description("dB")]
        UNIT_IDX_DECIBEL,
        [Description("mm")]
        UNIT_IDX_MILIMETER,
        [Description("inch")]
        UNIT_IDX_INCH,
        [Description("ltr/h")]
        UNIT_IDX_LITRES_PER_HOUR,
        [Description("Nltr/h")]
        UNIT_IDX_NORMAL_LITRES_PER_HOUR,
        [Description("lb/h")]
        UNIT_IDX_POUND_PER_HOUR,
        [Description("lb/min")]
        UNIT_IDX_POUND_PER_MINUTE,
        [Description("lb/s")]
        UNIT_IDX_POUND_PER_SECOUND,
        [Description("t/h")]
        UNIT_IDX_TON_PER_HOUR,
        [Description("t")]
        UNIT_IDX_TON,
        [Description("lb")]
        UNIT_IDX_POUND,
        [Description("SCFH")]
        UNIT_IDX_NORMAL_CUBICFEET_PER_HOUR,
        [Description("cfh")]
        UNIT_IDX_CUBICFEET_PER_HOUR,
        [Description("g/s")]
        UNIT_IDX_GRAM_PER_SECOUND,
        [Description("g/min")]
        UNIT_IDX_GRAM_PER_MINUTE,
        [Description("m")]
        UNIT_IDX_METER,
        [Description("ft")]
        UNIT_IDX_FOOT,
        /// <summary>
        /// RES85 has the value 85, because 85 members precede it starting from 0. Each ResN label
        /// therefore names its own numeric value, up to RES111 = 111.
        /// </summary>
        [Description("Res85")]
        UNIT_IDX_RES85,
        [Description("Res86")]
        UNIT_IDX_RES86,
        [Description("Res87")]
        UNIT_IDX_RES87,
        [Description("Res88")]
        UNIT_IDX_RES88,
        [Description("Res89")]
        UNIT_IDX_RES89,
        [Description("Res90")]
        UNIT_IDX_RES90,
        [Description("Res91")]
        UNIT_IDX_RES91,
        [Description("Res92")]
        UNIT_IDX_RES92,
        [Description("Res93")]
        UNIT_IDX_RES93,
        [Description("Res94")]
        UNIT_IDX_RES94,
        [Description("Res95")]
        UNIT_IDX_RES95,
        [Description("Res96")]
        UNIT_IDX_RES96,
        [Description("Res97")]
        UNIT_IDX_RES97,
        [Description("Res98")]
        UNIT_IDX_RES98,
        [Description("Res99")]
        UNIT_IDX_RES99,
        [Description("Res100")]
        UNIT_IDX_RES100,
        [Description("Res101")]
        UNIT_IDX_RES101,
        [Description("Res102")]
        UNIT_IDX_RES102,
        [Description("Res103")]
        UNIT_IDX_RES103,
        [Description("Res104")]
        UNIT_IDX_RES104,
        [Description("Res105")]
        UNIT_IDX_RES105,
        [Description("Res106")]
        UNIT_IDX_RES106,
        [Description("Res107")]
        UNIT_IDX_RES107,
        [Description("Res108")]
        UNIT_IDX_RES108,
        [Description("Res109")]
        UNIT_IDX_RES109,
        [Description("Res110")]
        UNIT_IDX_RES110,
        [Description("Res111")]
        UNIT_IDX_RES111,
        /// <summary>
        /// UU1 is 112 and UU16 is 127 = 0x7F, the largest value the unit mask allows. Every decoded
        /// unit therefore maps to a member, and ToDescription returns a label for it.
        /// </summary>
        [Description("UU1")]
        UNIT_IDX_UU1,
        [Description("UU2")]
        UNIT_IDX_UU2,
        [Description("UU3")]
        UNIT_IDX_UU3,
        [Description("UU4")]
        UNIT_IDX_UU4,
        [Description("UU5")]
        UNIT_IDX_UU5,
        [Description("UU6")]
        UNIT_IDX_UU6,
        [Description("UU7")]
        UNIT_IDX_UU7,
        [Description("UU8")]
        UNIT_IDX_UU8,
        [Description("UU9")]
        UNIT_IDX_UU9,
        [Description("UU10")]
        UNIT_IDX_UU10,
        [Description("UU11")]
        UNIT_IDX_UU11,
        [Description("UU12")]
        UNIT_IDX_UU12,
        [Description("UU13")]
        UNIT_IDX_UU13,
        [Description("UU14")]
        UNIT_IDX_UU14,
        [Description("UU15")]
        UNIT_IDX_UU15,
        [Description("UU16")]
        UNIT_IDX_UU16

    }

    #region Additional Enum define for the Process Data interpretation according to the firmware.
    /// <summary>
    /// Status bits for DS500 firmware; several bits may be set at once, and 0 means no condition.
    /// </summary>
    [Flags]
    public enum E_DATA_STATUS_DS500 : int
    {
        /// <summary>
        /// Because Ok is 0, HasFlag(Ok) holds for every status, so only an equality test with 0
        /// shows that no bit is set.
        /// </summary>
        [Description("Ok")]
        Ok = 0,
        [Description("Disconnected")]
        ChannelDisconnected = 1,
        /// <summary>
        /// tbd_1, tbd_2 and tbd_7 (2, 4 and 128) share the label "Reserved", so ToDescription
        /// cannot tell them apart, but their member names can.
        /// </summary>
        [Description("Reserved")]
        tbd_1 = 2,
        [Description("Reserved")]
        tbd_2 = 4,
        [Description("Stopped")]
        Stopped = 8,
        [Description("Out of range")]
        OutOfRange = 16,
        [Description("Value Error")]
        ValueError = 32,
        [Description("Channel Error")]
        ChannelError = 64,
        [Description("Reserved")]
        tbd_7 = 128,
        /// <summary>
        /// Bits 8 to 11 mark limit violations. For example, 768 = 256 + 512 means upper warning and
        /// upper alarm together; no member has that value, so ToDescription throws for it.
        /// </summary>
        [Description("Upper Warning Active")]
        UpperWarningActive = 256,
        [Description("Upper Alarm Active")]
        UpperAlarmActive = 512,
        [Description("Lower Warning Active")]
        LowerWarningActive = 1024,
        [Description("Lower Alarm Active")]
        LowerAlarmActive = 2048,
        [Description("Sensor name changed")]
        MinorChangeOrSensorNameChanged = 4096,
        [Description("Sensor alarm setting changed")]
        SensorAlarmSettingsChanged = 8192,
        [Description("Sensor setting changed")]
        MayorChangeOrSensorSettingChanged = 16384,
        /// <summary>
        /// Bits 0 to 15 all have members and sum to 65535, so every 16-bit status is some
        /// combination of named flags.
        /// </summary>
        [Description("Sensor changed")]
        SensorChanged = 32768,
    }

    /// <summary>
    /// Selects which of the two alarms on a channel is meant.
    /// </summary>
    public enum E_ALARM_KIND : byte
    {
        /// <summary>
        /// ALARM_KIND_1 is 0, so the kind is a zero-based index: alarm 1 is 0 and alarm 2 is 1.
        /// With no Description, ToDescription returns the member name.
        /// </summary>
        ALARM_KIND_1 = 0,
        ALARM_KIND_2 = 1,
    }
    /// <summary>
    /// Comparison used to trigger an alarm against its limit; the description holds the operator
    /// symbol.
    /// </summary>
    public enum E_ALARM_TYPE : byte
    {
        /// <summary>
        /// Values run from 0 to 5 in declaration order. For example, 4 is
        /// ALARM_TYPE_IS_LESS_OR_EQUAL, which ToDescription shows as "&lt;=".
        /// </summary>
        [Description(">")]
        ALARM_TYPE_IS_GREATER = 0,
        [Description(">=")]
        ALARM_TYPE_IS_GREATER_OR_EQUAL,
        [Description("==")]
        ALARM_TYPE_IS_EQUAL,
        [Description("!=")]
        ALARM_TYPE_IS_NOT_EQUAL,
        [Description("<=")]
        ALARM_TYPE_IS_LESS_OR_EQUAL,
        [Description("<")]
        ALARM_TYPE_IS_LESS
    }
    #endregion
}
