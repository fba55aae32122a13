/*
 * Keeps one MySQL connection in a process-wide singleton, and every configuration, alarm,
 * measurement, migration and schema-management query goes through it. A caller first runs one of
 * the Init overloads. That stores the connection string with AutoEnlist off, opens the shared
 * connection and calls UpdateDb, which brings the schema up to the version recorded in the config
 * table. Most public methods then lock on Instance and call CheckDBConnection to repair or replace
 * the connection. Each binds a new MySqlCommand to the current connection and runs inline SQL or a
 * stored procedure, returning DataTables, domain objects or ids read back from OUT session
 * variables. Methods that create, drop, import or pack whole schemas open their own connections
 * from the saved string and may finish asynchronously. Samples in the data table are keyed by
 * DateTime.Ticks, while alarm and error rows take DateTime values or yyyy-MM-dd HH:mm:ss text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZallaLin.GaldeRio;
using ZallaLin.Access;
using MySql.Data.MySqlClient;
using ZallaLin.WCF;
using ZallaLin.Extensions;

namespace ZallaLin.DB
{
    /// <summary>
    /// DbHandler Instance of OMClient.
    /// </summary>
    public class DbHandler : IDisposable
    {
        /// <summary>
        /// Column name of the averaged reading in the data table. GetValueColumn returns it for
        /// E_DB_VALUE_KIND.Value. UpdateDbV1_0 also uses it as a substring test, to find tables
        /// whose name contains "value" and convert their name and unitnam columns.
        /// </summary>
        private const string _columnNameValue = "value";
        /// <summary>
        /// Column name in the data table holding the largest reading of a sample period. The
        /// grouped GetDataRange query aggregates it with max(), and PackDatabase keeps the maximum
        /// of a bucket in it.
        /// </summary>
        private const string _columnNameMax = "maxValue";
        /// <summary>
        /// Column name in the data table holding the smallest reading of a sample period. It is
        /// aggregated with min() when rows are grouped or packed, so the extremes survive
        /// averaging.
        /// </summary>
        private const string _columnNameMin = "minValue";

        /// <summary>
        /// Key of the config row that records the schema version. UpdateDb reads it on every Init
        /// and moves it forward step by step; UpdateDbV1_0 inserts V1.0 and UpdateDb writes V1.1.
        /// An empty value means no config table or no row, which starts the first migration.
        /// </summary>
        public const string DB_VERSION = "DB_VERSION";

        /// <summary>
        /// The single connection shared by all locked methods. CheckDBConnection and ConnectToDB
        /// may replace this object at any time, so each method assigns it to its command only after
        /// the check and while holding the lock on Instance.
        /// </summary>
        private MySqlConnection _connection;
        /// <summary>
        /// Connection string saved by Init with AutoEnlist forced off. It is reused for reconnects
        /// and for the standalone connections opened by the schema, pack, import and bulk-delete
        /// methods, so all of these need Init to have run first.
        /// </summary>
        private string _sConnectionString;

        /// <summary>
        /// Created once by the static initializer through the private constructor, before any Init
        /// call, so it exists without a connection. The same object also serves as the lock for all
        /// database access, because the methods lock on Instance, which returns it.
        /// </summary>
        private static readonly DbHandler singleton = new DbHandler();

        /// <summary>
        /// Gets the instance of OMClient.
        /// </summary>
        public static DbHandler Instance { get { return singleton; } }

        /// <summary>
        /// Gets the value logging cycle.
        /// </summary>
        internal long ValueLoggingCycleTicks { get; private set; }

        /// <summary>
        /// Multiplier handed in by the three-argument Init. The one-argument Init resets it to 0,
        /// so it keeps a nonzero value only when the three-argument overload set it after that
        /// reset.
        /// </summary>
        internal long ValueLoggingCycleFactor { get; private set; }

        //// Initializes a new instance of the DbHandler class.
        private DbHandler()
        {
        }

        /// <summary>
        /// Initialize the database handler with a connection string and a value logging cycle.
        /// </summary>
        /// <param name="sConnectionString">the connection string.</param>
        /// <param name="i32LoggingCycle">the value logging cycle.</param>
        public void Init(string sConnectionString, int i32LoggingCycle, int i32Factor)
        {
            // The try only rethrows, so any exception leaves the handler in whatever state the
            // steps before it reached. If the connection step succeeded, the connection stays open
            // and migrated even when a later line fails.
            try
            {
                // The connection-string overload must run first because it sets both logging-cycle
                // properties to 0; assigning them afterwards is what keeps the caller's values.
                this.Init(sConnectionString);
                // Adding the cycle in milliseconds to DateTime's zero value turns it into ticks of
                // 100 ns. For example, 1000 ms becomes 10,000,000 ticks and 250 ms becomes
                // 2,500,000.
                DateTime dt = new DateTime();
                // A negative cycle throws ArgumentOutOfRangeException, because the result would
                // fall before DateTime.MinValue. The connection is already open at that point, but
                // the properties stay 0.
                dt = dt.AddMilliseconds(i32LoggingCycle);
                // Stored as a raw tick count rather than a TimeSpan, so it can be compared
                // directly with the tick-based timestamps in the data table.
                ValueLoggingCycleTicks = dt.Ticks;
                // The factor is stored unchecked, so zero and negative values are kept as passed.
                ValueLoggingCycleFactor = i32Factor;
            }
            catch (Exception)
            {
                // Bare throw keeps the original exception type and stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Initialize the database handler with a connection string.
        /// </summary>
        /// <param name="sConnectionString">Datebase connection string.</param>
        public void Init(string sConnectionString)
        {
            // Failures while connecting or migrating are rethrown unchanged. The string field may
            // then already hold the new connection string even though no usable connection exists.
            try
            {
                // WCF operations under Mono carry an ambient transaction; a connection enlisted in it
                // never commits, so the handler's connections don't enlist.
                this._sConnectionString = new MySqlConnectionStringBuilder(sConnectionString) { AutoEnlist = false }.ConnectionString;
                // Opens the shared connection before migrating, because UpdateDb and every helper
                // it calls run their commands on it. A MySqlException for an unreachable server or
                // rejected login stops Init here.
                ConnectToDB(this._sConnectionString);
                // Both cycle properties are cleared on every call of this overload, so a repeated
                // Init with only a connection string drops a cycle set earlier.
                this.ValueLoggingCycleTicks = 0;
                // After this reset the migration runs through the singleton, which is the same
                // object as this, so every Init also checks and upgrades the schema.
                this.ValueLoggingCycleFactor = 0;
                // Checks, if the database needs to be updated to the current version and updates, if neccessary.  
                DbHandler.Instance.UpdateDb();
            }
            catch (Exception)
            {
                // Rethrown unchanged, whether connecting or one of the migration statements
                // failed.
                throw;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Finalizes an instance of the DbHandler class.
        /// </summary>
        ~DbHandler()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        /// <summary>
        /// Dispose method.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put clean-up code in Dispose(bool disposing) below.
            Dispose(true);
            // The explicit Dispose has already closed the connection, so the finalizer is
            // suppressed and won't call Dispose(false) later.
            GC.SuppressFinalize(this);
        }

        //// 
        //// Dispose method.
        //// 
        //// <param name="disposing">If disposing equals true, the method has been called directly or indirectly by a user's code.
        //// Managed and unmanaged resources can be disposed or
        //// If disposing equals false, the method has been called by the runtime from inside the finalizer.
        //// You should not reference other objects.</param>
        //// <remarks>Only unmanaged resources can be disposed.
        //// Call the appropriate methods to clean up unmanaged resources in here.
        //// If disposing is false, only the following code is executed.</remarks>
        //// <remarks>If disposing is true, both, managed and unmanaged resources can be disposed.
        //// Call the System.Dispose() methods of referenced objects in here.</remarks>
        private void Dispose(bool disposing)
        {
            // Only the explicit Dispose path touches the connection. When the finalizer calls this
            // with false, the managed MySqlConnection may already have been finalized and is left
            // alone.
            if (disposing)
            {
                // Closing keeps the object in the field. A later call on the singleton reaches
                // CheckDBConnection, which sees Closed and opens a new connection through
                // ConnectToDB.
                this._connection.Close();
            }
        }
        #endregion

        //// 
        //// Connects to database.
        //// 
        //// <param name="sMySQLConnectionString">the connection string. </param>
        //// <remarks>Several database connections can exist.</remarks>
        //// <remarks>Database server can be on a different host.</remarks>
        private void ConnectToDB(string sMySQLConnectionString)
        {
            // Exceptions from creating or opening the connection are rethrown unchanged.
            try
            {
                // Replaces the field with a new connection object and does not close the previous
                // one. CheckDBConnection closes it first on its probe-failure path before calling
                // here.
                this._connection = new MySqlConnection(sMySQLConnectionString);
                // Open throws for an unreachable server, wrong credentials or a malformed string.
                // The field then holds the unopened object, so the next CheckDBConnection sees it
                // as not open and tries again.
                this._connection.Open();
            }
            catch (Exception)
            {
                throw;
            }
        }

        //// 
        //// Checks whether the database connection is open.
        //// 
        //// <remarks>If the database connection is still open, function returns immediately.</remarks>
        //// <remarks>If the database connection is closed, function shall reconnect immediately.</remarks>
        private void CheckDBConnection()
        {
            // Runs at the start of nearly every locked method, so any failure to reconnect
            // surfaces as the exception of the method that called it.
            try
            {
                // The probe command is created up front but used only when the connection reports
                // Open.
                MySqlCommand cmdTest = new MySqlCommand();
                // Handles three cases: a connection that is not open is repaired according to its
                // state, an open one is probed with a round trip, and a failed probe leads to a
                // complete reconnect.
                if (this._connection.State != ConnectionState.Open)
                {
                    // closes connection in wrong state.
                    if (this._connection.State == ConnectionState.Broken)
                    {
                        // A Broken connection is closed and reopened on the same object. If Open
                        // then fails, the exception propagates and the object stays Closed, so the
                        // next call takes the Closed branch.
                        this._connection.Close();
                        // When this reopen succeeds the state becomes Open and the Closed test
                        // below is false. States such as Connecting or Fetching match neither test
                        // and are left as they are.
                        this._connection.Open();
                    }
                    // if it's closed, re open it.
                    if (this._connection.State == ConnectionState.Closed)
                    {
                        // A connection that is Closed from the start, for example after Dispose or
                        // a failed open, gets a new object rather than a reopen of the old one.
                        this.ConnectToDB(this._sConnectionString);
                    }
                }
                else
                {
                    // A connection can report Open although the server has dropped it through a
                    // timeout or network loss, so only an actual round trip shows that it still
                    // works.
                    cmdTest.Connection = this._connection;
                    // SELECT 1 is the cheapest statement that needs the server to answer; its
                    // one-row result is discarded.
                    cmdTest.CommandText = "Select 1";
                    try
                    {
                        // Any exception here, whether network, timeout or server-side, is caught
                        // below and treated as a dead connection.
                        MySqlDataReader reader = cmdTest.ExecuteReader();
                        // The reader must be closed at once, because the connector allows only one
                        // open reader per connection and every later command would fail.
                        reader.Close();
                    }
                    catch (Exception)
                    {
                        // The dead connection is closed before being replaced, so the old object
                        // releases its resources before ConnectToDB builds the new one.
                        this._connection.Close();
                        // An exception from this reconnect is not handled in the inner catch; it
                        // passes through the outer rethrow to the caller.
                        this.ConnectToDB(this._sConnectionString);
                    }
                }
            }
            catch (Exception)
            {
                // Rethrown unchanged to the locked method that requested the check.
                throw;
            }
        }

        /// <summary>
        /// Maps an E_DB_VALUE_KIND to the data-table column that holds that kind of reading: Value
        /// gives value, Max gives maxValue and Min gives minValue. Any other enum member, including
        /// a value cast from an undefined number, throws NotSupportedException rather than
        /// returning the empty starting string.
        /// </summary>
        private string GetValueColumn(E_DB_VALUE_KIND valueKind)
        {
            string strColumn = string.Empty;
            switch (valueKind)
            {
                case E_DB_VALUE_KIND.Value:
                    strColumn = _columnNameValue;
                    break;
                case E_DB_VALUE_KIND.Max:
                    strColumn = _columnNameMax;
                    break;
                case E_DB_VALUE_KIND.Min:
                    strColumn = _columnNameMin;
                    break;
                default:
                    // The throw keeps an unknown kind from producing an empty column name that
                    // would then be placed into SQL.
                    throw new NotSupportedException("Column not supported.");
            }

            // Reached only through one of the three cases, so the result is never the empty
            // initial value.
            return strColumn;
        }

        /// <summary>
        /// Doubles every backtick so the result can be placed between backticks as a MySQL
        /// identifier. For example the culture a`b becomes a``b, which MySQL reads back as the
        /// single name a`b. Null passes through unchanged. All places that put a culture or schema
        /// name into SQL text go through this method, because identifiers can't be sent as bound
        /// parameters.
        /// </summary>
        private static string EscapeIdentifier(string sIdentifier)
        {
            return sIdentifier == null ? null : sIdentifier.Replace("`", "``");
        }

        /// <summary>
        /// Path of the schema-creation script that RunMySQLCreateScriptFile runs. It is built under
        /// the machine-wide common program files folder of the running system. The file's existence
        /// is not checked here; a missing file only shows up when the script is executed.
        /// </summary>
        private string CreateDatabaseScriptPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles),
                    @"OMConfig/CreateCSDatabase.sql");
            }
        }
        #region SQLGenerator functions

        //// 
        //// Migrates the database to the current database structure.
        //// 
        //// <example>Updates the database to the current version.</example>
        //// <history>
        //// <change date="25.09.2015">Migrates compatibility with the older versions.</change>
        //// </history>
        public void UpdateDb()
        {
            // Each pass reads DB_VERSION again and applies at most one step, so a new database
            // moves from "" to V1.0 to V1.1 and then stops. The loop depends on every step
            // changing the stored version; otherwise the same case would match forever.
            bool xLoop = true;
            while (xLoop == true)
            {
                // GetConfigParam returns an empty string both when the config table is missing and
                // when it has no DB_VERSION row. Both cases lead to the first step.
                switch (this.GetConfigParam(DB_VERSION))
                {
                    case "":
                        // No version is written here, because UpdateDbV1_0 itself creates config
                        // and inserts V1.0 with INSERT IGNORE. The next pass therefore reads V1.0
                        // and continues.
                        this.UpdateDbV1_0();
                        break;
                    case "V1.0":
                        // The schema change runs first and the version is recorded only after it
                        // returns. If UpdateDbV1_1 throws, the stored version stays V1.0.
                        this.UpdateDbV1_1();
                        // This call works only after UpdateDbV1_1, because that method creates the
                        // updateConfigParam procedure that UpdateConfigParam calls.
                        this.UpdateConfigParam(DB_VERSION, "V1.1");
                        break;
                    case "V1.1":
                        // V1.1 is the current schema, so the loop ends without changes.
                        xLoop = false;
                        break;
                    default:
                        // Any other string, such as a version written by newer software, ends the
                        // loop untouched, so a database is never downgraded or altered from an
                        // unknown state.
                        xLoop = false;
                        break;
                }
            }
        }

        //// 
        //// Updates a user.
        //// 
        //// <param name="sUserName">user-name.</param>
        //// <param name="i32Access">access level.</param>
        //// <param name="sPassword">password.</param>
        //// <param name="sUserDescription">user description.</param>
        //// <history>
        //// <change date="08.12.2015">Database Manager does not work correctly. Update User works instable without a global locking variable. Therefore every Update-method has a Monitor object.</change>
        //// </history> 
        public void UpdateUser(string sUserName, int i32Access, string sPassword, string sUserDescription)
        {
            // Serialises use of the shared connection. Without it, two threads could reconnect in
            // CheckDBConnection or run commands on the same MySqlConnection at once, which the
            // connector does not allow.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // The check runs before the connection is assigned, because it may replace
                // _connection with a new object. Assigning first could bind the command to a
                // closed connection.
                CheckDBConnection();
                cmd.Connection = this._connection;
                // The command was just created, so the clear only guarantees an empty parameter
                // list.
                cmd.Parameters.Clear();
                // The argument order of the updateUser procedure is user name, password, access
                // level, description. The CALL text fixes that order, while the parameters below
                // are matched by name.
                cmd.CommandText = "CALL updateUser(@userName, @password, @accessLevel, @description);";
                cmd.Parameters.AddWithValue("@userName", sUserName);
                // The password goes to the procedure exactly as passed; no hashing or change
                // happens on this side.
                cmd.Parameters.AddWithValue("@password", sPassword);
                cmd.Parameters.AddWithValue("@accessLevel", i32Access);
                cmd.Parameters.AddWithValue("@description", sUserDescription);
                // Errors raised by the procedure, such as an unknown user or a constraint
                // violation, come back as MySqlException; there is no try here.
                cmd.ExecuteNonQuery();
            }
        }

        //// 
        //// Updates an area (group).
        //// 
        //// <param name="i32areaID">area-ID.</param>
        //// <param name="sAreaName">area-name.</param>
        //// <param name="sAreaDescription">area description.</param>
        //// <history>
        //// <change date="08.12.2015">Database Manager does not work correctly. Update Area works instable without a global locking variable. Therefore every Update-method has a Monitor object.
        //// </change>
        //// </history> 
        public void UpdateArea(int i32areaID, string sAreaName, string sAreaDescription)
        {
            // Same lock as all other connection users, so area updates can't interleave with reads
            // or reconnects.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // May replace the shared connection, so the command is bound afterwards.
                CheckDBConnection();
                cmd.Connection = this._connection;
                cmd.Parameters.Clear();
                // The area id comes first, then name and description, matching the updateArea
                // procedure's parameter order.
                cmd.CommandText = "CALL updateArea(@areaID, @name ,@description);";
                cmd.Parameters.AddWithValue("@areaID", i32areaID);
                cmd.Parameters.AddWithValue("@name", sAreaName);
                cmd.Parameters.AddWithValue("@description", sAreaDescription);
                // No row count is checked, so an unknown area id gives no error from this side.
                cmd.ExecuteNonQuery();
            }
        }

        //// 
        //// Updates a device.
        //// 
        //// <param name="i32DeviceID">device-ID.</param>
        //// <param name="i32IPAaddress">device IP-Address.</param>
        //// <param name="u8ModbusID">device modbus ID (must be between 0 and 247).</param>
        //// <param name="sDeviceName">device-name.</param>
        //// <param name="sDescription">device description.</param>
        //// <param name="i32AreaID">device area-ID.</param>
        //// <exception cref="Exception">ArgumentNullException - Name is null. </exception>
        //// <exception cref="Exception">ArgumentException - Name is empty.</exception>
        //// <exception cref="Exception">ArgumentException - Modbus ID > 247 is not supported.</exception>
        //// <history>
        //// <change date="08.12.2015">Database Manager does not work correctly. Update Device works instable without a global locking variable. Therefore every Update-method has a Monitor object.
        //// </change>
        //// </history>
        public void UpdateDevice(int i32DeviceID, Int32 i32IPAaddress, byte u8ModbusID, string sDeviceName, string sDescription, int i32AreaID, E_DEV_TYP type)
        {
            // Validation happens inside the lock after the connection check, so even a rejected
            // call takes the lock and may reconnect.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                CheckDBConnection();
                cmd.Connection = this._connection;
                // 247 is the highest Modbus id this method accepts, and byte already rules out
                // negatives, so 0 to 247 pass. For example 248 throws ArgumentException before any
                // SQL runs.
                if (u8ModbusID > 247)
                {
                    throw new ArgumentException("Modbus IDs greater than 247 are not supported");
                }
                // A null name gives ArgumentNullException whose parameter name is the message
                // text, since that constructor takes the parameter name.
                if (sDeviceName == null)
                {
                    throw new ArgumentNullException("Device name null");
                }
                // An empty name is refused, but a name of only spaces passes both checks.
                if (sDeviceName == string.Empty)
                {
                    throw new ArgumentException("Device name empty");
                }
                cmd.Parameters.Clear();
                // Seven arguments in the order of the updatedevice procedure. The device id comes
                // first and the type byte comes last.
                cmd.CommandText = "CALL updatedevice(@deviceID, @ModbusID, @AreaID, @IPAddress, @name, @description, @deviceTyp);";
                cmd.Parameters.AddWithValue("@deviceID", i32DeviceID);
                cmd.Parameters.AddWithValue("@ModbusID", u8ModbusID);
                cmd.Parameters.AddWithValue("@AreaID", i32AreaID);
                // The address is an Int32 as passed. GetDeviceConfig reads it back with
                // Convert.ToInt32, so the value stays symmetric.
                cmd.Parameters.AddWithValue("@IPAddress", i32IPAaddress);
                cmd.Parameters.AddWithValue("@name", sDeviceName);
                cmd.Parameters.AddWithValue("@description", sDescription);
                // The enum is narrowed to byte so its numeric code is stored. GetDeviceConfig
                // later reads Typ with Convert.ToByte and compares it against the same enum codes.
                cmd.Parameters.AddWithValue("@deviceTyp", (byte)type);
                cmd.ExecuteNonQuery();
            }
        }

        //// 
        //// Updates a value.
        //// 
        //// <param name="i32ValueID">value-ID.</param>
        //// <param name="sValueName">value-name.</param>
        //// <param name="i32DeviceID">device-ID.</param>
        //// <param name="u8NrDisplay">Display unit (suppressed for DS500).</param>
        //// <param name="u8Unit">measurement unit.</param>
        //// <param name="sUnitnam">Identifier of the physical unit (for device DS300).</param>
        //// <param name="xAlarm1">alarm 1 activate/deactivate.</param>
        //// <param name="fAlarm1Threshold">alarm 1 threshold.</param>
        //// <param name="xAlarm2">alarm 2 activate/deactivate.</param>
        //// <param name="fAlarm2Threshold">alarm 2 threshold.</param>

        public void UpdateValue(int i32ValueID, string sValueName, int i32DeviceID,
            byte u8NrDisplay, byte u8Unit, string sUnitnam, byte u8Type, byte u8Pointpos, byte u8Page, byte u8Line, byte u8Channel, string sChannelName, 
            bool xAlarm1, float fAlarm1Threshold, byte u8Alarm1Type, int i32Alarm1TxtID, int i32Alarm1_tOn, int i32Alarm1_tOff,
            bool xAlarm2, float fAlarm2Threshold, byte u8Alarm2Type, int i32Alarm2TxtID, int i32Alarm2_tOn, int i32Alarm2_tOff)
        {
            // Held for the whole command so the parameters and the procedure call run on one
            // stable connection.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // The check comes before the connection assignment because it may swap
                // _connection.
                CheckDBConnection();
                cmd.Connection = this._connection;
                cmd.Parameters.Clear();
                // The order follows the updateValue procedure that UpdateDbV1_1 creates. Line
                // comes before page, deviceID sits between alarm2_txt and alarm2_tOn, and channel
                // and chname come last. The CALL text is positional, so this order must match the
                // procedure even though the parameters below are bound by name.
                cmd.CommandText = "CALL updateValue(@ValueID, @name, @nr_display, @unit, @unitnam, @typ, @pointpos, @line, @page, @alarm1, " +
                    "@alarm1_value, @alarm1_typ, @alarm1_txt, @alarm1_tOn, @alarm1_tOff, @alarm2, @alarm2_value, @alarm2_typ, @alarm2_txt, @deviceID, @alarm2_tOn, @alarm2_tOff, @channel,  @chname);";
                cmd.Parameters.AddWithValue("@ValueID", i32ValueID);
                cmd.Parameters.AddWithValue("@name", sValueName);
                cmd.Parameters.AddWithValue("@nr_display", u8NrDisplay);
                cmd.Parameters.AddWithValue("@unit", u8Unit);
                cmd.Parameters.AddWithValue("@unitnam", sUnitnam);
                cmd.Parameters.AddWithValue("@typ", u8Type);
                cmd.Parameters.AddWithValue("@pointpos", u8Pointpos);
                // Bound by name, so page and line are added here in a different order than they
                // appear in the CALL without mixing them up.
                cmd.Parameters.AddWithValue("@page", u8Page);
                cmd.Parameters.AddWithValue("@line", u8Line);

                // Passed as bool for the procedure's BIT parameter, so true or false switches
                // alarm 1 on or off.
                cmd.Parameters.AddWithValue("@alarm1", xAlarm1);
                // The threshold is a float, matching the FLOAT parameter, so no precision is lost
                // in transfer.
                cmd.Parameters.AddWithValue("@alarm1_value", fAlarm1Threshold);
                cmd.Parameters.AddWithValue("@alarm1_typ", u8Alarm1Type);
                cmd.Parameters.AddWithValue("@alarm1_txt", i32Alarm1TxtID);
                // The on and off delays are ints, while the procedure declares INT UNSIGNED. A
                // negative delay therefore reaches a parameter that can't hold it.
                cmd.Parameters.AddWithValue("@alarm1_tOn", i32Alarm1_tOn);
                cmd.Parameters.AddWithValue("@alarm1_tOff", i32Alarm1_tOff);

                cmd.Parameters.AddWithValue("@alarm2", xAlarm2);
                cmd.Parameters.AddWithValue("@alarm2_value", fAlarm2Threshold);
                cmd.Parameters.AddWithValue("@alarm2_typ", u8Alarm2Type);
                cmd.Parameters.AddWithValue("@alarm2_txt", i32Alarm2TxtID);
                // The device id moves the value to the given device in the same update, because
                // the procedure sets deviceID from it.
                cmd.Parameters.AddWithValue("@deviceID", i32DeviceID);
                cmd.Parameters.AddWithValue("@alarm2_tOn", i32Alarm2_tOn);
                cmd.Parameters.AddWithValue("@alarm2_tOff", i32Alarm2_tOff);
                // Channel and channel name exist only from schema V1.1 on. Init migrates before
                // any caller can get here.
                cmd.Parameters.AddWithValue("@channel", u8Channel);
                cmd.Parameters.AddWithValue("@chname", sChannelName);
                // A ValueID that matches no row changes nothing and gives no error.
                cmd.ExecuteNonQuery();
            }
        }

        //// 
        //// Updates alarms of a value (variable).
        //// 
        //// <param name="i32ValueID">value identification.</param>
        //// <param name="xAlarm1">alarm1 activate/deactivate.</param>
        //// <param name="dfAlarm1">alarm1 value.</param>
        //// <param name="Alarm1Type">alarm1 typ.</param>
        //// <param name="Alarm1TxtID">alarm1 text identification.</param>
        //// <param name="alarm1_tOn">alarm 1 T-On time in milliseconds.</param>
        //// <param name="alarm1_tOff">alarm 1 T-Off time in milliseconds.</param>
        //// <param name="xAlarm2">alarm2 activate/deactivate.</param>
        //// <param name="dfAlarm2">alarm2 value.</param>
        //// <param name="Alarm2Type">alarm2 typ.</param>
        //// <param name="Alarm2TxtID">alarm 2 text identification.</param>
        //// <param name="alarm2_tOn">alarm 2 T-On time in milliseconds.</param>
        //// <param name="alarm2_tOff">alarm 2 T-Off time in milliseconds.</param>
        //// <history>
        //// <change date="08.12.2015">Database Manager does not work correctly. Update Value Alarms works instable without a global locking variable. Therefore every Update-method has a Monitor object.
        //// </change>
        //// </history>
        public void UpdateValueAlarms(int i32ValueID,
            bool xAlarm1, float dfAlarm1, E_ALARM_TYPE Alarm1Type, int Alarm1TxtID, int alarm1_tOn, int alarm1_tOff,
            bool xAlarm2, float dfAlarm2, E_ALARM_TYPE Alarm2Type, int Alarm2TxtID, int alarm2_tOn, int alarm2_tOff)
        {
            // Same serialisation as the other writers, because the shared connection can serve
            // only one command at a time.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // Reconnects if needed before the command is bound to the connection.
                CheckDBConnection();
                cmd.Connection = this._connection;
                cmd.Parameters.Clear();
                // Only the value id and the two alarm blocks go to updateValueAlarms, so this call
                // can't change name, unit or layout fields.
                cmd.CommandText = "CALL updateValueAlarms(@ValueID, @alarm1, @alarm1_value, @alarm1_typ, @alarm1_txt, @alarm1_tOn, @alarm1_tOff, @alarm2, @alarm2_value, @alarm2_typ, @alarm2_txt, @alarm2_tOn, @alarm2_tOff);";
                cmd.Parameters.AddWithValue("@ValueID", i32ValueID);
                cmd.Parameters.AddWithValue("@alarm1", xAlarm1);
                // The threshold goes as float, just as UpdateValue sends it.
                cmd.Parameters.AddWithValue("@alarm1_value", dfAlarm1);
                // The enum is narrowed to byte and widened to int, so the parameter carries the
                // plain numeric code rather than an enum object.
                cmd.Parameters.AddWithValue("@alarm1_typ", (int)(byte)Alarm1Type);
                cmd.Parameters.AddWithValue("@alarm1_txt", Alarm1TxtID);
                // The on and off delays are passed as given.
                cmd.Parameters.AddWithValue("@alarm1_tOn", alarm1_tOn);
                cmd.Parameters.AddWithValue("@alarm1_tOff", alarm1_tOff);
                cmd.Parameters.AddWithValue("@alarm2", xAlarm2);
                cmd.Parameters.AddWithValue("@alarm2_value", dfAlarm2);
                // The same conversion as for alarm 1, so both alarm types reach the procedure in
                // the same numeric form.
                cmd.Parameters.AddWithValue("@alarm2_typ", (int)(byte)Alarm2Type);
                cmd.Parameters.AddWithValue("@alarm2_txt", Alarm2TxtID);
                cmd.Parameters.AddWithValue("@alarm2_tOn", alarm2_tOn);
                cmd.Parameters.AddWithValue("@alarm2_tOff", alarm2_tOff);
                // No result is read; any error raised by the procedure comes back as
                // MySqlException.
                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Writes one alarm text for one culture through UpdateAlarmdefValue. MySQL routine names
        /// ignore case, so this reaches the updateAlarmdefValue procedure that UpdateDbV1_0
        /// defines. That procedure builds an insert-or-update on the alarmdef column named after
        /// the culture, with its backticks doubled, and converts the text to utf8. A new
        /// alarmTextID creates a row; an existing one gets only that culture's column replaced. The
        /// culture must already exist as a column, as InsertAlarmdefCulture adds it.
        /// </summary>
        public void UpdateAlarmDefText(int i32AlarmTextID, string sCulture, string sText)
        {
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // Checked and then bound, as in every locked method.
                CheckDBConnection();
                cmd.Connection = this._connection;

                // Id, culture and text are passed as bound values. The procedure itself turns the
                // culture into a quoted column name.
                cmd.CommandText = "CALL UpdateAlarmdefValue(@alarmTextID, @culture, @text);";
                cmd.Parameters.AddWithValue("@alarmTextID", i32AlarmTextID);
                cmd.Parameters.AddWithValue("@culture", sCulture);
                cmd.Parameters.AddWithValue("@text", sText);
                // A culture with no matching column makes the procedure's prepared statement fail,
                // and the error arrives here as MySqlException.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Marks an active alarm as gone by passing its reset time to updateAlarm_actGone. The time
        /// is sent as yyyy-MM-dd HH:mm:ss text, so fractions of a second are cut off: 14:03:07.950
        /// is stored as 14:03:07.
        /// </summary>
        public void UpdateAlarmAct(int _i32AlarmID, DateTime resetTime)
        {
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                CheckDBConnection();
                cmd.Connection = this._connection;
                // The command is new, so the clear has nothing to remove.
                cmd.Parameters.Clear();
                cmd.CommandText = "CALL updateAlarm_actGone(@alarmID, @time_reset);";
                cmd.Parameters.AddWithValue("@alarmID", _i32AlarmID);
                // The caller's DateTime is formatted as given, with its Kind ignored, so local and
                // UTC times are stored without conversion.
                cmd.Parameters.AddWithValue("@time_reset", resetTime.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.ExecuteNonQuery();
            }
        }

        //// <summary>
        //// Updates alarm history and acknowledges the alarm.
        //// </summary>
        //// <param name="_i32AlarmID">alarm identification.</param>
        //// <param name="sUser">user name.</param>
        public void UpdateAlarmAct(int _i32AlarmID, string sUser)
        {
            // Acknowledges an alarm. Unlike the overload above, the time is not passed in: the
            // current local time of this machine is stored as time_quit together with the
            // acknowledging user.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                CheckDBConnection();
                // The command is bound after the check so it uses the live connection.
                cmd.Connection = this._connection;

                cmd.Parameters.Clear();

                // Alarm id, acknowledgement time and user name go in that order to
                // updateAlarm_actReceipted.
                cmd.CommandText = "CALL updateAlarm_actReceipted(@alarmID, @time_quit, @userName);";
                cmd.Parameters.AddWithValue("@alarmID", _i32AlarmID);
                // DateTime.Now is read inside the lock, so the recorded time includes any wait for
                // the lock and the reconnect.
                cmd.Parameters.AddWithValue("@time_quit", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@userName", sUser);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Calls the parameterless updateAlarmMove procedure. Which alarm rows it moves, and where
        /// to, is defined entirely in the database.
        /// </summary>
        public void UpdateAlarm()
        {
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();

                // Reconnects if needed before the command is bound to the connection.
                CheckDBConnection();
                cmd.Connection = this._connection;

                cmd.Parameters.Clear();
                cmd.CommandText = "CALL updateAlarmMove();";
                // Returns once the procedure finishes; the default command timeout applies.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Rewrites the mail recipient identified by i32MailID. Unlike updateArea, the id is the
        /// last argument of updateMailRecipients, after name, address and culture.
        /// </summary>
        public void UpdateMailRecipients(int i32MailID, string sName, string sMailAddress, string sCulture)
        {
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();

                // The connection is checked first, as everywhere.
                CheckDBConnection();
                cmd.Connection = this._connection;
                cmd.Parameters.Clear();
                // The CALL order is name, address, culture, id. The parameters below are matched
                // by name, so their order doesn't matter.
                cmd.CommandText = "CALL updateMailRecipients(@ReciepientName, @eMailAddress, @alarmTextCulture, @RecipientID);";
                cmd.Parameters.AddWithValue("@ReciepientName", sName);
                cmd.Parameters.AddWithValue("@eMailAddress", sMailAddress);
                cmd.Parameters.AddWithValue("@alarmTextCulture", sCulture);
                cmd.Parameters.AddWithValue("@RecipientID", i32MailID);
                // No row count is read, so an unknown id changes nothing without any error.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Rewrites an SMS recipient. The layout matches UpdateMailRecipients, with the phone
        /// number in place of the address and the id passed last.
        /// </summary>
        public void UpdateSmsRecipients(int i32SmsID, string sName, string sMobilehoneNumber, string sCulture)
        {
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();

                // Reconnects if needed before the command is bound to the connection.
                CheckDBConnection();
                cmd.Connection = this._connection;
                cmd.Parameters.Clear();
                // The id goes last, after name, phone number and culture, matching
                // updateSmsRecipients.
                cmd.CommandText = "CALL updateSmsRecipients(@ReciepientName, @phoneNumber, @alarmTextCulture, @RecipientID);";
                cmd.Parameters.AddWithValue("@ReciepientName", sName);
                cmd.Parameters.AddWithValue("@phoneNumber", sMobilehoneNumber);
                cmd.Parameters.AddWithValue("@alarmTextCulture", sCulture);
                cmd.Parameters.AddWithValue("@RecipientID", i32SmsID);
                // No result or row count is read.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Changes the value of an existing config parameter through updateConfigParam.
        /// </summary>
        public void UpdateConfigParam(string sParam, string sValue)
        {
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // The check runs before binding, so a reconnect can't leave the command on a stale
                // connection.
                CheckDBConnection();
                cmd.Connection = this._connection;
                // A timeout of 0 lets the call wait without limit; the driver cancels nothing.
                cmd.CommandTimeout = 0;
                cmd.Parameters.Clear();
                // As UpdateDbV1_1 defines it, updateConfigParam only updates the row whose param
                // equals the name. A parameter with no row stays absent, and no row is inserted.
                cmd.CommandText = "CALL updateConfigParam(@ParamName, @Value);";
                cmd.Parameters.AddWithValue("@ParamName", sParam);
                cmd.Parameters.AddWithValue("@Value", sValue);
                // Values longer than the procedure's varchar(50) parameter reach the server
                // unchanged; this code does not shorten them.
                cmd.ExecuteNonQuery();
                // Sleeps 100 ms while still holding the lock, so every other database call on the
                // singleton waits at least that long after a config write.
                System.Threading.Thread.Sleep(100);
            }
        }

        #endregion
        #region migration

        /// <summary>
        /// First migration step, run when no DB_VERSION is found. It creates config and records
        /// V1.0, adds unitnam to value and fills it from the unit enum, and recreates updateValue,
        /// insertValue and both alarm-text procedures. It then converts the schema and tables to
        /// utf8, except tables whose name contains data, which get latin1. Each statement runs on
        /// its own, without a transaction, and MySQL commits every DDL statement immediately, so a
        /// failure midway leaves the earlier steps applied.
        /// </summary>
        private void UpdateDbV1_0()
        {
            // The notice appears only when the running application's product name matches the
            // client name tested here. MessageBox.Show blocks until dismissed, so the migration
            // waits for the user's OK.
            if (Application.ProductName == "OMClient")
            {
                // Shown before the lock is taken, so other threads are not blocked while the
                // dialog is open.
                MessageBox.Show("Databases is being updated.\nPlease wait a few minutes.");
            }

            // The whole migration runs under the lock so that no other method uses the shared
            // connection while tables and procedures change.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                MySqlDataAdapter da = new MySqlDataAdapter();
                DataTable dt = new DataTable();
                // The command is bound after the check because the check may replace the
                // connection object.
                CheckDBConnection();
                cmd.Connection = this._connection;

                // Create config table
                cmd.Parameters.Clear();
                // IF NOT EXISTS keeps this harmless when config exists but has no DB_VERSION row.
                // The unique key on param allows only one row per parameter name.
                cmd.CommandText = "CREATE TABLE IF NOT EXISTS `config`" +
                                  "(" +
                                  "`idconfig` int(11) NOT NULL," +
                                  "`param` varchar(50) NOT NULL," +
                                  "`value` varchar(50) DEFAULT NULL," +
                                  "PRIMARY KEY (`idconfig`)," +
                                  "UNIQUE KEY `param_UNIQUE` (`param`)" +
                                  ") ENGINE=InnoDB DEFAULT CHARSET=utf8";
                // The DDL is run through an adapter Fill. It returns no rows and leaves dt empty,
                // but it executes the statement.
                da = new MySqlDataAdapter(cmd);
                dt = new DataTable();
                // After this Fill, da keeps cmd as its select command, so later Fill calls on da
                // run whatever text cmd holds at that moment.
                da.Fill(dt);

                // Insert dataversion
                cmd.Parameters.Clear();
                // INSERT IGNORE skips the row when id 1 or the DB_VERSION key already exists, so a
                // stored version is not overwritten.
                cmd.CommandText = "INSERT IGNORE INTO `config`(`idconfig`, `param`, `value`)VALUES (1, 'DB_VERSION', 'V1.0');";
                cmd.ExecuteNonQuery();
                // This Fill runs cmd again, which now holds the INSERT text. The second INSERT
                // IGNORE meets the row just written and is ignored as a duplicate.
                da.Fill(dt);

                // Add units name to value table.
                cmd.Parameters.Clear();
                // Expects value to lack unitnam; otherwise MySQL raises a duplicate-column error,
                // which leaves UpdateDb through the rethrow chain. Existing rows receive the
                // column's implicit empty-string default, which the fill loop below looks for.
                cmd.CommandText = "ALTER TABLE `value` ADD COLUMN `unitnam` VARCHAR(20) NOT NULL  AFTER `unit` ;";
                cmd.ExecuteNonQuery();

                // Update "updateVale", "insertValue" method with units name.
                cmd.Parameters.Clear();
                // MySQL can't change a procedure's parameter list in place, so each procedure is
                // dropped and recreated. IF EXISTS makes the drop succeed on a schema that never
                // had it.
                cmd.CommandText = "DROP procedure IF EXISTS `updateValue`;";
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                // The new updateValue takes unitnam right after unit and writes every column of
                // the value row identified by ValueID.
                cmd.CommandText = "CREATE PROCEDURE `updateValue`(in ValueID INT, in name VARCHAR(20), " +
                                  "in nr_display TINYINT UNSIGNED, in unit TINYINT UNSIGNED, in unitnam varchar(20), in typ TINYINT UNSIGNED, in pointpos TINYINT UNSIGNED, " +
                                  "in line TINYINT UNSIGNED, in page TINYINT UNSIGNED, in alarm1 BIT, in alarm1_value FLOAT, in alarm1_typ TINYINT UNSIGNED, " +
                                  "in alarm1_txt INT, in alarm1_tOn INT UNSIGNED, in alarm1_tOff INT UNSIGNED, in alarm2 BIT, in alarm2_value FLOAT, in alarm2_typ TINYINT UNSIGNED, " +
                                  "in alarm2_txt INT, in deviceID INT, in alarm2_tOn INT UNSIGNED, in alarm2_tOff INT UNSIGNED, in channel TINYINT UNSIGNED) " +
                                  "BEGIN " +
                                  "UPDATE `value` " +
                                  "SET  `value`.`name` = name, `value`.`nr_display` = nr_display, `value`.`unit` = unit, `value`.`unitnam` = unitnam, " +
                                  "`value`.`typ` = typ, `value`.`pointpos` = pointpos, `value`.`page` = page, `value`.`line` = line, `value`.`alarm1` = alarm1, " +
                                  "`value`.`alarm1_value` = alarm1_value, `value`.`alarm1_typ` = alarm1_typ, `value`.`alarm1_txt` = alarm1_txt, " +
                                  "`value`.`alarm1_tOn` = alarm1_tOn, `value`.`alarm1_tOff` = alarm1_tOff, " +
                                  "`value`.`alarm2` = alarm2, `value`.`alarm2_value` = alarm2_value, `value`.`alarm2_typ` = alarm2_typ, " +
                                  "`value`.`alarm2_txt` = alarm2_txt, `value`.`deviceID` = deviceID, " +
                                  "`value`.`alarm2_tOn` = alarm2_tOn, `value`.`alarm2_tOff` = alarm2_tOff, " +
                                  "`value`.`channel`= channel " +
                                  "WHERE `value`.`ValueID` = ValueID; " +
                                  "END ";
                // A procedure body is sent as a single statement, so no client-side delimiter
                // handling is needed.
                cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();
                // insertValue is dropped and recreated for the same reason as updateValue.
                cmd.CommandText = "DROP procedure IF EXISTS `insertValue`;";
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                // The new insertValue inserts every value column including unitnam and hands the
                // new key back through its OUT ValueID, read from LAST_INSERT_ID.
                cmd.CommandText = "CREATE PROCEDURE `insertValue`(in name varchar(20), in nr_display TINYINT UNSIGNED, " +
                                  "in unit TINYINT UNSIGNED, in unitnam varchar(20), in typ TINYINT UNSIGNED, in pointpos TINYINT UNSIGNED, in line TINYINT UNSIGNED, in page TINYINT UNSIGNED, in alarm1 BIT, " +
                                  "in alarm1_value FLOAT, in alarm1_typ TINYINT UNSIGNED, in alarm1_txt INT, in alarm1_tOn INT UNSIGNED, in alarm1_tOff INT UNSIGNED, in alarm2 BIT, in alarm2_value FLOAT, in alarm2_typ TINYINT UNSIGNED, " +
                                  "in alarm2_txt INT, in deviceID INT, in alarm2_tOn INT UNSIGNED, in alarm2_tOff INT UNSIGNED, in channel TINYINT UNSIGNED, out ValueID INT) " +
                                  "BEGIN " +
                                  "INSERT INTO `value`( " +
                                  "`name`, `nr_display`, `unit`, `unitnam`, `typ`, `pointpos`, `page`, `line`, `alarm1`, `alarm1_value`, `alarm1_typ`, `alarm1_txt`, `alarm1_tOn`, `alarm1_tOff`, " +
                                  "`alarm2`, `alarm2_value`, `alarm2_typ`, `alarm2_txt`, `deviceID`, `alarm2_tOn`, `alarm2_tOff`, `channel`) " +
                                  "VALUES (name, nr_display, unit, unitnam, typ, pointpos, page, line, alarm1, alarm1_value, alarm1_typ, alarm1_txt, alarm1_tOn, alarm1_tOff,alarm2, alarm2_value, " +
                                  "alarm2_typ, alarm2_txt, deviceID, alarm2_tOn, alarm2_tOff, channel);" +
                                  "SELECT LAST_INSERT_ID() INTO ValueID; " +
                                  "END";
                // From this schema on, InsertValue can read the new id from the session variable
                // that this OUT parameter writes.
                cmd.ExecuteNonQuery();

                // Update value table - set temperature
                cmd.Parameters.Clear();
                // One row per distinct unit code; unitnam in each row comes from an arbitrary
                // member of its group and is not used below.
                cmd.CommandText = "SELECT `unit`,`unitnam` FROM `value` group by `unit`;";
                // A new adapter and table are created so the earlier empty fills don't mix their
                // columns into this result.
                da = new MySqlDataAdapter(cmd);
                dt = new DataTable();
                da.Fill(dt);
                // Updates one unit code per pass, so every value row with that code and an empty
                // name gets the same text.
                foreach (DataRow tempvalues in dt.Rows)
                {
                    cmd.Parameters.Clear();
                    // Only rows still holding the empty default are touched, so names that users
                    // already entered are kept.
                    cmd.CommandText = "UPDATE `value` SET `value`.`unitnam`=@sUnit where `value`.`unit`=@unit AND `value`.`unitnam`='';";
                    // The unit cell is cast to E_UNIT_IDX, and ToDescription from the extensions
                    // namespace supplies the readable name stored in unitnam.
                    cmd.Parameters.AddWithValue("@sUnit", ((E_UNIT_IDX)tempvalues["unit"]).ToDescription());
                    cmd.Parameters.AddWithValue("@unit", tempvalues["unit"]);
                    // The rows changed are not counted; a unit with no empty names simply updates
                    // nothing.
                    cmd.ExecuteNonQuery();
                }

                cmd.Parameters.Clear();
                // There is no IF EXISTS here, so the schema must already contain this procedure or
                // the migration stops with a MySQL error.
                cmd.CommandText = "DROP PROCEDURE `updateAlarmDefValue`;";
                cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();
                // A column name can't be a bound parameter, so the procedure builds its SQL with
                // CONCAT. The culture is quoted with backticks and any backtick inside it doubled,
                // while id and text travel as placeholders of a prepared statement. ON DUPLICATE
                // KEY UPDATE makes the statement insert a new id and overwrite an existing one.
                // SET NAMES and CONVERT keep the text in utf8.
                cmd.CommandText = "CREATE PROCEDURE `updateAlarmdefValue`(in ID int, in culture varchar(10), in inserttext varchar(100)) " +
                                  "BEGIN " +
                                  "SET NAMES utf8; " +
                                  "SET CHARACTER SET utf8; " +
                                  "SET @statement = CONCAT( 'insert into alarmdef (alarmTextID, `', REPLACE(culture, '`', '``'), '`) " +
                                  "VALUES (?, CONVERT(? USING utf8)) " +
                                  "on duplicate Key update alarmTextID = ?, `', REPLACE(culture, '`', '``'), '` = CONVERT(? USING utf8)'); " +
                                  "SET @alarmTextID = ID; " +
                                  "SET @alarmText = inserttext; " +
                                  "prepare s1 from @statement; " +
                                  "execute s1 using @alarmTextID, @alarmText, @alarmTextID, @alarmText; " +
                                  "deallocate prepare s1; " +
                                  "END";
                // From here on, UpdateAlarmDefText calls this definition.
                cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();
                // Like the drop above, this needs the procedure to exist.
                cmd.CommandText = "DROP PROCEDURE `insertAlarmDefValue`;";
                cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();
                // insertAlarmdefValue gets a body identical to updateAlarmdefValue, so inserting
                // and updating an alarm text behave the same.
                cmd.CommandText = "CREATE PROCEDURE `insertAlarmdefValue`(in ID int, in culture varchar(10), in inserttext varchar(100)) " +
                                  "BEGIN " +
                                  "SET NAMES utf8; " +
                                  "SET CHARACTER SET utf8; " +
                                  "SET @statement = CONCAT( 'insert into alarmdef (alarmTextID, `', REPLACE(culture, '`', '``'), '`) " +
                                  "VALUES (?, CONVERT(? USING utf8)) " +
                                  "on duplicate Key update alarmTextID = ?, `', REPLACE(culture, '`', '``'), '` = CONVERT(? USING utf8)'); " +
                                  "SET @alarmTextID = ID; " +
                                  "SET @alarmText = inserttext; " +
                                  "prepare s1 from @statement; " +
                                  "execute s1 using @alarmTextID, @alarmText, @alarmTextID, @alarmText; " +
                                  "deallocate prepare s1; " +
                                  "END";
                // Both alarm-text procedures now quote culture names the same way as
                // EscapeIdentifier does in C#.
                cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();
                // The unlimited timeout is set on the command and stays in force for every later
                // statement on cmd, including the long table conversions below.
                cmd.CommandTimeout = 0;
                // ALTER SCHEMA without a name acts on the connection's default database, so the
                // database named in the connection string is changed.
                cmd.CommandText = "ALTER SCHEMA DEFAULT CHARACTER SET utf8  DEFAULT COLLATE utf8_general_ci ;";
                cmd.ExecuteNonQuery();

                // Update all tables to UTF-8.
                CheckDBConnection();
                // Rebinding is needed because the check may have swapped _connection for a new
                // object.
                cmd.Connection = this._connection;
                cmd.Parameters.Clear();
                // SHOW TABLES lists both tables and views. The first column's name includes the
                // database name, so the rows below are read by index 0.
                cmd.CommandText = "SHOW TABLES;";
                // A new adapter and table replace the earlier results, so the loop sees only table
                // names.
                da = new MySqlDataAdapter(cmd);
                dt = new DataTable();
                da.Fill(dt);
                // Each listed table is checked against the exclusions and converted one at a time.
                foreach (DataRow tables in dt.Rows)
                {
                    cmd.Parameters.Clear();
                    // Set again on every pass; the value is the same as before.
                    cmd.CommandTimeout = 0;
                    // The tests use substrings: the two view names, anything containing user_area
                    // and anything containing data are left out here. A name such as data_old
                    // would be treated like data.
                    if (!tables[0].ToString().Contains("alarmact_view") && !tables[0].ToString().Contains("alarmview") && !tables[0].ToString().Contains("user_area") && !tables[0].ToString().Contains("data"))
                    {
                        // Changes only the table's default character set and collation, which
                        // applies to columns added later.
                        cmd.CommandText = "ALTER TABLE `" + tables[0].ToString() + "` CHARACTER SET = utf8 , COLLATE = utf8_general_ci;";
                        // Runs for every table that passes the exclusion test.
                        cmd.ExecuteNonQuery();
                        // Any table whose name contains value, because _columnNameValue is that
                        // string, also has its name and unitnam columns converted to utf8.
                        if(tables[0].ToString().Contains(DbHandler._columnNameValue))
                        {
                            cmd.Parameters.Clear();
                            // MODIFY has to repeat the full type, so name is set to VARCHAR(20)
                            // utf8 regardless of its previous length.
                            cmd.CommandText = "ALTER TABLE `" + tables[0].ToString() + "` " + "MODIFY `" + tables[0].ToString() + "`.`name` VARCHAR(20) CHARACTER SET utf8;";
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                            // The same applies to unitnam, which must exist in every matching
                            // table or MySQL raises an unknown-column error.
                            cmd.CommandText = "ALTER TABLE `" + tables[0].ToString() + "` " + "MODIFY `" + tables[0].ToString() + "`.`unitnam` VARCHAR(20) CHARACTER SET utf8;";
                            // Runs right after the name conversion on the same table.
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // Tables whose name contains data are skipped above and get latin1 here
                    // instead, so the sample tables keep a single-byte character set.
                    if (tables[0].ToString().Contains("data"))
                    {
                        cmd.CommandText = "ALTER TABLE `" + tables[0].ToString() + "` CHARACTER SET = latin1 , COLLATE = latin1_general_ci;";
                        // Tables that are neither excluded above nor named like data get exactly
                        // one conversion, from the branch above.
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Second migration step, run when DB_VERSION reads V1.0. It adds a nullable chname column
        /// to value and analysis and recreates updateValue and insertValue with a chname parameter
        /// after channel. It also creates updateConfigParam, which UpdateDb then uses to record
        /// V1.1.
        /// </summary>
        private void UpdateDbV1_1()
        {
            // Same blocking notice as the first step, shown before the lock is taken.
            if (Application.ProductName == "OMClient")
            {
                MessageBox.Show("Databases is being updated.\nPlease wait a few minutes.");
            }
            // The whole step holds the lock so no other method sees the schema half-changed.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                MySqlDataAdapter da = new MySqlDataAdapter();
                DataTable dt = new DataTable();

                // Reconnects first, because the previous step may have taken a long time.
                CheckDBConnection();
                cmd.Connection = this._connection;
                
                // Add chname to value table.
                cmd.Parameters.Clear();
                // chname is nullable, so existing value rows simply get NULL. The column must not
                // exist yet, or MySQL raises an error.
                cmd.CommandText = "ALTER TABLE `value` ADD COLUMN `chname` VARCHAR(50) NULL  AFTER `channel` ;";
                cmd.ExecuteNonQuery();

                // Add chname to analysis table.
                cmd.Parameters.Clear();
                // The analysis table must already exist here. createTableAnalysis defines chname
                // in its own CREATE, so an analysis table rebuilt later keeps the column.
                cmd.CommandText = "ALTER TABLE `analysis` ADD COLUMN `chname` VARCHAR(50) NULL  AFTER `channel` ;";
                cmd.ExecuteNonQuery();

                // Update "updateVale", "insertValue" method with chname.
                cmd.Parameters.Clear();
                // Dropped so the procedure can be defined again with the new parameter.
                cmd.CommandText = "DROP procedure IF EXISTS `updateValue`;";
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                // Same body as the V1.0 version plus chname, which is set from the new last
                // parameter. UpdateValue's CALL order follows this definition.
                cmd.CommandText = "CREATE PROCEDURE `updateValue`(in ValueID INT, in name VARCHAR(20), " +
                                  "in nr_display TINYINT UNSIGNED, in unit TINYINT UNSIGNED, in unitnam varchar(20), in typ TINYINT UNSIGNED, in pointpos TINYINT UNSIGNED, " +
                                  "in line TINYINT UNSIGNED, in page TINYINT UNSIGNED, in alarm1 BIT, in alarm1_value FLOAT, in alarm1_typ TINYINT UNSIGNED, " +
                                  "in alarm1_txt INT, in alarm1_tOn INT UNSIGNED, in alarm1_tOff INT UNSIGNED, in alarm2 BIT, in alarm2_value FLOAT, in alarm2_typ TINYINT UNSIGNED, " +
                                  "in alarm2_txt INT, in deviceID INT, in alarm2_tOn INT UNSIGNED, in alarm2_tOff INT UNSIGNED, in channel TINYINT UNSIGNED, in chname VARCHAR(50)) " +
                                  "BEGIN " +
                                  "UPDATE `value` " +
                                  "SET  `value`.`name` = name, `value`.`nr_display` = nr_display, `value`.`unit` = unit, `value`.`unitnam` = unitnam, " +
                                  "`value`.`typ` = typ, `value`.`pointpos` = pointpos, `value`.`page` = page, `value`.`line` = line, `value`.`alarm1` = alarm1, " +
                                  "`value`.`alarm1_value` = alarm1_value, `value`.`alarm1_typ` = alarm1_typ, `value`.`alarm1_txt` = alarm1_txt, " +
                                  "`value`.`alarm1_tOn` = alarm1_tOn, `value`.`alarm1_tOff` = alarm1_tOff, " +
                                  "`value`.`alarm2` = alarm2, `value`.`alarm2_value` = alarm2_value, `value`.`alarm2_typ` = alarm2_typ, " +
                                  "`value`.`alarm2_txt` = alarm2_txt, `value`.`deviceID` = deviceID, " +
                                  "`value`.`alarm2_tOn` = alarm2_tOn, `value`.`alarm2_tOff` = alarm2_tOff, " +
                                  "`value`.`channel`= channel, `value`.`chname`= chname " +
                                  "WHERE `value`.`ValueID` = ValueID; " +
                                  "END ";
                // From now on UpdateValue must pass 24 arguments.
                cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();
                // insertValue is recreated for the same reason.
                cmd.CommandText = "DROP procedure IF EXISTS `insertValue`;";
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                // chname is inserted along with channel, and the OUT ValueID stays the last
                // parameter. InsertValue's CALL puts @chname before @ValueID to match.
                cmd.CommandText = "CREATE PROCEDURE `insertValue`(in name varchar(20), in nr_display TINYINT UNSIGNED, " +
                                  "in unit TINYINT UNSIGNED, in unitnam varchar(20), in typ TINYINT UNSIGNED, in pointpos TINYINT UNSIGNED, in line TINYINT UNSIGNED, in page TINYINT UNSIGNED, in alarm1 BIT, " +
                                  "in alarm1_value FLOAT, in alarm1_typ TINYINT UNSIGNED, in alarm1_txt INT, in alarm1_tOn INT UNSIGNED, in alarm1_tOff INT UNSIGNED, in alarm2 BIT, " +
                                  "in alarm2_value FLOAT, in alarm2_typ TINYINT UNSIGNED, in alarm2_txt INT, in deviceID INT, in alarm2_tOn INT UNSIGNED, in alarm2_tOff INT UNSIGNED, " +
                                  "in channel TINYINT UNSIGNED, in chname varchar(50), out ValueID INT) " +
                                  "BEGIN " +
                                  "INSERT INTO `value`( " +
                                  "`name`, `nr_display`, `unit`, `unitnam`, `typ`, `pointpos`, `page`, `line`, `alarm1`, `alarm1_value`, `alarm1_typ`, `alarm1_txt`, `alarm1_tOn`, `alarm1_tOff`, " +
                                  "`alarm2`, `alarm2_value`, `alarm2_typ`, `alarm2_txt`, `deviceID`, `alarm2_tOn`, `alarm2_tOff`, `channel`, `chname`) " +
                                  "VALUES (name, nr_display, unit, unitnam, typ, pointpos, page, line, alarm1, alarm1_value, alarm1_typ, alarm1_txt, alarm1_tOn, alarm1_tOff,alarm2, alarm2_value, " +
                                  "alarm2_typ, alarm2_txt, deviceID, alarm2_tOn, alarm2_tOff, channel, chname);" +
                                  "SELECT LAST_INSERT_ID() INTO ValueID; " +
                                  "END";
                // From now on InsertValue's CALL must pass chname.
                cmd.ExecuteNonQuery();
                
                // Add procedure updateConfigParam.
                cmd.Parameters.Clear();
                // Created without a DROP, so the step assumes updateConfigParam does not exist
                // yet. The procedure only updates existing config rows, matched by exact param
                // name.
                cmd.CommandText = "CREATE PROCEDURE `updateConfigParam`(in strParam varchar(50), in strValue varchar(50)) " +
                                  "BEGIN " +
                                  "update `config` set `config`.`value` = strValue where `config`.`param` = strParam; " +
                                  "END";
                // Once this has run, UpdateDb can store V1.1 through UpdateConfigParam.
                cmd.ExecuteNonQuery();
            }
        }

        #endregion
        #region other functions

        /// <summary>
        /// Rebuilds analysis from scratch. The DROP deletes every stored row, then the table is
        /// recreated with area, device and value identity columns, dual-tariff settings, a shift,
        /// and seven statistics for each of twelve periods numbered 01 to 12.
        /// </summary>
        public void createTableAnalysis()
        {
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // The check runs before binding so the DDL uses a live connection.
                CheckDBConnection();
                cmd.Connection = this._connection;

                cmd.Parameters.Clear();
                // IF EXISTS lets this run on a schema that has no analysis table yet.
                cmd.CommandText = "DROP TABLE IF EXISTS `analysis`;";
                cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();
                // Each period has start and end counter, two tariff usages and min, max and avg.
                // Both price columns are NOT NULL with default 1, so rows inserted without a price
                // still have one. The table has no key, so duplicate rows are possible.
                cmd.CommandText = "CREATE TABLE `analysis` (" +
                                "`AreaID` int(11) DEFAULT NULL," +
                                "`AreaSortID` int(11) DEFAULT NULL," +
                                "`AreaName` varchar(20) DEFAULT NULL," +
                                "`DeviceID` int(11) DEFAULT NULL," +
                                "`DeviceSortID` int(11) DEFAULT NULL," +
                                "`DeviceName` varchar(20) DEFAULT NULL," +
                                "`IPAddress` bigint(20) DEFAULT NULL," +
                                "`ModbusID` tinyint(4) DEFAULT NULL," +
                                "`channel` varchar(45) DEFAULT NULL," +
                                "`chname` varchar(50) DEFAULT NULL," +
                                "`ValueID_usage` int(11) DEFAULT NULL," +
                                "`ValueName_usage` varchar(20) DEFAULT NULL," +
                                "`ValueID` int(11) DEFAULT NULL," +
                                "`ValueName` varchar(20) DEFAULT NULL," +
                                "`unit_usage` varchar(50) DEFAULT NULL," +
                                "`unit` varchar(50) DEFAULT NULL," +
                                "`DUALTARIF` bit(1) DEFAULT NULL," +
                                "`Tarif1_Start` time DEFAULT NULL," +
                                "`Tarif1_End` time DEFAULT NULL," +
                                "`Tarif1_PricePerUnit` float NOT NULL DEFAULT '1'," +
                                "`Tarif2_Start` time DEFAULT NULL," +
                                "`Tarif2_End` time DEFAULT NULL," +
                                "`Tarif2_PricePerUnit` float NOT NULL DEFAULT '1'," +
                                "`Shift` int(11) DEFAULT NULL," +
                                "`ShiftName` varchar(50) DEFAULT NULL," +
                                "`ValUsageStartCnt_01` float DEFAULT NULL," +
                                "`ValUsageEndCnt_01` float DEFAULT NULL," +
                                "`ValUsageTariff1_01` float DEFAULT NULL," +
                                "`ValUsageTariff2_01` float DEFAULT NULL," +
                                "`ValMin_01` float DEFAULT NULL," +
                                "`ValMax_01` float DEFAULT NULL," +
                                "`ValAvg_01` float DEFAULT NULL," +
                                "`ValUsageStartCnt_02` float DEFAULT NULL," +
                                "`ValUsageEndCnt_02` float DEFAULT NULL," +
                                "`ValUsageTariff1_02` float DEFAULT NULL," +
                                "`ValUsageTariff2_02` float DEFAULT NULL," +
                                "`ValMin_02` float DEFAULT NULL," +
                                "`ValMax_02` float DEFAULT NULL," +
                                "`ValAvg_02` float DEFAULT NULL," +
                                "`ValUsageStartCnt_03` float DEFAULT NULL," +
                                "`ValUsageEndCnt_03` float DEFAULT NULL," +
                                "`ValUsageTariff1_03` float DEFAULT NULL," +
                                "`ValUsageTariff2_03` float DEFAULT NULL," +
                                "`ValMin_03` float DEFAULT NULL," +
                                "`ValMax_03` float DEFAULT NULL," +
                                "`ValAvg_03` float DEFAULT NULL," +
                                "`ValUsageStartCnt_04` float DEFAULT NULL," +
                                "`ValUsageEndCnt_04` float DEFAULT NULL," +
                                "`ValUsageTariff1_04` float DEFAULT NULL," +
                                "`ValUsageTariff2_04` float DEFAULT NULL," +
                                "`ValMin_04` float DEFAULT NULL," +
                                "`ValMax_04` float DEFAULT NULL," +
                                "`ValAvg_04` float DEFAULT NULL," +
                                "`ValUsageStartCnt_05` float DEFAULT NULL," +
                                "`ValUsageEndCnt_05` float DEFAULT NULL," +
                                "`ValUsageTariff1_05` float DEFAULT NULL," +
                                "`ValUsageTariff2_05` float DEFAULT NULL," +
                                "`ValMin_05` float DEFAULT NULL," +
                                "`ValMax_05` float DEFAULT NULL," +
                                "`ValAvg_05` float DEFAULT NULL," +
                                "`ValUsageStartCnt_06` float DEFAULT NULL," +
                                "`ValUsageEndCnt_06` float DEFAULT NULL," +
                                "`ValUsageTariff1_06` float DEFAULT NULL," +
                                "`ValUsageTariff2_06` float DEFAULT NULL," +
                                "`ValMin_06` float DEFAULT NULL," +
                                "`ValMax_06` float DEFAULT NULL," +
                                "`ValAvg_06` float DEFAULT NULL," +
                                "`ValUsageStartCnt_07` float DEFAULT NULL," +
                                "`ValUsageEndCnt_07` float DEFAULT NULL," +
                                "`ValUsageTariff1_07` float DEFAULT NULL," +
                                "`ValUsageTariff2_07` float DEFAULT NULL," +
                                "`ValMin_07` float DEFAULT NULL," +
                                "`ValMax_07` float DEFAULT NULL," +
                                "`ValAvg_07` float DEFAULT NULL," +
                                "`ValUsageStartCnt_08` float DEFAULT NULL," +
                                "`ValUsageEndCnt_08` float DEFAULT NULL," +
                                "`ValUsageTariff1_08` float DEFAULT NULL," +
                                "`ValUsageTariff2_08` float DEFAULT NULL," +
                                "`ValMin_08` float DEFAULT NULL," +
                                "`ValMax_08` float DEFAULT NULL," +
                                "`ValAvg_08` float DEFAULT NULL," +
                                "`ValUsageStartCnt_09` float DEFAULT NULL," +
                                "`ValUsageEndCnt_09` float DEFAULT NULL," +
                                "`ValUsageTariff1_09` float DEFAULT NULL," +
                                "`ValUsageTariff2_09` float DEFAULT NULL," +
                                "`ValMin_09` float DEFAULT NULL," +
                                "`ValMax_09` float DEFAULT NULL," +
                                "`ValAvg_09` float DEFAULT NULL," +
                                "`ValUsageStartCnt_10` float DEFAULT NULL," +
                                "`ValUsageEndCnt_10` float DEFAULT NULL," +
                                "`ValUsageTariff1_10` float DEFAULT NULL," +
                                "`ValUsageTariff2_10` float DEFAULT NULL," +
                                "`ValMin_10` float DEFAULT NULL," +
                                "`ValMax_10` float DEFAULT NULL," +
                                "`ValAvg_10` float DEFAULT NULL," +
                                "`ValUsageStartCnt_11` float DEFAULT NULL," +
                                "`ValUsageEndCnt_11` float DEFAULT NULL," +
                                "`ValUsageTariff1_11` float DEFAULT NULL," +
                                "`ValUsageTariff2_11` float DEFAULT NULL," +
                                "`ValMin_11` float DEFAULT NULL," +
                                "`ValMax_11` float DEFAULT NULL," +
                                "`ValAvg_11` float DEFAULT NULL," +
                                "`ValUsageStartCnt_12` float DEFAULT NULL," +
                                "`ValUsageEndCnt_12` float DEFAULT NULL," +
                                "`ValUsageTariff1_12` float DEFAULT NULL," +
                                "`ValUsageTariff2_12` float DEFAULT NULL," +
                                "`ValMin_12` float DEFAULT NULL," +
                                "`ValMax_12` float DEFAULT NULL," +
                                "`ValAvg_12` float DEFAULT NULL" +
                                ") ENGINE=InnoDB DEFAULT CHARSET=utf8";
                // DDL commits immediately, so the old analysis data can't be restored after this
                // call.
                cmd.ExecuteNonQuery();
            }
        }

        //// 
        //// Gets all devices (actual in the database).
        //// 
        //// <param name="aDsDevice">Devices of modbus Group .</param>
        //// <history>
        //// 02.10.09
        //// Created.
        //// 07.10.09
        //// Creates objects instead of byte stream.
        //// </history>
        public void GetDeviceConfig(out OMDevice[] aDsDevice)
        {
            // Any failure, including an unsupported device type, reaches the caller unchanged.
            try
            {
                // The lock covers the query and the object building, so the result matches one
                // consistent read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    // Reconnects before binding the command, as in every locked method.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // The inner join leaves out a device whose AreaID has no area row. Rows come
                    // ordered by deviceID, so the array follows id order.
                    dCmd.CommandText = "SELECT `device`.*, `area`.`name` as `areaName`, `area`.`description` as `areaDescription` FROM `device` " +
                                        "join `area` on `area`.`AreaID` = `device`.`AreaID` ORDER BY `deviceID`";
                    // A new adapter is created around the finished command; the one created above
                    // is not used.
                    dApt = new MySqlDataAdapter(dCmd);
                    DataTable dTbl = new DataTable();
                    dApt.Fill(dTbl);

                    // Sized to the row count, so an empty device table yields an empty array, not
                    // null.
                    aDsDevice = new OMDevice[dTbl.Rows.Count];
                    for (int i = 0; i < dTbl.Rows.Count; i++)
                    {
                        DataRow drDevice = dTbl.Rows[i];

                        // Typ chooses the device class: OTHER gives OMDevice_DS500, DS300 gives
                        // OMDevice_DS300 and VA5xx gives OMDevice_VA5xx. Every other code throws
                        // NotSupportedException and ends the read.
                        switch (Convert.ToByte(drDevice["Typ"]))
                        {
                            case ((byte)E_DEV_TYP.OTHER):
                                // AreaName and AreaDescription reach the aliases areaName and
                                // areaDescription, because DataRow lookup ignores case when no
                                // exact match exists. Convert calls throw if any of these columns
                                // is NULL.
                                aDsDevice[i] = new OMDevice_DS500(Convert.ToInt32(drDevice["deviceID"]), Convert.ToString(drDevice["name"]),
                                    Convert.ToByte(drDevice["ModbusID"]), Convert.ToInt32(drDevice["AreaID"]),
                                    Convert.ToString(drDevice["AreaName"]), Convert.ToString(drDevice["AreaDescription"]),
                                    Convert.ToInt32(drDevice["IPAddress"]), Convert.ToString(drDevice["description"]), (E_DEV_TYP)Convert.ToByte(drDevice["Typ"]));
                                // Each case fills the same slot i and leaves the loop through
                                // break.
                                break;
                            case ((byte)E_DEV_TYP.DS300):
                                // Same constructor arguments as the OTHER case; only the class
                                // differs.
                                aDsDevice[i] = new OMDevice_DS300(Convert.ToInt32(drDevice["deviceID"]), Convert.ToString(drDevice["name"]),
                                    Convert.ToByte(drDevice["ModbusID"]), Convert.ToInt32(drDevice["AreaID"]),
                                    Convert.ToString(drDevice["AreaName"]), Convert.ToString(drDevice["AreaDescription"]),
                                    Convert.ToInt32(drDevice["IPAddress"]), Convert.ToString(drDevice["description"]), (E_DEV_TYP)Convert.ToByte(drDevice["Typ"]));
                                break;
                            case ((byte)E_DEV_TYP.VA5xx):
                                // VA5xx devices get the same arguments as the other types.
                                aDsDevice[i] = new OMDevice_VA5xx(Convert.ToInt32(drDevice["deviceID"]), Convert.ToString(drDevice["name"]),
                                   Convert.ToByte(drDevice["ModbusID"]), Convert.ToInt32(drDevice["AreaID"]),
                                   Convert.ToString(drDevice["AreaName"]), Convert.ToString(drDevice["AreaDescription"]),
                                   Convert.ToInt32(drDevice["IPAddress"]), Convert.ToString(drDevice["description"]), (E_DEV_TYP)Convert.ToByte(drDevice["Typ"]));
                                break;
                            default:
                                // Thrown inside the lock; the lock is released as the exception
                                // leaves the block.
                                throw new NotSupportedException();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Passed on unchanged, whether it came from the database or from an unsupported
                // Typ.
                throw;
            }
        }

        //// <summary>
        //// Gets all Valuesconfigurations.
        //// </summary>
        public DataTable GetValue(E_DEV_TYP eTyp)
        {
            // Replaced inside the lock; this first table is returned only if an exception is
            // thrown, and the catch rethrows anyway.
            DataTable dTbl = new DataTable();

            try
            {
                // Held only while the command runs and the table is filled; the return happens
                // after release.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    dTbl = new DataTable();
                    // Reconnects if needed; the command is bound to _connection afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // SELECT * over the join returns the columns of both tables. Names found in
                    // both, such as deviceID, appear twice in the DataTable, with the second copy
                    // renamed by the adapter.
                    dCmd.CommandText = "SELECT * FROM `value` JOIN `device` ON `value`.`deviceID` = `device`.`deviceID` WHERE `device`.`Typ` = @Typ;";
                    // The enum value goes in directly as the parameter that filters on device.Typ.
                    dCmd.Parameters.AddWithValue("@Typ", eTyp);
                    dApt = new MySqlDataAdapter(dCmd);
                    // Values of devices of other types are left out. A type without devices gives
                    // a table with columns but no rows.
                    dApt.Fill(dTbl);
                }

                // The filled table belongs to the caller; nothing here keeps a reference to it.
                return dTbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //// <summary>
        //// get alarm configuration of a value.
        //// </summary>
        //// <param name="i32ValueID">value identification.</param>
        public DataTable GetValue(int i32ValueID)
        {
            // As in the other readers, this first table is replaced inside the lock.
            DataTable dTbl = new DataTable();

            try
            {
                // Locks for the duration of the single query.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    dTbl = new DataTable();
                    // Reconnects if needed, then binds the command to the current connection.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Returns the value's name and both alarm blocks. An unknown id gives the
                    // columns with no rows, so callers must check Rows.Count before reading row 0.
                    dCmd.CommandText = "SELECT `value`.`name`, `value`.`alarm1`, `value`.`alarm1_value`, `value`.`alarm1_typ`, `value`.`alarm1_txt`, `value`.`alarm1_tOn`, `value`.`alarm1_tOff`, " +
                                            "`value`.`alarm2`, `value`.`alarm2_value`, `value`.`alarm2_typ`, `value`.`alarm2_txt`, `value`.`alarm2_tOn`, `value`.`alarm2_tOff` FROM `value` WHERE `value`.`ValueID` = @ValueID;";
                    dCmd.Parameters.AddWithValue("@ValueID", i32ValueID);
                    dApt = new MySqlDataAdapter(dCmd);
                    // ValueID is the key of value, so at most one row comes back.
                    dApt.Fill(dTbl);
                }

                // Returned after the lock is released.
                return dTbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //// <summary>
        //// get start value for one value.
        //// </summary>
        //// <param name="i32ValueID">value identification.</param>
        //// <param name="dtStart">start time.</param>
        //// <param name="dtEnd">end time.</param>
        public DataTable GetDataStart(int i32ValueID, DateTime dtStart, DateTime dtEnd)
        {
            // Holds the result; replaced inside the lock before filling.
            DataTable _view = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    _view = new DataTable();
                    // The check may reconnect before the command is bound.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Both bounds are inclusive, and timestamps are compared as tick counts.
                    // Ascending order with LIMIT 0, 1 picks the earliest sample in the range; with
                    // no sample the table has no rows.
                    dCmd.CommandText = "SELECT `data`.`value` as Value,`data`.`timestamp` as Timestamp FROM `data` WHERE `ValueID` = @valueID AND `timestamp` >= @start AND `timestamp` <= @end ORDER BY `timestamp` ASC LIMIT 0, 1;";
                    // Ticks are the form InsertData stores, so the range must be converted the
                    // same way. The DateTime Kind is not part of Ticks and is ignored.
                    dCmd.Parameters.AddWithValue("@start", dtStart.Ticks);
                    dCmd.Parameters.AddWithValue("@end", dtEnd.Ticks);
                    dCmd.Parameters.AddWithValue("@valueID", i32ValueID);
                    dApt = new MySqlDataAdapter(dCmd);
                    // The columns are named Value and Timestamp by the aliases, and Timestamp
                    // holds raw ticks rather than a date.
                    dApt.Fill(_view);
                }

                // Returned after the lock has been released.
                return _view;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //// <summary>
        //// get end value for one value.
        //// </summary>
        //// <param name="i32ValueID">value identification.</param>
        //// <param name="dtStart">start time.</param>
        //// <param name="dtEnd">end time.</param>
        public DataTable GetDataEnd(int i32ValueID, DateTime dtStart, DateTime dtEnd)
        {
            // Replaced inside the lock before it is filled.
            DataTable _view = new DataTable();
            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    _view = new DataTable();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // The same range test as GetDataStart, but in descending order, so the single
                    // row is the latest sample at or before dtEnd.
                    dCmd.CommandText = "SELECT `data`.`value` as Value,`data`.`timestamp` as Timestamp FROM `data` WHERE `ValueID` = @valueID AND `timestamp` >= @start AND `timestamp` <= @end ORDER BY `timestamp` DESC LIMIT 0, 1;";
                    dCmd.Parameters.AddWithValue("@start", dtStart.Ticks);
                    dCmd.Parameters.AddWithValue("@end", dtEnd.Ticks);
                    dCmd.Parameters.AddWithValue("@valueID", i32ValueID);
                    dApt = new MySqlDataAdapter(dCmd);
                    // The table is empty when the value has no samples in the range.
                    dApt.Fill(_view);
                }
                // Returned after the lock has been released.
                return _view;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //// <summary>
        //// get minimum, maximum and average value for one value.
        //// </summary>
        //// <param name="i32ValueID">value identification.</param>
        //// <param name="dtStart">start time.</param>
        //// <param name="dtEnd">end time.</param>
        public DataTable GetDataMinMaxAvg(int i32ValueID, DateTime dtStart, DateTime dtEnd)
        {
            // Replaced inside the lock before it is filled.
            DataTable _view = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    _view = new DataTable();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Aggregates without GROUP BY always yield exactly one row. When nothing
                    // matches, all three cells are DBNull. The columns have no aliases, so MySQL
                    // names them after their expressions, such as MIN(`value`); callers should
                    // read them by position.
                    dCmd.CommandText = "SELECT MIN(`value`), MAX(`value`), AVG(`value`)" +
                                          "FROM `data` " +
                                          "WHERE `ValueID` = @valueID AND `timestamp` >= @start AND `timestamp` <= @end;";
                    // Tick bounds, both inclusive, as in GetDataStart and GetDataEnd.
                    dCmd.Parameters.AddWithValue("@start", dtStart.Ticks);
                    dCmd.Parameters.AddWithValue("@end", dtEnd.Ticks);
                    dCmd.Parameters.AddWithValue("@valueID", i32ValueID);
                    dApt = new MySqlDataAdapter(dCmd);
                    // AVG over the stored floats is computed by the server, so its result type is
                    // the server's choice, not float.
                    dApt.Fill(_view);
                }
                // Returned after the lock has been released.
                return _view;
            }
            catch (Exception)
            {
                throw;
            }
        }


        //// 
        //// Gets the value configuration.
        //// 
        //// <param name="i32DeviceID">The device-ID</param>
        //// <param name="omValue">The device configuration.</param>
        //// <history>
        //// 02.10.09
        //// Created.
        //// 07.10.09
        //// Creates objects instead of byte stream.
        //// </history>
        public void GetValueConfig(int i32DeviceID, E_DEV_TYP deviceType, out OMValue[] omValue)
        {
            // Any conversion or database error reaches the caller unchanged.
            try
            {
                // The lock covers the query and the building of the objects.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Every value row of the device, with no ORDER BY, so array order is whatever
                    // the server returns.
                    dCmd.CommandText = "SELECT * FROM value WHERE deviceID = @deviceID";
                    dCmd.Parameters.AddWithValue("@deviceID", i32DeviceID);
                    dApt = new MySqlDataAdapter(dCmd);
                    DataTable dTbl = new DataTable();
                    // The full row is loaded, including columns not used below.
                    dApt.Fill(dTbl);

                    // One slot per row; a device without values gets an empty array.
                    omValue = new OMValue[dTbl.Rows.Count];
                    for (int i = 0; i < dTbl.Rows.Count; i++)
                    {
                        DataRow drValue = dTbl.Rows[i];
                        // The caller's deviceType decides the class, not a column of the row. A
                        // type that matches no case leaves its slot null while the array keeps its
                        // length.
                        switch (deviceType)
                        {
                            case E_DEV_TYP.DS300:
                                // Every Convert call throws if its column is NULL, so all of these
                                // columns must hold values. The alarm kind is fixed by position:
                                // the first block is ALARM_KIND_1 and the second ALARM_KIND_2.
                                omValue[i] = new OMValue_DS300(Convert.ToInt32(drValue["ValueID"]),
                                        Convert.ToString(drValue["name"]),
                                        Convert.ToByte(drValue["nr_display"]),
                                        (E_UNIT_IDX)Convert.ToByte(drValue["unit"]),
                                        Convert.ToString(drValue["unitnam"]),
                                        (E_DISPL_VAL_DATA_TYPE)Convert.ToByte(drValue["typ"]),
                                        (E_POINT_POSITION)Convert.ToByte(drValue["pointpos"]),
                                        Convert.ToByte(drValue["page"]),
                                        Convert.ToByte(drValue["line"]),
                                        new Alarm(Convert.ToBoolean(drValue["alarm1"]),
                                                                Convert.ToSingle(drValue["alarm1_value"]),
                                                                (E_ALARM_TYPE)Convert.ToByte(drValue["alarm1_typ"]),
                                                                Convert.ToInt32(drValue["alarm1_txt"]),
                                                                Convert.ToInt32(drValue["alarm1_tOn"]),
                                                                Convert.ToInt32(drValue["alarm1_tOff"]),
                                                                E_ALARM_KIND.ALARM_KIND_1
                                                                ),
                                        new Alarm(Convert.ToBoolean(drValue["alarm2"]),
                                                                Convert.ToSingle(drValue["alarm2_value"]),
                                                                (E_ALARM_TYPE)Convert.ToByte(drValue["alarm2_typ"]),
                                                                Convert.ToInt32(drValue["alarm2_txt"]),
                                                                Convert.ToInt32(drValue["alarm2_tOn"]),
                                                                Convert.ToInt32(drValue["alarm2_tOff"]),
                                                                E_ALARM_KIND.ALARM_KIND_2)
                                            );
                                // Ends this slot; the loop moves on to the next row.
                                break;
                            case E_DEV_TYP.OTHER:
                                // E_DEV_TYP.OTHER builds OMValue_DS500 objects with exactly the
                                // same arguments as the DS300 case.
                                omValue[i] = new OMValue_DS500(Convert.ToInt32(drValue["ValueID"]),
                                        Convert.ToString(drValue["name"]),
                                        Convert.ToByte(drValue["nr_display"]),
                                        (E_UNIT_IDX)Convert.ToByte(drValue["unit"]),
                                        Convert.ToString(drValue["unitnam"]),
                                        (E_DISPL_VAL_DATA_TYPE)Convert.ToByte(drValue["typ"]),
                                        (E_POINT_POSITION)Convert.ToByte(drValue["pointpos"]),
                                        Convert.ToByte(drValue["page"]),
                                        Convert.ToByte(drValue["line"]),
                                        new Alarm(Convert.ToBoolean(drValue["alarm1"]),
                                                                Convert.ToSingle(drValue["alarm1_value"]),
                                                                (E_ALARM_TYPE)Convert.ToByte(drValue["alarm1_typ"]),
                                                                Convert.ToInt32(drValue["alarm1_txt"]),
                                                                Convert.ToInt32(drValue["alarm1_tOn"]),
                                                                Convert.ToInt32(drValue["alarm1_tOff"]),
                                                                E_ALARM_KIND.ALARM_KIND_1
                                                                ),
                                        new Alarm(Convert.ToBoolean(drValue["alarm2"]),
                                                                Convert.ToSingle(drValue["alarm2_value"]),
                                                                (E_ALARM_TYPE)Convert.ToByte(drValue["alarm2_typ"]),
                                                                Convert.ToInt32(drValue["alarm2_txt"]),
                                                                Convert.ToInt32(drValue["alarm2_tOn"]),
                                                                Convert.ToInt32(drValue["alarm2_tOff"]),
                                                                E_ALARM_KIND.ALARM_KIND_2)
                                            );
                                // Ends this slot; the loop moves on to the next row.
                                break;
                            case E_DEV_TYP.VA5xx:
                                // VA5xx values also pass the channel byte, right after line. This
                                // is the only case that reads channel.
                                omValue[i] = new OMValue_VA5xx(Convert.ToInt32(drValue["ValueID"]),
                                        Convert.ToString(drValue["name"]),
                                        Convert.ToByte(drValue["nr_display"]),
                                        (E_UNIT_IDX)Convert.ToByte(drValue["unit"]),
                                        Convert.ToString(drValue["unitnam"]),
                                        (E_DISPL_VAL_DATA_TYPE)Convert.ToByte(drValue["typ"]),
                                        (E_POINT_POSITION)Convert.ToByte(drValue["pointpos"]),
                                        Convert.ToByte(drValue["page"]),
                                        Convert.ToByte(drValue["line"]),
                                        Convert.ToByte(drValue["channel"]),
                                        new Alarm(Convert.ToBoolean(drValue["alarm1"]),
                                                                Convert.ToSingle(drValue["alarm1_value"]),
                                                                (E_ALARM_TYPE)Convert.ToByte(drValue["alarm1_typ"]),
                                                                Convert.ToInt32(drValue["alarm1_txt"]),
                                                                Convert.ToInt32(drValue["alarm1_tOn"]),
                                                                Convert.ToInt32(drValue["alarm1_tOff"]),
                                                                E_ALARM_KIND.ALARM_KIND_1
                                                                ),
                                        new Alarm(Convert.ToBoolean(drValue["alarm2"]),
                                                                Convert.ToSingle(drValue["alarm2_value"]),
                                                                (E_ALARM_TYPE)Convert.ToByte(drValue["alarm2_typ"]),
                                                                Convert.ToInt32(drValue["alarm2_txt"]),
                                                                Convert.ToInt32(drValue["alarm2_tOn"]),
                                                                Convert.ToInt32(drValue["alarm2_tOff"]),
                                                                E_ALARM_KIND.ALARM_KIND_2)
                                            );
                                // Ends this slot; the loop moves on to the next row.
                                break;
                            default:
                                // An unmatched type leaves null entries, so callers must skip
                                // nulls.
                                break;
                        }

                    }
                    // The command is local to this call, so clearing its parameters affects
                    // nothing later.
                    dCmd.Parameters.Clear();
                }
            }
            catch (Exception)
            {
                // Passed on unchanged.
                throw;
            }
        }

        //// <summary>
        //// Get values and device data for given device id and device channel.
        //// </summary>
        public DataTable GetUsageValuesOfDeviceChannel(int i32DeviceID, DS500Def.E_CHANNEL eChannel)
        {
            // Replaced inside the lock before it is filled.
            DataTable _view = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    _view = new DataTable();
                    // Reconnects if needed before the command is bound.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // The three-way join has all its conditions in one ON clause and acts as an
                    // inner join. WHERE selects one device and channel and a set of unit codes.
                    // Several units appear in more than one OR group, which does not change the
                    // result: 22 distinct codes are accepted.
                    dCmd.CommandText = "SELECT `area`.`AreaID` as `areaID`, " +
                                        "`area`.`name` as `areaName`, " +
                                        "`device`.`deviceid` as deviceID, " +
                                        "`device`.`name` as deviceName, " +
                                        "`device`.`IPAddress` as IPAddress, " +
                                        "`device`.`modbusID` as modbusID, " +
                                        "`device`.`description` as description, " +
                                        "`device`.`Typ` as Typ, " +
                                        "`value`.`ValueID` as valueID, " +
                                        "`value`.`name` as valueName, " +
                                        "`value`.`unit` as unit, " +
                                        "`value`.`unitnam` as unitnam, " +
                                        "`value`.`channel` as channel, " +
                                        "`value`.`chname` as chname " +
                                        "FROM `device` JOIN `area` JOIN `value` " +
                                        "ON `value`.`deviceID` = `device`.`deviceID` AND `area`.`AreaID` = `device`.`AreaID` " +
                                        "WHERE `value`.`channel` = @channel AND `device`.`deviceID` = @deviceID AND " +
                                        "((`value`.`unit` = @unit1 OR `value`.`unit` = @unit11) OR " +
                                        "(`value`.`unit` = @unit1 OR `value`.`unit` = @unit12) OR " +
                                        "(`value`.`unit` = @unit2 OR `value`.`unit` = @unit21) OR " +
                                        "(`value`.`unit` = @unit2 OR `value`.`unit` = @unit22) OR " +
                                        "(`value`.`unit` = @unit3 OR `value`.`unit` = @unit31) OR " +
                                        "(`value`.`unit` = @unit4 OR `value`.`unit` = @unit41) OR " +
                                        "(`value`.`unit` = @unit4 OR `value`.`unit` = @unit42) OR " +
                                        "(`value`.`unit` = @unit5 OR `value`.`unit` = @unit51) OR " +
                                        "(`value`.`unit` = @unit5 OR `value`.`unit` = @unit52) OR " +
                                        "(`value`.`unit` = @unit6 OR `value`.`unit` = @unit61) OR " +
                                        "(`value`.`unit` = @unit7 OR `value`.`unit` = @unit71) OR " +
                                        "(`value`.`unit` = @unit7 OR `value`.`unit` = @unit72) OR " +
                                        "(`value`.`unit` = @unit7 OR `value`.`unit` = @unit73) OR " +
                                        "(`value`.`unit` = @unit8 OR `value`.`unit` = @unit81)); ";
                    // The channel enum is passed as the parameter value; rows on other channels of
                    // the device are left out.
                    dCmd.Parameters.AddWithValue("@channel", eChannel);
                    dCmd.Parameters.AddWithValue("@deviceID", i32DeviceID);
                    // Units are grouped as a total with its rates: cubic metres with per-hour and
                    // per-minute, litres with per-second and per-minute, kilograms with three
                    // rates, kilowatt-hours with kilowatts, plus the normal-volume variants.
                    dCmd.Parameters.AddWithValue("@unit1", E_UNIT_IDX.UNIT_IDX_QUBICMETRE);
                    dCmd.Parameters.AddWithValue("@unit11", E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR);
                    dCmd.Parameters.AddWithValue("@unit12", E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_MINUTE);
                    dCmd.Parameters.AddWithValue("@unit2", E_UNIT_IDX.UNIT_IDX_LITRE);
                    dCmd.Parameters.AddWithValue("@unit21", E_UNIT_IDX.UNIT_IDX_LITRE_PER_SECOND);
                    dCmd.Parameters.AddWithValue("@unit22", E_UNIT_IDX.UNIT_IDX_LITRE_PER_MINUTE);
                    dCmd.Parameters.AddWithValue("@unit3", E_UNIT_IDX.UNIT_IDX_CUBICFEET);
                    dCmd.Parameters.AddWithValue("@unit31", E_UNIT_IDX.UNIT_IDX_CUBICFEET_PER_MINUTE);
                    dCmd.Parameters.AddWithValue("@unit4", E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICMETRE);
                    dCmd.Parameters.AddWithValue("@unit41", E_UNIT_IDX.UNIT_IDX_NORMAL_QUBICMETRES_PER_MINUTE);
                    dCmd.Parameters.AddWithValue("@unit42", E_UNIT_IDX.UNIT_IDX_NORMAL_QUBICMETRES_PER_HOUR);
                    dCmd.Parameters.AddWithValue("@unit5", E_UNIT_IDX.UNIT_IDX_NORMAL_LITRE);
                    dCmd.Parameters.AddWithValue("@unit51", E_UNIT_IDX.UNIT_IDX_NORMAL_LITRES_PER_SECOND);
                    dCmd.Parameters.AddWithValue("@unit52", E_UNIT_IDX.UNIT_IDX_NORMAL_LITRES_PER_MINUTE);
                    dCmd.Parameters.AddWithValue("@unit6", E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICFEET);
                    dCmd.Parameters.AddWithValue("@unit61", E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICFEET_PER_MINUTE);
                    dCmd.Parameters.AddWithValue("@unit7", E_UNIT_IDX.UNIT_IDX_KILOGRAM);
                    dCmd.Parameters.AddWithValue("@unit71", E_UNIT_IDX.UNIT_IDX_KILOGRAM_PER_SECOND);
                    dCmd.Parameters.AddWithValue("@unit72", E_UNIT_IDX.UNIT_IDX_KILOGRAM_PER_MINUTE);
                    dCmd.Parameters.AddWithValue("@unit73", E_UNIT_IDX.UNIT_IDX_KILOGRAM_PER_HOUR);
                    dCmd.Parameters.AddWithValue("@unit8", E_UNIT_IDX.UNIT_IDX_KILOWATTS_HOUR);
                    dCmd.Parameters.AddWithValue("@unit81", E_UNIT_IDX.UNIT_IDX_KILOWATT);
                    dApt = new MySqlDataAdapter(dCmd);
                    // Rows of the chosen device and channel in any of these units, in server
                    // order.
                    dApt.Fill(_view);
                }
                // Returned after the lock has been released.
                return _view;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public DataTable GetUsageValues()
        {
            // Replaced inside the lock before it is filled.
            DataTable _view = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    _view = new DataTable();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Chooses total-quantity units by a numeric range from UNIT_IDX_QUBICMETRE to
                    // UNIT_IDX_NORMAL_CUBICFEET, plus kilograms and kilowatt-hours. The range test
                    // depends on the enum order: any unit code numbered inside that span, rate or
                    // not, is selected too.
                    dCmd.CommandText = "SELECT `area`.`AreaID` as `areaID`,  " +
                                        "`area`.`name` as `areaName`, " +
                                         "`device`.`deviceid` as deviceID, " +
                                         "`device`.name as deviceName, " +
                                         "`value`.`channel` as channel, " +
                                         "`value`.`chname` as chname, " +
                                         "`value`.`ValueID` as valueID, " +
                                         "`value`.`name` as valueName, " +
                                         "`value`.`unit` as unit, " +
                                         "`value`.`unitnam` as unitnam " +
                                         "FROM `device` JOIN `area` JOIN `value` " +
                                         "ON `value`.`deviceID` = `device`.`deviceID` AND `area`.`AreaID` = `device`.`AreaID` " +
                                         "WHERE ((`value`.`unit` >= @unit1 AND`value`.`unit` <= @unit2) OR (`value`.`unit` = @unit3) OR " +
                                         "(`value`.`unit` = @unit4));";
                    // The range bounds are both inclusive, because the SQL uses >= and <=.
                    dCmd.Parameters.AddWithValue("@unit1", E_UNIT_IDX.UNIT_IDX_QUBICMETRE);
                    dCmd.Parameters.AddWithValue("@unit2", E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICFEET);
                    dCmd.Parameters.AddWithValue("@unit3", E_UNIT_IDX.UNIT_IDX_KILOGRAM);
                    dCmd.Parameters.AddWithValue("@unit4", E_UNIT_IDX.UNIT_IDX_KILOWATTS_HOUR);
                    dApt = new MySqlDataAdapter(dCmd);
                    // Covers every device and area, with no filter by user access.
                    dApt.Fill(_view);
                }
                // Returned after the lock has been released.
                return _view;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //// statistics

        //// <summary>
        //// get configuration for labelling the visual statistics values.
        //// </summary>
        //// <param name="i32ValueID">value identification.</param>
        public DataTable GetStatisticHeader(int i32ValueID)
        {
            // Replaced inside the lock before it is filled.
            DataTable _view = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    _view = new DataTable();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Returns the area, device, address, Modbus id, value name and unit used to
                    // label one value. The joins are inner joins, so a value whose device or area
                    // is missing returns no row.
                    dCmd.CommandText = "SELECT `area`.`AreaID` as `areaID`, " +
                                        "`area`.`name` as `areaName`, " +
                                         "`device`.`deviceid` as deviceID, " +
                                         "`device`.`name` as deviceName, " +
                                         "`device`.`IPAddress` as IPAddress, " +
                                         "`device`.`modbusID` as modbusID, " +
                                         "`value`.`ValueID` as valueID, " +
                                         "`value`.`name` as valueName, " +
                                         "`value`.`unit` as unit " +
                                         "FROM `device` JOIN `area` JOIN `value` " +
                                         "ON `value`.`deviceID` = `device`.`deviceID` AND `area`.`AreaID` = `device`.`AreaID` " +
                                         "WHERE `value`.`ValueID` = @valueID;";
                    dCmd.Parameters.AddWithValue("@valueID", i32ValueID);
                    dApt = new MySqlDataAdapter(dCmd);
                    // At most one row, since ValueID identifies a single value.
                    dApt.Fill(_view);
                }
                // Returned after the lock has been released.
                return _view;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //// <summary>
        //// get count of specific alarm events.
        //// </summary>
        //// <param name="i32ValueID">value identification.</param>
        //// <param name="bAlarmKind">alarm kind.</param>
        //// <param name="dtStart">start time.</param>
        //// <param name="dtEnd">end time.</param>
        public DataTable GetStatisticAlarmCnt(int i32ValueID, byte bAlarmKind, DateTime dtStart, DateTime dtEnd)
        {
            // Replaced inside the lock before it is filled.
            DataTable _view = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    _view = new DataTable();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Counts rows of alarm for one value and kind whose time_set lies within both
                    // inclusive bounds. Unlike the data queries, time_set is a date column, so
                    // DateTime values are passed, not ticks. COUNT(*) yields one row holding 0
                    // when nothing matches.
                    dCmd.CommandText = "SELECT COUNT(*) FROM alarm " +
                            "WHERE `time_set` >= @start AND `time_set` <= @end " +
                            "AND `ValueID` = @valueID AND `alarmKind` = @alarmKind;";
                    dCmd.Parameters.AddWithValue("@valueID", i32ValueID);
                    // In the GetAlarm join, kind 1 selects the value's alarm2 text and other kinds
                    // the alarm1 text, so 1 here counts alarm 2 events.
                    dCmd.Parameters.AddWithValue("@alarmKind", bAlarmKind);
                    dCmd.Parameters.AddWithValue("@start", dtStart);
                    // The end bound is inclusive, so an event exactly at dtEnd is counted.
                    dCmd.Parameters.AddWithValue("@end", dtEnd);
                    dApt = new MySqlDataAdapter(dCmd);
                    dApt.Fill(_view);
                }
                // Returned after the lock has been released.
                return _view;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //// <summary>
        //// get count of special alarm events, till the operator has acknowledged the alarm.
        //// </summary>
        //// <param name="i32ValueID">value identification.</param>
        //// <param name="bAlarmKind">alarm kind.</param>
        //// <param name="dtStart">start time.</param>
        //// <param name="dtEnd">end time.</param>
        public DataTable GetStatisticAlarmActCnt(int i32ValueID, byte bAlarmKind, DateTime dtStart, DateTime dtEnd)
        {
            // Replaced inside the lock before it is filled.
            DataTable _view = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    _view = new DataTable();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Same count as GetStatisticAlarmCnt, but over alarm_act, the table
                    // InsertAlarmAct writes to.
                    dCmd.CommandText = "SELECT COUNT(*) FROM alarm_act " +
                            "WHERE `time_set` >= @start AND `time_set` <= @end " +
                            "AND `ValueID` = @valueID AND `alarmKind` = @alarmKind;";
                    dCmd.Parameters.AddWithValue("@valueID", i32ValueID);
                    dCmd.Parameters.AddWithValue("@alarmKind", bAlarmKind);
                    dCmd.Parameters.AddWithValue("@start", dtStart);
                    // Both bounds are DateTime values compared against time_set.
                    dCmd.Parameters.AddWithValue("@end", dtEnd);
                    dApt = new MySqlDataAdapter(dCmd);
                    dApt.Fill(_view);
                }
                // Returned after the lock has been released.
                return _view;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //// 
        //// Gets the count of devices (actual in the database).
        //// 
        //// <returns>if ok, device count. Otherwise, 0.</returns>
        //// <history>
        //// 02.10.09
        //// Created.
        //// </history>
        public int GetDS300Count()
        {
            // Any database error reaches the caller unchanged.
            try
            {
                // Locks the shared connection for this one count.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Counts every row of device, whatever its Typ.
                    dCmd.CommandText = "SELECT COUNT(*) FROM device";
                    // The reader is read and closed before the method leaves the lock, so the
                    // connection is free again for the next caller.
                    MySqlDataReader dReader = dCmd.ExecuteReader();
                    // COUNT(*) always returns one row, so the zero fallback below is reached only
                    // if Read does not advance.
                    if (dReader.Read())
                    {
                        int DS300Count = dReader.GetInt32(0);
                        // Closed before returning so no reader is left open on the shared
                        // connection.
                        dReader.Close();
                        return DS300Count;
                    }

                    dReader.Close();
                    // Reached only if the reader returned no row.
                    return 0;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns every column and row of area, in server order.
        /// </summary>
        public DataTable GetArea()
        {
            try
            {
                // Replaced inside the lock before it is filled.
                DataTable dTbl = new DataTable();
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    dCmd.CommandText = "SELECT * FROM area";
                    dApt = new MySqlDataAdapter(dCmd);
                    dTbl = new DataTable();
                    dApt.Fill(dTbl);
                }
                // Returned after the lock has been released.
                return dTbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns every column and row of device; the area name is not joined in.
        /// </summary>
        public DataTable GetDevices()
        {
            DataTable dTbl = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    dCmd.CommandText = "SELECT * FROM device";
                    dApt = new MySqlDataAdapter(dCmd);
                    dTbl = new DataTable();
                    dApt.Fill(dTbl);
                }

                // Returned after the lock has been released.
                return dTbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns one device with its area name. The left join keeps a device whose area is
        /// missing, with areaName as DBNull. An unknown id gives an empty table.
        /// </summary>
        public DataTable GetDevice(int i32Device)
        {
            DataTable dTbl = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    dTbl = new DataTable();
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // The parameter is created with an explicit Int32 type, and its value is set
                    // once the text is in place; both are bound only when the command runs.
                    dCmd.Parameters.Add("@deviceID", MySqlDbType.Int32);
                    dCmd.CommandText = @"SELECT                                             
                                            device.deviceid as deviceID,
                                            device.name as deviceName,
                                            device.IPAddress as IPAddress,
                                            device.modbusID as modbusID,
                                            device.description as description,
                                            area.name as areaName
                                        from device left join area on (device.areaID = area.areaid)
                                        WHERE device.deviceID = @deviceID";
                    // Assigned by the parameter's name, after the text is set.
                    dCmd.Parameters["@deviceID"].Value = i32Device;
                    dApt = new MySqlDataAdapter(dCmd);
                    dApt.Fill(dTbl);
                }
                // Returned after the lock has been released.
                return dTbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the access data.
        /// </summary>
        /// <param name="sUser">The user.</param>
        /// <param name="access">The access.</param>
        /// <returns>Function returns true, if access data are available. Else false.</returns>
        public bool GetAccessData(string sUser, ref AccessData access)
        {
            // Unlike most readers, the lock is taken outside the try, so the rethrow below still
            // runs inside the lock.
            lock (Instance)
            {
                try
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    DataTable dTbl = new DataTable();
                    // The name and a new empty area list are written into access before the
                    // lookup. Even a false return leaves access with the name and an empty list,
                    // and any earlier area list is discarded.
                    access.user.sUserName = sUser;
                    access.area = new ArrayList();

                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Exact name match; any case folding depends on the column's collation on the
                    // server.
                    dCmd.CommandText = "SELECT * FROM user WHERE name = @name";
                    dCmd.Parameters.AddWithValue("@name", sUser);
                    dApt = new MySqlDataAdapter(dCmd);
                    dApt.Fill(dTbl);
                    // The adapter is disposed after the fill; the command is kept and reused for
                    // the area query.
                    dApt.Dispose();
                    dCmd.Parameters.Clear();
                    // Only the first row is used; if the name matched more than one row, the rest
                    // are ignored.
                    if (dTbl.Rows.Count > 0)
                    {
                        // The stored password is copied as text; nothing is compared or checked
                        // here.
                        access.user.sPassword = Convert.ToString(dTbl.Rows[0]["password"]);
                        // The access level must fit in a byte, or Convert.ToByte throws
                        // OverflowException.
                        access.user.u8AccessLevel = Convert.ToByte(dTbl.Rows[0]["access"]);
                        access.user.sDescription = Convert.ToString(dTbl.Rows[0]["description"]);
                        // The command is reused for the second query, and its earlier parameter
                        // was cleared above so only @user is bound.
                        dCmd.CommandText = "SELECT * FROM area_user_matrix WHERE user = @user";
                        dCmd.Parameters.AddWithValue("@user", sUser);
                        dApt = new MySqlDataAdapter(dCmd);
                        // Clear removes the user rows but keeps their columns. The next Fill adds
                        // the matrix columns beside them, and only area is read.
                        dTbl.Clear();
                        dApt.Fill(dTbl);
                        dCmd.Parameters.Clear();
                        // A user with no matrix rows keeps the empty list.
                        if (dTbl.Rows.Count > 0)
                        {
                            for (int i = 0; i < dTbl.Rows.Count; i++)
                            {
                                // Area ids are stored as boxed ints in the ArrayList, which is
                                // what GetDeviceOfArea's foreach expects.
                                access.area.Add(Convert.ToInt32(dTbl.Rows[i]["area"]));
                            }
                        }
                        // True means the user exists, even if no area is assigned.
                        return true;
                    }
                    // No user row: the name and the empty list stay in access and the other fields
                    // keep their previous values.
                    return false;
                }
                catch (Exception)
                {
                    // Rethrown while still inside the lock; the lock is released as the exception
                    // leaves the block.
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the devices of several areas, one query per area id.
        /// </summary>
        public DataTable GetDeviceOfArea(ArrayList area)
        {
            lock (Instance)
            {
                try
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    // One table collects the rows of all areas.
                    DataTable dTbl = new DataTable();

                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // One typed parameter is created once, and only its value changes on each
                    // pass.
                    dCmd.Parameters.Add("@areaID", MySqlDbType.Int32);
                    // The foreach casts each ArrayList element to int, so a non-int entry throws
                    // InvalidCastException.
                    foreach (int i in area)
                    {
                        // The text is assigned on every pass but never changes; the left join
                        // keeps devices whose area row is missing.
                        dCmd.CommandText = @"SELECT 
                                            device.deviceid as deviceID,
                                            device.name as deviceName,
                                            device.IPAddress as IPAddress,
                                            device.modbusID as modbusID,
                                            device.description as description,
                                            device.areaID,
                                            area.name as areaName
                                            FROM device left join area on (device.areaID = area.areaid)
                                            WHERE device.areaID = @areaID
                                            ORDER BY deviceID";
                        // Sets the area of this pass before the adapter runs the query.
                        dCmd.Parameters["@areaID"].Value = i;
                        dApt = new MySqlDataAdapter(dCmd);
                        // Each Fill appends to the same table, so the result is the areas' blocks
                        // in list order, each ordered by deviceID. An area listed twice gives its
                        // devices twice, and an empty list returns a table without columns.
                        dApt.Fill(dTbl);
                    }
                    // Returned inside the lock; the lock is released on the way out.
                    return dTbl;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns every column of every user row, the password column included.
        /// </summary>
        public DataTable GetUser()
        {
            try
            {
                // Replaced inside the lock before it is filled.
                DataTable dTbl = new DataTable();
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    dCmd.CommandText = "select * from `user`;";
                    dApt = new MySqlDataAdapter(dCmd);
                    dTbl = new DataTable();
                    dApt.Fill(dTbl);
                }
                // Returned after the lock has been released.
                return dTbl;
            }
            catch (Exception)
            {
                throw;
            }
        }


        //// 
        //// Gets the directory of the open database.
        //// 
        //// <returns>if ok, string with database directory. Otherwise, "".</returns>
        public string GetDataDir()
        {
            // Held for the whole method, including the error dialog below.
            lock (Instance)
            {
                try
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    // Only a failure of the connection check is handled in place; failures of the
                    // query itself reach the outer rethrow.
                    try
                    {
                        // This is the only place where a MySqlException from CheckDBConnection is
                        // caught rather than rethrown.
                        this.CheckDBConnection();
                    }
                    catch (MySqlException exception)
                    {
                        // The dialog text is the fixed hint followed by the driver's message.
                        StringBuilder errorMessage = new StringBuilder();
                        errorMessage.AppendLine("Unable to connect to Database. Please check your Database connection settings or contact the database administrator.");
                        errorMessage.AppendLine();
                        errorMessage.AppendLine("Details:");
                        errorMessage.AppendLine(exception.Message);
                        // Shown while the lock is held, so every other database call waits until
                        // the user closes the dialog.
                        MessageBox.Show(errorMessage.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // A failed connection returns an empty string instead of throwing, the
                        // same result as an empty reply below.
                        return "";
                    }
                    dCmd.Connection = this._connection;
                    // @@datadir is the server's data directory, a path on the server machine that
                    // may not exist on the client's disk.
                    dCmd.CommandText = "select @@datadir;";
                    // The reader is closed on both paths below before the lock is released.
                    MySqlDataReader dReader = dCmd.ExecuteReader();
                    if (dReader.Read())
                    {
                        // GetString throws if the variable is NULL; the server normally reports a
                        // path.
                        string sDataDir = dReader.GetString(0);
                        dReader.Close();
                        return sDataDir;
                    }
                    else
                    {
                        dReader.Close();
                        // Reached only if the server returns no row.
                        return string.Empty;
                    }                   
                }
                catch (Exception)
                {
                    // Passed on unchanged, still inside the lock.
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the server's estimate of the average row length, in bytes, of the data table in
        /// the named schema.
        /// </summary>
        public int GetAverageDataLength(string strDatabaseName)
        {
            // Locks the shared connection for this one read.
            lock (Instance)
            {
                try
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    // Reconnects if needed; the command is bound afterwards.
                    this.CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // information_schema queries can be slow on large servers, so no timeout is
                    // set.
                    dCmd.CommandTimeout = 0;
                    // The table name is fixed to data, and the schema is bound as a parameter.
                    dCmd.CommandText = "SELECT AVG_ROW_LENGTH FROM information_schema.tables " +
                                        "where table_schema = @databaseName and `TABLE_NAME` = 'data'; ";
                    dCmd.Parameters.AddWithValue("@databaseName", strDatabaseName);
                    MySqlDataReader dReader = dCmd.ExecuteReader();
                    // An unknown schema or a schema without a data table returns no row and
                    // therefore 0.
                    if (dReader.Read())
                    {
                        // GetInt32 converts the server's unsigned length; a value above int range
                        // would fail in the conversion.
                        int Data = dReader.GetInt32(0);
                        dReader.Close();
                        return Data;
                    }

                    dReader.Close();
                    // Zero stands for both no data table and a missing schema.
                    return 0;
                }
                catch (Exception)
                {
                    // Passed on unchanged, still inside the lock.
                    throw;
                }
            }
        }

        /// <summary>
        /// Fills the average sample count per day and the number of days with data. The return
        /// value is 0 when a result row was read and 1 otherwise.
        /// </summary>
        public int GetDataAverageAndCountPerDay(bool xIsLocalDB, ref int i32AverageCountPerDay, ref int i32Days)
        {
            // Locks the shared connection for this query, which may run long.
            lock (Instance)
            {
                try
                {
                    // The starting value is always overwritten by one of the two branches below.
                    int timeout = 1;
                    // CommandTimeout is in seconds: a local server gets 0, no limit, and a remote
                    // one 5000 seconds, about 83 minutes.
                    if(xIsLocalDB)
                    {
                        timeout = 0;
                    }
                    else
                    {
                        timeout = 5000;
                    }
                    MySqlCommand dCmd = new MySqlCommand();
                    this.CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Set before execution, so it applies to this one statement only.
                    dCmd.CommandTimeout = timeout;
                    // Dividing ticks by 864000000000, the number of ticks in one day (10,000,000
                    // per second times 86,400), puts each sample into a one-day bucket. The inner
                    // query counts samples per bucket, and the outer one averages those counts and
                    // counts the buckets. For example, days with 100, 200 and 300 samples give
                    // average 200 and count 3.
                    dCmd.CommandText = "select avg(t) as average, count(t) count from " +
                                       "( select count(*) as t " +
                                       " from data group by cast((timestamp/864000000000) as unsigned)) AS DataPerDay;";
                    MySqlDataReader dReader = dCmd.ExecuteReader();
                    // Aggregates always yield one row, so the fallback return of 1 is reached only
                    // if Read does not advance.
                    if (dReader.Read())
                    {
                        int ordAverage = dReader.GetOrdinal("average");
                        // With an empty data table the average is DBNull and its ref argument
                        // keeps the caller's value, while count reads 0.
                        if (!dReader.IsDBNull(ordAverage))
                        {
                            // The average is read by column name; a fractional average is
                            // converted to an int here.
                            i32AverageCountPerDay = dReader.GetInt32("average");
                        }
                        int ordCount = dReader.GetOrdinal("count");
                        if (!dReader.IsDBNull(ordCount))
                        {
                            // The number of day buckets, read as an int.
                            i32Days = dReader.GetInt32("count");
                        }
                        dReader.Close();                        
                        // Zero means the query answered, even if both results are empty.
                        return 0;
                    }

                    dReader.Close();
                    // One means no row came back at all.
                    return 1;
                }
                catch (Exception)
                {
                    // Passed on unchanged, still inside the lock.
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns every alarm text id together with the text in one culture.
        /// </summary>
        public DataTable GetAlarmText(string culture)
        {
            DataTable dTblReturn = new DataTable();
            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();

                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // A column name can't be a bound parameter, so the culture goes into the SQL
                    // as a backtick-quoted identifier after EscapeIdentifier has doubled any
                    // backticks. An unknown culture makes MySQL reject the query with an
                    // unknown-column error.
                    dCmd.CommandText = string.Format("SELECT `alarmTextID`, `{0}` FROM `alarmdef`;", EscapeIdentifier(culture));
                    dApt = new MySqlDataAdapter(dCmd);
                    dTblReturn = new DataTable();
                    // Column 0 is alarmTextID and column 1 the text, named after the culture.
                    dApt.Fill(dTblReturn);
                }
                // Returned after the lock has been released.
                return dTblReturn;
            }
            catch (InvalidOperationException)
            {
                // This rethrow and the general one below behave the same.
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns one alarm text in one culture, or an empty string.
        /// </summary>
        public string GetAlarmText(int _i32AlarmID, string culture)
        {
            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // The culture is inserted as an escaped identifier, as in the overload above,
                    // and the id is bound as a parameter.
                    dCmd.CommandText = string.Format("SELECT `alarmTextID`, `{0}` FROM `alarmdef` WHERE alarmTextID = @alarmID;", EscapeIdentifier(culture));
                    dCmd.Parameters.AddWithValue("@alarmID", _i32AlarmID);

                    MySqlDataReader dReader = dCmd.ExecuteReader();
                    // Reads at most the first row; alarmTextID is the key, so only one can match.
                    if (dReader.Read())
                    {
                        // Column 1 is the culture's text. A NULL, such as a text never translated
                        // into this culture, becomes an empty string, so a missing translation and
                        // a missing id look the same to the caller.
                        string resultString = dReader.IsDBNull(1) ? string.Empty : dReader.GetString(1);
                        // Closed before returning so the shared connection has no open reader.
                        dReader.Close();
                        return resultString;
                    }

                    dReader.Close();
                    // An unknown id also returns empty.
                    return string.Empty;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the whole alarmdef table: the id plus one column per culture.
        /// </summary>
        public DataTable GetAlarmText()
        {
            DataTable dTblReturn = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();

                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // The columns come in table order and change whenever a culture is added or
                    // removed.
                    dCmd.CommandText = "SELECT* FROM `alarmdef`;";
                    dApt = new MySqlDataAdapter(dCmd);
                    dTblReturn = new DataTable();
                    dApt.Fill(dTblReturn);
                }
                // Returned after the lock has been released.
                return dTblReturn;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The cultures are exactly the non-id columns of alarmdef. For example, columns
        /// alarmTextID, de and en give the list de, en.
        /// </summary>
        public List<string> GetAlarmdefCulture()
        {
            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();

                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // SHOW COLUMNS lists the columns in table order, with the name in the Field
                    // column.
                    dCmd.CommandText = "SHOW COLUMNS FROM `alarmdef`;;";
                    dApt = new MySqlDataAdapter(dCmd);
                    DataTable dTbl = new DataTable();
                    dApt.Fill(dTbl);

                    List<string> list = new List<string>();
                    foreach (DataRow drCulture in dTbl.Rows)
                    {
                        // Each Field value is a column name, and every column except the id is one
                        // culture.
                        string sCulture = drCulture["Field"].ToString();
                        // The comparison is exact and case-sensitive, so only the id column
                        // spelled this way is skipped.
                        if (sCulture != "alarmTextID")
                        {
                            list.Add(sCulture);
                        }
                    }
                    // Returned from inside the lock; the lock is released on the way out.
                    return list;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the alarm history visible to one user, with texts in one culture, oldest first.
        /// </summary>
        public DataTable GetAlarm(string sCulture, string sUserName)
        {
            DataTable dTblReturn = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();

                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;

                    // The SQL is assembled in pieces so the culture column can be put in as an
                    // escaped identifier.
                    StringBuilder sbCmd = new StringBuilder();
                    sbCmd.Append("SELECT ");
                    sbCmd.Append("`alarm`.`alarmID`, ");
                    // The aliases with spaces become the DataTable's column names, so display code
                    // reads them as written, such as Time Set.
                    sbCmd.Append("`alarm`.`time_set` AS 'Time Set', ");
                    sbCmd.Append("`alarm`.`time_reset` AS 'Time Reset', ");
                    sbCmd.Append("`alarm`.`time_quit` AS 'Time Quit', ");
                    sbCmd.Append("`alarm`.`user` AS 'User Name', ");
                    // TIMEDIFF yields NULL when either time is NULL, so alarms without a quit time
                    // have an empty Duration.
                    sbCmd.Append("timediff(`alarm`.`time_quit`,`alarm`.`time_set`) as Duration, ");
                    sbCmd.Append("`area`.`name` AS 'Area Name', ");
                    sbCmd.Append("`device`.`name` AS 'Device Name', ");
                    sbCmd.Append("`device`.`ModbusID` AS 'Modbus ID', ");
                    sbCmd.Append("`value`.`name` AS 'Value Name', ");
                    // The culture goes in as a backtick-quoted name after its inner backticks are
                    // doubled.
                    sbCmd.Append("`alarmdef`.`");
                    sbCmd.Append(EscapeIdentifier(sCulture));
                    sbCmd.Append("` AS 'Alarm Text' ");
                    // A comma-less JOIN chain with all conditions in one ON clause acts as an
                    // inner join of the six tables. An alarm appears once for each matrix row that
                    // links the user to its area.
                    sbCmd.Append("FROM `alarm` JOIN `area_user_matrix` JOIN `value` JOIN  `device` JOIN `area` JOIN `alarmdef` ");
                    // Alarm kind 1 picks the value's alarm2 text, and every other kind the alarm1
                    // text.
                    sbCmd.Append("ON `area`.`AreaID` = `area_user_matrix`.`area` AND" +
                             "`alarm`.`ValueID` = `value`.`ValueID` AND " +
                             "`value`.`deviceID` = `device`.`deviceID` AND " +
                             "`device`.`AreaID` = `area`.`AreaID` AND" +
                             "`alarmdef`.`alarmtextid` = if(`alarm`.`alarmkind` = 1, `value`.`alarm2_txt`, `value`.`alarm1_txt`) ");
                    // Only areas linked to this user in area_user_matrix contribute rows; the name
                    // is bound, not inserted into the text.
                    sbCmd.Append("WHERE area_user_matrix.user = @userName ");
                    // Sorted by time_set ascending, oldest alarm first.
                    sbCmd.Append("ORDER BY `alarm`.`time_set`;");
                    dCmd.CommandText = sbCmd.ToString();
                    // Bound by name, so the user name needs no escaping.
                    dCmd.Parameters.AddWithValue("@userName", sUserName);
                    dApt = new MySqlDataAdapter(dCmd);
                    dTblReturn = new DataTable();
                    dApt.Fill(dTblReturn);
                }
                // Returned after the lock has been released.
                return dTblReturn;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the active alarms visible to one user, newest first.
        /// </summary>
        public DataTable GetAlarmAct(string sCulture, string sUserName)
        {
            DataTable dTblReturn = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();

                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // The same join as GetAlarm but over alarm_act and without Duration, sorted by
                    // time_set descending. The culture column is escaped and concatenated in the
                    // same way.
                    dCmd.CommandText = "SELECT `alarm_act`.`alarmID`, `alarm_act`.`time_set` AS 'Time Set', `alarm_act`.`time_reset` AS 'Time Reset', `alarm_act`.`time_quit` AS 'Time Quit', `alarm_act`.`user` AS 'User Name', `area`.`name` AS 'Area Name', `device`.`name` AS 'Device Name', `device`.`ModbusID` AS 'Modbus ID', `value`.`name` AS 'Value Name', `alarmdef`.`" + EscapeIdentifier(sCulture) + "` AS 'Alarm Text' FROM `alarm_act` JOIN `area_user_matrix` JOIN `value` JOIN  `device` JOIN `area` JOIN `alarmdef` ON `area`.`AreaID` = `area_user_matrix`.`area` AND"+
                         "`alarm_act`.`ValueID` = `value`.`ValueID` AND " +
                         "`value`.`deviceID` = `device`.`deviceID` AND " +
                         "`device`.`AreaID` = `area`.`AreaID` AND" +
                         "`alarmdef`.`alarmtextid` = if(`alarm_act`.`alarmkind` = 1, `value`.`alarm2_txt`, `value`.`alarm1_txt`) WHERE area_user_matrix.user = @userName ORDER BY `alarm_act`.`time_set` DESC;";
                    // Only the user name is a bound parameter.
                    dCmd.Parameters.AddWithValue("@userName", sUserName);
                    dApt = new MySqlDataAdapter(dCmd);
                    dTblReturn = new DataTable();
                    dApt.Fill(dTblReturn);
                }
                // Returned after the lock has been released.
                return dTblReturn;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets all devices including area name.
        /// </summary>
        /// <returns>Returns a complete device list with the name of the associated area.</returns>
        public DataTable GetDeviceWithAreaName()
        {
            // Replaced inside the lock before it is filled.
            DataTable dTbl = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();

                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // The left join keeps devices without a matching area, whose areaName is then
                    // DBNull. Typ is included so callers can tell device types apart.
                    dCmd.CommandText = @"select 
                                            device.deviceid as deviceID,
                                            device.name as deviceName,
                                            device.IPAddress as IPAddress,
                                            device.modbusID as modbusID,
                                            device.description as description,
                                            device.Typ as Typ,
                                            area.name as areaName
                                        from device left join area on (device.areaID = area.areaid);";
                    dApt = new MySqlDataAdapter(dCmd);
                    dTbl = new DataTable();
                    dApt.Fill(dTbl);
                }
                // Returned after the lock has been released.
                return dTbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same list as the overload above, limited to devices of one type.
        /// </summary>
        public DataTable GetDeviceWithAreaName(E_DEV_TYP eTyp)
        {
            DataTable dTbl = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();

                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // The same left join, with device.Typ compared to the bound type.
                    dCmd.CommandText = @"select 
                                            device.deviceid as deviceID,
                                            device.name as deviceName,
                                            device.IPAddress as IPAddress,
                                            device.modbusID as modbusID,
                                            device.description as description,
                                            device.Typ as Typ,
                                            area.name as areaName
                                        from device left join area on (device.areaID = area.areaid) 
                                        where device.Typ = @Typ;";

                    // The enum goes in directly as the parameter value.
                    dCmd.Parameters.AddWithValue("@Typ", eTyp);
                    dApt = new MySqlDataAdapter(dCmd);
                    dTbl = new DataTable();
                    dApt.Fill(dTbl);
                }
                // Returned after the lock has been released.
                return dTbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        
        /// <summary>
        /// Gets all user from column "Area" for a specific area.
        /// </summary>
        /// <param name="i32AreaID">The area identifier.</param>
        /// <returns>Table with the available users.</returns>
        public DataTable GetUserByArea(Int32 i32AreaID)
        {
            // Replaced inside the lock before it is filled.
            DataTable dTbl = new DataTable();
            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Users linked to one area through area_user_matrix. The join on user.name
                    // drops matrix entries whose user no longer exists in user.
                    dCmd.CommandText = "select `user`.`name`, `user`.`description`" +
                    "from `area` join `area_user_matrix` join `user` " +
                    " on `area`.`areaID` = `area_user_matrix`.`area` and `area_user_matrix`.`user` = `user`.`name` " +
                                "where `area`.`areaID` = @areaID;";
                    dCmd.Parameters.AddWithValue("@areaID", i32AreaID);
                    dApt = new MySqlDataAdapter(dCmd);
                    dTbl = new DataTable();
                    // Only name and description are returned; passwords are not selected.
                    dApt.Fill(dTbl);
                }
                // Returned after the lock has been released.
                return dTbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public DataTable GetAreaByUser(string sUserName)
        {
            // Replaced inside the lock before it is filled.
            DataTable dTbl = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Full area rows for every area linked to the user. A user with no links, or
                    // an unknown name, gives an empty table.
                    dCmd.CommandText = "select `area`.* " +
                                        "from `area` join `area_user_matrix` join `user` " +
                                        " on `area`.`areaID` = `area_user_matrix`.`area` and `area_user_matrix`.`user` = `user`.`name` " +
                                            "where `user`.`name` = @userName;";
                    dCmd.Parameters.AddWithValue("@userName", sUserName);
                    dApt = new MySqlDataAdapter(dCmd);
                    dTbl = new DataTable();
                    dApt.Fill(dTbl);
                }
                // Returned after the lock has been released.
                return dTbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Asks the database directly rather than using the access.area list filled by
        /// GetAccessData, so links added or removed since that call are taken into account. Only
        /// access.user.sUserName is read.
        /// </summary>
        public bool GetIsAccessibleArea(AccessData access, int i32AreaID)
        {
            lock (Instance)
            {
                MySqlCommand dCmd = new MySqlCommand();
                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                dCmd.Connection = this._connection;
                // Returns a row only if the user is linked to this exact area.
                dCmd.CommandText = "select `area`.`areaID`" +
                                    "from `area` join `area_user_matrix` join `user` " +
                                    "on `area`.`areaID` = `area_user_matrix`.`area` and `area_user_matrix`.`user` = `user`.`name` " +
                                    "where `user`.`name` = @userName and area.areaID = @areaID;";
                dCmd.Parameters.AddWithValue("@areaID", i32AreaID);
                dCmd.Parameters.AddWithValue("@userName", access.user.sUserName);
                MySqlDataReader dReader = dCmd.ExecuteReader();
                // Any row means access; the row's content is not read.
                if (dReader.Read())
                {
                    // Closed before returning so the shared connection is free.
                    dReader.Close();
                    return true;
                }

                dReader.Close();
                // False also covers an unknown user name.
                return false;
            }
        }

        /// <summary>
        /// Counts the stored samples of one value between two inclusive tick bounds. It takes no
        /// lock itself: GetDataRange calls it inside lock(Instance), and any other caller must do
        /// the same, because it uses the shared connection.
        /// </summary>
        private int GetRangeCount(int i32ValueID, DateTime start, DateTime end)
        {
            try
            {
                MySqlCommand dCmd = new MySqlCommand();
                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                dCmd.Connection = this._connection;
                // No limit, since counting a long range of a large data table can take a while.
                dCmd.CommandTimeout = 0;
                // The same range test as the data queries, so the count matches the rows that
                // GetDataRange would fetch.
                dCmd.CommandText = "SELECT count(*) FROM `data` WHERE `data`.`timestamp` >= @start AND `data`.`timestamp` <= @end AND `data`.`valueID` = @valueID ;";
                dCmd.Parameters.AddWithValue("@start", start.Ticks);
                dCmd.Parameters.AddWithValue("@end", end.Ticks);
                dCmd.Parameters.AddWithValue("@valueID", i32ValueID);
                // COUNT(*) always yields one row.
                MySqlDataReader dReader = dCmd.ExecuteReader();
                if (dReader.Read())
                {
                    int i32Count = dReader.GetInt32(0);
                    // Closed before returning so the shared connection is free.
                    dReader.Close();
                    return i32Count;
                }

                dReader.Close();
                // Reached only if Read does not advance.
                return 0;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the samples of one value for a chart about i32Width points wide. If the range
        /// holds no more samples than that, the raw rows are returned; otherwise one averaged row
        /// per time bucket. xIsGrouped tells the caller which form came back, since grouped
        /// timestamps are averages rather than real sample times.
        /// </summary>
        public DataTable GetDataRange(int i32ValueID, DateTime start, DateTime end, int i32Width, out bool xIsGrouped)
        {
            try
            {
                // Assigned inside the lock just below and read after it is released.
                int i32Count;
                // The count is taken under its own lock, which is released before the query below
                // takes it again.
                lock (Instance) { i32Count = GetRangeCount(i32ValueID, start, end); }
                // For example, 500 samples with a width of 800 take the raw path, while 5000
                // samples with a width of 800 are grouped.
                if (i32Count <= i32Width) // do not group a small amount of results
                {
                    xIsGrouped = false;
                    // The private overload locks again by itself, so no lock is held across the
                    // call here.
                    return this.GetDataRange(i32ValueID, start, end);
                }

                // A range whose end lies before its start gives a negative span.
                TimeSpan tsRange = end - start;
                // Bucket size in ticks is the span divided by the width, with integer division
                // dropping the remainder. A one-day span of 864,000,000,000 ticks over 800 points
                // gives 1,080,000,000 ticks, or 108 seconds. A width of 0 with at least one sample
                // throws DivideByZeroException here.
                long lStepSize = tsRange.Ticks / i32Width;
                // The lock is taken again only for the grouped query.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    // No limit, since the grouped query reads every sample in the range.
                    dCmd.CommandTimeout = 0;
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Rows are grouped by timestamp divided by the step and cast to an integer, so
                    // buckets align to multiples of the step counted from tick zero, not to start,
                    // and the first and last buckets may be partial. Each row carries the mean
                    // timestamp and value, the largest maxValue and smallest minValue, and alarm
                    // flags averaged and cast. The column names match the raw overload.
                    dCmd.CommandText = "SELECT cast((avg(`data`.`timestamp`))as unsigned) as Timestamp, `area`.`name` as 'Area Name', `device`.`name` as 'Device Name', `device`.`IPAddress` as `IPAddress`, `device`.`ModbusID` as 'Modbus ID', `data`.`valueID` as 'Value ID', `value`.`Name` as 'Value Name', avg(`data`.`value`) as Value, max(`data`.`maxValue`) as 'Max Value', min(`data`.`minValue`) as 'Min Value', `value`.`unit` as unitID, cast(avg(`data`.`isAlarm1`) as unsigned) as isAlarm1, cast(avg(`data`.`isAlarm2`) as unsigned) as isAlarm2 FROM `data` JOIN `area` JOIN `device` JOIN `value` ON `data`.`valueID` = `value`.`ValueID` AND `value`.`deviceID` = `device`.`deviceID` AND `device`.`areaID` = `area`.`areaID` WHERE `data`.`timestamp` >= @start AND `data`.`timestamp` <= @end AND `data`.`valueID` = @valueID group by cast((timestamp/@t) as unsigned);";
                    dCmd.Parameters.AddWithValue("@start", start.Ticks);
                    dCmd.Parameters.AddWithValue("@end", end.Ticks);
                    dCmd.Parameters.AddWithValue("@valueID", i32ValueID);
                    // The bucket size is bound as the parameter the server divides each timestamp
                    // by.
                    dCmd.Parameters.AddWithValue("@t", lStepSize);
                    dApt = new MySqlDataAdapter(dCmd);
                    DataTable dTbl = new DataTable();
                    // Grouped rows come in the server's order, since the query has no ORDER BY.
                    dApt.Fill(dTbl);
                    // Set only once the fill has succeeded; an exception leaves the out value
                    // unset.
                    xIsGrouped = true;
                    return dTbl;
                }
            }
            catch (Exception)
            {
                // Passed on unchanged.
                throw;
            }
        }

        /// <summary>
        /// Returns the raw samples of one value between inclusive tick bounds, with area, device
        /// and value labels, in server order. The column names are the same as in the grouped
        /// query, so callers can read both forms the same way.
        /// </summary>
        private DataTable GetDataRange(int i32ValueID, DateTime start, DateTime end)
        {
            // Takes the lock again, because the public overload does not hold it when it calls
            // this method.
            lock (Instance)
            {
                try
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();

                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Inner joins drop samples whose value, device or area row is missing.
                    dCmd.CommandText = "SELECT `data`.`timestamp` as Timestamp, `area`.`name` as 'Area Name', `device`.`name` as 'Device Name', `device`.`IPAddress` as `IPAddress`, `device`.`ModbusID` as 'Modbus ID', `data`.`valueID` as 'Value ID', `value`.`Name` as 'Value Name', `data`.`value` as Value, `data`.`maxValue` as 'Max Value', `data`.`minValue` as 'Min Value', `value`.`unit` as unitID, `data`.`isAlarm1` as isAlarm1, `data`.`isAlarm2` as isAlarm2 FROM `data` JOIN `area` JOIN `device` JOIN `value` ON `data`.`valueID` = `value`.`ValueID` AND `value`.`deviceID` = `device`.`deviceID` AND `device`.`areaID` = `area`.`areaID` WHERE `data`.`timestamp` >= @start AND `data`.`timestamp` <= @end AND `data`.`valueID` = @valueID; ";
                    dCmd.Parameters.AddWithValue("@start", start.Ticks);
                    dCmd.Parameters.AddWithValue("@end", end.Ticks);
                    dCmd.Parameters.AddWithValue("@valueID", i32ValueID);
                    dApt = new MySqlDataAdapter(dCmd);
                    DataTable dTbl = new DataTable();
                    // The Timestamp column holds raw ticks.
                    dApt.Fill(dTbl);
                    return dTbl;
                }
                catch (Exception)
                {
                    // Rethrown inside the lock; the lock is released as the exception leaves the
                    // block.
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets the statistic data.
        /// </summary>
        /// <returns>Function returns the available data for statistics.</returns>
        public DataTable GetStatisticData()
        {
            // Replaced inside the lock before it is filled.
            DataTable dTbl = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // statistics is returned whole, with whatever columns the schema defines.
                    dCmd.CommandText = "SELECT * from statistics;";
                    dApt = new MySqlDataAdapter(dCmd);
                    dTbl = new DataTable();
                    dApt.Fill(dTbl);
                }
                // Returned after the lock has been released.
                return dTbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the analysis data.
        /// </summary>
        /// <returns>Function returns the available analysis data.</returns>
        public DataTable GetAnalysisData()
        {
            // Replaced inside the lock before it is filled.
            DataTable dTbl = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // The column layout is the one createTableAnalysis defines, plus chname where
                    // UpdateDbV1_1 added it.
                    dCmd.CommandText = "SELECT * FROM `analysis`;";
                    dApt = new MySqlDataAdapter(dCmd);
                    dTbl = new DataTable();
                    dApt.Fill(dTbl);
                }

                // Returned after the lock has been released.
                return dTbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns all mail recipients.
        /// </summary>
        public DataTable GetMailRecipients()
        {
            DataTable dTbl = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();

                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Sorted by culture, so recipients who get the same alarm language come next
                    // to each other.
                    dCmd.CommandText = "SELECT * FROM mailrecipients ORDER BY alarmTextCulture";
                    dApt = new MySqlDataAdapter(dCmd);
                    dTbl = new DataTable();
                    dApt.Fill(dTbl);
                }
                // Returned after the lock has been released.
                return dTbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns all SMS recipients, sorted like the mail list.
        /// </summary>
        public DataTable GetSmsRecipients()
        {
            DataTable dTbl = new DataTable();
            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Sorted by culture, like GetMailRecipients.
                    dCmd.CommandText = "SELECT * FROM smsrecipients ORDER BY alarmTextCulture";
                    dApt = new MySqlDataAdapter(dCmd);
                    dTbl = new DataTable();
                    dApt.Fill(dTbl);
                }
                // Returned after the lock has been released.
                return dTbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the logged server errors, newest first, with display column names.
        /// </summary>
        public DataTable GetServerMessages()
        {
            DataTable dTbl = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();

                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // The aliases with spaces become the DataTable's column names; the rows are
                    // the entries InsertServerError keeps after its pruning call.
                    dCmd.CommandText = "SELECT `servererror`.`ErrorID` as 'Error ID', `servererror`.`time_set` as 'Time Set', " +
                                       "`servererror`.`ErrorKind` as 'Error Kind', `servererror`.`ErrorMessage` as 'Error Message' " +
                                       "FROM `servererror` ORDER BY `time_set` DESC;";
                    dApt = new MySqlDataAdapter(dCmd);
                    dTbl = new DataTable();
                    dApt.Fill(dTbl);
                }
                // Returned after the lock has been released.
                return dTbl;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //// <summary>
        //// gets a global configuration parameter.
        //// </summary>
        //// <param name="sParam">parameter name.</param>
        //// <returns>Function returns database configuration parameter, if found else an empty string.</returns>
        public string GetConfigParam(string sParam)
        {
            // There is no try here; any failure propagates straight out of the lock.
            lock (Instance)
            {
                // Stays false when config is missing, and the method then returns an empty string
                // without querying it.
                bool xTableFound = false;
                MySqlCommand dCmd = new MySqlCommand();
                MySqlDataAdapter dApt = new MySqlDataAdapter();
                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                dCmd.Connection = this._connection;
                dCmd.Parameters.Clear();
                // Looks for config first, because on a schema older than the versioning the SELECT
                // below would fail. UpdateDb relies on the empty result to start the first
                // migration.
                dCmd.CommandText = "SHOW TABLES;";
                dApt = new MySqlDataAdapter(dCmd);
                DataTable dTblTables = new DataTable();
                dApt.Fill(dTblTables);
                // The loop stops at the first match.
                foreach (DataRow drTables in dTblTables.Rows)
                {
                    // The table name is compared exactly and case-sensitively.
                    if (drTables[0].ToString() == "config")
                    {
                        xTableFound = true;
                        break;
                    }
                }

                if (xTableFound)
                {
                    dCmd.Parameters.Clear();
                    // LIKE is used rather than =, so % and _ in sParam act as wildcards. The
                    // underscore in DB_VERSION matches any single character, and the first
                    // matching row wins.
                    dCmd.CommandText = "SELECT `config`.`value` FROM `config` WHERE `config`.`param` LIKE @ParamName;";
                    dCmd.Parameters.AddWithValue("@ParamName", sParam);
                    dApt = new MySqlDataAdapter(dCmd);
                    DataTable dtConfigValue = new DataTable();
                    // Only the first cell of the first row is used.
                    dApt.Fill(dtConfigValue);
                    string strValue;
                    // A DBNull value turns into an empty string through ToString, so a NULL
                    // DB_VERSION also starts UpdateDbV1_0.
                    if (dtConfigValue.Rows.Count > 0 && dtConfigValue.Columns.Count > 0)
                    {
                        strValue = dtConfigValue.Rows[0][0].ToString();
                    }
                    else
                    {
                        strValue = string.Empty;
                    }
                    return strValue;
                }
                // Returned when config is missing.
                return string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Gets all the available consumption values from the database.
        /// </summary>
        /// <param name="access">Combined access data.</param>
        /// <returns>Returns all consumption values as data table.</returns>
        public DataTable GetConsuptionValues(AccessData access)
        {
            // The whole method runs under one lock with no try, so any failure propagates after
            // the lock is released.
            lock (Instance)
            {
                MySqlCommand dCmd = new MySqlCommand();
                MySqlDataAdapter dApt = new MySqlDataAdapter();
                // Holds the distinct channels that drive the first pass.
                DataTable dTbl = new DataTable();
                // Receives every first-pass and second-pass fill. Its running row counts decide
                // which rows reach _view1 and _view.
                DataTable dTblConsumptionValues = new DataTable();
                // Gathers the rows of channels whose first-pass query added fewer than two rows.
                DataTable _view1 = new DataTable();
                // The threshold: below two rows in the first pass, and below four in the second.
                int i32Counter = 2;
                // The table that is returned.
                DataTable _view = new DataTable();

                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                dCmd.Connection = this._connection;
                dCmd.Parameters.Clear();
                // Distinct channel numbers over all values, across all devices.
                dCmd.CommandText = "SELECT DISTINCT `value`.`channel` from `value`;";
                dApt = new MySqlDataAdapter(dCmd);
                dApt.Fill(dTbl);

                dCmd.Parameters.Clear();
                // The row count is read here but not used later.
                int i32RowCount = dTbl.Rows.Count;

                // For each channel, values on that channel in one of eight total-quantity units
                // are added to dTblConsumptionValues.
                foreach (DataRow reader in dTbl.Rows)
                {
                    dCmd.Parameters.Clear();
                    // Filters on channel only, not on device, so one pass spans every device that
                    // uses the channel.
                    dCmd.CommandText =
                        "SELECT `area`.`AreaID` as `areaID`, `area`.`name` as `areaName`, " +
                        "`device`.`deviceid` as deviceID, `device`.name as deviceName, `device`.`IPAddress` as IPAddress, " +
                        "`device`.`modbusID` as modbusID, `device`.`description` as description, `device`.`Typ` as Typ, " +
                        "`value`.`ValueID` as valueID, `value`.`name` as valueName, `value`.`unit` as unit, " +
                        "`value`.`unitnam` as unitnam, `value`.`channel` as channel, " +
                        "`value`.`chname` as chname " +
                        "FROM `device` JOIN `area` JOIN `value` " +
                        "ON `value`.`deviceID` = `device`.`deviceID` AND `area`.`AreaID` = `device`.`AreaID` " +
                        "WHERE `value`.`channel` = @channel AND " + "((`value`.`unit` = @unit1 ) OR " +
                        "(`value`.`unit` = @unit2 ) OR " +
                        "(`value`.`unit` = @unit3 ) OR " +
                        "(`value`.`unit` = @unit4 ) OR " +
                        "(`value`.`unit` = @unit5 ) OR " +
                        "(`value`.`unit` = @unit6 ) OR " +
                        "(`value`.`unit` = @unit7 ) OR " +
                        "(`value`.`unit` = @unit8 )); ";
                    // Taken from the distinct-channel row of this pass.
                    dCmd.Parameters.AddWithValue("@channel", reader["channel"]);
                    // The eight total units: cubic metres, litres, cubic feet, their normal
                    // variants, kilograms and kilowatt-hours.
                    dCmd.Parameters.AddWithValue("@unit1", E_UNIT_IDX.UNIT_IDX_QUBICMETRE);
                    dCmd.Parameters.AddWithValue("@unit2", E_UNIT_IDX.UNIT_IDX_LITRE);
                    dCmd.Parameters.AddWithValue("@unit3", E_UNIT_IDX.UNIT_IDX_CUBICFEET);
                    dCmd.Parameters.AddWithValue("@unit4", E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICMETRE);
                    dCmd.Parameters.AddWithValue("@unit5", E_UNIT_IDX.UNIT_IDX_NORMAL_LITRE);
                    dCmd.Parameters.AddWithValue("@unit6", E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICFEET);
                    dCmd.Parameters.AddWithValue("@unit7", E_UNIT_IDX.UNIT_IDX_KILOGRAM);
                    dCmd.Parameters.AddWithValue("@unit8", E_UNIT_IDX.UNIT_IDX_KILOWATTS_HOUR);

                    // A new adapter wraps the command with this pass's parameters.
                    dApt = new MySqlDataAdapter(dCmd);
                    // Fill returns the number of rows added by this call. Fewer than two means the
                    // channel has at most one total value, and the same query then runs again into
                    // _view1.
                    if (dApt.Fill(dTblConsumptionValues) < i32Counter)
                    {
                        //if first fill do not find the needed datarow, try to find a different with same AreaID
                        dApt.Fill(_view1);
                    }
                }
                // Second pass, once per row in _view1. The match widens to that row's own unit
                // plus the rate units that belong to it.
                foreach (DataRow reader in _view1.Rows)
                {
                    // The first-pass parameters are removed before this pass binds its own.
                    dCmd.Parameters.Clear();
                    // A shared prefix; each case below adds its own closing condition.
                    string strCommandText1 =
                        "SELECT `area`.`AreaID` as `areaID`, `area`.`name` as `areaName`, " +
                        "`device`.`deviceid` as deviceID, `device`.name as deviceName, `device`.`IPAddress` as IPAddress, " +
                        "`device`.`modbusID` as modbusID, `device`.`description` as description, `device`.`Typ` as Typ, " +
                        "`value`.`ValueID` as valueID, `value`.`name` as valueName, `value`.`unit` as unit, " +
                        "`value`.`unitnam` as unitnam, `value`.`channel` as channel, " +
                        "`value`.`chname` as chname " +
                        "FROM `device` JOIN `area` JOIN `value` " +
                        "ON `value`.`deviceID` = `device`.`deviceID` AND `area`.`AreaID` = `device`.`AreaID` " +
                        "WHERE `value`.`channel` = @channel AND (";
                    dCmd.Parameters.AddWithValue("@channel", reader["channel"]);
                    // The row's own unit is matched through @unitValue alongside the rate units.
                    dCmd.Parameters.AddWithValue("@unitValue", reader["unit"]);
                    string strCommandText2;

                    // add units specific to measuring medium  
                    switch (Convert.ToByte(reader["unit"]))
                    {
                        case ((byte)E_UNIT_IDX.UNIT_IDX_QUBICMETRE):
                            // Cubic metres are paired with their per-hour and per-minute rates.
                            strCommandText2 = "(`value`.`unit` = @unit11 OR `value`.`unit` = @unit12 OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit11", E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR);
                            dCmd.Parameters.AddWithValue("@unit12", E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_MINUTE);
                            break;
                        case ((byte)E_UNIT_IDX.UNIT_IDX_LITRE):
                            // Litres are paired with their per-second and per-minute rates.
                            strCommandText2 = "(`value`.`unit` = @unit21 OR `value`.`unit` = @unit22 OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit21", E_UNIT_IDX.UNIT_IDX_LITRE_PER_SECOND);
                            dCmd.Parameters.AddWithValue("@unit22", E_UNIT_IDX.UNIT_IDX_LITRE_PER_MINUTE);
                            break;
                        case ((byte)E_UNIT_IDX.UNIT_IDX_CUBICFEET):
                            // Cubic feet have one rate unit, per minute.
                            strCommandText2 = "(`value`.`unit` = @unit31 OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit31", E_UNIT_IDX.UNIT_IDX_CUBICFEET_PER_MINUTE);
                            break;
                        case ((byte)E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICMETRE):
                            // Normal cubic metres are paired with their per-minute and per-hour
                            // rates.
                            strCommandText2 = "(`value`.`unit` = @unit41 OR `value`.`unit` = @unit42 OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit41", E_UNIT_IDX.UNIT_IDX_NORMAL_QUBICMETRES_PER_MINUTE);
                            dCmd.Parameters.AddWithValue("@unit42", E_UNIT_IDX.UNIT_IDX_NORMAL_QUBICMETRES_PER_HOUR);
                            break;
                        case ((byte)E_UNIT_IDX.UNIT_IDX_NORMAL_LITRE):
                            // Normal litres are paired with their per-second and per-minute rates.
                            strCommandText2 = "(`value`.`unit` = @unit51 OR `value`.`unit` = @unit52 OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit51", E_UNIT_IDX.UNIT_IDX_NORMAL_LITRES_PER_SECOND);
                            dCmd.Parameters.AddWithValue("@unit52", E_UNIT_IDX.UNIT_IDX_NORMAL_LITRES_PER_MINUTE);
                            break;
                        case ((byte)E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICFEET):
                            // Normal cubic feet have one rate unit, per minute.
                            strCommandText2 = "(`value`.`unit` = @unit61 OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit61", E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICFEET_PER_MINUTE);
                            break;
                        case ((byte)E_UNIT_IDX.UNIT_IDX_KILOGRAM):
                            // Kilograms are paired with three rates: per second, per minute and
                            // per hour.
                            strCommandText2 = "(`value`.`unit` = @unit71 OR `value`.`unit` = @unit72 OR `value`.`unit` = @unit73 OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit71", E_UNIT_IDX.UNIT_IDX_KILOGRAM_PER_SECOND);
                            dCmd.Parameters.AddWithValue("@unit72", E_UNIT_IDX.UNIT_IDX_KILOGRAM_PER_MINUTE);
                            dCmd.Parameters.AddWithValue("@unit73", E_UNIT_IDX.UNIT_IDX_KILOGRAM_PER_HOUR);
                            break;
                        case ((byte)E_UNIT_IDX.UNIT_IDX_KILOWATTS_HOUR):
                            // Kilowatt-hours are paired with kilowatts.
                            strCommandText2 = "(`value`.`unit` = @unit81  OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit81", E_UNIT_IDX.UNIT_IDX_KILOWATT);
                            break;
                    }
                    // A new adapter for this pass's command.
                    dApt = new MySqlDataAdapter(dCmd);
                    //if not even 2 rows are filled, fill table with second datarow to prevent information loss
                    if (dApt.Fill(dTblConsumptionValues) < i32Counter * 2)
                    {
                        // Runs the query a second time into _view, so the returned table holds the
                        // widened rows whose query added fewer than four rows to
                        // dTblConsumptionValues.
                        dApt.Fill(_view);
                    }
                }
                // The result is _view alone; dTblConsumptionValues and _view1 are not returned.
                DataTable __view = _view;
                return __view;
            }
        }

        /// <summary>
        /// Gets the unitnam from value. For specified value ID.
        /// </summary>
        /// <param name="valueid">The valueid.</param>
        /// <returns>Function returns the table column unitnam from table value.</returns>
        public DataTable getUnitnamByValueID(int valueid)
        {
            // Returns the unit name and value name of one value. There is no try, so errors leave
            // the lock directly.
            lock (Instance)
            {
                MySqlCommand dCmd = new MySqlCommand();
                MySqlDataAdapter dApt = new MySqlDataAdapter();
                DataTable dTbl = new DataTable();

                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                dCmd.Connection = this._connection;
                dCmd.Parameters.Clear();
                // An unknown id gives the two columns with no rows.
                dCmd.CommandText = "SELECT `value`.`unitnam` as unitnam, `value`.`name` as valueName from `value` WHERE `value`.`ValueID` =@valueid;";
                dCmd.Parameters.AddWithValue("@valueid", valueid);
                dApt = new MySqlDataAdapter(dCmd);
                dApt.Fill(dTbl);
                // Returned from inside the lock; the lock is released on the way out.
                return dTbl;
            }
        }

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <returns>Function returns the device table.</returns>
        public DataTable GetDevice()
        {
            // Replaced inside the lock before it is filled.
            DataTable _view = new DataTable();

            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    _view = new DataTable();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;

                    // Returns the same table as GetDevices: every device row and column.
                    dCmd.CommandText = "SELECT * FROM `device`;";
                    dApt = new MySqlDataAdapter(dCmd);
                    dApt.Fill(_view);
                }
                // Returned after the lock has been released.
                return _view;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the counter of all available consumption datasets stored in the database.
        /// </summary>
        /// <param name="access">Combined access data.</param>
        /// <returns>Returns the available data table with consumption values.</returns>
        public DataTable GetConsumptionValues(AccessData access)
        {
            // Runs under one lock with no try.
            lock (Instance)
            {
                MySqlCommand dCmd = new MySqlCommand();
                MySqlDataAdapter dApt = new MySqlDataAdapter();
                // Holds the distinct channel and device pairs.
                DataTable dTbl = new DataTable();
                // Receives every fill. Only the counts these fills return are used for decisions.
                DataTable dTblConsumptionValues = new DataTable();
                // Gathers the rows of pairs whose first-pass query added fewer than two rows.
                DataTable _view1 = new DataTable();
                // Threshold of two, doubled to four for the second pass.
                int i32Counter = 2;
                // The table that is returned.
                DataTable _view = new DataTable();

                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                dCmd.Connection = this._connection;
                dCmd.Parameters.Clear();
                // Unlike GetConsuptionValues, pairs of channel and device are listed, so each
                // device's channels are looked at separately.
                dCmd.CommandText = "SELECT DISTINCT `value`.`channel`, `value`.`deviceID` from `value`;";
                dApt = new MySqlDataAdapter(dCmd);
                dApt.Fill(dTbl);
                dCmd.Parameters.Clear();
                // First pass, once per pair: total-unit values of that device and channel are
                // added to dTblConsumptionValues.
                foreach (DataRow reader in dTbl.Rows)
                {
                    dCmd.Parameters.Clear();
                    // This query also returns nr_display, which GetConsuptionValues does not
                    // select.
                    dCmd.CommandText =
                        "SELECT `area`.`AreaID` as `areaID`, `area`.`name` as `areaName`, " +
                        "`device`.`deviceid` as deviceID, `device`.name as deviceName, `device`.`IPAddress` as IPAddress, " +
                        "`device`.`modbusID` as modbusID, `device`.`description` as description, `device`.`Typ` as Typ, " +
                        "`value`.`ValueID` as valueID, `value`.`name` as valueName, `value`.`nr_display` as nr_display, " +
                        "`value`.`unit` as unit, `value`.`unitnam` as unitnam, `value`.`channel` as channel, " +
                        "`value`.`chname` as chname " +
                        "FROM `device` JOIN `area` JOIN `value` " +
                        "ON `value`.`deviceID` = `device`.`deviceID` AND `area`.`AreaID` = `device`.`AreaID` " +
                        "WHERE `value`.`channel` = @channel AND `value`.`deviceID` = @deviceID AND " +
                        "((`value`.`unit` = @unit1 ) OR " +
                        "(`value`.`unit` = @unit2 ) OR " +
                        "(`value`.`unit` = @unit3 ) OR " +
                        "(`value`.`unit` = @unit4 ) OR " +
                        "(`value`.`unit` = @unit5 ) OR " +
                        "(`value`.`unit` = @unit6 ) OR " +
                        "(`value`.`unit` = @unit7 ) OR " +
                        "(`value`.`unit` = @unit8 )); ";
                    // Channel and device both come from the current pair.
                    dCmd.Parameters.AddWithValue("@channel", reader["channel"]);
                    dCmd.Parameters.AddWithValue("@deviceID", reader["deviceID"]);
                    // The same eight total units as in GetConsuptionValues.
                    dCmd.Parameters.AddWithValue("@unit1", E_UNIT_IDX.UNIT_IDX_QUBICMETRE);
                    dCmd.Parameters.AddWithValue("@unit2", E_UNIT_IDX.UNIT_IDX_LITRE);
                    dCmd.Parameters.AddWithValue("@unit3", E_UNIT_IDX.UNIT_IDX_CUBICFEET);
                    dCmd.Parameters.AddWithValue("@unit4", E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICMETRE);
                    dCmd.Parameters.AddWithValue("@unit5", E_UNIT_IDX.UNIT_IDX_NORMAL_LITRE);
                    dCmd.Parameters.AddWithValue("@unit6", E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICFEET);
                    dCmd.Parameters.AddWithValue("@unit7", E_UNIT_IDX.UNIT_IDX_KILOGRAM);
                    dCmd.Parameters.AddWithValue("@unit8", E_UNIT_IDX.UNIT_IDX_KILOWATTS_HOUR);
                    // A new adapter for this pass's command.
                    dApt = new MySqlDataAdapter(dCmd);
                    // Fewer than two rows added means the pair has at most one total value, and
                    // the query runs again into _view1.
                    if (dApt.Fill(dTblConsumptionValues) < i32Counter)
                    {
                        //if first fill do not find the needed datarow, try to find a different with same AreaID
                        dApt.Fill(_view1);
                    }
                }
                // Second pass, over the rows collected in _view1.
                foreach (DataRow reader in _view1.Rows)
                {
                    // The first-pass parameters are removed before this pass binds its own.
                    dCmd.Parameters.Clear();
                    // The prefix is limited to both channel and device, and each case adds the
                    // rate condition for its unit.
                    string strCommandText1 =
                        "SELECT `area`.`AreaID` as `areaID`, `area`.`name` as `areaName`, " +
                        "`device`.`deviceid` as deviceID, `device`.name as deviceName, `device`.`IPAddress` as IPAddress, " +
                        "`device`.`modbusID` as modbusID, `device`.`description` as description, `device`.`Typ` as Typ, " +
                        "`value`.`ValueID` as valueID, `value`.`name` as valueName, `value`.`nr_display` as nr_display, " +
                        "`value`.`unit` as unit, `value`.`unitnam` as unitnam, `value`.`channel` as channel, " +
                        "`value`.`chname` as chname " +
                        "FROM `device` JOIN `area` JOIN `value` " +
                        "ON `value`.`deviceID` = `device`.`deviceID` AND `area`.`AreaID` = `device`.`AreaID` " +
                        "WHERE `value`.`channel` = @channel AND `value`.`deviceID` = @deviceID AND (";
                    dCmd.Parameters.AddWithValue("@channel", reader["channel"]);
                    dCmd.Parameters.AddWithValue("@deviceID", reader["deviceID"]);
                    // The row's own unit, matched alongside its rate units.
                    dCmd.Parameters.AddWithValue("@unitValue", reader["unit"]);
                    string strCommandText2;
                    // add units specific to measuring medium            
                    switch (Convert.ToByte(reader["unit"]))
                    {
                        case ((byte)E_UNIT_IDX.UNIT_IDX_QUBICMETRE):
                            // Cubic metres with per-hour and per-minute rates.
                            strCommandText2 = "(`value`.`unit` = @unit11 OR `value`.`unit` = @unit12 OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit11", E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR);
                            dCmd.Parameters.AddWithValue("@unit12", E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_MINUTE);
                            break;
                        case ((byte)E_UNIT_IDX.UNIT_IDX_LITRE):
                            // Litres with per-second and per-minute rates.
                            strCommandText2 = "(`value`.`unit` = @unit21 OR `value`.`unit` = @unit22 OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit21", E_UNIT_IDX.UNIT_IDX_LITRE_PER_SECOND);
                            dCmd.Parameters.AddWithValue("@unit22", E_UNIT_IDX.UNIT_IDX_LITRE_PER_MINUTE);
                            break;
                        case ((byte)E_UNIT_IDX.UNIT_IDX_CUBICFEET):
                            // Cubic feet with the per-minute rate.
                            strCommandText2 = "(`value`.`unit` = @unit31 OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit31", E_UNIT_IDX.UNIT_IDX_CUBICFEET_PER_MINUTE);
                            break;
                        case ((byte)E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICMETRE):
                            // Normal cubic metres with per-minute and per-hour rates.
                            strCommandText2 = "(`value`.`unit` = @unit41 OR `value`.`unit` = @unit42 OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit41", E_UNIT_IDX.UNIT_IDX_NORMAL_QUBICMETRES_PER_MINUTE);
                            dCmd.Parameters.AddWithValue("@unit42", E_UNIT_IDX.UNIT_IDX_NORMAL_QUBICMETRES_PER_HOUR);
                            break;
                        case ((byte)E_UNIT_IDX.UNIT_IDX_NORMAL_LITRE):
                            // Normal litres with per-second and per-minute rates.
                            strCommandText2 = "(`value`.`unit` = @unit51 OR `value`.`unit` = @unit52 OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit51", E_UNIT_IDX.UNIT_IDX_NORMAL_LITRES_PER_SECOND);
                            dCmd.Parameters.AddWithValue("@unit52", E_UNIT_IDX.UNIT_IDX_NORMAL_LITRES_PER_MINUTE);
                            break;
                        case ((byte)E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICFEET):
                            // Normal cubic feet with the per-minute rate.
                            strCommandText2 = "(`value`.`unit` = @unit61 OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit61", E_UNIT_IDX.UNIT_IDX_NORMAL_CUBICFEET_PER_MINUTE);
                            break;
                        case ((byte)E_UNIT_IDX.UNIT_IDX_KILOGRAM):
                            // Kilograms with per-second, per-minute and per-hour rates.
                            strCommandText2 = "(`value`.`unit` = @unit71 OR `value`.`unit` = @unit72 OR `value`.`unit` = @unit73 OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit71", E_UNIT_IDX.UNIT_IDX_KILOGRAM_PER_SECOND);
                            dCmd.Parameters.AddWithValue("@unit72", E_UNIT_IDX.UNIT_IDX_KILOGRAM_PER_MINUTE);
                            dCmd.Parameters.AddWithValue("@unit73", E_UNIT_IDX.UNIT_IDX_KILOGRAM_PER_HOUR);
                            break;
                        case ((byte)E_UNIT_IDX.UNIT_IDX_KILOWATTS_HOUR):
                            // Kilowatt-hours with kilowatts.
                            strCommandText2 = "(`value`.`unit` = @unit81  OR `value`.`unit` = @unitValue)); ";
                            dCmd.CommandText = strCommandText1 + strCommandText2;
                            dCmd.Parameters.AddWithValue("@unit81", E_UNIT_IDX.UNIT_IDX_KILOWATT);
                            break;
                    }
                    // A new adapter for this pass's command.
                    dApt = new MySqlDataAdapter(dCmd);
                    // Each Fill runs the query again, so up to three runs happen here. For
                    // example, a pair with one total and one rate row: the first Fill adds 2 rows,
                    // an even count; the second adds the same 2 again; 2 is below 4, so the third
                    // Fill copies them into _view.
                    if (dApt.Fill(dTblConsumptionValues) % 2 == 0) //even number means no digital value included in the data table
                    {
                        // This second Fill appends the same rows to dTblConsumptionValues once
                        // more, and its own count is what is compared with four.
                        if (dApt.Fill(dTblConsumptionValues) < i32Counter * 2) //check if there are not even 2 rows filled
                        {
                            // Only this Fill writes into the returned table.
                            dApt.Fill(_view); //fill table with second datarow to prevent information loss
                        }
                    }
                }
                // The result is _view alone.
                DataTable __view = _view;
                return __view;
            }
        }

        //// <summary>
        //// Gets start and end timestamp of database history data.
        //// </summary>
        //// <param name="dtStart">start time output parameter.</param>
        //// <param name="dtEnd">end time output parameter.</param>
        public void GetDBStartEnd(ref DateTime dtStart, ref DateTime dtEnd)
        {
            // Database errors reach the caller unchanged.
            try
            {
                // Locks the shared connection for this one read.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    DataTable _view = new DataTable();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // Minimum and maximum over the whole data table, across all values; the result
                    // is always one row.
                    dCmd.CommandText = "SELECT min(`timestamp`) as Start, max(`timestamp`) as End FROM `data`;";
                    dApt = new MySqlDataAdapter(dCmd);
                    dApt.Fill(_view);
                    // An empty data table yields NULLs, and the ref arguments keep whatever the
                    // caller passed in.
                    if (_view.Rows.Count == 1 && _view.Rows[0]["Start"] != DBNull.Value && _view.Rows[0]["End"] != DBNull.Value)
                    {
                        DataRow drStaSto = _view.Rows[0];
                        // Timestamps are stored as ticks, so new DateTime(ticks) rebuilds the
                        // time, with Kind set to Unspecified.
                        dtStart = new DateTime(Convert.ToInt64(drStaSto["Start"]));
                        dtEnd = new DateTime(Convert.ToInt64(drStaSto["End"]));
                    }
                }
            }
            catch (Exception)
            {
                // Passed on unchanged.
                throw;
            }
        }

        #region Database Manager Add functions

        //// <summary>
        //// add new group.
        //// </summary>
        //// <param name="sGroupName">group name.</param>
        //// <param name="sGroupDescription">group description.</param>

        public void InsertGroup(string sGroupName, string sGroupDescription)
        {
            // Takes the same lock by hand. The finally below releases it on every exit, which is
            // what the lock statement used elsewhere does.
            Monitor.Enter(Instance);
            try
            {
                MySqlCommand cmd = new MySqlCommand();
                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                cmd.Connection = this._connection;
                // Name and description go to insertGroup; no id is read back, unlike InsertArea.
                cmd.CommandText = "CALL insertGroup(@name, @description);";
                cmd.Parameters.AddWithValue("@name", sGroupName);
                cmd.Parameters.AddWithValue("@description", sGroupDescription);
                cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                // Rethrown before the finally releases the lock.
                throw;
            }
            finally
            {
                //// Ensure that the lock is released.
                Monitor.Exit(Instance);
            }
        }

        //// <summary>
        //// adds a new user.
        //// </summary>
        //// <param name="sUserName">user name.</param>
        //// <param name="i32Access">access level.</param>
        //// <param name="sPassword">password.</param>
        //// <param name="sUserDescription">user description.</param>
        public void InsertUser(string sUserName, int i32Access, string sPassword, string sUserDescription)
        {
            // Locks by hand, as InsertGroup does; the finally releases it.
            Monitor.Enter(Instance);
            try
            {
                MySqlCommand cmd = new MySqlCommand();
                // Reconnects before validation, so even a rejected call may reconnect.
                CheckDBConnection();
                cmd.Connection = this._connection;
                // A null name, password or description gives ArgumentNullException. An empty
                // password or description is accepted.
                if ((sUserName == null) || (sPassword == null) || (sUserDescription == null))
                {
                    throw new ArgumentNullException();
                }
                // An empty name gives ArgumentException; a name of only spaces passes.
                if (sUserName == string.Empty)
                {
                    throw new ArgumentException();
                }
                // Name, password, access level and description go in that order to insertUser.
                cmd.CommandText = "CALL insertUser(@name, @password, @access, @description);";
                cmd.Parameters.AddWithValue("@name", sUserName);
                cmd.Parameters.AddWithValue("@password", sPassword);
                cmd.Parameters.AddWithValue("@access", i32Access);
                cmd.Parameters.AddWithValue("@description", sUserDescription);
                // A duplicate or otherwise rejected user surfaces as MySqlException.
                cmd.ExecuteNonQuery();
            }
            catch
            {
                // Rethrown, and the lock is then released in the finally.
                throw;
            }
            finally
            {
                //// Ensure that the lock is released.
                Monitor.Exit(Instance);
            }
        }

        //// <summary>
        //// adds a new area (group).
        //// </summary>
        //// <param name="sAreaName">area name.</param>
        //// <param name="sAreaDescription">area description.</param>
        //// <returns>Function returns area identification.</returns>
        public int InsertArea(string sAreaName, string sAreaDescription)
        {
            // The lock covers the insert and the read-back, so no other call can run on the
            // connection between them.
            lock (Instance)
            {
                try
                {
                    MySqlCommand cmd = new MySqlCommand();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    cmd.Connection = this._connection;
                    cmd.Parameters.Clear();

                    // A null name gives ArgumentNullException, before any SQL runs.
                    if (sAreaName == null)
                    {
                        throw new ArgumentNullException();
                    }
                    // An empty name gives ArgumentException.
                    if (sAreaName == string.Empty)
                    {
                        throw new ArgumentException();
                    }
                    // @areaID has no parameter object, so the driver leaves it in the text as a
                    // MySQL session variable for the procedure's OUT argument to write. MySql.Data
                    // accepts this only when user variables are allowed in the connection string.
                    cmd.CommandText = "CALL insertArea(@name ,@description, @areaID);";
                    cmd.Parameters.AddWithValue("@name", sAreaName);
                    cmd.Parameters.AddWithValue("@description", sAreaDescription);
                    // After this call the session variable holds the new area's id on this
                    // connection.
                    cmd.ExecuteNonQuery();

                    // Read back on the same connection, under the same lock, before any other
                    // statement could change the variable.
                    cmd.CommandText = "select @areaID";
                    MySqlDataReader dReader = cmd.ExecuteReader();
                    // Selecting a variable always yields one row, so Read is not checked. A NULL
                    // id would make GetInt32 throw.
                    dReader.Read();
                    int i32AreaID = dReader.GetInt32(0);
                    // Closed before returning so the shared connection is free.
                    dReader.Close();
                    // The id the procedure assigned.
                    return i32AreaID;
                }
                catch (Exception)
                {
                    // Rethrown inside the lock; the lock is released as the exception leaves the
                    // block.
                    throw;
                }
            }
        }

        //// <summary>
        //// adds a new device.
        //// </summary>
        //// <param name="i32IPAddress">device network address.</param>
        //// <param name="u8ModbusID">modbus identification.</param>
        //// <param name="sDeviceName">device name.</param>
        //// <param name="sDescription">device description.</param>
        //// <param name="i32AreaID">device area identification.</param>
        //// <returns>Function returns device identification.</returns>
        //// <exception cref="Exception">ArgumentNullException - DeviceName is null or empty. </exception>
        //// <exception cref="Exception">ArgumentException - The ModbusID value needs to be at most 247.</exception>
        public int InsertDevice(Int32 i32IPAddress, byte u8ModbusID, string sDeviceName,
                                string sDescription, int i32AreaID, E_DEV_TYP typ)
        {
            // The lock covers the insert and the read-back of the new id.
            lock (Instance)
            {
                try
                {
                    MySqlCommand cmd = new MySqlCommand();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    cmd.Connection = this._connection;
                    cmd.Parameters.Clear();

                    // The same Modbus limit as UpdateDevice: 0 to 247 are accepted.
                    if (u8ModbusID > 247)
                    {
                        throw new ArgumentException("Modbus IDs greater than 247 are not supported");
                    }
                    // IsNullOrEmpty covers both cases, so a null or an empty name throws
                    // ArgumentNullException here.
                    if (string.IsNullOrEmpty(sDeviceName))
                    {
                        throw new ArgumentNullException("Device name null");
                    }
                    if (string.IsNullOrEmpty(sDeviceName))
                    {
                        throw new ArgumentException("Device name empty");
                    }
                    // The new id comes back through the @deviceID session variable, written by the
                    // procedure's OUT argument, just as in InsertArea.
                    cmd.CommandText = "CALL insertDevice(@ModbusID, @AreaID, @IPAddress, @deviceName, @description, @deviceTyp, @deviceID);";
                    cmd.Parameters.AddWithValue("@ModbusID", u8ModbusID);
                    cmd.Parameters.AddWithValue("@AreaID", i32AreaID);
                    // The address is stored as the Int32 passed in.
                    cmd.Parameters.AddWithValue("@IPAddress", i32IPAddress);
                    cmd.Parameters.AddWithValue("@deviceName", sDeviceName);
                    cmd.Parameters.AddWithValue("@description", sDescription);
                    // The type is narrowed to byte, as in UpdateDevice.
                    cmd.Parameters.AddWithValue("@deviceTyp", (byte)typ);
                    cmd.ExecuteNonQuery();

                    // Read on the same connection within the same lock, so this is this call's id.
                    cmd.CommandText = "SELECT @deviceID";
                    MySqlDataReader dReader = cmd.ExecuteReader();
                    dReader.Read();
                    int i32DeviceID = dReader.GetInt32(0);
                    // Closed before returning so the shared connection is free.
                    dReader.Close();
                    return i32DeviceID;
                }
                catch (Exception)
                {
                    // Rethrown inside the lock.
                    throw;
                }
            }
        }

        //// <summary>
        //// adds a new value.
        //// </summary>
        //// <param name="sValueName">value name.</param>
        //// <param name="i32DeviceID">device identification.</param>
        //// <param name="u8Nr_display">display volume.</param>
        //// <param name="u8Unit">display unit.</param>
        //// <param name="sUnitName">identification of the physical unit.</param>
        //// <param name="u8Typ">value data type.</param>
        //// <param name="u8Pointpos">floating point position.</param>
        //// <param name="u8Page">display page.</param>
        //// <param name="u8Line">display line.</param>
        //// <param name="xAlarm1">alarm 1 activate/deactivate.</param>
        //// <param name="fAlarm1_value">alarm 1 value.</param>
        //// <param name="u8Alarm1_typ"> alarm 1 typ.</param>
        //// <param name="i32Alarm1_txt">alarm 1 text identification.</param>
        //// <param name="i32Alarm1TOn">alarm 1 T-On time in milliseconds.</param>
        //// <param name="i32Alarm1TOff">alarm 1 T-Off time in milliseconds.</param>
        //// <param name="xAlarm2">alarm 2 activate/deactivate.</param>
        //// <param name="fAlarm2_value">alarm 2 value.</param>
        //// <param name="u8Alarm2_typ"> alarm 2 typ.</param>
        //// <param name="i32Alarm2_txt">alarm 2 text identification.</param>
        //// <param name="i32Alarm2TOn">alarm 2 T-On time in milliseconds.</param>
        //// <param name="i32Alarm2TOff">alarm 2 T-Off time in milliseconds.</param>
        //// <param name="u8Channel">channel.</param>
        public int InsertValue(string sValueName, int i32DeviceID,
                               byte u8Nr_display, byte u8Unit, string sUnitName, byte u8Typ, byte u8Pointpos,
                               byte u8Page, byte u8Line, bool xAlarm1, float fAlarm1_value, byte u8Alarm1_typ, int i32Alarm1_txt, int i32Alarm1TOn,
                               int i32Alarm1TOff, bool xAlarm2, float fAlarm2_value, byte u8Alarm2_typ, int i32Alarm2_txt, int i32Alarm2TOn,
                               int i32Alarm2TOff, byte u8Channel, string sChannelName)
        {
            // The lock covers the insert and the read-back of the new id.
            lock (Instance)
            {
                try
                {
                    MySqlCommand cmd = new MySqlCommand();
                    cmd.Parameters.Clear();

                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    cmd.Connection = this._connection;
                    // Follows the insertValue procedure from UpdateDbV1_1: line before page,
                    // deviceID between alarm2_txt and alarm2_tOn, and channel and chname last
                    // before the OUT @ValueID, which stays a session variable.
                    cmd.CommandText = "CALL insertValue(@name, @nr_display, @unit, @unitnam, @typ, @pointpos, @line, @page, @alarm1, @alarm1_value, @alarm1_typ, @alarm1_txt, @alarm1_tOn, @alarm1_tOff, " +
                                        "@alarm2, @alarm2_value, @alarm2_typ, @alarm2_txt, @deviceID, @alarm2_tOn, @alarm2_tOff, @channel, @chname, @ValueID);";
                    cmd.Parameters.AddWithValue("@name", sValueName);
                    cmd.Parameters.AddWithValue("@nr_display", u8Nr_display);
                    cmd.Parameters.AddWithValue("@unit", u8Unit);
                    cmd.Parameters.AddWithValue("@unitnam", sUnitName);
                    cmd.Parameters.AddWithValue("@typ", u8Typ);
                    cmd.Parameters.AddWithValue("@pointpos", u8Pointpos);
                    // Bound by name, so the order of these lines doesn't need to follow the CALL
                    // text.
                    cmd.Parameters.AddWithValue("@page", u8Page);
                    cmd.Parameters.AddWithValue("@line", u8Line);
                    // Bool for the BIT column, as in UpdateValue.
                    cmd.Parameters.AddWithValue("@alarm1", xAlarm1);
                    cmd.Parameters.AddWithValue("@alarm1_value", fAlarm1_value);
                    cmd.Parameters.AddWithValue("@alarm1_typ", u8Alarm1_typ);
                    cmd.Parameters.AddWithValue("@alarm1_txt", i32Alarm1_txt);
                    cmd.Parameters.AddWithValue("@alarm1_tOn", i32Alarm1TOn);
                    cmd.Parameters.AddWithValue("@alarm1_tOff", i32Alarm1TOff);
                    cmd.Parameters.AddWithValue("@alarm2", xAlarm2);
                    cmd.Parameters.AddWithValue("@alarm2_value", fAlarm2_value);
                    cmd.Parameters.AddWithValue("@alarm2_typ", u8Alarm2_typ);
                    cmd.Parameters.AddWithValue("@alarm2_txt", i32Alarm2_txt);
                    // The device the new value belongs to.
                    cmd.Parameters.AddWithValue("@deviceID", i32DeviceID);
                    cmd.Parameters.AddWithValue("@alarm2_tOn", i32Alarm2TOn);
                    cmd.Parameters.AddWithValue("@alarm2_tOff", i32Alarm2TOff);
                    cmd.Parameters.AddWithValue("@channel", u8Channel);
                    // chname exists only from schema V1.1 on, which Init guarantees.
                    cmd.Parameters.AddWithValue("@chname", sChannelName);
                    // The procedure stores LAST_INSERT_ID in the session variable.
                    cmd.ExecuteNonQuery();

                    // Read back on the same connection within the same lock.
                    cmd.CommandText = "select @ValueID";
                    MySqlDataReader dReader = cmd.ExecuteReader();
                    dReader.Read();
                    int i32ValueID = dReader.GetInt32(0);
                    // Closed before returning so the shared connection is free.
                    dReader.Close();
                    return i32ValueID;
                }
                catch (Exception)
                {
                    // Rethrown inside the lock.
                    throw;
                }
            }
        }

        /// <summary>
        /// Adds an alarm text in one culture through insertalarmdef. Only culture and text are
        /// passed; no id is passed or returned here.
        /// </summary>
        public void InsertAlarmdef(string sCulture, string sAlarmText)
        {
            lock (Instance)
            {
                try
                {
                    MySqlCommand cmd = new MySqlCommand();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    cmd.Connection = this._connection;

                    // Culture comes first, then text.
                    cmd.CommandText = "CALL insertalarmdef(@sCulture, @sAlarmText);";
                    cmd.Parameters.AddWithValue("@sCulture", sCulture);
                    cmd.Parameters.AddWithValue("@sAlarmText", sAlarmText);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Rethrown inside the lock.
                    throw;
                }
            }
        }

        //// 
        //// Adds a new alarm definition culture.
        //// 
        //// <param name="sCulture">new language name.</param>
        //// <remarks>Alarm definition are the text of alarm notifications.</remarks>
        //// <remarks>Max language name is 10 chars.</remarks>
        public void InsertAlarmdefCulture(string sCulture)
        {
            // The limit of 10 matches the varchar(10) culture parameter of the alarm text
            // procedures. Longer names throw IndexOutOfRangeException before the lock is taken,
            // and a null name throws NullReferenceException when Length is read.
            if (sCulture.Length > 10)
            {
                throw new IndexOutOfRangeException();
            }
            else
            {
                // The lock is taken only after the length check succeeds.
                lock (Instance)
                {
                    try
                    {
                        MySqlCommand cmd = new MySqlCommand();
                        // Reconnects if needed; the command is bound afterwards.
                        CheckDBConnection();
                        cmd.Connection = this._connection;

                        // After this call, the culture can be used by UpdateAlarmDefText and the
                        // text readers, which address it as a column.
                        cmd.CommandText = "CALL insertAlarmdefCulture(@lang);";
                        cmd.Parameters.AddWithValue("@lang", sCulture);
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception)
                    {
                        // Rethrown inside the lock.
                        throw;
                    }
                }
            }
        }

        //// 
        //// Appends value (variable) data to database.
        //// 
        //// <param name="i32ValueID">value identification.</param>
        //// <param name="timestamp">time stamp.</param>
        //// <param name="fValue">value.</param>
        //// <param name="fMinValue">minimum value.</param>
        //// <param name="fMaxValue">maximum value.</param>
        //// <param name="xIsAlarm1">alarm 1 active.</param>
        //// <param name="xIsAlarm2">alarm 2 active.</param>
        //// <history>
        //// <change date="08.12.2015">Database Manager does not work correctly. Insert Data works instable without a global locking variable. Therefore every Update-method has a Monitor object.</change>
        //// </history> 
        public void InsertData(int i32ValueID, DateTime timestamp, float fValue, float fMinValue, float fMaxValue, bool xIsAlarm1, bool xIsAlarm2)
        {
            // One sample per call, written through the insertPoint procedure.
            lock (Instance)
            {
                try
                {
                    MySqlCommand cmd = new MySqlCommand();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    cmd.Connection = this._connection;
                    // The timestamp goes in as ticks, the form every range query on data compares
                    // against.
                    cmd.CommandText = "CALL insertPoint(@timestamp, @valueID, @value, @minValue, @maxValue, @isAlarm1, @isAlarm2);";
                    cmd.Parameters.AddWithValue("@timestamp", timestamp.Ticks);
                    cmd.Parameters.AddWithValue("@ValueID", i32ValueID);
                    // Value, minimum and maximum are floats. The range and pack queries later
                    // aggregate them as avg, min and max.
                    cmd.Parameters.AddWithValue("@value", fValue);
                    cmd.Parameters.AddWithValue("@minValue", fMinValue);
                    cmd.Parameters.AddWithValue("@maxValue", fMaxValue);
                    // Both alarm flags go as bools; grouped reads average them.
                    cmd.Parameters.AddWithValue("@isAlarm1", xIsAlarm1);
                    cmd.Parameters.AddWithValue("@isAlarm2", xIsAlarm2);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Rethrown inside the lock.
                    throw;
                }
            }
        }

        //// <summary>
        //// adds a new alarm.
        //// </summary>
        //// <param name="i32ValueID">value identification.</param>
        //// <param name="alarmKind">alarm identification.</param>
        //// <param name="time_set">time alarm set.</param>
        //// <returns>Function returns alarm identification.</returns>
        public int InsertAlarmAct(int i32ValueID, E_ALARM_KIND alarmKind, DateTime time_set)
        {
            // The lock covers the insert and the read-back of the new alarm id.
            lock (Instance)
            {
                try
                {
                    MySqlCommand cmd = new MySqlCommand();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    cmd.Connection = this._connection;
                    cmd.Parameters.Clear();

                    // The new alarm id comes back through the @alarmID session variable, as in
                    // InsertArea.
                    cmd.CommandText = "CALL insertAlarm_act(@ValueID, @alarmKind, @time_set, @alarmID);";
                    cmd.Parameters.AddWithValue("@ValueID", i32ValueID);
                    // The kind goes in as its enum value. The alarm joins treat kind 1 as the
                    // second alarm.
                    cmd.Parameters.AddWithValue("@alarmKind", alarmKind);
                    // Formatted as yyyy-MM-dd HH:mm:ss text, so fractions of a second are dropped.
                    cmd.Parameters.AddWithValue("@time_set", time_set.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.ExecuteNonQuery();

                    // Read on the same connection within the same lock.
                    cmd.CommandText = "select @alarmID";
                    MySqlDataReader dReader = cmd.ExecuteReader();
                    dReader.Read();
                    int i32AlarmID = dReader.GetInt32(0);
                    // Closed before returning so the shared connection is free.
                    dReader.Close();
                    return i32AlarmID;
                }
                catch (Exception)
                {
                    // Rethrown inside the lock.
                    throw;
                }
            }
        }

        //// <summary>
        //// connect user to area as a owner.
        //// </summary>
        //// <param name="i32AreaID">area identification.</param>
        //// <param name="sUserName">user name.</param>
        public void InsertAreaUser(int i32AreaID, string sUserName)
        {
            // Calls insertAreaUser with the area id and the user name.
            lock (Instance)
            {
                try
                {
                    MySqlCommand cmd = new MySqlCommand();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    cmd.Connection = this._connection;
                    cmd.Parameters.Clear();
                    // Area id first, then user name.
                    cmd.CommandText = "CALL insertAreaUser(@areaID, @userName);";
                    cmd.Parameters.AddWithValue("@areaID", i32AreaID);
                    cmd.Parameters.AddWithValue("@userName", sUserName);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Rethrown inside the lock.
                    throw;
                }
            }
        }

        //// <summary>
        //// adds a new mail recipient.
        //// </summary>
        //// <param name="sName">recipient name.</param>
        //// <param name="sMailAddress">recipient email address.</param>
        //// <param name="sCulture">alarms language.</param>
        public void InsertMailRecipients(string sName, string sMailAddress, string sCulture)
        {
            // Adds a mail recipient; the stored id is not read back.
            lock (Instance)
            {
                try
                {
                    MySqlCommand cmd = new MySqlCommand();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    cmd.Connection = this._connection;

                    cmd.Parameters.Clear();
                    // Name, address and culture, in that order.
                    cmd.CommandText = "CALL insertMailRecipients(@ReciepientName, @eMailAddress, @alarmTextCulture);";
                    cmd.Parameters.AddWithValue("@ReciepientName", sName);
                    cmd.Parameters.AddWithValue("@eMailAddress", sMailAddress);
                    cmd.Parameters.AddWithValue("@alarmTextCulture", sCulture);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Rethrown inside the lock.
                    throw;
                }
            }
        }

        //// <summary>
        //// adds a new sms recipient.
        //// </summary>
        //// <param name="sName">recipient name.</param>
        //// <param name="sMobilePhoneNumber">recipient sms number.</param>
        //// <param name="sCulture">alarms language.</param>
        public void InsertSmsRecipients(string sName, string sMobilePhoneNumber, string sCulture)
        {
            // Adds an SMS recipient, the same way as mail recipients.
            lock (Instance)
            {
                try
                {
                    MySqlCommand cmd = new MySqlCommand();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    cmd.Connection = this._connection;

                    cmd.Parameters.Clear();
                    // Name, phone number and culture, in that order.
                    cmd.CommandText = "CALL insertSMSRecipients(@ReciepientName, @phoneNumber, @alarmTextCulture);";
                    cmd.Parameters.AddWithValue("@ReciepientName", sName);
                    cmd.Parameters.AddWithValue("@phoneNumber", sMobilePhoneNumber);
                    cmd.Parameters.AddWithValue("@alarmTextCulture", sCulture);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Rethrown inside the lock.
                    throw;
                }
            }
        }

        //// <summary>
        //// Writes a new error message into table servererror.
        //// </summary>
        //// <param name="time_set">timestamp error occurred.</param>
        //// <param name="errorKind">error kind.</param>
        //// <param name="sErrorMessage">Error message.</param>
        public void InsertServerError(DateTime time_set, E_SERVERERROR_KIND errorKind, string sErrorMessage)
        {
            // A message longer than 2000 characters is cut to its first 2000 before the lock is
            // taken. A null message throws NullReferenceException here.
            if (sErrorMessage.Length > 2000) // cut error message
            {
                sErrorMessage = sErrorMessage.Substring(0, 2000);
            }
            // The lock covers the insert and the pruning call.
            lock (Instance)
            {
                try
                {
                    MySqlCommand cmd = new MySqlCommand();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    cmd.Connection = this._connection;

                    cmd.Parameters.Clear();
                    cmd.CommandText = "CALL insertServerError(@time_set, @ErrorKind, @ErrorMessage);";
                    // Formatted as yyyy-MM-dd HH:mm:ss text, so fractions of a second are dropped.
                    cmd.Parameters.AddWithValue("@time_set", time_set.ToString("yyyy-MM-dd HH:mm:ss"));
                    // The kind is sent as UInt16. Convert.ToUInt16 throws OverflowException for an
                    // enum value below 0 or above 65535.
                    cmd.Parameters.AddWithValue("@ErrorKind", Convert.ToUInt16(errorKind));
                    cmd.Parameters.AddWithValue("@ErrorMessage", sErrorMessage);
                    cmd.ExecuteNonQuery();

                    // remove old entries
                    cmd.Parameters.Clear();
                    // deleteServerError runs after every insert, so old entries are pruned on each
                    // write.
                    cmd.CommandText = "CALL deleteServerError();";
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Rethrown inside the lock.
                    throw;
                }
            }
        }

        /// <summary>
        /// Opens a separate connection, creates the schema with utf8 as its default, and hands the
        /// still-open connection to the caller, who owns it and must close it.
        /// RunMySQLCreateScriptFile takes such a connection and switches it to the new schema. If
        /// the schema already exists, MySQL raises an error.
        /// </summary>
        public MySqlConnection CreateNewShema(string sSchemaName)
        {
            try
            {
                MySqlConnection conn = new MySqlConnection(this._sConnectionString);
                // Uses the saved connection string, so the shared connection and its lock are not
                // involved.
                conn.Open();
                MySqlCommand cmdDDL = conn.CreateCommand();
                // The schema name goes in as an escaped identifier, since DDL can't bind it.
                cmdDDL.CommandText = "CREATE SCHEMA `" + EscapeIdentifier(sSchemaName) + "` DEFAULT CHARACTER SET utf8";
                cmdDDL.ExecuteNonQuery();
                // Returned open, for the caller to run scripts on.
                return conn;
            }
            catch (Exception)
            {
                // Passed on unchanged.
                throw;
            }
        }

        //// <summary>
        //// Runs a mysql script file.
        //// </summary>
        //// <param name="filepath">mysql script file path.</param>
        //// <param name="connection">database connection.</param>
        //// <returns>Returns asynchronous result.</returns>
        //// <history>
        //// 09.09.2014
        //// Added functionality of executing mysql script.
        //// </history>
        public IAsyncResult RunMySQLScriptFile(string sFilepath, MySqlConnection connection,
        MySqlScriptErrorEventHandler ScriptError, EventHandler ScriptCompleted, MySqlStatementExecutedEventHandler StatementExecuted,
        AsyncCallback callback)
        {
            // Hands the file, connection and three event handlers to AsyncDatabaseScript and
            // starts it. The same object is passed as the async state, so the callback can get it
            // back from IAsyncResult.AsyncState.
            AsyncDatabaseScript database = new AsyncDatabaseScript(sFilepath, connection, ScriptError, ScriptCompleted, StatementExecuted);
            // Returns while the script may still be running.
            return database.BeginExecuteScript(callback, database);
        }

        //// <summary>
        //// Restores the OMDB from mysql script.
        //// </summary>
        //// <param name="connection">The MySQL connection.</param>
        //// <param name="sSchemaName">schema name.</param>
        //// <param name="ScriptError">The script error event.</param>
        //// <param name="ScriptCompleted">Completed script event.</param>
        //// <param name="StatementExecuted">Statement executed event.</param>
        //// <param name="callback">The callback.</param>
        //// <returns>
        //// Returns asynchronous result.
        //// </returns>
        //// <history>
        //// 07.09.2014
        //// Added functionality of executing mysql script.
        //// </history>
        public IAsyncResult RunMySQLCreateScriptFile(MySqlConnection connection, string sSchemaName,
        MySqlScriptErrorEventHandler ScriptError, EventHandler ScriptCompleted, MySqlStatementExecutedEventHandler StatementExecuted,
        AsyncCallback callback)
        {
            // Switches the connection to the target schema first so the script's statements run
            // there. ChangeDatabase needs an open connection, such as the one CreateNewShema
            // returns.
            connection.ChangeDatabase(sSchemaName);
            // The script path comes from CreateDatabaseScriptPath; a missing file only shows up
            // when the script runs.
            AsyncDatabaseScript database = new AsyncDatabaseScript(CreateDatabaseScriptPath, connection, ScriptError, ScriptCompleted, StatementExecuted);
            // Returns while the script may still be running; the same object is the async state.
            return database.BeginExecuteScript(callback, database);
        }

        //// <summary>
        //// deletes OMSemsPower schema.
        //// </summary>
        //// <param name="sSchemaName">schema name.</param>
        //// <history>
        //// 07.09.2014
        //// Auto delete changes.
        //// </history>
        public void DeleteDatabase(string sSchemaName)
        {
            // Database errors reach the caller unchanged.
            try
            {
                // Runs on its own short-lived connection, disposed on exit.
                using (MySqlConnection conn = new MySqlConnection(this._sConnectionString))
                {
                    conn.Open();
                    MySqlCommand cmdDDL = conn.CreateCommand();
                    // IF EXISTS means a missing schema is not an error. The name goes in escaped.
                    cmdDDL.CommandText = "DROP SCHEMA IF EXISTS `" + EscapeIdentifier(sSchemaName) + "`";
                    cmdDDL.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                // Passed on unchanged.
                throw;
            }
        }

        //// <summary>
        //// Imports the OMDB from mysql script.
        //// </summary>
        //// <param name="sFilepath">The file path.</param>
        //// <param name="ScriptError">The script error event.</param>
        //// <param name="ScriptCompleted">Completed script event.</param>
        //// <param name="StatementExecuted">Statement executed event.</param>
        //// <param name="callback">The callback.</param>
        //// <returns>
        //// Returns asynchronous result.
        //// </returns>
        public IAsyncResult ImportDatabase(string sFilepath,
        MySqlScriptErrorEventHandler ScriptError, EventHandler ScriptCompleted, MySqlStatementExecutedEventHandler StatementExecuted,
        AsyncCallback callback)
        {
            try
            {
                // The new connection is not opened here; AsyncDatabaseScript receives it closed.
                MySqlConnection conn = new MySqlConnection(this._sConnectionString);
                // Runs on the connection's default database.
                return RunMySQLScriptFile(sFilepath, conn, ScriptError, ScriptCompleted, StatementExecuted, callback);
            }
            catch (Exception)
            {
                // Passed on unchanged.
                throw;
            }
        }

        /// <summary>
        /// Packs the database.
        /// </summary>
        /// <param name="sSchemaName">Name of the schema.</param>
        /// <param name="i32ValueID">The value identifier.</param>
        /// <param name="i64Start">The start ticks.</param>
        /// <param name="i64End">The end ticks.</param>
        /// <param name="i64StepSizeTicks">The step size ticks.</param>
        /// <param name="result">The callback method.</param>
        /// <returns>
        /// Returns the executing command.
        /// </returns>
        public MySqlCommand PackDatabase(string sSchemaName, int i32ValueID, long i64Start, long i64End, long i64StepSizeTicks, AsyncCallback result)
        {
            // Database errors raised before the asynchronous start reach the caller unchanged.
            try
            {
                // A separate connection, left open after this method returns, so the command can
                // finish in the background.
                MySqlConnection conn = new MySqlConnection(this._sConnectionString);
                MySqlCommand cmd = conn.CreateCommand();
                conn.Open();
                // Switches schema only when the connection's default database differs from the one
                // requested.
                if (conn.Database != sSchemaName)
                {
                    conn.ChangeDatabase(sSchemaName);
                }
                // No limit, since packing a long range can take a while.
                cmd.CommandTimeout = 0;
                // Replaces the raw samples of one value in the range from start (inclusive) to end
                // (exclusive) with one row per Interval bucket. Each new row holds the average
                // value, the smallest minValue and the largest maxValue, and a timestamp shifted
                // by half an interval. All three statements go in one command because the
                // temporary table exists only on this connection. INSERT with SELECT * maps
                // columns by position, so the temporary table's column order must match data's.
                cmd.CommandText = "DROP TEMPORARY TABLE IF EXISTS `temp_data_pack`;" +
                                  "CREATE TEMPORARY TABLE `temp_data_pack` " +
                                  "SELECT CAST(`data`.`timestamp` + (?Interval /2) AS UNSIGNED) AS 'timestamp', valueID, AVG(`data`.`value`) AS 'value', " +
                                            "CAST(AVG(`data`.`isAlarm1`) AS UNSIGNED) AS isAlarm1, CAST(AVG(`data`.`isAlarm2`) AS UNSIGNED) AS isAlarm2, " +
                                            "MIN(`data`.`minValue`) AS 'MinValue',  MAX(`data`.`maxValue`) AS 'MaxValue' " +
                                            "FROM `data` " +
                                           "WHERE `data`.`valueID` = ?valueID AND `data`.`timestamp` >= ?start AND `data`.`timestamp` < ?end " +
                                           "GROUP BY CAST((`timestamp`/?Interval) AS UNSIGNED);" +
                                  "DELETE FROM `data` WHERE `data`.`valueID` = ?valueID AND `data`.`timestamp` >= ?start AND `data`.`timestamp` < ?end;" +
                                  "INSERT INTO `data` SELECT * FROM `temp_data_pack`; ";
                // The question-mark prefix is the driver's other parameter marker. valueID gets an
                // explicit Int32 type, and its value is set below.
                cmd.Parameters.Add("?valueID", MySqlDbType.Int32);
                cmd.Parameters.AddWithValue("?start", i64Start);
                cmd.Parameters.AddWithValue("?end", i64End);
                // The bucket size in ticks. For example, 36,000,000,000 ticks is one hour, which
                // turns 3600 one-second samples into about one row.
                cmd.Parameters.AddWithValue("?Interval", i64StepSizeTicks);
                // Assigned after the other parameters; binding happens only at execution.
                cmd.Parameters["?valueID"].Value = i32ValueID;

                // Starts asynchronously and passes the command as the callback's state. The caller
                // finishes it with EndExecuteNonQuery, and nothing here closes the connection
                // afterwards.
                cmd.BeginExecuteNonQuery(result, cmd);
                // Returned while the pack may still be running.
                return cmd;
            }
            catch (Exception)
            {
                // Passed on unchanged.
                throw;
            }
        }

        /// <summary>
        /// Lists the values of another schema with their area and device names, on its own
        /// connection.
        /// </summary>
        public DataTable GetValuesInSchema(string sSchemaName)
        {
            try
            {
                // A short-lived connection, disposed when the block ends.
                using (MySqlConnection conn = new MySqlConnection(this._sConnectionString))
                {
                    conn.Open();

                    // Switches schema only when the connection's default database differs from the
                    // one requested.
                    if (conn.Database != sSchemaName)
                    {
                        conn.ChangeDatabase(sSchemaName);
                    }

                    MySqlCommand cmdDDL = conn.CreateCommand();
                    // Inner joins drop values without a device or area. The rows are ordered by
                    // area, then device, then value.
                    cmdDDL.CommandText = "SELECT `value`.`ValueID` AS ValueID, `area`.`name` AS areaName, `device`.`name` AS deviceName, " +
                                         "`value`.`name` AS valueName, `value`.`unit` " +
                                         "FROM `area` JOIN `device` JOIN `value` ON `area`.`AreaID` = `device`.`AreaID` AND `device`.`deviceID` = `value`.`deviceID` " +
                                         "ORDER BY `device`.`AreaID`, `device`.`DeviceID`, `value`.`valueID`;";
                    MySqlDataAdapter da = new MySqlDataAdapter(cmdDDL);
                    DataTable dTbl = new DataTable();
                    // Filled while the connection is still open, before the using block closes it.
                    da.Fill(dTbl);
                    return dTbl;
                }
            }
            catch (Exception)
            {
                // Passed on unchanged.
                throw;
            }
        }

        /// <summary>
        /// Lists the schemas that contain every table this program needs.
        /// </summary>
        public List<string> GetSchemas()
        {
            try
            {
                // Runs on the shared connection under the lock.
                lock (Instance)
                {
                    MySqlCommand dCmd = new MySqlCommand();
                    MySqlDataAdapter dApt = new MySqlDataAdapter();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    dCmd.Connection = this._connection;
                    // A schema qualifies only when all 17 listed table or view names exist in it.
                    // HAVING COUNT = 17 works because each name appears at most once per schema in
                    // INFORMATION_SCHEMA.TABLES.
                    dCmd.CommandText = "SELECT `TABLE_SCHEMA` AS 'Schema' FROM INFORMATION_SCHEMA.TABLES WHERE `TABLE_NAME` = 'alarm' OR `TABLE_NAME` = 'alarm_act' OR " +
                                       "`TABLE_NAME` = 'alarmdef' OR `TABLE_NAME` = 'alarmact_view' OR `TABLE_NAME` = 'alarmview' OR `TABLE_NAME` = 'analysis' OR " +
                                       "`TABLE_NAME` = 'area' OR `TABLE_NAME` = 'area_user_matrix' OR `TABLE_NAME` = 'data' OR `TABLE_NAME` = 'device' OR " +
                                       "`TABLE_NAME` = 'mailrecipients' OR `TABLE_NAME` = 'servererror' OR `TABLE_NAME` = 'smsrecipients' OR `TABLE_NAME` = 'statistics' OR " +
                                       "`TABLE_NAME` = 'user'  OR `TABLE_NAME` = 'user_area' OR `TABLE_NAME` = 'value' GROUP BY TABLE_SCHEMA HAVING COUNT(`TABLE_NAME`) = 17;";
                    dApt = new MySqlDataAdapter(dCmd);
                    DataTable dTbl = new DataTable();
                    dApt.Fill(dTbl);
                    // Takes the first column of each row as the schema name.
                    List<string> listSchema = dTbl.AsEnumerable().Select(column => column[0]).Cast<string>().ToList();
                    // Returned from inside the lock; the lock is released on the way out.
                    return listSchema;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region Database Manager Delete functions
        /// <summary>
        /// Finds the group by name with a subquery and passes its AreaID to deleteArea. An unknown
        /// name passes NULL, and several areas with the same name make MySQL fail with a
        /// more-than-one-row subquery error.
        /// </summary>
        public void DeleteGroup(string sGroupName)
        {
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                cmd.Connection = this._connection;
                cmd.Parameters.Clear();
                cmd.CommandText = "CALL deleteArea((SELECT `AreaID` FROM `area` WHERE `name` = @groupName));";
                cmd.Parameters.AddWithValue("@groupName", sGroupName);
                // There is no try, so errors leave the lock directly.
                cmd.ExecuteNonQuery();
            }
        }

        //// <summary>
        //// deletes a user.
        //// </summary>
        //// <param name="sUserName">user name.</param>
        public void DeleteUser(string sUserName)
        {
            // Deletes a user by name through deleteUser.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                cmd.Connection = this._connection;
                cmd.Parameters.Clear();
                cmd.CommandText = "CALL deleteUser(@userName);";
                cmd.Parameters.AddWithValue("@userName", sUserName);
                // No row count is read, so an unknown name gives no error from this side.
                cmd.ExecuteNonQuery();
            }
        }

        //// <summary>
        //// deletes an area (group).
        //// </summary>
        //// <param name="i32areaID">area identification.</param>
        public void DeleteArea(int i32areaID)
        {
            // Deletes an area by id. The timeout is removed because the procedure may cascade into
            // large tables.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                cmd.Connection = this._connection;
                cmd.CommandTimeout = 0;
                cmd.Parameters.Clear();
                cmd.CommandText = "CALL `deleteArea`(@areaID);";
                cmd.Parameters.AddWithValue("@areaID", i32areaID);
                // Blocks until the procedure finishes, with no limit, while holding the lock.
                cmd.ExecuteNonQuery();
            }
        }

        //// <summary>
        //// removes all alarm events, where the operator has acknowledged the alarm.
        //// </summary>
        public void DeleteAlarmAct()
        {
            // Calls deleteAlarmAct with no arguments.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                cmd.Connection = this._connection;
                // No limit, since the delete may touch many rows.
                cmd.CommandTimeout = 0;
                cmd.Parameters.Clear();
                cmd.CommandText = "CALL deleteAlarmAct();";
                cmd.ExecuteNonQuery();
            }
        }

        //// 
        //// Deletes a device.
        //// 
        //// <param name="i32DeviceID">device identification.</param>
        //// <returns>Returns the executing command.</returns>
        //// <remarks>Remark: Using this function can cause loss of data. Use it very carefully.</remarks>
        public MySqlCommand DeleteDevice(int i32DeviceID, AsyncCallback result)
        {
            // Starts deleteDevice asynchronously on the shared connection and returns at once. The
            // lock is released on return while the command may still be running; the caller
            // finishes it with EndExecuteNonQuery on the returned command.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                cmd.Connection = this._connection;
                // No limit, since deleting a device may remove many rows.
                cmd.CommandTimeout = 0;
                cmd.Parameters.Clear();
                cmd.CommandText = "CALL deletedevice(@deviceID);";
                cmd.Parameters.AddWithValue("@deviceID", i32DeviceID);
                // The command is passed as the callback's state.
                cmd.BeginExecuteNonQuery(result, cmd);
                // Returned so the caller can end the asynchronous call.
                return cmd;
            }
        }

        //// <summary>
        //// removes user from area.
        //// </summary>
        //// <param name="i32AreaID">area identification.</param>
        //// <param name="sUserName">user name.</param>
        public void DeleteAreaUser(int i32AreaID, string sUserName)
        {
            // Removes the link between one area and one user through deleteAreaUser.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                cmd.Connection = this._connection;
                cmd.Parameters.Clear();
                // Area id first, then user name.
                cmd.CommandText = "CALL deleteAreaUser(@areaID, @user);";
                cmd.Parameters.AddWithValue("@areaID", i32AreaID);
                cmd.Parameters.AddWithValue("@user", sUserName);
                cmd.ExecuteNonQuery();
            }
        }

        //// <summary>
        //// deletes a value (variable).
        //// </summary>
        //// <param name="i32ValueID">value identification.</param>
        public void DeleteValue(int i32ValueID)
        {
            // Deletes one value through deleteValue.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                cmd.Connection = this._connection;
                cmd.Parameters.Clear();
                cmd.CommandText = "CALL deleteValue(@valueID);";
                cmd.Parameters.AddWithValue("@valueID", i32ValueID);
                // An unknown id gives no error from this side.
                cmd.ExecuteNonQuery();
            }
        }

        //// 
        //// removes alarm text entry in all cultures.
        //// 
        //// <param name="i32alarmTextID">alarm text identification.</param>
        public void DeleteAlarmdef(int i32alarmTextID)
        {
            // Deletes one alarm text id through deleteAlarmdef.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                cmd.Connection = this._connection;
                cmd.Parameters.Clear();
                cmd.CommandText = "CALL deleteAlarmdef(@alarmTextID);";
                cmd.Parameters.AddWithValue("@alarmTextID", i32alarmTextID);
                // No row count is read.
                cmd.ExecuteNonQuery();
            }
        }

        //// 
        //// removes a alarm text culture.
        //// 
        //// <param name="sCulture">alarm text culture.</param>
        public void DeleteAlarmdefCulture(string sCulture)
        {
            // Removes one culture through deleteAlarmdefCulture. Afterwards GetAlarmdefCulture no
            // longer lists it.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                cmd.Connection = this._connection;
                cmd.Parameters.Clear();
                cmd.CommandText = "CALL deleteAlarmdefCulture(@lang);";
                cmd.Parameters.AddWithValue("@lang", sCulture);
                // Queries that name the culture afterwards fail with an unknown-column error.
                cmd.ExecuteNonQuery();
            }
        }

        //// <summary>
        //// Deletes data based on a component in a range with a begin and an end.
        //// </summary>
        //// <param name="rangeEnd">rangeEnd.</param>
        //// <param name="sSchemaName">schema name.</param>
        //// <param name="result">the callback method.</param>
        //// <returns>Returns the MySQLCommand.</returns>
        //// <history>
        //// 07.09.2014
        //// Adds custom schema parameter.
        //// </history>
        public MySqlCommand DeleteData(DateTime rangeEnd, string sSchemaName, AsyncCallback result)
        {
            // Database errors raised before the asynchronous start reach the caller unchanged.
            try
            {
                // A separate connection in the requested schema, left open for the background
                // command.
                MySqlConnection conn = new MySqlConnection(this._sConnectionString);
                MySqlCommand cmd = conn.CreateCommand();
                conn.Open();
                // Switches schema only when the connection's default database differs from the one
                // requested.
                if (conn.Database != sSchemaName)
                {
                    conn.ChangeDatabase(sSchemaName);
                }
                cmd.CommandTimeout = 0;
                // deleteDataRange receives the end of the range as ticks.
                cmd.CommandText = "CALL deleteDataRange(@rangeEnd);";
                cmd.Parameters.AddWithValue("@rangeEnd", rangeEnd.Ticks);
                // Starts asynchronously, with the command as the callback's state; nothing here
                // closes the connection.
                cmd.BeginExecuteNonQuery(result, cmd);
                // Returned so the caller can end the asynchronous call.
                return cmd;
            }
            catch (Exception)
            {
                // Passed on unchanged.
                throw;
            }
        }

        /// <summary>
        /// Synchronous version on the connection string's default database. The connection and the
        /// command are both disposed when done.
        /// </summary>
        public void DeleteData(DateTime rangeEnd)
        {
            try
            {
                using (MySqlConnection conn = new MySqlConnection(this._sConnectionString))
                {
                    using (MySqlCommand cmd = conn.CreateCommand())
                    {
                        // Opened inside the command's using block; both are disposed in reverse
                        // order.
                        conn.Open();
                        // No limit, since the delete may take a while.
                        cmd.CommandTimeout = 0;
                        cmd.CommandText = "CALL deleteDataRange(@rangeEnd);";
                        cmd.Parameters.AddWithValue("@rangeEnd", rangeEnd.Ticks);
                        // The affected-row count as the driver reports it for the procedure call.
                        int i = cmd.ExecuteNonQuery();
                        // For example, 1 prints "1 row affected" and 5 prints "5 rows affected"; 0
                        // also uses "row".
                        string message = String.Format("DeleteData successful: {0} {1} affected.", i, (i > 1 ? "rows" : "row"));
                        // Written to the console, not to the servererror table.
                        Console.WriteLine(message);
                    }
                }
            }
            catch (Exception)
            {
                // Passed on unchanged.
                throw;
            }
        }

        //// 
        //// removes an mail recipient.
        //// 
        //// <param name="i32RecipientID">mail recipient identification.</param>
        public void DeleteMailRecipients(int i32RecipientID)
        {
            // Deletes one mail recipient by id.
            lock (Instance)
            {
                try
                {
                    MySqlCommand cmd = new MySqlCommand();
                    // Reconnects if needed; the command is bound afterwards.
                    CheckDBConnection();
                    cmd.Connection = this._connection;
                    cmd.Parameters.Clear();
                    cmd.CommandText = "CALL deleteMailRecipients(@RecipientID);";
                    cmd.Parameters.AddWithValue("@RecipientID", i32RecipientID);
                    // An unknown id gives no error from this side.
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Rethrown inside the lock.
                    throw;
                }
            }
        }

        //// 
        //// removes an sms recipient.
        //// 
        //// <param name="i32RecipientID">sms recipient identification.</param>
        public void DeleteSmsRecipients(int i32RecipientID)
        {
            // Deletes one SMS recipient by id. There is no try wrapper, so errors leave the lock
            // directly.
            lock (Instance)
            {
                MySqlCommand cmd = new MySqlCommand();
                // Reconnects if needed; the command is bound afterwards.
                CheckDBConnection();
                cmd.Connection = this._connection;
                cmd.Parameters.Clear();
                cmd.CommandText = "CALL deleteSMSRecipients(@RecipientID);";
                cmd.Parameters.AddWithValue("@RecipientID", i32RecipientID);
                // No row count is read.
                cmd.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
