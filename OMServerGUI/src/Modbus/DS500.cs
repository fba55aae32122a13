using System;
using System.ComponentModel;
using ZallaLin;
using ZallaLin.GaldeRio;

namespace Modbus
{
	/// <summary>
	///   MODBUS-Registerbeschreibung der DS500-Version 1.0.0.0
	/// 
	/// Die lokale ModbusID beträgt:
	///   0x01..0xEF
	/// 
	/// Von 0 bis 27 sind einige Systeminformationen des Messwertschreibers hinterlegt.
	/// Von 1000 bis 1095 liegen die von den Kanälen gelieferten Messwerte (Float, 32-Bit)
	///        1096 bis 1199 Messwerte der virtuellen Sensoren
	///        1200 bis 1295 Messwerte der externen Sensoren
	///        1296 bis 1399 Messwerte der virtuellen Sensoren der externen Sensoren
	/// Von 2000 bis 2047 sind Messwertstatus alt
	///        2100 bis 2147 Messwertstatus alt für externe Sensoren
	/// Von 2000 bis 2063 sind Messwertstatus neu hinterlegt
	///        2100 bis 2163 Messwertstatus für externe Sensoren
	/// Ab 3000 liegen die nameItx für die angeschlossenen Sensoren.
	/// Ab 4000 liegen die Schwellwerte für die angeschlossenen Sensoren. (ActualUse, lower_warn_level,
	/// upper_warn_level, lower_alarm_level,upper alarm_level)  Die einzelnen Schwellwerte von einem der Kanäle sind
	/// fortlaufend hinterlegt.  Die Reihenfolge ist identisch mit der Messwertdarstellung.  Ab 10000 liegen die
	/// Informationen zu den Werten, beginnend bei 10000 (Wert 1 von HRInfo).  Ab 10200 liegen jeweils 25 Byte für den Sensornamen
	/// eines Kanals. Ab 14000 liegen je 8 Byte für die Einheit der Messwerte, welche einem der Werte zugeordnet ist.
	/// </summary>
	public static class DS500
	{
		#region Declaration
		// Offsets der Modbusrgister
		public const UInt16 HREG_START_SYSINFO = 0;									// Anfang Systeminfo (28 Werte)
		/// <summary>
		/// Measured values are 32-bit floats, so each one spans two 16-bit registers; the counts
		/// below are values, not registers.
		/// </summary>
		public const UInt16 HREG_START_ADR_VALUE = 1000;								// Adresse MessWert (max 96)
		public const UInt16 HREG_START_ADR_VALUE_VIRT = 1096;							// Adresse MessWert (max 32)
		public const UInt16 HREG_START_ADR_VALUE_EXT = 1200;							// Adresse MessWert (max 96)
		public const UInt16 HREG_START_ADR_VALUE_EXT_VIRT = 1296;						// Adresse MessWert (max 32)
		/// <summary>
		/// Old and new status layouts share this start address; which length applies depends on the
		/// firmware version, compare with VERS_NEW_MODBUS.
		/// </summary>
		public const UInt16 HREG_START_ADR_STATUS = 2000;							    // Adresse SensorStatus (max 48 / 64)
		public const UInt16 HREG_START_ADR_STATUS_EXT = 2100;							// Adresse SensorStatus (max 48 / 64)
		public const UInt16 HREG_START_ADR_CHDESCR = 3000;							// Adresse CHDESCR (max 32)
		public const UInt16 HREG_START_ADR_ALARMSET = 4000;							// Adresse ALARMSET (max 20)
		public const UInt16 HREG_START_ADR_VALUE_DESCR = 10000;							// Adresse Messwert Name (max 4*200)
		/// <summary>
		/// Each channel name takes 25 bytes from here on; the per-value block at 10000 ends here,
		/// so 200 entries fit between the two addresses.
		/// </summary>
		public const UInt16 HREG_START_ADR_CHDESCROFONE = 10200;							// Adresse Messkanalbeschreibung (25)
		/// <summary>
		/// Units are 8 bytes each; 128 units end at byte 1024 past this address, and the 7-bit unit
		/// index in MASK_VALUE_UNIT_IDX reaches exactly 0..127.
		/// </summary>
		public const UInt16 HREG_START_ADR_UNITS = 14000;							// Adresse Einheit (128 Stk)
		public const UInt16 NUMBER_OF_UNITS = 128;									// Anzahl der Units (Einheiten)

