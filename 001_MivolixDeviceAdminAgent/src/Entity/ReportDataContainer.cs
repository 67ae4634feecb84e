using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// To Store Report Data
    /// </summary>
    public class ReportDataContainer
    {
        /// <summary>
        /// Gets or sets  user group name
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// Gets or sets Device collect data
        /// </summary>
        public List<DeviceCollectDataContainer> DeviceCollectData { get; set; }
    }
}
