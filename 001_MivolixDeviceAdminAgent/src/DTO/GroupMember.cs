/*
 * Links one device to one group, serialized as groupId followed by deviceId.
 */
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    [DataContract]
    public class GroupMember
    {
        [DataMember(Name = "groupId", Order = 0)]
        public string GroupId { get; set; } // グループID

        [DataMember(Name = "deviceId", Order = 1)]
        public string DeviceId { get; set; } // デバイスID
    }
}
