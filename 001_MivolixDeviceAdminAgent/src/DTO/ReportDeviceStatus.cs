/*
 * Gives one device's collection status and the first and last collection times within a report
 * period.
 */
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    [DataContract]
    public class ReportDeviceStatus
    {
        [DataMember(Name = "deviceId", Order = 0)]
        public string DeviceId { get; set; } // 機器ID

        /// <summary>
        /// CollectCondition and LastCollectedId lack DataMember, so they stay in memory only and
        /// are never serialized.
        /// </summary>
        public int CollectCondition { get; set; } // 収集状態

        [DataMember(Name = "firstCollectedTime", Order = 1)]
        public string FirstCollectedTime { get; set; } // レポート対象期間Fromの最初に集計された日

        [DataMember(Name = "lastCollectedTime", Order = 2)]
        public string LastCollectedTime { get; set; } // レポート対象期間Toの最後に集計された日

        public string LastCollectedId { get; set; } // 最後に集計されたID

        [DataMember(Name = "status", Order = 3)]
        public int Status { get; set; } // ステータス
    }
}
