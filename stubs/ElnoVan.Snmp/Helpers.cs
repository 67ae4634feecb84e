// Stand-in for 002's copies of the maker's helpers that are missing from its ElnoVan.Common
// (IPHelper, HexEncoding, NumberHelper): the members 002 calls; those the Mivolix.Core stand-in
// has are its own.
using System.Net;
using System.Net.Sockets;

namespace ElnoVan.Common
{
	public static class IPHelper
	{
		public static bool IsIPAddress(string value) { return Mivolix.Core.IPHelper.IsIPAddress(value); }

		public static bool Ping(string ipAddress, int timeout, int retry) { return Mivolix.Core.IPHelper.Ping(ipAddress, timeout, retry); }

		public static IPAddress GetIPAddressForDNS(string hostName) { return Mivolix.Core.IPHelper.GetIPAddressForDNS(hostName); }

		/// <summary>An address a printer can be given: an IPv4 address below 224.0.0.0 (no multicast or
		/// broadcast) that does not start with 0.</summary>
		public static bool IsValidIPAddressOnMivolixNetConfig(string value)
		{
			if (!IsIPAddress(value)) return false;
			byte[] b = IPAddress.Parse(value).GetAddressBytes();
			return b[0] != 0 && b[0] < 224;
		}

		/// <summary>Local address the system would send from to ipAddress:port; empty when none
		/// (a UDP connect only picks the route, nothing is sent).</summary>
		public static string GetValidLocalIPbyUDP(string ipAddress, int port)
		{
			try
			{
				using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
				{
					socket.Connect(IPAddress.Parse(ipAddress), port);
					return ((IPEndPoint)socket.LocalEndPoint).Address.ToString();
				}
			}
			catch (System.Exception)
			{
				return string.Empty;
			}
		}
	}

	public static class HexEncoding
	{
		public static readonly char[] HexDigits = Mivolix.Core.HexEncoding.HexDigits;

		public static byte[] GetBytes(string hexString) { return Mivolix.Core.HexEncoding.GetBytes(hexString); }
	}

	public static class NumberHelper
	{
		/// <summary>A whole decimal number (optional sign).</summary>
		public static bool IsInteger(string value)
		{
			long n;
			return long.TryParse(value, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out n);
		}
	}
}
