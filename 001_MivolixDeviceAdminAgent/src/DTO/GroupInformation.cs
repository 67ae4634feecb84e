using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// One group with its parent and its neighbours in the display order.
    /// </summary>
    [DataContract]
    public class GroupInformation
    {
        [DataMember(Name = "groupId", Order = 0)]
        public string GroupId { get; set; } // グループID

        [DataMember(Name = "groupName", Order = 1)]
        public string GroupName { get; set; } // グループ名

        [DataMember(Name = "parentId", Order = 2)]
        public string ParentId { get; set; } // 親グループID

        [DataMember(Name = "autoFlag", Order = 3)]
        public int AutoFlag { get; set; } // 自動振り分けフラグ

        [DataMember(Name = "deviceCount", Order = 4)]
        public int DeviceCount { get; set; } // 機器数

        [DataMember(Name = "previousGroupId", Order = 5)]
        public string PreviousGroupId { get; set; } // 前のグループID

        [DataMember(Name = "nextGroupId", Order = 6)]
        public string NextGroupId { get; set; } // 次のグループID
    }
}
