// Stand-in for the maker's ENPC engine (BoronCustomClient, the native probe/packet client) and its
// option types. Nothing goes on the wire: the probe finds the network printers of the device file
// (those without a `usb` key) in the requested addresses, and the packet queries answer from the
// printer addressed by IP (unicast) or MAC (broadcast): `mac`, `model`, `devicetype` (a value
// containing "Scanner" is a scanner), `ipsetting` (dhcp | static | other), `enpc = false` = no answer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Mivolix.Core
{
	public enum DeviceTypeForENPC { NotScanner = 1, Scanner = 2, UNKNOWN = 4 }

	public enum IPSettingTypeForENPC { Manual = 1, Auto = 2, Other = 3, UNKNOWN = 4 }

	/// <summary>Same numbers as IPSettingTypeForENPC (callers compare the two as int).</summary>
	public enum DCPIPAddrTypeForENPC { IPSETTING_TYPE_STATIC_IP = 1, IPSETTING_TYPE_DHCP_AUTOIP = 2, IPSETTING_TYPE_OTHER = 3 }

	public class SearchEventArgs : EventArgs
	{
		public string ipAddress;
		public string macAddress;
		public int index;
	}

	public class FinishedSearchEventArgs : EventArgs
	{
		public bool success;
		public int index;
	}

	public abstract class BoronCustomClientOption
	{
		int m_MaxRetry = 2;
		string m_MacAddress = string.Empty;

		/// <summary>milliseconds</summary>
		public uint TimeOut { get; set; }

		public int MaxRetry
		{
			get { return m_MaxRetry; }
			set { if (value > 0) m_MaxRetry = value; }
		}

		/// <summary>xx:xx:xx:xx:xx:xx; other forms are ignored.</summary>
		public virtual string MacAddress
		{
			get { return m_MacAddress; }
			set { if (value != null && value.Length == 17 && value.Contains(":")) m_MacAddress = value; }
		}
	}

	public class BoronCustomClientOptionForProbe : BoronCustomClientOption
	{
		readonly List<string> m_Unicast = new List<string>();
		readonly List<string[]> m_Ranges = new List<string[]>();
		readonly List<string[]> m_Sets = new List<string[]>();

		public bool AddUnicastIPAddress(string ipAddress)
		{
			if (!IPHelper.IsIPAddress(ipAddress)) return false;
			m_Unicast.Add(ipAddress);
			return true;
		}

		public bool AddIPAddressRange(string startIPAddress, string endIPAddress)
		{
			if (!IPHelper.IsIPAddress(startIPAddress) || !IPHelper.IsIPAddress(endIPAddress)) return false;
			m_Ranges.Add(new[] { startIPAddress, endIPAddress });
			return true;
		}

		public bool AddIPv4AddressSet(string ipAddress, string subnetAddress)
		{
			if (!IPHelper.IsIPAddress(ipAddress) || !IPHelper.IsIPAddress(subnetAddress)) return false;
			m_Sets.Add(new[] { ipAddress, subnetAddress });
			return true;
		}

		public List<string> GetUnicastIPAddressList() { return m_Unicast; }
		public List<string[]> GetIPAddressRangeList() { return m_Ranges; }
		public List<string[]> GetIPv4AddressSetList() { return m_Sets; }

		/// <summary>True when ip is asked for; an option without addresses is a broadcast (all).</summary>
		internal bool Covers(string ip)
		{
			if (!IPHelper.IsIPAddress(ip)) return false;
			if (m_Unicast.Count == 0 && m_Ranges.Count == 0 && m_Sets.Count == 0) return true;
			uint a = ToUInt(ip);
			return m_Unicast.Any(u => ToUInt(u) == a)
				|| m_Ranges.Any(r => ToUInt(r[0]) <= a && a <= ToUInt(r[1]))
				|| m_Sets.Any(s => (ToUInt(s[0]) & ToUInt(s[1])) == (a & ToUInt(s[1])));
		}

		static uint ToUInt(string ip)
		{
			byte[] b = IPAddress.Parse(ip).GetAddressBytes();
			return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
		}
	}

	public class BoronCustomClientOptionForPacket : BoronCustomClientOption
	{
		public enum PacketType { Full = 1, ENPC = 2, SNMP = 4 }

		string m_IPAddress = string.Empty;

		public bool CanUnicast { get; private set; }
		public bool CanBroadcast { get; private set; }
		public PacketType Type { get; set; }

		public string IPAddress
		{
			get { return m_IPAddress; }
			set
			{
				if (!IPHelper.IsIPAddress(value)) return;
				m_IPAddress = value;
				CanUnicast = true;
			}
		}

		public override string MacAddress
		{
			get { return base.MacAddress; }
			set
			{
				base.MacAddress = value;
				if (!string.IsNullOrEmpty(base.MacAddress)) CanBroadcast = true;
			}
		}
	}

	public class BoronCustomClient
	{
		static readonly object s_Lock = new object();
		static BoronCustomClient s_Instance;
		static int s_ProbeIndex;
		volatile bool m_Cancel;

		public event EventHandler<SearchEventArgs> Found;
		public event EventHandler<FinishedSearchEventArgs> Finished;

		protected BoronCustomClient() { }

		public static BoronCustomClient GetInstance()
		{
			lock (s_Lock)
			{
				if (s_Instance == null) s_Instance = new BoronCustomClient();
				return s_Instance;
			}
		}

		/// <summary>Starts a probe; returns its index (> 0). Found is raised for each answering
		/// printer in the option's addresses, then Finished (also after CancelProbe).</summary>
		public int Probe(BoronCustomClientOptionForProbe option, bool unused)
		{
			int index = Interlocked.Increment(ref s_ProbeIndex);
			m_Cancel = false;
			var printers = DeviceFile.Read().Where(p => !p.IsUsb && p.Flag("enpc") && option.Covers(p.Get("ip"))).ToList();
			new Thread(() =>
			{
				foreach (SimPrinter p in printers)
				{
					if (m_Cancel) break;
					Found?.Invoke(this, new SearchEventArgs { index = index, ipAddress = p.Get("ip"), macAddress = p.Get("mac") });
				}
				Finished?.Invoke(this, new FinishedSearchEventArgs { index = index, success = !m_Cancel });
			}) { IsBackground = true }.Start();
			return index;
		}

		public void CancelProbe()
		{
			m_Cancel = true;
		}

		/// <summary>Kept for callers that pass a native buffer; options carry everything here.</summary>
		public bool SetOption(BoronCustomClientOption option, IntPtr pvObject)
		{
			return option != null;
		}

		static SimPrinter Answering(BoronCustomClientOptionForPacket option, bool unicast)
		{
			if (option == null) return null;
			SimPrinter p = unicast ? DeviceFile.FindNetwork(option.IPAddress) : DeviceFile.FindByMac(option.MacAddress);
			return (p != null && !p.IsUsb && p.Flag("enpc")) ? p : null;
		}

		public string GetMacAddress(BoronCustomClientOptionForPacket option, bool unicast)
		{
			SimPrinter p = Answering(option, unicast);
			return p == null ? string.Empty : (p.Get("mac") ?? string.Empty);
		}

		public DeviceTypeForENPC GetDeviceType(BoronCustomClientOptionForPacket option, bool unicast)
		{
			SimPrinter p = Answering(option, unicast);
			if (p == null) return DeviceTypeForENPC.UNKNOWN;
			return (p.Get("devicetype") ?? "").IndexOf("Scanner", StringComparison.OrdinalIgnoreCase) >= 0 ? DeviceTypeForENPC.Scanner : DeviceTypeForENPC.NotScanner;
		}

		public IPSettingTypeForENPC GetIPSettingType(BoronCustomClientOptionForPacket option, bool unicast)
		{
			SimPrinter p = Answering(option, unicast);
			if (p == null) return IPSettingTypeForENPC.UNKNOWN;
			switch ((p.Get("ipsetting") ?? "").ToLowerInvariant())
			{
				case "dhcp": return IPSettingTypeForENPC.Auto;
				case "static": return IPSettingTypeForENPC.Manual;
				case "other": return IPSettingTypeForENPC.Other;
				default: return IPSettingTypeForENPC.UNKNOWN;
			}
		}

		public string GetModelName(DeviceTypeForENPC deviceType, BoronCustomClientOptionForPacket option, bool unicast)
		{
			SimPrinter p = Answering(option, unicast);
			return p == null ? string.Empty : (p.Get("model") ?? string.Empty);
		}

		/// <summary>Writes the IP of the network printer with this MAC into result; 0 found, -1 not.</summary>
		public static int GetIPAddrFromMac(string ipAddress, string macAddress, uint timeOut, StringBuilder result)
		{
			SimPrinter p = DeviceFile.FindByMac(macAddress);
			if (p == null || p.IsUsb || !p.Flag("enpc")) return -1;
			result.Append(p.Get("ip"));
			return 0;
		}
	}
}
