/*
 * Pairs a group with the array of devices that belong to it.
 */
using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    public class ReportGroupSetItem
    {
        public Group Group { get; set; }
        public Device[] Members { get; set; }
    }
}
