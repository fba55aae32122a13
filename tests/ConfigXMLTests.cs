/*
 * Checks that the Modbus setting ConfigXML writes is read back unchanged. It writes the stored
 * value plus 500, then restores the original in a finally block so the configuration file keeps
 * its value even when the assertion fails.
 */
using Xunit;
using ZallaLin;

namespace OMTests
{
    public class ConfigXMLTests
    {
        [Fact]
        public void SettingWrittenIsReadBack()
        {
            int i32Original = 0;
            ConfigXML.ReadModbusconfig(ref i32Original);
            try
            {
                ConfigXML.WriteModbusConfig(i32Original + 500);
                int i32Read = 0;
                ConfigXML.ReadModbusconfig(ref i32Read);
                Assert.Equal(i32Original + 500, i32Read);
            }
            finally
            {
                ConfigXML.WriteModbusConfig(i32Original);
            }
        }
    }
}
