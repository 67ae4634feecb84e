/*
 * Serializable database entity for one device record: creation time, manufacturer and model, IP,
 * MAC and host name, USB and adapter strings, and firmware version in short and full form. It also
 * holds four user input strings and several integer columns such as Dhcp, Enpc and DeleteFlag.
 */
using System;
namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// The attribute lets runtime serializers that check SerializableAttribute accept the type.
    /// Every property is a primitive, a string or a nullable DateTime.
    /// </summary>
    [Serializable]
    public class Device : IDatabaseEntity
	{
		public long Id { get; set; }
		public DateTime? CreatedDatetime { get; set; }
		public string Manufacturer { get; set; }
		public string Modelname { get; set; }
		public string Ip { get; set; }
		public int Dhcp { get; set; }
		public string Mac { get; set; }
		public string Sn { get; set; }
		public string Memorysize { get; set; }
		public string Usbid { get; set; }
		public string Usbport { get; set; }
		public string Usbemulation { get; set; }
		public string Adapter { get; set; }
		public string Firmwareversion { get; set; }
        public string FirmwareversionFull { get; set; }
        public string Userinput1 { get; set; }
		public string Userinput2 { get; set; }
		public string Userinput3 { get; set; }
		public string Userinput4 { get; set; }
		public int Enpc { get; set; }
		public int DeleteFlag { get; set; }
		public string ProductId { get; set; } // column added since DB version 1.1
		public string HostName { get; set; } // column added since DB version 1.1
        public int AdditionalInformation { get; set; } // added version:1.5.5
        public int EnableClientFunction { get; set; } // column added since DB version 1.15.0
    }
}
