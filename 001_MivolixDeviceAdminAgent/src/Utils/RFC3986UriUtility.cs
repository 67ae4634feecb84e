using System;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
	/// <summary>
	/// Uri.EscapeDataString of .NET 4.0 follows RFC 2396 and leaves ! * ' ( ) as they are; RFC 3986
	/// reserves them, so they are escaped here too.
	/// </summary>
	public static class RFC3986UriUtility
	{
		private static readonly string[] UriRfc3986CharsToEscape = new[] { "!", "*", "'", "(", ")" };

		public static string EscapeDataString(string value)
		{
			StringBuilder escaped = new StringBuilder(Uri.EscapeDataString(value));
			foreach (string c in UriRfc3986CharsToEscape)
			{
				escaped.Replace(c, Uri.HexEscape(c[0]));
			}
			return escaped.ToString();
		}
	}
}
