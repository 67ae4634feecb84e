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
using Mivolix.DeviceAdmin.Agent.Gdpr;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using AdditionalInformationType = Mivolix.EDAdmin.ComLib.Dto.Device.AdditionalInformationType;
using EnableClientFunctionType = Mivolix.EDAdmin.ComLib.Dto.Device.EnableClientFunctionType;
using Xunit;

namespace Agent.Tests
{
	/// <summary>
	/// Job-log collection over the printers' HTTPS API (stand-in stubs/PrinterApi, started here on
	/// 127.0.0.40 and 127.0.0.41) and GDPR replacing of the stored job logs, through JobController
	/// and a fresh agent DB. Printer A answers to the stored admin password, B's stored one is wrong.
	/// </summary>
	public class JobLogTests : IDisposable
	{
		static readonly string Root = Path.Combine(Path.GetTempPath(), "agent-joblog-tests-" + Guid.NewGuid().ToString("N"));
		static readonly string DeviceFile = Path.Combine(Root, "devices.ini");
		static readonly object Lock = new object();
		static bool s_Ready;

		const string A = "127.0.0.40", B = "127.0.0.41";
		const string PrinterA = "[printer]\nip = 127.0.0.40\nmac = 00:26:AB:00:00:40\nserial = JLSN000040\nmodel = Mivolix LX-4200\npassword = pa ss!(A)\ndevicetype = MivolixLasers\nipsetting = static\nprop.MF = Mivolix\nprop.LAM = 2\n";
		const string PrinterB = "[printer]\nip = 127.0.0.41\nmac = 00:26:AB:00:00:41\nserial = JLSN000041\nmodel = Mivolix LX-4200\npassword = right\ndevicetype = MivolixLasers\nipsetting = static\nprop.MF = Mivolix\nprop.LAM = 2\n";
		const string Job = "joblog = {{\"sequential_number\":{0},\"job_id\":{0},\"user_id\":\"u{0}\",\"sso_user_id\":\"{1}\",\"department\":\"Sales\",\"start_time\":\"{4}\",\"state\":\"done\",\"job_type\":\"{2}\",\"surfaces\":[{{\"paper_size\":\"iso_a4_210x297mm/na_letter_8.5x11in\",\"two_sided\":false,\"color\":true,\"num_surfaces\":1}}],\"num_sheets\":1,\"num_impressions\":1{3}}}\n";
		const string Print = ",\"print_info\":{\"document_name\":\"doc.pdf\",\"document_username\":\"alice\"}";
		const string Scan = ",\"scan_info\":{\"destination\":\"email\",\"email_to\":\"a@x.org;b@y.org\"}";
		// recent, or the cleaner run after each collection drops them
		static readonly DateTime Start = DateTime.Today.AddHours(-1);
		static readonly string[] Jobs =
		{
			J(1, "alice", "copy", ""), J(2, "alice", "scan", Scan), J(3, "bob", "fax", ""), J(4, "bob", "mem_print", ""), J(5, "alice", "network_print", Print), J(6, "bob", "usb_print", Print),
		};

		static string J(int number, string user, string type, string info)
		{
			return string.Format(Job, number, user, type, info, Start.ToString("yyyy-MM-ddTHH:mm:ss+00:00", System.Globalization.CultureInfo.InvariantCulture));
		}

		Process printerApi;

		public JobLogTests()
		{
			lock (Lock)
			{
				Environment.SetEnvironmentVariable("MIVOLIX_DEVICE_FILE", DeviceFile);
				DBAccessCore.SetDatabaseDirectory(Path.Combine(Root, "db"));
				if (!s_Ready)
				{
					Directory.CreateDirectory(Path.Combine(Root, "db"));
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
					AuthenticationUtility.EncryptPassword("pa ss!(A)", out pwA);
					AuthenticationUtility.EncryptPassword("wrong", out pwB);
					DBAccessProcedure.DeleteInsertDeviceParam(new List<DeviceParam> { new DeviceParam { Mac = "00:26:AB:00:00:40", Param = pwA, Use = 1 }, new DeviceParam { Mac = "00:26:AB:00:00:41", Param = pwB, Use = 1 } });
					s_Ready = true;
				}
			}
		}

		public void Dispose()
		{
			if (printerApi != null)
			{
				printerApi.Kill();
				printerApi.WaitForExit();
			}
		}

		void StartPrinterApi()
		{
			string dll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "PrinterApi", "PrinterApi.dll");
			var info = new ProcessStartInfo("dotnet", "\"" + dll + "\" " + A + " " + B) { UseShellExecute = false, RedirectStandardOutput = true };
			info.EnvironmentVariables["MIVOLIX_DEVICE_FILE"] = DeviceFile;
			printerApi = Process.Start(info);
			Assert.StartsWith("listening", printerApi.StandardOutput.ReadLine());
			Assert.StartsWith("listening", printerApi.StandardOutput.ReadLine());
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

