using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// スケジュール概要データクラス
    /// </summary>
    [Serializable]
    [DataContract]
    public class ScheduleSummary {
        /// <summary>スケジュールID</summary>
        [DataMember(Name = "scheduleId", Order = 0)]
        public string ScheduleId { get; set; }

        /// <summary>スケジュール名</summary>
        [DataMember(Name = "scheduleName", Order = 1)]
        public string ScheduleName { get; set; }

        /// <summary>開始予定日時</summary>
        [DataMember(Name = "startScheduleDate", Order = 2)]
        public String StartScheduleDate { get; set; }

        /// <summary>終了予定日時</summary>
        [DataMember(Name = "endScheduleDate", Order = 3)]
        public string EndScheduleDate { get; set; }

        /// <summary>作成日時</summary>
        [DataMember(Name = "createDate", Order = 4)]
        public string CreateDate { get; set; }

        /// <summary>更新日時</summary>
        [DataMember(Name = "editDate", Order = 5)]
        public string EditDate { get; set; }

        /// <summary>終了日時</summary>
        [DataMember(Name = "endDate", Order = 6)]
        public string EndDate { get; set; }

        /// <summary>スケジュールステータス</summary>
        [DataMember(Name = "scheduleStatus", Order = 7)]
        public int ScheduleStatus { get; set; }

        /// <summary>更新対象装置数</summary>
        [DataMember(Name = "updateDeviceCount", Order = 8)]
        public int UpdateDeviceCount { get; set; }

        /// <summary>更新状況リスト</summary>
        [DataMember(Name = "scheduleDetailList", Order = 9)]
        public List<ScheduleDetail> ScheduleDetailList { get; set; }

        /// <summary>実行モード</summary>
        [DataMember(Name = "scheduleMode", Order = 10)]
        public int ScheduleMode { get; set; }

        /// <summary>繰り返し回数</summary>
        [DataMember(Name = "recurrentDay", Order = 11)]
        public int RecurrentDay { get; set; }

        /// <summary> 繰り返し初回実行日時</summary>
        [DataMember(Name = "recurrentFirstDate", Order = 12)]
        public string RecurrentFirstDate { get; set; }
    }
}
