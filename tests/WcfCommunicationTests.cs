using System;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using OMServer;
using Xunit;
using ZallaLin.DB;
using ZallaLin.GaldeRio;
using ZallaLin.WCF;

namespace OMTests
{
    /// <summary>
    /// A client of the server's WCF host, built as the client program builds it, counting the callbacks.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class TestClient : ICommunicationCallback, IDisposable
    {
        public int i32ValueChanged, i32AlarmUpdated;
        public readonly ICommunication proxy;

        public TestClient()
        {
            // Under Mono a busy host now and then takes a new connection but never answers its preamble, while it
            // still ends the sessions of clients that went before; the client then waits for ever. So the channel is
            // opened before the first call, and a connection that is not open within 10 s is dropped and made again.
            for (int i32Try = 1; ; i32Try++)
            {
                var factory = new DuplexChannelFactory<ICommunication>(new InstanceContext(this), new NetTcpBinding(SecurityMode.None),
                    new EndpointAddress("net.tcp://localhost:" + WcfHost.i32Port + "/OnlineMonitoring"));
                IClientChannel channel = (IClientChannel)factory.CreateChannel();
                if (System.Threading.Tasks.Task.Run(() => channel.Open()).Wait(10000))
                {
                    proxy = (ICommunication)channel;
                    return;
                }
                channel.Abort();
                if (i32Try == 3)
                {
                    throw new TimeoutException("The WCF host answers no new client.");
                }
            }
        }

        public void ValueChanged(ModbusData values) { Interlocked.Increment(ref i32ValueChanged); }
        public void OnErrServer(string exceptionText, E_SERVERERROR_KIND errorKind) { }
        public void AlarmUpdated() { Interlocked.Increment(ref i32AlarmUpdated); }

        public void Dispose()
        {
            ((IClientChannel)proxy).Abort();
        }

        /// <summary>
        /// Waits until a counter reaches the expected count.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            return condition();
        }
    }

    /// <summary>
    /// The server's WcfCommunication hosted as Controller hosts it, once for all tests.
    /// </summary>
    public static class WcfHost
    {
        public static readonly int i32Port = TestDatabase.i32PortBase + 2;
        private static ServiceHost _host;

        public static void Start()
        {
            TestDatabase.Use();
            if (_host == null)
            {
                // Opened without the test thread's synchronization context (a form may have installed
                // one), as the server opens it on a thread of its own: else its operations wait for a
                // message loop that no test runs.
                SynchronizationContext context = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(null);
                try
                {
                    _host = new ServiceHost(typeof(WcfCommunication), new Uri("net.tcp://localhost:" + i32Port));
                    _host.AddServiceEndpoint(typeof(ICommunication), new NetTcpBinding(SecurityMode.None), "OnlineMonitoring");
                    // Mono accepts no more than 10 sessions at once by default, and this one process keeps the
                    // session of every client the tests start (the client program closes none it replaces).
                    // Mono's listener accepts no more sessions than calls either (16 by default): at that bound, on a
                    // busy machine, a new client's first call now and then waits for ever while the server is still
                    // ending the sessions of clients that went before.
                    _host.Description.Behaviors.Add(new ServiceThrottlingBehavior { MaxConcurrentSessions = 100, MaxConcurrentCalls = 100 });
                    _host.Open();
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(context);
                }
            }
        }
    }

    public class WcfCommunicationTests
    {
        public WcfCommunicationTests()
        {
            WcfHost.Start();
        }

        [Fact]
        public void ConnectGetValuesDisconnect()
        {
            using (var client = new TestClient())
            {
                Assert.Equal(0, client.proxy.Connect("user"));
                Assert.Equal(12345, client.proxy.Connect("user"));
                client.proxy.GetValues();
                Assert.True(TestClient.WaitFor(() => client.i32ValueChanged == 1));
                client.proxy.Disconnect();
                Assert.Equal(0, client.proxy.Connect("user"));
                client.proxy.Disconnect();
            }
        }

        [Fact]
        public void LockRefusesSecondClientUntilUnlock()
        {
            using (var first = new TestClient())
            using (var second = new TestClient())
            {
                Assert.True(first.proxy.Lock("first"));
                Assert.Equal("first", second.proxy.IsLocked());
                Assert.False(second.proxy.Lock("second"));

                second.proxy.ConfigureMailRecipients(0, "Refused", "refused@localhost", "en", E_DB_OPERATION_TYPE.insert);
                Assert.DoesNotContain(DbHandler.Instance.GetMailRecipients().AsEnumerable(), row => (string)row["name"] == "Refused");

                second.proxy.Unlock("second");
                Assert.Equal("first", second.proxy.IsLocked());
                first.proxy.Unlock("first");
                Assert.True(TestClient.WaitFor(() => second.proxy.IsLocked() == ""));
                Assert.True(second.proxy.Lock("second"));
                second.proxy.Unlock("second");
                TestClient.WaitFor(() => first.proxy.IsLocked() == "");
            }
        }

        [Fact]
        public void ConfigurationsOfTheLockHolderReachTheDatabase()
        {
            OMDevice device = DeviceDataTests.AddDevice(E_DEV_TYP.VA5xx,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_BAR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0));
            int i32ValueID = device.aOMValue[0].i32ValueID;
            using (var client = new TestClient())
            {
                Assert.True(client.proxy.Lock("admin"));
                try
                {
                    client.proxy.ConfigureMailRecipients(0, "Mail", "mail@localhost", "en", E_DB_OPERATION_TYPE.insert);
                    client.proxy.ConfigureSmsRecipients(0, "Sms", "0123", "en", E_DB_OPERATION_TYPE.insert);
                    client.proxy.AlarmCultureConfiguration("fr", E_DB_OPERATION_TYPE.insert);
                    client.proxy.AlarmTextConfiguration(0, "Pression haute", "fr", E_DB_OPERATION_TYPE.insert);
                    client.proxy.AlarmConfiguration(i32ValueID, true, 5.5f, E_ALARM_TYPE.ALARM_TYPE_IS_GREATER, 1, 2, 3, false, 0, E_ALARM_TYPE.ALARM_TYPE_IS_GREATER, 1, 0, 0);
                }
                finally
                {
                    client.proxy.Unlock("admin");
                }
                Assert.Contains(DbHandler.Instance.GetMailRecipients().AsEnumerable(), row => (string)row["name"] == "Mail");
                Assert.Contains(DbHandler.Instance.GetSmsRecipients().AsEnumerable(), row => (string)row["name"] == "Sms");
                Assert.Contains("fr", DbHandler.Instance.GetAlarmdefCulture());
                Assert.Contains(DbHandler.Instance.GetAlarmText("fr").AsEnumerable(), row => row[1].ToString() == "Pression haute");
                DataRow alarm = DbHandler.Instance.GetValue(i32ValueID).Rows[0];
                Assert.True(Convert.ToBoolean(alarm["alarm1"]));
                Assert.Equal(5.5f, Convert.ToSingle(alarm["alarm1_value"]));
            }
        }

        [Fact]
        public void ReceiptAlarmMovesGoneAlarmToHistoryAndCallsBack()
        {
            OMDevice device = DeviceDataTests.AddDevice(E_DEV_TYP.VA5xx,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_BAR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0));
            int i32AlarmID = DbHandler.Instance.InsertAlarmAct(device.aOMValue[0].i32ValueID, E_ALARM_KIND.ALARM_KIND_1, DateTime.Now.AddMinutes(-2));
            DbHandler.Instance.UpdateAlarmAct(i32AlarmID, DateTime.Now.AddMinutes(-1));
            using (var client = new TestClient())
            {
                client.proxy.Connect("admin");
                client.proxy.ReceiptAlarm(i32AlarmID, "admin");
                Assert.True(TestClient.WaitFor(() => client.i32AlarmUpdated == 1));
                client.proxy.Disconnect();
            }
            Assert.Equal(0L, Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM alarm_act WHERE alarmID = @p0", i32AlarmID)));
            Assert.Equal(1L, Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM alarm WHERE alarmID = @p0", i32AlarmID)));
        }

        [Fact]
        public void DeleteDataRemovesOlderData()
        {
            OMDevice device = DeviceDataTests.AddDevice(E_DEV_TYP.VA5xx,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_BAR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0));
            int i32ValueID = device.aOMValue[0].i32ValueID;
            DateTime dtNow = DateTime.Now;
            DbHandler.Instance.InsertData(i32ValueID, dtNow.AddDays(-10), 1, 1, 1, false, false);
            DbHandler.Instance.InsertData(i32ValueID, dtNow, 2, 2, 2, false, false);
            using (var client = new TestClient())
            {
                client.proxy.DeleteData(dtNow.AddDays(-1));
                Assert.True(TestClient.WaitFor(() =>
                    Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM data WHERE valueID = @p0", i32ValueID)) == 1));
            }
        }
    }

    public class LicenceGateTests
    {
        [Fact]
        public void ControllerEndsAfterTheRefusalAndStartsNothing()
        {
            var controller = new Controller(null);
            var thread = new Thread(controller.Run);
            thread.Start();

            Assert.True(thread.Join(60000));
            int i32Port = 0;
            ZallaLin.ConfigXML.ReadClientServerendpointConfig(ref i32Port);
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", i32Port));
        }
    }
}
