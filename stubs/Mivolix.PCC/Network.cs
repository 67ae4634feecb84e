// Stand-in for the maker's Mivolix.PCC.Network part: the network printer factory (answers from the
// device file, see Printer.cs) and the code tables, which give plain text for a code
// ("Error 0x06"). Codes used by the checks: error 0x06 = paper out, error 0x0D = other interface
// selected, warning 0x00 = none. `tcp64122 = true` marks a printer whose NIC speaks TCP 64122.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Mivolix.Core;

namespace Mivolix.PCC.Network
{
	public class NetworkPrinterFactory : IPrinterFactoryProvider
	{
		readonly IList<ISnmpParameters> m_Snmp;
		readonly CancellationTokenSource m_Cts;

		public NetworkPrinterFactory(IList<ISnmpParameters> snmpParameters, int kind, CancellationTokenSource cts)
		{
			m_Snmp = snmpParameters;
			m_Cts = cts;
		}

		public NetworkPrinterFactory(IList<ISnmpParameters> snmpParameters, int kind, CancellationTokenSource cts, MivolixSecurityParameters security, bool flag)
			: this(snmpParameters, kind, cts)
		{
		}

		/// <summary>The printer at item.ID (IPrinter or NotReady), or null when no printer there takes one of the SNMP settings.</summary>
		public object GetPrinter(PrinterListItem item, ApplicationRole role)
		{
			return Lookup(item, m_Snmp, m_Cts);
		}

		internal static object Lookup(PrinterListItem item, IList<ISnmpParameters> snmp, CancellationTokenSource cts)
		{
			if (item == null || !Answers(item.ID, snmp)) return null;
			return PrinterData.Answer(DeviceFile.FindNetwork(item.ID), cts);
		}

		static bool Answers(string ip, IList<ISnmpParameters> snmp)
		{
			if (DeviceFile.FindNetwork(ip) == null) return false;
			return snmp == null || snmp.Count == 0 || snmp.Any(s => SnmpClientVersion2.Check(ip, s) == SnmpResult.None);
		}

		public static bool IsNicProtocolSupportTCP64122(PrinterListItem item, IList<ISnmpParameters> snmp)
		{
			if (item == null || !Answers(item.ID, snmp)) return false;
			string v = DeviceFile.FindNetwork(item.ID).Get("tcp64122");
			return v != null && v.Equals("true", StringComparison.OrdinalIgnoreCase);
		}

		public void Dispose() { }
	}

	public class NetworkPrinterProperty : IPrinterProperty
	{
		public NetworkPrinterProperty(string key, string value)
		{
			Key = key;
			Value = value;
		}

		public string Key { get; private set; }
		public string Value { get; private set; }
	}

	public class WebPrinterProperty : IPrinterProperty, IDisposable
	{
		public string Key { get; set; }
		public string Value { get; set; }
		public void Dispose() { }
	}

	public static class EPCSErrorCode
	{
		public static string GetErrorString(string code) { return "EPCS error " + code; }
	}

	public static class MivolixInkLowDisplayProperty
	{
		/// <summary>"1" = the printer hides ink-low.</summary>
		public static bool IsHideInkLow(string value) { return value == "1"; }
	}

	public static class MivolixInkRemainingDisplayProperty
	{
		/// <summary>"1" = the printer hides the remaining ink.</summary>
		public static bool IsHideInkRemain(string value) { return value == "1"; }
	}

	public class ErrorCode : IDisposable
	{
		public string GetErrorString(byte code, bool ciss) { return string.Format("Error 0x{0:X2}", code); }
		public static bool IsPaperOut(byte code) { return code == 0x06; }
		public static bool IsOtherIFIsSelected(byte code) { return code == 0x0D; }
		public void Dispose() { }
	}

	public class WarningCode : IDisposable
	{
		public bool HideInkLow { get; set; }
		public static bool IsNotWarning(byte code) { return code == 0x00; }

		public string GetWarningStringWithColor(byte code, bool ciss, List<string> inkDescriptions)
		{
			string text = string.Format("Warning 0x{0:X2}", code);
			return (inkDescriptions == null || inkDescriptions.Count == 0) ? text : text + " (" + string.Join(", ", inkDescriptions) + ")";
		}

		public void Dispose() { }
	}

	public class StatusCode : IDisposable
	{
		public string GetStatusString(byte code) { return string.Format("Status 0x{0:X2}", code); }
		public void Dispose() { }
	}

	/// <summary>Ink families by the device description; descriptions as "Ink 0x.." with the family.</summary>
	public class InkCartridgeInfo : IDisposable
	{
		static bool Is(string description, string family) { return description != null && description.IndexOf(family, StringComparison.OrdinalIgnoreCase) >= 0; }
		static string Describe(string family, byte code) { return string.Format("{0}Ink 0x{1:X2}", family, code); }

		public static bool IsPX7V(string d) { return Is(d, "PX7V"); }
		public static bool IsAlster(string d) { return Is(d, "Alster"); }
		public static bool IsFusion(string d) { return Is(d, "Fusion"); }
		public static bool IsGaga(string d) { return Is(d, "Gaga"); }
		public static bool IsNeymar(string d) { return Is(d, "Neymar"); }
		public static bool IsPersie(string d) { return Is(d, "Persie"); }

		public string GetInkDescription(byte code) { return Describe("", code); }
		public string GetPX7VInkDescription(byte code) { return Describe("PX7V ", code); }
		public string GetAlsterInkDescription(byte code) { return Describe("Alster ", code); }
		public string GetFusionInkDescription(byte code) { return Describe("Fusion ", code); }
		public string GetGagaInkDescription(byte code) { return Describe("Gaga ", code); }
		public string GetNeymarInkDescription(byte code) { return Describe("Neymar ", code); }
		public string GetPersieInkDescription(byte code) { return Describe("Persie ", code); }

		public void Dispose() { }
	}

	/// <summary>Status of a device speaking the IS protocol: the code is a StatusCategory name or number.</summary>
	public static class ISProtocolDevicePropertyConverter
	{
		public static string GetValueStatus(string code) { return GetStatusCategory(code).ToString(); }

		public static StatusCategory GetStatusCategory(string code)
		{
			StatusCategory category;
			return Enum.TryParse(code, true, out category) && Enum.IsDefined(typeof(StatusCategory), category) ? category : StatusCategory.Error;
		}
	}

	public class FWCert
	{
		public enum CertificationStatus { Authentic }
	}
}
