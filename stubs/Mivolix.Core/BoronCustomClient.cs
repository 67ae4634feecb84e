// Stand-in for the maker's ENPC engine (BoronCustomClient, the native probe/packet client) and its
// option types. Nothing goes on the wire: the probe finds the network printers of the device file
// (those without a `usb` key) in the requested addresses, and the packet queries answer from the
// printer addressed by IP (unicast) or MAC (broadcast): `mac`, `model`, `devicetype` (a value
// containing "Scanner" is a scanner), `ipsetting` (dhcp | static | other), `enpc = false` = no answer.
// SNMP by handle (the client's 002 calls): SetOption keeps a packet option per handle; requests and
// Login/PrepareV3 answer as SnmpClientVersion2 does for the option's community or v3 user, and the
// printer's `password` is the one Login (and a Set with EnableV1Security) must give.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Mivolix.Core
{
	public enum DeviceTypeForENPC { NotScanner = 1, Scanner = 2, UNKNOWN = 4, UnKnown = UNKNOWN }

	public enum IPSettingTypeForENPC { Manual = 1, Auto = 2, Other = 3, UNKNOWN = 4, Unknown = UNKNOWN }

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

		protected BoronCustomClient.OPTION_TYPE m_OptionType;

		public BoronCustomClient.OPTION_TYPE OptionType { get { return m_OptionType; } }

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

		public BoronCustomClientOptionForProbe() { m_OptionType = BoronCustomClient.OPTION_TYPE.OPTION_PROBE; }

		/// <summary>SLP multicast TTL (below 16; other values are ignored).</summary>
		public uint SLPmultiCastTTL { get { return m_TTL; } set { if (value < 16) m_TTL = value; } }
		uint m_TTL;

		public bool DisableV1 { get; set; }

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
		public enum PacketType { Full = 1, ALL = Full, ENPC = 2, SNMP = 4 }

		string m_IPAddress = string.Empty;

		public BoronCustomClientOptionForPacket() { m_OptionType = BoronCustomClient.OPTION_TYPE.OPTION_PACKET; }

		// SNMP settings (read by the requests by handle).
		public string BindAddress { get; set; } = string.Empty;
		public string SNMPPort { get; set; } = string.Empty;
		public string Community { get; set; } = string.Empty;
		public bool EnableV1Security { get; set; }
		public string Password { get; set; } = string.Empty;
		public bool ServiceSup { get; set; }
		public int LoginMaxRetry { get; set; }
		public bool EnableV3 { get; set; }
		public string V3UserName { get; set; } = string.Empty;
		public string V3Auth { get; set; } = string.Empty;
		public string V3AuthPassword { get; set; } = string.Empty;
		public string V3Priv { get; set; } = string.Empty;
		public string V3PrivPassword { get; set; } = string.Empty;
		public string V3ContextName { get; set; } = string.Empty;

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
		public enum OPTION_TYPE { OPTION_PACKET = 1, OPTION_PROBE = 2 }

		public enum ENCM_RESULT
		{
			ENCM_RESULT_DONE,
			ENCM_RESULT_ERROR,
			ENCM_RESULT_PASSWORDERR,
			ENCM_RESULT_LOGINSESSIONERR,
			ENCM_RESULT_V3_USERNAMEERR,
			ENCM_RESULT_V3_AUTHERR,
			ENCM_RESULT_V3_DECRYPTERR
		}

		static readonly object s_Lock = new object();
		static BoronCustomClient s_Instance;
		static int s_ProbeIndex;
		volatile bool m_Cancel;
		// Per handle: the packet option of SetOption, the request lock of CreateLockDic, the login.
		readonly Dictionary<IntPtr, BoronCustomClientOptionForPacket> m_Options = new Dictionary<IntPtr, BoronCustomClientOptionForPacket>();
		readonly Dictionary<IntPtr, object> m_Locks = new Dictionary<IntPtr, object>();
		readonly HashSet<IntPtr> m_Logins = new HashSet<IntPtr>();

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
		/// printer in the option's addresses, then Finished when the option's TimeOut has passed
		/// since the start (at once after CancelProbe).</summary>
		public int Probe(BoronCustomClientOptionForProbe option, bool unused)
		{
			int index = Interlocked.Increment(ref s_ProbeIndex);
			m_Cancel = false;
			var printers = DeviceFile.Read().Where(p => !p.IsUsb && p.Flag("enpc") && option.Covers(p.Get("ip"))).ToList();
			DateTime end = DateTime.UtcNow.AddMilliseconds(option.TimeOut);
			new Thread(() =>
			{
				// Answers arrive over the network, after Probe has returned the index they carry.
				Thread.Sleep(100);
				foreach (SimPrinter p in printers)
				{
					if (m_Cancel) break;
					Found?.Invoke(this, new SearchEventArgs { index = index, ipAddress = p.Get("ip"), macAddress = p.Get("mac") });
				}
				// The probe listens for answers until its wait time is over.
				while (!m_Cancel && DateTime.UtcNow < end) Thread.Sleep(20);
				Finished?.Invoke(this, new FinishedSearchEventArgs { index = index, success = !m_Cancel });
			}) { IsBackground = true }.Start();
			return index;
		}

		public void CancelProbe()
		{
			m_Cancel = true;
		}

		/// <summary>Keeps a packet option for the handle (the requests by handle read it).</summary>
		public bool SetOption(BoronCustomClientOption option, IntPtr pvObject)
		{
			var packet = option as BoronCustomClientOptionForPacket;
			if (packet != null && pvObject != IntPtr.Zero)
				lock (m_Options) m_Options[pvObject] = packet;
			return option != null;
		}

		public void SetOptionV1Settings(BoronCustomClientOptionForPacket option, IntPtr pvObject)
		{
			BoronCustomClientOptionForPacket o = OptionOf(pvObject);
			if (o != null && !string.IsNullOrEmpty(option.Community)) o.Community = option.Community;
		}

		public void SetOptionEpSecSettings(BoronCustomClientOptionForPacket option, IntPtr pvObject)
		{
			BoronCustomClientOptionForPacket o = OptionOf(pvObject);
			if (o == null) return;
			o.EnableV1Security = option.EnableV1Security;
			o.Password = option.Password;
			o.ServiceSup = option.ServiceSup;
			o.LoginMaxRetry = option.LoginMaxRetry;
		}

		public void CreateLockDic(IntPtr pvObject)
		{
			lock (m_Locks) m_Locks[pvObject] = new object();
		}

		public void RemoveEntryFromAllDictionaries(IntPtr pvObject)
		{
			lock (m_Options) m_Options.Remove(pvObject);
			lock (m_Locks) m_Locks.Remove(pvObject);
			lock (m_Logins) m_Logins.Remove(pvObject);
		}

		/// <summary>Requests here answer at once: nothing is left to cancel.</summary>
		public static void CancelSendSimplePacket(IntPtr pvObject) { }

		/// <summary>No SNMPv3 engine data is cached here.</summary>
		public static void ClearPrivacyDataCache(IntPtr pvObject) { }

		public static void ClearIndivLock(IntPtr pvObject)
		{
			BoronCustomClient c = GetInstance();
			lock (c.m_Locks) c.m_Locks.Remove(pvObject);
		}

		BoronCustomClientOptionForPacket OptionOf(IntPtr pvObject)
		{
			BoronCustomClientOptionForPacket o;
			lock (m_Options) m_Options.TryGetValue(pvObject, out o);
			return o;
		}

		/// <summary>Lock object of the handle's requests (one at a time per handle).</summary>
		internal object LockOf(IntPtr pvObject)
		{
			object l;
			lock (m_Locks) return m_Locks.TryGetValue(pvObject, out l) ? l : new object();
		}

		static ISnmpParameters ParametersOf(BoronCustomClientOptionForPacket o)
		{
			if (o.EnableV3)
				return new SnmpV3Parameters(o.V3UserName, V3AuthenticationProtocol.None, o.V3AuthPassword, V3PrivacyProtocol.None, o.V3PrivPassword, o.V3ContextName);
			return new SnmpV1Parameters(o.Community);
		}

		static ENCM_RESULT ToEncm(SnmpResult r)
		{
			switch (r)
			{
				case SnmpResult.None: return ENCM_RESULT.ENCM_RESULT_DONE;
				case SnmpResult.Error_V3_UserName: return ENCM_RESULT.ENCM_RESULT_V3_USERNAMEERR;
				case SnmpResult.Error_V3_Authentication: return ENCM_RESULT.ENCM_RESULT_V3_AUTHERR;
				case SnmpResult.Error_V3_Decryption: return ENCM_RESULT.ENCM_RESULT_V3_DECRYPTERR;
				default: return ENCM_RESULT.ENCM_RESULT_ERROR;
			}
		}

		/// <summary>SNMP client for the handle's option (null with the reason when the printer does
		/// not answer it); withPassword: with EnableV1Security the option's password must be the printer's.</summary>
		internal SnmpClientVersion2 ClientFor(IntPtr pvObject, bool withPassword, out ENCM_RESULT result)
		{
			BoronCustomClientOptionForPacket o = OptionOf(pvObject);
			if (o == null) { result = ENCM_RESULT.ENCM_RESULT_ERROR; return null; }
			ISnmpParameters param = ParametersOf(o);
			result = ToEncm(SnmpClientVersion2.Check(o.IPAddress, param));
			if (result == ENCM_RESULT.ENCM_RESULT_DONE && withPassword && o.EnableV1Security && (DeviceFile.FindNetwork(o.IPAddress).Get("password") ?? string.Empty) != o.Password)
				result = ENCM_RESULT.ENCM_RESULT_PASSWORDERR;
			return result == ENCM_RESULT.ENCM_RESULT_DONE ? new SnmpClientVersion2(o.IPAddress, o.BindAddress, param) : null;
		}

		/// <summary>Logs in with the option's password (EnableV1Security).</summary>
		public bool Login(out ENCM_RESULT result, IntPtr pvObject)
		{
			BoronCustomClientOptionForPacket o = OptionOf(pvObject);
			if (o == null || !o.EnableV1Security) { result = o == null ? ENCM_RESULT.ENCM_RESULT_ERROR : ENCM_RESULT.ENCM_RESULT_PASSWORDERR; return false; }
			if (ClientFor(pvObject, true, out result) == null) return false;
			lock (m_Logins) m_Logins.Add(pvObject);
			return true;
		}

		public bool Logout(out ENCM_RESULT result, IntPtr pvObject)
		{
			bool was;
			lock (m_Logins) was = m_Logins.Remove(pvObject);
			result = was ? ENCM_RESULT.ENCM_RESULT_DONE : ENCM_RESULT.ENCM_RESULT_LOGINSESSIONERR;
			return was;
		}

		/// <summary>SNMPv3 engine discovery: the printer must know the option's user and key.</summary>
		public bool PrepareV3(out ENCM_RESULT result, IntPtr pvObject)
		{
			return ClientFor(pvObject, false, out result) != null;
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

		/// <summary>IP of the network printer with this MAC among the option's addresses; empty when none answers.</summary>
		public string GetIPAddressFromMAC(string ipAddress, string macAddress, BoronCustomClientOptionForProbe option, uint timeOut)
		{
			SimPrinter p = DeviceFile.FindByMac(macAddress);
			if (p == null || p.IsUsb || !p.Flag("enpc") || option == null || !option.Covers(p.Get("ip"))) return string.Empty;
			return p.Get("ip");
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
