using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using Xunit;

namespace Agent.Tests
{
	/// <summary>
	/// The device jobs (discovery, device and report collection, device edits, cleanups) run through
	/// JobController and the workers, against a device file written here (two network printers and
	/// one USB printer on the USB agent at 127.0.0.1) and a fresh agent DB.
	/// </summary>
	public class DeviceJobTests : IClassFixture<AgentDatabaseDomain>
	{
		readonly AgentDatabaseDomain db;
		static string DeviceFile;
		static bool s_Ready;

		const string Net1 = "[printer]\nip = 127.0.0.2\nmac = 00:26:AB:00:00:01\nserial = NWSN000001\nmodel = Mivolix LX-4200\nfirmware = 1.02\nready = {0}\ndevicetype = MivolixLasers\nipsetting = static\nprop.MF = Mivolix\nprop.STT = Idle\n";
		const string Net2 = "[printer]\nip = 127.0.0.3\nmac = {0}\nserial = NWSN000002\nmodel = Mivolix LX-5200\nfirmware = 1.10\ndevicetype = MivolixLasers\nipsetting = static\nprop.MF = Mivolix\n";
		const string Net4 = "[printer]\nip = 127.0.0.4\nmac = 00:26:AB:00:00:04\nserial = NWSN000004\nmodel = Mivolix LX-9000\nfirmware = 1.00\ndevicetype = MivolixLasers\nipsetting = static\n";
		const string Usb = "[printer]\nmac = 00:26:AB:00:00:11\nserial = USBSN00001\nmodel = Mivolix IJ-300\nfirmware = 2.10\nusb = 0\nagent = 127.0.0.1\ndevicetype = MivolixInkjet\nprop.USBID = MIVOLIXIJ300\nprop.USBPORT = USB001\n";
		const string Usb2 = "[printer]\nmac = 00:26:AB:00:00:78\nserial = USBSN00078\nmodel = Mivolix IJ-300\nfirmware = 2.10\nusb = 1\nagent = 127.0.0.1\ndevicetype = MivolixInkjet\nprop.USBID = MIVOLIXIJ300\nprop.USBPORT = USB002\n";

		public DeviceJobTests(AgentDatabaseDomain db)
		{
			this.db = db;
		}

		/// <summary>In the test's app domain: device file, fresh DB, discovery settings.</summary>
		static void Setup()
		{
			{
				if (s_Ready) return;
				DeviceFile = Path.Combine(Path.GetTempPath(), "devicejobs-" + Guid.NewGuid().ToString("N") + ".ini");
				Environment.SetEnvironmentVariable("MIVOLIX_DEVICE_FILE", DeviceFile);
				WriteDevices(true, "00:26:AB:00:00:02", true);

				DBValidator.Validate();
				OptionSettings options = AppSettingAccessor.GetInstance().Load();
				options.RegularDiscovery.IsEnableRegularDiscovery = 1;
				options.DiscoverSetting.UsbDiscovery = 1;
				options.DiscoverSetting.DiscoverByIPAddressRange = 1;
				options.DiscoverSetting.IPAddrRanges = new[] { new IPAddressSet("127.0.0.1", "127.0.0.4", 1) };
				options.DeviceMenu.WaitTime = 1;
				AppSettingAccessor.GetInstance().Save(options);
				s_Ready = true;
			}
		}

		static void WriteDevices(bool net1Ready, string net2Mac, bool withNet2, bool withNet4 = false)
		{
			File.WriteAllText(DeviceFile, string.Format(Net1, net1Ready ? "true" : "false")
				+ (withNet2 ? string.Format(Net2, net2Mac) : "") + (withNet4 ? Net4 : "") + Usb);
		}

		static JobParameter Run(JobParameter parameter)
		{
			JobParameter started = JobController.GetInstance().ExecuteRequest(parameter);
			for (int i = 0; i < 600; i++)
			{
				JobParameter now = JobController.GetInstance().GetParameter(started.RunId);
				if (now.IsFinished) return now;
				Thread.Sleep(100);
			}
			throw new TimeoutException(parameter.JobType.ToString());
		}

