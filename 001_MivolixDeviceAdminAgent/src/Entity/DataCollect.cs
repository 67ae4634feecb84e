using System;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of DataCollect.
    /// </summary>
    public class DataCollect : IDatabaseEntity
    {
        /// <summary>
        /// Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Collect Condition
        /// </summary>
        public int CollectCondition { get; set; }

        /// <summary>
        /// Collected Date Time
        /// </summary>
        public DateTime? CollectedDatetime { get; set; }
    }
}
