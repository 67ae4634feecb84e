using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// 表示設定情報
    /// </summary>
    [DataContract]
    public class ViewSettingData
    {
        /// <summary>
        /// 表示種別（0:管理対象機器一覧）
        /// </summary>
        [DataMember(Name = "id", Order = 0)]
        public string Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }

        /// <summary>
        /// データ
        /// </summary>
        [DataMember(Name = "data", Order = 2)]
        public string Xml { get; set; }
    }
}
