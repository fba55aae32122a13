/*
 * Contract for polling a Modbus TCP device through a master supplied by the caller.
 */
using Modbus.Device;

namespace ZallaLin.GaldeRio
{
    public interface IModbusData
    {
        /// <summary>
        /// Because of the ref parameter, an implementation can update the caller's last-cycle time.
        /// </summary>
        void GetData(ModbusIpMaster master, bool xIsRunning, long now, ref long i64LastCycle);
        int GetNumberOfValues(ModbusIpMaster master);
        bool IsDeviceRunning(ModbusIpMaster master);
    }
}