		static void WaitIdle()
		{
			for (int i = 0; i < 600 && JobController.GetInstance().CurretWorkerCount > 0; i++) Thread.Sleep(100);
		}

		static Device ByMac(string mac)
		{
			return DBAccessProcedure.GetDevice(DBAccessProcedure.ALL_ID).FirstOrDefault(d => d.Mac == mac);
		}

		static Dictionary<string, string> DeviceInfo(long deviceId)
		{
			var info = new Dictionary<string, string>();
			using (var c = new SQLiteConnection("Data Source=" + Path.Combine(ConfigurationManager.AppSettings["DatabaseDirectory"], "device_info.db")))
			{
				c.Open();
				var cmd = new SQLiteCommand("SELECT item_name, item_value FROM device_info WHERE device_id = @id", c);
				cmd.Parameters.AddWithValue("@id", deviceId);
				using (var r = cmd.ExecuteReader())
					while (r.Read()) info[r.GetString(0)] = r.IsDBNull(1) ? null : r.GetString(1);
			}
			return info;
		}

		/// <summary>Discovery finds both network printers and the USB printer, files them as
		/// Device rows, sorts a new one into the auto group of its model, then queues
		/// their collection.</summary>
		[Fact]
		public void DiscoveryFindsNetworkAndUsbPrintersAndSortsThem()
		{
			db.Run(typeof(DeviceJobTests), nameof(DiscoveryFindsNetworkAndUsbPrintersAndSortsThemBody));
		}

		static void DiscoveryFindsNetworkAndUsbPrintersAndSortsThemBody()
		{
			Setup();
			long group = DBAccessProcedure.AddGroup(new Group() { Name = "usb printers", AutoFlag = 1 });
			OptionSettings options = AppSettingAccessor.GetInstance().OptionSettings;
			options.AutoSortingCondition = new[] { new AutoSortingGroup() { GroupID = group.ToString(), TargetItem = (int)SortingTargetDeviceInfo.MODEL, Condition = (int)SortingCondition.EQUAL, Value = "Mivolix LX-9000" } };
			AppSettingAccessor.GetInstance().Save(options);
			WriteDevices(true, "00:26:AB:00:00:02", true, true);

			JobParameter done = Run(DeviceDiscoveryParameter.GetParameter(JobTypes.AllDeviceDiscovery));
			WaitIdle();
			WriteDevices(true, "00:26:AB:00:00:02", true);

			Assert.Equal(RunStateKind.Complete, done.RunState);
			Device net = ByMac("00:26:AB:00:00:01");
			Device usb = DBAccessProcedure.GetDevice(DBAccessProcedure.ALL_ID).FirstOrDefault(d => d.Sn == "USBSN00001");
			Assert.NotNull(net);
			Assert.Equal("127.0.0.2", net.Ip);
			Assert.NotNull(ByMac("00:26:AB:00:00:02"));
			Assert.NotNull(usb);
			Assert.Equal(new[] { ByMac("00:26:AB:00:00:04").Id }, DBAccessProcedure.GetGroupMember(group).Select(m => m.DeviceId).ToArray());
			// the collection queued by the discovery filled the network printer's details
			Assert.Equal("Mivolix", DeviceInfo(net.Id)["MF"]);
		}

		/// <summary>Two discovery ranges that both hold the USB agent's host: a new USB printer is
		/// filed once for the run, so the collection queued after the discovery gets it once.</summary>
		[Fact]
		public void OverlappingRangesFileNewUsbPrinterOnce()
		{
			db.Run(typeof(DeviceJobTests), nameof(OverlappingRangesFileNewUsbPrinterOnceBody));
		}

