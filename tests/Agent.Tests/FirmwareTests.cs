/*
 * Runs the built agent as a separate mono-service process and checks firmware schedules end to end
 * through its EDAConnection. The FirmwareAgent fixture is built once for the class. It copies the
 * agent into a temp folder and points its config at a fresh DB folder and a free loopback port. It
 * then writes a device file of three printers and waits until discovery has registered all three
 * and the network printer's password is stored. Tests build schedules with Detail and NewSchedule,
 * add them with Add, and poll with WaitFor or WaitRun, then read results back through the
 * connection, the device file and the updater's log. All tests share one agent, so each schedule
 * needs its own name, because Add finds the new id by name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.FwUpdate;
using Mivolix.EDAdmin.ComLib.Dto.AppSetting;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;
using Mivolix.EDAdmin.ComLib.IF;
using ScheduleStatusCode = Mivolix.EDAdmin.ComLib.Dto.Firmware.ScheduleStatusCode;
using FirmwareService = Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService;
using FirmwareFileInfo = Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareFileInfo;
using Xunit;

namespace Agent.Tests
{
	/// <summary>
	/// Firmware schedules through 006 against the agent under mono-service (a copy of build/EDAAgent
	/// with FirmwareUpdate/, a fresh DB folder, a free port) and a device file whose printers the
	/// agent's regular discovery has found.
	/// </summary>
	public class FirmwareTests : IClassFixture<FirmwareTests.FirmwareAgent>
	{
		/// <summary>
		/// The class fixture that xUnit shares with every test here, so schedules, devices and the
		/// database carry over from one test to the next.
		/// </summary>
		readonly FirmwareAgent agent;

		public FirmwareTests(FirmwareAgent agent)
		{
			this.agent = agent;
		}

		/// <summary>A schedule due now for a network printer, a USB printer and a printer already on
		/// the file's version: 004 runs per printer, progress comes back, the firmware lines change,
		/// the list through 006 shows the result.</summary>
		[Fact]
		public void ScheduleDueNowUpdatesNetworkAndUsbPrinters()
		{
			// The third printer's before and target versions are equal, which is the on-version
			// case checked against ExpectedOnVersion.
			FirmwareSchedule schedule = agent.NewSchedule("update now", ScheduleStatusCode.RunNow,
				agent.Detail("127.0.0.2", "Mivolix LX-4200", "1.02", "1.10"),
				agent.Detail("USBSN00001", "Mivolix IJ-300", "2.10", "2.20"),
				agent.Detail("127.0.0.3", "Mivolix LX-5200", "1.10", "1.10"));
			// Add looks the id up by name with Single, so "update now" must not be reused by any
			// other schedule in this agent.
			string id = agent.Add(schedule);

			// the schedule's end and its last device's status are one transaction over two WAL
			// databases, which a read can see one after the other: wait for both
			FirmwareSchedule done = agent.WaitFor(id, s => (int)s.ScheduleStatus >= 30 && s.ScheduleDetailList.All(d => d.UpdateStatus != UpdateStatusCode.SendComplete), 240);

			// Firmware reads the device file, so these checks need the update to have been written
			// back into each printer's section.
			Assert.Equal("1.10", agent.Firmware("127.0.0.2"));
			Assert.Equal("2.20", agent.Firmware("USBSN00001"));
			// ToDictionary throws on a repeated key, so each detail of this schedule must name a
			// different device.
			var status = done.ScheduleDetailList.ToDictionary(d => d.DeviceId, d => d.UpdateStatus);
			Assert.Equal(UpdateStatusCode.Complete, status[agent.DeviceId("127.0.0.2")]);
			Assert.Equal(UpdateStatusCode.Complete, status[agent.DeviceId("USBSN00001")]);
			Assert.Equal(agent.ExpectedOnVersion, status[agent.DeviceId("127.0.0.3")]);
			// 004 ran per printer and the agent took each progress post (the network printer's
			// end, 102, made its status SendComplete before the version check set Complete)
			string log = agent.UpdaterLog();
			foreach (string printer in new[] { "[127.0.0.2] iFunc : 2 ", "[127.0.0.2] iFunc : 102 ", "[USBSN00001] iFunc : 102 ", "[127.0.0.3] " })
			{
				Assert.Contains(printer, log);
			}
			// Fails if any progress post from the network printer got a False response from the
			// server.
			Assert.DoesNotContain("[127.0.0.2] EDAServer Response [False]", log);
		}

		/// <summary>A reserved schedule is locked for edit, changed and released through 006, then
		/// deleted through the trigger route.</summary>
		[Fact]
		public void ReservedScheduleIsEditedAndDeleted()
		{
			FirmwareSchedule schedule = agent.NewSchedule("reserved", ScheduleStatusCode.Scheduled,
				agent.Detail("127.0.0.2", "Mivolix LX-4200", "1.02", "1.20"));
			// A start one day ahead keeps the scheduler from starting this schedule while the test
			// runs.
			schedule.StartScheduleDate = DateTime.Now.AddDays(1);
			string id = agent.Add(schedule);

			FirmwareSchedule locked;
			int result;
			// Taking the edit lock is what moves the status to Rescheduling, as the next assertion
			// checks.
			Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, agent.Connection.SetFirmwareScheduleEditState(true, id, out locked, out result));
			Assert.Equal(ScheduleStatusCode.Rescheduling, agent.Get(id).ScheduleStatus);

			// A fresh copy is edited, and its status is set back to Scheduled before it is sent.
			FirmwareSchedule edit = agent.Get(id);
			edit.ScheduleName = "reserved, edited";
			edit.ScheduleStatus = ScheduleStatusCode.Scheduled;
			FirmwareService response;
			// This is the same call Add uses with id "0", but sent with an existing id it changes
			// that schedule, as the name check after the run shows.
			Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, agent.Connection.StartSetFirmwareSchedule(edit, out response, out result));
			// The change is applied by a run, so the test waits for that run to end before reading
			// the schedule.
			agent.WaitRun(response.RunId);
			Assert.Equal("reserved, edited", agent.Get(id).ScheduleName);
			// Releasing the lock returns the schedule to Scheduled.
			Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, agent.Connection.SetFirmwareScheduleEditState(false, id, out locked, out result));
			Assert.Equal(ScheduleStatusCode.Scheduled, agent.Get(id).ScheduleStatus);

			// Deleting is also a run; the list is read only after WaitRun returns.
			Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, agent.Connection.StartDeleteFirmwareSchedule(id, out response, out result));
			agent.WaitRun(response.RunId);
			FirmwareService list;
			Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, agent.Connection.GetFirmwareScheduleList(out list, out result));
			Assert.DoesNotContain(list.ScheduleList, s => s.ScheduleId == id);
		}

		/// <summary>A schedule whose start passed without running is marked for rescheduling by the
		/// Scheduler, and the cleaner then drops its firmware file (DeleteFirmwareFileMinutes 0).</summary>
		[Fact]
		public void CleanerDropsFirmwareOfMissedSchedule()
		{
			FirmwareSchedule schedule = agent.NewSchedule("missed", ScheduleStatusCode.Scheduled,
				agent.Detail("127.0.0.2", "Mivolix LX-4200", "1.02", "1.30"));
			// A start five minutes in the past makes this a missed schedule from the moment it is
			// added.
			schedule.StartScheduleDate = DateTime.Now.AddMinutes(-5);
			string id = agent.Add(schedule);

			// The cleaner's work shows as the detail's UnknownFwVersion status; the schedule is
			// polled once a second for up to 150 seconds.
			FirmwareSchedule cleaned = agent.WaitFor(id, s => s.ScheduleDetailList[0].UpdateStatus == UpdateStatusCode.UnknownFwVersion, 150);

			Assert.Equal(ScheduleStatusCode.Rescheduling, cleaned.ScheduleStatus);
			// The ?? lets a null file id pass as well as "0".
			Assert.Equal("0", cleaned.ScheduleDetailList[0].FirmwareFile.FirmwareFileId ?? "0");
		}

		/// <summary>FwUpdateMonitor.CheckNetwork: no progress for 1.5 x the timeout 004 announced kills the update process and ends monitoring.</summary>
		[Fact]
		public void MonitorKillsSilentUpdateAfterTimeout()
		{
			// A real child process that lives 30 seconds gives the monitor a pid to kill; with
			// UseShellExecute false, update.Id is the sleep process itself.
			using (Process update = Process.Start(new ProcessStartInfo("sleep", "30") { UseShellExecute = false }))
			{
				var monitor = new FwUpdateMonitor();
				// Progress 0 ms ago is within 1.5 x 1000 = 1500 ms, so the process must be left
				// running.
				var recent = new FwUpdateProgressParameter() { TimeOut = 1000, LastUpdateTime = DateTime.Now };
				Assert.True(monitor.CheckNetwork(update.Id, recent));

				// 1600 ms without progress exceeds the 1500 ms limit, so CheckNetwork returns
				// false and kills the process. WaitForExit(5000) succeeding long before sleep's 30
				// seconds shows that the kill happened.
				var silent = new FwUpdateProgressParameter() { TimeOut = 1000, LastUpdateTime = DateTime.Now.AddMilliseconds(-1600) };
				Assert.False(monitor.CheckNetwork(update.Id, silent));
				Assert.True(update.WaitForExit(5000));
				Assert.Equal(0, monitor.FwUpdateStatus);
			}
		}

		/// <summary>
		/// The agent under mono-service with a device file of three printers (two network, one
		/// USB), its regular discovery set to the coming minute; ready once all three are devices.
		/// </summary>
		public sealed class FirmwareAgent : IDisposable
		{
			/// <summary>
			/// Each section starts with "[printer]", which Firmware splits on. The USB printer has
			/// no ip line, so DeviceId and Firmware find it by its serial. Only the first printer's
			/// password is the one Discover stores.
			/// </summary>
			const string Printers =
				"[printer]\nip = 127.0.0.2\nmac = 00:26:AB:00:00:01\nserial = NWSN000001\nmodel = Mivolix LX-4200\nfirmware = 1.02\npassword = admin-lx\ndevicetype = MivolixLasers\nipsetting = static\nprop.MF = Mivolix\n\n" +
				"[printer]\nip = 127.0.0.3\nmac = 00:26:AB:00:00:02\nserial = NWSN000002\nmodel = Mivolix LX-5200\nfirmware = 1.10\ndevicetype = MivolixLasers\nipsetting = static\nprop.MF = Mivolix\n\n" +
				"[printer]\nmac = 00:26:AB:00:00:11\nserial = USBSN00001\nmodel = Mivolix IJ-300\nfirmware = 2.10\nusb = 0\nagent = 127.0.0.1\ndevicetype = MivolixInkjet\nprop.USBID = MIVOLIXIJ300\nprop.USBPORT = USB001\n";

			readonly string root;
			readonly Process process;
			readonly string deviceFile;
			readonly string updaterLog;
			/// <summary>
			/// Filled by Discover; DeviceId and Detail fail until it holds the discovered devices.
			/// </summary>
			Mivolix.EDAdmin.ComLib.Dto.Device.Device[] devices;

			/// <summary>The status the code gives a printer already on the file's version.</summary>
			public UpdateStatusCode ExpectedOnVersion = UpdateStatusCode.LatestFirmmware;

			/// <summary>
			/// Initialized in Discover once the port is known.
			/// </summary>
			public EDAConnection Connection { get; } = new EDAConnection();

			public FirmwareAgent()
			{
				// A unique root per fixture; everything the agent and the tests write lives under
				// it, and Dispose deletes it.
				root = Path.Combine(Path.GetTempPath(), "agentfw-" + Guid.NewGuid().ToString("N")).ToLowerInvariant();
				string bin = Path.Combine(root, "bin");
				string dbDir = Path.Combine(root, "db");
				Directory.CreateDirectory(dbDir);
				// Copies the built agent from beside the test output, leaving out every Log
				// folder.
				Copy(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "EDAAgent")), bin);
				deviceFile = Path.Combine(root, "devices.ini");
				File.WriteAllText(deviceFile, Printers);

				// Port 0 lets the OS pick a free port; the listener is stopped again so the agent
				// can bind it.
				var listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				int port = ((IPEndPoint)listener.LocalEndpoint).Port;
				listener.Stop();
				string configPath = Path.Combine(bin, "EDAAgent.exe.config");
				// Group 1 keeps the key and the opening of the value, so only the value text is
				// replaced with the fresh DB folder.
				string config = Regex.Replace(File.ReadAllText(configPath), @"(key=""DatabaseDirectory"" value="")[^""]*", "${1}" + dbDir);
				// A value of 0 is what CleanerDropsFirmwareOfMissedSchedule depends on.
				config = Regex.Replace(config, @"(key=""DeleteFirmwareFileMinutes"" value="")[^""]*", "${1}0");
				File.WriteAllText(configPath, Regex.Replace(config, @"127\.0\.0\.1:\d+", "127.0.0.1:" + port));

				// --no-daemon keeps the service in this child process, so process.Id is the pid
				// Dispose kills; the lock file goes under root as well.
				var start = new ProcessStartInfo("mono-service", string.Format("--no-daemon -d:{0} -l:{1} {0}/EDAAgent.exe", bin, Path.Combine(root, "agent.lock"))) { UseShellExecute = false };
				// The device file's path reaches the agent only through this variable.
				start.EnvironmentVariables["MIVOLIX_DEVICE_FILE"] = deviceFile;
				process = Process.Start(start);
				// The updater writes its log inside the copied bin folder, which starts without a
				// Log folder.
				updaterLog = Path.Combine(bin, "FirmwareUpdate", "Log", "EDFirmwareUpdate.log");

				try
				{
					// A constructor that throws leaves no object for xUnit to dispose, so the
					// agent is killed and root deleted here before rethrowing.
					Discover(port);
				}
				catch
				{
					Dispose();
					throw;
				}
			}

			void Discover(int port)
			{
				Connection.Initialize(new ConnectInfo { ServerName = "127.0.0.1", PortNum = (uint)port, RecvTimeout = 30000 });
				AppSettingService options = null;
				int result;
				// Up to 60 tries, 500 ms apart (about 30 s), while the service starts; if none
				// succeeds, options stays null and the next line throws.
				for (int i = 0; i < 60 && Connection.GetOption(out options, out result) != ResultCode.EDAC_STATUS_SUCCESS; i++)
				{
					Thread.Sleep(500);
				}
				var option = options.SettingInfo.Option;
				option.DiscoverSetting.UsbDiscovery = 1;
				option.DiscoverSetting.DiscoverByIPAddressRange = 1;
				option.DiscoverSetting.IPAddrRanges = new[] { new Mivolix.EDAdmin.ComLib.Dto.Option.IPAddressSet("127.0.0.1", "127.0.0.3", 1) };
				option.DeviceMenu.WaitTime = 2;
				option.RegularDiscovery.IsEnableRegularDiscovery = 1;
				option.RegularDiscovery.SetOnSunday = option.RegularDiscovery.SetOnMonday = option.RegularDiscovery.SetOnTuesday = option.RegularDiscovery.SetOnWednesday =
					option.RegularDiscovery.SetOnThursday = option.RegularDiscovery.SetOnFriday = option.RegularDiscovery.SetOnSaturday = 1;
				// Every weekday at the next UTC minute; at 10:59:30 UTC this gives "11:00", so
				// discovery starts within about a minute.
				option.RegularDiscovery.DiscoveryTime = DateTime.UtcNow.AddMinutes(1).ToString("HH:mm");
				options.SettingInfo.Id = "1";
				OptionSettingInfo changed;
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, Connection.SetOption(options.SettingInfo, out changed, out result));

				// Polls the device list once a second, up to 150 times, until three devices exist;
				// if no list ever came back, devices stays null and the assertion throws.
				for (int i = 0; i < 150 && (devices == null || devices.Length < 3); i++)
				{
					Thread.Sleep(1000);
					Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService list;
					if (Connection.GetDeviceList("0", out list, out result) == ResultCode.EDAC_STATUS_SUCCESS)
					{
						devices = list.DeviceList;
					}
				}
				Assert.Equal(3, devices.Length);

				// the admin password of 127.0.0.2, as the client stores it (004 checks it)
				string password;
				Mivolix.DeviceAdmin.Agent.Utils.AuthenticationUtility.EncryptPassword("admin-lx", out password);
				// The MAC is sent without separators; it is the first printer's 00:26:AB:00:00:01.
				var param = new Mivolix.EDAdmin.ComLib.Dto.Device.DeviceParam() { Mac = "0026AB000001", Param = password, Use = Mivolix.EDAdmin.ComLib.Dto.Device.DeviceParamUseFlag.ON };
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, Connection.SetDevicePassword(new[] { param }, out result));
			}

			/// <summary>
			/// Recursive, skipping directories named Log at every depth, so the updater log that
			/// UpdaterLog reads holds only this agent's lines.
			/// </summary>
			static void Copy(string from, string to)
			{
				Directory.CreateDirectory(to);
				foreach (string file in Directory.GetFiles(from))
				{
					File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
				}
				foreach (string dir in Directory.GetDirectories(from).Where(d => Path.GetFileName(d) != "Log"))
				{
					Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
				}
			}

			/// <summary>The device id of the printer with this IP (network) or serial (USB).</summary>
			public string DeviceId(string address)
			{
				// Network devices match on Ip and the USB one on Sn; First throws when no device
				// matches.
				return devices.First(d => d.Ip == address || d.Sn == address).DeviceId;
			}

			/// <summary>The printer's firmware line in the device file.</summary>
			public string Firmware(string address)
			{
				string section = File.ReadAllText(deviceFile).Split(new[] { "[printer]" }, StringSplitOptions.None)
					.First(s => Regex.IsMatch(s, @"^(ip|serial) = " + Regex.Escape(address) + "$", RegexOptions.Multiline));
				// Returns the trimmed firmware value, or an empty string if the section has no
				// firmware line.
				return Regex.Match(section, @"^firmware = (.*)$", RegexOptions.Multiline).Groups[1].Value.Trim();
			}

			/// <summary>One device of a schedule, with an RCX firmware file of its own for the model and version.</summary>
			public FirmwareScheduleDetail Detail(string address, string model, string before, string version)
			{
				// Each detail gets its own folder, so every file can keep the same name
				// firmware.rcx.
				string folder = Path.Combine(root, "fw-" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(folder);
				string file = Path.Combine(folder, "firmware.rcx");
				// The file's plain content is a model line and a version line, encrypted by
				// CryptoHelper into the .rcx file.
				using (var plain = new MemoryStream(System.Text.Encoding.UTF8.GetBytes("model = " + model + "\nversion = " + version + "\n")))
				using (var output = File.Create(file))
				{
					Mivolix.PCC.CryptoHelper.EncryptFile(plain, output, "CRYPTO_KEY_PLACEHOLDER");
				}
				// DeviceId resolves the address against the discovered devices, so Detail works
				// only after the constructor has finished.
				return new FirmwareScheduleDetail()
				{
					DeviceId = DeviceId(address),
					BeforeFirmwareVersion = before,
					FirmwareFile = new FirmwareFileInfo() { ModelName = model, FirmwareVersion = version, FilePath = file, FileExt = 0 },
					ClauseData = new ClauseDataInfo() { FilePath = string.Empty },
					UpdateStatus = UpdateStatusCode.Scheduled,
					SectionB1 = 1,
					SectionB3 = 0,
					SectionB4 = 120,
				};
			}

			/// <summary>
			/// Id "0" marks a new schedule; it starts now, ends two hours later, and
			/// UpdateDeviceCount equals the number of details.
			/// </summary>
			public FirmwareSchedule NewSchedule(string name, ScheduleStatusCode status, params FirmwareScheduleDetail[] details)
			{
				return new FirmwareSchedule()
				{
					ScheduleId = "0",
					ScheduleName = name,
					StartScheduleDate = DateTime.Now,
					EndScheduleDate = DateTime.Now.AddHours(2),
					ScheduleStatus = status,
					UpdateDeviceCount = details.Length,
					ScheduleDetailList = details,
				};
			}

			/// <summary>Adds the schedule through the trigger route and returns its id.</summary>
			public string Add(FirmwareSchedule schedule)
			{
				FirmwareService response;
				int result;
				// Adding goes through a run; the schedule exists only once WaitRun returns.
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, Connection.StartSetFirmwareSchedule(schedule, out response, out result));
				WaitRun(response.RunId);
				FirmwareService list;
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, Connection.GetFirmwareScheduleList(out list, out result));
				// Single throws if no schedule, or more than one, has this name.
				return list.ScheduleList.Where(s => s.ScheduleName == schedule.ScheduleName).Select(s => s.ScheduleId).Single();
			}

			public void WaitRun(string runId)
			{
				FirmwareService status = null;
				int result;
				// Up to 100 polls, 200 ms apart (about 20 s), until the run status reaches 20 or
				// more; otherwise it throws with the run id and the last status.
				for (int i = 0; i < 100; i++)
				{
					Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, Connection.GetSetFirmwareScheduleStatus(runId, out status, out result));
					if ((int)status.RunStatus >= 20)
					{
						return;
					}
					Thread.Sleep(200);
				}
				throw new TimeoutException(runId + " " + status.RunStatus);
			}

			public FirmwareSchedule Get(string id)
			{
				FirmwareService response;
				int result;
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, Connection.GetFirmwareSchedule(id, out response, out result));
				// Single requires exactly one schedule for the id.
				return response.ScheduleList.Single();
			}

			public FirmwareSchedule WaitFor(string id, Func<FirmwareSchedule, bool> condition, int seconds)
			{
				// The condition is checked at once and then once a second, up to seconds times.
				FirmwareSchedule schedule = Get(id);
				for (int i = 0; i < seconds && !condition(schedule); i++)
				{
					Thread.Sleep(1000);
					schedule = Get(id);
				}
				// On failure, the message lists the schedule status and each device's status.
				Assert.True(condition(schedule), string.Format("schedule {0}: status {1}, devices {2}", id, schedule.ScheduleStatus,
					string.Join(", ", schedule.ScheduleDetailList.Select(d => d.DeviceId + "=" + d.UpdateStatus))));
				return schedule;
			}

			/// <summary>The log of the agent's 004 (FirmwareUpdate/Log).</summary>
			public string UpdaterLog()
			{
				// FileShare.ReadWrite lets the log be read while the updater still has it open for
				// writing.
				using (var reader = new StreamReader(new FileStream(updaterLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				{
					return reader.ReadToEnd();
				}
			}

			public void Dispose()
			{
				// kill with no signal option sends SIGTERM to mono-service; the wait of up to 60 s
				// lets it exit before root is deleted.
				Process.Start("kill", process.Id.ToString()).WaitForExit();
				process.WaitForExit(60000);
				Directory.Delete(root, true);
			}
		}
	}
}
