/*
 * A plain, settable description of one meter value, with no logic of its own: its category,
 * direction, unit, display format and channel. The category and direction are the inputs that
 * VA5xxDef.GetStartAdr and GetUnitOffset expect.
 */
namespace ZallaLin.GaldeRio
{
    public class VA5xxValue
    {
        #region constructor

        public VA5xxValue()
        {
        }

        #endregion

        #region properties

        public VA5xxDef.E_VA5xxValues eCat { get; set; }
        public ushort u16SubValue { get; set; }
        public VA5xxDef.E_VA5xxDir eDir { get; set; }
        public string sName { get; set; }
        public int i32DeviceID { get; set; }
        public byte byDisplayNr { get; set; }

        public E_UNIT_IDX eUnit { get; set; }
        public string sUnit { get; set; }

        public E_DISPL_VAL_DATA_TYPE eTyp { get; set; }
        public byte byPointPos { get; set; }
        public byte byPage { get; set; }
        public byte byLine { get; set; }

        public byte byChannel { get; set; }
        public string sChannelName { get; set; }

        #endregion
    }
}
