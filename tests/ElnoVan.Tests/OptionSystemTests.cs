using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using ElnoVan.Common;
using ElnoVan.ViewModel.Option;
using ICSharpCode.SharpZipLib.Zip;
using Mivolix.EDAdmin.ComLib.Dto.Gdpr;
using Mivolix.EDAdmin.ComLib.IF;
using netDumbster.smtp;
using Xunit;

namespace ElnoVan.Tests
{
	/// <summary>
	/// The system page's backup and restore of a DB folder, the test mail, and the replacing of a
	/// job log's user id (personal-information deletion) against the agent.
	/// </summary>
	public class OptionSystemTests
	{
		/// <summary>The system page's backup zips the DB folder's tables and config-template files with
		/// a password, leaves out the firmware tables, and lists what it zipped for the restore.</summary>
		[Fact]
		public void BackupZipsTheDbFolderWithAPassword()
		{
			string root = Path.Combine(Path.GetTempPath(), "elnovan-backup-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(root, "db", "config_template_bin"));
			var config = Path.Combine(root, "client.config");
			File.WriteAllText(config, Regex.Replace(File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile),
				"<appSettings>", "<appSettings><add key=\"DatabaseDirectory\" value=\"" + Path.Combine(root, "db") + "\" />"));
			AppDomain client = AppDomain.CreateDomain("client", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
			try
			{
				client.DoCallBack(Backup);
			}
			finally
			{
				AppDomain.Unload(client);
				Directory.Delete(root, true);
			}
		}

		private static void Backup()
		{
			string db = EDAConstants.DatabaseDirectory;
			File.WriteAllText(Path.Combine(db, "device.db"), "devices");
			File.WriteAllText(Path.Combine(db, "firmware_clause.db"), "clauses");
			File.WriteAllText(Path.Combine(db, "config_template_bin", "1.bin"), "template");
			string zip = Path.Combine(Path.GetDirectoryName(db), "backup.zip");

			var page = new OptionSystemPageViewModel { BackupPath = zip, PasswordForBackup = "secret" };
			Assert.True(page.BackupSystem());

			using (var file = new ZipFile(zip))
			{
				Assert.Equal(new[] { "BackupDBList.txt", "config_template_bin/1.bin", "device.db" }, file.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n, StringComparer.Ordinal));
				Assert.True(file.GetEntry("device.db").IsCrypted);
				Assert.Equal(256, file.GetEntry("device.db").AESKeySize);
				file.Password = "secret";
				using (var reader = new StreamReader(file.GetInputStream(file.GetEntry("device.db"))))
				{
					Assert.Equal("devices", reader.ReadToEnd());
				}
			}
		}

		/// <summary>The user id of a stored job log is listed by the personal-information deletion's
		/// wizard; the replacing the local server authentication page starts for the checked entry
		/// (EDAComClient's calls, as its DeleteJobHistory and PollingDeletingStatus make them) leaves
		/// it out of the agent's job logs.</summary>
		[Fact]
		public void ReplacingAListedUserIdRemovesItFromTheJobLogs()
		{
			using (var agent = new AgentProcess())
			{
				using (var conn = new SQLiteConnection("Data Source=" + Path.Combine(agent.DbDirectory, "joblog_collect_jobinfo.db")))
				{
					conn.Open();
					Execute(conn, "INSERT INTO joblog_collect_jobinfo(id, oapi_job_id, user_login_id, user_name, group_name, start_time, state, aborted_reason, job_type, print_document_name, scan_type, scan_to, device_id, joblog_collect_id) "
						+ "VALUES(1, 1, 'alice', 'Alice', 'Sales', '2020-01-02T03:04:05.0000000Z', 0, 0, 1, 'doc.pdf', 0, '', 1, 1)");
				}
				agent.RunInClientDomain(ReplaceListedUserId);
			}
		}

		private static void ReplaceListedUserId()
		{
			var wizard = new DeletePersonalInformationViewModel();
			wizard.GetJobHistory();
			Assert.True(wizard.HasUserID);
			var alice = Assert.Single(wizard.JobHistoryInformations);
			Assert.Equal("alice", alice.Info);

			EDAComClient client = EDAComClient.GetInstance();
			ResultCode result = 0;
			int status = 0;
			string runId = client.StartReplacingJobLog(new List<GdprReplaceData> { new GdprReplaceData { SrcString = alice.Info, Type = alice.Type } }, ref result, ref status);
			GdprReplacingProcessStatusContainer state;
			int polls = 0;
			do
			{
				Thread.Sleep(100);
				state = client.GetReplacingJobLogStatus(runId, ref result, ref status);
			}
			while (state.RunStatus < RunStatusCode.Complete && ++polls < 300);
			Assert.Equal(RunStatusCode.Complete, state.RunStatus);

			wizard = new DeletePersonalInformationViewModel();
			wizard.GetJobHistory();
			Assert.DoesNotContain(wizard.JobHistoryInformations, i => i.Info == "alice");
		}

		private static void Execute(SQLiteConnection conn, string sql)
		{
			using (var cmd = new SQLiteCommand(sql, conn))
			{
				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>The test mail's send, without sign-in, to an SMTP server on 127.0.0.1.</summary>
		[Fact]
		public void TestMailReachesTheSmtpServer()
		{
			using (SimpleSmtpServer server = Configuration.Configure().WithAddress(IPAddress.Loopback).WithRandomPort().Build())
			{
				int sent = new OptionEmailCommunication().SendMailWithSmtp("127.0.0.1", server.Configuration.Port, "", "", "agent@example.test",
					new List<string> { "admin@example.test" }, "ElnoVan", "Success.", 10000, -1, -1);

				Assert.Equal(0, sent);
				Assert.Equal(1, server.ReceivedEmailCount);
				Assert.Contains("Subject: ElnoVan", server.ReceivedEmail[0].Data);
			}
		}
	}
}
