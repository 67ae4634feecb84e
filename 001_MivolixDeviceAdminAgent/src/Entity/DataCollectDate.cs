using System;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of DataCollectDate.
    /// </summary>
    [Serializable]
    public class DataCollectDate : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets Collect Condition
        /// </summary>
        public int CollectCondition { get; set; }

        /// <summary>
        /// Gets or sets Device Id
        /// </summary>
        public long DeviceId { get; set; }

        /// <summary>
        /// Gets or sets FirstCollected Date Time
        /// </summary>
        public DateTime? FirstCollectedDatetime { get; set; }

        /// <summary>
        /// Gets or sets last Collected Date Time
        /// </summary>
        public DateTime? LastCollectedDatetime { get; set; }

        /// <summary>
        /// Gets or sets last Data Collect Id
        /// </summary>
        public long LastDataCollectId { get; set; }

        /// <summary>
        /// Gets or sets last Collected Status
        /// </summary>
        public int LastCollectedStatus { get; set; }

        /// <summary>
        /// Gets or sets RetryFlag
        /// </summary>
        public bool RetryFlag { get; set; }
    }
}
