/*
 * Describes one managed device as a data contract of twenty-six members whose Order values run
 * from 0 to 25 in declaration order, so the serialized sequence matches the listing. Dates and
 * times are kept as strings, so no date format is enforced here, and flag-like values are plain
 * ints rather than bools.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// 対象機器情報
    /// </summary>
    [DataContract]
    public class DeviceSummary
    {
        [DataMember(Name = "deviceId", Order = 0)]
        public string DeviceId { get; set; }

        [DataMember(Name = "createDate", Order = 1)]
        public string CreateDate { get; set; }

        [DataMember(Name = "manufacturer", Order = 2)]
        public string Manufacturer { get; set; }

        [DataMember(Name = "modelName", Order = 3)]
        public string ModelName { get; set; }

        [DataMember(Name = "ip", Order = 4)]
        public string Ip { get; set; }

        /// <summary>
        /// Dhcp and Enpc are ints, so the payload carries a number; nothing in this class limits
        /// which values are allowed.
        /// </summary>
        [DataMember(Name = "dhcp", Order = 5)]
        public int Dhcp { get; set; }

        [DataMember(Name = "enpc", Order = 6)]
        public int Enpc { get; set; }

        [DataMember(Name = "mac", Order = 7)]
        public string Mac { get; set; }

        [DataMember(Name = "sn", Order = 8)]
        public string SN { get; set; }

        [DataMember(Name = "memorySize", Order = 9)]
        public string MemorySize { get; set; }

        [DataMember(Name = "usbId", Order = 10)]
        public string UsbId { get; set; }

        [DataMember(Name = "usbPort", Order = 11)]
        public string UsbPort { get; set; }

        [DataMember(Name = "usbEmulation", Order = 12)]
        public string UsbEmulation { get; set; }

        [DataMember(Name = "adapterId", Order = 13)]
        public string AdapterId { get; set; }

        [DataMember(Name = "firmwareVersion", Order = 14)]
        public string FirmwareVersion { get; set; }

        [DataMember(Name = "firmwareVersionFull", Order = 15)]
        public string FirmwareVersionFull { get; set; }

        [DataMember(Name = "productId", Order = 16)]
        public string ProductId { get; set; }

        [DataMember(Name = "hostName", Order = 17)]
        public string HostName { get; set; }

        [DataMember(Name = "additionalInformation", Order = 18)]
        public int AdditionalInformation { get; set; }

        [DataMember(Name = "enableClientFunction", Order = 19)]
        public int EnableClientFunction { get; set; }

        /// <summary>
        /// Nested InputColumn record, null unless filled; its member order is set inside that
        /// class, not here.
        /// </summary>
        [DataMember(Name = "userInputData", Order = 20)]
        public InputColumn UserInputData { get; set; }

        [DataMember(Name = "collectedStatus", Order = 21)]
        public int CollectedStatus { get; set; }

        [DataMember(Name = "lastSuccessCollectedTime", Order = 22)]
        public string LastSuccessCollectedTime { get; set; }

        [DataMember(Name = "lastCollectedTime", Order = 23)]
        public string LastCollectedTime { get; set; }

        /// <summary>
        /// Per-device name and value items. The DeviceId of each DeviceDetail is left out of the
        /// payload, so the owning device is known only from this summary's deviceId.
        /// </summary>
        [DataMember(Name = "deviceDetailList", Order = 24)]
        public List<DeviceDetail> DeviceDetailList { get; set; }

        /// <summary>
        /// An int carried as-is; nothing in this class filters or hides entries by its value.
        /// </summary>
        [DataMember(Name = "deleteFlag", Order = 25)]
        public int DeleteFlag { get; set; }
    }
}
