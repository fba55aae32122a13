/*
 * Declares an empty class that has only a parameterless constructor.
 */
using System.Windows.Forms;

using Modbus.Device;

using ZallaLin;
using ZallaLin.DB;


namespace OMServerGUI.Modbus
{
    class VA5xxValues
    {
        public VA5xxValues()
        {
        }
    }
}
