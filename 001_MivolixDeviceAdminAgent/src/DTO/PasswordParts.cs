/*
 * Wraps one MAC address as the single mac member of a payload.
 */
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    [DataContract]
    public class PasswordParts
    {
        [DataMember(Name = "mac", Order = 0)]
        public string Mac { get; set; } // 対象機器
    }
}
