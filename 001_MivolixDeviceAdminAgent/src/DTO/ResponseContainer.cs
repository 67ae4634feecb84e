using Mivolix.DeviceAdmin.Agent.Core;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// Result of a request, read by the client as "response.result".
    /// </summary>
    [DataContract]
    public class ResponseContainer
    {
        [DataMember(Name = "result", Order = 0)]
        public ResultCodeKind Result { get; set; } // 結果コード
    }
}
