using System;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of JoblogCollect.
    /// </summary>
    public class JoblogCollect : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets CollectCondition
        /// </summary>
        public int CollectCondition { get; set; }

        /// <summary>
        /// Gets or sets CollectedDatetime
        /// </summary>
        public DateTime? CollectedDatetime { get; set; }
    }
}
