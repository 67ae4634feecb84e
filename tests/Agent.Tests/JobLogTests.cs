/*
 * Tests job-log collection and GDPR replacement inside this process, against a printer-API process
 * started from the PrinterApi build. The constructor points the device-file variable and
 * DBAccessCore at a per-process temp folder under a lock. On first construction only, it writes
 * the device file, creates the DB, enables local authentication and automatic password management,
 * adds both printers and stores their encrypted passwords. Tests then either call JobController
 * directly or go through AgentServiceHost and its EDAConnection. Dispose kills the printer API
 * when a test started it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.MivolixHelloApiDataValidator;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using AdditionalInformationType = Mivolix.EDAdmin.ComLib.Dto.Device.AdditionalInformationType;
using EnableClientFunctionType = Mivolix.EDAdmin.ComLib.Dto.Device.EnableClientFunctionType;
using Mivolix.EDAdmin.ComLib.Dto.AppSetting;
using Mivolix.EDAdmin.ComLib.Dto.DataCollect;
using Mivolix.EDAdmin.ComLib.Dto.Report;
using Mivolix.EDAdmin.ComLib.IF;
using ComDevice = Mivolix.EDAdmin.ComLib.Dto.Device;
using ComGdpr = Mivolix.EDAdmin.ComLib.Dto.Gdpr;
using GdprService = Mivolix.EDAdmin.ComLib.Dto.Gdpr.GdprService;
using GdprSpecifiedDataContainer = Mivolix.EDAdmin.ComLib.Dto.Gdpr.GdprSpecifiedDataContainer;
using GdprReplacingProcessStatusContainer = Mivolix.EDAdmin.ComLib.Dto.Gdpr.GdprReplacingProcessStatusContainer;
using DataCollectService = Mivolix.EDAdmin.ComLib.Dto.DataCollect.DataCollectService;
using RunStatusCode = Mivolix.EDAdmin.ComLib.Dto.DataCollect.RunStatusCode;
using Xunit;

namespace Agent.Tests
{
	/// <summary>
	/// Job-log collection over the printers' HTTPS API (stand-in stubs/PrinterApi, started here on
	/// 127.0.0.40 and 127.0.0.41) and GDPR replacing of the stored job logs: through 006 with the
	/// agent's REST services running, and its error paths through JobController on a fresh agent DB.
	/// Printer A answers to the stored admin password, B's stored one is wrong.
	/// </summary>
	public class JobLogTests : IDisposable
	{
		/// <summary>
		/// Static, so every test in the process shares one folder and one database; nothing here
		/// deletes it.
		/// </summary>
		static readonly string Root = Path.Combine(Path.GetTempPath(), "agent-joblog-tests-" + Guid.NewGuid().ToString("N"));
		static readonly string DeviceFile = Path.Combine(Root, "devices.ini");
		/// <summary>
		/// Lock and s_Ready make the one-time setup run once per process, even though xUnit builds
		/// a new instance for every test.
		/// </summary>
		static readonly object Lock = new object();
		static bool s_Ready;

		/// <summary>
		/// ip.Substring(8) gives "40" or "41", from which MACs and serials are built, e.g. MAC
		/// "00:26:AB:00:00:40" and serial "JLSN000040".
		/// </summary>
		const string A = "127.0.0.40", B = "127.0.0.41";
		/// <summary>
		/// A's password holds a space and parentheses, and the stored one matches it exactly; B's
		/// file password is "right" while the stored one is "wrong".
		/// </summary>
		const string PrinterA = "[printer]\nip = 127.0.0.40\nmac = 00:26:AB:00:00:40\nserial = JLSN000040\nmodel = Mivolix LX-4200\npassword = pa ss!(A)\ndevicetype = MivolixLasers\nipsetting = static\nprop.MF = Mivolix\nprop.LAM = 2\n";
		const string PrinterB = "[printer]\nip = 127.0.0.41\nmac = 00:26:AB:00:00:41\nserial = JLSN000041\nmodel = Mivolix LX-4200\npassword = right\ndevicetype = MivolixLasers\nipsetting = static\nprop.MF = Mivolix\nprop.LAM = 2\n";
		/// <summary>
		/// {0} is the sequential number, the job id and the user id suffix; {1} is the SSO user,
		/// {2} the job_type, {3} extra info and {4} the start time. Doubled braces are literal
		/// braces for string.Format, and each result is one "joblog = {...}" line.
		/// </summary>
		const string Job = "joblog = {{\"sequential_number\":{0},\"job_id\":{0},\"user_id\":\"u{0}\",\"sso_user_id\":\"{1}\",\"department\":\"Sales\",\"start_time\":\"{4}\",\"state\":\"done\",\"job_type\":\"{2}\",\"surfaces\":[{{\"paper_size\":\"iso_a4_210x297mm/na_letter_8.5x11in\",\"two_sided\":false,\"color\":true,\"num_surfaces\":1}}],\"num_sheets\":1,\"num_impressions\":1{3}}}\n";
		/// <summary>
		/// Added to the print jobs; ParsesEachJobType expects its document name.
		/// </summary>
		const string Print = ",\"print_info\":{\"document_name\":\"doc.pdf\",\"document_username\":\"alice\"}";
		/// <summary>
		/// Added to the scan job; its semicolon-joined destinations are read back whole.
		/// </summary>
		const string Scan = ",\"scan_info\":{\"destination\":\"email\",\"email_to\":\"a@x.org;b@y.org\"}";
		// recent, or the cleaner run after each collection drops them
		static readonly DateTime Start = DateTime.Today.AddHours(-1);
		/// <summary>
		/// Six jobs, one per job type, numbered 1 to 6; ParsesEachJobType's index 0 to 5 maps to
		/// number index + 1.
		/// </summary>
		static readonly string[] Jobs =
		{
			J(1, "alice", "copy", ""), J(2, "alice", "scan", Scan), J(3, "bob", "fax", ""), J(4, "bob", "mem_print", ""), J(5, "alice", "network_print", Print), J(6, "bob", "usb_print", Print),
		};

		static string J(int number, string user, string type, string info)
		{
			// The local start time is written with a fixed +00:00 offset in invariant culture;
			// e.g. J(3, user, "fax", "") yields sequential_number 3, job_id 3, user_id "u3" and
			// job_type "fax".
			return string.Format(Job, number, user, type, info, Start.ToString("yyyy-MM-ddTHH:mm:ss+00:00", System.Globalization.CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Null unless the test called StartPrinterApi.
		/// </summary>
		Process printerApi;

		public JobLogTests()
		{
			lock (Lock)
			{
				// Set on every construction: CollectionAndGdprReplaceThroughComLib moves
				// DBAccessCore to the host's folder, and this moves later tests back.
				Environment.SetEnvironmentVariable("MIVOLIX_DEVICE_FILE", DeviceFile);
				DBAccessCore.SetDatabaseDirectory(Path.Combine(Root, "db"));
				if (!s_Ready)
				{
					Directory.CreateDirectory(Path.Combine(Root, "db"));
					// A's section, then its six job lines, then B's section and one job line for
					// B.
					File.WriteAllText(DeviceFile, PrinterA + string.Concat(Jobs) + PrinterB + J(1, "carol", "copy", ""));
					DBValidator.Validate();
					OptionSettings options = AppSettingAccessor.GetInstance().Load();
					options.LocalAuthenticationSettings.EnableLocalAuthenticationSettings = 1;
					options.PassManager.AutoPWManagement = 1;
					AppSettingAccessor.GetInstance().Save(options);
					// network printers with local authentication, as the discovery files them
					foreach (string ip in new[] { A, B })
						DBAccessProcedure.AddDevice(false, new Device { Ip = ip, Mac = "00:26:AB:00:00:" + ip.Substring(8), Sn = "JLSN0000" + ip.Substring(8), Manufacturer = "Mivolix", Modelname = "Mivolix LX-4200",
							AdditionalInformation = (int)(AdditionalInformationType.NwConnect | AdditionalInformationType.LocalAuthenticationActivation), EnableClientFunction = (int)EnableClientFunctionType.LocalAuthenticationConfig });
					string pwA, pwB;
					// Only A's stored password matches its file password, which is what splits
					// Complete from the authentication failure.
					AuthenticationUtility.EncryptPassword("pa ss!(A)", out pwA);
					AuthenticationUtility.EncryptPassword("wrong", out pwB);
					DBAccessProcedure.DeleteInsertDeviceParam(new List<DeviceParam> { new DeviceParam { Mac = "00:26:AB:00:00:40", Param = pwA, Use = 1 }, new DeviceParam { Mac = "00:26:AB:00:00:41", Param = pwB, Use = 1 } });
					s_Ready = true;
				}
			}
		}

		public void Dispose()
		{
			// Kill and wait, so the next test can start its own printer API on the same addresses.
			if (printerApi != null)
			{
				printerApi.Kill();
				printerApi.WaitForExit();
			}
		}

		void StartPrinterApi()
		{
			string dll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "PrinterApi", "PrinterApi.dll");
			// Both addresses go on the command line, and the process reads the same device file.
			var info = new ProcessStartInfo("dotnet", "\"" + dll + "\" " + A + " " + B) { UseShellExecute = false, RedirectStandardOutput = true };
			info.EnvironmentVariables["MIVOLIX_DEVICE_FILE"] = DeviceFile;
			printerApi = Process.Start(info);
			// Blocks for two output lines that must each start with "listening"; if the process
			// exits first, ReadLine returns null and the assertion fails.
			Assert.StartsWith("listening", printerApi.StandardOutput.ReadLine());
			Assert.StartsWith("listening", printerApi.StandardOutput.ReadLine());
		}

		static JobParameter Run(JobParameter parameter)
		{
			// Polls the run by RunId every 100 ms, up to 600 times (about 60 s), and returns its
			// parameter once IsFinished is set; otherwise it throws with the job type.
			JobParameter started = JobController.GetInstance().ExecuteRequest(parameter);
			for (int i = 0; i < 600; i++)
			{
				JobParameter now = JobController.GetInstance().GetParameter(started.RunId);
				if (now.IsFinished) return now;
				Thread.Sleep(100);
			}
			throw new TimeoutException(parameter.JobType.ToString());
		}

		static long DeviceId(string ip)
		{
			// Reads whichever database DBAccessCore currently points at; First throws if no device
			// has this IP.
			return DBAccessProcedure.GetDevice(DBAccessProcedure.ALL_ID).First(d => d.Ip == ip).Id;
		}

		static List<JoblogCollectJobinfo> Rows(string ip)
		{
			long id = DeviceId(ip);
			return DBAccessProcedure.GetJoblogCollectJobInfo().Where(r => r.DeviceId == id).ToList();
		}

		static int State(string ip)
		{
			long id = DeviceId(ip);
			// Single requires exactly one job-log collect record for the device.
			return DBAccessProcedure.GetJoblogCollectData(new List<JoblogCollectDate> { new JoblogCollectDate { CollectCondition = (int)DataCollectKind.JobLog, DeviceId = id } })
				.Single().LastCollectedStatus;
		}

		static void Collect()
		{
			Run(ReportDataCollectParameter.GetParameter(DataCollectKind.JobLog, false));
		}

		/// <summary>Through 006 with the agent's REST services running (fresh DB, set up through 006 too):
		/// a job-log collection stores every job of every type of A (paged by the printer) and sets B's
		/// state for its wrong admin password; a second one fetches only the job added since; a GDPR
		/// replace of a user id rewrites its rows and reports its count.</summary>
		[Fact]
		public void CollectionAndGdprReplaceThroughComLib()
		{
			// The printer API must be up before collection, or A would come back as NoResponse.
			StartPrinterApi();
			using (var host = new AgentServiceHost())
			{
				EDAConnection c = host.Connect();
				int result;
				AppSettingService settings;
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, c.GetOption(out settings, out result));
				settings.SettingInfo.Id = "1";
				settings.SettingInfo.Option.LocalAuthenticationSettings.EnableLocalAuthenticationSettings = 1;
				settings.SettingInfo.Option.PassManager.AutoPWManagement = 1;
				OptionSettingInfo saved;
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, c.SetOption(settings.SettingInfo, out saved, out result));
				var passwords = new List<ComDevice.DeviceParam>();
				foreach (var printer in new[] { new { Ip = A, Password = "pa ss!(A)" }, new { Ip = B, Password = "wrong" } })
				{
					// the client sends MACs without separators
					string mac = "0026AB0000" + printer.Ip.Substring(8), encrypted;
					ComDevice.Device added;
					// Device id "0" adds a new device.
					Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, c.SetDeviceInformation(false, new ComDevice.Device { DeviceId = "0", Ip = printer.Ip, Mac = mac, Sn = "JLSN0000" + printer.Ip.Substring(8), Manufacturer = "Mivolix", ModelName = "Mivolix LX-4200", UserInputData = new ComDevice.UserInputData(),
						AdditionalInformation = (int)(AdditionalInformationType.NwConnect | AdditionalInformationType.LocalAuthenticationActivation), EnableClientFunction = (int)EnableClientFunctionType.LocalAuthenticationConfig }, out added, out result));
					AuthenticationUtility.EncryptPassword(printer.Password, out encrypted);
					passwords.Add(new ComDevice.DeviceParam { Mac = mac, Param = encrypted, Use = ComDevice.DeviceParamUseFlag.Use });
				}
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, c.SetDevicePassword(passwords.ToArray(), out result));
				// Points this process's DB reads at the host's folder, so Rows, DeviceId and State
				// see what the host's agent wrote.
				DBAccessCore.SetDatabaseDirectory(host.DbDirectory);

				CollectThroughComLib(c);
				int before = Rows(A).Count;
				// The six job types are stored as the numbers 1 to 6.
				Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Rows(A).Select(r => r.JobType).Distinct().OrderBy(t => t));
				var scan = Rows(A).First(r => r.JobType == 2);
				Assert.Equal("a@x.org;b@y.org", scan.ScanTo);
				Assert.Equal(1, scan.ScanType);
				Assert.Equal("doc.pdf", Rows(A).First(r => r.JobType == 6).PrintDocumentName);
				DataCollectService devices;
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, c.GetReportDeviceInfo(ReportConditionCode.JobLog, out devices, out result));
				// The report list is matched by device id as a string: A must be Complete, and B
				// must fail authentication.
				Assert.Equal(new[] { (int)CollectStateKind.Complete, (int)CollectStateKind.FailedAutenticationOpenAPI }, new[] { A, B }.Select(ip => devices.ReportDevice.JobLogList.Single(d => d.DeviceId == DeviceId(ip).ToString()).Status));
				// No rows are stored for B, whose collection failed.
				Assert.Empty(Rows(B));

				string text = File.ReadAllText(DeviceFile);
				// The new job line goes just before B's section, which places it at the end of A's
				// jobs.
				File.WriteAllText(DeviceFile, text.Replace(PrinterB, J(7, "dave", "copy", "") + PrinterB));
				CollectThroughComLib(c);
				// The second collection adds exactly one row, the new job.
				Assert.Equal(before + 1, Rows(A).Count);
				Assert.Equal(1, Rows(A).Count(r => r.UserLoginId == "dave"));

				GdprSpecifiedDataContainer users;
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, c.GetJobLogSpecifiedDataList("1", out users, out result));
				Assert.Contains(users.SpecifiedDataList, u => u.SrcString == "alice");
				GdprService started;
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, c.StartReplacingJobLog(new[] { new ComGdpr.GdprReplaceData { Type = (int)ComGdpr.JobLogDataType.UserID, SrcString = "alice" } }, out started, out result));
				GdprReplacingProcessStatusContainer status = null;
				// Polls every 100 ms, up to 300 times, until the run status reaches Complete or
				// beyond; the Sleep runs in the loop's increment.
				for (int i = 0; i < 300 && (status == null || status.RunStatus < ComGdpr.RunStatusCode.Complete); i++, Thread.Sleep(100))
					Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, c.GetReplacingJobLogStatus(started.RunId, out status, out result));
				Assert.Equal(ComGdpr.RunStatusCode.Complete, status.RunStatus);
				// The target count equals every stored row: A's before + 1 rows, since B has none.
				Assert.Equal(before + 1, status.TargetJobLogRecordCount);
				Assert.Equal(0, status.BeforeProcessJobLogRecordCount);
				Assert.Equal(0, Rows(A).Count(r => r.UserLoginId == "alice"));
				// The replaced user's network-print row also has its document name replaced.
				Assert.True(GdprUtility.IsReplacedString(Rows(A).First(r => r.JobType == 5).PrintDocumentName));
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, c.GetJobLogSpecifiedDataList("1", out users, out result));
				Assert.DoesNotContain(users.SpecifiedDataList, u => u.SrcString == "alice");
			}
		}

		static void CollectThroughComLib(EDAConnection c)
		{
			int result;
			DataCollectService run, status = null;
			// Starts the collection, then polls its status every 100 ms, up to 600 times (about 60
			// s), and requires that it ends Complete.
			Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, c.StartReportCollect(ReportConditionCode.JobLog, out run, out result));
			for (int i = 0; i < 600 && (status == null || status.RunStatus < RunStatusCode.Complete); i++, Thread.Sleep(100))
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, c.GetReportCollectStatus(run.RunId, out status, out result));
			Assert.Equal(RunStatusCode.Complete, status.RunStatus);
		}

		/// <summary>A printer whose HTTPS API does not answer is recorded as NoResponse.</summary>
		[Fact]
		public void UnreachableApiGivesNoResponse()
		{
			// No printer API is started here, so nothing answers at A's address.
			Collect();
			Assert.Equal(CollectStateKind.NoResponse, (CollectStateKind)State(A));
		}

		/// <summary>An error answer maps to its API, error type and reason.</summary>
		[Fact]
		public void ErrorAnswerMapsToApiAndErrorType()
		{
			StartPrinterApi();
			var data = new GetDeviceDataInputData { section = new[] { "job_log" } };
			data.SetUrl("https://" + A);
			data.SetAccessToken("not-the-token");
			// A wrong access token makes the API answer with an error, which surfaces as this
			// exception carrying the parsed response.
			var e = Assert.Throws<MivolixHelloApiFailedResultException>(() => new MivolixHelloClientForV2().GetDeviceData(data));
			Assert.Equal(ApiType.GetDeviceData, e.Response.ApiType);
			Assert.Equal(MivolixHelloApiErrorType.InvalidAccessToken, e.Response.Error);
			Assert.Equal(MivolixHelloApiErrorReason.None, e.Response.Reason);
			// the printer's self-signed certificate is accepted for its API call alone, not process-wide
			var other = Assert.Throws<System.Net.WebException>(() => System.Net.WebRequest.Create("https://" + A).GetResponse());
			// Any status other than ProtocolError means no HTTP answer came back, so the plain
			// request failed before the server could respond.
			Assert.NotEqual(System.Net.WebExceptionStatus.ProtocolError, other.Status);
		}

		/// <summary>An MFP of interface version 1.0x takes the V1 validator and client, 1.1x the V2 ones.</summary>
		[Fact]
		public void MfpValidatorAndClientFollowTheMinorVersion()
		{
			// The client and the validator pick V1 for "1.05" and V2 for "1.10".
			Assert.IsType<MivolixHelloClientForV1>(MivolixHelloClientBase.CreateClient("1.05"));
			Assert.IsType<ValidatorForMfpV1>(MivolixHelloApiDataValidatorFactory.CreateValidator("1.05", DeviceCategoryType.Mfp));
			Assert.IsType<ValidatorForMfpV2>(MivolixHelloApiDataValidatorFactory.CreateValidator("1.10", DeviceCategoryType.Mfp));
		}

		/// <summary>Each job type parses, with print info for prints and scan info for scans.</summary>
		[Theory]
		[InlineData(0, JobType.Copy), InlineData(1, JobType.Scan), InlineData(2, JobType.Fax)]
		[InlineData(3, JobType.MemPrint), InlineData(4, JobType.NetworkPrint), InlineData(5, JobType.UsbPrint)]
		public void ParsesEachJobType(int index, JobType type)
		{
			string line = Jobs[index];
			// The JSON starts at the first '{', since "joblog = " has none; brackets wrap it into
			// a one-element array for Parse.
			JobLog log = JobLogsSectionData.Parse("[" + line.Substring(line.IndexOf('{')) + "]").LogData.Single();
			Assert.Equal(type, log.JobType);
			Assert.Equal((uint)index + 1, log.SequentialNumber);
			Assert.Equal(Start, log.StartTime);
			// The ?. yields null for jobs that have no print or scan info.
			Assert.Equal(type == JobType.NetworkPrint || type == JobType.UsbPrint ? "doc.pdf" : null, log.PrintInfo?.DocumentName);
			Assert.Equal(type == JobType.Scan ? "a@x.org;b@y.org" : null, log.ScanInfo?.Destinations);
		}

	}
}