		static void OverlappingRangesFileNewUsbPrinterOnceBody()
		{
			Setup();
			OptionSettings options = AppSettingAccessor.GetInstance().Load();
			options.DiscoverSetting.IPAddrRanges = new[] { new IPAddressSet("127.0.0.1", "127.0.0.4", 1), new IPAddressSet("127.0.0.1", "127.0.0.2", 1) };
			AppSettingAccessor.GetInstance().Save(options);
			File.AppendAllText(DeviceFile, Usb2);
			try
			{
				JobParameter done = Run(DeviceDiscoveryParameter.GetParameter(JobTypes.AllDeviceDiscovery));
				WaitIdle();

				List<Device> found;
				Assert.True(Mivolix.DeviceAdmin.Agent.Discovery.DiscoveryDataManager.Instance.GetDiscoveredDevice(done.RunId, out found));
				Assert.Single(found, d => d.Sn == "USBSN00078");
			}
			finally
			{
				options.DiscoverSetting.IPAddrRanges = new[] { new IPAddressSet("127.0.0.1", "127.0.0.4", 1) };
				AppSettingAccessor.GetInstance().Save(options);
				WriteDevices(true, "00:26:AB:00:00:02", true);
			}
		}

		/// <summary>A USB discovery range that ends at 255.255.255.255 gives its addresses and ends
		/// (the counter must not wrap to 0.0.0.0 and go on).</summary>
		[Fact]
		public void UsbDiscoveryRangeEndingAtLastAddressEnds()
		{
			var range = new Mivolix.DeviceAdmin.Agent.DTO.IPAddressRange() { StartIPAddress = "255.255.255.254", EndIPAddress = "255.255.255.255" };
			List<Mivolix.DeviceAdmin.Agent.DTO.UsbAgentConnection> list = null;
			var thread = new Thread(() => list = DeviceDiscoveryParameter.GetUsbAgentConnectionList(new Mivolix.DeviceAdmin.Agent.DTO.DiscoveryConfiguration(), range)) { IsBackground = true };
			thread.Start();
			bool ended = thread.Join(TimeSpan.FromSeconds(1));
			if (!ended)
			{
				thread.Abort();
			}

			Assert.True(ended);
			Assert.Equal(new[] { "255.255.255.254", "255.255.255.255" }, list.Select(c => c.IPAddress).ToArray());
		}

		/// <summary>Device collection of all devices: neither a printer that is not ready nor one
		/// that no longer answers ends complete.</summary>
		[Fact]
		public void DeviceCollectionMarksNotReadyAndSilentPrinters()
		{
			db.Run(typeof(DeviceJobTests), nameof(DeviceCollectionMarksNotReadyAndSilentPrintersBody));
		}

		static void DeviceCollectionMarksNotReadyAndSilentPrintersBody()
		{
			Setup();
			Run(DeviceDiscoveryParameter.GetParameter(JobTypes.AllDeviceDiscovery));
			WaitIdle();
			WriteDevices(false, "00:26:AB:00:00:02", false);
			try
			{
				JobParameter done = Run(DeviceDataCollectParameter.GetParameter(JobTypes.DeviceDataCollectingByAllDevices));

				var states = done.GetCollectDeviceStatus().ToDictionary(s => s.DeviceId, s => s.State);
				// the network path ends a printer that gives no answer as not collected
				Assert.Equal(CollectStateKind.NotCollected, states[ByMac("00:26:AB:00:00:02").Id]);
				Assert.NotEqual(CollectStateKind.Complete, states[ByMac("00:26:AB:00:00:01").Id]);
			}
			finally
			{
				WriteDevices(true, "00:26:AB:00:00:02", true);
			}
		}

		/// <summary>A printer that does not answer ends as not collected, and the printer behind it
		/// in the same worker slice is still collected: no device is left waiting.</summary>
		[Fact]
		public void SilentPrinterDoesNotStopItsWorkerSlice()
		{
			db.Run(typeof(DeviceJobTests), nameof(SilentPrinterDoesNotStopItsWorkerSliceBody));
		}

