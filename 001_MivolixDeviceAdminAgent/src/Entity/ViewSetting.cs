using System;

namespace Mivolix.DeviceAdmin.Agent.Entity {
    /// <summary>
    /// ビュー設定 データクラス
    /// </summary>
    public class ViewSetting : IDatabaseEntity {
        #region プロパティ
        /// <summary>ビューID</summary>
        public Int64 Id { get; set; }
        /// <summary>ビュー名</summary>
        public String Name { get; set; }
        /// <summary>ビュー設定値</summary>
        public String Xml { get; set; }
        #endregion
    }
}
