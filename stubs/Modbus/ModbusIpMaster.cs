// Stand-in for NModbus (namespaces Modbus, Modbus.Device, Modbus.Utility, Modbus.Data), which no registry serves.
// A small Modbus TCP master with only the members the project calls: functions 3 (read holding registers)
// and 16 (write multiple registers), MBAP framing, exception responses raised as SlaveException,
// retries and timeouts as set through Transport.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Modbus.Data;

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
    /// <summary>
    /// Big-endian packing of register values in a frame.
    /// </summary>
    internal static class RegisterCodec
    {
        public static void Write(byte[] au8Frame, int i32Offset, ushort u16Value)
        {
            au8Frame[i32Offset] = (byte)(u16Value >> 8);
            au8Frame[i32Offset + 1] = (byte)u16Value;
        }

        public static ushort Read(byte[] au8Frame, int i32Offset)
        {
            return (ushort)((au8Frame[i32Offset] << 8) | au8Frame[i32Offset + 1]);
        }
    }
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
            RegisterCodec.Write(au8Frame, 0, u16ID);
            RegisterCodec.Write(au8Frame, 4, (ushort)(au8Pdu.Length + 1));
            au8Frame[6] = u8Slave;
            Array.Copy(au8Pdu, 0, au8Frame, 7, au8Pdu.Length);
            stream.Write(au8Frame, 0, au8Frame.Length);

            while (true)
            {
                byte[] au8Header = ReadExactly(stream, 7);
                int i32Length = RegisterCodec.Read(au8Header, 4);
                byte[] au8Response = ReadExactly(stream, i32Length - 1);
                if (RegisterCodec.Read(au8Header, 0) != u16ID)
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
            byte[] au8Pdu = new byte[5];
            au8Pdu[0] = 3;
            RegisterCodec.Write(au8Pdu, 1, startAddress);
            RegisterCodec.Write(au8Pdu, 3, numberOfPoints);
            byte[] au8Response = Transport.Request(slaveAddress, au8Pdu);
            ushort[] au16Registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
            {
                au16Registers[i] = RegisterCodec.Read(au8Response, 2 + 2 * i);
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
            RegisterCodec.Write(au8Pdu, 1, startAddress);
            RegisterCodec.Write(au8Pdu, 3, (ushort)data.Length);
            au8Pdu[5] = (byte)(2 * data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                RegisterCodec.Write(au8Pdu, 6 + 2 * i, data[i]);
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
