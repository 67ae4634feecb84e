namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of FwUpdateScheduleDevice.
    /// </summary>
    public class FwUpdateScheduleDeviceContainer
    {
        /// <summary>
        /// Gets or sets Firmware update scheduled device information.
        /// </summary>
        public Device DeviceInformation { get; set; }

        /// <summary>
        /// Gets or sets update schedule device information.
        /// </summary>
        public FwUpdateScheduleDevice FirmwareUpdateScheduleDevice { get; set; }

        /// <summary>
        /// Gets or sets firmware file information.
        /// </summary>
        public FirmwareFileInfo FirmwareFile { get; set; }

        /// <summary>
        /// Gets or sets Clause Information
        /// </summary>
        public FirmwareClause ClauseData { get; set; }
    }
}
