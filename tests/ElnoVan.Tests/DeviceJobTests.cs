/*
 * Exercises the device job models against the printers listed in the stub device file: a network
 * range search, the splitting of discovery settings into batches, USB discovery through an agent,
 * and data collection for a registered printer. Each job reports through events, and each test
 * collects the event arguments in a list. A ManualResetEvent set by Finished, waited on with a
 * timeout, is what stops the test from checking before the job ends. The agent-backed tests run
 * their bodies through AgentProcess.RunInClient.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ElnoVan.Common;
using ElnoVan.Model;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using Xunit;

namespace ElnoVan.Tests
{
	/// <summary>
	/// The device jobs' models against the printers of stubs/devices/devices.sample.ini (network printer
	/// 127.0.0.2, two USB printers on the USB agent at 127.0.0.1): the network search through the device
	/// link, the agent's USB discovery and collection through EDAComClient.
	/// </summary>
	public class DeviceJobTests
	{
		public DeviceJobTests()
		{
			// The constructor runs before every test, so each one points MIVOLIX_DEVICE_FILE at
			// the sample file two folders above the test output directory.
			Environment.SetEnvironmentVariable("MIVOLIX_DEVICE_FILE", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "stubs", "devices", "devices.sample.ini")));
		}

		[Fact]
		public void SearchModelFindsTheNetworkPrinterOfTheRange()
		{
			// A one-unit wait keeps the search short, and the 30-second WaitOne below bounds the
			// whole run.
			OptionSettings.GetInstance().DeviceMenu.WaitTime = 1;
			var search = new SearchModel { DiscoverSetting = new DiscoverConditionSetting { DiscoverByMulticastPacket = 0, DiscoverByIPAddressRange = 1, IPAddrRanges = new[] { new IPAddressSet("127.0.0.1", "127.0.0.4") } } };
			var found = new List<SearchModelEventArgs>();
			var finished = new ManualResetEvent(false);
			search.Found += (sender, e) => found.Add(e);
			search.Finished += (sender, e) => finished.Set();

			Assert.True(search.Execute());
			Assert.True(finished.WaitOne(30000));
			// Cleanup runs only after Finished has fired, so the Found list is complete when it is
			// read.
			search.Cleanup();

			SearchModelEventArgs printer = Assert.Single(found);
			Assert.Equal(new[] { "127.0.0.2", "00:26:AB:00:00:01", "Mivolix LX-4200", "MIVOLIX" }, new[] { printer.ipAddress, printer.macAddress, printer.modelName, printer.manufacturer });
			Assert.Equal(DHCPFlag.Enable, printer.dhcp);
			Assert.Equal(ENPCFlag.Enable, printer.enpc);
		}

		[Fact]
		public void DiscoverBatchesMoveOnOverARangeTypedHighToLowAndMulticastOnlyOnce()
		{
			// The range dialog stores a range in the order it was typed (OptionAddIpAddressRangeViewModel).
			var setting = new DiscoverConditionSetting { DiscoverByIPAddressRange = 1, MulticastTTL = 3, IPAddrRanges = new[] { new IPAddressSet("10.0.1.254", "10.0.0.1"), new IPAddressSet("10.1.0.0", "10.1.255.254") } };
			uint last = 0;
			// The same variable is passed as the start index and as the ref output; the first
			// batch moves it from 0 to 1.
			DiscoverConditionSetting first = setting.GetAvailableDiscoverConditionSetting(last, ref last);
			Assert.Equal(1u, last);
			Assert.Equal(new[] { "10.0.1.254" }, first.IPAddrRanges.Select(range => range.IPAddress1));
			// Multicast is turned on in the first batch even though the setting never set
			// DiscoverByMulticastPacket, and the second batch turns it off, so multicast goes out
			// only once.
			Assert.Equal(1, first.DiscoverByMulticastPacket);

			Assert.True(setting.HasNextDiscoverConditionSetting(last));
			// The second call starts at index 1, returns the second range and moves last to 2;
			// after that HasNext reports no further batch.
			DiscoverConditionSetting second = setting.GetAvailableDiscoverConditionSetting(last, ref last);
			Assert.Equal(2u, last);
			Assert.Equal(new[] { "10.1.0.0" }, second.IPAddrRanges.Select(range => range.IPAddress1));
			Assert.Equal(0, second.DiscoverByMulticastPacket);
			Assert.False(setting.HasNextDiscoverConditionSetting(last));
		}

		[Fact]
		public void DiscoverUSBDeviceModelFindsTheUsbPrintersOfTheAgentHost()
		{
			AgentProcess.RunInClient(DiscoverUsbPrinters);
		}

		private static void DiscoverUsbPrinters()
		{
			OptionSettings.GetInstance().DeviceMenu.WaitTime = 2;
			var discover = new DiscoverUSBDeviceModel("127.0.0.1");
			var found = new List<Device>();
			var finished = new ManualResetEvent(false);
			// The type starts as Error, so the Complete assertion passes only if Finished actually
			// reported completion.
			DiscoverUSBDeviceModel.FinishedType type = DiscoverUSBDeviceModel.FinishedType.Error;
			bool added = false;
			discover.Found += (sender, e) => found.Add(e.device);
			discover.Add += (sender, e) => added = true;
			discover.Finished += (sender, e) => { type = e.type; finished.Set(); };

			discover.Execute();
			Assert.True(finished.WaitOne(60000));

			Assert.Equal(DiscoverUSBDeviceModel.FinishedType.Complete, type);
			Assert.True(added);
			// Serials are sorted because the order of the two Found events is not fixed by the
			// test.
			Assert.Equal(new[] { "USBSN00001", "USBSN00002" }, found.Select(device => device.Sn).OrderBy(sn => sn));
		}

		[Fact]
		public void AcquireDataModelCollectsARegisteredPrinter()
		{
			AgentProcess.RunInClient(CollectNetworkPrinter);
		}

		private static void CollectNetworkPrinter()
		{
			// The printer is registered with DEVICE_ID_DEFAULT and the ID the agent assigns comes
			// back through ref, so Execute can be given that ID.
			var device = new Device { DeviceId = Device.DEVICE_ID_DEFAULT, Ip = "127.0.0.2", Mac = "0026AB000001", ModelName = "Mivolix LX-4200", Manufacturer = "MIVOLIX", Dhcp = DHCPFlag.Enable, Enpc = ENPCFlag.Enable, AdditionalInformation = 1, CreateDate = DateTime.Now, UserInputData = new UserInputData() };
			Assert.Equal(0, EDAComClient.GetInstance().SetDeviceInformation(ref device, false));
			var acquire = new AcquireDataModel();
			var collected = new List<AcquireDataModel.AcquireDataModelEventArgs>();
			var finished = new ManualResetEvent(false);
			acquire.Collected += (sender, e) => collected.Add(e);
			acquire.Finished += (sender, e) => finished.Set();

			acquire.Execute(new List<string> { device.DeviceId });
			Assert.True(finished.WaitOne(120000));

			AcquireDataModel.AcquireDataModelEventArgs result = Assert.Single(collected);
			Assert.Equal(device.DeviceId, result.deviceId);
			Assert.Equal(CollectedStatusCode.Complete, result.device.CollectedStatus);
			// The serial was not part of the registered record, so its presence shows the
			// collection read it from the printer.
			Assert.Equal("NWSN000001", result.device.Sn);
		}
	}
}
