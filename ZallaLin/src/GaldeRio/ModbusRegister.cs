/*
 * Describes one Modbus register: its address, size, value data type, description and access mode.
 */
namespace ZallaLin.GaldeRio
{
    public class ModbusRegister
    {
        public ushort u16ModbusAddr { get; set; }
        public ushort u8NoOfBytes { get; set; }
        public E_DISPL_VAL_DATA_TYPE eDataType { get; set; }
        public string sDescription { get; set; }
        public E_ACCESS eAccess { get; set; }
    }
}
