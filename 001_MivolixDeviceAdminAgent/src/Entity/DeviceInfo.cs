namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of DeviceInfoItems.
    /// </summary>
    public class DeviceInfo : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets DeviceId.
        /// </summary>
        public long DeviceId { get; set; }

        /// <summary>
        /// Gets or sets itemName.
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// Gets or sets itemValue.
        /// </summary>
        public string ItemValue { get; set; }
    }
}
