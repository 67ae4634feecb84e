using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of FwUpdateSchedule
    /// </summary>
    public class FwUpdateScheduleContainer
    {
        /// <summary>
        /// FwUpdateSchedule
        /// </summary>
        public FwUpdateSchedule FirmwareUpdateSchedule { get; set; }

        /// <summary>
        /// FwUpdateScheduleDevice
        /// </summary>
        public List<FwUpdateScheduleDeviceContainer> FirmwareUpdateScheduleDeviceList { get; set; }
    }
}
