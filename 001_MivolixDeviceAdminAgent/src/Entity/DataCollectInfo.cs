namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of DataCollectInfo.
    /// </summary>
    public class DataCollectInfo : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets Data CollectId
        /// </summary>
        public long DataCollectId { get; set; }

        /// <summary>
        /// Gets or sets DeviceId
        /// </summary>
        public long DeviceId { get; set; }

        /// <summary>
        /// Gets or sets ItemName
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// Gets or sets ItemValue
        /// </summary>
        public string ItemValue { get; set; }
    }
}
