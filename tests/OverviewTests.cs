extern alias OMClientExe;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using ZallaLin.Access;
using ZallaLin.DB;
using ZallaLin.Extensions;
using ZallaLin.GaldeRio;
using Client = OMClientExe::OMClient;

using static OMTests.FormDriver;

namespace OMTests
{
    /// <summary>
    /// The overview of the client (FrmMainControl) with its device windows (Device), on devices stored through
    /// DbHandler. A timer closes message boxes, keeping their texts, and answers Mono's file dialogs with _sFile and
    /// the device selection with _i32DeviceID, keeping what they offered.
    /// </summary>
    public class OverviewTests : IDisposable
    {
        private readonly List<string> _asMessages = new List<string>();
        private readonly List<string> _asOffered = new List<string>();
        private readonly List<int> _ai32Listed = new List<int>();
        private readonly HashSet<Form> _seen = new HashSet<Form>(), _answered = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly Form _form = new Form { Width = 1000, Height = 700 };
        private readonly System.Configuration.ApplicationSettingsBase _extendedSettings = (System.Configuration.ApplicationSettingsBase)
            typeof(Client.Main).Assembly.GetType("OMClient.Properties.ExtendedSettings").GetProperty("Settings").GetValue(null);
        private readonly object _savedLayout;
        private Client.FrmMainControl _overview;
        private string _sFile;
        private int _i32DeviceID;

        /// <summary>
        /// A window for the overview, which starts empty: the layout in the test host's user settings is kept aside.
        /// </summary>
        public OverviewTests()
        {
            TestDatabase.Use();
            _timer.Tick += OnTimer;
            _timer.Start();
            Application.ThreadException += OnThreadException;
            _savedLayout = _extendedSettings["SerializableFrmMain"];
            _extendedSettings["SerializableFrmMain"] = null;
            _form.Show();
        }

        public void Dispose()
        {
            _form.Dispose();
            _timer.Dispose();
            Application.ThreadException -= OnThreadException;
            _extendedSettings["SerializableFrmMain"] = _savedLayout;
            _extendedSettings.Save();
        }

        /// <summary>
        /// Puts a new overview into the window, as Main does; its Load restores the layout of the user settings.
        /// </summary>
        private void NewOverview(AccessData access)
        {
            _overview?.Dispose();
            _overview = new Client.FrmMainControl(ref access) { Dock = DockStyle.Fill };
            _form.Controls.Add(_overview);
        }

        /// <summary>
        /// SelectDeviceToAdd's Load reads the logo beside the running program, which here is the test host in the SDK's folder.
        /// </summary>
        private void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            if (!(e.Exception is TypeInitializationException))
            {
                _asMessages.Add(e.Exception.ToString());
            }
        }

