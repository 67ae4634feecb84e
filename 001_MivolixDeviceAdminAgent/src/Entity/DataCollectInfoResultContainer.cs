using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// DataCollectInfoResultContainer
    /// </summary>
    public class DataCollectInfoResultContainer
    {
        /// <summary>
        /// DataCollectInfoList
        /// </summary>
        public List<DataCollectInfo> DataCollectInfoList { get; set; }

        /// <summary>
        /// DataCollectResult
        /// </summary>
        public DataCollectResult DataCollectResult { get; set; }
    }
}
