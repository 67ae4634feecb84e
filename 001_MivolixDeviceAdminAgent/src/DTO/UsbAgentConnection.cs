using System;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// USBエージェント接続情報データクラス
    /// </summary>
    [Serializable]
    public class UsbAgentConnection {

		/// <summary>ID</summary>
		public long ID { get; set; }

		/// <summary>タイムアウト値</summary>
		public Int32 Timeout { get; set; }

		/// <summary>Agentポート</summary>
		public Int32 AgentPort { get; set; }

		/// <summary>IPアドレス</summary>
		public String IPAddress { get; set; }
    }
}
