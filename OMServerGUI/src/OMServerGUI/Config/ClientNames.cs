// The client's dialog OMClient.AlarmTextCultureConfiguration (OMClient/src) is compiled into this tool
// as the culture picker of ConfigAlarmText; these are the client names it reads, pointed at this tool's.
namespace OMClient.XML
{
    static class NAMING
    {
        public static System.Drawing.Icon ICON
        {
            get { return OMServerGUI.XML.NAMING.ICON; }
        }
    }
}

namespace OMClient.Properties
{
    static class Settings
    {
        public static OMServerGUI.Properties.Settings Default
        {
            get { return OMServerGUI.Properties.Settings.Default; }
        }
    }

    static class Resources
    {
        internal static string Error
        {
            get { return OMServerGUI.Properties.Resources.Error; }
        }
    }
}
