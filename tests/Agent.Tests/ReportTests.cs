using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Mivolix.DeviceAdmin.Agent;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using Dto = Mivolix.EDAdmin.ComLib.Dto.Report;
using Mivolix.EDAdmin.ComLib.IF;
using netDumbster.smtp;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Report;
using Xunit;

namespace Agent.Tests
{
	public class ReportTests
	{
		public ReportTests()
		{
			// A fresh lower-case DB folder per test class instance; the agent reads it from appSettings.
			var dir = Path.Combine(Path.GetTempPath(), "reporttests" + Guid.NewGuid().ToString("N")).ToLowerInvariant();
			Directory.CreateDirectory(dir);
			var map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
			var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
			config.AppSettings.Settings.Remove("DatabaseDirectory");
			config.AppSettings.Settings.Add("DatabaseDirectory", dir);
			config.Save();
			ConfigurationManager.RefreshSection("appSettings");
			DBValidator.Validate();
			DBAccessProcedure.DeleteInsertAppSetting(new Mivolix.EDAdmin.ComLib.Dto.Option.OptionSettings());
		}

		private static ManualReportParameter Param()
		{
			return new ManualReportParameter { ReportName = "r", ReportPeriod = ReportPeriodKind.Daily, IsDateRangeFromGenerationDay = true, DateRangePrevious = 7, DateRangePreviousUnit = CalendarUnits.Days };
		}

		private static ReportFormatContainer Format(DataCollectKind kind, params ReportCollectItem[] items)
		{
			return new ReportFormatContainer { ReportFormat = new ReportFormat { ReportCondition = (int)kind, FileFormat = "CSV" }, ReportCollectItemList = new List<ReportCollectItem>(items) };
		}

		private static JobLogReportDataHistory Job(string department, string kind, string color, string sided, string paperSize, int num)
		{
			var job = new JobLogReportDataHistory { Department = department, JobType = kind, PrintNumSurfaces = "", CopyNumSurfaces = "", ScanNumSurfaces = "", FaxReceiveNumSurfaces = "" };
			if (kind == "Print")
			{
				job.PrintColor = color; job.PrintTwoSided = sided; job.PrintPaperSize = paperSize; job.PrintNumSurfaces = num.ToString();
			}
			else
			{
				job.CopyColor = color; job.CopyTwoSided = sided; job.CopyPaperSize = paperSize; job.CopyNumSurfaces = num.ToString();
			}
			return job;
		}

