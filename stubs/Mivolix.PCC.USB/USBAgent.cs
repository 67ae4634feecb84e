// Stand-in for the maker's Mivolix.PCC.USB library. A USB printer is a [printer] of the device file
// with a `usb` key (its connect index on the USB agent, 0, 1, ...) and an `agent` key (the USB
// agent's host; absent = this machine). The USB agent is not asked over the network: the answers
// are computed from the file. Firmware-update status sent by the updater is written back into the
// printer's section (fwupdstatus, fwupderrorcode, fwupdprogress, fwupdtimeout).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Mivolix.Core;

namespace Mivolix.PCC.USB
{
	public static class USBAgentInterface
	{
		/// <summary>The USB printer of the agent at item.ID: by connect index when one is set, else by serial.</summary>
		static SimPrinter Find(UsbDeviceListItem item)
		{
			if (item == null) return null;
			var printers = DeviceFile.Read().Where(p => p.IsUsb && DeviceFile.SameHost(p.Agent, item.ID));
			if (!string.IsNullOrEmpty(item.ConnectIndex))
				return printers.FirstOrDefault(p => p.Get("usb") == item.ConnectIndex.Trim());
			return printers.FirstOrDefault(p => !string.IsNullOrEmpty(item.Serial) && string.Equals(p.Get("serial"), item.Serial, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>USBPrinter, NotReady, or null (no printer; past the last connect index).</summary>
		internal static object Answer(SimPrinter p)
		{
			if (p == null) return null;
			PrinterData d = PrinterData.From(p);
			return d.StatusCategory == StatusCategory.NotReady ? (object)new NotReady(d) : new USBPrinter(new MessageDataCollection(d));
		}

		public static object GetUSBDeviceBasicInfo(UsbDeviceListItem item) { return Answer(Find(item)); }

		public static object GetUSBDeviceDetailInfo(UsbDeviceListItem item) { return Answer(Find(item)); }

		public static object GetUSBDeviceAlertInfo(UsbDeviceListItem item) { return Answer(Find(item)); }

		public static object GetUSBFwUpdateStatus(UsbDeviceListItem item) { return Answer(Find(item)); }

		public static bool StartUSBDeviceInfoCollection(UsbDeviceListItem item) { return Find(item) != null; }

		/// <summary>0 = collected (the printer is there), -99 = ended without data (no such printer).</summary>
		public static int GetUSBDeviceInfoCollectionStatus(UsbDeviceListItem item) { return Find(item) != null ? 0 : -99; }

		public static bool SendFwUpdateStatus(UsbDeviceListItem item)
		{
			SimPrinter p = Find(item);
			if (p == null) return false;
			return DeviceFile.SetValues(p.Index, new Dictionary<string, string>
			{
				{ "fwupdstatus", item.FwStatus.ToString() },
				{ "fwupderrorcode", item.FwError.ToString() },
				{ "fwupdprogress", item.FwProgress.ToString() },
				{ "fwupdtimeout", item.FwTimeout.ToString() },
			});
		}
	}

	/// <summary>MIB reads over USB: the printer with the item's serial on the agent at item.ID.</summary>
	public class MibAccessUSBDeviceFactory : IPrinterFactoryProvider
	{
		readonly CancellationTokenSource m_Cts;

		public MibAccessUSBDeviceFactory(int kind, CancellationTokenSource cts) { m_Cts = cts; }

		public MibAccessUSBDeviceFactory(int kind, CancellationTokenSource cts, MivolixSecurityParameters security) : this(kind, cts) { }

		public object GetPrinter(PrinterListItem item, ApplicationRole role)
		{
			if (m_Cts != null && m_Cts.IsCancellationRequested) return null;
			return USBAgentInterface.GetUSBDeviceDetailInfo(item as UsbDeviceListItem);
		}

		public void Dispose() { }
	}

	public class MibAccessAlertUSBDeviceFactory : IPrinterFactoryProvider
	{
		readonly CancellationTokenSource m_Cts;

		public MibAccessAlertUSBDeviceFactory(CancellationTokenSource cts) { m_Cts = cts; }

		public object GetPrinter(PrinterListItem item, ApplicationRole role)
		{
			if (m_Cts != null && m_Cts.IsCancellationRequested) return null;
			return USBAgentInterface.GetUSBDeviceAlertInfo(item as UsbDeviceListItem);
		}

		public void Dispose() { }
	}

	/// <summary>What a USB gateway reports about its printer.</summary>
	public class MessageDataCollection
	{
		internal readonly PrinterData Data;
		internal MessageDataCollection(PrinterData data) { Data = data; }
	}

	public class USBPrinter : FilePrinter
	{
		public USBPrinter(MessageDataCollection data) : base(data.Data) { }

		/// <summary>Value of the first property with this key, null when there is none.</summary>
		public string this[string key]
		{
			get { var p = Properties.FirstOrDefault(x => x.Key == key); return p == null ? null : p.Value; }
		}
	}

	/// <summary>The gateway of one USB printer attached to this machine.</summary>
	public class DefaultUSBGateway
	{
		readonly string m_Serial;
		internal DefaultUSBGateway(string serial) { m_Serial = serial; }

		public string GetSerialNumber() { return m_Serial; }

		/// <summary>The printer's data, read now; null when the printer is gone.</summary>
		public MessageDataCollection GetAllInformation(string serial, string capviewInterrupted)
		{
			SimPrinter p = DeviceFile.FindBySerial(serial);
			return (p == null || !p.IsUsb) ? null : new MessageDataCollection(PrinterData.From(p));
		}
	}

	public static class USBGatewayFactory
	{
		/// <summary>The USB printers whose agent is this machine, by serial, in connect-index order.</summary>
		public static Dictionary<string, DefaultUSBGateway> GatewayList
		{
			get
			{
				var result = new Dictionary<string, DefaultUSBGateway>();
				foreach (SimPrinter p in DeviceFile.Read().Where(p => p.IsUsb && IsLocal(p.Agent)).OrderBy(p => p.Get("usb"), StringComparer.Ordinal))
				{
					string serial = p.Get("serial") ?? string.Empty;
					if (!result.ContainsKey(serial)) result.Add(serial, new DefaultUSBGateway(serial));
				}
				return result;
			}
		}

		static bool IsLocal(string host)
		{
			IPAddress ip;
			if (host.Equals("localhost", StringComparison.OrdinalIgnoreCase) || (IPAddress.TryParse(host, out ip) && IPAddress.IsLoopback(ip))) return true;
			try { return Dns.GetHostAddresses(Dns.GetHostName()).Any(a => DeviceFile.SameHost(a.ToString(), host)); }
			catch (System.Net.Sockets.SocketException) { return false; }
		}
	}

	public static class AgentInfoData
	{
		/// <summary>The agent data last reported by a gateway.</summary>
		internal static MessageDataCollection Current { get; private set; }

		public static void SetUSBAgentInfoData(MessageDataCollection data) { Current = data; }
	}
}
