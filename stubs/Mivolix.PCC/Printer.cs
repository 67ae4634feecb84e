// Stand-in for the maker's Mivolix.PCC printer model (IPrinter, list items, NotReady, ...). A printer
// is built from its [printer] section of the device file: each `prop.<KEY> = value` line is a
// property (a key may repeat), then IP/MAC/SN/DES/SWV/DEVICETYPE/ALERTT from `ip`, `mac`, `serial`,
// `model`, `firmware`, `devicetype`, `alert` (and FWUPD* from `fwupdstatus`, `fwupderrorcode`,
// `fwupdprogress`) unless given as prop.; `status` = a StatusCategory
// name (absent = Normal); `ready = false` gives NotReady.
using System;
using System.Collections.Generic;
using System.Threading;
using Mivolix.Core;
using Mivolix.PCC.Network;

namespace Mivolix.PCC
{
	public interface IPrinterProperty
	{
		string Key { get; }
		string Value { get; }
	}

	public interface IPrinter : IDisposable
	{
		IList<IPrinterProperty> Properties { get; }
		StatusCategory StatusCategory { get; }
		object Status { get; }
		string ModelName { get; }
		string SerialNumber { get; }
		string MAC { get; }
	}

	public interface IPrinterFactoryProvider : IDisposable
	{
		object GetPrinter(PrinterListItem item, ApplicationRole role);
	}

	public enum StatusCategory { Normal, Idle, Warning, Error, Offline, NotReady, Error_No_Response, TemporarilyCreated }

	public enum PrinterIDType { IPAddress, PrinterAddress, FwUpdate, Usb }

	public enum ApplicationRole { Unknown }

	public class PrinterListItem : IDisposable
	{
		public PrinterListItem(PrinterIDType idType, string id)
		{
			IDType = idType;
			ID = id;
		}

		public PrinterIDType IDType { get; private set; }
		public string ID { get; set; }

		public void Dispose() { }
	}

	public class UsbDeviceListItem : PrinterListItem
	{
		public UsbDeviceListItem(PrinterIDType idType, string id) : base(idType, id) { }

		internal string Port, Timeout, Serial, ConnectIndex;
		internal bool Secure;
		internal int FwStatus, FwProgress, FwError, FwTimeout;

		public void SetUSBAgentListeningPort(string port) { Port = port; }
		public void SetUSBAgentListeningTimeout(string timeout) { Timeout = timeout; }
		public void SetUSBAgentUseSecureCommunication(bool secure) { Secure = secure; }
		public void SetUSBDeviceSerial(string serial) { Serial = serial; }
		public void SetUSBAgentConnectIndex(string index) { ConnectIndex = index; }
		public void SetUsbDeviceFwUpdateStatus(int value) { FwStatus = value; }
		public void SetUsbDeviceFwUpdateProgress(int value) { FwProgress = value; }
		public void SetUsbDeviceFwUpdateError(int value) { FwError = value; }
		public void SetUsbDeviceFwUpdateTimeout(int value) { FwTimeout = value; }
	}

	public class PrinterEventArgs : EventArgs
	{
		public PrinterEventArgs(PrinterListItem item, IPrinter value)
		{
			PrinterListItem = item;
			Value = value;
		}

		public PrinterListItem PrinterListItem { get; private set; }
		public IPrinter Value { get; private set; }
	}

	public class DNSProperty : IPrinterProperty
	{
		public DNSProperty(string host) { Value = host; }
		public string Key { get { return "DNS"; } }
		public string Value { get; private set; }
	}

	/// <summary>What a printer of the device file shows.</summary>
	internal class PrinterData
	{
		public IList<IPrinterProperty> Properties = new List<IPrinterProperty>();
		public StatusCategory StatusCategory;
		public object Status;
		public string ModelName, SerialNumber, MAC;

		static readonly string[][] Derived =
		{
			new[] { "IP", "ip" }, new[] { "MAC", "mac" }, new[] { "SN", "serial" }, new[] { "DES", "model" },
			new[] { "SWV", "firmware" }, new[] { "DEVICETYPE", "devicetype" }, new[] { "ALERTT", "alert" },
			new[] { "FWUPDSTATUS", "fwupdstatus" }, new[] { "FWUPDERRORCODE", "fwupderrorcode" }, new[] { "FWUPDPROGRESS", "fwupdprogress" },
		};

