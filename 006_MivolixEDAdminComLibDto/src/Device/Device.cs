/*
 * Defines the device data contracts: a device record with hardware and network details, plus the
 * smaller records it carries or is listed with, such as user input, name/value details, collecting
 * statuses, group links, discovery settings and IP ranges. Every date is stored twice. A private
 * string member is what the serializer reads and writes, and a public DateTime is what code uses.
 * Each setter converts through ServiceConvert and writes both backing fields, so the pair stays in
 * step. If the converter throws, the catch drops the value and both fields keep their previous
 * contents.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Mivolix.EDAdmin.ComLib.Dto.Base;

namespace Mivolix.EDAdmin.ComLib.Dto.Device
{
    /// <summary>
    /// Device 
    /// </summary>
    [DataContract]
    public class Device
    {
        /// <summary>
        /// The client's DeviceId of a device the agent has not registered yet (SetDeviceInformation adds it).
        /// </summary>
        public const string DEVICE_ID_DEFAULT = "0";

        /// <summary>
        /// Backing pair for createDate: the string is the wire form and the DateTime is the typed
        /// form. Neither field has a DataMember, so only CreateDateStrProp reaches the serializer.
        /// </summary>
        private string CreateDateStrField;   
        private DateTime CreateDateField;   
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }
        /// <summary>
        /// This property is private but still serialized, because DataContractSerializer honours
        /// DataMember on non-public members. The setter parses first and stores the string only
        /// after a successful parse. A value the converter throws on therefore leaves both fields
        /// at their defaults, null and DateTime.MinValue. Unlike the other date setters in this
        /// file, this one has no null check. Null goes straight to the converter and is kept only
        /// if the converter returns without throwing.
        /// </summary>
        [DataMember(Name = "createDate")]
        private string CreateDateStrProp 
        {
            get{
                return this.CreateDateStrField;
            }
            set{
                try{
                    this.CreateDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    this.CreateDateStrField = value;
                }catch{
                }
            }
        }
        /// <summary>
        /// Setting the DateTime formats it to the wire string first. If formatting throws, the
        /// catch leaves both the string and the DateTime unchanged, so the assignment is silently
        /// ignored.
        /// </summary>
        public DateTime CreateDate {
            get{
                return this.CreateDateField;
            }
            set{
                try{
                    this.CreateDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    this.CreateDateField = value;
                }catch{
                }
            }
        }
        [DataMember(Name = "manufacturer")]
        public string Manufacturer { get; set; }
        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }
        [DataMember(Name = "ip")]
        public string Ip { get; set; }
        [DataMember(Name = "dhcp")]
        public DHCPFlag Dhcp { get; set; }
        [DataMember(Name = "enpc")]
        public ENPCFlag Enpc { get; set; }
        [DataMember(Name = "mac")]
        public string Mac { get; set; }
        [DataMember(Name = "sn")]
        public string Sn { get; set; }
        [DataMember(Name = "memorySize")]
        public string MemorySize { get; set; }
        [DataMember(Name = "usbId")]
        public string UsbId { get; set; }
        [DataMember(Name = "usbPort")]
        public string UsbPort { get; set; }
        [DataMember(Name = "usbEmulation")]
        public string UsbEmulation { get; set; }
        [DataMember(Name = "adapterId")]
        public string AdapterId { get; set; }
        [DataMember(Name = "firmwareVersion")]
        public string FirmwareVersion { get; set; }
        [DataMember(Name = "firmwareVersionFull")]
        public string FirmwareVersionFull { get; set; }
        [DataMember(Name = "productId")]
        public string ProductId { get; set; }
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }
        [DataMember(Name = "additionalInformation")]
        public Int32 AdditionalInformation { get; set; }
        [DataMember(Name = "enableClientFunction")]
        public Int32 EnableClientFunction { get; set; }
        [DataMember(Name = "userInputData")]
        public UserInputData UserInputData { get; set; }
        [DataMember(Name = "collectedStatus")]
        public CollectedStatusCode CollectedStatus { get; set; }
        /// <summary>
        /// Uses the same string/DateTime pairing as createDate, but a null wire value returns
        /// early. A null lastSuccessCollectedTime therefore leaves the string null and the DateTime
        /// at DateTime.MinValue.
        /// </summary>
        private string LastSuccessCollectedTimeStrField; 
        [DataMember(Name = "lastSuccessCollectedTime")]
        private string LastSuccessCollectedTimeStrProp 
        {
            get { return LastSuccessCollectedTimeStrField; }
            set 
            { 
                try{
                    if (value == null)
                    {
                        return;
                    }
                    LastSuccessCollectedTimeField = ServiceConvert.ConvertUtcStrToDateTime(value); 
                    LastSuccessCollectedTimeStrField = value;
                }catch{
                }
            }
        }
        private DateTime LastSuccessCollectedTimeField; 
        /// <summary>
        /// Reads DateTime.MinValue until a value is set or parsed successfully, so that value
        /// stands for the case where no time is recorded.
        /// </summary>
        public DateTime LastSuccessCollectedTime {
            get{
                return LastSuccessCollectedTimeField;
            }
            set{
                try{
                    LastSuccessCollectedTimeStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    LastSuccessCollectedTimeField = value;
                }catch{
                }
            }
        }

        /// <summary>
        /// Follows the same rules as lastSuccessCollectedTime: null is ignored, a failing parse is
        /// swallowed, and the string field is written only after the DateTime field.
        /// </summary>
        private string LastCollectedTimeStrField;
        [DataMember(Name = "lastCollectedTime")]
        private string LastCollectedTimeStrProp
        {
            get { return LastCollectedTimeStrField; }
            set
            {
                try
                {
                    if (value == null)
                    {
                        return;
                    }
                    LastCollectedTimeField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    LastCollectedTimeStrField = value;
                }
                catch
                {
                }
            }
        }
        private DateTime LastCollectedTimeField;
        public DateTime LastCollectedTime
        {
            get
            {
                return LastCollectedTimeField;
            }
            set
            {
                try
                {
                    LastCollectedTimeStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    LastCollectedTimeField = value;
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Holds open-ended name/value pairs. The array is carried as given, so the order of
        /// entries and any repeated ItemName values are preserved.
        /// </summary>
        [DataMember(Name = "deviceDetailList")]
        public DeviceDetail[] DeviceDetailList { get; set; }

    }

    /// <summary>
    /// UserInputData
    /// </summary>
    [DataContract]
    public class UserInputData
    {
        [DataMember(Name = "userInput1")]
        public string UserInput1 { get; set; }
        [DataMember(Name = "userInput2")]
        public string UserInput2 { get; set; }
        [DataMember(Name = "userInput3")]
        public string UserInput3 { get; set; }
        [DataMember(Name = "userInput4")]
        public string UserInput4 { get; set; }
        /// <summary>
        /// UserInputData carries its own deviceId next to the four free-text inputs, so the record
        /// names its device apart from any Device that holds it.
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }
    }

    /// <summary>
    /// DeviceInfomation
    /// </summary>
    [DataContract]
    public class DeviceDetail
    {
        [DataMember(Name = "itemName")]
        public string ItemName { get; set; }
        [DataMember(Name = "itemValue")]
        public string ItemValue { get; set; }
    }

    /// <summary>
    /// CollectingStatus
    /// </summary>
    [DataContract]
    public class CollectingStatus
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }
        /// <summary>
        /// The member is named Status in code but collectingStatus on the wire. The other side sees
        /// only the DataMember name.
        /// </summary>
        [DataMember(Name = "collectingStatus")]
        public CollectingStatusCode Status { get; set; }
        /// <summary>
        /// CollectedTime pairs a private wire string with a public DateTime in the same way as the
        /// Device dates: null input is ignored, and a parse failure leaves both fields unchanged.
        /// </summary>
        private string CollectedTimeStrField;
        [DataMember(Name = "collectedTime")]
        private string CollectedTimeStrProp
        {
            get { return CollectedTimeStrField; }
            set
            {
                try
                {
                    if (value == null)
                    {
                        return;
                    }
                    CollectedTimeField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    CollectedTimeStrField = value;
                }
                catch
                {
                }
            }
        }
        private DateTime CollectedTimeField;
        /// <summary>
        /// A DateTime assigned here is formatted to the wire string first. If formatting throws,
        /// the assignment is lost without notice.
        /// </summary>
        public DateTime CollectedTime
        {
            get
            {
                return CollectedTimeField;
            }
            set
            {
                try
                {
                    CollectedTimeStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    CollectedTimeField = value;
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// GroupMember
    /// </summary>
    [DataContract]
    public class GroupMember
    {
        [DataMember(Name = "groupId")]
        public string GroupId { get; set; }
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }
    }

    /// <summary>
    /// DeviceParam
    /// </summary>
    [DataContract]
    public class DeviceParam
    {
        [DataMember(Name = "mac")]
        public string Mac { get; set; }
        /// <summary>
        /// Param is carried as one opaque string next to Mac; this class does not parse it.
        /// </summary>
        [DataMember(Name = "param")]
        public string Param { get; set; }
        [DataMember(Name = "use")]
        public DeviceParamUseFlag Use { get; set; }
    }

    /// <summary>
    /// DeviceID List
    /// </summary>
    [DataContract]
    public class DeviceIDList
    {
        /// <summary>
        /// The ids are wrapped in DeviceID objects rather than plain strings, so each element
        /// serializes as an object with a deviceId key.
        /// </summary>
        [DataMember(Name = "deviceIdList")]
        public DeviceID[] DeviceIdList { get; set; }
    }

    /// <summary>
    /// DeviceID
    /// </summary>
    [DataContract]
    public class DeviceID
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }
    }

    /// <summary>
    /// MacAddr
    /// </summary>
    [DataContract]
    public class MacAddr
    {
        [DataMember(Name = "mac")]
        public string Mac { get; set; }
    }

    /// <summary>
    /// DiscoveryConfiguration
    /// </summary>
    [DataContract]
    public class DiscoveryConfiguration
    {
        /// <summary>
        /// Timeout and AgentPort are plain ints with no range checks here. Zero is what a new
        /// instance holds when nothing sets them.
        /// </summary>
        [DataMember(Name = "timeout")]
        public int Timeout { get; set; }
        [DataMember(Name = "agentPort")]
        public int AgentPort { get; set; }
        [DataMember(Name = "ipAddressRangeList")]
        public IPAddressRange[] IPAddressRangeList { get; set; }
    }

    /// <summary>
    /// IPAddressRange
    /// </summary>
    [DataContract]
    public class IPAddressRange
    {
        /// <summary>
        /// Both ends of the range are kept as strings; this class neither parses them nor compares
        /// start with end.
        /// </summary>
        [DataMember(Name = "startIPAddress")]
        public string StartIPAddress { get; set; }
        [DataMember(Name = "endIPAddress")]
        public string EndIPAddress { get; set; }
    }
}
