namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of DataCollectResult.
    /// </summary>
    public class DataCollectResult : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets DataCollectId
        /// </summary>
        public long DataCollectId { get; set; }

        /// <summary>
        /// Gets or sets DeviceId
        /// </summary>
        public long DeviceId { get; set; }

        /// <summary>
        /// Gets or sets CollectedStatus
        /// </summary>
        public int CollectedStatus { get; set; }
    }
}
