// Stand-in for the maker's Mivolix.PCC.USB agent configuration and agent link. The USB agent's
// configuration file (EDUSBAgent.exe.config) holds the section
//   <section name="pccAgent" type="Mivolix.PCC.USB.PCCAgentConfigurationSection, Mivolix.PCC.USB" />
//   <pccAgent serverIP="127.0.0.1" serverPort="64123" />
// Messages go over TCP as one line with the message name ("EchoMessage"); the agent answers with
// one line ("OKMessage").
using System;
using System.Configuration;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace Mivolix.PCC.USB
{
	public class PCCAgentConfigurationSection : ConfigurationSection
	{
		public const string SectionName = "pccAgent";

		[ConfigurationProperty("serverIP", IsRequired = true)]
		public string ServerIP { get { return (string)this["serverIP"]; } }

		[ConfigurationProperty("serverPort", IsRequired = true)]
		public int ServerPort { get { return (int)this["serverPort"]; } }
	}

	public class ConfigurationHelper
	{
		readonly Configuration m_Configuration;

		public ConfigurationHelper(string configFile)
		{
			m_Configuration = ConfigurationManager.OpenMappedExeConfiguration(
				new ExeConfigurationFileMap { ExeConfigFilename = configFile }, ConfigurationUserLevel.None);
		}

		/// <summary>The pccAgent section, null when the file has none.</summary>
		public PCCAgentConfigurationSection AgentConfigurationSection
		{
			get
			{
				var section = m_Configuration.GetSection(PCCAgentConfigurationSection.SectionName) as PCCAgentConfigurationSection;
				return (section != null && section.ElementInformation.IsPresent) ? section : null;
			}
		}
	}

	public class Message
	{
		public bool IsOfType<T>() { return this is T; }

		internal virtual string Name { get { return GetType().Name; } }
	}

	public class OKMessage : Message { }

	public class EchoMessage : Message, IDisposable
	{
		public void Dispose() { }
	}

	/// <summary>Link to the USB agent's server.</summary>
	public class TcpListenerProxy : IDisposable
	{
		const int TimeoutMs = 5000;
		readonly string m_Host;
		readonly int m_Port;
		TcpClient m_Client;

		public TcpListenerProxy(string ip, int port)
		{
			m_Host = ip;
			m_Port = port;
		}

		/// <summary>Sends the message and returns the reply; throws when the server cannot be reached.</summary>
		public Message Send(Message message)
		{
			m_Client = new TcpClient();
			if (!m_Client.ConnectAsync(m_Host, m_Port).Wait(TimeoutMs)) throw new TimeoutException("No answer from " + m_Host);
			m_Client.ReceiveTimeout = TimeoutMs;
			NetworkStream stream = m_Client.GetStream();
			byte[] line = Encoding.ASCII.GetBytes(message.Name + "\n");
			stream.Write(line, 0, line.Length);
			string reply = new StreamReader(stream, Encoding.ASCII).ReadLine();
			return reply == "OKMessage" ? new OKMessage() : new Message();
		}

		public void Close()
		{
			if (m_Client != null) m_Client.Close();
			m_Client = null;
		}

		public void Dispose() { Close(); }
	}
}
