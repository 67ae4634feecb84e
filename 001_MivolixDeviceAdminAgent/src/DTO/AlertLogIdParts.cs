using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// アラート情報-アラートログIDのパーツ
    /// </summary>
    [DataContract]
    public class AlertLogIdParts {
        /// <summary>アラートログID</summary>
        [DataMember(Name = "alertLogId", Order = 0)]
        public string AlertLogId { get; set; }
    }
}
