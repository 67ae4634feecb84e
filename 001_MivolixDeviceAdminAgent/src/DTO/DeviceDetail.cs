/*
 * Holds one name and value detail item of a device.
 */
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    [DataContract]
    public class DeviceDetail
    {
        /// <summary>
        /// Has no DataMember, so it is never serialized.
        /// </summary>
        public string DeviceId { get; set; }

        [DataMember(Name = "itemName", Order = 0)]
        public string ItemName { get; set; } // 項目名

        [DataMember(Name = "itemValue", Order = 1)]
        public string ItemValue { get; set; } // 項目値
    }
}
