using System;
using System.ComponentModel;
using System.Data;

namespace OMClient.Reports
{
    /// <summary>
    /// The table the statistic report is designed on: the columns FrmDataControl.FillStatisticData
    /// builds (header of DbHandler.GetStatisticHeader, then average, minimum, maximum with their
    /// times and the alarm counts).
    /// </summary>
    public class OMStatisticDataSet : DataSet
    {
        #region Constructor
        public OMStatisticDataSet()
        {
            DataTable table = new DataTable("statistics_DataTable");
            OMAlarmDataSet.AddColumns(table, "Area ID", typeof(int), "Area Name", typeof(string), "Device ID", typeof(int), "Device Name", typeof(string),
                "IP Address", typeof(long), "Modbus ID", typeof(int), "Value ID", typeof(int), "Value name", typeof(string), "unitID", typeof(int),
                "Avg_Value", typeof(double), "Min Value", typeof(double), "ts_min", typeof(long), "Max Value", typeof(double), "ts_max", typeof(long),
                "alarm1_cnt", typeof(long), "alarm2_cnt", typeof(long));
            Tables.Add(table);
        }
        #endregion
    }

    namespace OMStatisticDataSetTableAdapters
    {
        /// <summary>
        /// The data adapter of the statistic report's detail report; the rows are set by the chart
        /// view (FrmDataControl), so it only keeps its setting.
        /// </summary>
        public class statistics_DataTableTableAdapter : Component
        {
            /// <summary>
            /// Whether a fill clears the table first.
            /// </summary>
            public bool ClearBeforeFill { get; set; }
        }
    }
}
