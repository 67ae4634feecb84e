/*
 * Wraps one group ID as the single groupId member of a payload.
 */
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    [DataContract]
    public class GroupIdParts
    {
        [DataMember(Name = "groupId", Order = 0)]
        public string GroupId { get; set; } // 対象グループID
    }
}
