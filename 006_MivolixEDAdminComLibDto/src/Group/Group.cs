/*
 * Carries group data for the group service: an envelope with request, response and an array of
 * groups. Each group has an id, a name, a parent id, an auto flag, a device count, and the ids of
 * a previous and a next group.
 */
using System.Runtime.Serialization;
using Mivolix.EDAdmin.ComLib.Dto.Base;

namespace Mivolix.EDAdmin.ComLib.Dto.Group
{
    /// <summary>
    /// Group 
    /// </summary>
    [DataContract]
    public class GroupService : IServiceBase
    {
        [DataMember(Name = "request")]
        public Request Request { get; set; }
        [DataMember(Name = "response")]
        public Response Response { get; set; }
        [DataMember(Name = "groupList")]
        public Group[] GroupList { get; set; }
    }

     /// <summary>
     /// Group
     /// </summary>
    [DataContract]
    public class Group
    {
        [DataMember(Name = "groupId")]
        public string GroupId { get; set; }
        [DataMember(Name = "groupName")]
        public string GroupName { get; set; }
        /// <summary>
        /// ParentId, PreviousGroupId and NextGroupId are plain strings holding other group ids. No
        /// link between groups is checked or resolved here.
        /// </summary>
        [DataMember(Name = "parentId")]
        public string ParentId { get; set; }
        [DataMember(Name = "autoFlag")]
        public int AutoFlag { get; set; }
        [DataMember(Name = "deviceCount")]    
        public int DeviceCount { get; set; }
        [DataMember(Name = "previousGroupId")]
        public string PreviousGroupId { get; set; }
        [DataMember(Name = "nextGroupId")]
        public string NextGroupId { get; set; }
    }
}
