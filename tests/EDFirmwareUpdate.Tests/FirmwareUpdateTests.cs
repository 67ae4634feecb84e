/*
 * Runs the built firmware update tool as a separate Mono process and checks its exit code, the
 * progress it posts and the device file it changes. Each test instance writes its own device file
 * with a network printer and a TM printer and starts an HttpListener on a free loopback port. A
 * background thread records every POST as path plus body and answers "true". Run passes the device
 * file through MIVOLIX_DEVICE_FILE and waits for the tool to exit; Progress and Firmware then read
 * what the receiver recorded and the device file shows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mivolix.EDAdmin.ComLib.IF;
using Xunit;

namespace EDFirmwareUpdate.Tests
{
	/// <summary>
	/// Runs build/EDFirmwareUpdate/EDFirmwareUpdate.exe under Mono against a device file of its own,
	/// with a progress receiver on 127.0.0.1 in place of the agent.
	/// </summary>
	public class FirmwareUpdateTests : IDisposable
	{
		/// <summary>
		/// The test output folder's parent, from which the tool and its USB DLL are loaded.
		/// </summary>
		static readonly string BuildDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
		static readonly string Exe = Path.Combine(BuildDir, "EDFirmwareUpdate", "EDFirmwareUpdate.exe");

		/// <summary>
		/// A GUID-named temporary folder for each test instance; Dispose deletes it with everything
		/// in it.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "fwtest-" + Guid.NewGuid().ToString("N"));
		readonly string devices;
		readonly HttpListener agent = new HttpListener();
		/// <summary>
		/// Written by the receiver thread and read by Progress, so both access it only while
		/// holding a lock on the list.
		/// </summary>
		readonly List<string> posts = new List<string>();
		readonly int port;

		public FirmwareUpdateTests()
		{
			Directory.CreateDirectory(dir);
			devices = Path.Combine(dir, "devices.ini");
			File.WriteAllText(devices, "[printer]\nip = 127.0.0.2\nserial = X0001\nmodel = MX-100\nfirmware = 1.00\npassword = secret\ncertificate = untrusted\n\n"
				+ "[printer]\nserial = TM0001\nmodel = TM-T1\nfirmware = 2.0\nusb = 3\n");
			// Binding port 0 finds a free loopback port, which is released so the HttpListener can
			// take it.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			agent.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
			agent.Start();
			// A background thread, so a receiver still blocked in GetContext cannot keep the test
			// process alive.
			new Thread(Receive) { IsBackground = true }.Start();
		}

		public void Dispose()
		{
			// Closing the listener makes the blocked GetContext throw, which ends Receive through
			// its catch.
			agent.Close();
			Directory.Delete(dir, true);
		}

		void Receive()
		{
			try
			{
				while (true)
				{
					// Blocks until the next request arrives; each one is recorded before the reply
					// is sent.
					var ctx = agent.GetContext();
					using (var reader = new StreamReader(ctx.Request.InputStream))
					{
						string body = reader.ReadToEnd();
						// The stored entry is the URL path, one space, then the raw body.
						lock (posts) posts.Add(ctx.Request.Url.AbsolutePath + " " + body);
					}
					byte[] reply = Encoding.UTF8.GetBytes("true");
					ctx.Response.ContentType = "application/json";
					ctx.Response.OutputStream.Write(reply, 0, reply.Length);
					ctx.Response.Close();
				}
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Quotes each argument and starts the tool under mono with the device file in its
		/// environment; the assertion fails the test if it takes over 120 s.
		/// </summary>
		int Run(params string[] args)
		{
			var psi = new ProcessStartInfo("mono", "\"" + Exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false };
			psi.EnvironmentVariables["MIVOLIX_DEVICE_FILE"] = devices;
			using (var p = Process.Start(psi))
			{
				Assert.True(p.WaitForExit(120000));
				return p.ExitCode;
			}
		}

		/// <summary>statusCode/errorCode of each progress POST, e.g. "103/82".</summary>
		string[] Progress()
		{
			lock (posts)
			{
				// Every post must go to the progress path for device 7, the device id placed in
				// each update argument.
				Assert.All(posts, p => Assert.StartsWith("/edaa/firmware/schedules/progress {\"deviceId\":7,", p));
				// Example: a body containing "statusCode":103,"errorCode":82 becomes "103/82".
				return posts.Select(p => Regex.Match(p, "\"statusCode\":(\\d+),\"errorCode\":(\\d+)")).Select(m => m.Groups[1].Value + "/" + m.Groups[2].Value).ToArray();
			}
		}

		string Firmware(string serial)
		{
			string text = File.ReadAllText(devices);
			// The lazy group skips the lines after "serial = X0001" up to the first firmware line,
			// so for the file as written it returns "1.00".
			return Regex.Match(text, "serial = " + serial + "\\n(?:.*\\n)*?firmware = (.*)\\n").Groups[1].Value;
		}

		/// <summary>A firmware file in a folder of its own (004 deletes that folder); RCX files encrypted as the agent hands them over.</summary>
		string FirmwareFile(string name, string model, string version, bool rcx)
		{
			// A new folder for each file, so the check that the tool deleted it does not touch
			// other files.
			string folder = Path.Combine(dir, Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, name);
			string text = string.Format("model = {0}\nversion = {1}\n", model, version);
			if (!rcx)
			{
				File.WriteAllText(path, text);
				return path;
			}
			// RCX content is written to a ".plain" file, encrypted into the target path, and the
			// plain file is deleted.
			File.WriteAllText(path + ".plain", text);
			using (var output = new FileStream(path, FileMode.Create))
			{
				using (var input = File.OpenRead(path + ".plain")) Mivolix.PCC.CryptoHelper.EncryptFile(input, output, "CRYPTO_KEY_PLACEHOLDER");
			}
			File.Delete(path + ".plain");
			return path;
		}

		/// <summary>The password as the agent passes it: EDAComBase EncryptData under the key of 004 AuthenticationUtility.GetPassword.</summary>
		static string Encrypt(string password)
		{
			// The key material starts from the AssemblyProduct text of the tool's USB DLL, split
			// into words.
			string product = Assembly.LoadFrom(Path.Combine(BuildDir, "EDFirmwareUpdate", "Mivolix.PCC.USB.dll")).GetCustomAttribute<AssemblyProductAttribute>().Product;
			using (var md5 = MD5.Create())
			{
				Func<string, string> hex = s => BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "").ToLower();
				string[] words = product.Split(' ');
				// Each of the first three words is hashed to lower-case MD5 hex, and the second
				// hash is upper-cased.
				string[] keys = { hex(words[0]), hex(words[1]).ToUpper(), hex(words[2]) };
				// For i = 0 to 2, the seed takes from key i a prefix whose length is the i-th hex
				// digit of the third key; if that key began "3a0", the prefixes would be 3, 10 and
				// 0 characters long.
				string seed = string.Concat(Enumerable.Range(0, 3).Select(i => keys[i].Substring(0, Convert.ToInt32(keys[2][i].ToString(), 16))));
				byte[] key = md5.ComputeHash(Encoding.UTF8.GetBytes(seed));
				string encrypted;
				var connection = new EDAConnection();
				connection.Initialize(new ConnectInfo { ServerName = "127.0.0.1", PortNum = 1, RecvTimeout = 1 });
				// The MD5 of the seed is the key for GetEncryptData, and its result is the
				// password text placed in the update argument.
				Assert.Equal(ResultCode.EDAC_STATUS_SUCCESS, connection.GetEncryptData(password, out encrypted, key, key.Length));
				return encrypted;
			}
		}

		string UpdateArgument(string mode, string password, string file, string extension = "0")
		{
			return string.Join(",", mode, "0", Guid.NewGuid(), "127.0.0.1", port, "7", "127.0.0.2", Encrypt(password), "1.10", file, "false", extension);
		}

		[Fact]
		public void UpdateNetworkRcxPostsProgressAndRaisesFirmware()
		{
			string file = FirmwareFile("fw.rcx", "MX-100", "1.10", true);

			Assert.Equal(0, Run(UpdateArgument("0", "secret", file)));

			// The full run posts eleven progress entries ending in 102/0, raises X0001 to 1.10 and
			// removes the firmware file's folder.
			Assert.Equal(new[] { "0/0", "12/0", "2/0", "2/0", "2/0", "2/0", "13/0", "14/0", "15/0", "1/0", "102/0" }, Progress());
			Assert.Equal("1.10", Firmware("X0001"));
			Assert.False(Directory.Exists(Path.GetDirectoryName(file)));
		}

		[Fact]
		public void TestModeReportsEndWithoutUpdating()
		{
			// Mode "99" posts a single 102/0 and leaves the firmware at 1.00.
			Assert.Equal(0, Run(UpdateArgument("99", "secret", FirmwareFile("fw.rcx", "MX-100", "1.10", true))));

			Assert.Equal(new[] { "102/0" }, Progress());
			Assert.Equal("1.00", Firmware("X0001"));
		}

		[Fact]
		public void CheckCertificationExitsWithCertificateKind()
		{
			// password set, certificate "untrusted" -> FwCertificateKind.Untrusted
			Assert.Equal(2, Run("1,127.0.0.2"));
		}

		[Fact]
		public void UpdateTmPrinterFindsItsPortAndWritesFirmware()
		{
			string file = FirmwareFile("fw.efx", "TM-T1", "2.1", false);
			// Targets the USB printer by its serial "TM0001", gives "-" as the password and "101"
			// as the last field.
			string argument = string.Join(",", "0", "0", Guid.NewGuid(), "127.0.0.1", port, "7", "TM0001", "-", "2.1", file, "false", "101");

			Assert.Equal(0, Run(argument));

			Assert.Equal(new[] { "102/0" }, Progress());
			Assert.Equal("2.1", Firmware("TM0001"));
		}

		[Fact]
		public void VersionNotNewerReportsLatestFirmware()
		{
			// The expected exit code is 256 - 15, the low byte of -15 as Unix reports a process's
			// exit status.
			Assert.Equal(256 - 15, Run(UpdateArgument("0", "secret", FirmwareFile("fw.rcx", "MX-100", "1.00", true))));

			Assert.Equal(new[] { "103/31" }, Progress());
		}

		[Fact]
		public void WrongPasswordReportsAuthenticationError()
		{
			// A wrong password gives exit 256 - 12 with a single 103/82 post and leaves the
			// firmware at 1.00.
			Assert.Equal(256 - 12, Run(UpdateArgument("0", "guess", FirmwareFile("fw.rcx", "MX-100", "1.10", true))));

			Assert.Equal(new[] { "103/82" }, Progress());
			Assert.Equal("1.00", Firmware("X0001"));
		}

		/// <summary>
		/// Each case is split at '|' into separate process arguments, and the empty case runs the
		/// tool with no arguments.
		/// </summary>
		[Theory]
		[InlineData("")]
		[InlineData("1,127.0.0.2|extra")]
		[InlineData("5,127.0.0.2")]
		public void BadArgumentExitsWithInvalidArg(string args)
		{
			// no argument, two arguments, unknown mode
			Assert.Equal(256 - 5, Run(args.Length == 0 ? new string[0] : args.Split('|')));
		}
	}
}
