/*
 * Builds a DataSet with three tables for the alarm reports: active alarms, alarm history and
 * server messages. Each table's constructor passes its column names and types to the shared
 * AddColumns helper, and the DataSet constructor adds the three tables in a fixed order. A
 * column's position must match the same position in its source, so column order matters as much as
 * the names.
 */
using System;
using System.Data;

namespace OMClient.Reports
{
    /// <summary>
    /// The tables of the alarm reports, with the columns of DbHandler.GetAlarmAct, GetAlarm and
    /// GetServerMessages in their order (rows are copied by position from the grids).
    /// </summary>
    public class OMAlarmDataSet : DataSet
    {
        #region Constructor
        public OMAlarmDataSet()
        {
            DataSetName = "OMAlarmDataSet";
            // The tables are added in this order, so Tables[0], [1] and [2] reach them by index as
            // well as by name.
            Tables.Add(new alarmact_viewDataTable());
            Tables.Add(new alarm_viewDataTable());
            Tables.Add(new server_messagesDataTable());
        }
        #endregion

        #region Tables
        /// <summary>
        /// Active alarms (DbHandler.GetAlarmAct).
        /// </summary>
        public class alarmact_viewDataTable : DataTable
        {
            public alarmact_viewDataTable()
                : base("alarmact_view")
            {
                AddColumns(this, "alarmID", typeof(int), "Time Set", typeof(DateTime), "Time Reset", typeof(DateTime), "Time Quit", typeof(DateTime),
                    "User Name", typeof(string), "Area Name", typeof(string), "Device Name", typeof(string), "Modbus ID", typeof(int),
                    "Value Name", typeof(string), "Alarm Text", typeof(string));
            }
        }

        /// <summary>
        /// Alarm history (DbHandler.GetAlarm).
        /// </summary>
        public class alarm_viewDataTable : DataTable
        {
            public alarm_viewDataTable()
                : base("alarm_view")
            {
                // Unlike alarmact_view, this table has Duration after User Name, so from Area Name
                // on every column sits one index later (Area Name is 5 here, 4 there).
                AddColumns(this, "alarmID", typeof(int), "Time Set", typeof(DateTime), "Time Reset", typeof(DateTime), "Time Quit", typeof(DateTime),
                    "User Name", typeof(string), "Duration", typeof(TimeSpan), "Area Name", typeof(string), "Device Name", typeof(string),
                    "Modbus ID", typeof(int), "Value Name", typeof(string), "Alarm Text", typeof(string));
            }
        }

        /// <summary>
        /// Server messages (DbHandler.GetServerMessages).
        /// </summary>
        public class server_messagesDataTable : DataTable
        {
            public server_messagesDataTable()
                : base("server_messages")
            {
                AddColumns(this, "Error ID", typeof(int), "Time Set", typeof(DateTime), "Error Kind", typeof(int), "Error Message", typeof(string));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds columns given as name, type, name, type ...
        /// </summary>
        internal static void AddColumns(DataTable table, params object[] aoNameAndType)
        {
            // Arguments are read in pairs, name then type; an odd count throws
            // IndexOutOfRangeException at the last name.
            for (int i = 0; i < aoNameAndType.Length; i += 2)
            {
                // The casts throw InvalidCastException for a wrong kind of argument, and a name
                // already in the table throws DuplicateNameException.
                table.Columns.Add((string)aoNameAndType[i], (Type)aoNameAndType[i + 1]);
            }
        }
        #endregion
    }
}
