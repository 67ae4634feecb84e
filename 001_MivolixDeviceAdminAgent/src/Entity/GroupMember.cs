namespace Mivolix.DeviceAdmin.Agent.Entity {
    /// <summary>
    /// グループメンバー データクラス
    /// </summary>
    public class GroupMember : IDatabaseEntity {
        #region プロパティ
        /// <summary>グループID</summary>
        public long GroupId                  { get; set; }
		/// <summary>装置ID</summary>
		public long DeviceId                  { get; set; }
        #endregion
    }
}