		// Laenge der einzelnen Daten -> auch die Groesse im Schreibpuffer!
		public const Byte LEN_SYSINFO = 28;									// 28 Bytes / Worte
		/// <summary>
		/// 0x96 is 150 as the last part of a UInt32 version. Devices at or above it use the
		/// 64-entry status blocks, older ones the 48-entry blocks at the same start address.
		/// </summary>
		public const UInt32 VERS_NEW_MODBUS = 0x00000096;						    // ab Version x.x.x.150 ist das New Modbus gueltig

		public const Byte LEN_VALUE = 96;									// Messwert
		public const Byte LEN_VALUE_VIRT = 32;									// Messwert virtuell
		public const Byte LEN_VALUE_EXT = 96;									// Messwert extern
		public const Byte LEN_VALUE_EXT_VIRT = 32;									// Messwert virtuell extern
		public const Byte LEN_STATUS_OLD = 48;									// Messwertstatus
		public const Byte LEN_STATUS = 64;									// Messwertstatus
		public const Byte LEN_STATUS_EXT_OLD = 48;									// Messwertstatus externe Sensoren	
		public const Byte LEN_STATUS_EXT = 64;									// Messwertstatus externe Sensoren	
		public const Byte LEN_CHDESCR = 32;									// Channel Description
		/// <summary>
		/// Twenty words per channel for the thresholds, which lie one after another in the same
		/// order as the measured values.
		/// </summary>
		public const Byte LEN_ALARMSET = 20;									// Alarmlevels (8*2)+(4)
		public const Byte LEN_VALUE_DESCR = 200;									// Namen der einzelnen Sensoren
		public const Byte LEN_VALUE_DESCROFONE = 25;									// Namen des einzelnen Sensors
		public const Byte LEN_UNIT = 8;										// Name der Einheit

		public const UInt16 NUMBER_OF_NVALUES = 4;
		public const UInt16 NUMBER_OF_EVALUES = 4;									// Anzahl der virtuellen Messwerte

		#region Messwert-Status-Bits und ihre Bedeutung
		/// <summary>
		/// The upper nibble of a status word holds the "changed" flags; testing with this mask
		/// tells whether any of the four bits below is set.
		/// </summary>
		public const UInt16 MASK_STATUS_CHANGED = 0xF000;							// Bitmaske für Status geändert
		public const UInt16 MASK_STATUS_SENSOR_CHANGED = 0x8000;							// Bitmaske für Sensorstatus geändert
		public const UInt16 MASK_STATUS_SET_CHANGED = 0x4000;							// Bitmaske für Settings geändert
		public const UInt16 MASK_STATUS_SET_ALM_CHANGED = 0x2000;							// Bitmaske für Alarm Settings geändert
		public const UInt16 MASK_STATUS_NAME_CHANGED = 0x1000;							// Bitmaske für Name geändert

		/// <summary>
		/// The second nibble holds the four threshold states; a nonzero result means some warning
		/// or alarm is active.
		/// </summary>
		public const UInt16 MASK_STATUS_ALARM = 0x0F00;							// Bitmaske für Alarm
		public const UInt16 MASK_STATUS_LOWER_ALARM_ACT = 0x0800;							// Bitmaske für unter Grenzwert Alarm aktiv
		public const UInt16 MASK_STATUS_LOWER_WARN_ACT = 0x0400;							// Bitmaske für unter Grenzwert Warnung aktiv
		public const UInt16 MASK_STATUS_UPPER_ALARM_ACT = 0x0200;							// Bitmaske für über Grenzwert Alarm aktiv
		public const UInt16 MASK_STATUS_UPPER_WARN_ACT = 0x0100;							// Bitmaske für über Grenzwert Warnung aktiv

		public const UInt16 MASK_STATUS_CHANNEL_ERR = 0x0040;							// Bitmaske für Channel Error
		public const UInt16 MASK_STATUS_VALUE_ERR = 0x0020;							// Bitmaske für Value Error
		public const UInt16 MASK_STATUS_OUT_OF_RANGE = 0x0010;							// Bitmaske für Sensor out of range
		public const UInt16 MASK_STATUS_STOPPED = 0x0008;							// Bitmaske für Stopped
		public const UInt16 MASK_STATUS_UVP = 0x0004;							// Bitmaske für UVP
		public const UInt16 MASK_STATUS_OCP = 0x0002;							// Bitmaske für OCP
		public const UInt16 MASK_STATUS_DISCONNECTED = 0x0001;							// Bitmaske für Sensor disconnected

