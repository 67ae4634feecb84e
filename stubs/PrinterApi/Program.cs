// Stand-in for the printers themselves: their built-in HTTPS JSON API, only the two routes the agent's
// job-log collection calls (MivolixHelloClientForV2.GetConfig and GetDeviceData). It listens on port 443
// of each network printer's address in the device file (MIVOLIX_DEVICE_FILE; give addresses as
// arguments to serve only those) with a self-signed certificate made at start, and answers from that
// printer's [printer] section, read again on every request:
//   POST .../getconfig?admin_password=<pw>|access_token=<token>      -> the printer's access token
//   POST .../getdevicedata?access_token=<token>|admin_password=<pw>
//        {"section":["job_log"],"sequential_number":N,"department_field":true}
//                                                                    -> {"job_log":[jobs with number >= N]}
// The admin password is the section's `password` (none = empty); the access token is derived from the
// serial number and that password. Job logs: `joblog = <one job as JSON>` lines (see the README).
// Errors are answered as the device does, HTTP 200 with {"error":"..."}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Text.Encodings.Web;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Mivolix.Core;

namespace PrinterApi
{
	static class Program
	{
		const int Port = 443;
		/// <summary>Most jobs one getdevicedata answer carries; the client pages on.</summary>
		const int PageSize = 4;

		static X509Certificate2 certificate;
		static readonly JsonSerializerOptions Plain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		static int Main(string[] args)
		{
			var addresses = args.Length > 0
				? args.ToList()
				: DeviceFile.Read().Where(p => !p.IsUsb && !string.IsNullOrEmpty(p.Get("ip"))).Select(p => p.Get("ip")).Distinct().ToList();
			if (addresses.Count == 0)
			{
				Console.Error.WriteLine("no printer address (device file: " + DeviceFile.FilePath + ")");
				return 1;
			}
			certificate = CreateCertificate();
			var listeners = new List<TcpListener>();
			foreach (string a in addresses)
			{
				var l = new TcpListener(IPAddress.Parse(a), Port);
				l.Start();
				listeners.Add(l);
				Console.WriteLine("listening on https://" + a + ":" + Port);
			}
			Task.WaitAll(listeners.Select(Accept).ToArray());
			return 0;
		}

		static X509Certificate2 CreateCertificate()
		{
			using (RSA rsa = RSA.Create(2048))
			{
				var req = new CertificateRequest("CN=printer", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
				using (X509Certificate2 c = req.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1)))
					return X509CertificateLoader.LoadPkcs12(c.Export(X509ContentType.Pfx), null);
			}
		}

		static async Task Accept(TcpListener listener)
		{
			while (true)
			{
				TcpClient client = await listener.AcceptTcpClientAsync();
				_ = Task.Run(() => Serve(client));
			}
		}

		static void Serve(TcpClient client)
		{
			try
			{
				using (client)
				using (var ssl = new SslStream(client.GetStream(), false))
				{
					client.ReceiveTimeout = 10000;
					ssl.AuthenticateAsServer(certificate, false, false);
					string head = ReadHead(ssl);
					if (head == null) return;
					string[] lines = head.Split("\r\n");
					string[] requestLine = lines[0].Split(' ');
					var headers = lines.Skip(1).Where(l => l.IndexOf(':') > 0)
						.ToDictionary(l => l.Substring(0, l.IndexOf(':')).Trim(), l => l.Substring(l.IndexOf(':') + 1).Trim(), StringComparer.OrdinalIgnoreCase);
					string v;
					if (headers.TryGetValue("Expect", out v) && v.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
					{
						byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
						ssl.Write(cont, 0, cont.Length);
					}
					int length = headers.TryGetValue("Content-Length", out v) ? int.Parse(v) : 0;
					byte[] body = new byte[length];
					for (int read = 0; read < length; )
					{
						int n = ssl.Read(body, read, length - read);
						if (n <= 0) break;
						read += n;
					}
					var local = (IPEndPoint)client.Client.LocalEndPoint;
					int status;
					string answer = Answer(local.Address.ToString(), requestLine[1], Encoding.UTF8.GetString(body), out status);
					byte[] payload = Encoding.UTF8.GetBytes(answer);
					string reply = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: "
						+ payload.Length + "\r\nConnection: close\r\n\r\n";
					byte[] replyHead = Encoding.ASCII.GetBytes(reply);
					ssl.Write(replyHead, 0, replyHead.Length);
					ssl.Write(payload, 0, payload.Length);
					ssl.Flush();
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e.Message);
			}
		}

		static string ReadHead(Stream s)
		{
			var buf = new List<byte>();
			int b;
			while ((b = s.ReadByte()) >= 0)
			{
				buf.Add((byte)b);
				int n = buf.Count;
				if (n >= 4 && buf[n - 4] == '\r' && buf[n - 3] == '\n' && buf[n - 2] == '\r' && buf[n - 1] == '\n')
					return Encoding.ASCII.GetString(buf.ToArray(), 0, n - 4);
			}
			return null;
		}

		/// <summary>The JSON answer of the printer at address to one request.</summary>
		internal static string Answer(string address, string target, string body, out int status)
		{
			status = 200;
			SimPrinter p = DeviceFile.FindNetwork(address);
			int q = target.IndexOf('?');
			string path = q < 0 ? target : target.Substring(0, q);
			var query = new Dictionary<string, string>();
			if (q >= 0)
			{
				foreach (string pair in target.Substring(q + 1).Split('&'))
				{
					int eq = pair.IndexOf('=');
					if (eq > 0) query[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1));
				}
			}
			string route = path.TrimEnd('/').Split('/').Last();
			if (p == null || (route != "getconfig" && route != "getdevicedata"))
			{
				status = 404;
				return "{}";
			}

			string password = p.Get("password") ?? string.Empty;
			string token = AccessToken(p.Get("serial"), password);
			string given;
			if (query.TryGetValue("access_token", out given))
			{
				if (given != token) return Error("invalid_access_token");
			}
			else if (!query.TryGetValue("admin_password", out given) || given != password)
			{
				// The printer refuses its Open API to a wrong administrator password.
				return Error("authentication_failed");
			}

			if (route == "getconfig")
			{
				return "{\"OpenPlatformSettings\":{\"ServerConnection\":{\"ServerSettings\":[{\"AccessToken\":\"" + token + "\"}]}}}";
			}

			JsonNode request;
			try { request = JsonNode.Parse(body); }
			catch (JsonException) { return Error("invalid_params"); }
			var result = new JsonObject();
			var sections = request?["section"] as JsonArray;
			if (sections == null || !sections.Any(s => (string)s == "job_log")) return result.ToJsonString();
			long from = request["sequential_number"] != null ? (long)request["sequential_number"] : 0;
			bool department = request["department_field"] != null && (bool)request["department_field"];
			var jobs = new JsonArray();
			foreach (JsonObject job in p.GetAll("joblog").Select(j => JsonNode.Parse(j).AsObject())
				.Where(j => (long)j["sequential_number"] >= from).OrderBy(j => (long)j["sequential_number"]).Take(PageSize))
			{
				if (!department) job.Remove("department");
				jobs.Add(job);
			}
			result["job_log"] = jobs;
			return result.ToJsonString(Plain);
		}

		static string AccessToken(string serial, string password)
		{
			byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes((serial ?? string.Empty) + ":" + password));
			return Convert.ToHexString(hash, 0, 16).ToLowerInvariant();
		}

		static string Error(string error)
		{
			return new JsonObject { ["error"] = error }.ToJsonString();
		}
	}
}
