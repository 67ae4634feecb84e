/*
 * Bundles, for one scheduled device, the device record, its schedule entry, its firmware file and
 * its clause data.
 */
namespace Mivolix.DeviceAdmin.Agent.Entity
{
    public class FwUpdateScheduleDeviceContainer
	{
        public Device DeviceInformation { get; set; }
		public FwUpdateScheduleDevice FirmwareUpdateScheduleDevice { get; set; }
        public FirmwareFileInfo FirmwareFile { get; set; }
        public FirmwareClause ClauseData { get; set; }
    }
}
