namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of ConfigSendLogDetail.
    /// </summary>
    public class ConfigSendLogDetail : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets record ID in the config_send_log.
        /// </summary>
        public long ConfigSendLogId { get; set; }

        /// <summary>
        /// Gets or sets destination device's mac.
        /// </summary>
        public string Mac { get; set; }

        /// <summary>
        /// Gets or sets setting information.
        /// </summary>
        public string ConfigXml { get; set; }

        /// <summary>
        /// Gets or sets the save format of the configuration information.
        /// </summary>
        public int XmlSaveFormat { get; set; }

        /// <summary>
        /// Gets or sets Serial number destination device.
        /// </summary>
        public string Sn { get; set; }
    }
}
