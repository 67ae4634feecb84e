using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// ファームウェア更新スケジュール詳細ID
    /// </summary>
    [DataContract]
    public class UpdateScheduleDetailIdParts {
        /// <summary>ファームウェア更新スケジュール詳細ID</summary>
        [DataMember(Name = "updateScheduleDetailId", Order = 0)]
        public string UpdateScheduleDetailId { get; set; }
    }
}
