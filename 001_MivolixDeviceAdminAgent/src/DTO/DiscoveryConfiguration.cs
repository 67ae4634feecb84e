using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// 装置検索用コンフィグレーションパラメータ
    /// </summary>
    [DataContract]
    public class DiscoveryConfiguration {
        //タイムアウト
        [DataMember(Name = "timeout", Order = 0)]
        public int Timeout { get; set; }
        //Agentポート
        [DataMember(Name = "agentPort", Order = 1)]
        public int AgentPort { get; set; }
        //IPアドレスレンジリスト
        [DataMember(Name = "ipAddressRangeList", Order = 2)]
        public List<IPAddressRange> IPAddressRangeList { get; set; }
    }
}
