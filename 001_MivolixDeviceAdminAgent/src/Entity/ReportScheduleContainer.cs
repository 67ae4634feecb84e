using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Report schedule Container
    /// </summary>
    public class ReportScheduleContainer
    {
        /// <summary>
        /// Report schedule data
        /// </summary>
        public ReportSchedule ReportSchedule { get; set; }

        /// <summary>
        /// Report group list.
        /// </summary>
        public List<ReportGroup> ReportGroupList { get; set; }
    }
}
