using System;

namespace ZallaLin.GaldeRio
{
    /// <summary>
    /// Decodes a DS500 value description word: bit 15 data type (set = DWORD), bits 12-14 point
    /// position (not used here), bits 7-11 value index (0 = not used), bits 0-6 unit.
    /// </summary>
    internal class DS500ValueConfiguration
    {
        public const ushort MASK_VALUE_FLOAT = 0x8000;
        public const ushort MASK_VALUE_IDX = 0x0F80;
        public const ushort MASK_VALUE_UNIT_IDX = 0x007F;

        public DS500ValueConfiguration(ushort u16ValueDescription)
        {
            DataType = (u16ValueDescription & MASK_VALUE_FLOAT) == MASK_VALUE_FLOAT
                ? E_DISPL_VAL_DATA_TYPE.DISPL_VAL_DWORD
                : E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT;
            IsValueUsed = (u16ValueDescription & MASK_VALUE_IDX) != 0;
            Unit = (E_UNIT_IDX)(u16ValueDescription & MASK_VALUE_UNIT_IDX);
        }

        public bool IsValueUsed { get; private set; }
        public E_DISPL_VAL_DATA_TYPE DataType { get; private set; }
        public E_UNIT_IDX Unit { get; private set; }
    }

    /// <summary>
    /// Raised when a DS500 reports a status with which its value can't be taken.
    /// </summary>
    public class DS500StatusException : Exception
    {
        public DS500StatusException(string sMessage, E_DATA_STATUS_DS500 status, int i32ValueID)
            : base(sMessage)
        {
            Status = status;
            ValueID = i32ValueID;
        }

        public E_DATA_STATUS_DS500 Status { get; private set; }
        public int ValueID { get; private set; }
    }
}