		/// <summary>Usage per user: one CSV line per user and department with the counters in column order.</summary>
		[Fact]
		public void UserUsageCsvHasOneLinePerUser()
		{
			var builder = new UserUsageBuilder(Param(), Format(DataCollectKind.UserUsage), false);
			builder.SetData(new List<JobLogReportDataUserUsage> { new JobLogReportDataUserUsage { UserId = "alice", Department = "Sales", TotalNum = 7, PrintOneSidedColorNum = 5, ScanNum = 2 } }, new List<JobLogReportDataHistory>());

			var csv = builder.CreateCsv(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			Assert.Contains("#FormatVersion:1.0", csv);
			Assert.Contains("\"alice\",\"Sales\",\"7\",\"5\",\"0\",\"0\",\"0\",\"0\",\"0\",\"0\",\"0\",\"0\",\"2\",\"0\"", csv);
		}

		/// <summary>Usage per department: the paper-size block counts only the job-log rows of that size and kind.</summary>
		[Fact]
		public void DepartmentUsageCsvCountsPerPaperSize()
		{
			var builder = new DepartmentUsageBuilder(Param(), Format(DataCollectKind.DepartmentUsage), false);
			var a4 = Mivolix.DeviceAdmin.Agent.Utils.Converter.JoblogCollectConverter.PaperSizeDbNumToResource(2, DBAccessProcedure.GetAppSetting());
			builder.SetData(new List<JobLogReportDataDepartmentUsage> { new JobLogReportDataDepartmentUsage { Department = "Sales", TotalNum = 9, PrintTwoSidedMonoNum = 4, CopyOneSidedColorNum = 5 } },
				new List<JobLogReportDataHistory> { Job("Sales", "Print", "Mono", "TwoSided", a4, 4), Job("Sales", "Copy", "Color", "OneSided", a4, 5) });

			var line = Array.Find(builder.CreateCsv(ReportCreateParameter.GetParameter(JobTypes.Reporting)).Split('\n'), x => x.StartsWith("\"Sales\""));

			var cells = line.TrimEnd('\r').Split(',');
			Assert.Equal(109, cells.Length);
			Assert.Equal("\"9\"", cells[1]);
			// block of paper size 2 starts at column 25: total, then print one/two colour, one/two mono, copy one colour
			Assert.Equal(new[] { "\"9\"", "\"0\"", "\"0\"", "\"0\"", "\"4\"", "\"5\"" }, new ArraySegment<string>(cells, 25, 6));
			Assert.Equal("\"0\"", cells[13]);
		}

		/// <summary>Accessory inventory: one CSV line per device with its items.</summary>
		[Fact]
		public void AccessaryInventoryCsvHasDeviceLines()
		{
			var builder = new AccessaryInventoryBuilder(Param(), Format(DataCollectKind.AccessaryInventory, new ReportCollectItem { CollectItem = "DES", ItemType = 1 }, new ReportCollectItem { CollectItem = "SN", ItemType = 1 }), false);
			var device = new Device { Id = 1, Modelname = "PX-100", Sn = "SN0001", Ip = "127.0.0.1", Mac = "00:11:22:33:44:55" };
			builder.SetData(new List<ReportDataContainer> { new ReportDataContainer { GroupName = "Root", DeviceCollectData = new List<DeviceCollectDataContainer> { new DeviceCollectDataContainer { Device = device, CollectData = new Dictionary<string, string>() } } } }, ReportCreateParameter.GetParameter(JobTypes.Reporting));

			var csv = builder.CreateCsv(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			Assert.Contains(",PX-100,SN0001", csv);
			Assert.Contains(" Root", csv);
		}

		/// <summary>Job log data: one CSV line per job.</summary>
		[Fact]
		public void JobLogCsvHasJobLines()
		{
			var builder = new JobLogDataBuilder(Param(), Format(DataCollectKind.JobLogData), false);
			var job = Job("Sales", "Print", "Mono", "OneSided", "A4", 3);
			job.UserId = "bob";
			builder.SetData(new List<JobLogReportDataHistory> { job });

			var csv = builder.CreateCsv(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			Assert.Contains("\"bob\",\"Sales\"", csv);
		}

		/// <summary>A cancel request stops the CSV with CancelOfCreatingReportException (CreateReport turns it into Canceled).</summary>
		[Fact]
		public void CancelStopsUserUsageCsv()
		{
			var builder = new UserUsageBuilder(Param(), Format(DataCollectKind.UserUsage), false);
			builder.SetData(new List<JobLogReportDataUserUsage> { new JobLogReportDataUserUsage { UserId = "alice", Department = "Sales" } }, new List<JobLogReportDataHistory>());
			var parameter = ReportCreateParameter.GetParameter(JobTypes.Reporting);
			parameter.Cancel();

			Assert.ThrowsAny<Exception>(() => builder.CreateCsv(parameter));
		}

		/// <summary>No data: the department usage PDF is still one page with the report header, readable by pdftotext.</summary>
		[Fact]
		public void DepartmentUsagePdfWithoutDataShowsHeader()
		{
			var builder = new DepartmentUsageBuilder(Param(), Format(DataCollectKind.DepartmentUsage), false);
			builder.SetData(new List<JobLogReportDataDepartmentUsage>(), new List<JobLogReportDataHistory>());
			builder.DataInfo.HeaderItem.GroupedByValue = "Root";

			var pdf = builder.CreatePdf(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			var path = Path.GetTempFileName();
			File.WriteAllBytes(path, Convert.FromBase64String(pdf));
			var info = new ProcessStartInfo("pdftotext", "\"" + path + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
			using (var process = Process.Start(info))
			{
				var text = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				Assert.Contains("Report", text);
				Assert.Contains("Root", text);
			}
			File.Delete(path);
		}
	}

	/// <summary>
	/// Runs the agent as its service does (AgentService.OnStart: REST services, scheduler) in an
	/// AppDomain over its own App.config with a free port, a fresh lower-case DB folder, a device
	/// file and a netDumbster SMTP server on 127.0.0.1; the reports go through 006's EDAConnection.
	/// </summary>
	public sealed class ReportAgent : IDisposable
	{
		readonly AppDomain domain;

		public ReportAgent()
		{
			string baseDir = AppDomain.CurrentDomain.BaseDirectory;
			Directory = Path.Combine(Path.GetTempPath(), "reportagent" + Guid.NewGuid().ToString("N")).ToLowerInvariant();
			System.IO.Directory.CreateDirectory(Directory);
			Port = FreePort();
			string config = Path.Combine(Directory, "EDAAgent.exe.config");
			File.WriteAllText(config, File.ReadAllText(Path.Combine(baseDir, "EDAAgent.exe.config")).Replace(":64100/", ":" + Port + "/")
				.Replace("key=\"ReportStoreLocation\" value=\"\"", "key=\"ReportStoreLocation\" value=\"" + Path.Combine(Directory, "store") + "\""));
			domain = AppDomain.CreateDomain("reportagent", null, new AppDomainSetup { ApplicationBase = baseDir, ConfigurationFile = config });
			domain.SetData("dir", Directory);
			domain.SetData("port", Port);
			Run(nameof(ReportRunTests.StartBody));
		}

		public string Directory { get; private set; }

		public int Port { get; private set; }

		public static int FreePort()
		{
			var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			listener.Start();
			int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>Calls a static method of ReportRunTests in the agent's domain.</summary>
		public void Run(string method)
		{
			domain.SetData("method", method);
			domain.DoCallBack(Invoke);
			var error = (string)domain.GetData("error");
			if (error != null) throw new Exception(error);
		}

		static void Invoke()
		{
			AppDomain.CurrentDomain.SetData("error", null);
			try
			{
				typeof(ReportRunTests).GetMethod((string)AppDomain.CurrentDomain.GetData("method"), BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).Invoke(null, null);
			}
			catch (TargetInvocationException e)
			{
				AppDomain.CurrentDomain.SetData("error", e.InnerException.ToString());
			}
		}

		public void Dispose()
		{
			Run(nameof(ReportRunTests.StopBody));
			AppDomain.Unload(domain);
		}
	}

	public class ReportRunTests : IClassFixture<ReportAgent>
	{
		readonly ReportAgent agent;
		static AgentService service;
		static SimpleSmtpServer smtp;
		static EDAConnection connection;

		const string Printers = "[printer]\nip = 127.0.0.2\nmac = 00:26:AB:00:00:01\nserial = NWSN000001\nmodel = Mivolix LX-4200\nfirmware = 1.02\nready = true\ndevicetype = MivolixLasers\nipsetting = static\nprop.MF = Mivolix\nprop.TPP = {0}\nprop.MPP = {1}\n"
			+ "[printer]\nip = 127.0.0.3\nmac = 00:26:AB:00:00:02\nserial = NWSN000002\nmodel = Mivolix LX-5200\nfirmware = 1.10\nready = true\ndevicetype = MivolixLasers\nipsetting = static\nprop.MF = Mivolix\nprop.TPP = 300\nprop.MPP = 200\n";

		public ReportRunTests(ReportAgent agent)
		{
			this.agent = agent;
		}

		internal static void StartBody()
		{
			string dir = (string)AppDomain.CurrentDomain.GetData("dir");
			Environment.SetEnvironmentVariable("MIVOLIX_DEVICE_FILE", Path.Combine(dir, "devices.ini"));
			File.WriteAllText(Path.Combine(dir, "devices.ini"), string.Format(Printers, 1000, 600));
			DBAccessCore.SetDatabaseDirectory(dir);
			smtp = SimpleSmtpServer.Start(ReportAgent.FreePort());
			service = new AgentService();
			typeof(AgentService).GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new object[] { new string[0] });
			OptionSettings options = AppSettingAccessor.GetInstance().Load();
			options.DiscoverSetting.DiscoverByIPAddressRange = 1;
			options.DiscoverSetting.IPAddrRanges = new[] { new IPAddressSet("127.0.0.2", "127.0.0.3", 1) };
			options.SMTPSetting.SMTPHostName = "127.0.0.1";
			options.SMTPSetting.SMTPPortNumber = smtp.Configuration.Port;
			options.SMTPSetting.SourceMailAddress = "agent@example.test";
			options.SMTPSetting.AttachedMaxSize = 10 * 1024 * 1024;
			// The date and language settings the client stores (CreateReport formats with them).
			options.Forms.Language = "en-US";
			options.Forms.DateTimeCultureName = "en-US";
			options.Forms.CalendarName = "System.Globalization.GregorianCalendar";
			options.Forms.CalendarType = "Localized";
			options.Forms.ShortDatePattern = "yyyy/MM/dd";
			options.Forms.ShortTimePattern = "HH:mm";
			options.Forms.DateSeparator = "/";
			options.Forms.AMDesignator = "AM";
			options.Forms.PMDesignator = "PM";
			AppSettingAccessor.GetInstance().Save(options);
			connection = new EDAConnection();
			connection.Initialize(new ConnectInfo { ServerName = "127.0.0.1", PortNum = (uint)(int)AppDomain.CurrentDomain.GetData("port"), RecvTimeout = 30000 });
			Run(DeviceDiscoveryParameter.GetParameter(JobTypes.AllDeviceDiscovery));
			GroupId = DBAccessProcedure.AddGroup(new Group { Name = "Office" });
			DBAccessProcedure.AddGroupMember(DBAccessProcedure.GetDevice(DBAccessProcedure.ALL_ID).Select(d => new GroupMember { GroupId = GroupId, DeviceId = d.Id }).ToList());
		}

		static long GroupId;

		internal static void StopBody()
		{
			typeof(AgentService).GetMethod("OnStop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, null);
			smtp.Stop();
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

		[Fact]
		public void Explore()
		{
			agent.Run(nameof(ExploreBody));
		}

		static void ExploreBody()
		{
			for (long g = 0; g < 4; g++) foreach (var x in DBAccessProcedure.GetGroup(g)) Console.WriteLine("group {0} {1} {2} members {3}", x.Id, x.Name, x.ParentId, DBAccessProcedure.GetReportGroupMemberDevice(x.Id).Count);
			Run(ReportDataCollectParameter.GetParameter(JobTypes.ReportDataCollectingForDeviceUsage));
			File.WriteAllText(Environment.GetEnvironmentVariable("MIVOLIX_DEVICE_FILE"), string.Format(Printers, 1500, 900));
			Run(ReportDataCollectParameter.GetParameter(JobTypes.ReportDataCollectingForDeviceUsage));
			var format = new Mivolix.DeviceAdmin.Agent.DTO.ReportFormat { FormatId = "0", ReportCondition = (int)DataCollectKind.DeviceUsage, FileFormat = "2", SortKey1 = "", OrderBy1 = "ASC", SortKey2 = "", OrderBy2 = "ASC",
				DeviceItems = new List<Mivolix.DeviceAdmin.Agent.DTO.DeviceItem> { new Mivolix.DeviceAdmin.Agent.DTO.DeviceItem { Item = "DES", Order = 1 }, new Mivolix.DeviceAdmin.Agent.DTO.DeviceItem { Item = "SN", Order = 2 } },
				CollectedItems = new List<Mivolix.DeviceAdmin.Agent.DTO.CollectedItem> { new Mivolix.DeviceAdmin.Agent.DTO.CollectedItem { Item = "TPP", Order = 1 }, new Mivolix.DeviceAdmin.Agent.DTO.CollectedItem { Item = "MPP", Order = 2 } } };
			long formatId = DBAccessProcedure.AddReportFormatCollection(Mivolix.DeviceAdmin.Agent.Utils.Converter.ReportServiceDTOConverter.FromReportFormat(format));
			var parameter = ReportCreateParameter.GetParameter(JobTypes.Reporting);
			parameter.Manual = Mivolix.DeviceAdmin.Agent.Utils.Converter.ReportServiceDTOConverter.FromManualReportParameter(new Mivolix.DeviceAdmin.Agent.DTO.ManualReportParameter { FormatId = formatId.ToString(), ReportName = "usage", Subscrivers = new List<Mivolix.DeviceAdmin.Agent.DTO.GroupIdParts> { new Mivolix.DeviceAdmin.Agent.DTO.GroupIdParts { GroupId = GroupId.ToString() } },
				NotifyType = NotifyTypes.EmailAndArchive, MailAddress = "admin@example.test", MailSubject = "usage report", ReportPeriod = ReportPeriodKind.Daily, IsTimeRangeWholeDay = true, DateRangePrevious = 1, DateRangePreviousUnit = 0, IsDateRangeFromGenerationDay = true });
			var done = Run(parameter);
			Console.WriteLine("run {0}", done.RunState);
			Console.WriteLine("mails {0}", smtp.ReceivedEmailCount);
			foreach (var m in smtp.ReceivedEmail) Console.WriteLine(m.Data.Substring(0, Math.Min(2000, m.Data.Length)));
			foreach (var a in DBAccessProcedure.GetReportArchiveAll()) Console.WriteLine("archive {0} {1} {2} csv:{3}", a.Id, a.FileName, a.HasArchive, a.Csv);
		}
	}
}