		#endregion

		#region Sensortyp
		/// <summary>
		/// Sensor type word: the high byte is the basic type and the low byte the sub-type, e.g.
		/// 0x0312 gives basic 0x03, sub-type 0x12.
		/// </summary>
		public const UInt16 MASK_SENSTYP_BASIC = 0xFF00;							// Bitmaske für den Sensor Typ (Basic)
		public const UInt16 MASK_SENSTYP_SUB = 0x00FF;							// Bitmaske für den Sensor Typ (Sub-Typ)
		#endregion

		#region Value
		/// <summary>
		/// Value descriptor word: bit 15 float flag, bits 12-14 decimal point position (0..7), bits
		/// 7-11 value index, bits 0-6 unit index. Example 0x9285: float, point 1, index 5, unit 5.
		/// </summary>
		public const UInt16 MASK_VALUE_FLOAT = 0x8000;							// Bitmaske für Messwert ist Float
		public const UInt16 MASK_VALUE_POINT_POS = 0x7000;							// Bitmaske für Komma Position vom Wert
		/// <summary>
		/// Five bits allow indices 0..31, while E_VALUE_IDX defines only 0..15.
		/// </summary>
		public const UInt16 MASK_VALUE_IDX = 0x0F80;							// Bitmaske für Index vom Value
		public const UInt16 MASK_VALUE_UNIT_IDX = 0x007F;							// Bitmaske für Index der Einheit
		#endregion

		#region Alarm Used
		/// <summary>
		/// Only bits 8-11 are used here, on the same positions as the alarm bits of the status
		/// word.
		/// </summary>
		public const UInt16 MASK_ALARM_UP_USED = 0x0800;							// Bitmaske für Alarm und Warning oben used
		public const UInt16 MASK_WARN_UP_USED = 0x0400;							// Bitmaske für Warning and alarm oben used
		public const UInt16 MASK_ALARM_LOW_USED = 0x0200;							// Bitmaske für Alarm und Warning unten used
		public const UInt16 MASK_WARN_LOW_USED = 0x0100;							// Bitmaske für Warning und Alarm unten used
		#endregion
		#endregion

		#region Declaration Status
		/// <summary>
		/// 64 labels, four per channel in E_CHANNEL order (A1..V4); the position in this array
		/// matches the bit index in the status block.
		/// </summary>
		public static string[] asValueStatus1 = new[] 
		{
			"A1-1",	"A1-2",	"A1-3",	"A1-4",
			"A2-1",	"A2-2",	"A2-3",	"A2-4",
			"A3-1",	"A3-2",	"A3-3",	"A3-4",
			"A4-1",	"A4-2",	"A4-3",	"A4-4",
			
			"B1-1",	"B1-2",	"B1-3",	"B1-4",
			"B2-1",	"B2-2",	"B2-3",	"B2-4",
			"B3-1",	"B3-2",	"B3-3",	"B3-4",
			"B4-1",	"B4-2",	"B4-3",	"B4-4",

			"C1-1",	"C1-2",	"C1-3",	"C1-4",
			"C2-1",	"C2-2",	"C2-3",	"C2-4",
			"C3-1",	"C3-2",	"C3-3",	"C3-4",
			"C4-1",	"C4-2",	"C4-3",	"C4-4",

			"V1-1",	"V1-2",	"V1-3",	"V1-4",
			"V2-1",	"V2-2",	"V2-3",	"V2-4",
			"V3-1",	"V3-2",	"V3-3",	"V3-4",
			"V4-1",	"V4-2",	"V4-3",	"V4-4"
		};

