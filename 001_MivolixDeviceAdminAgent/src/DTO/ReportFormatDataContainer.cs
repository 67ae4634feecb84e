/*
 * Carries one report-format request and its answer as a single data contract, whose member names
 * and orders fix the wire layout. A container built in code starts with a Success response, so its
 * result stays Success unless a handler replaces it.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// Request and response envelope for report formats, schedules and archives.
    /// </summary>
    [DataContract]
    public class ReportFormatDataContainer : IDTOContainer
    {
        public ReportFormatDataContainer()
        {
            // DataContract serializers create objects without running constructors, so a
            // deserialized container has a Response only if the payload contained one.
            Response = new ResponseContainer{Result = ResultCodeKind.Success};
        }

        [DataMember(Name = "request", Order = 0)]
        public RequestContainer Request { get; set; } // 要求情報

        [DataMember(Name = "response", Order = 1)]
        public ResponseContainer Response { get; set; } // 取得結果

        [DataMember(Name = "reportFormatIdList", Order = 2)]
        public List<ReportIdParts> ReportFormatIdList { get; set; } // レポートフォーマットIDリスト

        [DataMember(Name = "reportFormatList", Order = 3)]
        public List<ReportFormat> ReportFormatList { get; set; } // レポートフォーマットリスト

        [DataMember(Name = "scheduleInfo", Order = 4)]
        public ReportSchedule ScheduleInfo { get; set; } // スケジュール情報

        [DataMember(Name = "reportArchiveList", Order = 5)]
        public List<ReportArchive> ReportArchiveList { get; set; } // レポートアーカイブリスト

        [DataMember(Name = "runId", Order = 6)]
        public string RunId { get; set; } // 実行ID

        [DataMember(Name = "runStatus", Order = 7)]
        public int RunStatus { get; set; } // 実行ステータス
    }
}
