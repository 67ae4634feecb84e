using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// ReportFormatContainer
    /// </summary>
    public class ReportFormatContainer
    {
        /// <summary>
        /// ReportFormat
        /// </summary>
        public ReportFormat ReportFormat { get; set; }

        /// <summary>
        /// ReportCollectItemList
        /// </summary>
        public List<ReportCollectItem> ReportCollectItemList { get; set; }
    }
}
