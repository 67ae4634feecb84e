using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Alert
{
    /// <summary>
    /// 購読グループ
    /// </summary>
    [DataContract()]
    public class SubscriberGroup
    {
        /// <summary>
        /// アラートID
        /// </summary>
        [DataMember(Name = "alertId")]
        public string AlertId { get; set; }
        /// <summary>
        /// グループID
        /// </summary>
        [DataMember(Name = "groupId")]
        public string GroupId { get; set; }

        /// <summary>
        /// 購読する機器の台数
        /// リクエストパラメータ内での使用はない
        /// </summary>
        [DataMember(Name = "deviceCount")]
        public int DeviceCount { get; set; }
    }
}
