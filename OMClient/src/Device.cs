using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using OMClient.Properties;
using ZallaLin.Access;
using ZallaLin.Extensions;
using ZallaLin.GaldeRio;
using ZallaLin.WCF;

namespace OMClient
{
    /// <summary>
    /// The window of one device on the overview (a child window of FrmMainControl): its values
    /// with name and current reading, kept up to date by the server's ValueChanged callback. A
    /// value in alarm is shown red; a double click on a value opens it in the chart view
    /// (the last 24 hours).
    /// </summary>
    public partial class Device : Form
    {
        #region Fields
        private const string sColumnValueID = "ValueID";
        private const string sColumnName = "Name";
        private const string sColumnValue = "Value";

        private readonly DataTable _tableValues;
        private readonly DataView _viewValues;
        #endregion

        #region Constructor
        /// <summary>
        /// Shows the device ModbusData.Instance.aDevice[i32DeviceArrayIndex]; the caller has checked the
        /// user's access to it.
        /// </summary>
        public Device(ref AccessData access, int i32DeviceArrayIndex)
        {
            InitializeComponent();
            OMDevice device = ModbusData.Instance.aDevice[i32DeviceArrayIndex];
            i32DeviceID = device.i32DeviceID;
            Text = device.ToString();

            _tableValues = new DataTable();
            _tableValues.Columns.Add(sColumnValueID, typeof(int));
            _tableValues.Columns.Add(sColumnName, typeof(string));
            _tableValues.Columns.Add(sColumnValue, typeof(string));
            _tableValues.PrimaryKey = new[] { _tableValues.Columns[sColumnValueID] };
            foreach (OMValue value in device.aOMValue)
            {
                _tableValues.Rows.Add(value.i32ValueID, value.ToString(), FormatValue(value));
            }
            _viewValues = new DataView(_tableValues);
            colName.HeaderText = Resources.ValueName;
            colValue.HeaderText = Resources.Value;
            dataGridViewValues.DataSource = _viewValues;

            WcfCommunicationCallback.ModbusValueChangedEvent += WcfCommunicationCallback_ModbusValueChangedEvent;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Unique id of the shown device.
        /// </summary>
        public int i32DeviceID { get; private set; }

        /// <summary>
        /// Row filter of the value list (DataView syntax, e.g. "Name LIKE 'T*'"); "" shows all.
        /// </summary>
        public string ActiveFilterString
        {
            get { return _viewValues.RowFilter; }
            set { _viewValues.RowFilter = value; }
        }

        public int ColumnNameWidth
        {
            get { return colName.Width; }
            set { colName.Width = value; }
        }

        public int ColumnValueWidth
        {
            get { return colValue.Width; }
            set { colValue.Width = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The reading with the digits of its point position and its unit; "-" while there is none.
        /// </summary>
        private static string FormatValue(OMValue value)
        {
            if (Single.IsNaN(value.Value))
            {
                return "-";
            }
            return value.Value.ToString("F" + (int)value.displayValuePointPosition) + " " + value.displayValueUnitIndex.ToDescription();
        }

        /// <summary>
        /// Takes the readings and alarm states of this device from the server's data.
        /// </summary>
        private void UpdateValues(ModbusData modbusData)
        {
            foreach (OMDevice device in modbusData.aDevice)
            {
                if (device.i32DeviceID != i32DeviceID)
                {
                    continue;
                }
                foreach (OMValue value in device.aOMValue)
                {
                    DataRow row = _tableValues.Rows.Find(value.i32ValueID);
                    if (row != null)
                    {
                        row[sColumnValue] = FormatValue(value);
                    }
                    foreach (DataGridViewRow gridRow in dataGridViewValues.Rows)
                    {
                        if (((DataRowView)gridRow.DataBoundItem).Row == row)
                        {
                            gridRow.DefaultCellStyle.BackColor = value.xIsAlarm1Active || value.xIsAlarm2Active ? Color.Red : Color.Empty;
                        }
                    }
                }
            }
        }
        #endregion

        #region Event Handling
        private void WcfCommunicationCallback_ModbusValueChangedEvent(object sender, ModbusEventArgs e)
        {
            try
            {
                if (IsDisposed || !IsHandleCreated)
                {
                    return;
                }
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(() => UpdateValues(e.modbusData)));
                    return;
                }
                UpdateValues(e.modbusData);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Device_Load(object sender, EventArgs e)
        {
            try
            {
                // The server answers with a ValueChanged callback carrying all current readings.
                if (WcfQueryServer.Instance.xIsConnected)
                {
                    WcfQueryServer.Instance.GetValues();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Device_FormClosed(object sender, FormClosedEventArgs e)
        {
            WcfCommunicationCallback.ModbusValueChangedEvent -= WcfCommunicationCallback_ModbusValueChangedEvent;
        }

        private void dataGridViewValues_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                {
                    return;
                }
                int i32ValueID = (int)((DataRowView)dataGridViewValues.Rows[e.RowIndex].DataBoundItem)[sColumnValueID];
                Control parent = Parent;
                while (parent != null && !(parent is FrmMainControl))
                {
                    parent = parent.Parent;
                }
                if (parent != null)
                {
                    ((FrmMainControl)parent).SwitchToChartView(DateTime.Now.AddDays(-1), DateTime.Now, i32ValueID);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
