using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using MimeKit;
using netDumbster.smtp;
using Xunit;

namespace Agent.Tests
{
	/// <summary>
	/// The alert watch as AlertWatcher runs it (GetAlertWorkers → DataCollectionForAlert → NoticeAlert →
	/// SmtpClient), against one network printer of a device file and netDumbster on 127.0.0.1, each
	/// test in a fresh agent DB.
	/// </summary>
	public class AlertTests
	{
		const string Printer = "[printer]\nip = 127.0.0.2\nmac = 00:26:AB:00:00:01\nserial = NWSN000001\nmodel = Mivolix LX-4200\nfirmware = 1.02\ndevicetype = MivolixLasers\nipsetting = static\n";
		const string PaperJam = "8|1|3|0|1|Paper jam|0|Tray 1";
		const string InkLow = "1105|1|11|0|4|Ink low|0|Black";
		static string DeviceFile;
		static long DeviceId;

		static void Run(string body)
		{
			using (var db = new AgentDatabaseDomain())
			{
				db.Run(typeof(AlertTests), body);
			}
		}

		/// <summary>Device file, DB, SMTP settings, the printer in an alert group; returns the group.</summary>
		static long Setup(string alert, int smtpPort)
		{
			DeviceFile = Path.Combine(System.Configuration.ConfigurationManager.AppSettings["DatabaseDirectory"], "devices.ini");
			Environment.SetEnvironmentVariable("MIVOLIX_DEVICE_FILE", DeviceFile);
			SetAlert(alert);
			DBValidator.Validate();
			OptionSettings options = AppSettingAccessor.GetInstance().Load();
			options.SMTPSetting.MailAccountSetting = 0;
			options.SMTPSetting.SecureSMTP = 0;
			options.SMTPSetting.Authentification = 0;
			options.SMTPSetting.SMTPHostName = "127.0.0.1";
			options.SMTPSetting.SMTPPortNumber = smtpPort;
			options.SMTPSetting.SourceMailAddress = "agent@example.test";
			AppSettingAccessor.GetInstance().Save(options);

			DeviceId = DBAccessProcedure.AddDevice(false, new Device() { Ip = "127.0.0.2", Mac = "00:26:AB:00:00:01", Sn = "NWSN000001", Modelname = "Mivolix LX-4200", Firmwareversion = "1.02" }).Id;
			long group = DBAccessProcedure.AddGroup(new Group() { Name = "office" });
			DBAccessProcedure.AddGroupMember(new List<GroupMember>() { new GroupMember() { GroupId = group, DeviceId = DeviceId } });
			return group;
		}

		static void SetAlert(string alert)
		{
			File.WriteAllText(DeviceFile, Printer + "alert = " + alert + "\n");
		}

		/// <summary>An alert template of the type, subscribed by the group, never resent while recorded (-2).</summary>
		static void Subscribe(long group, string alertType, string subject)
		{
			long template = DBAccessProcedure.AddAlertTemplate(new AlertTemplate() { TemplateName = subject, AlertType = alertType, MailAddress = "admin@example.test", MailSubject = subject, MailBody = "Body of " + subject, SendSameAlertAgainInterval = -2 });
			DBAccessProcedure.DeleteInsertAlertGroup(new List<AlertGroup>() { new AlertGroup() { AlertTemplateId = template, GroupId = group } });
		}

		/// <summary>One pass of AlertWatcher's loop.</summary>
		static void Watch()
		{
			JobParameter parameter = AlertWatchParameter.GetParameter(JobTypes.AlertWatch);
			foreach (var worker in JobWorkerRepository.GetInstance().GetAlertWorkers())
			{
				worker.DoWork(parameter);
			}
		}

		static List<AlertLog> Logs()
		{
			return DBAccessProcedure.GetAlertLog(DBAccessProcedure.ALL_ID);
		}

