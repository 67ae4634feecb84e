namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of ConfigTemplate.
    /// </summary>
    public class ConfigTemplate : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets Xml
        /// </summary>
        public string Xml { get; set; }

        /// <summary>
        /// Gets or sets XmlSaveFormat
        /// </summary>
        public int XmlSaveFormat { get; set; }

        /// <summary>
        /// Gets or sets Uid
        /// </summary>
        public string Uid { get; set; }
    }
}
