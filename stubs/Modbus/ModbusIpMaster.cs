// Stand-in for NModbus (namespaces Modbus, Modbus.Device, Modbus.Utility, Modbus.Data), which no registry serves.
// A small Modbus TCP master with only the members the project calls: functions 3 (read holding registers)
// and 16 (write multiple registers), MBAP framing, exception responses raised as SlaveException,
// retries and timeouts as set through Transport.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Modbus
{
    /// <summary>
    /// Raised when a slave answers with a Modbus exception response.
    /// </summary>
    public class SlaveException : Exception
    {
        public SlaveException(byte u8Function, byte u8Code)
            : base(String.Format("Modbus slave exception: function {0}, code {1}", u8Function & 0x7F, u8Code))
        {
        }
    }
}

namespace Modbus.Data
{
}

namespace Modbus.Device
{
    /// <summary>
    /// Transport settings of a master: retries, wait between retries and read timeout.
    /// </summary>
    public class ModbusIpTransport
    {
        private readonly TcpClient _client;
        private ushort _u16TransactionID;

        internal ModbusIpTransport(TcpClient client)
        {
            _client = client;
            Retries = 3;
            WaitToRetryMilliseconds = 250;
            ReadTimeout = client.ReceiveTimeout > 0 ? client.ReceiveTimeout : 1000;
        }

        public int Retries { get; set; }

        public int WaitToRetryMilliseconds { get; set; }

        public int ReadTimeout { get; set; }

        /// <summary>
        /// Sends one request PDU and returns the response PDU, retrying on I/O errors and timeouts.
        /// </summary>
        internal byte[] Request(byte u8Slave, byte[] au8Pdu)
        {
            int i32Attempt = 0;
            while (true)
            {
                try
                {
                    return RequestOnce(u8Slave, au8Pdu);
                }
                catch (IOException)
                {
                    if (i32Attempt++ >= Retries)
                    {
                        throw;
                    }
                    Thread.Sleep(WaitToRetryMilliseconds);
                }
            }
        }

        private byte[] RequestOnce(byte u8Slave, byte[] au8Pdu)
        {
            NetworkStream stream = _client.GetStream();
            stream.ReadTimeout = ReadTimeout;
            ushort u16ID = ++_u16TransactionID;
            byte[] au8Frame = new byte[7 + au8Pdu.Length];
            au8Frame[0] = (byte)(u16ID >> 8);
            au8Frame[1] = (byte)u16ID;
            au8Frame[4] = (byte)((au8Pdu.Length + 1) >> 8);
            au8Frame[5] = (byte)(au8Pdu.Length + 1);
            au8Frame[6] = u8Slave;
            Array.Copy(au8Pdu, 0, au8Frame, 7, au8Pdu.Length);
            stream.Write(au8Frame, 0, au8Frame.Length);

            while (true)
            {
                byte[] au8Header = ReadExactly(stream, 7);
                int i32Length = (au8Header[4] << 8) | au8Header[5];
                byte[] au8Response = ReadExactly(stream, i32Length - 1);
                if (((au8Header[0] << 8) | au8Header[1]) != u16ID)
                {
                    continue; // answer to an earlier, timed-out request
                }
                if ((au8Response[0] & 0x80) != 0)
                {
                    throw new SlaveException(au8Response[0], au8Response.Length > 1 ? au8Response[1] : (byte)0);
                }
                return au8Response;
            }
        }

        private static byte[] ReadExactly(NetworkStream stream, int i32Count)
        {
            byte[] au8Buffer = new byte[i32Count];
            int i32Read = 0;
            while (i32Read < i32Count)
            {
                int i32N = stream.Read(au8Buffer, i32Read, i32Count - i32Read);
                if (i32N <= 0)
                {
                    throw new IOException("Modbus connection closed by the slave.");
                }
                i32Read += i32N;
            }
            return au8Buffer;
        }
    }

    /// <summary>
    /// Modbus TCP master on a connected TcpClient.
    /// </summary>
    public class ModbusIpMaster
    {
        private ModbusIpMaster(TcpClient client)
        {
            Transport = new ModbusIpTransport(client);
        }

        public ModbusIpTransport Transport { get; private set; }

        public static ModbusIpMaster CreateIp(TcpClient client)
        {
            return new ModbusIpMaster(client);
        }

        /// <summary>
        /// Function 3: reads <paramref name="numberOfPoints"/> holding registers from <paramref name="startAddress"/>.
        /// </summary>
        public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] au8Response = Transport.Request(slaveAddress, new byte[]
            {
                3, (byte)(startAddress >> 8), (byte)startAddress, (byte)(numberOfPoints >> 8), (byte)numberOfPoints
            });
            ushort[] au16Registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
            {
                au16Registers[i] = (ushort)((au8Response[2 + 2 * i] << 8) | au8Response[3 + 2 * i]);
            }
            return au16Registers;
        }

        /// <summary>
        /// Function 16: writes <paramref name="data"/> to the holding registers from <paramref name="startAddress"/>.
        /// </summary>
        public void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data)
        {
            byte[] au8Pdu = new byte[6 + 2 * data.Length];
            au8Pdu[0] = 16;
            au8Pdu[1] = (byte)(startAddress >> 8);
            au8Pdu[2] = (byte)startAddress;
            au8Pdu[3] = (byte)(data.Length >> 8);
            au8Pdu[4] = (byte)data.Length;
            au8Pdu[5] = (byte)(2 * data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                au8Pdu[6 + 2 * i] = (byte)(data[i] >> 8);
                au8Pdu[7 + 2 * i] = (byte)data[i];
            }
            Transport.Request(slaveAddress, au8Pdu);
        }
    }
}

namespace Modbus.Utility
{
    /// <summary>
    /// Conversions of register pairs.
    /// </summary>
    public static class ModbusUtility
    {
        public static float GetSingle(ushort highOrderValue, ushort lowOrderValue)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(GetUInt32(highOrderValue, lowOrderValue)), 0);
        }

        public static uint GetUInt32(ushort highOrderValue, ushort lowOrderValue)
        {
            return ((uint)highOrderValue << 16) | lowOrderValue;
        }
    }
}