		/// <summary>
		/// Same order as asValueStatus1 but for values 5 to 8 of each channel.
		/// </summary>
		public static string[] asValueStatus2 = new[] 
		{
			"A1-5",	"A1-6",	"A1-7",	"A1-8",
			"A2-5",	"A2-6",	"A2-7",	"A2-8",
			"A3-5",	"A3-6",	"A3-7",	"A3-8",
			"A4-5",	"A4-6",	"A4-7",	"A4-8",
			
			"B1-5",	"B1-6",	"B1-7",	"B1-8",
			"B2-5",	"B2-6",	"B2-7",	"B2-8",
			"B3-5",	"B3-6",	"B3-7",	"B3-8",
			"B4-5",	"B4-6",	"B4-7",	"B4-8",

			"C1-5",	"C1-6",	"C1-7",	"C1-8",
			"C2-5",	"C2-6",	"C2-7",	"C2-8",
			"C3-5",	"C3-6",	"C3-7",	"C3-8",
			"C4-5",	"C4-6",	"C4-7",	"C4-8",

			
			"V1-5",	"V1-6",	"V1-7",	"V1-8",
			"V2-5",	"V2-6",	"V2-7",	"V2-8",
			"V3-5",	"V3-6",	"V3-7",	"V3-8",
			"V4-5",	"V4-6",	"V4-7",	"V4-8"
		};
		/// <summary>
		///  Message-Status eines Messwertes
		/// </summary>
		public struct T_STATUS
		{
			/// <summary>
			/// All flags are filled from one status word with the MASK_STATUS_* constants; a new
			/// bit there needs a new field here.
			/// </summary>
			private Boolean _xConfigChanged;												// true wenn Konfiguration berechnet werden muss!
			public Boolean xConfigChanged
			{
				get { return _xConfigChanged;}
				set { _xConfigChanged = value;}
			}
			private Boolean _xSensChanged;												// true wenn Konfiguration des Sensors berechnet werden muss!
			public Boolean xSensChanged
			{
				get { return _xSensChanged;}
				set { _xSensChanged = value;}
			}
			private Boolean _xSensSettingChanged;											// true wenn Konfiguration des Sensor berechnet werden muss!
			public Boolean xSensSettingChanged
			{
				get { return _xSensSettingChanged;}
				set { _xSensSettingChanged = value;}
			}
			private Boolean _xSensAlarmSettingChanced;										// true wenn Konfiguration der Alarme des Sensor berechnet werden muss!
			public Boolean xSensAlarmSettingChanced
			{
				get { return _xSensAlarmSettingChanced;}
				set { _xSensAlarmSettingChanced = value;}
			}
			private Boolean _xSensNameChanged;											// true wenn sich der Name vom Sensor verändert hat!
			public Boolean xSensNameChanged
			{
				get { return _xSensNameChanged;}
				set { _xSensNameChanged = value;}
			}
			private Boolean _xLowerAlarm;												// true wenn messeure, value < alarmlevel nach unten
			public Boolean xLowerAlarm
			{
				get { return _xLowerAlarm;}
				set { _xLowerAlarm = value;}
			}
			private Boolean _xLowerWarning;												// true wenn messeure, value < alarmlevel nach unten
			public Boolean xLowerWarning
			{
				get { return _xLowerWarning;}
				set { _xLowerWarning = value;}
			}
			private Boolean _xUpperAlarm;												// true wenn messeure, value > alarmlevel nach oben
			public Boolean xUpperAlarm
			{
				get { return _xUpperAlarm;}
				set { _xUpperAlarm = value;}
			}
			private Boolean _xUpperWarning;												// true wenn messeure, value > alarmlevel nach oben
			public Boolean xUpperWarning
			{
				get { return _xUpperWarning;}
				set { _xUpperWarning = value;}
			}
			private Boolean _xChannelError;												// Fehler auf den Kanaelen
			public Boolean xChannelError
			{
				get { return _xChannelError;}
				set { _xChannelError = value;}
			}
			private Boolean _xValueError;												// Fehler Mathematisch nicht lösbar, 
			public Boolean xValueError
			{
				get { return _xValueError;}
				set { _xValueError = value;}
			}
			private Boolean _xOutOfRange;												// zu groß
			public Boolean xOutOfRange
			{
				get { return _xOutOfRange;}
				set { _xOutOfRange = value;}
			}
			private Boolean _xStopped;													// Messung gestoppt
			public Boolean xStopped
			{
				get { return _xStopped;}
				set { _xStopped = value;}
			}
			private Boolean _xUvp;														// UVP
			public Boolean xUvp
			{
				get { return _xUvp;}
				set { _xUvp = value;}
			}
			private Boolean _xOcp;														// OCP
			public Boolean xOcp
			{
				get { return _xOcp;}
				set { _xOcp = value;}
			}
			private Boolean _xDisconnected;											// true wenn der Kanal nicht angeschlossen ist!
			public Boolean xDisconnected
			{
				get { return _xDisconnected;}
				set { _xDisconnected = value;}
			}
		}

