using System;
using System.Collections.Generic;
using System.Configuration;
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

		private static List<ReportDataContainer> Devices(params string[] tppValues)
		{
			var devices = new List<DeviceCollectDataContainer>();
			for (int i = 0; i < tppValues.Length; i++)
			{
				devices.Add(new DeviceCollectDataContainer { Device = new Device { Id = i + 1, Modelname = "PX-" + (i + 1), Sn = "SN000" + (i + 1), Ip = "127.0.0." + (i + 2) }, CollectData = new Dictionary<string, string> { { "TPP", tppValues[i] } } });
			}
			return new List<ReportDataContainer> { new ReportDataContainer { GroupName = "Office", DeviceCollectData = devices } };
		}

		/// <summary>Device usage: one CSV line per device and date with the collected counter.</summary>
		[Fact]
		public void DeviceUsageCsvHasDeviceLines()
		{
			var builder = new DeviceUsageBuilder(Param(), Format(DataCollectKind.DeviceUsage, new ReportCollectItem { CollectItem = "DES", ItemType = 1 }, new ReportCollectItem { CollectItem = "TPP", ItemType = 2 }), false);
			builder.SetData("2026/12/12", Devices("500", "70"));

			var csv = builder.CreateCsv(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			Assert.Contains(",2026/12/12,PX-1,500", csv);
			Assert.Contains(",2026/12/12,PX-2,70", csv);
			Assert.Contains(",Total,,570", csv);
		}

		/// <summary>Hourly peak usage: the counter of each device lands in its hour's line.</summary>
		[Fact]
		public void HourlyPeakUsageCsvHasHourLines()
		{
			var builder = new HourlyPeakUsageBuilder(Param(), Format(DataCollectKind.HourlyPeakUsage, new ReportCollectItem { CollectItem = "TPP", ItemType = 2 }), false);
			builder.SetData(new DateTime(2026, 12, 12, 9, 0, 0), Devices("40"));

			var csv = builder.CreateCsv(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			Assert.Contains(",DailyTotal,40", csv);
		}

		/// <summary>Supply usage: one CSV line per device with the collected value.</summary>
		[Fact]
		public void SupplyUsageCsvHasDeviceLines()
		{
			var builder = new SupplyUsageBuilder(Param(), Format(DataCollectKind.SupplyUsage, new ReportCollectItem { CollectItem = "DES", ItemType = 1 }, new ReportCollectItem { CollectItem = "TPP", ItemType = 2 }), false);
			builder.SetData("2026/12/12", Devices("25"));

			var csv = builder.CreateCsvWithTotal(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			Assert.Contains(",2026/12/12,PX-1,25", csv);
		}

		/// <summary>Scanner job log: one CSV line per scan job with its destination and pages.</summary>
		[Fact]
		public void ScannerJobLogCsvHasJobLines()
		{
			var builder = new ScannerJobLogDataBuilder(Param(), Format(DataCollectKind.ScannerJobLogData), false);
			var job = Job("Sales", "Scan", "Color", "OneSided", "A4", 0);
			job.UserId = "carol"; job.ScanType = "Mail"; job.ScanTo = "carol@example.test"; job.ScanNumSurfaces = "6";
			builder.SetData(new List<JobLogReportDataHistory> { job });

			var csv = builder.CreateCsv(ReportCreateParameter.GetParameter(JobTypes.Reporting));

			Assert.Contains("\"Scan\",\"carol\",\"Sales\",\"\",\"\",\"Mail\",\"carol@example.test\"", csv);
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
}