		static void SilentPrinterDoesNotStopItsWorkerSliceBody()
		{
			Setup();
			Run(DeviceDiscoveryParameter.GetParameter(JobTypes.AllDeviceDiscovery));
			WaitIdle();
			// one silent printer per worker slice, then one that answers: it goes to the first
			// slice, behind the first silent printer
			int slices = Mivolix.DeviceAdmin.Agent.Utils.ConfigurationUtility.GetDataCollectForDeviceMaxThreadCount();
			var selected = new List<DeviceParameter>();
			for (int i = 0; i < slices; i++)
			{
				Device silent = DBAccessProcedure.AddDevice(false, new Device() { Mac = string.Format("00:26:AB:00:01:{0:X2}", i), Ip = "127.0.1." + (i + 1), Modelname = "silent", CreatedDatetime = DateTime.UtcNow });
				selected.Add(new DeviceParameter() { DeviceId = silent.Id });
			}
			selected.Add(new DeviceParameter() { DeviceId = ByMac("00:26:AB:00:00:02").Id });
			var parameter = DeviceDataCollectParameter.GetParameter(JobTypes.DeviceDataCollectingBySelectionDevices);
			parameter.SelectedDevices = selected;

			JobParameter done = Run(parameter);

			var states = done.GetCollectDeviceStatus().ToDictionary(s => s.DeviceId, s => s.State);
			Assert.Equal(CollectStateKind.NotCollected, states[selected[0].DeviceId]);
			Assert.DoesNotContain(states.Values, s => s == CollectStateKind.Waiting || s == CollectStateKind.Running);
		}

		/// <summary>Another printer now answers at a known address: the stored device is marked not
		/// answering and the discovery files the new MAC as a device of its own.</summary>
		[Fact]
		public void MacChangedAtSameAddressGivesNewDevice()
		{
			db.Run(typeof(DeviceJobTests), nameof(MacChangedAtSameAddressGivesNewDeviceBody));
		}

		static void MacChangedAtSameAddressGivesNewDeviceBody()
		{
			Setup();
			Run(DeviceDiscoveryParameter.GetParameter(JobTypes.AllDeviceDiscovery));
			WaitIdle();
			Device old = ByMac("00:26:AB:00:00:02");
			WriteDevices(true, "00:26:AB:00:00:99", true);
			try
			{
				var parameter = DeviceDataCollectParameter.GetParameter(JobTypes.DeviceDataCollectingBySelectionDevices);
				parameter.SelectedDevices = new List<DeviceParameter> { new DeviceParameter() { DeviceId = old.Id } };
				JobParameter done = Run(parameter);
				Assert.Equal(CollectStateKind.NoResponse, done.GetCollectDeviceStatus().Single().State);

				Run(DeviceDiscoveryParameter.GetParameter(JobTypes.AllDeviceDiscovery));
				WaitIdle();
				Device replaced = ByMac("00:26:AB:00:00:99");
				Assert.NotNull(replaced);
				Assert.NotEqual(old.Id, replaced.Id);
				Assert.Equal("127.0.0.3", replaced.Ip);
			}
			finally
			{
				WriteDevices(true, "00:26:AB:00:00:02", true);
			}
		}

		/// <summary>A report data collection stores a DataCollect row and one result per device.</summary>
		[Fact]
		public void ReportCollectionStoresDataCollectRows()
		{
			db.Run(typeof(DeviceJobTests), nameof(ReportCollectionStoresDataCollectRowsBody));
		}

