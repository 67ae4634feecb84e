/*
 * Wraps one report format ID as the single formatId payload member.
 */
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    [DataContract]
    public class ReportIdParts
    {
        [DataMember(Name = "formatId", Order = 0)]
        public string FormatId { get; set; } // レポートフォーマットID
    }
}
