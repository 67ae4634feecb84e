using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// ファームウェア更新スケジュールIDパーツ
    /// </summary>
    [DataContract]
    public class FwScheduleIdParts {
        /// <summary>ファームウェア更新スケジュールID</summary>
        [DataMember(Name = "fwScheduleId", Order = 0)]
        public string FwScheduleId { get; set; }
    }
}