        /// <summary>
        /// Closes message boxes with their default button; a file dialog gets _sFile as if typed, once it is up.
        /// </summary>
        private void OnTimer(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    _asMessages.Add(Get<string>(form, "msgbox_text"));
                    ((Button)form.AcceptButton).PerformClick();
                }
                else if (form.GetType().Name == "DialogForm" && form.Visible && !_seen.Add(form) && _answered.Add(form))
                {
                    var dialog = Get<FileDialog>(form, "owner");
                    _asOffered.Add(Path.Combine(dialog.InitialDirectory, dialog.FileName));
                    // An open dialog may start in its virtual desktop: the folder first. Outside this tick, so that the
                    // timer can answer the dialog's own questions.
                    form.BeginInvoke(new Action(() =>
                    {
                        foreach (string sTyped in dialog is OpenFileDialog ? new[] { Path.GetDirectoryName(_sFile), _sFile } : new[] { _sFile })
                        {
                            Get<ListView>(dialog, "mwfFileView", typeof(FileDialog)).SelectedItems.Clear();
                            Get<ComboBox>(dialog, "fileNameComboBox", typeof(FileDialog)).Text = sTyped;
                            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                        }
                    }));
                }
                else if (form is Client.SelectDeviceToAdd && form.Visible && _answered.Add(form))
                {
                    GridView view = Get<GridView>(form, "grdViewDevice");
                    int[] ai32Listed = Enumerable.Range(0, view.RowCount).Select(i => Convert.ToInt32(view.GetRowCellValue(i, "deviceID"))).ToArray();
                    _ai32Listed.AddRange(ai32Listed);
                    view.FocusedRowHandle = Array.IndexOf(ai32Listed, _i32DeviceID);
                    Get<Button>(form, "btnOK").PerformClick();
                }
            }
        }

        private void Click(string sHandler)
        {
            Call(_overview, sHandler, null, EventArgs.Empty);
        }

        /// <summary>
        /// A device with one value in bar, in an area of its own that the user may see; the client's devices are read again.
        /// </summary>
        private static OMDevice AddDevice(string sUser)
        {
            OMDevice device = DeviceDataTests.AddDevice(E_DEV_TYP.VA5xx,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_BAR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0));
            DbHandler.Instance.InsertAreaUser(device.i32AreaID, sUser);
            DbHandler.Instance.GetDeviceConfig(out ModbusData.Instance.aDevice);
            return device;
        }

        private static AccessData Access(string sUser)
        {
            var access = new AccessData();
            DbHandler.Instance.GetAccessData(sUser, ref access);
            return access;
        }

        /// <summary>
        /// The device windows of an overview: device, bounds and border, in device order.
        /// </summary>
        private static string[] Windows(Client.FrmMainControl overview)
        {
            return Get<PictureBox>(overview, "picBackground").Controls.OfType<Client.Device>().OrderBy(x => x.i32DeviceID)
                .Select(x => x.i32DeviceID + " " + x.Bounds + " " + x.FormBorderStyle).ToArray();
        }

        [Fact]
        public void OverviewWithTwoDeviceWindowsAndABackgroundIsSavedToAFileAndOpenedAgain()
        {
            OMDevice[] aDevice = { AddDevice("admin"), AddDevice("admin") };
            string sDir = Path.Combine(Path.GetTempPath(), "omoverview-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            string sFile = Path.Combine(sDir, "hall.cssh");
            var access = Access("admin");
            NewOverview(access);
            foreach (OMDevice device in aDevice)
            {
                _i32DeviceID = device.i32DeviceID;
                Click("mnuEditAdd_Click");
            }
            _overview.IsInDesignMode = true;
            Get<PictureBox>(_overview, "picBackground").Controls.OfType<Client.Device>().First().Bounds = new Rectangle(300, 200, 250, 120);
            _sFile = Path.Combine(sDir, "hall.jpg");
            using (var bitmap = new Bitmap(40, 30))
            {
                bitmap.Save(_sFile, ImageFormat.Jpeg);
            }
            Click("addBackgroundImageToolStripMenuItem_Click");
            string[] asWindows = Windows(_overview);
            Assert.Equal(2, asWindows.Length);

            _sFile = sFile;
            Click("saveAs_Click");
            Click("new_Click");
            Assert.Empty(Windows(_overview));
            Click("open_Click");

            Assert.Equal(asWindows, Windows(_overview));
            Assert.NotNull(Get<PictureBox>(_overview, "picBackground").Image);
            Assert.True(_overview.IsInDesignMode);
            // After the background's, save as and open offer Übersicht.cssh in the personal folder at first, then the file last used.
            Click("open_Click");
            string sOffered = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Übersicht.cssh");
            Assert.Equal(new[] { sOffered, sOffered, sFile }, _asOffered.Skip(1));
            Click("removeBackgroundImageToolStripMenuItem_Click");
            Assert.Null(Get<PictureBox>(_overview, "picBackground").Image);

            // The layout that the user settings keep at the end comes back with the next overview.
            Call(_overview, "Save");
            NewOverview(access);
            Assert.Equal(asWindows, Windows(_overview));
            Assert.True(_overview.IsInDesignMode);
            // Only the save dialog asks whether to create the file.
            Assert.True(_asMessages.All(s => s.Contains(sFile)), string.Join("\n", _asMessages));

            // a file that holds another object is refused before that object is made
            ForeignObject.WriteFile(sFile);
            _asMessages.Clear();
            Click("open_Click");
            Assert.Equal(0, ForeignObject.i32Read);
            Assert.Contains("ForeignObject", _asMessages.Single());
            Assert.Equal(asWindows, Windows(_overview));
            Directory.Delete(sDir, true);
        }

        [Fact]
        public void DeviceWindowShowsTheValueThatAValueChangedCallbackCarries()
        {
            OMDevice device = AddDevice("admin");
            var access = Access("admin");
            int i32Index = Array.FindIndex(ModbusData.Instance.aDevice, x => x.i32DeviceID == device.i32DeviceID);
            using (var window = new Client.Device(ref access, i32Index))
            {
                Assert.NotEqual(IntPtr.Zero, window.Handle);
                ModbusData.Instance.aDevice[i32Index].aOMValue[0].Value = 12f;
                var callback = (ZallaLin.WCF.ICommunicationCallback)Activator.CreateInstance(
                    typeof(Client.Main).Assembly.GetType("OMClient.WcfCommunicationCallback"), true);
                callback.ValueChanged(ModbusData.Instance);

                DataGridViewRow row = Get<DataGridView>(window, "dataGridViewValues").Rows[0];
                Assert.Equal(device.aOMValue[0].ToString(), row.Cells[0].Value);
                Assert.Equal("12 " + E_UNIT_IDX.UNIT_IDX_BAR.ToDescription(), row.Cells[1].Value);
            }
        }

        [Fact]
        public void AddingADeviceListsOnlyTheDevicesOfTheUsersAreas()
        {
            DbHandler.Instance.InsertUser("overview", 3, "overview", "");
            OMDevice own = AddDevice("overview");
            AddDevice("admin");
            NewOverview(Access("overview"));
            _i32DeviceID = own.i32DeviceID;
            Click("mnuEditAdd_Click");

            Assert.True(_asMessages.Count == 0, string.Join("\n", _asMessages));
            Assert.Equal(new[] { own.i32DeviceID }, _ai32Listed);
            Assert.Equal(own.i32DeviceID, Get<PictureBox>(_overview, "picBackground").Controls.OfType<Client.Device>().Single().i32DeviceID);
        }
    }
}
