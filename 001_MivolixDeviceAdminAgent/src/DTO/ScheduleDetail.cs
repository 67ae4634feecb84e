using System;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// スケジュール詳細データクラス
    /// </summary>
    [Serializable]
    [DataContract]
    public class ScheduleDetail {
        /// <summary>スケジュールID</summary>
        [DataMember(Name = "scheduleId", Order = 0)]
        public string ScheduleId;

        /// <summary>装置ID</summary>
        [DataMember(Name = "deviceId", Order = 1)]
        public string DeviceId;

        /// <summary>アップデート前FW版</summary>
        [DataMember(Name = "beforeFirmwareVersion", Order = 4)]
        public string BeforeFirmwareVersion { get; set; }

        /// <summary>アップデート前FW全版</summary>
        [DataMember(Name = "beforeFirmwareFullVersion", Order = 5)]
        public string BeforeFirmwareFullVersion { get; set; }

        /// <summary>スケジュール開始日時</summary>
        [DataMember(Name = "startDate", Order = 6)]
        public string StartDate { get; set; }

        /// <summary>スケジュール終了日時</summary>
        [DataMember(Name = "endDate", Order = 7)]
        public string EndDate { get; set; }

        /// <summary>アップデートステータス</summary>
        [DataMember(Name = "updateStatus", Order = 8)]
        public int UpdateStatus { get; set; }

        /// <summary>ファブ設定B1値更新可否</summary>
        [DataMember(Name = "sectionB1", Order = 9)]
        public int SectionB1 { get; set; }

        /// <summary>ファブ設定B3値更新可否</summary>
        [DataMember(Name = "sectionB3", Order = 10)]
        public int SectionB3 { get; set; }

        /// <summary>ファブ設定B4値更新可否</summary>
        [DataMember(Name = "sectionB4", Order = 11)]
        public int SectionB4 { get; set; }

        /// <summary>ファームウェアファイル情報</summary>
        [DataMember(Name = "firmwareFile", Order = 2)]
        public FirmwareFileInfo FirmwareFile;

        /// <summary>規約データ</summary>
        [DataMember(Name = "clauseData", Order = 3)]
        public ClauseDataInfo ClauseData;
    }
}
