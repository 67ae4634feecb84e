using System;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of ConfigSendLog.
    /// </summary>
    public class ConfigSendLog : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets the Sending date and time.
        /// </summary>
        public DateTime? SendDatetime { get; set; }

        /// <summary>
        /// Gets or sets the Setting template name.
        /// </summary>
        public string ConfigTmplateName { get; set; }

        /// <summary>
        /// Gets or sets the Setting template xml.
        /// </summary>
        public string ConfigTmplateXml { get; set; }

        /// <summary>
        /// Gets or sets transmission destination device info xml.
        /// </summary>
        public string ApplyDeviceInfoXml { get; set; }

        /// <summary>
        /// Gets or sets settings of the file format The Setting template.
        /// </summary>
        public int XmlSaveFormatConfigTmplate { get; set; }

        /// <summary>
        /// Gets or sets settings of the file format The transmission destination device information.
        /// </summary>
        public int XmlSaveFormatApplyDeviceInfo { get; set; }
    }
}
