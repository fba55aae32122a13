using System.Windows.Forms;

using Modbus.Device;

using ZallaLin;
using ZallaLin.ConnectionStatus;
using ZallaLin.Logging;
using ZallaLin.LanguageStringMgr;
using OMServerGUI.IOModules;
using ZallaLin.DB;

using OMServerGUI.Modbus.XML;

namespace OMServerGUI.Modbus
{
    /// <summary>
    /// Holds no state and does nothing on construction.
    /// </summary>
    class VA5xxValues
    {
        public VA5xxValues()
        {
        }
    }
}
