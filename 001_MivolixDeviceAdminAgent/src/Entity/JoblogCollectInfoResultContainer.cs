using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// JoblogCollectInfoResultContainer
    /// </summary>
    public class JoblogCollectInfoResultContainer
    {
        /// <summary>
        /// JobLogCollectResult
        /// </summary>
        public JoblogCollectResult JobLogCollectResult { get; set; }

        /// <summary>
        /// JobLogCollectInfoList
        /// </summary>
        public List<JoblogCollectJobinfo> JobLogCollectInfoList { get; set; }

        /// <summary>
        /// JoblogCollectSurfaceList
        /// </summary>
        public List<JoblogCollectSurface[]> JoblogCollectSurfaceList { get; set; }
    }
}
