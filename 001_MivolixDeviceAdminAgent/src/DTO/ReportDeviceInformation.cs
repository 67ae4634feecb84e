/*
 * Groups five per-device status lists for a report, one per kind of data: usage, hourly peaks,
 * accessary inventory, consumables and job logs. All five share the ReportDeviceStatus shape.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    [DataContract]
    public class ReportDeviceInformation
    {
        /// <summary>
        /// Each list stays null until filled, so readers must handle a missing list as well as an
        /// empty one.
        /// </summary>
        [DataMember(Name = "deviceUsageList", Order = 0)]
        public List<ReportDeviceStatus> DeviceUsageList { get; set; } // 機器使用量情報リスト

        [DataMember(Name = "hourlyPeakUsageList", Order = 1)]
        public List<ReportDeviceStatus> HourlyPeakUsageList { get; set; } // 時間帯毎最大使用量情報リスト

        [DataMember(Name = "accessaryInventoryList", Order = 2)]
        public List<ReportDeviceStatus> AccessaryInventoryList { get; set; } // オプション在庫レベル情報リスト

        [DataMember(Name = "consumableUsageList", Order = 3)]
        public List<ReportDeviceStatus> ConsumableUsageList { get; set; } // 消耗品使用情報リスト

        [DataMember(Name = "jobLogList", Order = 4)]
        public List<ReportDeviceStatus> JobLogList { get; set; } // ジョブログリスト
    }
}