		static long DeviceId(string ip)
		{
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
			return DBAccessProcedure.GetJoblogCollectData(new List<JoblogCollectDate> { new JoblogCollectDate { CollectCondition = (int)DataCollectKind.JobLog, DeviceId = id } })
				.Single().LastCollectedStatus;
		}

		static void Collect()
		{
			Run(ReportDataCollectParameter.GetParameter(DataCollectKind.JobLog, false));
		}

		/// <summary>A collection stores every job of every type (paged by the printer), a second
		/// one only the job added since.</summary>
		[Fact]
		public void CollectionStoresEveryJobThenOnlyNewOnes()
		{
			StartPrinterApi();
			Collect();
			int before = Rows(A).Count;
			Assert.Equal(CollectStateKind.Complete, (CollectStateKind)State(A));
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, Rows(A).Select(r => r.JobType).Distinct().OrderBy(t => t));
			var scan = Rows(A).First(r => r.JobType == 2);
			Assert.Equal("a@x.org;b@y.org", scan.ScanTo);
			Assert.Equal(1, scan.ScanType);
			Assert.Equal("doc.pdf", Rows(A).First(r => r.JobType == 6).PrintDocumentName);

			string text = File.ReadAllText(DeviceFile);
			File.WriteAllText(DeviceFile, text.Replace(PrinterB, J(7, "dave", "copy", "") + PrinterB));
			Collect();
			Assert.Equal(before + 1, Rows(A).Count);
			Assert.Equal(1, Rows(A).Count(r => r.UserLoginId == "dave"));
		}

		/// <summary>A stored admin password the printer refuses gives FailedAutenticationOpenAPI.</summary>
		[Fact]
		public void WrongAdminPasswordGivesFailedAuthenticationState()
		{
			StartPrinterApi();
			Collect();
			Assert.Equal(CollectStateKind.FailedAutenticationOpenAPI, (CollectStateKind)State(B));
			Assert.Empty(Rows(B));
		}

		/// <summary>A printer whose HTTPS API does not answer is recorded as NoResponse.</summary>
		[Fact]
		public void UnreachableApiGivesNoResponse()
		{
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
			var e = Assert.Throws<MivolixHelloApiFailedResultException>(() => new MivolixHelloClientForV2().GetDeviceData(data));
			Assert.Equal(ApiType.GetDeviceData, e.Response.ApiType);
			Assert.Equal(MivolixHelloApiErrorType.InvalidAccessToken, e.Response.Error);
			Assert.Equal(MivolixHelloApiErrorReason.None, e.Response.Reason);
		}

		/// <summary>Each job type parses, with print info for prints and scan info for scans.</summary>
		[Theory]
		[InlineData(0, JobType.Copy), InlineData(1, JobType.Scan), InlineData(2, JobType.Fax)]
		[InlineData(3, JobType.MemPrint), InlineData(4, JobType.NetworkPrint), InlineData(5, JobType.UsbPrint)]
		public void ParsesEachJobType(int index, JobType type)
		{
			string line = Jobs[index];
			JobLog log = JobLogsSectionData.Parse("[" + line.Substring(line.IndexOf('{')) + "]").LogData.Single();
			Assert.Equal(type, log.JobType);
			Assert.Equal((uint)index + 1, log.SequentialNumber);
			Assert.Equal(Start, log.StartTime);
			Assert.Equal(type == JobType.NetworkPrint || type == JobType.UsbPrint ? "doc.pdf" : null, log.PrintInfo?.DocumentName);
			Assert.Equal(type == JobType.Scan ? "a@x.org;b@y.org" : null, log.ScanInfo?.Destinations);
		}

		/// <summary>GDPR replacing of a user id rewrites its stored job logs and counts them.</summary>
		[Fact]
		public void GdprReplaceOfUserIdChangesRowsAndCounts()
		{
			StartPrinterApi();
			Collect();
			int alice = DBAccessProcedure.GetJoblogCollectJobInfo().Count(r => r.UserLoginId == "alice");
			Assert.True(alice >= 3);
			var parameter = ReplaceDataParameter.GetParameter(JobTypes.GdprReplacingJobLog);
			parameter.SetSettings(new List<GdprReplaceData> { new GdprReplaceData { Type = (int)JobLogDataTypeUtility.JobLogDataType.UserID, SrcString = "alice" } });
			var done = (ReplaceDataParameter)Run(parameter);
			Assert.Equal(alice, done.ReplacedCountList[0]);
			Assert.Equal(0, DBAccessProcedure.GetJoblogCollectJobInfo().Count(r => r.UserLoginId == "alice"));
			Assert.True(GdprUtility.IsReplacedString(Rows(A).First(r => r.JobType == 5).PrintDocumentName));
		}
	}
}
