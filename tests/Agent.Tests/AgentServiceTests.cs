/*
 * Runs the agent executable end to end under mono-service. It copies the test binaries into a
 * fresh temp bin folder and rewrites the copy's config to use a fresh DB folder and a free
 * loopback port. It then starts the service, reads and changes options over EDAConnection, and
 * checks the log for schedule rebuilds and a single stop line after the process is killed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Mivolix.EDAdmin.ComLib.Dto.AppSetting;
using Mivolix.EDAdmin.ComLib.IF;
using Xunit;

namespace Agent.Tests
{
	/// <summary>
	/// The agent exe under mono-service, on a fresh DB folder and a free port of 127.0.0.1.
	/// </summary>
	public class AgentServiceTests
	{
		[Fact]
		public void AgentStartsUnderMonoServiceAnswersRebuildsSchedulesAndStops()
		{
			var root = Path.Combine(Path.GetTempPath(), "agentsvc-" + Guid.NewGuid().ToString("N")).ToLowerInvariant();
			var bin = Path.Combine(root, "bin");
			var dbDir = Path.Combine(root, "db");
			Directory.CreateDirectory(bin);
			Directory.CreateDirectory(dbDir);
			foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
			{
				File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
			}

			// Binding port 0 makes the system pick a free port. The listener is stopped at once so
			// the agent can bind that port itself.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();

			// The copy's config gets the fresh DB folder and the free port.
			var configPath = Path.Combine(bin, "EDAAgent.exe.config");
			var config = Regex.Replace(File.ReadAllText(configPath), @"(key=""DatabaseDirectory"" value="")[^""]*", "${1}" + dbDir);
			File.WriteAllText(configPath, Regex.Replace(config, @"127\.0\.0\.1:\d+", "127.0.0.1:" + port));

			var agent = Process.Start(new ProcessStartInfo("mono-service", string.Format("--no-daemon -d:{0} -l:{1} {0}/EDAAgent.exe", bin, Path.Combine(root, "agent.lock")))
			{
				UseShellExecute = false,
			});
			var log = Path.Combine(bin, "Log", "EDAAgent.log");
			try
			{
				var connection = new EDAConnection();
				connection.Initialize(new ConnectInfo { ServerName = "127.0.0.1", PortNum = (uint)port, RecvTimeout = 10000 });

				AppSettingService options = null;
				int result;
				// Polls up to 60 times at 500 ms, about 30 s, until the agent answers. If it never
				// answers, options stays null and the next line fails.
				for (int i = 0; i < 60 && connection.GetOption(out options, out result) != ResultCode.EDAC_STATUS_SUCCESS; i++)
				{
					Thread.Sleep(500);
				}
				Assert.Equal(60000, options.SettingInfo.Option.Alert.CheckInterval);
				Assert.Equal(33, Directory.GetFiles(dbDir, "*.db").Length);

				// The first rebuild is logged at startup. Changing JobLogCollectTime below must
				// log a second one, while AlertWatcher starts only once.
				WaitFor(() => CountLines(log, "Scheduler Updated Schedules.") == 1);
				options.SettingInfo.Id = "1";
				options.SettingInfo.Option.DeviceDataCollection.JobLogCollectTime = "05:30";
				OptionSettingInfo changed;
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, connection.SetOption(options.SettingInfo, out changed, out result));
				WaitFor(() => CountLines(log, "Scheduler Updated Schedules.") == 2);
				Assert.Equal(1, CountLines(log, "AlertWatcher Start..."));
			}
			finally
			{
				// kill with no signal option sends SIGTERM, which stops the service. The stop line
				// is checked only after the process has exited within 60 s.
				Process.Start("kill", agent.Id.ToString()).WaitForExit();
				Assert.True(agent.WaitForExit(60000));
			}
			Assert.Equal(1, CountLines(log, "EDAAgent Stop."));
			Directory.Delete(root, true);
		}

		private static int CountLines(string path, string text)
		{
			if (!File.Exists(path))
			{
				return 0;
			}
			// FileShare.ReadWrite lets the log be read while the running agent still holds it open
			// for writing.
			using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
			{
				return reader.ReadToEnd().Split('\n').Count(l => l.Contains(text));
			}
		}

		private static void WaitFor(Func<bool> condition)
		{
			// Retries up to 40 times at 500 ms, about 20 s. The final check is asserted, so a
			// condition that never holds fails the test.
			for (int i = 0; i < 40 && !condition(); i++)
			{
				Thread.Sleep(500);
			}
			Assert.True(condition());
		}
	}
}
