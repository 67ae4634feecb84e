using System;

namespace Mivolix.DeviceAdmin.Agent.Entity {
    /// <summary>
    /// レポートフォーマット収集情報 データクラス
    /// </summary>
    public class ReportCollectItem : IDatabaseEntity {
        #region プロパティ
        /// <summary>レポートフォーマットID</summary>
        public Int64 ReportFormatId { get; set; }
        /// <summary>収集データ項目</summary>
        public String CollectItem { get; set; }
        /// <summary>収集データ使用用途種別</summary>
        public Int32 ItemType { get; set; }
        /// <summary>表示順</summary>
        public Int32 DisplayOrder { get; set; }
        #endregion
    }
}
