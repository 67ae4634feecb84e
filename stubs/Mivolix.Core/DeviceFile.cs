// Stand-in for the printers themselves: reads the device file of simulated printers that the
// Mivolix.Core and Mivolix.PCC stand-ins answer from. Path: environment variable
// MIVOLIX_DEVICE_FILE, else the appSettings key of the same name. Format: '#' comments, one
// [printer] section per printer, "key = value" lines (see stubs/devices/devices.sample.ini).
// The file is read again on every call, so it may change while programs run.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;

namespace Mivolix.Core
{
	internal class SimPrinter
	{
		public int Index;
		public List<KeyValuePair<string, string>> Lines = new List<KeyValuePair<string, string>>();

		/// <summary>First value of key, null when absent.</summary>
		public string Get(string key)
		{
			foreach (var l in Lines)
				if (string.Equals(l.Key, key, StringComparison.OrdinalIgnoreCase)) return l.Value;
			return null;
		}

		public IEnumerable<string> GetAll(string key)
		{
			return Lines.Where(l => string.Equals(l.Key, key, StringComparison.OrdinalIgnoreCase)).Select(l => l.Value);
		}

		/// <summary>True unless the key says false/no/0 (absent = true).</summary>
		public bool Flag(string key)
		{
			string v = Get(key);
			return !(v != null && (v.Equals("false", StringComparison.OrdinalIgnoreCase) || v.Equals("no", StringComparison.OrdinalIgnoreCase) || v == "0"));
		}

		public bool IsUsb { get { return !string.IsNullOrEmpty(Get("usb")); } }

		/// <summary>USB-agent host; absent = this machine.</summary>
		public string Agent { get { string a = Get("agent"); return string.IsNullOrEmpty(a) ? "127.0.0.1" : a; } }
	}

	internal static class DeviceFile
	{
		public const string SETTING = "MIVOLIX_DEVICE_FILE";

		public static string FilePath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable(SETTING);
				if (string.IsNullOrEmpty(p))
				{
					try { p = ConfigurationManager.AppSettings[SETTING]; } catch (ConfigurationException) { p = null; }
				}
				return p;
			}
		}

		/// <summary>All printers of the file; empty when there is no file.</summary>
		public static List<SimPrinter> Read()
		{
			var list = new List<SimPrinter>();
			string path = FilePath;
			if (string.IsNullOrEmpty(path) || !File.Exists(path)) return list;
			SimPrinter cur = null;
			foreach (string raw in ReadLines(path))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				if (line.StartsWith("["))
				{
					cur = string.Equals(line, "[printer]", StringComparison.OrdinalIgnoreCase) ? new SimPrinter { Index = list.Count } : null;
					if (cur != null) list.Add(cur);
					continue;
				}
				int eq = line.IndexOf('=');
				if (cur != null && eq > 0)
					cur.Lines.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()));
			}
			return list;
		}

		static string[] ReadLines(string path)
		{
			// The firmware stand-in may be replacing the file at this moment: retry briefly.
			for (int i = 0; ; i++)
			{
				try { return File.ReadAllLines(path); }
				catch (IOException) when (i < 5) { System.Threading.Thread.Sleep(50); }
			}
		}

		public static SimPrinter FindNetwork(string ip)
		{
			if (string.IsNullOrEmpty(ip)) return null;
			return Read().FirstOrDefault(p => !p.IsUsb && SameHost(p.Get("ip"), ip));
		}

		public static SimPrinter FindByMac(string mac)
		{
			string m = NormalizeMac(mac);
			if (m.Length == 0) return null;
			return Read().FirstOrDefault(p => NormalizeMac(p.Get("mac")) == m);
		}

		public static SimPrinter FindBySerial(string serial)
		{
			if (string.IsNullOrEmpty(serial)) return null;
			return Read().FirstOrDefault(p => string.Equals(p.Get("serial"), serial, StringComparison.OrdinalIgnoreCase));
		}

		public static string NormalizeMac(string mac)
		{
			return new string((mac ?? "").Where(Uri.IsHexDigit).ToArray()).ToUpperInvariant();
		}

		/// <summary>Same address; "localhost" is 127.0.0.1.</summary>
		public static bool SameHost(string a, string b)
		{
			if (string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b)) return false;
			Func<string, string> n = s => s.Equals("localhost", StringComparison.OrdinalIgnoreCase) ? "127.0.0.1" : s;
			IPAddress x, y;
			if (IPAddress.TryParse(n(a), out x) && IPAddress.TryParse(n(b), out y)) return x.Equals(y);
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Sets keys of printer number index (replacing their first line, else adding
		/// lines at the end of the section) and writes the file back; false when not found.</summary>
		public static bool SetValues(int index, IDictionary<string, string> values)
		{
			string path = FilePath;
			if (string.IsNullOrEmpty(path) || !File.Exists(path)) return false;
			var output = new List<string>();
			var pending = new Dictionary<string, string>(values, StringComparer.OrdinalIgnoreCase);
			int section = -1;
			bool inPrinter = false, found = false;
			Action flush = () =>
			{
				if (inPrinter && section == index)
				{
					int at = output.Count;
					while (at > 0 && output[at - 1].Trim().Length == 0) at--;
					output.InsertRange(at, pending.Select(kv => kv.Key + " = " + kv.Value));
					pending.Clear();
				}
			};
			foreach (string raw in ReadLines(path))
			{
				string line = raw.Trim();
				if (line.StartsWith("["))
				{
					flush();
					inPrinter = string.Equals(line, "[printer]", StringComparison.OrdinalIgnoreCase);
					if (inPrinter) section++;
					if (inPrinter && section == index) found = true;
				}
				else if (inPrinter && section == index && !line.StartsWith("#") && line.IndexOf('=') > 0)
				{
					string key = line.Substring(0, line.IndexOf('=')).Trim();
					string v;
					if (pending.TryGetValue(key, out v))
					{
						output.Add(key + " = " + v);
						pending.Remove(key);
						continue;
					}
				}
				output.Add(raw);
			}
			flush();
			if (!found) return false;
			string tmp = path + ".tmp";
			File.WriteAllLines(tmp, output);
			File.Replace(tmp, path, null);
			return true;
		}
	}
}
