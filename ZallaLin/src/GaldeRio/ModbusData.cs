/*
 * Eagerly created singleton holding the device array, loaded once from DbHandler when the type is
 * first used. CheckAlarms and CheckAccess search that array. If loading throws, every later use of
 * Instance fails with TypeInitializationException.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZallaLin.Access;

namespace ZallaLin.GaldeRio
{
    [DataContract]
    public class ModbusData
    {
        [DataMember]
        public OMDevice[] aDevice;

        //Falls man im Konstruktor noch etwas initialisieren will
        // oder der Konstruktor nicht mehr public sein soll
        private ModbusData()
        {
            DB.DbHandler.Instance.GetDeviceConfig(out aDevice);
        }
        
        // strikt private instance - readonly führt zu einmaliger Instanziierung
        private static readonly ModbusData singleton = new ModbusData();

        // public access property
        public static ModbusData Instance { get { return singleton; } }

        /// <summary>
        /// Returns true at the first device that reports an alarm; an empty array gives false.
        /// </summary>
        public bool CheckAlarms()
        {
            foreach (OMDevice device in this.aDevice)
            {
                if (device.CheckAlarms()) return true;                
            }
            return false;
        }

        /// <summary>
        /// Determines whether the user has read access to a specific device
        /// and returns the array-index of that device (default value if nothing is found).
        /// </summary>
        /// <param name="i32DeviceID">The unique device id</param>
        /// <param name="access">The access data of the user</param>
        public KeyValuePair<int, bool> CheckAccess(int i32DeviceID, AccessData access)
        {
            try
            {
                // Finds the first device with a matching id and returns its index with the result
                // of the device's own access check. If no device matches, the result is default,
                // which is (0, false), the same pair as a denied device at index 0.
                int i32ArrayIndex = -1;

                OMDevice device = null;
                //Gerät finden
                for (int iCounter = 0; iCounter < aDevice.Length; iCounter++)
                {
                    if (aDevice[iCounter].i32DeviceID == i32DeviceID)
                    {
                        device = aDevice[iCounter];
                        i32ArrayIndex = iCounter;
                        break;
                    }
                }

                //Schauen ob der Nutzer Zugriff auf das Gerät hat
                if (device != null)
                {
                    bool xHasAccess = device.CheckAccess(access);

                    return new KeyValuePair<int, bool>(i32ArrayIndex, xHasAccess);
                }
                
                return default(KeyValuePair<int, bool>);
            }
            catch
            {
                throw;
            }
        }
    }
}
