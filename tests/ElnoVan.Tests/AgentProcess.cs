using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Mivolix.EDAdmin.ComLib.Dto.AppSetting;
using Mivolix.EDAdmin.ComLib.IF;

namespace ElnoVan.Tests
{
	/// <summary>
	/// The agent (build/EDAAgent) under mono-service on a fresh DB folder and a free port of 127.0.0.1.
	/// CreateClientDomain gives an AppDomain whose config points the client's EDAAgentPort setting at it.
	/// Dispose stops it by its process id.
	/// </summary>
	public sealed class AgentProcess : IDisposable
	{
		private readonly Process agent;
		private readonly string root;

		public AgentProcess()
		{
			root = Path.Combine(Path.GetTempPath(), "elnovan-" + Guid.NewGuid().ToString("N")).ToLowerInvariant();
			var bin = Path.Combine(root, "bin");
			var dbDir = Path.Combine(root, "db");
			Directory.CreateDirectory(bin);
			Directory.CreateDirectory(dbDir);
			foreach (var file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "EDAAgent")))
			{
				File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
			}

			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();

			var configPath = Path.Combine(bin, "EDAAgent.exe.config");
			var config = Regex.Replace(File.ReadAllText(configPath), @"(key=""DatabaseDirectory"" value="")[^""]*", "${1}" + dbDir);
			File.WriteAllText(configPath, Regex.Replace(config, @"127\.0\.0\.1:\d+", "127.0.0.1:" + Port));

			agent = Process.Start(new ProcessStartInfo("mono-service", string.Format("--no-daemon -d:{0} -l:{1} {0}/EDAAgent.exe", bin, Path.Combine(root, "agent.lock")))
			{
				UseShellExecute = false,
			});

			var connection = new EDAConnection();
			connection.Initialize(new ConnectInfo { ServerName = "127.0.0.1", PortNum = (uint)Port, RecvTimeout = 10000 });
			AppSettingService options;
			int result;
			for (int i = 0; i < 60 && connection.GetOption(out options, out result) != ResultCode.EDAC_STATUS_SUCCESS; i++)
			{
				Thread.Sleep(500);
			}
		}

		public int Port { get; private set; }

		/// <summary>The agent's DB folder.</summary>
		public string DbDirectory { get { return Path.Combine(root, "db"); } }

		/// <summary>
		/// An AppDomain of the test folder whose config is the test's with EDAAgentPort set to Port
		/// (ElnoVan.Common.EDAConstants reads it; Mono reads an AppDomain's config only once).
		/// </summary>
		public AppDomain CreateClientDomain()
		{
			var config = Path.Combine(root, "client.config");
			File.WriteAllText(config, Regex.Replace(File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile),
				@"(key=""EDAAgentPort"" value="")[^""]*", "${1}" + Port));
			return AppDomain.CreateDomain("client", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
		}

		/// <summary>Runs the test in a client domain against a new agent.</summary>
		public static void RunInClient(CrossAppDomainDelegate test)
		{
			using (var agent = new AgentProcess())
			{
				agent.RunInClientDomain(test);
			}
		}

		/// <summary>Runs the test in a client domain against this agent, and unloads the domain.</summary>
		public void RunInClientDomain(CrossAppDomainDelegate test)
		{
			AppDomain client = CreateClientDomain();
			try
			{
				client.DoCallBack(test);
			}
			finally
			{
				AppDomain.Unload(client);
			}
		}

		public void Dispose()
		{
			Process.Start("kill", agent.Id.ToString()).WaitForExit();
			agent.WaitForExit(60000);
			Directory.Delete(root, true);
		}
	}
}
