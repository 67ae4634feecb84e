using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// データ収集状態
    /// </summary>
    [DataContract]
    public class DeviceDataCollectState {
        /// <summary>装置ID</summary>
        [DataMember(Name = "deviceId", Order = 0)]
        public string DeviceId { get; set; }

        /// <summary>収集状態</summary>
        [DataMember(Name = "collectingStatus", Order = 1)]
        public int CollectingStatus { get; set; }

        /// <summary>収集日時</summary>
        [DataMember(Name = "collectedTime", Order = 2)]
        public string CollectedTime { get; set; }
    }
}
