using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace ZallaLin.GaldeRio
{
    /// <summary>
    /// Data Contract for Class Alarm.
    /// </summary>
    [DataContract]
    public class Alarm
    {
        /// <summary>
        /// Constructor for openly transferrable data Alarm.
        /// </summary>
        /// <param name="xAlarm">Active state</param>
        /// <param name="fThresholdValue">Alarm threshold value</param>
        /// <param name="alarmType">Alarm threshold comparation type</param>
        /// <param name="i32TextID">Alarm text id</param>
        /// <param name="i32TOn">Time for alarm to become active</param>
        /// <param name="i32TOff">Time for alarm reset condition</param>
        /// <param name="alarmKind">Kind of alarm</param>
            public Alarm(bool xAlarm, float fThresholdValue, E_ALARM_TYPE alarmType,
            int i32TextID, int i32TOn, int i32TOff, E_ALARM_KIND alarmKind)
            {
                // Serializable alarm definition, exchanged through DataContract serialization.
                this.xAlarm = xAlarm;
                this.fThresholdValue = fThresholdValue;
                this.alarmType = alarmType;
                this.i32TextID = i32TextID;
                // TOn and TOff are given in milliseconds. For example, 1500 becomes a TimeSpan of
                // 1.5 seconds.
                this.TOn = new TimeSpan(0, 0, 0, 0, i32TOn);
                this.TOff = new TimeSpan(0, 0, 0, 0, i32TOff);
                this.alarmKind = alarmKind;
            }
        /// <summary>
        /// Alarm activ state.
        /// </summary>
            [DataMember]
            public bool xAlarm { get; private set; }
        /// <summary>
        /// Alarm threshold value.
        /// </summary>
            [DataMember]
            public float fThresholdValue { get; private set; }
        /// <summary>
        /// Alarm threshold comparation type.
        /// </summary>
            [DataMember]
            public E_ALARM_TYPE alarmType { get; private set; }
        /// <summary>
        /// Alarm text id.
        /// </summary>
            [DataMember]
            public int i32TextID { get; private set; }
        /// <summary>
        /// Time for alarm to become active.
        /// </summary>
            [DataMember]
            public TimeSpan TOn { get; private set; }
        /// <summary>
        /// Time for alarm reset condition.
        /// </summary>
            [DataMember]
            public TimeSpan TOff { get; private set; }
        /// <summary>
        /// Kind of alarm.
        /// </summary>
            [DataMember]
            public E_ALARM_KIND alarmKind { get; private set; }
        /// <summary>
        /// Check for threshhold alarm.
        /// </summary>
        /// <param name="type">Threshold comparation type</param>
        /// <param name="fThreshold">Threshold value</param>
        /// <param name="fCheckValue">Value to check</param>
        /// <returns>True, if alarm got triggered</returns>
            public static bool CheckAlarm(E_ALARM_TYPE type, float fThreshold, float fCheckValue)
            {
                // Compares the measured value against the threshold; for example, IS_GREATER with
                // threshold 10 returns true for 10.5 and false for 10. Floating-point equality is
                // exact, so IS_EQUAL needs a bit-identical value. With NaN every comparison is
                // false, except IS_NOT_EQUAL.
                switch (type)
                {
                    case E_ALARM_TYPE.ALARM_TYPE_IS_GREATER:
                        if (fCheckValue > fThreshold)
                            return true;
                        else
                            return false;
                    case E_ALARM_TYPE.ALARM_TYPE_IS_GREATER_OR_EQUAL:
                        if (fCheckValue >= fThreshold)
                            return true;
                        else
                            return false;
                    case E_ALARM_TYPE.ALARM_TYPE_IS_EQUAL:
                        if (fCheckValue == fThreshold)
                            return true;
                        else
                            return false;
                    case E_ALARM_TYPE.ALARM_TYPE_IS_NOT_EQUAL:
                        if (fCheckValue != fThreshold)
                            return true;
                        else
                            return false;
                    case E_ALARM_TYPE.ALARM_TYPE_IS_LESS_OR_EQUAL:
                        if (fCheckValue <= fThreshold)
                            return true;
                        else
                            return false;
                    case E_ALARM_TYPE.ALARM_TYPE_IS_LESS:
                        if (fCheckValue < fThreshold)
                            return true;
                        else
                            return false;
                    // Any type not listed above counts as triggered.
                    default:
                        return true;
                };
            }
    }
}
