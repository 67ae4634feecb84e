/*
 * Runs the agent's REST services inside the test process and drives each service area through
 * EDAConnection calls. AgentServiceHost makes a lower-case temporary DB folder and copies the
 * agent's config into it with the port changed to a free one. It then creates an AppDomain on that
 * config, where a Runner proxy points DB access at the folder, validates it, loads settings,
 * starts the worker controller and returns the endpoint port. RestServiceTests takes the host as a
 * class fixture, so all its tests share one agent and one DB, and each test opens its own
 * connection. Most tests create records with id "0", use the ids the service returns, then delete
 * them and expect RESOURCE_NOT_FOUND.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Configuration;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.ServiceCore;
using Mivolix.EDAdmin.ComLib.Dto.Alert;
using Mivolix.EDAdmin.ComLib.Dto.AppSetting;
using Mivolix.EDAdmin.ComLib.Dto.Config;
using Mivolix.EDAdmin.ComLib.Dto.DataCollect;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;
using Mivolix.EDAdmin.ComLib.Dto.Gdpr;
using Mivolix.EDAdmin.ComLib.Dto.Group;
using Mivolix.EDAdmin.ComLib.Dto.Polling;
using Mivolix.EDAdmin.ComLib.Dto.Report;
using Mivolix.EDAdmin.ComLib.IF;
using Xunit;

namespace Agent.Tests
{
	/// <summary>
	/// Hosts the agent's REST services as the agent does (AlwaysWorkerController with the Dispatcher,
	/// over the agent's own App.config, EDAAgent.exe.config) in a separate AppDomain with a fresh
	/// lower-case DB folder.
	/// </summary>
	public sealed class AgentServiceHost : IDisposable
	{
		/// <summary>
		/// The agent's AppDomain; Dispose unloads it only after the runner inside it has stopped
		/// the workers.
		/// </summary>
		readonly AppDomain domain;
		/// <summary>
		/// A remoting proxy: Runner derives from MarshalByRefObject, so calls on it run inside the
		/// agent's domain, not the test domain.
		/// </summary>
		readonly Runner runner;

		/// <summary>
		/// Steps run in a fixed order: the DB folder and the config copy must exist before the
		/// domain is created, and the domain must exist before the runner starts.
		/// </summary>
		public AgentServiceHost()
		{
			string baseDir = AppDomain.CurrentDomain.BaseDirectory;
			// A GUID in "N" form keeps each run's folder separate, and lower-casing makes the
			// whole path lower case.
			DbDirectory = Path.Combine(Path.GetTempPath(), "restservicetests" + Guid.NewGuid().ToString("N")).ToLowerInvariant();
			Directory.CreateDirectory(DbDirectory);
			// The agent's config with its port moved to a free one, as the installer rewrites it.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			string config = Path.Combine(DbDirectory, "EDAAgent.exe.config");
			// Every ":64100/" in the agent's config becomes the free port, e.g. ":64100/" turns
			// into ":53017/" when the probe got 53017. The original file beside the tests is left
			// unchanged.
			File.WriteAllText(config, File.ReadAllText(Path.Combine(baseDir, "EDAAgent.exe.config")).Replace(":64100/", ":" + port + "/"));
			// The new domain reads the rewritten copy, so ConfigurationManager inside it sees the
			// free port, while ApplicationBase still loads the agent assemblies from the test
			// folder.
			domain = AppDomain.CreateDomain("agent", null, new AppDomainSetup { ApplicationBase = baseDir, ConfigurationFile = config });
			runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
			// Port comes from the endpoint the agent domain actually read from its config, not
			// from the probe, so Connect targets whatever the services bound.
			Port = runner.Start(DbDirectory);
		}

		public string DbDirectory { get; private set; }

		public uint Port { get; private set; }

		/// <summary>
		/// Each call returns a new connection to localhost on Port; the test class makes one per
		/// test instance.
		/// </summary>
		public EDAConnection Connect()
		{
			var connection = new EDAConnection();
			connection.Initialize(new ConnectInfo { ServerName = "localhost", PortNum = Port, RecvTimeout = 30000 });
			return connection;
		}

		public void Dispose()
		{
			runner.Stop();
			AppDomain.Unload(domain);
		}

		/// <summary>Runs in the agent's AppDomain.</summary>
		public sealed class Runner : MarshalByRefObject
		{
			/// <summary>
			/// The order matters: the DB directory is set before validation, settings load from
			/// that DB, and the workers start only after both.
			/// </summary>
			public uint Start(string dbDirectory)
			{
				DBAccessCore.SetDatabaseDirectory(dbDirectory);
				DBValidator.Validate();
				AppSettingAccessor.GetInstance().Load();
				// As AgentService starts them; the Scheduler is registered but kept idle.
				AlwaysWorkerController.Create(new IAlwaysWorkable[] { new Dispatcher(), new Scheduler() { Disabled = true } }).Start();
				// The services section is read in the agent's domain, so it comes from the
				// rewritten config; the first service's first endpoint supplies the port.
				var services = (ServicesSection)ConfigurationManager.GetSection("system.serviceModel/services");
				return (uint)services.Services.Cast<ServiceElement>().First().Endpoints[0].Address.Port;
			}

			/// <summary>
			/// Stops the worker controller singleton that Start created, in the same domain.
			/// </summary>
			public void Stop()
			{
				AlwaysWorkerController.GetInstance().Stop();
			}
		}
	}

	/// <summary>
	/// Every area of the agent's REST services through 006 EDAConnection, on a fresh DB.
	/// </summary>
	public class RestServiceTests : IClassFixture<AgentServiceHost>
	{
		/// <summary>
		/// Short alias for the success code that almost every assertion checks.
		/// </summary>
		const ResultCode Ok = ResultCode.EDAC_STATUS_SUCCESS;
		/// <summary>
		/// The shared fixture; xUnit builds one AgentServiceHost for every test in this class.
		/// </summary>
		readonly AgentServiceHost host;
		readonly EDAConnection c;

		/// <summary>
		/// xUnit creates a new instance of the class for each test, so each test gets a new
		/// connection to the same agent and DB.
		/// </summary>
		public RestServiceTests(AgentServiceHost host)
		{
			this.host = host;
			c = host.Connect();
		}

		/// <summary>
		/// Adds a device with id "0" and returns the id the service assigns. Each test passes a MAC
		/// of its own so the devices in the shared DB stay apart; the serial number is "SN" plus
		/// the MAC.
		/// </summary>
		string AddDevice(string mac)
		{
			Device added;
			int result;
			// Asserting success here makes a failed add stop the calling test before added is
			// read.
			Assert.Equal(Ok, c.SetDeviceInformation(false, new Device { DeviceId = "0", Mac = mac, Ip = "127.0.0.9", ModelName = "LX-1", Sn = "SN" + mac, UserInputData = new UserInputData() }, out added, out result));
			return added.DeviceId;
		}

		[Fact]
		public void AlertsAndSubscriptions()
		{
			int result;
			AlertData added;
			Assert.Equal(Ok, c.SetAlert(new AlertData { AlertId = "0", AlertName = "toner", AlertType = 1, Mail = new AlertMail { Address = "a@example.org", Subject = "s", Body = "b" } }, out added, out result));
			GroupService groups;
			Group group;
			Assert.Equal(Ok, c.SetGroup(new Group { GroupId = "0", GroupName = "alert group", ParentId = "0" }, out group, out result));
			// Subscribes the new group to the alert by the ids the service returned for both of
			// them.
			Assert.Equal(Ok, c.ReplaceAlertSubscriberGroup(added.AlertId, new[] { new GroupID { GroupId = group.GroupId } }, out result));
			AlertService alerts;
			Assert.Equal(Ok, c.GetAlertList(out alerts, out result));
			// The alert is looked up by its id, so alerts that other tests leave behind do not
			// affect the check.
			Assert.Equal("a@example.org", alerts.AlertList.Single(a => a.AlertId == added.AlertId).Mail.Address);
			Assert.Equal(Ok, c.GetAlertSubscriberGroupList(added.AlertId, out alerts, out result));
			Assert.Equal(group.GroupId, alerts.SubscriberGroupList.Single().GroupId);
			Assert.Equal(Ok, c.DeleteAlert(added.AlertId, out result));
			// Only the call's success is checked; the log list may be empty on a fresh DB.
			Assert.Equal(Ok, c.GetAlertLogList(out alerts, out result));
			// unknown log id: the service answers 404 (DataNotFound)
			Assert.Equal(ResultCode.EDAC_STATUS_ERROR_RESOURCE_NOT_FOUND, c.GetAlertLog("9999", out alerts, out result));
		}

		[Fact]
		public void OptionSettingsAndViews()
		{
			int result;
			AppSettingService settings;
			Assert.Equal(Ok, c.GetOption(out settings, out result));
			OptionSettingInfo info = settings.SettingInfo;
			// The option record is saved under id "1" with one changed field, and a second
			// GetOption shows whether the value 7 was stored.
			info.Id = "1";
			info.Option.DeviceMenu.WaitTime = 7;
			OptionSettingInfo saved;
			Assert.Equal(Ok, c.SetOption(info, out saved, out result));
			Assert.Equal(Ok, c.GetOption(out settings, out result));
			Assert.Equal(7, settings.SettingInfo.Option.DeviceMenu.WaitTime);

			ViewData view;
			Assert.Equal(Ok, c.SetViewData(new ViewData { Id = "0", Name = "mine", Data = "<v/>" }, out view, out result));
			view.Data = "<v2/>";
			// Saving again with the returned id changes the same view; the Single check below
			// proves no second view named "mine" was added.
			Assert.Equal(Ok, c.SetViewData(view, out view, out result));
			Assert.Equal(Ok, c.GetViewDataList(out settings, out result));
			Assert.Equal("<v2/>", settings.ViewDataList.Single(v => v.Id == view.Id).Data);
			Assert.Equal(Ok, c.DeleteViewData(view.Id, out result));
			// The view is already gone, so a second delete of the same id must not succeed.
			Assert.NotEqual(Ok, c.DeleteViewData(view.Id, out result));
		}

		[Fact]
		public void ConfigTemplatesAndApplyLogs()
		{
			int result;
			ConfigTemplate template;
			// DataSaveFormat 1 matches the format used for the apply and detail logs below.
			Assert.Equal(Ok, c.SetConfigTemplate(new ConfigTemplate { TemplateId = "0", TemplateName = "t1", TemplateData = "<t/>", DataSaveFormat = 1 }, out template, out result));
			ConfigTemplate read;
			Assert.Equal(Ok, c.GetConfigTemplate(template.TemplateId, out read, out result));
			Assert.Equal("t1", read.TemplateName);
			int count;
			ConfigTemplate[] templates;
			Assert.Equal(Ok, c.GetConfigTemplateList(out count, out templates, out result));
			Assert.Contains(templates, t => t.TemplateId == template.TemplateId);

			ApplyLog log;
			Assert.Equal(Ok, c.AddConfigApplyLog(new ApplyLog { LogId = "0", LogName = "apply", TemplateData = "<t/>", ApplyDeviceData = "<d/>", DataSaveFormatTemplate = 1, DataSaveFormatApplyDevice = 1 }, out log, out result));
			ApplyDetailLog detail;
			// The detail log is linked to its parent through log.LogId, which is why
			// GetConfigApplyDetailLogList by that id returns exactly this one entry.
			Assert.Equal(Ok, c.AddConfigApplyDetailLog(new ApplyDetailLog { DetailLogId = "0", LogId = log.LogId, Mac = "002600000009", DetailLogData = "<x/>", DataSaveFormat = 1, Sn = "SN9" }, out detail, out result));
			ConfigService logs;
			Assert.Equal(Ok, c.GetConfigApplyDetailLogList(log.LogId, out logs, out result));
			Assert.Equal("SN9", logs.ApplyDetailLogList.Single().Sn);
			Assert.Equal(Ok, c.GetConfigApplyLogList(out logs, out result));
			Assert.Contains(logs.ApplyLogList, l => l.LogName == "apply");
			// The apply log is deleted first and the template last; after that, reading the
			// template returns RESOURCE_NOT_FOUND.
			Assert.Equal(Ok, c.DeleteConfigApplyLog(log.LogId, out result));
			Assert.Equal(Ok, c.DeleteConfigTemplate(template.TemplateId, out result));
			Assert.Equal(ResultCode.EDAC_STATUS_ERROR_RESOURCE_NOT_FOUND, c.GetConfigTemplate(template.TemplateId, out read, out result));
		}

		[Fact]
		public void GroupsAndMembers()
		{
			int result;
			// Two devices with their own MACs, so group membership can be traced device by device.
			string d1 = AddDevice("002600000001"), d2 = AddDevice("002600000002");
			Group group;
			Assert.Equal(Ok, c.SetGroup(new Group { GroupId = "0", GroupName = "floor 1", ParentId = "0" }, out group, out result));
			// Replace sets the members to {d1}, Add makes them {d1, d2}, and Delete removes d1, so
			// only d2 should remain.
			Assert.Equal(Ok, c.ReplaceGroupDeviceList(group.GroupId, new[] { new DeviceID { DeviceId = d1 } }, out result));
			Assert.Equal(Ok, c.AddGroupDeviceList(group.GroupId, new[] { new DeviceID { DeviceId = d2 } }, out result));
			Assert.Equal(Ok, c.DeleteGroupDeviceList(group.GroupId, new[] { new DeviceID { DeviceId = d1 } }, out result));
			DeviceService devices;
			Assert.Equal(Ok, c.GetDeviceList(group.GroupId, out devices, out result));
			Assert.Equal(new[] { d2 }, devices.DeviceList.Select(d => d.DeviceId).ToArray());
			GroupService groups;
			Assert.Equal(Ok, c.GetGroupList(out groups, out result));
			Assert.Contains(groups.GroupList, g => g.GroupName == "floor 1");
			Assert.Equal(Ok, c.DeleteGroup(group.GroupId, out result));
			// After the group is deleted, asking for its device list gives RESOURCE_NOT_FOUND
			// instead of an empty list.
			Assert.Equal(ResultCode.EDAC_STATUS_ERROR_RESOURCE_NOT_FOUND, c.GetDeviceList(group.GroupId, out devices, out result));
		}

		[Fact]
		public void DevicesAndPasswords()
		{
			int result;
			string id = AddDevice("002600000003");
			DeviceService devices;
			Assert.Equal(Ok, c.GetDeviceDetail(id, out devices, out result));
			Assert.Equal("002600000003", devices.DeviceList.Single().Mac);
			// The bulk detail call with one id must return exactly one device.
			Assert.Equal(Ok, c.GetDevicesDetail(new[] { new DeviceID { DeviceId = id } }, out devices, out result));
			Assert.Single(devices.DeviceList);

			// Passwords are keyed by MAC; "002600000004" belongs to no device and is still stored.
			Assert.Equal(Ok, c.SetDevicePassword(new[] { new DeviceParam { Mac = "002600000003", Param = "pw", Use = DeviceParamUseFlag.Use }, new DeviceParam { Mac = "002600000004", Param = "pw4", Use = DeviceParamUseFlag.Use } }, out result));
			DeviceParam[] passwords;
			Assert.Equal(Ok, c.GetDevicePassword("002600000003", out passwords, out result));
			Assert.Equal("pw", passwords.Single().Param);
			Assert.Equal(Ok, c.DeleteDevicePassword(new[] { new MacAddr { Mac = "002600000003" } }, out result));
			// A null MAC lists all passwords. Only this test sets passwords, so after the delete
			// above only "002600000004" remains.
			Assert.Equal(Ok, c.GetDevicePassword(null, out passwords, out result));
			Assert.Equal(new[] { "002600000004" }, passwords.Select(p => p.Mac).ToArray());
			// A null list deletes all stored passwords, which the next read confirms as an empty
			// array.
			Assert.Equal(Ok, c.DeleteDevicePassword(null, out result));
			Assert.Equal(Ok, c.GetDevicePassword(null, out passwords, out result));
			Assert.Empty(passwords);

			Assert.Equal(Ok, c.GetCollectionStatus(out devices, out result));
			// A random GUID names no collection job, so the status lookup answers
			// RESOURCE_NOT_FOUND.
			Assert.Equal(ResultCode.EDAC_STATUS_ERROR_RESOURCE_NOT_FOUND, c.GetDeviceCollectionStatus(Guid.NewGuid().ToString(), out devices, out result));
			// Marks the device as deleted; "9999" below is an id that was never issued.
			Assert.Equal(Ok, c.SetDeviceDeletedFlag(true, new[] { new DeviceID { DeviceId = id } }, out result));
			Assert.Equal(ResultCode.EDAC_STATUS_ERROR_RESOURCE_NOT_FOUND, c.GetDeviceDetail("9999", out devices, out result));
		}

		[Fact]
		public void ReportFormatsSchedulesAndArchives()
		{
			int result;
			ReportFormat format;
			// The format has one device item ("IP", order 1) and an empty collected-item array,
			// and the read-back checks that single item.
			Assert.Equal(Ok, c.SetReportFormat(new ReportFormat { FormatId = "0", ReportCondition = ReportConditionCode.DeviceUsage, FileFormat = "CSV", DeviceItems = new[] { new DeviceItem { item = "IP", Order = 1 } }, CollectedItems = new CollectedItem[0] }, out format, out result));
			ReportService reports;
			Assert.Equal(Ok, c.GetReportFormat(format.FormatId, out reports, out result));
			Assert.Equal("IP", reports.ReportFormatList.Single().DeviceItems.Single().item);
			Schedule schedule;
			Assert.Equal(Ok, c.SetReportSchedule(new Schedule { ScheduleId = "0", FormatId = format.FormatId, ReportName = "daily", RecurrenceType = 2, Mail = new ReportMail { Address = "r@example.org", Subject = "r" }, GroupIdList = new GroupId[0], StartDate = new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc) }, out schedule, out result));
			// A schedule is addressed by its format id and its schedule id together.
			Assert.Equal(Ok, c.GetReportSchedule(format.FormatId, schedule.ScheduleId, out reports, out result));
			Assert.Equal("daily", reports.ScheduleInfo.ReportName);
			Assert.Equal(Ok, c.GetReportFormatList(out reports, out result));
			Assert.Contains(reports.ReportFormatIdList, f => f.FormatId == format.FormatId);
			// The schedule is deleted before its format; the format then answers
			// RESOURCE_NOT_FOUND.
			Assert.Equal(Ok, c.DeleteReportSchedule(format.FormatId, schedule.ScheduleId, out result));
			Assert.Equal(Ok, c.GetArchiveReportList(out reports, out result));
			Assert.Equal(Ok, c.DeleteReportFormat(format.FormatId, out result));
			Assert.Equal(ResultCode.EDAC_STATUS_ERROR_RESOURCE_NOT_FOUND, c.GetReportFormat(format.FormatId, out reports, out result));
			Assert.Equal(ResultCode.EDAC_STATUS_ERROR_RESOURCE_NOT_FOUND, c.DeleteArchiveReport("9999", out result));
			// The Scheduler is disabled here, so a resend is refused (406 IllegalOperation).
			Assert.Equal(ResultCode.EDAC_STATUS_ERROR_UNKNOWN, c.SendArchiveReportMail(new ReportArchiveMail { ReportArchiveList = new[] { new ReportArchiveId { Id = "9999" } }, Mail = "r@example.org", Subject = "r" }, out result));
		}

		[Fact]
		public void FirmwareSchedulesGdprPollingAndDataCollect()
		{
			int result;
			FirmwareService firmware;
			// Only success is checked; the schedule list may be empty on a fresh DB.
			Assert.Equal(Ok, c.GetFirmwareScheduleList(out firmware, out result));
			// Unknown job GUIDs give RESOURCE_NOT_FOUND for both the firmware and the GDPR
			// replacing status.
			Assert.Equal(ResultCode.EDAC_STATUS_ERROR_RESOURCE_NOT_FOUND, c.GetSetFirmwareScheduleStatus(Guid.NewGuid().ToString(), out firmware, out result));

			GdprSpecifiedDataContainer gdpr;
			Assert.Equal(Ok, c.GetJobLogSpecifiedDataList("1", out gdpr, out result));
			GdprReplacingProcessStatusContainer replacing;
			Assert.Equal(ResultCode.EDAC_STATUS_ERROR_RESOURCE_NOT_FOUND, c.GetReplacingJobLogStatus(Guid.NewGuid().ToString(), out replacing, out result));

			string id = AddDevice("002600000005");
			PollingService polling;
			// The batch holds a real device asking for its MAC item and the never-issued id "9999"
			// with no items, and the results come back in the same order.
			Assert.Equal(Ok, c.GetDevicesAnyInfo(new[] { new DevicePollingInfo { DeviceId = id, DeviceDetailList = new[] { new Mivolix.EDAdmin.ComLib.Dto.Device.DeviceDetail { ItemName = "MAC" } } }, new DevicePollingInfo { DeviceId = "9999", DeviceDetailList = new Mivolix.EDAdmin.ComLib.Dto.Device.DeviceDetail[0] } }, out polling, out result));
			// The first entry has every item it asked for, and the MAC value matches what
			// AddDevice stored.
			Assert.Equal(DeviceDetailListStatus.HasAllDeviceDetail, polling.DevicePollingInfoList[0].DeviceDetailListStatus);
			Assert.Equal("002600000005", polling.DevicePollingInfoList[0].DeviceDetailList[0].ItemValue);
			// The unknown id is reported with NoDeviceID in its entry, while the call as a whole
			// still succeeds.
			Assert.Equal(DeviceDetailListStatus.NoDeviceID, polling.DevicePollingInfoList[1].DeviceDetailListStatus);

			DataCollectService collect;
			Assert.Equal(Ok, c.GetReportDeviceInfo(ReportConditionCode.DeviceUsage, out collect, out result));
			// An unknown collect job GUID gives RESOURCE_NOT_FOUND.
			Assert.Equal(ResultCode.EDAC_STATUS_ERROR_RESOURCE_NOT_FOUND, c.GetReportCollectStatus(Guid.NewGuid().ToString(), out collect, out result));
		}

		[Fact]
		public void NoServerGivesConnectError()
		{
			// Takes a free port and releases it, so nothing should be listening there when the
			// client connects.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			uint port = (uint)((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			var connection = new EDAConnection();
			connection.Initialize(new ConnectInfo { ServerName = "127.0.0.1", PortNum = port, RecvTimeout = 5000 });
			GroupService groups;
			int result;
			// The failure to connect is reported as SERVER_CONNECT and not as a timeout or a
			// not-found code.
			Assert.Equal(ResultCode.EDAC_STATUS_ERROR_SERVER_CONNECT, connection.GetGroupList(out groups, out result));
		}
	}
}
