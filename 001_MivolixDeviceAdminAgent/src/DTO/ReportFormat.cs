/*
 * Defines a report format: the schedules that use it, the file format, up to two sort keys with
 * their orders, and the device and collected-data items the report includes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    [DataContract]
    public class ReportFormat
    {
        [DataMember(Name = "formatId", Order = 0)]
        public string FormatId { get; set; } // レポートフォーマットID

        /// <summary>
        /// Schedule IDs wrapped as ScheduleIdParts, left null unless set.
        /// </summary>
        [DataMember(Name = "scheduleIdList", Order = 1)]
        public List<ScheduleIdParts> ScheduleIdList { get; set; } // スケジュールIDリスト

        [DataMember(Name = "reportCondition", Order = 2)]
        public int ReportCondition { get; set; } // レポート作成条件

        [DataMember(Name = "fileFormat", Order = 3)]
        public string FileFormat { get; set; } // ファイル形式

        /// <summary>
        /// Sort keys and orders are free strings paired by their number suffix; nothing here checks
        /// their values or that each key has an order.
        /// </summary>
        [DataMember(Name = "sortKey1", Order = 4)]
        public string SortKey1 { get; set; } // ソート順項目番号1

        [DataMember(Name = "orderBy1", Order = 5)]
        public string OrderBy1 { get; set; } // オーダー（ソート順昇順or降順）1

        [DataMember(Name = "sortKey2", Order = 6)]
        public string SortKey2 { get; set; } // ソート順項目番号2

        [DataMember(Name = "orderBy2", Order = 7)]
        public string OrderBy2 { get; set; } // オーダー（ソート順昇順or降順）2

        [DataMember(Name = "deviceItems", Order = 8)]
        public List<DeviceItem> DeviceItems { get; set; } // レポート対象機器情報項目リスト

        [DataMember(Name = "collectedItems", Order = 9)]
        public List<CollectedItem> CollectedItems { get; set; } // レポート対象収集データ項目リスト
    }
}