		/// <summary>
		///  Beschreibung eines Wertes
		/// </summary>
		public struct T_VALUE
		{
			private E_DATA_TYPE _eDatatyp;									// Float oder Unsigned
			public E_DATA_TYPE eDatatyp
			{
				get { return _eDatatyp;}
				set { _eDatatyp = value;}
			}
			private Byte _bPosOfPoint;										// Komma Position
			public Byte bPosOfPoint
			{
				get { return _bPosOfPoint;}
				set { _bPosOfPoint = value;}
			}
			private E_VALUE_IDX _eValue;										// MessWert
			public E_VALUE_IDX eValue
			{
				get { return _eValue;}
				set { _eValue = value;}
			}
			private E_UNIT_IDX _eUnit;										// Einheit
			public E_UNIT_IDX eUnit
			{
				get { return _eUnit;}
				set { _eUnit = value;}
			}
			private string _sUnit;											// Einheit
			public string sUnit
			{
				get { return _sUnit;}
				set { _sUnit = value;}
			}
		}

		/// <summary>
		///  Message-Description
		/// </summary>
		public struct T_VALUE_DESCR
		{
			private string _sNameLong;
			public string sNameLong
			{
				get { return _sNameLong;}
				set { _sNameLong = value;}
			}
			private string _sNameShort;
			public string sNameShort
			{
				get { return _sNameShort;}
				set { _sNameShort = value;}
			}
			private UInt16 _u16Resolution;
			public UInt16 u16Resolution
			{
				get { return _u16Resolution;}
				set { _u16Resolution = value;}
			}
		}

		//---------------------------------------------------------------------
		/// <summary>
		///  Beschreibung eines Messwert
		/// </summary>
		public struct T_CHANNEL_DESCR										// gelesene Daten von Messwert bzw. Kanälen
		{
			private E_SENSOR_TYPE _eSensBasicTyp;								// Sensor-Typ (1.Byte)
			public E_SENSOR_TYPE bSensBasicTyp
			{
				get { return _eSensBasicTyp;}
				set { _eSensBasicTyp = value;}
			}
			private E_SENSORSUB_TYPE _eSensSubTyp;								// Sensor-Typ (2.Byte)
			public E_SENSORSUB_TYPE bSensSubTyp
			{
				get { return _eSensSubTyp;}
				set { _eSensSubTyp = value;}
			}
			private string _sName;												// Sensorname
			public string sName
			{
				get { return _sName;}
				set { _sName = value;}
			}
			private T_VALUE[] _tValue;
			public T_VALUE[] tValue
			{
				get { return _tValue;}
				set { _tValue = value;}
			}
		}

		// Systeminfo ------------------------------------------------------------------
		//-------------------------------------------------------------------------------
		/// <summary>
		/// Message-Struktur: Systeminfo
		/// </summary>
		public struct T_SYSINFO
		{
			private UInt32 _ui32Serialnr;									// Seriennummer
			public UInt32 ui32Serialnr
			{
				get { return _ui32Serialnr;}
				set { _ui32Serialnr = value;}
			}
			private string _sHostName;										// HostName
			public string sHostName
			{
				get { return _sHostName;}
				set { _sHostName = value;}
			}
			private string _sHwVerison;										// Hardwareversion
			public string sHwVerison
			{
				get { return _sHwVerison;}
				set { _sHwVerison = value;}
			}
			private string _sSwVersion;										// Versionsnummer 'x.x.x'
			public string sSwVersion
			{
				get { return _sSwVersion;}
				set { _sSwVersion = value;}
			}
			private UInt32 _u32SwVersion;										// Swversion als UInt32 x.x.x.x
			public UInt32 u32SwVersion
			{
				get { return _u32SwVersion;}
				set { _u32SwVersion = value;}
			}
			private string _sMac;											// MAC-Adresse für Ethernet
			public string sMac
			{
				get { return _sMac;}
				set { _sMac = value;}
			}
			private string _sDeviceName;										// Gerätename
			public string sDeviceName
			{
				get { return _sDeviceName;}
				set { _sDeviceName = value;}
			}
			private DateTime _dtCalibrDate;									// Kalibrierdatum
			public DateTime dtCalibrDate
			{
				get { return _dtCalibrDate;}
				set { _dtCalibrDate = value;}
			}
			private UInt32 _ui32OperatingHours;								// Betriebsstunden
			public UInt32 ui32OperatingHours
			{
				get { return _ui32OperatingHours;}
				set { _ui32OperatingHours = value;}
			}
			private DateTime _dtTime;										// Zeit
			public DateTime dtTime
			{
				get { return _dtTime;}
				set { _dtTime = value;}
			}
		}

