using System;

namespace Mivolix.DeviceAdmin.Agent.Entity {
    /// <summary>
    /// レポートフォーマット データクラス
    /// </summary>
    public class ReportFormat : IDatabaseEntity {
        #region プロパティ
        /// <summary>ID</summary>
        public Int64 Id { get; set; }
        /// <summary>レポート条件種別</summary>
        public Int32 ReportCondition { get; set; }
        /// <summary>ファイルフォーマット</summary>
        public String FileFormat { get; set; }
        /// <summary>ソートキー１</summary>
        public String SortKey1 { get; set; }
        /// <summary>並び順１</summary>
        public String OrderBy1 { get; set; }
        /// <summary>ソートキー２</summary>
        public String SortKey2 { get; set; }
        /// <summary>並び順２</summary>
        public String OrderBy2 { get; set; }
        #endregion
    }
}
