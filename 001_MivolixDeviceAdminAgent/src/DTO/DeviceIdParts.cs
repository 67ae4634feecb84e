/*
 * Wraps one device ID as the single deviceId member of a payload.
 */
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    [DataContract]
    public class DeviceIdParts
    {
        [DataMember(Name = "deviceId", Order = 0)]
        public string DeviceId { get; set; } // 対象機器
    }
}
