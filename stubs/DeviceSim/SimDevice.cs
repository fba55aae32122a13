// Stand-in for the measuring devices (DS300, DS400/DS500, VA5xx): one device of the device list and its
// holding registers, read from a plain text register file.
//
// Device list, one device a line:   ip  modbusId  type  registerfile  mac     (# starts a comment)
//   registerfile is relative to the list file; type is DS300, DS400, DS500 or VA5xx.
// Register file, one block a line:  address: value value ...                  (# starts a comment)
//   address and plain values decimal or 0x hex (negative values as 16-bit two's complement);
//   "text"  two characters a register, high byte first (UTF-8), an odd length padded with 0;
//   f:1.5   32-bit float, high word first;   fs:1.5  32-bit float, low word first;
//   d:1234  32-bit unsigned integer, high word first.
//   Registers the file does not name read as 0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace DeviceSim
{
    /// <summary>
    /// One simulated device: Modbus unit ID, type, MAC and the holding registers of its register file.
    /// The file is read again when its modification time or length changes; a register written by a
    /// master keeps the written value until the file gives that register a new value.
    /// </summary>
    public class SimDevice
    {
        #region Member variables

        private readonly object _lock = new object();

        /// <summary>
        /// Registers as last read from the file.
        /// </summary>
        private Dictionary<ushort, ushort> _dicFileRegisters = new Dictionary<ushort, ushort>();

        /// <summary>
        /// Registers as served: the file's values with the master's writes on top.
        /// </summary>
        private readonly Dictionary<ushort, ushort> _dicRegisters = new Dictionary<ushort, ushort>();

        /// <summary>
        /// Modification time and length of the file version last read, and of a version that could not
        /// be read (so its error is told once).
        /// </summary>
        private string _sFileVersion = String.Empty;
        private string _sFailedFileVersion = String.Empty;

        #endregion

        #region Constructors

        public SimDevice(string sIP, byte u8ModbusID, string sType, string sRegisterFile, string sMac)
        {
            this.sIP = sIP;
            this.u8ModbusID = u8ModbusID;
            this.sType = sType;
            this.sRegisterFile = sRegisterFile;
            this.sMac = sMac;
        }

        #endregion

        #region Properties

        public string sIP { get; private set; }

        public byte u8ModbusID { get; private set; }

        public string sType { get; private set; }

        public string sRegisterFile { get; private set; }

        public string sMac { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Reads the device list file.
        /// </summary>
        public static List<SimDevice> LoadList(string sListFile)
        {
            List<SimDevice> lstDevices = new List<SimDevice>();
            string sDirectory = Path.GetDirectoryName(Path.GetFullPath(sListFile));
            foreach (string sRawLine in File.ReadAllLines(sListFile))
            {
                int i32Comment = sRawLine.IndexOf('#');
                string sLine = (i32Comment >= 0 ? sRawLine.Substring(0, i32Comment) : sRawLine).Trim();
                if (sLine.Length == 0)
                {
                    continue;
                }
                string[] asFields = sLine.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (asFields.Length != 5)
                {
                    throw new FormatException("Device list line needs 'ip modbusId type registerfile mac': " + sLine);
                }
                lstDevices.Add(new SimDevice(asFields[0], Byte.Parse(asFields[1], CultureInfo.InvariantCulture), asFields[2],
                                             Path.Combine(sDirectory, asFields[3]), asFields[4]));
            }
            return lstDevices;
        }

        /// <summary>
        /// Returns <paramref name="u16Count"/> registers from <paramref name="u16Start"/>; registers the file
        /// does not name read as 0.
        /// </summary>
        public ushort[] ReadRegisters(ushort u16Start, ushort u16Count)
        {
            lock (_lock)
            {
                ReloadIfChanged();
                ushort[] au16Values = new ushort[u16Count];
                for (int i = 0; i < u16Count; i++)
                {
                    _dicRegisters.TryGetValue((ushort)(u16Start + i), out au16Values[i]);
                }
                return au16Values;
            }
        }

        /// <summary>
        /// Keeps the values a master writes (in memory only).
        /// </summary>
        public void WriteRegisters(ushort u16Start, ushort[] au16Values)
        {
            lock (_lock)
            {
                ReloadIfChanged();
                for (int i = 0; i < au16Values.Length; i++)
                {
                    _dicRegisters[(ushort)(u16Start + i)] = au16Values[i];
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Reads the register file again when its modification time or length changed. Registers whose
        /// file value changed (or that left the file) take the file's value; the others keep what a master
        /// wrote. A file that cannot be read or parsed leaves the registers as they are until it changes
        /// again.
        /// </summary>
        private void ReloadIfChanged()
        {
            FileInfo fileInfo = new FileInfo(sRegisterFile);
            string sFileVersion = fileInfo.Exists ? fileInfo.LastWriteTimeUtc.Ticks + "/" + fileInfo.Length : "missing";
            if (sFileVersion == _sFileVersion || sFileVersion == _sFailedFileVersion)
            {
                return;
            }
            Dictionary<ushort, ushort> dicNew;
            try
            {
                dicNew = ParseRegisterFile(sRegisterFile);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("{0} unit {1}: register file not read: {2}", sIP, u8ModbusID, ex.Message);
                _sFailedFileVersion = sFileVersion;
                return;
            }
            foreach (KeyValuePair<ushort, ushort> kvRegister in dicNew)
            {
                ushort u16Old;
                if (!_dicFileRegisters.TryGetValue(kvRegister.Key, out u16Old) || u16Old != kvRegister.Value)
                {
                    _dicRegisters[kvRegister.Key] = kvRegister.Value;
                }
            }
            foreach (ushort u16Address in _dicFileRegisters.Keys)
            {
                if (!dicNew.ContainsKey(u16Address))
                {
                    _dicRegisters.Remove(u16Address);
                }
            }
            _dicFileRegisters = dicNew;
            _sFileVersion = sFileVersion;
            Console.WriteLine("{0} unit {1}: {2} registers read from {3}", sIP, u8ModbusID, dicNew.Count, sRegisterFile);
        }

        private static Dictionary<ushort, ushort> ParseRegisterFile(string sPath)
        {
            Dictionary<ushort, ushort> dicRegisters = new Dictionary<ushort, ushort>();
            foreach (string sLine in File.ReadAllLines(sPath, Encoding.UTF8))
            {
                List<string> lstTokens = Tokenize(sLine);
                if (lstTokens.Count == 0)
                {
                    continue;
                }
                if (!lstTokens[0].EndsWith(":"))
                {
                    throw new FormatException("Line needs 'address: values': " + sLine);
                }
                int i32Address = ParseInteger(lstTokens[0].TrimEnd(':'));
                List<ushort> lstValues = new List<ushort>();
                for (int i = 1; i < lstTokens.Count; i++)
                {
                    ParseValue(lstTokens[i], lstValues);
                }
                if (i32Address < 0 || i32Address + lstValues.Count > 65536)
                {
                    throw new FormatException("Registers outside 0..65535: " + sLine);
                }
                for (int i = 0; i < lstValues.Count; i++)
                {
                    dicRegisters[(ushort)(i32Address + i)] = lstValues[i];
                }
            }
            return dicRegisters;
        }

        /// <summary>
        /// Splits a line at white space up to a '#'; a "quoted text" is one token.
        /// </summary>
        private static List<string> Tokenize(string sLine)
        {
            List<string> lstTokens = new List<string>();
            int i = 0;
            while (i < sLine.Length)
            {
                if (Char.IsWhiteSpace(sLine[i]))
                {
                    i++;
                    continue;
                }
                if (sLine[i] == '#')
                {
                    break;
                }
                int i32Start = i;
                if (sLine[i] == '"')
                {
                    i = sLine.IndexOf('"', i + 1);
                    if (i < 0)
                    {
                        throw new FormatException("Unterminated text: " + sLine);
                    }
                    i++;
                }
                else
                {
                    while (i < sLine.Length && !Char.IsWhiteSpace(sLine[i]))
                    {
                        i++;
                    }
                }
                lstTokens.Add(sLine.Substring(i32Start, i - i32Start));
            }
            return lstTokens;
        }

        private static void ParseValue(string sToken, List<ushort> lstValues)
        {
            uint u32Value;
            if (sToken.StartsWith("\""))
            {
                byte[] au8Text = Encoding.UTF8.GetBytes(sToken.Substring(1, sToken.Length - 2));
                for (int i = 0; i < au8Text.Length; i += 2)
                {
                    lstValues.Add((ushort)((au8Text[i] << 8) | (i + 1 < au8Text.Length ? au8Text[i + 1] : 0)));
                }
                return;
            }
            if (sToken.StartsWith("fs:"))
            {
                u32Value = BitConverter.ToUInt32(BitConverter.GetBytes(Single.Parse(sToken.Substring(3), CultureInfo.InvariantCulture)), 0);
                lstValues.Add((ushort)u32Value);
                lstValues.Add((ushort)(u32Value >> 16));
                return;
            }
            if (sToken.StartsWith("f:") || sToken.StartsWith("d:"))
            {
                u32Value = sToken[0] == 'f'
                    ? BitConverter.ToUInt32(BitConverter.GetBytes(Single.Parse(sToken.Substring(2), CultureInfo.InvariantCulture)), 0)
                    : UInt32.Parse(sToken.Substring(2), CultureInfo.InvariantCulture);
                lstValues.Add((ushort)(u32Value >> 16));
                lstValues.Add((ushort)u32Value);
                return;
            }
            int i32Value = ParseInteger(sToken);
            if (i32Value < Int16.MinValue || i32Value > UInt16.MaxValue)
            {
                throw new FormatException("Register value out of range: " + sToken);
            }
            lstValues.Add((ushort)i32Value);
        }

        private static int ParseInteger(string sToken)
        {
            if (sToken.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return Int32.Parse(sToken.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return Int32.Parse(sToken, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
