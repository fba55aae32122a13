/*
 * Converts IPv4 addresses between dotted-decimal text and a 32-bit integer whose most significant
 * byte is the first octet.
 */
using System;
using System.Text.RegularExpressions;

namespace ZallaLin
{
	public static class IpUtils
	{
		public static string Int32IPv4ToDottedDecimalString(int ip)
		{
			var ip0 = (byte)ip;
			ip = ip >> 8;
			var ip1 = (byte)ip;
			ip = ip >> 8;
			var ip2 = (byte)ip;
			ip = ip >> 8;
			var ip3 = (byte)ip;

			return String.Format("{0}.{1}.{2}.{3}", ip3, ip2, ip1, ip0);
		}

        /// <summary>
        /// Converts a dotted decimal IP expression to a 32Bit Integer.
        /// </summary>
        /// <param name="ip">The Dotted Decimal expression of IP.</param>
        /// <returns></returns>
        public static int DottedDevimalIPv4ToI32(string ip)
		{
			int i32IP = 0;

            // The pattern requires four dot-separated octets of 0 to 255 ending the string;
            // otherwise ArgumentException is thrown.
            if (Regex.IsMatch(ip, @"\b((25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$\b"))
            {
                var ipMembers = ip.Split('.');

                if (ipMembers.Length != 4)
                {
                    throw new ArgumentOutOfRangeException("IP Address is not valid.");
                }

                byte u80 = 0, u81 = 0, u82 = 0, u83 = 0;

                bool boSuccess =
                    byte.TryParse(ipMembers[0], out u83) &&
                    byte.TryParse(ipMembers[1], out u82) &&
                    byte.TryParse(ipMembers[2], out u81) &&
                    byte.TryParse(ipMembers[3], out u80);

                if (boSuccess)
                {
                    i32IP = (u83 << (8 * 3)) + (u82 << (8 * 2)) + (u81 << 8) + u80;
                }
                else
                {
                    throw new FormatException("IP Address is not valid");
                }

            }
            else
            {
                throw new ArgumentException("IP Address is not valid");
            }

			return i32IP;
		}
	}
}
