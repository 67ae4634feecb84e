using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// 購読グループ管理情報
    /// </summary>
    [DataContract]
    public class AlertSubscriptionGroup {
        /// <summary>アラートID</summary>
        [DataMember(Name = "alertId", Order = 0)]
        public string AlertId { get; set; }

        /// <summary>グループID</summary>
        [DataMember(Name = "groupId", Order = 1)]
        public string GroupId { get; set; }

        /// <summary>装置数</summary>
        [DataMember(Name = "deviceCount", Order = 2)]
        public int DeviceCount { get; set; }
    }
}
