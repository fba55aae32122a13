// Stand-in for the measuring devices (DS300, DS400/DS500, VA5xx) on Modbus TCP: serves the holding
// registers of each device of a device list on the device's own (loopback) address.
//   mono DeviceSim.exe <devices-file> [port]      (port 502 unless given; binding 502 needs root)
// File formats: see SimDevice.cs; samples in samples/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;

namespace DeviceSim
{
    public static class Program
    {
        #region Constants

        private const int MODBUS_PORT = 502;

        #endregion

        #region Public methods

        public static int Main(string[] asArgs)
        {
            if (asArgs.Length < 1 || asArgs.Length > 2)
            {
                Console.Error.WriteLine("Usage: DeviceSim.exe <devices-file> [port]");
                return 1;
            }
            int i32Port = asArgs.Length == 2 ? Int32.Parse(asArgs[1], CultureInfo.InvariantCulture) : MODBUS_PORT;

            List<SimDevice> lstDevices = SimDevice.LoadList(asArgs[0]);
            foreach (IGrouping<string, SimDevice> devicesOfAddress in lstDevices.GroupBy(x => x.sIP))
            {
                IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(devicesOfAddress.Key), i32Port);
                new ModbusTcpServer(endPoint, devicesOfAddress).Start();
                foreach (SimDevice device in devicesOfAddress)
                {
                    Console.WriteLine("{0} unit {1}: {2} (MAC {3}) from {4}", endPoint, device.u8ModbusID, device.sType,
                                      device.sMac, device.sRegisterFile);
                }
            }
            Console.WriteLine("Devices ready.");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        #endregion
    }
}
