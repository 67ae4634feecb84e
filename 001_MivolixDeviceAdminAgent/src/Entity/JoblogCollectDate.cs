using System.Linq;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Per-device collection dates plus the job log sequence number for the next collection.
    /// </summary>
    public class JoblogCollectDate : DataCollectDate
    {
        /// <summary>
        /// Gets or sets the JobLog sequence number from next time.
        /// </summary>
        public long NextSequentialNumber { get; set; }
    }
}
