/*
 * Serves as the xUnit collection fixture for "slapd", so its constructor runs once before the
 * collection's first test and Dispose runs after its last. The constructor picks two free ports,
 * points libldap at the CA file in a new run folder, then runs the script's start command, which
 * must leave slapd.pid in that folder. Dispose runs the stop command with the same folder and then
 * deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Xunit;

namespace Ldap.Tests
{
	/// <summary>
	/// Starts Debian's slapd on 127.0.0.1 (ldap and ldaps on free ports) through slapd/ldap-server.sh
	/// and stops it by its pid at the end.
	/// </summary>
	public sealed class SlapdFixture : IDisposable
	{
		public const string BaseDn = "dc=example,dc=test";
		public const string AdminDn = "cn=admin,dc=example,dc=test";
		public const string AdminPassword = "secret";

		public int Port { get; }
		public int SslPort { get; }
		public int Pid { get; }
		private readonly string runDir;
		private readonly string script;

		/// <summary>
		/// The libc call changes the native environment that libldap reads, which
		/// Environment.SetEnvironmentVariable does not reach on Unix. The 1 overwrites any value
		/// already set.
		/// </summary>
		[DllImport("libc")]
		private static extern int setenv(string name, string value, int overwrite);

		public SlapdFixture()
		{
			runDir = Path.Combine(Path.GetTempPath(), "ldap-tests-" + Guid.NewGuid().ToString("N"));
			script = Path.Combine(AppContext.BaseDirectory, "slapd", "ldap-server.sh");
			Port = FreePort();
			SslPort = FreePort();
			// libldap reads its TLS settings from the process environment when it first starts.
			setenv("LDAPTLS_CACERT", Path.Combine(runDir, "server.pem"), 1);
			Run("start", Port.ToString(), SslPort.ToString());
			Pid = int.Parse(File.ReadAllText(Path.Combine(runDir, "slapd.pid")).Trim());
		}

		/// <summary>
		/// Binds port 0 to learn a free port and releases it at once, so the caller can bind it
		/// later.
		/// </summary>
		public static int FreePort()
		{
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		/// <summary>
		/// The script gets the command first, then the run folder, then any further arguments, here
		/// the two ports. Stdout is drained so the script can't block on it, and a nonzero exit
		/// throws with the stderr text.
		/// </summary>
		private void Run(params string[] args)
		{
			var psi = new ProcessStartInfo("bash") { RedirectStandardOutput = true, RedirectStandardError = true };
			psi.ArgumentList.Add(script);
			psi.ArgumentList.Add(args[0]);
			psi.ArgumentList.Add(runDir);
			for (int i = 1; i < args.Length; i++) psi.ArgumentList.Add(args[i]);
			using (var p = Process.Start(psi))
			{
				string err = p.StandardError.ReadToEnd();
				p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				if (p.ExitCode != 0) throw new InvalidOperationException("ldap-server.sh " + args[0] + ": " + err);
			}
		}

		public void Dispose()
		{
			Run("stop");
			Directory.Delete(runDir, true);
		}
	}

	[CollectionDefinition("slapd")]
	public class SlapdCollection : ICollectionFixture<SlapdFixture> { }
}
