/*
 * Runs the server's ModbusReader polling threads against DeviceStandIn and checks the stored
 * values, the alarm raised past a threshold, and the mail and SMS that reach NotificationSinks.
 * AddDevice writes an area, a device and its values into the test schema, then reads the device
 * back through GetDeviceConfig, so the readers get the IDs the database assigned. Poll starts one
 * reader thread per device and stops and joins every one of them in a finally block. Other tests
 * send SMS through Smser and run ScheduledMySqlDump on its own thread, each turning off again in
 * finally the configuration it turned on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using OMServer;
using OMServer.DB;
using Xunit;
using ZallaLin;
using ZallaLin.DB;
using ZallaLin.GaldeRio;

namespace OMTests
{
    /// <summary>
    /// The server's polling jobs behind the licence check: ModbusReaders run against the device stand-in.
    /// </summary>
    public class ServerPollingTests
    {
        public ServerPollingTests()
        {
            TestDatabase.Use();
        }

        /// <summary>
        /// NaN for fAlarm1 stores the value with alarm 1 off and threshold 0; any other number
        /// turns alarm 1 on as greater-than with that threshold. Each tuple's ushort is split into
        /// its high and low byte, so 0x0102 becomes 1 and 2.
        /// </summary>
        private static OMDevice AddDevice(string sIp, byte u8ModbusID, E_DEV_TYP type, float fAlarm1, params Tuple<byte, E_UNIT_IDX, ushort>[] aValues)
        {
            int i32AreaID = DbHandler.Instance.InsertArea("Polled", "");
            int i32DeviceID = DbHandler.Instance.InsertDevice(IpUtils.DottedDevimalIPv4ToI32(sIp), u8ModbusID, "Sample " + type, "", i32AreaID, type);
            foreach (var value in aValues)
            {
                DbHandler.Instance.InsertValue("Value " + value.Item1, i32DeviceID, value.Item1, (byte)value.Item2, "", 0, 0,
                    (byte)(value.Item3 >> 8), (byte)value.Item3, !float.IsNaN(fAlarm1), float.IsNaN(fAlarm1) ? 0 : fAlarm1, (byte)E_ALARM_TYPE.ALARM_TYPE_IS_GREATER,
                    1, 0, 0, false, 0, 0, 1, 0, 0, 0, "");
            }
            OMDevice[] aDevice;
            DbHandler.Instance.GetDeviceConfig(out aDevice);
            // GetDeviceConfig returns every configured device; Single picks the one just inserted
            // by its ID.
            return aDevice.Single(x => x.i32DeviceID == i32DeviceID);
        }

        private static long DataCount(OMValue value)
        {
            return Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM data WHERE valueID = @p0", value.i32ValueID));
        }

        /// <summary>
        /// Runs a reader per device until the condition holds or 20 s have passed.
        /// </summary>
        private static bool Poll(Func<bool> condition, params OMDevice[] aDevice)
        {
            // Each reader uses its device's own loopback address with the one port DeviceStandIn
            // listens on.
            var aReader = aDevice.Select(x => new ModbusReader(x.i32IPAddress, DeviceStandIn.i32Port, x.u8ModbusID, 0, x, 200)).ToArray();
            var aThread = aReader.Select(x => new Thread(x.Run)).ToArray();
            try
            {
                foreach (Thread thread in aThread)
                {
                    thread.Start();
                }
                // At most 200 sleeps of 100 ms, the 20 s the summary names.
                for (int i = 0; i < 200 && !condition(); i++)
                {
                    Thread.Sleep(100);
                }
                // The condition is checked once more, so one that became true during the last
                // sleep still counts.
                return condition();
            }
            finally
            {
                // Each reader is told to stop, its thread is interrupted out of any sleep, and
                // then joined, so no reader outlives the test.
                for (int i = 0; i < aReader.Length; i++)
                {
                    aReader[i].StopReader();
                    aThread[i].Interrupt();
                    aThread[i].Join();
                }
            }
        }

        [Fact]
        public void ValuesOfTheThreeDeviceTypesAreStored()
        {
            using (new DeviceStandIn())
            {
                // Four values from three devices; SelectMany keeps the order ds500's two values,
                // the va5xx flow, then the ds300 value, the order of the expected numbers below.
                OMDevice ds500 = AddDevice("127.0.0.2", 1, E_DEV_TYP.OTHER, float.NaN,
                    Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_CENTIGRADE, (ushort)0), Tuple.Create((byte)2, (E_UNIT_IDX)3, (ushort)0));
                OMDevice va5xx = AddDevice("127.0.0.3", 2, E_DEV_TYP.VA5xx, float.NaN,
                    Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, VA5xxDef.START_ADR_FLOW_VAL));
                OMDevice ds300 = AddDevice("127.0.0.4", 3, E_DEV_TYP.DS300, float.NaN,
                    Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_BAR, (ushort)0));
                var aValue = new[] { ds500, va5xx, ds300 }.SelectMany(x => x.aOMValue).ToArray();

                Assert.True(Poll(() => aValue.All(x => DataCount(x) > 0), ds500, va5xx, ds300));

                // LIMIT 1 takes one stored row per value.
                Assert.Equal(new[] { 21.5f, 45.0f, 123.4f, 6.8f }, aValue.Select(x => Convert.ToSingle(
                    TestDatabase.Scalar("SELECT value FROM data WHERE valueID = @p0 LIMIT 1", x.i32ValueID))));
            }
        }

        [Fact]
        public void ValuePastItsThresholdRaisesAnAlarmAndNotifies()
        {
            using (var sinks = new NotificationSinks())
            using (var devices = new DeviceStandIn())
            {
                // Mail goes to the SMTP port of NotificationSinks and SMS to its HTTP port, with
                // the receiver and text filled into the query.
                ConfigXML.WriteMailConfiguration(true, "127.0.0.1", sinks.i32SmtpPort, false, "", "", "om@localhost", "Alarm");
                ConfigXML.WriteActiveSMSConfiguration(true, "custom");
                ConfigXML.WriteCustomSMSConfiguration("http://127.0.0.1:" + sinks.i32HttpPort + "/sms?to=%%TO%%&text=%%CONTENT%%");
                var notification = new AlarmNotification();
                OMDevice va5xx;
                try
                {
                    notification.Attach();
                    // a malformed address, read first (culture "de"), must not keep the others from their mail and SMS
                    if (!DbHandler.Instance.GetAlarmdefCulture().Contains("de"))
                    {
                        DbHandler.Instance.InsertAlarmdefCulture("de");
                    }
                    // The address has no "@".
                    DbHandler.Instance.InsertMailRecipients("Mistyped", "mistyped.localhost", "de");
                    // nor must a culture that has no alarm texts (any more), read first too ("ar")
                    DbHandler.Instance.InsertMailRecipients("Cultureless", "cultureless@localhost", "ar");
                    DbHandler.Instance.InsertSmsRecipients("Cultureless", "0888", "ar");
                    DbHandler.Instance.InsertMailRecipients("Alarmed", "alarmed@localhost", "en");
                    DbHandler.Instance.InsertSmsRecipients("Alarmed", "0999", "en");
                    // Threshold 200 with greater-than: the first read of 123.4 stays below it, and
                    // 250.0 after the edit is above.
                    va5xx = AddDevice("127.0.0.3", 2, E_DEV_TYP.VA5xx, 200f,
                        Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, VA5xxDef.START_ADR_FLOW_VAL));
                    string sRegisters = Path.Combine(devices.sSamples, "va5xx.txt");
                    bool xIsEdited = false;

                    // once the flow below the threshold is stored, the register file is edited past it
                    Assert.True(Poll(() =>
                    {
                        // Edits only once, and only after a value is stored; Assert.Empty checks
                        // that no mail went out while the flow was still below the threshold.
                        if (!xIsEdited && DataCount(va5xx.aOMValue[0]) > 0)
                        {
                            Assert.Empty(sinks.aMails);
                            File.WriteAllText(sRegisters, File.ReadAllText(sRegisters).Replace("1100: f:123.4", "1100: f:250.0"));
                            xIsEdited = true;
                        }
                        return sinks.aSmsRequests.Count > 0 && sinks.aMails.Count > 0;
                    }, va5xx));
                    // A server error is sent through the same sinks, as the last two assertions
                    // check.
                    new ServerErrorNotification().SendError("Disk full");
                }
                finally
                {
                    notification.Detach();
                    // Puts fixed defaults back rather than the values that were there before the
                    // test.
                    ConfigXML.WriteMailConfiguration(false, "127.0.0.1", 2525, false, "", "", "omserver@localhost", "ONLINEMonitoring alarm");
                    ConfigXML.WriteActiveSMSConfiguration(false, "custom");
                }
                Assert.Contains(sinks.aMails, mail => mail.Contains("alarmed@localhost") && mail.Contains("1 - Alarm"));
                Assert.Contains(sinks.aSmsRequests, request => request.Contains("to=0999") && request.Contains("1 - Alarm"));
                Assert.Contains(sinks.aMails, mail => mail.Contains("alarmed@localhost") && mail.Contains("Disk full"));
                Assert.Contains(sinks.aSmsRequests, request => request.Contains("to=0999") && request.Contains("Disk full"));
                // Exactly one active alarm row for the device, although polling went on after it
                // was raised.
                Assert.Equal(1L, Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM alarm_act JOIN value USING (ValueID) WHERE deviceID = @p0", va5xx.i32DeviceID)));
            }
        }

        [Fact]
        public void EverySmsReachesTheGateway()
        {
            using (var sinks = new NotificationSinks())
            {
                ConfigXML.WriteActiveSMSConfiguration(true, "custom");
                ConfigXML.WriteCustomSMSConfiguration("http://127.0.0.1:" + sinks.i32HttpPort + "/sms?to=%%TO%%&text=%%CONTENT%%");
                try
                {
                    // more messages than one gateway host keeps connections for
                    var smser = new Smser();
                    // Three messages whose text contains a space, "#" and "&", characters that
                    // need care in a query string.
                    for (int i = 0; i < 3; i++)
                    {
                        smser.SendAlarmSMS(new KeyValuePair<string, string>("+41 999", "Tank #" + i + " & pump"));
                    }
                }
                finally
                {
                    ConfigXML.WriteActiveSMSConfiguration(false, "custom");
                }
                // Every one of the three requests must arrive.
                Assert.Equal(3, sinks.aSmsRequests.Count);
                // receiver and text arrive whole, as the query values they were sent as
                Assert.Contains(sinks.aSmsRequests, request => request.Contains("?to=+41 999&text=Tank #2 & pump HTTP"));
            }
        }

        [Fact]
        public void ScheduledDumpWritesItsFile()
        {
            string sPath = Path.Combine(Path.GetTempPath(), "omdump-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sPath);
            // Turns the scheduled dump on into the new folder; the finally block turns it off
            // again with another folder.
            ConfigXML.WriteDumpDbConfig(true, 1, new DateTime(2000, 1, 1, 2, 0, 0), sPath, true);
            // The last dump date is set to 2001, well before now.
            OMServer.Properties.Settings.Default.LastMySqlDump = new DateTime(2001, 1, 1);
            try
            {
                var dump = new ScheduledMySqlDump(new ModbusController());
                var thread = new Thread(dump.Run);
                thread.Start();
                // Waits up to 30 s, in 100 ms steps, for the first file to appear.
                for (int i = 0; i < 300 && Directory.GetFiles(sPath).Length == 0; i++)
                {
                    Thread.Sleep(100);
                }
                // A further second before stopping, so the dump can finish writing after the file
                // first appears.
                Thread.Sleep(1000);
                dump.Stop();
                thread.Interrupt();
                thread.Join();

                // Single requires exactly one file, so only one dump ran in that time.
                string sFile = Directory.GetFiles(sPath).Single();
                Assert.EndsWith("_Dump.sql", sFile);
                Assert.Contains("CREATE TABLE `data`", File.ReadAllText(sFile));
            }
            finally
            {
                ConfigXML.WriteDumpDbConfig(false, 1, new DateTime(2000, 1, 1, 2, 0, 0), "/tmp/omdumps", true);
                Directory.Delete(sPath, true);
            }
        }
    }
}
