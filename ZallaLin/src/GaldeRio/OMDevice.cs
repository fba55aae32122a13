using System;
using System.Linq;
using System.Runtime.Serialization;
using ZallaLin.Access;
using ZallaLin.DB;
using ZallaLin.Extensions;

namespace ZallaLin.GaldeRio
{
    /// <summary>
    /// A measuring device with its configured values. The subclasses are listed so that WCF can
    /// serialize them wherever an OMDevice is expected.
    /// </summary>
    [DataContract, KnownType(typeof(OMDevice_DS300)), KnownType(typeof(OMDevice_DS500)), KnownType(typeof(OMDevice_VA5xx))]
    public class OMDevice
    {
        #region > Properties <

        [DataMember]
        public int i32DeviceID { get; private set; }
        [DataMember]
        public string sName { get; private set; }
        [DataMember]
        public byte u8ModbusID { get; private set; }
        [DataMember]
        public int i32AreaID { get; private set; }
        [DataMember]
        public string sAreaName { get; private set; }
        [DataMember]
        public string sAreaDescription { get; private set; }
        [DataMember]
        public int i32IPAddress { get; private set; }
        [DataMember]
        public string sDescription { get; private set; }
        [DataMember]
        public E_DEV_TYP deviceType { get; private set; }
        [DataMember]
        public OMValue[] aOMValue;

        #endregion

        #region > Constructors <

        /// <summary>
        /// Takes the device's data and reads the configuration of its values from the database.
        /// </summary>
        protected OMDevice(int i32DeviceID, string sName, byte u8ModbusID, int i32AreaID, string sAreaName,
            string sAreaDescription, int i32IPAddress, string sDescription, E_DEV_TYP deviceType)
        {
            this.i32DeviceID = i32DeviceID;
            this.sName = sName;
            this.u8ModbusID = u8ModbusID;
            this.i32AreaID = i32AreaID;
            this.sAreaName = sAreaName;
            this.sAreaDescription = sAreaDescription;
            this.i32IPAddress = i32IPAddress;
            this.sDescription = sDescription;
            this.deviceType = deviceType;
            DbHandler.Instance.GetValueConfig(i32DeviceID, deviceType, out aOMValue);
        }

        #endregion

        #region > Public methods <

        /// <summary>
        /// True when an alarm of one of the device's values is active.
        /// </summary>
        public bool CheckAlarms()
        {
            return aOMValue.Any(value => value.xIsAlarm1Active || value.xIsAlarm2Active);
        }

        /// <summary>
        /// True when the device's area is one of the user's areas.
        /// </summary>
        public bool CheckAccess(AccessData access)
        {
            return access != null && access.area != null && access.area.Contains(i32AreaID);
        }

        /// <summary>
        /// Marks every value as invalid, e.g. when the device cannot be read.
        /// </summary>
        public void SetErrorData()
        {
            foreach (OMValue value in aOMValue)
            {
                value.SetErrorData();
            }
        }

        public override string ToString()
        {
            return $"{sName} [{deviceType.ToDescription()}]";
        }

        #endregion
    }
}
