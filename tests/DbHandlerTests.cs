/*
 * Exercises DbHandler.Instance, a shared singleton, against the test schema that TestDatabase.Use
 * prepares for each test instance. Tests create their own rows through DeviceDataTests.AddDevice,
 * which adds a fresh area, device and values, so they never depend on fixed IDs. The AddValue
 * helper returns the ID of one such float value. Results are read back through DbHandler's own
 * queries or, for the schema check, through TestDatabase.Scalar. A test that changes the shared
 * DB_VERSION parameter puts it back in a finally block.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using Xunit;
using ZallaLin.DB;
using ZallaLin.GaldeRio;

namespace OMTests
{
    /// <summary>
    /// DbHandler's calls against the schema of OMConfig/CreateCSDatabase.sql, migrated by DbHandler.Init.
    /// </summary>
    public class DbHandlerTests
    {
        public DbHandlerTests()
        {
            TestDatabase.Use();
        }

        private static int AddValue()
        {
            return DeviceDataTests.AddDevice(E_DEV_TYP.VA5xx,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_BAR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0)).aOMValue[0].i32ValueID;
        }

        [Fact]
        public void InitMigratesToV11AndASecondInitChangesNothing()
        {
            // Counts the schema's columns before and after a second Init; an equal count shows
            // that Init does not alter an already migrated schema.
            string sColumns = "SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = @p0";
            Assert.Equal("V1.1", DbHandler.Instance.GetConfigParam("DB_VERSION"));
            object columns = TestDatabase.Scalar(sColumns, TestDatabase.sSchemaName);

            // Runs Init again on a database that is already at V1.1.
            DbHandler.Instance.Init(TestDatabase.ConnectionString(TestDatabase.sSchemaName), 0, 1);

            Assert.Equal("V1.1", DbHandler.Instance.GetConfigParam("DB_VERSION"));
            Assert.Equal(columns, TestDatabase.Scalar(sColumns, TestDatabase.sSchemaName));

            // a database of a later version is left as it is
            DbHandler.Instance.UpdateConfigParam("DB_VERSION", "V1.2");
            try
            {
                // Runs on a task with a 30 s limit, so an Init that hangs on the unknown version
                // fails the test instead of blocking it.
                Assert.True(System.Threading.Tasks.Task.Run(() => DbHandler.Instance.Init(TestDatabase.ConnectionString(TestDatabase.sSchemaName), 0, 1)).Wait(30000));
                Assert.Equal("V1.2", DbHandler.Instance.GetConfigParam("DB_VERSION"));
            }
            finally
            {
                // Puts V1.1 back so that later Init calls see the version they migrate to.
                DbHandler.Instance.UpdateConfigParam("DB_VERSION", "V1.1");
            }
        }

        [Fact]
        public void StoredPointsComeBackInRangeWithMinMaxAvg()
        {
            int i32ValueID = AddValue();
            DateTime dtStart = new DateTime(2026, 1, 1);
            for (int i = 0; i < 4; i++)
            {
                // Stores values 0, 2, 4 and 6 one minute apart, each with a min one below and a
                // max one above.
                DbHandler.Instance.InsertData(i32ValueID, dtStart.AddMinutes(i), i * 2, i * 2 - 1, i * 2 + 1, false, false);
            }

            bool xIsGrouped;
            // The range runs from the start to two minutes later, and both ends count: it yields
            // the points at minutes 0, 1 and 2, giving 0, 2 and 4. With 100 passed and only three
            // points, xIsGrouped must come back false.
            DataTable dtRange = DbHandler.Instance.GetDataRange(i32ValueID, dtStart, dtStart.AddMinutes(2), 100, out xIsGrouped);
            // Columns 0 to 2 are min, max and average of the Value column over the hour: 0, 6 and
            // (0+2+4+6)/4 = 3. They are not taken from the stored min and max columns.
            DataRow minMaxAvg = DbHandler.Instance.GetDataMinMaxAvg(i32ValueID, dtStart, dtStart.AddHours(1)).Rows[0];

            Assert.False(xIsGrouped);
            Assert.Equal(new[] { 0.0, 2.0, 4.0 }, dtRange.AsEnumerable().Select(row => Convert.ToDouble(row["Value"])));
            Assert.Equal(new[] { 0.0, 6.0, 3.0 }, new[] { Convert.ToDouble(minMaxAvg[0]), Convert.ToDouble(minMaxAvg[1]), Convert.ToDouble(minMaxAvg[2]) });
        }

        [Fact]
        public void GoneAndAcknowledgedAlarmMovesToHistory()
        {
            OMDevice device = DeviceDataTests.AddDevice(E_DEV_TYP.VA5xx,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_BAR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0));
            DbHandler.Instance.InsertUser("history", 1, "pw", "");
            DbHandler.Instance.InsertAreaUser(device.i32AreaID, "history");
            // The alarm begins five minutes ago and, below, goes one minute later, so it is over
            // but not yet acknowledged.
            int i32AlarmID = DbHandler.Instance.InsertAlarmAct(device.aOMValue[0].i32ValueID, E_ALARM_KIND.ALARM_KIND_1, DateTime.Now.AddMinutes(-5));

            DbHandler.Instance.UpdateAlarmAct(i32AlarmID, DateTime.Now.AddMinutes(-4));
            // A gone but unacknowledged alarm stays active through UpdateAlarm, so the history is
            // still empty.
            DbHandler.Instance.UpdateAlarm();
            Assert.Empty(DbHandler.Instance.GetAlarm("en", "history").Rows);
            Assert.Single(DbHandler.Instance.GetAlarmAct("en", "history").Rows);

            // The overload that takes a user name acknowledges the alarm. Once it is both gone and
            // acknowledged, the next UpdateAlarm moves it to the history with that user's name.
            DbHandler.Instance.UpdateAlarmAct(i32AlarmID, "history");
            DbHandler.Instance.UpdateAlarm();

            DataRow alarm = DbHandler.Instance.GetAlarm("en", "history").Rows.Cast<DataRow>().Single();
            Assert.Equal(i32AlarmID, Convert.ToInt32(alarm["alarmID"]));
            Assert.Equal("history", alarm["User Name"]);
            Assert.Empty(DbHandler.Instance.GetAlarmAct("en", "history").Rows);
        }

        [Fact]
        public void AlarmTextInANewCulture()
        {
            // Adds the culture first, then a text in it.
            DbHandler.Instance.InsertAlarmdefCulture("it");
            DbHandler.Instance.InsertAlarmdef("it", "Allarme");

            Assert.Contains("it", DbHandler.Instance.GetAlarmdefCulture());
            // Column 0 holds the text's ID and column 1 the text itself, as the lookup by ID in
            // the next line confirms.
            DataRow text = DbHandler.Instance.GetAlarmText("it").AsEnumerable().Single(row => row[1].ToString() == "Allarme");
            Assert.Equal("Allarme", DbHandler.Instance.GetAlarmText(Convert.ToInt32(text[0]), "it"));

            // Deleting the culture removes it from the culture list.
            DbHandler.Instance.DeleteAlarmdefCulture("it");
            Assert.DoesNotContain("it", DbHandler.Instance.GetAlarmdefCulture());
        }

        [Fact]
        public void RecipientsInsertedUpdatedDeleted()
        {
            DbHandler.Instance.InsertMailRecipients("Ann", "ann@localhost", "en");
            DbHandler.Instance.InsertSmsRecipients("Bob", "0123", "en");
            // Column 0 of each row is the recipient's ID, which update and delete take.
            DataRow mail = DbHandler.Instance.GetMailRecipients().AsEnumerable().Single(row => (string)row["name"] == "Ann");
            DataRow sms = DbHandler.Instance.GetSmsRecipients().AsEnumerable().Single(row => (string)row["name"] == "Bob");

            DbHandler.Instance.UpdateMailRecipients(Convert.ToInt32(mail[0]), "Ann", "ann@example.invalid", "de");
            DbHandler.Instance.UpdateSmsRecipients(Convert.ToInt32(sms[0]), "Bob", "0456", "de");
            // Matched on any cell, so the check does not depend on the column names of the changed
            // fields.
            Assert.Contains(DbHandler.Instance.GetMailRecipients().AsEnumerable(), row => row.ItemArray.Contains("ann@example.invalid"));
            Assert.Contains(DbHandler.Instance.GetSmsRecipients().AsEnumerable(), row => row.ItemArray.Contains("0456"));

            DbHandler.Instance.DeleteMailRecipients(Convert.ToInt32(mail[0]));
            DbHandler.Instance.DeleteSmsRecipients(Convert.ToInt32(sms[0]));
            Assert.DoesNotContain(DbHandler.Instance.GetMailRecipients().AsEnumerable(), row => (string)row["name"] == "Ann");
            Assert.DoesNotContain(DbHandler.Instance.GetSmsRecipients().AsEnumerable(), row => (string)row["name"] == "Bob");
        }

        [Fact]
        public void PackDatabaseAveragesARange()
        {
            int i32ValueID = AddValue();
            DateTime dtStart = new DateTime(2026, 2, 1);
            for (int i = 0; i < 6; i++)
            {
                // Values 0 to 5, one every 10 s across the first minute.
                DbHandler.Instance.InsertData(i32ValueID, dtStart.AddSeconds(10 * i), i, i, i, false, false);
            }

            var done = new ManualResetEvent(false);
            // Packs the first minute in 30 s steps; the callback signals when the asynchronous
            // pack ends.
            DbHandler.Instance.PackDatabase(TestDatabase.sSchemaName, i32ValueID, dtStart.Ticks,
                dtStart.AddMinutes(1).Ticks, TimeSpan.FromSeconds(30).Ticks, ar => done.Set());
            // Waits up to 10 s for that callback before reading the result.
            Assert.True(done.WaitOne(10000));

            bool xIsGrouped;
            // The six points become three averaged rows. They are sorted before the comparison
            // because their order is not relied on.
            Assert.Equal(new[] { 0.5, 3.0, 5.0 }, DbHandler.Instance.GetDataRange(i32ValueID, dtStart, dtStart.AddMinutes(2), 100, out xIsGrouped)
                .AsEnumerable().Select(row => Convert.ToDouble(row["Value"])).OrderBy(x => x));
        }

        [Fact]
        public void CreatedSchemaIsListed()
        {
            // The schema TestDatabase uses must be among those DbHandler lists.
            Assert.Contains(TestDatabase.sSchemaName, DbHandler.Instance.GetSchemas());
        }
    }
}
