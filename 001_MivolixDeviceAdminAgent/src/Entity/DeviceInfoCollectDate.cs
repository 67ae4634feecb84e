using System;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of DeviceCollectDate.
    /// </summary>
    public class DeviceInfoCollectDate : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets DeviceId
        /// </summary>
        public long DeviceId { get; set; }

        /// <summary>
        /// Gets or sets LastSuccessCollectedDate
        /// </summary>
        public DateTime? LastSuccessCollectedDatetime { get; set; }

        /// <summary>
        /// Gets or sets LastCollectedDate
        /// </summary>
        public DateTime? LastCollectedDatetime { get; set; }

        /// <summary>
        /// Gets or sets CollectedStatus
        /// </summary>
        public int CollectedStatus { get; set; }
    }
}
