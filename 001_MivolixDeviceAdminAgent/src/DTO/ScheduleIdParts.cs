using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// Wraps one report schedule ID.
    /// </summary>
    [DataContract]
    public class ScheduleIdParts
    {
        [DataMember(Name = "scheduleId", Order = 0)]
        public string ScheduleId { get; set; } // スケジュールID
    }
}
