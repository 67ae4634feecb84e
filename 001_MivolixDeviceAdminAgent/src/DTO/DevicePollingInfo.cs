using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// 装置ポーリング情報
    /// </summary>
    [DataContract]
    public class DevicePollingInfo {
        /// <summary>装置ID</summary>
        [DataMember(Name = "deviceId", Order = 0)]
        public string DeviceId { get; set; }
        /// <summary>詳細項目取得状態</summary>
        [DataMember(Name = "deviceDetailListStatus", Order = 1)]
        public int DeviceDetailListStatus { get; set; }
        /// <summary>詳細項目データリスト</summary>
        [DataMember(Name = "deviceDetailList", Order = 2)]
        public List<DeviceDetail> DeviceDetailList { get; set; }
    }
}
