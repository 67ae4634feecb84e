// Stand-in for the SNMP library's requests (ElnoVan.Common.Snmp.Messenger, StreamHelper) and for the
// SNMP requests by handle of the maker's BoronCustomClient (Get/GetNext/Set with the library's
// Variable lists; here as extensions of the Mivolix.Core stand-in's BoronCustomClient). Nothing goes
// on the wire: values come from the device file through Mivolix.Core's SnmpClientVersion2 (oid.<oid>
// lines; "hex:.." = octet string, a whole number = Integer32, else text).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Mivolix.Core;

namespace ElnoVan.Common.Snmp
{
	public static class Messenger
	{
		static Mivolix.Core.SnmpClientVersion2 Agent(IPEndPoint endpoint, OctetString community)
		{
			var param = new SnmpV1Parameters(community.ToString());
			string ip = endpoint.Address.ToString();
			// A printer that is not there, or another community: no answer.
			if (Mivolix.Core.SnmpClientVersion2.Check(ip, param) != SnmpResult.None)
				throw new TimeoutException("no SNMP answer from " + endpoint);
			return new Mivolix.Core.SnmpClientVersion2(ip, null, param);
		}

		static IList<Variable> Answer(IList<Variable> answer, IList<Variable> asked)
		{
			if (answer == null) throw new InvalidOperationException("noSuchName: " + asked[0].Id);
			return answer;
		}

		public static IList<Variable> Get(VersionCode version, IPEndPoint endpoint, OctetString community, IList<Variable> variables, int timeout, Socket socket)
		{
			return Answer(DeviceAnswers.Read(Agent(endpoint, community), variables, false), variables);
		}

		public static IList<Variable> GetNext(VersionCode version, IPEndPoint endpoint, OctetString community, IList<Variable> variables, int timeout, Socket socket)
		{
			return Answer(DeviceAnswers.Read(Agent(endpoint, community), variables, true), variables);
		}

		public static IList<Variable> Set(VersionCode version, IPEndPoint endpoint, OctetString community, IList<Variable> variables, int timeout)
		{
			return Answer(DeviceAnswers.Write(Agent(endpoint, community), variables), variables);
		}
	}

	public static class StreamHelper
	{
		/// <summary>UDP socket for requests to the endpoint.</summary>
		public static Socket GetSocket(IPEndPoint endpoint)
		{
			return new Socket(endpoint.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
		}
	}

	/// <summary>BoronCustomClient's SNMP requests by handle (the handle's option of SetOption).</summary>
	public static class BoronCustomClientSnmp
	{
		public static IList<Variable> Get(this BoronCustomClient client, IList<Variable> variables, out BoronCustomClient.ENCM_RESULT result, IntPtr pvObject)
		{
			return Request(client, variables, out result, pvObject, false, snmp => DeviceAnswers.Read(snmp, variables, false));
		}

		public static IList<Variable> GetNext(this BoronCustomClient client, IList<Variable> variables, out BoronCustomClient.ENCM_RESULT result, IntPtr pvObject)
		{
			return Request(client, variables, out result, pvObject, false, snmp => DeviceAnswers.Read(snmp, variables, true));
		}

		public static IList<Variable> Set(this BoronCustomClient client, IList<Variable> variables, out BoronCustomClient.ENCM_RESULT result, IntPtr pvObject)
		{
			return Request(client, variables, out result, pvObject, true, snmp => DeviceAnswers.Write(snmp, variables));
		}

		static IList<Variable> Request(BoronCustomClient client, IList<Variable> variables, out BoronCustomClient.ENCM_RESULT result, IntPtr pvObject, bool set, Func<Mivolix.Core.SnmpClientVersion2, IList<Variable>> request)
		{
			lock (client.LockOf(pvObject))
			{
				Mivolix.Core.SnmpClientVersion2 snmp = client.ClientFor(pvObject, set, out result);
				if (snmp == null) return null;
				IList<Variable> answer = request(snmp);
				if (answer == null) result = BoronCustomClient.ENCM_RESULT.ENCM_RESULT_ERROR;
				return answer;
			}
		}
	}

	/// <summary>Variables read from / written to the printer's OIDs; null when an OID has no value
	/// (Get), no next one (GetNext) or a value can't be written.</summary>
	static class DeviceAnswers
	{
		public static IList<Variable> Read(Mivolix.Core.SnmpClientVersion2 snmp, IList<Variable> variables, bool next)
		{
			SortedDictionary<string, string> oids = snmp.Oids();
			var result = new List<Variable>();
			foreach (Variable v in variables)
			{
				string asked = v.Id.ToString();
				string oid = next ? oids.Keys.FirstOrDefault(k => oids.Comparer.Compare(k, asked) > 0) : (oids.ContainsKey(asked) ? asked : null);
				if (oid == null) return null;
				result.Add(new Variable(new ObjectIdentifier(oid), ToData(oids[oid])));
			}
			return result;
		}

		public static IList<Variable> Write(Mivolix.Core.SnmpClientVersion2 snmp, IList<Variable> variables)
		{
			foreach (Variable v in variables)
			{
				string value = ToValue(v.Data);
				if (value == null || !snmp.Set(v.Id.ToString(), value)) return null;
			}
			return variables;
		}

		static ISnmpData ToData(string value)
		{
			if (value.StartsWith("hex:", StringComparison.OrdinalIgnoreCase)) return new OctetString(HexEncoding.GetBytes(value.Substring(4)));
			int n;
			if (int.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out n)) return new Integer32(n);
			return new OctetString(value);
		}

		/// <summary>Device-file form of the data: the number, the text, or "hex:.." for bytes that are not text.</summary>
		static string ToValue(ISnmpData data)
		{
			if (data is Integer32) return data.ToString();
			var octets = data as OctetString;
			if (octets == null) return null;
			try
			{
				string text = new UTF8Encoding(false, true).GetString(octets.GetRaw());
				if (!text.Any(char.IsControl)) return text;
			}
			catch (DecoderFallbackException) { }
			return "hex:" + string.Join(" ", octets.GetRaw().Select(b => b.ToString("X2")));
		}
	}
}
