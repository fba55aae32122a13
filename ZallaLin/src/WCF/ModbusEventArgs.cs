using System;
using ZallaLin.GaldeRio;

namespace ZallaLin.WCF
{
    /// <summary>
    /// The values the server pushed with its ValueChanged callback.
    /// </summary>
    public class ModbusEventArgs : EventArgs
    {
        public ModbusEventArgs(ModbusData modbusData)
        {
            this.modbusData = modbusData;
        }

        public ModbusData modbusData { get; private set; }
    }
}
