using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// 収集項目登録クラス
    /// </summary>
    [DataContract]
    public class CollectedItem {
        //表示項目
        [DataMember(Name = "item", Order = 0)]
        public string Item { get; set; }
        //順番
        [DataMember(Name = "order", Order = 1)]
        public int Order { get; set; }
    }
}
