/*
 * Groups one FwUpdateSchedule with its list of per-device containers. The class does not implement
 * IDatabaseEntity.
 */
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class FwUpdateScheduleContainer
	{
        public FwUpdateSchedule FirmwareUpdateSchedule { get; set; }
        public List<FwUpdateScheduleDeviceContainer> FirmwareUpdateScheduleDeviceList { get; set; }
    }
}
