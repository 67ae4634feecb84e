using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// IPアドレスレンジクラス
    /// </summary>
    [DataContract]
    public class IPAddressRange {
        //開始IPアドレス
        [DataMember(Name = "startIPAddress", Order = 0)]
        public string StartIPAddress { get; set; }
        //終了IPアドレス
        [DataMember(Name = "endIPAddress", Order = 1)]
        public string EndIPAddress { get; set; }
    }
}
