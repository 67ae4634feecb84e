// Stand-in for the maker's Mivolix.Core SNMP types. SnmpClientVersion2 does not send packets: it
// answers from the device file (oid.<oid> = value lines of the printer at the client's address;
// a value "hex:00 26 AB" is an octet string given in hex). A printer accepts SNMPv1 with its
// `community` (absent = "public") and SNMPv3 with its `v3user` (+ `v3authpassword` when set).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Mivolix.Core
{
	public enum SnmpVersion { V1 = 1, V2 = 2, V3 = 3 }

	public enum SnmpResult
	{
		None,
		Error_Other,
		Error_Parameter,
		Error_Sec_Password,
		Error_Sec_LoginSession,
		Error_V3_UserName,
		Error_V3_Authentication,
		Error_V3_Decryption,
		BadSnmpVersion
	}

	public enum SnmpGetValueType { String, Hex }

	public enum V3AuthenticationProtocol { None, MD5, SHA1, SHA224, SHA256, SHA384, SHA512 }

	public enum V3PrivacyProtocol { None, DES, AES128 }

	public interface ISnmpParameters
	{
		SnmpVersion Version { get; }
	}

	public class SnmpV1Parameters : ISnmpParameters
	{
		public SnmpV1Parameters(string community) { Community = community; }

		public SnmpVersion Version { get { return SnmpVersion.V1; } }

		public string Community { get; private set; }
	}

	public class SnmpV3Parameters : ISnmpParameters
	{
		public SnmpV3Parameters(string userName, V3AuthenticationProtocol authProtocol, string authPassword,
			V3PrivacyProtocol privProtocol, string privPassword, string contextName)
		{
			UserName = userName;
			Auth = authProtocol;
			AuthPassword = authPassword;
			Priv = privProtocol;
			PrivPassword = privPassword;
			ContextName = contextName;
		}

		public SnmpVersion Version { get { return SnmpVersion.V3; } }
		public string UserName { get; private set; }
		public V3AuthenticationProtocol Auth { get; private set; }
		public string AuthPassword { get; private set; }
		public V3PrivacyProtocol Priv { get; private set; }
		public string PrivPassword { get; private set; }
		public string ContextName { get; private set; }
	}

	public class SnmpV3CommonParameters : SnmpV3Parameters
	{
		public SnmpV3CommonParameters(string userName, V3AuthenticationProtocol authProtocol, string authPassword,
			V3PrivacyProtocol privProtocol, string privPassword, string contextName, int settingsNo)
			: base(userName, authProtocol, authPassword, privProtocol, privPassword, contextName)
		{
			SettingsNo = settingsNo;
		}

		public int SettingsNo { get; private set; }
	}

	public class MivolixSecurityParameters
	{
		public MivolixSecurityParameters(string password, bool useServiceSup)
		{
			Password = password;
			UseServiceSup = useServiceSup;
		}

		public string Password { get; private set; }
		public bool UseServiceSup { get; private set; }
	}

	public class SnmpClientVersion2 : DisposableObject
	{
		public SnmpClientVersion2(string ipAddress, string bindAddress, ISnmpParameters snmpParam, MivolixSecurityParameters epSecParam = null)
		{
			IPAddress = ipAddress;
			SnmpParameters = snmpParam;
			EpSecParameters = epSecParam;
		}

		public string IPAddress { get; private set; }
		public ISnmpParameters SnmpParameters { get; private set; }
		public MivolixSecurityParameters EpSecParameters { get; private set; }

		/// <summary>Result of an SNMP request with these parameters to the printer at ipAddress (None = it answers).</summary>
		internal static SnmpResult Check(string ipAddress, ISnmpParameters param)
		{
			SimPrinter p = DeviceFile.FindNetwork(ipAddress);
			if (p == null || param == null) return SnmpResult.Error_Other;
			var v1 = param as SnmpV1Parameters;
			if (v1 != null)
			{
				string community = p.Get("community") ?? "public";
				string asked = string.IsNullOrEmpty(v1.Community) ? "public" : v1.Community;
				return asked == community ? SnmpResult.None : SnmpResult.Error_Other;
			}
			var v3 = param as SnmpV3Parameters;
			if (v3 != null)
			{
				string user = p.Get("v3user");
				if (string.IsNullOrEmpty(user)) return SnmpResult.Error_Other;
				if (user != v3.UserName) return SnmpResult.Error_V3_UserName;
				string pw = p.Get("v3authpassword");
				return (pw == null || pw == v3.AuthPassword) ? SnmpResult.None : SnmpResult.Error_V3_Authentication;
			}
			return SnmpResult.BadSnmpVersion;
		}

		internal SortedDictionary<string, string> Oids()
		{
			var result = new SortedDictionary<string, string>(OidComparer.Instance);
			if (Check(IPAddress, SnmpParameters) != SnmpResult.None) return result;
			SimPrinter p = DeviceFile.FindNetwork(IPAddress);
			foreach (var l in p.Lines)
				if (l.Key.StartsWith("oid.", StringComparison.OrdinalIgnoreCase) && !result.ContainsKey(l.Key.Substring(4)))
					result.Add(l.Key.Substring(4), l.Value);
			return result;
		}

		static string Format(string value, SnmpGetValueType type)
		{
			bool isHex = value.StartsWith("hex:", StringComparison.OrdinalIgnoreCase);
			byte[] bytes = isHex ? HexEncoding.GetBytes(value.Substring(4)) : Encoding.UTF8.GetBytes(value);
			if (type == SnmpGetValueType.Hex)
				return string.Concat(bytes.Select(b => b.ToString("X2")));
			return isHex ? Encoding.UTF8.GetString(bytes) : value;
		}

		/// <summary>Value of the OID; empty when the printer does not answer or has no such OID.</summary>
		public string Get(string oidStr)
		{
			return Get(oidStr, SnmpGetValueType.String);
		}

		public string Get(string oidStr, SnmpGetValueType type)
		{
			string v;
			return Oids().TryGetValue(oidStr.TrimStart('.'), out v) ? Format(v, type) : string.Empty;
		}

		/// <summary>Next OID after nextChildOidStr (or after the parent when empty) below parentOidStr;
		/// nextChildOidStr becomes that OID, or empty at the end of the subtree.</summary>
		public string GetNextChildValue(string parentOidStr, ref string nextChildOidStr, SnmpGetValueType type)
		{
			string parent = parentOidStr.TrimStart('.');
			string from = string.IsNullOrEmpty(nextChildOidStr) ? parent : nextChildOidStr.TrimStart('.');
			foreach (var kv in Oids())
			{
				if (OidComparer.Instance.Compare(kv.Key, from) <= 0) continue;
				if (!kv.Key.StartsWith(parent + ".")) break;
				nextChildOidStr = kv.Key;
				return Format(kv.Value, type);
			}
			nextChildOidStr = string.Empty;
			return string.Empty;
		}

		/// <summary>Writes the OID's value into the device file; false when the printer does not answer.</summary>
		public bool Set(string oidStr, string value)
		{
			if (Check(IPAddress, SnmpParameters) != SnmpResult.None) return false;
			SimPrinter p = DeviceFile.FindNetwork(IPAddress);
			return DeviceFile.SetValues(p.Index, new Dictionary<string, string> { { "oid." + oidStr.TrimStart('.'), value } });
		}

		public bool Set(string oidStr, int value)
		{
			return Set(oidStr, value.ToString());
		}

		class OidComparer : IComparer<string>
		{
			public static readonly OidComparer Instance = new OidComparer();

			public int Compare(string a, string b)
			{
				string[] x = a.Split('.'), y = b.Split('.');
				for (int i = 0; i < Math.Min(x.Length, y.Length); i++)
				{
					long m, n;
					int c = (long.TryParse(x[i], out m) && long.TryParse(y[i], out n)) ? m.CompareTo(n) : string.CompareOrdinal(x[i], y[i]);
					if (c != 0) return c;
				}
				return x.Length.CompareTo(y.Length);
			}
		}
	}

	public class SnmpUtilityBase
	{
		/// <summary>Tries the parameters in order; results gets one entry per try. Returns a client
		/// for the first set the printer accepts, else null.</summary>
		public static SnmpClientVersion2 GetAvailableSnmpClient(string ipAddress, List<ISnmpParameters> snmpParamList, out List<SnmpResult> results)
		{
			results = new List<SnmpResult>();
			foreach (ISnmpParameters param in snmpParamList ?? new List<ISnmpParameters>())
			{
				SnmpResult r = SnmpClientVersion2.Check(ipAddress, param);
				results.Add(r);
				if (r == SnmpResult.None) return new SnmpClientVersion2(ipAddress, null, param);
			}
			if (results.Count == 0) results.Add(SnmpResult.BadSnmpVersion);
			return null;
		}
	}
}
