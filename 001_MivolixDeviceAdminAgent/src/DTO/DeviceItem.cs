using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// グループメンバー追加・削除 収集項目クラス
    /// </summary>
    [DataContract]
    public class DeviceItem {
        //表示項目
        [DataMember(Name = "item", Order = 0)]
        public string Item { get; set; }
        //順番
        [DataMember(Name = "order", Order = 1)]
        public int Order { get; set; }
    }
}
