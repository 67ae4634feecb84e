using System;
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Device collect data container
    /// </summary>
    public class DeviceCollectDataContainer
    {
        /// <summary>
        /// Gets or sets  Device Information
        /// </summary>
        public Device Device { get; set; }

        /// <summary>
        /// Gets or sets  CollectData
        /// </summary>
        public Dictionary<string, string> CollectData { get; set; }

        /// <summary>
        /// Gets or sets  CollectedDateTime
        /// </summary>
        public DateTime CollectedDateTime { get; set; }

        /// <summary>
        /// Gets or sets  CollectedStatus
        /// </summary>
        public bool CollectedStatus { get; set; }
    }
}
