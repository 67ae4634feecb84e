// Stand-in for the maker's Mivolix.Core helpers (Argument, StringHelper, string extensions,
// HashHelper, HexEncoding, IPHelper, TLSHelper, DisposableObject): only the members the suite calls.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Text;

namespace Mivolix.Core
{
	public static class Argument
	{
		public static void CheckIfNull(object value, string name)
		{
			if (value == null) throw new ArgumentNullException(name);
		}

		public static bool IsNull(object value) { return value == null; }

		public static bool IsNotNull(object value) { return value != null; }

		public static bool IsNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }

		public static bool IsNotNullOrEmpty(string value) { return !string.IsNullOrEmpty(value); }
	}

	public static class StringExtensions
	{
		public static bool IsNullOrEmpty(this string value) { return string.IsNullOrEmpty(value); }

		public static bool IsNotNullOrEmpty(this string value) { return !string.IsNullOrEmpty(value); }
	}

	public static class StringHelper
	{
		/// <summary>CSV field: quoted (inner quotes doubled) when it holds the separator, a quote or a line break.</summary>
		public static string CheckModifyCSVItem(string item, string separator)
		{
			if (item == null) return string.Empty;
			if (item.Contains(separator) || item.Contains("\"") || item.Contains("\n") || item.Contains("\r"))
				return "\"" + item.Replace("\"", "\"\"") + "\"";
			return item;
		}
	}

	public static class HashHelper
	{
		/// <summary>HMAC-SHA256 of the file's bytes with the ASCII key, as upper-case hex.</summary>
		public static string CalculateHMACSHA256(string filePath, string key)
		{
			if (!File.Exists(filePath)) throw new FileNotFoundException(filePath);
			Argument.CheckIfNull(key, "key");
			using (var hmac = new HMACSHA256(Encoding.ASCII.GetBytes(key)))
			using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
				return string.Concat(hmac.ComputeHash(stream).Select(b => b.ToString("X2")));
		}
	}

	public static class HexEncoding
	{
		public static readonly char[] HexDigits = "0123456789ABCDEF".ToCharArray();

		/// <summary>Bytes of a hex string; characters that are not hex digits are skipped, an odd last digit is dropped.</summary>
		public static byte[] GetBytes(string hexString)
		{
			string digits = new string((hexString ?? "").Where(Uri.IsHexDigit).ToArray());
			var bytes = new byte[digits.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
				bytes[i] = Convert.ToByte(digits.Substring(i * 2, 2), 16);
			return bytes;
		}
	}

	public static class IPHelper
	{
		/// <summary>Dotted IPv4 address of four decimal parts 0-255.</summary>
		public static bool IsIPAddress(string value)
		{
			if (string.IsNullOrEmpty(value)) return false;
			string[] parts = value.Split('.');
			int n;
			return parts.Length == 4 && parts.All(p => p.Length > 0 && p.Length <= 3 && p.All(char.IsDigit) && int.TryParse(p, out n) && n <= 255);
		}

		/// <summary>ICMP echo, tried retry+1 times with the timeout in milliseconds.</summary>
		public static bool Ping(string ipAddress, int timeout, int retry)
		{
			using (var ping = new Ping())
			{
				for (int i = 0; i <= retry; i++)
				{
					try
					{
						if (ping.Send(ipAddress, timeout).Status == IPStatus.Success) return true;
					}
					catch (PingException) { }
				}
			}
			return false;
		}

		/// <summary>First IPv4 address of a host name; null when it does not resolve.</summary>
		public static IPAddress GetIPAddressForDNS(string hostName)
		{
			try
			{
				return Dns.GetHostAddresses(hostName).FirstOrDefault(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
			}
			catch (System.Net.Sockets.SocketException) { return null; }
		}
	}

	public static class TLSHelper
	{
		public static void EnableLatestTLS()
		{
			ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
		}

		public static void AuthenticateAsClient(SslStream stream, string targetHost)
		{
			stream.AuthenticateAsClient(targetHost, null, SslProtocols.Tls12, false);
		}
	}

	/// <summary>Dispose pattern base: Cleanup runs once.</summary>
	public abstract class DisposableObject : IDisposable
	{
		protected bool IsDisposed { get; private set; }

		public void Dispose()
		{
			if (IsDisposed) return;
			IsDisposed = true;
			Cleanup();
			GC.SuppressFinalize(this);
		}

		protected virtual void Cleanup() { }
	}
}
