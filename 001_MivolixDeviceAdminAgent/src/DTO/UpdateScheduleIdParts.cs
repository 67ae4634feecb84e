using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// ファームウェア更新スケジュールID
    /// </summary>
    [DataContract]
    public class UpdateScheduleIdParts {
        /// <summary>ファームウェア更新スケジュールID</summary>
        [DataMember(Name = "scheduleId", Order = 0)]
        public string ScheduleId { get; set; }
    }
}
