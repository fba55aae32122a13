/*
 * Checks that register words handed to the device classes' SetData become OMValue values and
 * units, and that alarms wait their delays. Each test first stores an area, a device and its
 * values through DbHandler, then reads the device configuration back to get the device object it
 * casts and feeds. Float turns a float into two register words, high word first; tests reorder
 * those words or place them at offsets to build register blocks. The alarm test samples the value
 * through a sleeping lambda and then checks the alarm_act table.
 */
using System;
using System.Linq;
using System.Threading;
using Modbus.Utility;
using Xunit;
using ZallaLin.DB;
using ZallaLin.GaldeRio;

namespace OMTests
{
    /// <summary>
    /// Registers read from a device turned into OMValue values, through the device classes the server joins.
    /// </summary>
    public class DeviceDataTests
    {
        public DeviceDataTests()
        {
            // xUnit makes a new instance for each test, so the database is selected before every
            // test's inserts.
            TestDatabase.Use();
        }

        /// <summary>
        /// Each tuple holds value index, unit, data type and register address. The address is
        /// stored as a high and a low byte, so 0x0108 becomes 0x01 and 0x08. The area name gets
        /// eight hex characters of a new GUID so repeated calls never clash.
        /// </summary>
        internal static OMDevice AddDevice(E_DEV_TYP type, params Tuple<byte, E_UNIT_IDX, E_DISPL_VAL_DATA_TYPE, ushort>[] aValues)
        {
            int i32AreaID = DbHandler.Instance.InsertArea("Area " + Guid.NewGuid().ToString("N").Substring(0, 8), "");
            int i32DeviceID = DbHandler.Instance.InsertDevice(0x7F000002, 1, "Device " + type, "", i32AreaID, type);
            foreach (var value in aValues)
            {
                DbHandler.Instance.InsertValue("Value " + value.Item1, i32DeviceID, value.Item1, (byte)value.Item2, "", (byte)value.Item3, 0,
                    (byte)(value.Item4 >> 8), (byte)value.Item4, false, 0, 0, 1, 0, 0, false, 0, 0, 1, 0, 0, 0, "");
            }
            OMDevice[] aDevice;
            DbHandler.Instance.GetDeviceConfig(out aDevice);
            // Single throws unless exactly one device carries the new ID.
            return aDevice.Single(x => x.i32DeviceID == i32DeviceID);
        }

        private static ushort[] Float(float fValue)
        {
            // The float's bit pattern goes through GetBytes and back, so both calls use the same
            // byte order. For example, 6.5f gives 0x40D00000 and returns { 0x40D0, 0x0000 }.
            uint u32 = BitConverter.ToUInt32(BitConverter.GetBytes(fValue), 0);
            return new[] { (ushort)(u32 >> 16), (ushort)u32 };
        }

        [Fact]
        public void DS500ValueWordAndRegistersGiveValueAndUnit()
        {
            var device = (OMDevice_DS500)AddDevice(E_DEV_TYP.OTHER,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_BAR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0),
                Tuple.Create((byte)2, E_UNIT_IDX.UNIT_IDX_BAR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0));
            // The description is all zero except the two words set below. Those words hold the
            // value index shifted left by 7, ORed with the unit byte.
            var au16Description = new ushort[DS500Def.NUMBER_OF_CHANNELS * 32];
            // displays 1 and 2: module 0, slots 0 and 1; value index 1, unit bar, float
            au16Description[13] = au16Description[14] = (ushort)((1 << 7) | (byte)E_UNIT_IDX.UNIT_IDX_BAR);
            device.SetConfiguration(au16Description);

            ushort[] au16Float = Float(6.5f);
            // the DS500 sends the low word first; display 1 reports a changed sensor, which skips its value only
            device.SetData(new ushort[] { 0, 0, au16Float[1], au16Float[0] }, new ushort[] { 0xFFFF, 0 }, 0, null, null, 0, null, null, 0, null, null, 0);

            // Display 2 had status 0, so its value is taken; display 1 stays without one.
            OMValue value = device.aOMValue[1];
            Assert.Equal(6.5f, value.Value);
            Assert.Equal(E_UNIT_IDX.UNIT_IDX_BAR, value.displayValueUnitIndex);
            // nor is a value taken whose status has the flag of changed sensor settings (bit 14) alone
            device.SetData(new ushort[] { au16Float[1], au16Float[0], au16Float[1], au16Float[0] }, new ushort[] { 0x4000, 0 }, 0, null, null, 0, null, null, 0, null, null, 0);
            Assert.True(float.IsNaN(device.aOMValue[0].Value));
        }

        [Fact]
        public void DS500UnusedValueWordGivesNoValue()
        {
            var device = (OMDevice_DS500)AddDevice(E_DEV_TYP.OTHER,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_BAR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0));
            // An all-zero description names no value word for any display. A well-formed float in
            // the data must therefore still give NaN.
            device.SetConfiguration(new ushort[DS500Def.NUMBER_OF_CHANNELS * 32]);

            device.SetData(Float(1f), new ushort[1], 0, null, null, 0, null, null, 0, null, null, 0);

