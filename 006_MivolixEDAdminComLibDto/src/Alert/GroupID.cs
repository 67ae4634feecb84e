using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Alert
{
    /// <summary>
    /// グループID
    /// </summary>
    [DataContract()]
    public class GroupID
    {
        /// <summary>
        /// グループID
        /// </summary>
        [DataMember(Name = "groupId")]
        public string GroupId { get; set; }
    }
}
