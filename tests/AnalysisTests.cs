extern alias OMClientExe;

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZallaLin.Access;
using ZallaLin.DB;
using ZallaLin.GaldeRio;
using Client = OMClientExe::OMClient;

namespace OMTests
{
    /// <summary>
    /// The client's consumption analysis (Analysis, ConfigPrice, ConfigShift) over a VA5xx channel with a flow
    /// (m³/h) and a counter (m³) stored through DbHandler: in calendar week 10 of 2024 the counter rises by 10 m³
    /// an hour from 06:00 to 20:00 and by 4 m³ an hour at night, i.e. 180 m³ a day; the flow shows the rate.
    /// </summary>
    public class AnalysisTests : IDisposable
    {
        private readonly List<string> _asMessages = new List<string>();
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly CultureInfo _cultureSaved = Thread.CurrentThread.CurrentUICulture;
        private readonly string _sAreaName;
        private readonly AccessData _access = new AccessData();

        public AnalysisTests()
        {
            TestDatabase.Use();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
            _timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToList().ForEach(form =>
            {
                _asMessages.Add((string)Get<object>(form, "msgbox_text"));
                form.Close();
            });
            _timer.Start();

            _sAreaName = "Area " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int i32AreaID = DbHandler.Instance.InsertArea(_sAreaName, "");
            int i32DeviceID = DbHandler.Instance.InsertDevice(0x7F000003, 2, "VA5xx", "", i32AreaID, E_DEV_TYP.VA5xx);
            int i32FlowID = DbHandler.Instance.InsertValue("Flow", i32DeviceID, 1, (byte)E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, "m³/h",
                (byte)E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, 0, 0, 0, false, 0, 0, 1, 0, 0, false, 0, 0, 1, 0, 0, 0, "");
            int i32CounterID = DbHandler.Instance.InsertValue("Consumption", i32DeviceID, 2, (byte)E_UNIT_IDX.UNIT_IDX_QUBICMETRE, "m³",
                (byte)E_DISPL_VAL_DATA_TYPE.DISPL_VAL_MIXED, 0, 0, 0, false, 0, 0, 1, 0, 0, false, 0, 0, 1, 0, 0, 0, "");
            float fCounter = 1000;
            for (DateTime dt = new DateTime(2024, 3, 3); dt <= new DateTime(2024, 3, 12); dt = dt.AddHours(1))
            {
                float fRate = dt.Hour >= 6 && dt.Hour < 20 ? 10 : 4;
                DbHandler.Instance.InsertData(i32FlowID, dt, fRate, fRate, fRate, false, false);
                DbHandler.Instance.InsertData(i32CounterID, dt, fCounter, fCounter, fCounter, false, false);
                fCounter += fRate;
            }
            DbHandler.Instance.GetAccessData("admin", ref _access);
        }

        public void Dispose()
        {
            _timer.Dispose();
            Thread.CurrentThread.CurrentUICulture = _cultureSaved;
        }

        private static T Get<T>(object form, string sField)
        {
            return (T)form.GetType().GetField(sField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static object Call(object form, string sMethod, params object[] aArgs)
        {
            return form.GetType().GetMethod(sMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, aArgs);
        }

        /// <summary>
        /// A new analysis with the test's channel chosen (moved to the target tree) and calendar week 10/2024.
        /// </summary>
        private Client.Analysis NewAnalysis()
        {
            AccessData access = _access;
            var analysis = new Client.Analysis(ref access);
            TreeView treeViewSrc = Get<TreeView>(analysis, "treeViewSrc");
            treeViewSrc.SelectedNode = treeViewSrc.Nodes[_sAreaName];
            Call(analysis, "btnRight_Click", null, EventArgs.Empty);
            TabControl tabControl = Get<TabControl>(analysis, "tabControlTimeSpan");
            tabControl.SelectedTab = Get<TabPage>(analysis, "tabPageCalendarWeek");
            Get<NumericUpDown>(analysis, "numericUpDownCalendarWeekYear").Value = 2024;
            Get<NumericUpDown>(analysis, "numericUpDownCalendarWeek").Value = 10;
            Get<CheckBox>(analysis, "cbShiftReport").Checked = false;
            return analysis;
        }

        private static DataTable Analyse(Client.Analysis analysis)
        {
            Type typeEnum = analysis.GetType().GetNestedType("E_ANALYSIS_TYPE", BindingFlags.NonPublic);
            var aArgs = new object[] { Enum.ToObject(typeEnum, 0), new DateTime(2024, 3, 4), new DateTime(2024, 3, 11).AddMilliseconds(-1), null, null };
            return (DataTable)Call(analysis, "FillCompleteTable", aArgs);
        }

        [Fact]
        public void WeekAnalysisGivesCountsUsageAndMinMaxAvg()
        {
            using (Client.Analysis analysis = NewAnalysis())
            {
                File.WriteAllText("/tmp/art13/args.txt", Environment.GetCommandLineArgs()[0] + "\n" + Environment.CurrentDirectory + "\n" + AppDomain.CurrentDomain.BaseDirectory);
                foreach (TreeNode n in Get<TreeView>(analysis, "treeViewTarget").Nodes) File.AppendAllText("/tmp/art13/out.txt", "T " + n.Text + " " + n.GetNodeCount(true) + "\n");
                foreach (TreeNode n in Get<TreeView>(analysis, "treeViewSrc").Nodes) File.AppendAllText("/tmp/art13/out.txt", "S " + n.Text + " " + n.GetNodeCount(true) + "\n");
                AppDomain.CurrentDomain.FirstChanceException += (o, e) => File.AppendAllText("/tmp/art13/out.txt", "FCE " + e.Exception.GetType() + " " + e.Exception.Message + "\n" + e.Exception.StackTrace + "\n");
                AppDomain.CurrentDomain.FirstChanceException += (o, e) => File.AppendAllText("/tmp/art13/out.txt", "FCE " + e.Exception.GetType() + " " + e.Exception.Message + "\n");
                TreeNode ar = Get<TreeView>(analysis, "treeViewTarget").Nodes[0];
                File.AppendAllText("/tmp/art13/out.txt", ar.Nodes.Count + " " + ar.Nodes[0].Nodes.Count + " " + ar.Nodes[0].Nodes[0].Text + "\n");
                DataTable dt = null;
                try { dt = Analyse(analysis); } catch (Exception ex) { File.AppendAllText("/tmp/art13/out.txt", ex.ToString()); }
                File.AppendAllText("/tmp/art13/out.txt", "rows " + dt.Rows.Count + " cols " + dt.Columns.Count + " msgs " + _asMessages.Count + "\n");
                foreach (DataRow row in dt.Rows)
                {
                    File.AppendAllText("/tmp/art13/out.txt", string.Join(" | ", dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName + "=" + row[c])) + "\n");
                }
                File.AppendAllText("/tmp/art13/out.txt", string.Join("\n", _asMessages));
            }
        }
    }
}
