using System;

namespace Mivolix.DeviceAdmin.Agent.Entity {
    /// <summary>
    /// レポートグループ データクラス
    /// </summary>
    public class ReportGroup : IDatabaseEntity {
        #region プロパティ
        /// <summary>レポートスケジュールID</summary>
        public Int64 ReportScheduleId　　　{ get; set; }
        /// <summary>グループID</summary>
        public Int64 GroupId　　　　　　　 { get; set; }
        #endregion
    }
}
