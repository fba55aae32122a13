/*
 * Holds one measured value with its display metadata, a cache of samples and two alarm levels,
 * then logs and publishes it. A subclass turns raw Modbus registers into Value and the cache, then
 * calls HandleAlarms, which runs CheckAlarm for each level under a lock on its Alarm and raises
 * the static AlarmChanged or AlarmReset events on transitions. PublishData then compares the raw
 * registers with the last set it saw. It writes the cache's average, minimum and maximum to the
 * database once the logging interval has passed, and raises ValueChanged only when the registers
 * changed. On the DS500 subclass, SetConfiguration or SetDataType must run before SetData, because
 * SetData reads ModbusConfiguration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Modbus.Utility;
using ZallaLin.DB;
using ZallaLin.Extensions;

namespace ZallaLin.GaldeRio
{
    /// <summary>
    /// The KnownType entries let the data-contract serializer handle these subclasses wherever an
    /// OMValue is declared.
    /// </summary>
    [DataContract, KnownType(typeof(OMValue_DS500)), KnownType(typeof(OMValue_VA5xx)), KnownType(typeof(OMValue_DS300))]

    public class OMValue
    {
        /// <summary>
        /// NaN means no valid reading. The constructor and both error paths set it, and
        /// CheckPreAlarm never raises an alarm on NaN.
        /// </summary>
        [DataMember]
        private float _fValue = 0.0f; // float virtual value already converted

        public float Value
        {
            get { return _fValue; }
            set { _fValue = value; }
        }

        /// <summary>
        /// Last raw register set published. It stays null until the first PublishData, which keeps
        /// that array by reference; later changes are copied into it.
        /// </summary>
        protected ushort[] _au16OldData;

        #region > Properties <

        /// <summary>
        /// Selects the conversion in SetData; SetDataType can replace it with the type the device
        /// reports.
        /// </summary>
        public E_DISPL_VAL_DATA_TYPE displayValueDataTypeIndex { get; set; }   // DS500 Displayed value data type
        [DataMember]
        public E_UNIT_IDX displayValueUnitIndex { get; private set; }      // Displayed value unit as it is configured in OMService
        [DataMember]
        public E_POINT_POSITION displayValuePointPosition { get; private set; }  // Point position (price)
        [DataMember]
        public int i32ValueID { get; private set; }                              // Value id (unique)
        [DataMember]
        public string sName { get; private set; }
        [DataMember]
        public string unitnam { get; private set; } // Displayed value unit as it is written on the device

        public byte u8NrDisplay { get; private set; }    // Index in visual / data array(if not given, display index in the visual array)
        public byte u8PageNr { get; private set; }
        public byte u8LineNr { get; private set; }

        /// <summary>
        /// Database row IDs returned by InsertAlarmAct when an alarm starts, used later to close
        /// that row.
        /// </summary>
        protected int _i32Alarm1ID, _i32Alarm2ID;
        /// <summary>
        /// DateTime.MinValue when no onset or reset is pending.
        /// </summary>
        protected DateTime _Alarm1OccurrenceTime, _Alarm2OccurrenceTime; // Set the alarm occurrence time (TOn)
        [DataMember]
        public bool xIsAlarm1Active { get; protected set; } = false;    // default: no alarm
        [DataMember]
        public bool xIsAlarm2Active { get; protected set; } = false;
        /// <summary>
        /// Replaced by UpdateAlarmSettings and locked while CheckAlarm runs and while alarm events
        /// are raised.
        /// </summary>
        [DataMember]
        public volatile Alarm alarm1;    // Static and dynamic value alarms with two alarm levels
        [DataMember]
        public volatile Alarm alarm2;    // Static and dynamic value alarms with two alarm levels

        /// <summary>
        /// Starts at 0, so the first PublishData always writes to the database.
        /// </summary>
        protected long _i64LastDbWriteCycle;                          // Time (ticks) of the last DB write cycle

        protected List<string> _sErrorMessages = new List<string>();

        /// <summary>
        /// Samples collected between database writes; access is locked on the list itself.
        /// </summary>
        protected List<float> _fValueCache;
        
        #endregion

        #region > Events <

        /// <summary>
        /// Static, so one subscription receives events from every instance, with the instance as
        /// sender.
        /// </summary>
        public static event EventHandler ValueChanged;
        public static event EventHandler<TEventArgs<int>> AlarmChanged;
        public static event EventHandler<TEventArgs<int>> AlarmReset;

        #endregion

        #region > Constructors <

        /// <summary>
        /// Value starts as NaN, so no alarm can trigger before the first valid reading arrives.
        /// </summary>
        protected OMValue(int i32ValueID, string sName, byte u8NrDisplay, E_UNIT_IDX unit, string unitnam, E_DISPL_VAL_DATA_TYPE dataType, E_POINT_POSITION pointPosition, byte u8DataPageIndex, byte u8DataLineIndex, Alarm alarm1,
            Alarm alarm2)
        {
            _fValueCache = new List<float>();

            Value = Single.NaN;
            displayValueDataTypeIndex = dataType;
            displayValueUnitIndex = unit;
            displayValuePointPosition = pointPosition;
            u8PageNr = u8DataPageIndex;
            u8LineNr = u8DataLineIndex;
            this.unitnam = unitnam;
            this.i32ValueID = i32ValueID;
            this.sName = sName;
            this.u8NrDisplay = u8NrDisplay;
            this.alarm1 = alarm1;
            this.alarm2 = alarm2;
            _i32Alarm1ID = 0;
            _i32Alarm2ID = 0;
            _i64LastDbWriteCycle = 0;
        }

        #endregion

        #region > Public methods <

        /// <summary>
        /// Drops collected samples and notifies subscribers so they show the NaN value. No alarm
        /// check or database write is done.
        /// </summary>
        internal void SetErrorData()
        {
            Value = Single.NaN;
            _fValueCache.Clear();
            if (ValueChanged != null) ValueChanged(this, new EventArgs());
        }

        /// <summary>
        /// Leaves exactly one 0 sample, so the next database write logs 0 as average, minimum and
        /// maximum; no event is raised.
        /// </summary>
        protected void SetDisplayValueErrorData()
        {
            Value = Single.NaN;
            lock (_fValueCache)
            {
                _fValueCache.Clear();
                _fValueCache.Add(0f);
            }
        }

        /// <summary>
        /// Returns null when the data type matches, otherwise a message. The received word is cut
        /// to its low byte, so 0x0102 compares as 2.
        /// </summary>
        protected string CheckDisplayValueDataTypeIndex(ushort uReceivedIndex)
        {
            E_DISPL_VAL_DATA_TYPE uReceivedDataType = (E_DISPL_VAL_DATA_TYPE) (byte) Convert.ToInt32(uReceivedIndex);
            if (this.displayValueDataTypeIndex != uReceivedDataType)
            {
                return string.Format("Device configuration changed. Expected unit {0} received unit {1}.",
                    displayValueDataTypeIndex.ToDescription(), uReceivedDataType.ToDescription());
            }

            return null;
        }

        /// <summary>
        /// Same check for the unit, returning null on a match; the index is also truncated to its
        /// low byte.
        /// </summary>
        protected string CheckDisplayValueUnitIndex(ushort uReceivedIndex)
        {
            E_UNIT_IDX uReceivedUnit = (E_UNIT_IDX) (byte) uReceivedIndex;
            if (this.displayValueUnitIndex != uReceivedUnit)
            {
                return string.Format("Device configuration changed. Expected unit {0} received unit {1}.",
                    displayValueUnitIndex.ToDescription(), uReceivedUnit.ToDescription());
            }

            return null;
        }

        /// <summary>
        /// Summarises the cached samples, for example {1, 2, 6} gives average 3, minimum 1 and
        /// maximum 6, together with both alarm flags, then empties the cache.
        /// </summary>
        protected void WriteDataToDatabase()
        {
            lock (_fValueCache)
            {
                if (_fValueCache.Count > 0)
                {
                    DbHandler.Instance.InsertData(i32ValueID, DateTime.Now, _fValueCache.Average(),
                    _fValueCache.Min(), _fValueCache.Max(),
                    xIsAlarm1Active, xIsAlarm2Active);
                    _fValueCache.Clear();
                }
            }

            // Updated even when the cache was empty, so the next interval counts from this call.
            _i64LastDbWriteCycle = DateTime.Now.Ticks;      // Remember last time
        }

        /// <summary>
        /// A null on either side counts as unequal, so the first call with no stored data takes the
        /// changed path.
        /// </summary>
        protected static bool ArrayEqualityCheck(ushort[] au16RawData, ushort[] au16OldData)
        {
            if (au16RawData == null || au16OldData == null || au16RawData.Length != au16OldData.Length)
            {
                return false;
            }

            for (int i = 0; i < au16RawData.Length; i++)
            {
                if (au16RawData[i] != au16OldData[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the alarm state machine for one level and returns the new active state. An inactive
        /// alarm definition always reports false, and closes the DB alarm row of an alarm that was
        /// active. OccurrenceTime holds the moment the current condition began, or
        /// DateTime.MinValue when no transition is pending.
        /// </summary>
        protected bool CheckAlarm(Alarm alarm, bool xWasAlarm, ref DateTime OccurrenceTime, ref int i32AlarmID)
        {
            // A disabled alarm definition closes an open database row at the current time.
            if (!alarm.xAlarm)
            {
                if (xWasAlarm)
                {
                    DbHandler.Instance.UpdateAlarmAct(i32AlarmID, DateTime.Now);
                    DbHandler.Instance.UpdateAlarm();
                }
                OccurrenceTime = DateTime.MinValue;
                return false;
            }

            // Active but the condition has cleared: the reset delay counts from OccurrenceTime.
            if (xWasAlarm && (!CheckPreAlarm(alarm.alarmType, alarm.fThresholdValue)))
            {
                if (OccurrenceTime == DateTime.MinValue)
                    OccurrenceTime = DateTime.Now;
                //
                DateTime TimeNow = DateTime.Now;
                TimeSpan TAlarm = TimeNow.Subtract(OccurrenceTime);
                // Reset of alarm commences
                if (TAlarm >= alarm.TOff)
                {
                    // With TOff of 10 s, a condition that stops holding at t = 0 and is still
                    // clear at t = 10 s ends the alarm, and the row is closed with the time stamp
                    // from t = 0.
                    DbHandler.Instance.UpdateAlarmAct(i32AlarmID, OccurrenceTime);
                    DbHandler.Instance.UpdateAlarm();
                    OccurrenceTime = DateTime.MinValue;
                    return false;
                }
                //
                return true;
            }

            // Still active and still true: moving OccurrenceTime to now makes any later TOff count
            // start from the last sample where the condition held.
            if (xWasAlarm && CheckPreAlarm(alarm.alarmType, alarm.fThresholdValue))
            {
                OccurrenceTime = DateTime.Now;
                return true;
            }

            // Not yet active but the condition holds: the alarm starts only after TOn, and the
            // database row records when the condition first appeared.
            if (!xWasAlarm && CheckPreAlarm(alarm.alarmType, alarm.fThresholdValue))
            {
                if (OccurrenceTime == DateTime.MinValue)
                    OccurrenceTime = DateTime.Now;
                //
                // Alarm onset commences
                if (DateTime.Now.Subtract(OccurrenceTime) >= alarm.TOn)
                {
                    i32AlarmID = DbHandler.Instance.InsertAlarmAct(i32ValueID, alarm.alarmKind, OccurrenceTime);
                    // Reset here so that a clear right after onset measures TOff from the onset.
                    OccurrenceTime = DateTime.Now;
                    return true;
                }
                return false;
            }

            // Neither active nor holding: any half-finished onset countdown is dropped.
            if (!xWasAlarm && (!CheckPreAlarm(alarm.alarmType, alarm.fThresholdValue)))
            {
                OccurrenceTime = DateTime.MinValue;
                return false;
            }
            //
            return true;
        }

        /// <summary>
        /// A NaN value never meets a threshold, so read errors neither raise nor keep an alarm
        /// condition.
        /// </summary>
        private bool CheckPreAlarm(E_ALARM_TYPE type, float fAlarmThreshold)
        {
            return !Single.IsNaN(Value) && Alarm.CheckAlarm(type, fAlarmThreshold, Value);
        }

        /// <summary>
        /// New definitions take effect at the next HandleAlarms. Pending occurrence times and alarm
        /// IDs are kept.
        /// </summary>
        public void UpdateAlarmSettings(Alarm alarm1, Alarm alarm2)
        {
            lock (alarm1)
            {
                this.alarm1 = alarm1;
            }
            lock (alarm2)
            {
                this.alarm2 = alarm2;
            }
        }

        public override string ToString()
        {
            return $"{sName} [{displayValueUnitIndex.ToDescription()}]";
        }

        #endregion

        #region > Protected methods <

        protected void OnValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(this, new EventArgs());
        }

        /// <summary>
        /// Subscribers receive the alarm's text ID; the event is raised while the alarm is locked.
        /// </summary>
        protected void OnAlarmChanged(Alarm alarm)
        {
            if (AlarmChanged != null)
            {
                lock (alarm)
                {
                    AlarmChanged(this, new TEventArgs<int>(alarm.i32TextID));
                }
            }
        }

        protected void OnAlarmReset(Alarm alarm)
        {
            if (AlarmReset != null)
            {
                lock (alarm)
                {
                    AlarmReset(this, new TEventArgs<int>(alarm.i32TextID));
                }
            }
        }

        /// <summary>
        /// Earlier states are copied first so that both levels are evaluated before any event
        /// fires, and each transition is compared against the state from the previous cycle.
        /// </summary>
        protected void HandleAlarms()
        {
            // Sicher ist sicher -> Wenn Alarm1 bereits war übertragen und in der Zwischenzeit ein neuer Alarm-1 gesetzt wird, kann das GUI den Alarm nicht mehr korrekt überprüfen.
            bool xAlarmOneWasActive = xIsAlarm1Active;
            bool xAlarmTwoWasActive = xIsAlarm2Active;
            lock (alarm1)
            {
                xIsAlarm1Active = CheckAlarm(alarm1, xAlarmOneWasActive, ref _Alarm1OccurrenceTime, ref _i32Alarm1ID);
            }

            lock (alarm2)
            {
                xIsAlarm2Active = CheckAlarm(alarm2, xAlarmTwoWasActive, ref _Alarm2OccurrenceTime, ref _i32Alarm2ID);
            }

            // A change from inactive to active raises AlarmChanged, and a change from active to
            // inactive raises AlarmReset.
            if (!xAlarmOneWasActive && xIsAlarm1Active) OnAlarmChanged(alarm1);
            if (!xAlarmTwoWasActive && xIsAlarm2Active) OnAlarmChanged(alarm2);

            if (xAlarmOneWasActive && !xIsAlarm1Active)
                OnAlarmReset(alarm1);
            if (xAlarmTwoWasActive && !xIsAlarm2Active)
                OnAlarmReset(alarm2);
        }

        /// <summary>
        /// For changed data the base logging cycle applies and ValueChanged fires. Unchanged data
        /// raises no event and is logged only after cycle times factor; with a 10 s cycle and
        /// factor 6, changing data is written at most every 10 s and steady data every 60 s.
        /// </summary>
        protected void PublishData(ushort[] au16RawData)
        {
            if (!ArrayEqualityCheck(au16RawData, _au16OldData))
            {
                if (_au16OldData != null)
                    Array.Copy(au16RawData, _au16OldData, au16RawData.Length);
                else
                    _au16OldData = au16RawData;

                if (DbHandler.Instance.ValueLoggingCycleTicks + _i64LastDbWriteCycle <= DateTime.Now.Ticks)
                {
                    WriteDataToDatabase();
                }
                OnValueChanged();
                return;
            }

            if (DbHandler.Instance.ValueLoggingCycleTicks * DbHandler.Instance.ValueLoggingCycleFactor + _i64LastDbWriteCycle <= DateTime.Now.Ticks)
            {
                WriteDataToDatabase();
            }
        }

        #endregion
    }


    /// <summary>
    /// Converts DS500 register pairs into a value, using a status word and a value description read
    /// from the device.
    /// </summary>
    [DataContract]
    internal class OMValue_DS500 : OMValue
    {
        #region > Constants <

        public const ushort MASK_VALUE_FLOAT = 0x8000;   // Bit-15: 0: im Wert ist eine Dezimalstelle enthalten, 1 : im Wert ist keine Dezimalstelle enthalten.
        #endregion

        #region > Properties <

        /// <summary>
        /// Last status word received, read as flags.
        /// </summary>
        private E_DATA_STATUS_DS500 DisplayValueDataStatus { get; set; }

        #endregion

        #region > Constructors <

        public OMValue_DS500(int i32ValueID, string sName, byte u8NrDisplay, E_UNIT_IDX unit, string unitnam, E_DISPL_VAL_DATA_TYPE dataType,
            E_POINT_POSITION pointPosition, byte u8DataPageIndex, byte u8DataLineIndex, Alarm alarm1,
            Alarm alarm2)
            : base(i32ValueID, sName, u8NrDisplay, unit, unitnam, dataType, pointPosition, u8DataPageIndex, u8DataLineIndex, alarm1, alarm2)
        {
            DisplayValueDataStatus = E_DATA_STATUS_DS500.Ok;
        }

        #endregion

        #region > Public methods <

        /// <summary>
        /// Only status values without the sensor-changed (bit 15) and sensor-setting-changed (bit 14)
        /// flags are converted. Otherwise
        /// DS500StatusException is thrown and alarm handling and publishing are skipped for this
        /// cycle.
        /// </summary>
        public void SetData(ushort[] au16RawData, ushort au16RawStatus)
        {
            // When the device configuration marks the value as unused, SetErrorData runs instead
            // and no alarms are checked.
            if (ModbusConfiguration.IsValueUsed)
            {
                DisplayValueDataStatus = (E_DATA_STATUS_DS500) au16RawStatus;
                if (((DisplayValueDataStatus & E_DATA_STATUS_DS500.SensorChanged) != E_DATA_STATUS_DS500.SensorChanged) &&
                    ((DisplayValueDataStatus & E_DATA_STATUS_DS500.MayorChangeOrSensorSettingChanged) !=
                     E_DATA_STATUS_DS500.MayorChangeOrSensorSettingChanged))
                {
                    // Data types other than the two handled below leave Value unchanged, but
                    // alarms and publishing still run.
                    switch (displayValueDataTypeIndex)
                    {
                        case E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT:
                            // Register index 1 is passed first. Only non-NaN results are added to
                            // the cache.
                            Value = ModbusUtility.GetSingle(au16RawData[1], au16RawData[0]);
                            lock (_fValueCache)
                            {
                                if (!Single.IsNaN(Value))
                                {
                                    _fValueCache.Add(ModbusUtility.GetSingle(au16RawData[1], au16RawData[0]));
                                }
                            }
                            break;

                        case E_DISPL_VAL_DATA_TYPE.DISPL_VAL_DWORD:
                            // The float reading only tests whether the bits form a NaN pattern.
                            // Otherwise the unsigned 32-bit value is stored as a float, which
                            // loses precision above 2^24 (16777217 becomes 16777216).
                            Value = ModbusUtility.GetSingle(au16RawData[1], au16RawData[0]);
                            if (!Single.IsNaN(Value))
                            {
                                Value = ModbusUtility.GetUInt32(au16RawData[1], au16RawData[0]);
                                lock (_fValueCache)
                                    _fValueCache.Add(ModbusUtility.GetUInt32(au16RawData[1], au16RawData[0]));
                            }
                            break;
                    }
                }
                else
                {
                    // Value keeps its previous reading when the status is rejected.
                    throw new DS500StatusException("Status is invalid.", DisplayValueDataStatus, i32ValueID);
                }

                // Alarms are evaluated on the newly converted Value before the raw words are
                // compared and published.
                HandleAlarms();
                PublishData(au16RawData);
                return;
            }

            SetErrorData();
        }

        /// <summary>
        /// Always replaces ModbusConfiguration. Returns false only when the value is used and both
        /// data type and unit match; true signals a mismatch or an unused value.
        /// </summary>
        internal bool SetConfiguration(ushort u16ValueDescription)
        {
            ModbusConfiguration = new DS500ValueConfiguration(u16ValueDescription);
            if (ModbusConfiguration.IsValueUsed &&
                ((ModbusConfiguration.DataType == this.displayValueDataTypeIndex) && (ModbusConfiguration.Unit == displayValueUnitIndex)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adopts the device's data type without comparing it; the unit is left unchanged.
        /// </summary>
        internal void SetDataType(ushort u16ValueDescription)
        {
            ModbusConfiguration = new DS500ValueConfiguration(u16ValueDescription);
            displayValueDataTypeIndex = ModbusConfiguration.DataType;
        }

        #endregion

        #region > Private methods <

        /// <summary>
        /// Null until SetConfiguration or SetDataType has run.
        /// </summary>
        internal DS500ValueConfiguration ModbusConfiguration { get; private set; }

        #endregion
    }
}
