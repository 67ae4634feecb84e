using System;
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Entity Class for Report
    /// </summary>
    public class ReportHourlyDataContainer
    {
        /// <summary>
        /// Gets or sets  user group name
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// Gets or sets  Device collect data
        /// </summary>
        public SortedDictionary<DateTime, List<DeviceCollectDataContainer>> DeviceCollectData { get; set; }
    }
}
