extern alias OMClientExe;

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using ZallaLin.Access;
using ZallaLin.DB;
using ZallaLin.GaldeRio;
using ZallaLin.WCF;
using Client = OMClientExe::OMClient;

namespace OMTests
{
    /// <summary>
    /// The client's alarm window and its dialogs that change data through the server (002 §1.5-1.6), against the
    /// server's WcfCommunication hosted by the test. A timer records every message box and presses its default
    /// button, and answers the modal dialog a test expects (login, culture selection).
    /// </summary>
    public class ClientServerDialogTests : IDisposable
    {
        private readonly List<string> _asMessages = new List<string>();
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly object _wcfQueryServer;
        private AccessData _access = new AccessData();
        private Action<Form> _answerDialog;

        public ClientServerDialogTests()
        {
            WcfHost.Start();
            _wcfQueryServer = typeof(Client.Main).Assembly.GetType("OMClient.WcfQueryServer").GetProperty("Instance").GetValue(null);
            Wcf("Init", "127.0.0.1", WcfHost.i32Port);
            Wcf("Connect", "admin");
            DbHandler.Instance.GetAccessData("admin", ref _access);
            _timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(form => form.Modal || form.GetType().Name == "MessageBoxForm").ToList().ForEach(form =>
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    _asMessages.Add((string)Get<object>(form, "msgbox_text"));
                    ((IButtonControl)form.AcceptButton ?? ((IButtonControl)form.CancelButton)).PerformClick();
                }
                else
                {
                    _answerDialog?.Invoke(form);
                }
            });
            _timer.Start();
        }

        public void Dispose()
        {
            _timer.Dispose();
            Wcf("Disconnect");
        }

        private object Wcf(string sMethod, params object[] aoArguments)
        {
            return _wcfQueryServer.GetType().GetMethod(sMethod).Invoke(_wcfQueryServer, aoArguments);
        }

        private static T Get<T>(object form, string sField)
        {
            return (T)form.GetType().GetField(sField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Click(object form, string sHandler)
        {
            form.GetType().GetMethod(sHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private static bool PumpUntil(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>
        /// A device with one value in an area of admin.
        /// </summary>
        private static OMValue AddValue()
        {
            OMDevice device = DeviceDataTests.AddDevice(E_DEV_TYP.VA5xx,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_BAR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0));
            DbHandler.Instance.InsertAreaUser(device.i32AreaID, "admin");
            return device.aOMValue[0];
        }

        private static IEnumerable<DataRow> Rows(GridView view)
        {
            return Enumerable.Range(0, view.RowCount).Select(view.GetDataRow);
        }

        [Fact]
        public void AcknowledgingAnAlarmMovesItToTheHistory()
        {
            int i32AlarmID = DbHandler.Instance.InsertAlarmAct(AddValue().i32ValueID, E_ALARM_KIND.ALARM_KIND_1, DateTime.Now.AddMinutes(-2));
            DbHandler.Instance.UpdateAlarmAct(i32AlarmID, DateTime.Now.AddMinutes(-1));
            Application.ThreadException += (s, e) => _asMessages.Add("THREADEX " + e.Exception);
            using (var alarms = new Client.FrmAlarms(_access))
            {
                alarms.Show();
                string sDbg = alarms.Visible + " " + alarms.IsHandleCreated + " " + alarms.IsDisposed + " " + alarms.WindowState + alarms.Bounds;
                GridView active = Get<GridView>(alarms, "gridViewActualAlarms");
                GridView history = Get<GridView>(alarms, "gridViewAlarmHistory");
                active.FocusedRowHandle = Rows(active).ToList().FindIndex(row => Convert.ToInt32(row["alarmID"]) == i32AlarmID);
                Click(alarms, "quittierenToolStripMenuItem_Click");

                Assert.True(PumpUntil(() => Rows(history).Any(row => Convert.ToInt32(row["alarmID"]) == i32AlarmID)), "DEBUG " + sDbg + i32AlarmID + " act=" + active.RowCount + " focus=" + active.FocusedRowHandle + " hist=" + history.RowCount + " q=" + DbHandler.Instance.GetAlarmAct("en", "admin").Rows.Count + " vis=" + alarms.Visible + alarms.IsHandleCreated + " modal=" + _asMessages.Count + " src=" + Get<GridControl>(alarms, "gridControlActualAlarms").DataSource + " cult=" + alarms.Culture + " db=" + TestDatabase.Scalar("SELECT COUNT(*) FROM alarm WHERE alarmID = @p0", i32AlarmID) + string.Join("\n", _asMessages));
                Assert.DoesNotContain(Rows(active), row => Convert.ToInt32(row["alarmID"]) == i32AlarmID);
                Assert.Equal("admin", Rows(history).Single(row => Convert.ToInt32(row["alarmID"]) == i32AlarmID)["User Name"]);
                alarms.Close();
            }
        }
    }
}
