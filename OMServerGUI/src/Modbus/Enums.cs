using System.ComponentModel;

namespace Modbus
{
	/// <summary>
	///  Data type of a DS500 value (bit 15 of the value word)
	/// </summary>
	public enum E_DATA_TYPE : byte
	{
		[Description("Float")]
		VAL_FLOAT = 0,
		[Description("DWORD")]
		VAL_DWORD = 1,
	}

	/// <summary>
	///  Sensor type (high byte of the first channel register)
	/// </summary>
	public enum E_SENSOR_TYPE : byte
	{
	}

	/// <summary>
	///  Sensor sub-type (low byte of the first channel register)
	/// </summary>
	public enum E_SENSORSUB_TYPE : byte
	{
	}
}
