/*
 * Tests EDAComIFCert against scratch executables. Each test writes an empty file and a hand-built
 * .config beside it in its own temp folder, calls the installer methods on that path, then reads
 * the result back through ConfigurationManager. The config writers report 0 on success and -1 when
 * the keys they rewrite are absent. The port check reports -1 for a port in use and 0 for a free
 * one.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Configuration;
using EDAComInst;
using Xunit;

namespace Installer.Tests
{
	public class ComInstTests : IDisposable
	{
		/// <summary>
		/// A new GUID per instance, and xUnit builds one instance per test, so tests never share a
		/// folder; Dispose removes it with its contents.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "comInst" + Guid.NewGuid().ToString("N"));

		public ComInstTests() { Directory.CreateDirectory(dir); }

		public void Dispose() { Directory.Delete(dir, true); }

		/// <summary>
		/// OpenExeConfiguration reads path + ".config", so the exe file only has to exist and can
		/// stay empty. The serviceModel text goes after appSettings, inside configuration.
		/// </summary>
		string Exe(string name, string appSettings, string serviceModel = "")
		{
			var exe = Path.Combine(dir, name);
			File.WriteAllText(exe, "");
			File.WriteAllText(exe + ".config", "<?xml version=\"1.0\"?><configuration><appSettings>" + appSettings + "</appSettings>" + serviceModel + "</configuration>");
			return exe;
		}

		/// <summary>
		/// Throws if the key is absent, since Settings[key] is then null.
		/// </summary>
		static string Value(string exe, string key) => ConfigurationManager.OpenExeConfiguration(exe).AppSettings.Settings[key].Value;

		[Fact]
		public void WriteAgentConfRewritesDbDirAndEndpoints()
		{
			var exe = Exe("EDAAgent.exe", "<add key=\"DatabaseDirectory\" value=\"old\"/>",
				"<system.serviceModel><bindings><webHttpBinding><binding name=\"Normal\"/><binding name=\"HttpsBinding\"><security mode=\"Transport\"/></binding></webHttpBinding></bindings>" +
				"<services><service name=\"S\"><endpoint address=\"http://127.0.0.1:1/edaa/device/\" binding=\"webHttpBinding\" bindingConfiguration=\"Normal\" contract=\"C\"/>" +
				"<endpoint address=\"http://127.0.0.1:2/alive\" binding=\"basicHttpBinding\" contract=\"D\"/></service></services></system.serviceModel>");
			var inst = new EDAComIFCert();

			// With 8443 and true, the webHttpBinding endpoint should switch to https on 8443, keep
			// its path and take the HttpsBinding configuration. The basicHttpBinding endpoint
			// should keep its address untouched.
			Assert.Equal(0, inst.WriteAgentConf(exe, "/var/db", 8443, true));

			var config = ConfigurationManager.OpenExeConfiguration(exe);
			Assert.Equal("/var/db", config.AppSettings.Settings["DatabaseDirectory"].Value);
			var endpoints = ((ServicesSection)config.GetSection("system.serviceModel/services")).Services["S"].Endpoints;
			Assert.Equal("https://127.0.0.1:8443/edaa/device/", endpoints[0].Address.ToString());
			Assert.Equal("HttpsBinding", endpoints[0].BindingConfiguration);
			Assert.Equal("http://127.0.0.1:2/alive", endpoints[1].Address.ToString());
		}

		[Fact]
		public void ClientAndUsbAgentConfigsAreRewrittenOnlyWhereTheKeysExist()
		{
			var client = Exe("ElnoVan.exe", "<add key=\"EDAAgentPort\" value=\"1\"/><add key=\"DatabaseDirectory\" value=\"x\"/><add key=\"UseSecuredPort\" value=\"true\"/><add key=\"CustomizationNumber\" value=\"\"/>");
			var usb = Exe("EDUSBAgent.exe", "<add key=\"ListeningPort\" value=\"1\"/>");
			var inst = new EDAComIFCert();

			Assert.Equal(0, inst.WriteClientConf(client, "/var/db", 8080, false));
			Assert.Equal(0, inst.WriteUSBAgentConf(usb, 64122));
			Assert.Equal("8080", Value(client, "EDAAgentPort"));
			Assert.Equal("false", Value(client, "UseSecuredPort"));
			Assert.Equal("64122", Value(usb, "ListeningPort"));
			// An empty CustomizationNumber counts as not custom, the same as a file with no such
			// key.
			Assert.False(inst.IsCustomEDAVersion(client));

			// the client's keys are missing in the USB agent's file, and the other way round
			Assert.Equal(-1, inst.WriteClientConf(usb, "/var/db", 8080, false));
			Assert.Equal(-1, inst.WriteUSBAgentConf(client, 64122));
			Assert.False(inst.IsCustomEDAVersion(usb));
		}

		[Fact]
		public void PortCheckSeesABoundPort()
		{
			// Port 0 lets the OS pick a free loopback port, which is then read back from
			// LocalEndpoint.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			var inst = new EDAComIFCert();

			Assert.Equal(-1, inst.IsTCPPortUsed(port));
			listener.Stop();
			Assert.Equal(0, inst.IsTCPPortUsed(port));
			Assert.Equal(-1, inst.IsTCPPortUsed(443));
		}
	}
}
