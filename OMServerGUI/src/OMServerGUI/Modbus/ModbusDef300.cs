using System;
using T_MODBUS_CMD = global::Modbus.DS500.T_MODBUS_CMD;

namespace OMServerGUI.Modbus
{
	/// <summary>
	///  Modbus registers of the DS300: 8 registers per display from (display - 1) * 8, the number of
	///  displays in register 400, the run indicator in register 601.
	/// </summary>
	public static class ModbusDef300
	{
		#region Array: commands, like DS500.Cmd
		/// <summary>
		/// Address and length of:
		/// 0. the number of displays
		/// 1. the dataset of a display
		/// 2. the value of a display
		/// 3. the run indicator (every DS300 answers it)
		/// </summary>
		public static T_MODBUS_CMD[] Cmd = new[]
			{
				new T_MODBUS_CMD(400, 1),
				new T_MODBUS_CMD(0, 8),
				new T_MODBUS_CMD(0, 2),
				new T_MODBUS_CMD(601, 1)
			};
		#endregion
	}

	/// <summary>
	///  Modbus ID; valid IDs are 1..247
	/// </summary>
	public enum EModbusID : int
	{
		eINVALID = 0,
	}
}
