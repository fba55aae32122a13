// Stand-in for the measuring devices (DS300, DS400/DS500, VA5xx): the Modbus TCP server of one device
// address. Function 3 (read holding registers) and 16 (write multiple registers); other functions get
// exception 01, a range past register 65535 exception 02, a bad count exception 03. A request for a unit
// ID that no device on this address has gets no answer: the connection is dropped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DeviceSim
{
    /// <summary>
    /// Modbus TCP server on one IP address and port for the devices of that address.
    /// </summary>
    public class ModbusTcpServer
    {
        #region Member variables

        private readonly IPEndPoint _endPoint;

        private readonly Dictionary<byte, SimDevice> _dicDevices = new Dictionary<byte, SimDevice>();

        private TcpListener _listener;

        #endregion

        #region Constructors

        public ModbusTcpServer(IPEndPoint endPoint, IEnumerable<SimDevice> devices)
        {
            _endPoint = endPoint;
            foreach (SimDevice device in devices)
            {
                _dicDevices.Add(device.u8ModbusID, device);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Binds the address and accepts clients on a background thread, one thread per client.
        /// </summary>
        public void Start()
        {
            _listener = new TcpListener(_endPoint);
            _listener.Start();
            Thread thread = new Thread(AcceptClients) { IsBackground = true };
            thread.Start();
        }

        #endregion

        #region Private methods

        private void AcceptClients()
        {
            while (true)
            {
                TcpClient client = _listener.AcceptTcpClient();
                Thread thread = new Thread(() => ServeClient(client)) { IsBackground = true };
                thread.Start();
            }
        }

        private void ServeClient(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    while (true)
                    {
                        byte[] au8Header = ReadExactly(stream, 7);
                        int i32Length = (au8Header[4] << 8) | au8Header[5];
                        if (i32Length < 2 || i32Length > 254)
                        {
                            return;
                        }
                        byte[] au8Request = ReadExactly(stream, i32Length - 1);
                        SimDevice device;
                        if (!_dicDevices.TryGetValue(au8Header[6], out device))
                        {
                            Console.WriteLine("{0}: no device with unit {1}, connection dropped", _endPoint, au8Header[6]);
                            return;
                        }
                        byte[] au8Response = Execute(device, au8Request);
                        byte[] au8Frame = new byte[7 + au8Response.Length];
                        Array.Copy(au8Header, au8Frame, 4);
                        au8Frame[4] = (byte)((au8Response.Length + 1) >> 8);
                        au8Frame[5] = (byte)(au8Response.Length + 1);
                        au8Frame[6] = au8Header[6];
                        Array.Copy(au8Response, 0, au8Frame, 7, au8Response.Length);
                        stream.Write(au8Frame, 0, au8Frame.Length);
                    }
                }
            }
            catch (IOException)
            {
                // client closed the connection
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Answers one request PDU with a response PDU.
        /// </summary>
        private static byte[] Execute(SimDevice device, byte[] au8Request)
        {
            byte u8Function = au8Request[0];
            if (u8Function != 3 && u8Function != 16)
            {
                return ExceptionResponse(u8Function, 1);
            }
            if (au8Request.Length < 5)
            {
                return ExceptionResponse(u8Function, 3);
            }
            ushort u16Start = (ushort)((au8Request[1] << 8) | au8Request[2]);
            ushort u16Count = (ushort)((au8Request[3] << 8) | au8Request[4]);

            if (u8Function == 3)
            {
                if (au8Request.Length != 5 || u16Count < 1 || u16Count > 125)
                {
                    return ExceptionResponse(u8Function, 3);
                }
                if (u16Start + u16Count > 65536)
                {
                    return ExceptionResponse(u8Function, 2);
                }
                ushort[] au16Values = device.ReadRegisters(u16Start, u16Count);
                byte[] au8Response = new byte[2 + 2 * u16Count];
                au8Response[0] = 3;
                au8Response[1] = (byte)(2 * u16Count);
                for (int i = 0; i < u16Count; i++)
                {
                    au8Response[2 + 2 * i] = (byte)(au16Values[i] >> 8);
                    au8Response[3 + 2 * i] = (byte)au16Values[i];
                }
                return au8Response;
            }

            if (u16Count < 1 || u16Count > 123 || au8Request.Length != 6 + 2 * u16Count || au8Request[5] != 2 * u16Count)
            {
                return ExceptionResponse(u8Function, 3);
            }
            if (u16Start + u16Count > 65536)
            {
                return ExceptionResponse(u8Function, 2);
            }
            ushort[] au16Written = new ushort[u16Count];
            for (int i = 0; i < u16Count; i++)
            {
                au16Written[i] = (ushort)((au8Request[6 + 2 * i] << 8) | au8Request[7 + 2 * i]);
            }
            device.WriteRegisters(u16Start, au16Written);
            return new byte[] { 16, au8Request[1], au8Request[2], au8Request[3], au8Request[4] };
        }

        private static byte[] ExceptionResponse(byte u8Function, byte u8Code)
        {
            return new byte[] { (byte)(u8Function | 0x80), u8Code };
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
                    throw new IOException("Connection closed by the client.");
                }
                i32Read += i32N;
            }
            return au8Buffer;
        }

        #endregion
    }
}
