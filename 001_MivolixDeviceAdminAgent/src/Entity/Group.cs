/*
 * Maps one group row: its ID, name, parent group ID, auto-sort flag, and the previousId and nextId
 * values.
 */
using System;

namespace Mivolix.DeviceAdmin.Agent.Entity {
    /// <summary>
    /// グループ データクラス
    /// </summary>
    public class Group : IDatabaseEntity {
        #region プロパティ
        /// <summary>ID</summary>
        public long Id { get; set; }
        /// <summary>グループ名</summary>
        public string Name { get; set; }
        /// <summary>親グループID</summary>
        public long ParentId { get; set; }
        /// <summary>自動仕分け区分</summary>
        public Int32 AutoFlag { get; set; }
        /// <summary>
        /// Every ID here is a non-nullable long, so an unset one reads as 0, never null.
        /// </summary>
        public long previousId { get; set; }
        public long nextId { get; set; }
        #endregion
    }
}
