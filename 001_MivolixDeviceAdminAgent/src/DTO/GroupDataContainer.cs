/*
 * Carries a list of group records together with the request and response records under the
 * request, response and groupList keys.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    [DataContract]
    public class GroupDataContainer : IDTOContainer
    {
        public GroupDataContainer()
        {
            // New containers start with a success result; deserialization skips this constructor,
            // so a read Response comes only from the payload.
            Response = new ResponseContainer{Result = ResultCodeKind.Success};
        }

        /// <summary>
        /// 要求情報
        /// </summary>
        [DataMember(Name = "request", Order = 0)]
        public RequestContainer Request { get; set; }
        /// <summary>
        /// 取得結果
        /// </summary>
        [DataMember(Name = "response", Order = 1)]
        public ResponseContainer Response { get; set; }
        /// <summary>
        /// グループ情報リスト
        /// </summary>
        [DataMember(Name = "groupList", Order = 2)]
        public List<GroupInformation> GroupList { get; set; }
    }
}
