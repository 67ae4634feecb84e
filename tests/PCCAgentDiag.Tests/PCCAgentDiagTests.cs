/*
 * Runs PCCAgentDiag.exe under mono as a child process and checks its console output and log file.
 * Each test gets a temp folder with the exe, its three DLLs and a devices.ini, which the program
 * finds through an environment variable. Tests add the sample EDUSBAgent config on a free port
 * and, where a live agent server is wanted, a Python echo script listening on that port. Each run
 * must exit with code 0 within a minute.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace PCCAgentDiag.Tests
{
	/// <summary>Runs PCCAgentDiag.exe under mono from a folder of its own, as its user would, with
	/// a device file of simulated printers and the USB-agent echo stand-in on 127.0.0.1.</summary>
	public class PCCAgentDiagTests : IDisposable
	{
		// CodeBase, not Location: the runner shadow-copies the test assembly.
		static readonly string BuildDir = Path.GetDirectoryName(new Uri(typeof(PCCAgentDiagTests).Assembly.CodeBase).LocalPath);
		/// <summary>
		/// Two levels above the build folder, where the sample config and the echo script are
		/// found.
		/// </summary>
		static readonly string RepoRoot = Path.GetFullPath(Path.Combine(BuildDir, "..", ".."));

		const string TwoUsbPrinters =
			"[printer]\nmac = 00:26:AB:00:00:11\nserial = USBSN00001\nmodel = Mivolix IJ-300\nusb = 0\n" +
			"[printer]\nip = 127.0.0.2\nmac = 00:26:AB:00:00:01\nserial = NWSN000001\nmodel = Mivolix LX-4200\n" +
			"[printer]\nmac = 00:26:AB:00:00:12\nserial = USBSN00002\nmodel = Mivolix IJ-500\nusb = 1\nagent = 127.0.0.1\n";

		readonly string m_Dir = Path.Combine(Path.GetTempPath(), "pccdiag-" + Guid.NewGuid().ToString("N"));
		Process m_Echo;

		public PCCAgentDiagTests()
		{
			Directory.CreateDirectory(m_Dir);
			foreach (string name in new[] { "PCCAgentDiag.exe", "Mivolix.Core.dll", "Mivolix.PCC.dll", "Mivolix.PCC.USB.dll" })
				File.Copy(Path.Combine(BuildDir, name), Path.Combine(m_Dir, name));
			File.WriteAllText(Path.Combine(m_Dir, "devices.ini"), TwoUsbPrinters);
		}

		public void Dispose()
		{
			// Only some tests start the echo process, hence the null check.
			if (m_Echo != null && !m_Echo.HasExited) m_Echo.Kill();
			Directory.Delete(m_Dir, true);
		}

		static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>The shipped sample config, pointed at port.</summary>
		void WriteConfig(int port)
		{
			string sample = File.ReadAllText(Path.Combine(RepoRoot, "007_PCCAgentDiag", "src", "EDUSBAgent.exe.config"));
			// Only the exact text serverPort="64123" is replaced; if the sample spells it any
			// other way, the port stays as shipped.
			File.WriteAllText(Path.Combine(m_Dir, "EDUSBAgent.exe.config"), sample.Replace("serverPort=\"64123\"", "serverPort=\"" + port + "\""));
		}

		void StartEcho(int port)
		{
			m_Echo = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(RepoRoot, "stubs", "devices", "usbagent_echo.py") + "\" " + port)
			{ UseShellExecute = false, RedirectStandardOutput = true });
			// ReadLine blocks until the script reports it is listening, so the diagnostic never
			// connects before the server is up.
			Assert.StartsWith("listening", m_Echo.StandardOutput.ReadLine());
		}

		string Run()
		{
			var info = new ProcessStartInfo("mono", "\"" + Path.Combine(m_Dir, "PCCAgentDiag.exe") + "\"")
			{ UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
			info.EnvironmentVariables["MIVOLIX_DEVICE_FILE"] = Path.Combine(m_Dir, "devices.ini");
			using (Process p = Process.Start(info))
			{
				// Closing stdin leaves the program no keyboard input to wait on.
				p.StandardInput.Close();
				string output = p.StandardOutput.ReadToEnd();
				// Output is read to the end first, so the child never blocks on a full pipe while
				// the test waits.
				Assert.True(p.WaitForExit(60000));
				Assert.Equal(0, p.ExitCode);
				return output;
			}
		}

		[Fact]
		public void ListsUsbPrintersAndFindsTheAgentServerAlive()
		{
			int port = FreePort();
			WriteConfig(port);
			StartEcho(port);

			string output = Run();

			Assert.Contains("USB connected printer(s): 2", output);
			Assert.Contains("- Mivolix IJ-300 with serial number 'USBSN00001', mac address '00:26:AB:00:00:11'", output);
			Assert.Contains("- Mivolix IJ-500 with serial number 'USBSN00002', mac address '00:26:AB:00:00:12'", output);
			Assert.DoesNotContain("NWSN000001", output);
			Assert.Contains("127.0.0.1 server is alive.", output);
			Assert.Contains("Press a key to exit...", output);
			string log = File.ReadAllText(Path.Combine(m_Dir, "EDUSBAgentLogs.txt"));
			Assert.Contains("127.0.0.1 server is alive.", log);
		}

		[Fact]
		public void AgentServerStoppedIsNotAlive()
		{
			// A free port with nothing started on it gives an agent server that does not answer.
			WriteConfig(FreePort());

			Assert.Contains("127.0.0.1 server is not alive.", Run());
		}

		[Fact]
		public void MissingConfigFileIsReportedAndTheRunGoesOn()
		{
			string output = Run();

			Assert.Contains("The PCC Agent configuration file is missing.", output);
			Assert.Contains("EDUSBAgent is not running.", output);
		}

		[Fact]
		public void ConfigWithoutAgentSectionEndsTheRun()
		{
			// A config with appSettings but no agent section stops the run before the key prompt.
			File.WriteAllText(Path.Combine(m_Dir, "EDUSBAgent.exe.config"), "<?xml version=\"1.0\"?><configuration><appSettings /></configuration>");

			string output = Run();

			Assert.Contains("The PCC Agent configuration section is missing in the configuration file.", output);
			Assert.DoesNotContain("Press a key", output);
		}

		[Fact]
		public void NoUsbPrintersGivesCountZero()
		{
			File.WriteAllText(Path.Combine(m_Dir, "devices.ini"), "[printer]\nip = 127.0.0.2\nserial = NWSN000001\n");

			Assert.Contains("USB connected printer(s): 0", Run());
		}

		[Fact]
		public void RunningAgentProcessIsFound()
		{
			// A process named EDUSBAgent: a copy of sleep under that name.
			string agent = Path.Combine(m_Dir, "EDUSBAgent");
			// The expected text keeps the double space, so it must match the program's line
			// character for character.
			File.Copy("/bin/sleep", agent);
			using (Process p = Process.Start(new ProcessStartInfo(agent, "60") { UseShellExecute = false }))
			{
				try
				{
					Assert.Contains("EDUSBAgent is  running.", Run());
				}
				finally
				{
					// Killed in finally so a failed assertion does not leave the process running
					// for 60 seconds.
					p.Kill();
				}
			}
		}
	}
}
