using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// 装置検索用入力パラメータ
    /// </summary>
    [DataContract]
    public class DiscoveryInputParam {
        //接続方式
        [DataMember(Name = "connectType", Order = 0)]
        public int ConnectType { get; set; }
        //検索種別
        [DataMember(Name = "discoveryType", Order = 1)]
        public int DiscoveryType { get; set; }
        //検索結果リスト
        [DataMember(Name = "discoveryList", Order = 2)]
        public List<DiscoveryItem> DiscoveryList { get; set; }
    }
}
