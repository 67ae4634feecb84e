using System;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of Device.
    /// </summary>
    [Serializable]
    public class Device : IDatabaseEntity
    {
        /// <summary>
        /// Id for the record.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets Created Datetime.
        /// </summary>
        public DateTime? CreatedDatetime { get; set; }

        /// <summary>
        /// Gets or sets Manufacturer.
        /// </summary>
        public string Manufacturer { get; set; }

        /// <summary>
        /// Gets or sets Modelname.
        /// </summary>
        public string Modelname { get; set; }

        /// <summary>
        /// Gets or sets Ip.
        /// </summary>
        public string Ip { get; set; }

        /// <summary>
        /// Gets or sets Dhcp.
        /// </summary>
        public int Dhcp { get; set; }

        /// <summary>
        /// Gets or sets Mac address.
        /// </summary>
        public string Mac { get; set; }

        /// <summary>
        /// Gets or sets Sn.
        /// </summary>
        public string Sn { get; set; }

        /// <summary>
        /// Gets or sets Memorysize.
        /// </summary>
        public string Memorysize { get; set; }

        /// <summary>
        /// Gets or sets Usbid.
        /// </summary>
        public string Usbid { get; set; }

        /// <summary>
        /// Gets or sets Usbport.
        /// </summary>
        public string Usbport { get; set; }

        /// <summary>
        /// Gets or sets Usbemulation.
        /// </summary>
        public string Usbemulation { get; set; }

        /// <summary>
        /// Gets or sets Adapter.
        /// </summary>
        public string Adapter { get; set; }

        /// <summary>
        /// Gets or sets Firmware version.
        /// </summary>
        public string Firmwareversion { get; set; }

        /// <summary>
        /// Gets or sets Full string of Firmware version.
        /// </summary>
        public string FirmwareversionFull { get; set; }

        /// <summary>
        /// Gets or sets UserInput1.
        /// </summary>
        public string Userinput1 { get; set; }

        /// <summary>
        /// Gets or sets UserInput2.
        /// </summary>
        public string Userinput2 { get; set; }

        /// <summary>
        /// Gets or sets UserInput3.
        /// </summary>
        public string Userinput3 { get; set; }

        /// <summary>
        /// Gets or sets UserInput4.
        /// </summary>
        public string Userinput4 { get; set; }

        /// <summary>
        /// Gets or sets Available for printing or not.
        /// </summary>
        public int Enpc { get; set; }

        /// <summary>
        /// Gets or sets DeleteFlag.
        /// </summary>
        public int DeleteFlag { get; set; }

        /// <summary>
        /// Gets or sets ProductId.
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// Gets or sets HostName.
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// Gets or sets AdditionalInformation.
        /// </summary>
        public int AdditionalInformation { get; set; }

        /// <summary>
        /// Gets or sets EnableClientFunction.
        /// </summary>
        public int EnableClientFunction { get; set; }
    }
}
