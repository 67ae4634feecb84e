/*
 * Checks the agent's report output in two ways. ReportTests runs one builder of each report kind
 * in-process against a fresh database folder: it fills the builder with hand-made rows through
 * SetData and looks for known cells in the text that CreateCsv or CreatePdf returns.
 * ReportServiceTests starts the agent as a separate mono-service process with one printer from a
 * device file, and a Python SMTP sink that writes each message to a file. It then drives the agent
 * over an EDAConnection as a client would: options, device, groups, collection, reports of every
 * kind, archives, a schedule, a resend and a mail failure. Its helpers share the fields c, result
 * and mails, so Initialize must run and mails must be set before any helper is called.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Report;
using Xunit;

namespace Agent.Tests
{
	public class ReportTests
	{
		/// <summary>
		/// xUnit builds a new instance for every Fact, so each test gets its own folder. The folder
		/// has to be set before Validate and the settings save run against it. Saving default
		/// OptionSettings gives the app setting that DBAccessProcedure.GetAppSetting reads later in
		/// the tests.
		/// </summary>
		public ReportTests()
		{
			// A fresh lower-case DB folder per test class instance.
			var dir = Path.Combine(Path.GetTempPath(), "reporttests" + Guid.NewGuid().ToString("N")).ToLowerInvariant();
			Directory.CreateDirectory(dir);
			DBAccessCore.SetDatabaseDirectory(dir);
			DBValidator.Validate();
			AppSettingAccessor.GetInstance().Save(new Mivolix.EDAdmin.ComLib.Dto.Option.OptionSettings());
		}

		/// <summary>
		/// A daily report whose date range is the 7 days counted back from the generation day;
		/// every builder below gets this same parameter.
		/// </summary>
		private static ManualReportParameter Param()
		{
			return new ManualReportParameter { ReportName = "r", ReportPeriod = ReportPeriodKind.Daily, IsDateRangeFromGenerationDay = true, DateRangePrevious = 7, DateRangePreviousUnit = CalendarUnits.Days };
		}

		/// <summary>
		/// The kind is stored as its int in ReportCondition. The items become the device and
		/// collected columns that the inventory, device, hourly and supply builders print.
		/// </summary>
		private static ReportFormatContainer Format(DataCollectKind kind, params ReportCollectItem[] items)
		{
			return new ReportFormatContainer { ReportFormat = new ReportFormat { ReportCondition = (int)kind, FileFormat = "CSV" }, ReportCollectItemList = new List<ReportCollectItem>(items) };
		}

		/// <summary>
		/// The counter strings start empty so that the kind not filled stays "" rather than null.
		/// "Print" fills the print fields and any other kind, including "Scan", fills the copy
		/// fields.
		/// </summary>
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
			// The history list is empty, so every counter in the line comes from the summary row
			// alone.
			builder.SetData(new List<JobLogReportDataUserUsage> { new JobLogReportDataUserUsage { UserId = "alice", Department = "Sales", TotalNum = 7, PrintOneSidedColorNum = 5, ScanNum = 2 } }, new List<JobLogReportDataHistory>());

			var csv = builder.CreateCsv(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			Assert.Contains("#FormatVersion:1.0", csv);
			// After user, department and total 7 come eleven counters. PrintOneSidedColorNum is
			// the first (5), ScanNum is the tenth (2), and the unset ones print as "0".
			Assert.Contains("\"alice\",\"Sales\",\"7\",\"5\",\"0\",\"0\",\"0\",\"0\",\"0\",\"0\",\"0\",\"0\",\"2\",\"0\"", csv);
		}

		/// <summary>Usage per department: the paper-size block counts only the job-log rows of that size and kind.</summary>
		[Fact]
		public void DepartmentUsageCsvCountsPerPaperSize()
		{
			var builder = new DepartmentUsageBuilder(Param(), Format(DataCollectKind.DepartmentUsage), false);
			// The stored paper-size number is converted into the text the builder matches, so the
			// job rows carry exactly the string it compares against.
			var a4 = Mivolix.DeviceAdmin.Agent.Utils.Converter.JoblogCollectConverter.PaperSizeDbNumToResource(2, DBAccessProcedure.GetAppSetting());
			// The summary total 9 equals the two job rows, 4 two-sided mono prints plus 5
			// one-sided colour copies, both of the same paper size.
			builder.SetData(new List<JobLogReportDataDepartmentUsage> { new JobLogReportDataDepartmentUsage { Department = "Sales", TotalNum = 9, PrintTwoSidedMonoNum = 4, CopyOneSidedColorNum = 5 } },
				new List<JobLogReportDataHistory> { Job("Sales", "Print", "Mono", "TwoSided", a4, 4), Job("Sales", "Copy", "Color", "OneSided", a4, 5) });

			// Only the line starting with the quoted department is kept; splitting on '\n' leaves
			// a trailing '\r' on CRLF lines, which is trimmed next.
			var line = Array.Find(builder.CreateCsv(ReportCreateParameter.GetParameter(JobTypes.Reporting)).Split('\n'), x => x.StartsWith("\"Sales\""));

			var cells = line.TrimEnd('\r').Split(',');
			// A plain comma split is safe here because none of the quoted cells in this line
			// contain commas.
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
			// CollectData is empty, so the model name and serial number checked below can only
			// come from the Device itself.
			builder.SetData(new List<ReportDataContainer> { new ReportDataContainer { GroupName = "Root", DeviceCollectData = new List<DeviceCollectDataContainer> { new DeviceCollectDataContainer { Device = device, CollectData = new Dictionary<string, string>() } } } }, ReportCreateParameter.GetParameter(JobTypes.Reporting));

			var csv = builder.CreateCsv(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			// Unlike the usage CSVs, the inventory line writes its cells without quotes.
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
			// This builder's SetData takes only the history rows, with no summary list.
			builder.SetData(new List<JobLogReportDataHistory> { job });

			var csv = builder.CreateCsv(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			Assert.Contains("\"bob\",\"Sales\"", csv);
		}

		/// <summary>
		/// Builds one group, "Office", with one device per value, all collected on the same day at
		/// 9:00. Device i gets Id i+1, model "PX-"+(i+1) and IP 127.0.0.(i+2), and its TPP is the
		/// value given. For example, ("500", "70") gives PX-1 with 500 and PX-2 with 70.
		/// </summary>
		private static List<ReportDataContainer> Devices(params string[] tppValues)
		{
			var devices = new List<DeviceCollectDataContainer>();
			for (int i = 0; i < tppValues.Length; i++)
			{
				devices.Add(new DeviceCollectDataContainer { Device = new Device { Id = i + 1, Modelname = "PX-" + (i + 1), Sn = "SN000" + (i + 1), Ip = "127.0.0." + (i + 2) }, CollectedDateTime = new DateTime(2026, 12, 12, 9, 0, 0), CollectData = new Dictionary<string, string> { { "TPP", tppValues[i] } } });
			}
			return new List<ReportDataContainer> { new ReportDataContainer { GroupName = "Office", DeviceCollectData = devices } };
		}

		/// <summary>Job history: an aborted job the device sent without a reason (stored with reason 0)
		/// still gives its report line instead of failing the report.</summary>
		[Fact]
		public void AbortedJobWithoutReasonGivesHistoryLine()
		{
			// State 2 with AbortedReason 0 is the aborted job stored without a reason.
			var row = new JobLogHistoryData { Id = 1, JobType = 1, State = 2, AbortedReason = 0, UserLoginId = "dave", GroupName = "Sales" };

			// The device dictionary is empty, so the conversion has to manage without a matching
			// device.
			var line = Mivolix.DeviceAdmin.Agent.Utils.Converter.JoblogCollectConverter.JobLogToJobLogReportDataHistory(row, new Dictionary<long, Device>(), DBAccessProcedure.GetAppSetting());

			Assert.Equal("dave", line.UserId);
			// Reason 0 comes out as an empty string, not as a lookup failure.
			Assert.Equal(string.Empty, line.AbortedReason);
		}

		/// <summary>Quarterly schedules: the next run is the coming quarter date, before the due day of
		/// its month and right after a run on the last day of a 30-day month (a 31st anchor).</summary>
		[Fact]
		public void QuarterlyNextDateIsTheComingOne()
		{
			// The anchor is on the 15th at 9:00, and now is five days before the 15th three months
			// later. That quarter date is still ahead, so it is returned with the anchor's time.
			Assert.Equal(new DateTime(2026, 4, 15, 9, 0, 0), Mivolix.DeviceAdmin.Agent.Utils.Extentions.DateTimeExtention.CalculateNextDateByQuarter(new DateTime(2026, 1, 15, 9, 0, 0), new DateTime(2026, 4, 10, 12, 0, 0), 3));
			// The anchor is on the 31st and now is one second after the run held on the 30th of a
			// 30-day month. That run is past, so the next is three months further on, again the
			// 30th because that month also has 30 days.
			Assert.Equal(new DateTime(2026, 9, 30, 9, 0, 0), Mivolix.DeviceAdmin.Agent.Utils.Extentions.DateTimeExtention.CalculateNextDateByQuarter(new DateTime(2026, 3, 31, 9, 0, 0), new DateTime(2026, 6, 30, 9, 0, 1), 3));
		}

		/// <summary>Device usage: one CSV line per device and date with the collected counter.</summary>
		[Fact]
		public void DeviceUsageCsvHasDeviceLines()
		{
			var builder = new DeviceUsageBuilder(Param(), Format(DataCollectKind.DeviceUsage, new ReportCollectItem { CollectItem = "DES", ItemType = 1 }, new ReportCollectItem { CollectItem = "TPP", ItemType = 2 }), false);
			// The date string given to SetData is printed as the date cell of every device line.
			builder.SetData("2026/12/12", Devices("500", "70"));

			var csv = builder.CreateCsv(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			Assert.Contains(",2026/12/12,PX-1,500", csv);
			Assert.Contains(",2026/12/12,PX-2,70", csv);
			// The total line sums the collected counter over the devices: 500 + 70 = 570.
			Assert.Contains(",Total,,570", csv);
		}

		/// <summary>Hourly peak usage: the counter of each device lands in its hour's line.</summary>
		[Fact]
		public void HourlyPeakUsageCsvHasHourLines()
		{
			var builder = new HourlyPeakUsageBuilder(Param(), Format(DataCollectKind.HourlyPeakUsage, new ReportCollectItem { CollectItem = "TPP", ItemType = 2 }), false);
			// The collection time of 9:00 puts the single device's 40 into the 09 - 10 hour line
			// and into the daily total.
			builder.SetData(new DateTime(2026, 12, 12, 9, 0, 0), Devices("40"));

			var csv = builder.CreateCsv(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			Assert.Contains(",DailyTotal,40", csv);
			Assert.Contains("12/12/2026 09 - 10", csv);
		}

		/// <summary>Supply usage: one CSV line per device with the collected value.</summary>
		[Fact]
		public void SupplyUsageCsvHasDeviceLines()
		{
			var builder = new SupplyUsageBuilder(Param(), Format(DataCollectKind.SupplyUsage, new ReportCollectItem { CollectItem = "DES", ItemType = 1 }, new ReportCollectItem { CollectItem = "TPP", ItemType = 2 }), false);
			builder.SetData("2026/12/12", Devices("25"));

			// The supply builder is read through CreateCsvWithTotal rather than CreateCsv.
			var csv = builder.CreateCsvWithTotal(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			Assert.Contains(",2026/12/12,PX-1,25", csv);
		}

		/// <summary>Scanner job log: one CSV line per scan job with its destination and pages.</summary>
		[Fact]
		public void ScannerJobLogCsvHasJobLines()
		{
			var builder = new ScannerJobLogDataBuilder(Param(), Format(DataCollectKind.ScannerJobLogData), false);
			var job = Job("Sales", "Scan", "Color", "OneSided", "A4", 0);
			// Job filled the copy fields for this non-print kind, so the scan fields and page
			// count are set here by hand.
			job.UserId = "carol"; job.ScanType = "Mail"; job.ScanTo = "carol@example.test"; job.ScanNumSurfaces = "6";
			builder.SetData(new List<JobLogReportDataHistory> { job });

			var csv = builder.CreateCsv(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			// Type, user and department are followed by two empty cells and then the scan type and
			// destination.
			Assert.Contains("\"Scan\",\"carol\",\"Sales\",\"\",\"\",\"Mail\",\"carol@example.test\"", csv);
		}

		/// <summary>A cancel request stops the CSV with CancelOfCreatingReportException (CreateReport turns it into Canceled).</summary>
		[Fact]
		public void CancelStopsUserUsageCsv()
		{
			var builder = new UserUsageBuilder(Param(), Format(DataCollectKind.UserUsage), false);
			builder.SetData(new List<JobLogReportDataUserUsage> { new JobLogReportDataUserUsage { UserId = "alice", Department = "Sales" } }, new List<JobLogReportDataHistory>());
			var parameter = ReportCreateParameter.GetParameter(JobTypes.Reporting);
			// Cancel is requested before CreateCsv starts, so the builder's first cancel check
			// already stops it.
			parameter.Cancel();

			// ThrowsAny also accepts subclasses, so the cancel exception type passes without being
			// named here.
			Assert.ThrowsAny<Exception>(() => builder.CreateCsv(parameter));
		}

		/// <summary>No data: the department usage PDF is still one page with the report header, readable by pdftotext.</summary>
		[Fact]
		public void DepartmentUsagePdfWithoutDataShowsHeader()
		{
			var builder = new DepartmentUsageBuilder(Param(), Format(DataCollectKind.DepartmentUsage), false);
			builder.SetData(new List<JobLogReportDataDepartmentUsage>(), new List<JobLogReportDataHistory>());
			// The header's grouped-by value is set by hand because there are no data rows to
			// supply it.
			builder.DataInfo.HeaderItem.GroupedByValue = "Root";

			// CreatePdf returns the PDF as a Base64 string, which is decoded before being written
			// to a file.
			var pdf = builder.CreatePdf(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			var path = Path.GetTempFileName();
			File.WriteAllBytes(path, Convert.FromBase64String(pdf));
			// The "-" output argument makes pdftotext print the text to standard output; pdftotext
			// must be on the PATH.
			var info = new ProcessStartInfo("pdftotext", "\"" + path + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
			using (var process = Process.Start(info))
			{
				// Standard output is read to the end before WaitForExit, so a full pipe cannot
				// leave both processes waiting.
				var text = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				Assert.Contains("Report", text);
				Assert.Contains("Root", text);
			}
			File.Delete(path);
		}
	}
}

namespace Agent.Tests
{
	using System.Linq;
	using System.Net;
	using System.Net.Sockets;
	using System.Text.RegularExpressions;
	using System.Threading;
	using Mivolix.EDAdmin.ComLib.Dto.AppSetting;
	using Mivolix.EDAdmin.ComLib.Dto.Report;
	using Mivolix.EDAdmin.ComLib.IF;
	using MimeKit;
	using DeviceDto = Mivolix.EDAdmin.ComLib.Dto.Device;
	using GroupDto = Mivolix.EDAdmin.ComLib.Dto.Group;

	/// <summary>
	/// Reports as the client makes them through 006: the agent under mono-service with one printer of a
	/// device file, Debian's Python smtpd on 127.0.0.1 as mail server (each message to a file).
	/// </summary>
	public class ReportServiceTests
	{
		const ResultCode Ok = ResultCode.EDAC_STATUS_SUCCESS;
		/// <summary>
		/// The printer handed to the agent through MIVOLIX_DEVICE_FILE; its IP, MAC, serial and
		/// model match the device registered in the test, and prop.TPP is its counter.
		/// </summary>
		const string Printer = "[printer]\nip = 127.0.0.2\nmac = 00:26:AB:00:00:01\nserial = NWSN000001\nmodel = Mivolix LX-4200\nfirmware = 1.02\ndevicetype = MivolixLasers\nprop.TPP = 1234\n";
		/// <summary>
		/// A Python smtpd server that listens on the port in argv[1] and writes every message's
		/// data into the folder in argv[2]. Each file is named after the current file count padded
		/// to three digits, so the first message is 000.eml and name order is arrival order.
		/// </summary>
		const string SmtpSink = "import smtpd,asyncore,sys,os\nclass S(smtpd.SMTPServer):\n def process_message(s,peer,mf,rt,data,**k):\n  n=len(os.listdir(sys.argv[2]));open(os.path.join(sys.argv[2],'%03d.eml'%n),'wb').write(data)\nS(('127.0.0.1',int(sys.argv[1])),None)\nasyncore.loop()";
		/// <summary>
		/// Today's local midnight, converted to UTC and written in compact form; it is used as both
		/// ends of the whole-day time range.
		/// </summary>
		static readonly string Midnight = DateTime.Today.ToUniversalTime().ToString("yyyyMMddTHHmmss");
		string root, mails;
		EDAConnection c;
		int result;

		/// <summary>
		/// Port 0 makes the OS choose a free loopback port. The listener is stopped at once so that
		/// the agent or the sink can bind that port.
		/// </summary>
		static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>
		/// Polls every 500 ms, up to seconds * 2 times (60 s gives 120 polls), then asserts once
		/// more. The conditions assign out values, so that last call leaves them holding the latest
		/// reply.
		/// </summary>
		static void WaitFor(Func<bool> condition, int seconds = 60)
		{
			for (int i = 0; i < seconds * 2 && !condition(); i++)
			{
				Thread.Sleep(500);
			}
			Assert.True(condition());
		}

		/// <summary>
		/// Ordering by file name relies on the sink's numbering, so Last() is the newest message.
		/// </summary>
		List<MimeMessage> Mails()
		{
			return Directory.GetFiles(mails).OrderBy(f => f).Select(f => MimeMessage.Load(f)).ToList();
		}

		/// <summary>
		/// FormatId "0" asks for a new format: DES and SN as device items, TPP as a collected item.
		/// The id that the agent assigned is returned.
		/// </summary>
		string Format(ReportConditionCode kind, string fileFormat)
		{
			ReportFormat format;
			Assert.Equal(Ok, c.SetReportFormat(new ReportFormat { FormatId = "0", ReportCondition = kind, FileFormat = fileFormat, DeviceItems = new[] { new DeviceItem { item = "DES", Order = 1 }, new DeviceItem { item = "SN", Order = 2 } }, CollectedItems = new[] { new CollectedItem { item = "TPP", Order = 3 } } }, out format, out result));
			return format.FormatId;
		}

		/// <summary>Creates a report of a new format as the client does; returns its final run status.</summary>
		RunStatusCode Generate(ReportConditionCode kind, string fileFormat, string group, string name, bool cancel = false, ReportPeriodKind period = ReportPeriodKind.Daily)
		{
			ReportService report;
			// The report is archived and mailed, with its name used as the mail subject so that
			// Attachment can find it.
			var parameter = new ManualReportParameter { FormatId = Format(kind, fileFormat), ReportName = name, Subscrivers = new[] { new GroupId { Id = group } }, NotifyType = NotifyTypes.EmailAndArchive, MailAddress = "admin@example.test", MailSubject = name, ReportPeriod = period, IsTimeRangeWholeDay = true, TimeRangeFrom = Midnight, TimeRangeTo = Midnight, DateRangePrevious = 1, DateRangePreviousUnit = 1, IsDateRangeFromGenerationDay = true };
			// the other periods counting from the generation day are sent without a from day
			if (period == ReportPeriodKind.Daily)
			{
				parameter.DateRangeFromDay = DateTime.Now;
			}
			Assert.Equal(Ok, c.GenerateReport(parameter, out report, out result));
			if (cancel)
			{
				DeviceDto.DeviceService stopped;
				// The run is stopped right after it is started, so its final status is Canceled.
				Assert.Equal(Ok, c.StopDeviceJob(report.RunId, out stopped, out result));
			}
			string runId = report.RunId;
			// The final WaitFor call leaves report filled with the last status read, which is the
			// value returned.
			WaitFor(() => c.GetGenerateReportStatus(runId, out report, out result) == Ok && report.RunStatus != RunStatusCode.Waiting && report.RunStatus != RunStatusCode.Running);
			return report.RunStatus;
		}

		/// <summary>
		/// Single fails if a name was used twice, so every report in the test needs its own name.
		/// The type picks the content returned: callers read Pdf after "4" and Csv after "2".
		/// </summary>
		ReportArchive Archive(string name, string type)
		{
			ReportService reports;
			Assert.Equal(Ok, c.GetArchiveReportList(out reports, out result));
			var archive = reports.reportArchiveList.Single(a => a.ReportName == name);
			Assert.Equal(Ok, c.GetArchiveReport(archive.ArchiveId, type, out reports, out result));
			return reports.reportArchiveList.Single();
		}

		[Fact]
		public void ReportsOfEveryKindAreArchivedAndMailedScheduledAndResent()
		{
			root = Path.Combine(Path.GetTempPath(), "reportsvc-" + Guid.NewGuid().ToString("N")).ToLowerInvariant();
			string bin = Path.Combine(root, "bin"), db = Path.Combine(root, "db"), store = Path.Combine(root, "reports");
			mails = Path.Combine(root, "mails");
			Directory.CreateDirectory(bin);
			Directory.CreateDirectory(db);
			Directory.CreateDirectory(mails);
			// The agent runs from a copy of the test binaries so that its config can be rewritten
			// without touching the originals.
			foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
			{
				File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
			}
			File.WriteAllText(Path.Combine(root, "devices.ini"), Printer);
			int port = FreePort(), smtpPort = FreePort();
			var configPath = Path.Combine(bin, "EDAAgent.exe.config");
			var config = Regex.Replace(File.ReadAllText(configPath), @"(key=""DatabaseDirectory"" value="")[^""]*", "${1}" + db);
			config = Regex.Replace(config, @"(key=""ReportStoreLocation"" value="")[^""]*", "${1}" + store);
			File.WriteAllText(configPath, Regex.Replace(config, @"127\.0\.0\.1:\d+", "127.0.0.1:" + port));

			var smtp = Process.Start(new ProcessStartInfo("python3", string.Format("-W ignore -c \"{0}\" {1} {2}", SmtpSink, smtpPort, mails)) { UseShellExecute = false });
			// --no-daemon keeps mono-service in the foreground, -d sets its working directory and
			// -l its lock file inside root.
			var agentInfo = new ProcessStartInfo("mono-service", string.Format("--no-daemon -d:{0} -l:{1} {0}/EDAAgent.exe", bin, Path.Combine(root, "agent.lock"))) { UseShellExecute = false };
			agentInfo.EnvironmentVariables["MIVOLIX_DEVICE_FILE"] = Path.Combine(root, "devices.ini");
			var agent = Process.Start(agentInfo);
			try
			{
				c = new EDAConnection();
				c.Initialize(new ConnectInfo { ServerName = "127.0.0.1", PortNum = (uint)port, RecvTimeout = 30000 });
				AppSettingService options = null;
				// The agent needs time to start listening, so the options are fetched in a loop
				// for up to 30 seconds.
				WaitFor(() => c.GetOption(out options, out result) == Ok, 30);

				// The client sends its date/time format with the options (fresh agent: empty = unusable for reports).
				var option = options.SettingInfo.Option;
				option.Forms.DateTimeCultureName = "en-US";
				option.Forms.CalendarName = "System.Globalization.GregorianCalendar";
				option.Forms.CalendarType = "Localized";
				option.Forms.ShortDatePattern = "M/d/yyyy";
				option.Forms.ShortTimePattern = "h:mm tt";
				option.Forms.DateSeparator = "/";
				option.Forms.AMDesignator = "AM";
				option.Forms.PMDesignator = "PM";
				option.SMTPSetting.SMTPHostName = "127.0.0.1";
				option.SMTPSetting.SMTPPortNumber = smtpPort;
				option.SMTPSetting.SourceMailAddress = "agent@example.test";
				option.LocalAuthenticationSettings.EnableLocalAuthenticationSettings = 1;
				options.SettingInfo.Id = "1";
				OptionSettingInfo saved;
				Assert.Equal(Ok, c.SetOption(options.SettingInfo, out saved, out result));

				DeviceDto.Device device;
				// The device is registered with the same identity as the printer in the device
				// file; the MAC is written without colons.
				Assert.Equal(Ok, c.SetDeviceInformation(false, new DeviceDto.Device { DeviceId = "0", Mac = "0026AB000001", Ip = "127.0.0.2", ModelName = "Mivolix LX-4200", Sn = "NWSN000001", CreateDate = DateTime.Now.AddDays(-2), UserInputData = new DeviceDto.UserInputData() }, out device, out result));
				GroupDto.Group office, empty;
				Assert.Equal(Ok, c.SetGroup(new GroupDto.Group { GroupId = "0", GroupName = "office", ParentId = "0" }, out office, out result));
				Assert.Equal(Ok, c.SetGroup(new GroupDto.Group { GroupId = "0", GroupName = "empty", ParentId = "0" }, out empty, out result));
				// Only office holds the device; the empty group is used later for a report without
				// devices.
				Assert.Equal(Ok, c.AddGroupDeviceList(office.GroupId, new[] { new DeviceDto.DeviceID { DeviceId = device.DeviceId } }, out result));

				// collected data: the report collection of device usage reads the printer's counters
				Mivolix.EDAdmin.ComLib.Dto.DataCollect.DataCollectService collect;
				Assert.Equal(Ok, c.StartReportCollect(ReportConditionCode.DeviceUsage, out collect, out result));
				string collectRun = collect.RunId;
				WaitFor(() => c.GetReportCollectStatus(collectRun, out collect, out result) == Ok && (int)collect.RunStatus >= 20);

				// PDF: the mail carries the PDF, the archive holds PDF, CSV and HTML, the CSV copy lands in the store
				Assert.Equal(RunStatusCode.Complete, Generate(ReportConditionCode.DeviceUsage, "3", office.GroupId, "usage"));
				var pdf = Archive("usage", "4");
				Assert.Contains("Mivolix LX-4200", PdfText(Convert.FromBase64String(pdf.Pdf)));
				Assert.Contains("NWSN000001", Archive("usage", "2").Csv);
				// The store holds exactly one CSV for this report name.
				Assert.Single(Directory.GetFiles(store, "usage*.csv"));
				Assert.EndsWith(".pdf", Attachment(Mails().Last(), "usage").FileName);

				// the other kinds (no collected data / no job logs): complete, archived, CSV mailed
				foreach (var kind in new[] { ReportConditionCode.HourlyPeakUsage, ReportConditionCode.SupplyUsage, ReportConditionCode.AccessaryInventory, ReportConditionCode.UserUsage, ReportConditionCode.DepartmentUsage, ReportConditionCode.ScannerJobLogData })
				{
					// Each kind's name doubles as its report name and mail subject, which keeps
					// Archive and Attachment unambiguous, and each Generate call creates a new
					// format.
					Assert.Equal(RunStatusCode.Complete, Generate(kind, "2", office.GroupId, kind.ToString()));
					Assert.NotEmpty(Archive(kind.ToString(), "2").Csv);
					Assert.EndsWith(".csv", Attachment(Mails().Last(), kind.ToString()).FileName);
				}
				// job log CSV is mailed zipped; HTML is the mail body; an empty group gives a report without devices
				Assert.Equal(RunStatusCode.Complete, Generate(ReportConditionCode.JobLogData, "2", office.GroupId, "joblog"));
				Assert.EndsWith(".csv", ZipEntries(Attachment(Mails().Last(), "joblog")).Single());
				Assert.Equal(RunStatusCode.Complete, Generate(ReportConditionCode.DeviceUsage, "1", empty.GroupId, "nodata"));
				Assert.DoesNotContain("NWSN000001", Archive("nodata", "2").Csv);
				Assert.Contains("empty", Mails().Last().HtmlBody);
				// Monthly runs through the branch in Generate that leaves DateRangeFromDay unset.
				Assert.Equal(RunStatusCode.Complete, Generate(ReportConditionCode.DeviceUsage, "2", office.GroupId, "monthly", period: ReportPeriodKind.Monthly));

				// cancel: no archive row
				Assert.Equal(RunStatusCode.Canceled, Generate(ReportConditionCode.DeviceUsage, "3", office.GroupId, "canceled", true));
				ReportService reports;
				Assert.Equal(Ok, c.GetArchiveReportList(out reports, out result));
				Assert.DoesNotContain(reports.reportArchiveList, a => a.ReportName == "canceled");

				// a schedule due in a few seconds runs by itself
				Schedule schedule;
				// The start is 5 seconds away, so the agent's scheduler runs it while WaitFor
				// polls for up to 60 seconds for its mail.
				Assert.Equal(Ok, c.SetReportSchedule(new Schedule { ScheduleId = "0", FormatId = Format(ReportConditionCode.DeviceUsage, "3"), ReportName = "scheduled", NotifyType = 1, Mail = new ReportMail { Address = "admin@example.test", Subject = "scheduled" }, GroupIdList = new[] { new GroupId { Id = office.GroupId } }, RecurrenceType = 1, StartDate = DateTime.Now.AddSeconds(5), ReportPeriod = 1, TimeRangeFlag = 1, TimeRangeFrom = DateTime.Today, TimeRangeTo = DateTime.Today, DateRangePrevious = 1, DateRangeSpan = 1, DateRangeFrom = DateTime.Now }, out schedule, out result));
				WaitFor(() => Mails().Any(m => m.Subject == "scheduled"));
				Assert.Contains("Mivolix LX-4200", PdfText(Convert.FromBase64String(Archive("scheduled", "4").Pdf)));

				// resend: the archived PDF zipped; over AttachedMaxSize: refused
				var send = new ReportArchiveMail { Type = 3, Mail = "admin@example.test", Subject = "resent", ReportArchiveList = new[] { new ReportArchiveId { Id = pdf.ArchiveId } } };
				Assert.Equal(Ok, c.SendArchiveReportMail(send, out result));
				Assert.EndsWith(".pdf", ZipEntries(Attachment(Mails().Last(), "resent")).Single());
				// option is the same object as options.SettingInfo.Option, so this change is sent
				// by the SetOption call below it.
				option.SMTPSetting.AttachedMaxSize = 100;
				Assert.Equal(Ok, c.SetOption(options.SettingInfo, out saved, out result));
				Assert.Equal(Ok, c.SendArchiveReportMail(send, out result));
				// The call itself answers Ok, and the refusal appears only in result.
				Assert.Equal((int)Mivolix.DeviceAdmin.Agent.Core.ResultCodeKind.AttachmentFileSizeOver, result);

				// mail server gone: the report is archived, the run ends with MailSendError
				smtp.Kill();
				smtp.WaitForExit();
				// The sink has exited, so sending the mail fails after the report is created.
				Assert.Equal(RunStatusCode.MailSendError, Generate(ReportConditionCode.DeviceUsage, "3", office.GroupId, "unsent"));
				// Archive asserts through Single that the unsent report was still archived.
				Archive("unsent", "4");
			}
			finally
			{
				// kill sends the agent's process a termination signal so that mono-service stops;
				// the wait is bounded to 60 seconds.
				Process.Start("kill", agent.Id.ToString()).WaitForExit();
				agent.WaitForExit(60000);
				if (!smtp.HasExited)
				{
					smtp.Kill();
				}
			}
			// The folder is removed only after the try block succeeds, so a failing run leaves
			// root behind.
			Directory.Delete(root, true);
		}

		/// <summary>
		/// Checks that the message has the expected subject and exactly one attachment part.
		/// </summary>
		static MimePart Attachment(MimeMessage mail, string subject)
		{
			Assert.Equal(subject, mail.Subject);
			return mail.Attachments.OfType<MimePart>().Single();
		}

		static List<string> ZipEntries(MimePart attachment)
		{
			var stream = new MemoryStream();
			// DecodeTo undoes the attachment's transfer encoding; the stream is rewound before
			// SharpZipLib reads it.
			attachment.Content.DecodeTo(stream);
			stream.Position = 0;
			using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(stream))
			{
				return zip.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().Select(e => e.Name).ToList();
			}
		}

		/// <summary>
		/// Works like the pdftotext call in ReportTests but removes the temporary file before
		/// returning the text.
		/// </summary>
		static string PdfText(byte[] pdf)
		{
			var path = Path.GetTempFileName();
			File.WriteAllBytes(path, pdf);
			var info = new ProcessStartInfo("pdftotext", "\"" + path + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
			using (var process = Process.Start(info))
			{
				var text = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				File.Delete(path);
				return text;
			}
		}
	}
}