            Assert.True(float.IsNaN(device.aOMValue[0].Value));
        }

        [Fact]
        public void VA5xxBlocksGiveValuesAtTheirRegisterAddress()
        {
            // The flow value sits eight words into the flow block, matching the offset that
            // Array.Copy uses below.
            ushort u16FlowAddress = VA5xxDef.START_ADR_FLOW_VAL + 8;
            var device = (OMDevice_VA5xx)AddDevice(E_DEV_TYP.VA5xx,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_NORMAL_QUBICMETRES_PER_HOUR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, u16FlowAddress),
                Tuple.Create((byte)2, E_UNIT_IDX.UNIT_IDX_QUBICMETRE, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_MIXED, VA5xxDef.START_ADR_CONSUMPTION_VAL));
            var au16Flow = new ushort[VA5xxDef.LEN_FLOW_VAL];
            Array.Copy(Float(12.25f), 0, au16Flow, 8, 2);
            var au16Consumption = new ushort[VA5xxDef.LEN_CONSUMPTION_VAL];
            // For the mixed type, word 1 holds the whole part and words 2–3 hold a float fraction.
            // Here they are 1000 and 0.5, expected to give 1000.5.
            au16Consumption[1] = 1000;
            Array.Copy(Float(0.5f), 0, au16Consumption, 2, 2);
            // The blocks this test does not configure are passed empty.
            var au16None = new ushort[0];

            device.SetData(au16Flow, au16None, au16Consumption, au16None, au16None, au16None, au16None, au16None, au16None, au16None, au16None);

            Assert.Equal(12.25f, device.aOMValue[0].Value);
            Assert.Equal(1000.5f, device.aOMValue[1].Value);
        }

        [Fact]
        public void DS300DatasetGivesValue()
        {
            var device = (OMDevice_DS300)AddDevice(E_DEV_TYP.DS300,
                Tuple.Create((byte)2, E_UNIT_IDX.UNIT_IDX_CENTIGRADE, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0));
            // Value index 2 is read from the second eight-word slot: float at words 8–9 and unit
            // at word 11.
            var au16Data = new ushort[16];
            Array.Copy(Float(21.5f), 0, au16Data, 8, 2);
            au16Data[8 + 3] = (ushort)E_UNIT_IDX.UNIT_IDX_CENTIGRADE;

            device.SetData(au16Data, 0);

            Assert.Equal(21.5f, device.aOMValue[0].Value);
        }

        [Fact]
        public void AlarmWaitsItsDelaysAfterOnsetAndAfterReset()
        {
            // alarm 1 above 10, with 500 ms to set (TOn) and to reset (TOff)
            int i32DeviceID = DbHandler.Instance.InsertDevice(0x7F000004, 3, "Delayed", "", DbHandler.Instance.InsertArea("Delays", ""), E_DEV_TYP.DS300);
            DbHandler.Instance.InsertValue("Delayed", i32DeviceID, 1, (byte)E_UNIT_IDX.UNIT_IDX_BAR, "", 0, 0, 0, 0, true, 10f,
                (byte)E_ALARM_TYPE.ALARM_TYPE_IS_GREATER, 1, 500, 500, false, 0, 0, 1, 0, 0, 0, "");
            OMDevice[] aDevice;
            DbHandler.Instance.GetDeviceConfig(out aDevice);
            var device = (OMDevice_DS300)aDevice.Single(x => x.i32DeviceID == i32DeviceID);
            // Each sample waits, sends one dataset (float in words 0–1, unit bar in word 3) and
            // returns whether alarm 1 is active. With TOn and TOff both 500 ms, 20 then 20 after
            // 600 ms gives false, true. 5 right after stays true, and 5 after 600 ms gives false.
            Func<float, int, bool> sample = (fValue, i32WaitMs) =>
            {
                Thread.Sleep(i32WaitMs);
                var au16Data = new ushort[8];
                Array.Copy(Float(fValue), au16Data, 2);
                au16Data[3] = (ushort)E_UNIT_IDX.UNIT_IDX_BAR;
                device.SetData(au16Data, 0);
                return device.aOMValue[0].xIsAlarm1Active;
            };

            // set after TOn; the value back to normal right after the onset keeps it for TOff
            Assert.Equal(new[] { false, true, true, false },
                new[] { sample(20f, 0), sample(20f, 600), sample(5f, 0), sample(5f, 600) });
            // after the reset, a new alarm again waits for TOn
            Assert.Equal(new[] { false, true }, new[] { sample(20f, 0), sample(20f, 600) });
            // switched off while active, the alarm ends and its open alarm row is closed
            OMValue value = device.aOMValue[0];
            // The alarm is rebuilt disabled with its kind kept, while alarm 2 is passed on
            // unchanged.
            value.UpdateAlarmSettings(new Alarm(false, 10f, E_ALARM_TYPE.ALARM_TYPE_IS_GREATER, 1, 500, 500, value.alarm1.alarmKind), value.alarm2);
            Assert.False(sample(20f, 0));
            // An open alarm row is one with no time_reset.
            Assert.Equal(0L, Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM alarm_act WHERE ValueID = @p0 AND time_reset IS NULL", value.i32ValueID)));
        }

        [Fact]
        public void DS300ReconfiguredDisplayIsRefused()
        {
            var device = (OMDevice_DS300)AddDevice(E_DEV_TYP.DS300,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_CENTIGRADE, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0));
            var au16Data = new ushort[8];
            // The unit word says bar while the value was stored as centigrade. SetData must throw
            // and leave the value NaN.
            au16Data[3] = (ushort)E_UNIT_IDX.UNIT_IDX_BAR;

            Assert.Throws<ModbusConfigurationChangedException>(() => device.SetData(au16Data, 0));
            Assert.True(float.IsNaN(device.aOMValue[0].Value));
        }
    }
}