		internal static PrinterData From(SimPrinter p)
		{
			var d = new PrinterData { ModelName = p.Get("model"), SerialNumber = p.Get("serial"), MAC = p.Get("mac") };
			var keys = new HashSet<string>();
			foreach (var l in p.Lines)
			{
				if (!l.Key.StartsWith("prop.", StringComparison.OrdinalIgnoreCase)) continue;
				d.Properties.Add(new NetworkPrinterProperty(l.Key.Substring(5), l.Value));
				keys.Add(l.Key.Substring(5));
			}
			foreach (var k in Derived)
				if (!keys.Contains(k[0]) && p.Get(k[1]) != null) d.Properties.Add(new NetworkPrinterProperty(k[0], p.Get(k[1])));
			StatusCategory category;
			string status = p.Get("status");
			d.StatusCategory = !p.Flag("ready") ? StatusCategory.NotReady
				: (Enum.TryParse(status, true, out category) ? category : StatusCategory.Normal);
			d.Status = status ?? d.StatusCategory.ToString();
			return d;
		}

		/// <summary>The answer of a printer: null (none), NotReady, AlertScanner/ENPCDevice by devicetype, or a printer.</summary>
		internal static object Answer(SimPrinter p, CancellationTokenSource cts)
		{
			if (p == null || (cts != null && cts.IsCancellationRequested)) return null;
			PrinterData d = From(p);
			if (d.StatusCategory == StatusCategory.NotReady) return new NotReady(d);
			switch (p.Get("devicetype"))
			{
				case "AlertScanner": return new AlertScanner(d);
				case "ENPCDevice": return new ENPCDevice(d);
				default: return new FilePrinter(d);
			}
		}
	}

	/// <summary>A printer of the device file; the kinds below differ only in their type.</summary>
	public class FilePrinter : IPrinter
	{
		readonly PrinterData m_Data;
		internal FilePrinter(PrinterData data) { m_Data = data; }
		public IList<IPrinterProperty> Properties { get { return m_Data.Properties; } }
		public virtual StatusCategory StatusCategory { get { return m_Data.StatusCategory; } }
		public object Status { get { return m_Data.Status; } }
		public string ModelName { get { return m_Data.ModelName; } }
		public string SerialNumber { get { return m_Data.SerialNumber; } }
		public string MAC { get { return m_Data.MAC; } }
		public void Dispose() { }
	}

	/// <summary>A printer that answers but is not ready.</summary>
	public class NotReady : FilePrinter
	{
		internal NotReady(PrinterData data) : base(data) { }
		public override StatusCategory StatusCategory { get { return StatusCategory.NotReady; } }
	}

	/// <summary>A scanner's alert answer (devicetype = AlertScanner).</summary>
	public class AlertScanner : FilePrinter
	{
		internal AlertScanner(PrinterData data) : base(data) { }
	}

	/// <summary>A device known only through ENPC (devicetype = ENPCDevice).</summary>
	public class ENPCDevice : FilePrinter
	{
		internal ENPCDevice(PrinterData data) : base(data) { }
	}

	/// <summary>Alert reads of network printers: the printer at item.ID if it takes one of the SNMP settings.</summary>
	public class AlertPrinterFactory : IPrinterFactoryProvider
	{
		readonly IList<ISnmpParameters> m_Snmp;
		readonly CancellationTokenSource m_Cts;

		public AlertPrinterFactory(IList<ISnmpParameters> snmpParameters, CancellationTokenSource cts)
		{
			m_Snmp = snmpParameters;
			m_Cts = cts;
		}

		public object GetPrinter(PrinterListItem item, ApplicationRole role)
		{
			return NetworkPrinterFactory.Lookup(item, m_Snmp, m_Cts);
		}

		public void Dispose() { }
	}
}

namespace Mivolix.PCC.Interfaces { internal class NamespacePlaceholder { } }
namespace Mivolix.PCC.Interfaces.Network { internal class NamespacePlaceholder { } }
namespace Mivolix.PCC.Interfaces.Resources { internal class NamespacePlaceholder { } }