		//--------------------------------------------------------------------
		#region Struktur: Modbus-Befehl
		public struct T_MODBUS_CMD
		{
			private UInt16 _u16Address;
			public UInt16 u16Address
			{
				get { return this._u16Address; }
			}
			private Byte _bLen;
			public Byte bLen
			{
				get { return this._bLen; }
			}
			public T_MODBUS_CMD(UInt16 u16Address,Byte bLen)
			{
				this._u16Address = u16Address;
				this._bLen = bLen;
			}

		}
		#endregion

		#region Enum: Kanal
		/// <summary>
		/// The numeric value is the channel position used for indexing; the order A1..V4 must match
		/// the status label arrays.
		/// </summary>
		public enum E_CHANNEL : byte
		{
			[Description("A1")]
			CH_A1 = 0,
			[Description("A2")]
			CH_A2 = 1,
			[Description("A3")]
			CH_A3 = 2,
			[Description("A4")]
			CH_A4 = 3,
			[Description("B1")]
			CH_B1 = 4,
			[Description("B2")]
			CH_B2 = 5,
			[Description("B3")]
			CH_B3 = 6,
			[Description("B4")]
			CH_B4 = 7,
			[Description("C1")]
			CH_C1 = 8,
			[Description("C2")]
			CH_C2 = 9,
			[Description("C3")]
			CH_C3 = 10,
			[Description("C4")]
			CH_C4 = 11,
			[Description("V1")]
			CH_V1 = 12,
			[Description("V2")]
			CH_V2 = 13,
			[Description("V3")]
			CH_V3 = 14,
			[Description("V4")]
			CH_V4 = 15
		}
		#endregion

		#region Enum: Values
		public enum E_VAL : byte
		{
			[Description("Value 1")]
			VAL_1 = 0,
			[Description("Value 2")]
			VAL_2 = 1,
			[Description("Value 3")]
			VAL_3 = 2,
			[Description("Value 4")]
			VAL_4 = 3,
			[Description("Value 5")]
			VAL_5 = 4,
			[Description("Value 6")]
			VAL_6 = 5,
			[Description("Value 7")]
			VAL_7 = 6,
			[Description("Value 8")]
			VAL_8 = 7
		}
		#endregion

		#region Enum: Value_Index
		/// <summary>
		/// Values are stored in the index field of the value descriptor word, so they must stay
		/// below 32.
		/// </summary>
		public enum E_VALUE_IDX : byte
		{
			[Description("None")]
			NONE = 0,
			[Description("Value")]
			VALUE = 1,
			[Description("Value Min")]
			VALUE_MIN = 2,
			[Description("Value Max")]
			VALUE_MAX = 3,
			[Description("Flow")]
			FLOW = 4,
			[Description("Consumption")]
			CONSUMPTION = 5,
			[Description("Velocity")]
			VELOCITY = 6,
			[Description("Dewpoint")]
			DEWPOINT = 7,
			[Description("Humidity")]
			HUMIDITY = 8,
			[Description("Temperature")]
			TEMP = 9,
			[Description("R")]
			R = 10,
			[Description("U")]
			U = 11,
			[Description("Quantity/dt")]
			QUANT_DT = 12,
			[Description("Total")]
			TOTAL = 13,
			[Description("Frequency")]
			FREQUENCY = 14,
			[Description("Raw")]
			RAW = 15,
		}
		#endregion

		//--------------------------------------------------------------------
		#region Array: Befehle, analog ModbusDef300.cs
		/// <summary>
		/// Hinterlegte Befehle:
		/// 0. Offset, ab dem gelesen / geschrieben wird.
		/// 1. Länge von Byte bzw. Wort, welches gelesen wird.
		/// </summary>
		public static T_MODBUS_CMD[] Cmd = new[]
			{
				new T_MODBUS_CMD(0x0000, 28)
			};
		#endregion
		#endregion
	}
}