		/// <summary>The mails received so far, oldest first (netDumbster keeps no order).</summary>
		static List<MimeMessage> Mails(SimpleSmtpServer server)
		{
			return server.ReceivedEmail.Select(m => MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(m.Data)))).OrderBy(m => m.Date).ToList();
		}

		static SimpleSmtpServer StartServer()
		{
			return Configuration.Configure().WithAddress(IPAddress.Loopback).WithRandomPort().Build();
		}

		/// <summary>Paper jam, then ink low: each is logged and mailed with the template's subject and
		/// body and the printer's details; a recorded alert is not mailed again, a cleared and returned one is.</summary>
		[Fact]
		public void WatcherMailsPaperJamThenInkLowAndFollowsRepeatRule()
		{
			Run(nameof(WatcherMailsPaperJamThenInkLowAndFollowsRepeatRuleBody));
		}

		static void WatcherMailsPaperJamThenInkLowAndFollowsRepeatRuleBody()
		{
			using (SimpleSmtpServer server = StartServer())
			{
				long group = Setup(PaperJam, server.Configuration.Port);
				Subscribe(group, "1", "Jam at office");
				Subscribe(group, "3", "Ink at office");

				Watch();
				Assert.Equal(1, server.ReceivedEmailCount);
				MimeMessage jam = Mails(server)[0];
				Assert.Equal("Jam at office PaperJam Mivolix LX-4200", jam.Subject);
				Assert.StartsWith("Body of Jam at office", jam.TextBody);
				Assert.Contains("PaperJam", jam.TextBody);
				Assert.Contains("-AlertMailIPAddress 127.0.0.2", jam.TextBody);
				Assert.Contains("-AlertMailMAC 00:26:AB:00:00:01", jam.TextBody);
				Assert.Contains("-AlertMailSerialNumber NWSN000001", jam.TextBody);
				Assert.Equal("admin@example.test", jam.To.Mailboxes.Single().Address);
				Assert.Equal(new[] { "Jam at office PaperJam Mivolix LX-4200 " }, Logs().Select(l => l.MailSubject).ToArray());

				// still jammed: recorded, not mailed again
				Watch();
				Assert.Equal(1, server.ReceivedEmailCount);

				// jam cleared, ink low
				SetAlert(InkLow);
				Watch();
				Assert.Equal(2, server.ReceivedEmailCount);
				Assert.Equal(new[] { "Ink at office SupplyLevelLow (Black) Mivolix LX-4200", jam.Subject }, Mails(server).Select(m => m.Subject).OrderBy(x => x).ToArray());

				// jam again: its record was removed when it cleared, so it is mailed again
				SetAlert(PaperJam);
				Watch();
				Assert.Equal(3, server.ReceivedEmailCount);
				Assert.Equal(2, Mails(server).Count(m => m.Subject == jam.Subject));
				Assert.Equal(3, Logs().Count);
			}
		}

		/// <summary>An alert whose type no template of the printer's groups subscribes is neither
		/// logged nor mailed.</summary>
		[Fact]
		public void AlertNotSubscribedIsNeitherLoggedNorMailed()
		{
			Run(nameof(AlertNotSubscribedIsNeitherLoggedNorMailedBody));
		}

		static void AlertNotSubscribedIsNeitherLoggedNorMailedBody()
		{
			using (SimpleSmtpServer server = StartServer())
			{
				long group = Setup(InkLow, server.Configuration.Port);
				Subscribe(group, "1", "Jam at office");
				Watch();
				Assert.Equal(0, server.ReceivedEmailCount);
				Assert.Empty(Logs());
			}
		}

		/// <summary>A check-scanner feed error (status code path, no ALERTT) is logged as invisible
		/// with its status code and not mailed.</summary>
		[Fact]
		public void InvisibleAlertIsLoggedButNotMailed()
		{
			Run(nameof(InvisibleAlertIsLoggedButNotMailedBody));
		}

		static void InvisibleAlertIsLoggedButNotMailedBody()
		{
			using (SimpleSmtpServer server = StartServer())
			{
				long group = Setup("\nprop.CSSTC = 3MA31", server.Configuration.Port);
				Subscribe(group, "5", "Service call");
				Watch();
				Assert.Equal(0, server.ReceivedEmailCount);
				AlertLog log = Logs().Single();
				Assert.True(log.Invisible);
				Assert.Equal("3MA31", log.StatusCode);
			}
		}

		/// <summary>A scanner whose jam counter is reset between two polls of the day (5, then 1, then
		/// 3): the jams counted since the reset still add up to the limit of 3, so the alert is raised.</summary>
		[Fact]
		public void ScannerJamCounterResetStillReachesLimit()
		{
			Run(nameof(ScannerJamCounterResetStillReachesLimitBody));
		}

		static void ScannerJamCounterResetStillReachesLimitBody()
		{
			DBValidator.Validate();
			OptionSettings options = AppSettingAccessor.GetInstance().Load();
			options.Alert.CheckScannerPaperJamInterval = 3;
			AppSettingAccessor.GetInstance().Save(options);
			Device scanner = new Device() { Id = 9001, Mac = "00:26:AB:00:00:09", Sn = "SCSN000009" };

			var notices = new List<bool>();
			foreach (int jams in new[] { 5, 1, 3 })
			{
				bool notice = false;
				var properties = new List<Mivolix.PCC.IPrinterProperty>() { new Mivolix.PCC.Network.NetworkPrinterProperty("SCNINPUT1", "3,0,0,1,10,10,10," + jams + ",0") };
				Assert.True(Mivolix.DeviceAdmin.Agent.Alert.AlertDataCasheManager.Instance.SetPaperJamAlertData(scanner, properties, ref notice));
				notices.Add(notice);
			}
			Assert.Equal(new[] { false, false, true }, notices);
		}

		/// <summary>A mail that cannot be sent: the log entry and the alert record are kept (the
		/// watch goes on, its run state untouched), so the alert is not mailed later either.</summary>
		[Fact]
		public void MailFailureKeepsLogAndRecord()
		{
			Run(nameof(MailFailureKeepsLogAndRecordBody));
		}

		static void MailFailureKeepsLogAndRecordBody()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();

			long group = Setup(PaperJam, closedPort);
			Subscribe(group, "1", "Jam at office");
			JobParameter parameter = AlertWatchParameter.GetParameter(JobTypes.AlertWatch);
			RunStateKind before = parameter.RunState;
			foreach (var worker in JobWorkerRepository.GetInstance().GetAlertWorkers())
			{
				worker.DoWork(parameter);
			}
			Assert.Equal(before, parameter.RunState);
			Assert.Single(Logs());
			Assert.Single(DBAccessProcedure.GetAlertNotified(new List<long>() { DeviceId }));

			using (SimpleSmtpServer server = Configuration.Configure().WithAddress(IPAddress.Loopback).WithPort(closedPort).Build())
			{
				Watch();
				Assert.Equal(0, server.ReceivedEmailCount);
			}
		}
	}
}
