using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the Container of DeviceDataSet.
    /// </summary>
    public class DeviceDataSetContainer
    {
        /// <summary>
        /// Gets or sets DeviceData
        /// </summary>
        public Device Device { get; set; }

        /// <summary>
        /// Gets or sets Device Information
        /// </summary>
        public List<DeviceInfo> DeviceInfoList { get; set; }

        /// <summary>
        /// Gets or sets DeviceCollectDate
        /// </summary>
        public DeviceInfoCollectDate DeviceInfoCollectDate { get; set; }
    }
}
