/*
 * Describes one device found by discovery, serialized as ipAddress, macAddress, modelName,
 * manufacturer and registeredDate in that order.
 */
using System;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// DeviceType and IPSettingType carry no DataMember attribute, so under this opt-in contract
    /// they are never written or read and stay 0 after deserialization.
    /// </summary>
    [DataContract]
    public class DiscoveryItem {
        //IPアドレス
        [DataMember(Name = "ipAddress", Order = 0)]
        public string IPAddress { get; set; }
        //MACアドレス
        [DataMember(Name = "macAddress", Order = 1)]
        public string MACAddress { get; set; }
        //デバイスタイプ
        public int DeviceType { get; set; }
        //IP設定種類
        public int IPSettingType { get; set; }
        //機種名
        [DataMember(Name = "modelName", Order = 2)]
        public string ModelName { get; set; }
        //製造元
        [DataMember(Name = "manufacturer", Order = 3)]
        public string Manufacturer { get; set; }
        //装置登録日
        [DataMember(Name = "registeredDate", Order = 4)]
        public System.DateTime RegisteredDate { get; set; }
    }
}