		static void ReportCollectionStoresDataCollectRowsBody()
		{
			Setup();
			Run(DeviceDiscoveryParameter.GetParameter(JobTypes.AllDeviceDiscovery));
			WaitIdle();

			JobParameter done = Run(ReportDataCollectParameter.GetParameter(JobTypes.ReportDataCollectingForDeviceUsage));

			Assert.Equal(RunStateKind.Complete, done.RunState);
			using (var c = new SQLiteConnection("Data Source=" + Path.Combine(ConfigurationManager.AppSettings["DatabaseDirectory"], "data_collect_result.db")))
			{
				c.Open();
				long rows = (long)new SQLiteCommand("SELECT COUNT(*) FROM data_collect_result", c).ExecuteScalar();
				Assert.True(rows >= 3, rows + " result rows");
			}
		}

		/// <summary>The device edit jobs store the input columns and the delete flag.</summary>
		[Fact]
		public void DeviceEditJobsStoreInputColumnsAndDeleteFlag()
		{
			db.Run(typeof(DeviceJobTests), nameof(DeviceEditJobsStoreInputColumnsAndDeleteFlagBody));
		}

		static void DeviceEditJobsStoreInputColumnsAndDeleteFlagBody()
		{
			Setup();
			Device device = new Device() { Mac = "00:26:AB:00:00:77", Ip = "127.0.0.77", Modelname = "edit target", CreatedDatetime = DateTime.UtcNow };
			device = DBAccessProcedure.AddDevice(false, device);

			var input = DeviceJobWorkerParameter.GetParameter(JobTypes.SetDeviceInputColumn);
			input.InputColumnParameterList = new List<InputColumnParameter> { new InputColumnParameter() { DeviceId = device.Id.ToString(), UserInput1 = "room 12" } };
			JobParameter done = Run(input);
			Assert.Equal(CollectStateKind.Complete, done.GetCollectDeviceStatus().Single().State);
			Assert.Equal("room 12", ByMac(device.Mac).Userinput1);

			var delete = DeviceJobWorkerParameter.GetParameter(JobTypes.UpdateDeviceDeleted);
			delete.SelectedDevices = new List<DeviceParameter> { new DeviceParameter() { DeviceId = device.Id }, new DeviceParameter() { DeviceId = 987654 } };
			done = Run(delete);
			var states = done.GetCollectDeviceStatus();
			Assert.Equal(CollectStateKind.Complete, states[0].State);
			Assert.Equal(CollectStateKind.Failure, states[1].State);
			Assert.Null(ByMac(device.Mac));
		}

		/// <summary>The stop route's cancel ends a running discovery as canceled.</summary>
		[Fact]
		public void CancelStopsDiscovery()
		{
			db.Run(typeof(DeviceJobTests), nameof(CancelStopsDiscoveryBody));
		}

		static void CancelStopsDiscoveryBody()
		{
			Setup();
			WaitIdle();
			JobParameter started = JobController.GetInstance().ExecuteRequest(DeviceDiscoveryParameter.GetParameter(JobTypes.AllDeviceDiscovery));
			JobController.GetInstance().Cancel(started.RunId);
			for (int i = 0; i < 100 && !JobController.GetInstance().GetParameter(started.RunId).IsFinished; i++) Thread.Sleep(100);

			Assert.Equal(RunStateKind.Canceled, JobController.GetInstance().GetParameter(started.RunId).RunState);
		}

		/// <summary>The cleanups run from their starts without failing on a fresh DB.</summary>
		[Fact]
		public void CleanupsRun()
		{
			db.Run(typeof(DeviceJobTests), nameof(CleanupsRunBody));
		}

		static void CleanupsRunBody()
		{
			Setup();
			foreach (IJobWorkable worker in JobWorkerRepository.GetInstance().GetCleanupWorkers(CleanupTypes.CleanupCollectedReportData))
				worker.DoWork(GenericParameter.GetParameter(JobTypes.Cleanup));
			JobWorkerRepository.GetInstance().GetDBFileCleanWorker().DoWork(GenericParameter.GetParameter(JobTypes.DBFileClean));
			Assert.True(File.Exists(Path.Combine(ConfigurationManager.AppSettings["DatabaseDirectory"], "device.db")));
		}
	}
}
