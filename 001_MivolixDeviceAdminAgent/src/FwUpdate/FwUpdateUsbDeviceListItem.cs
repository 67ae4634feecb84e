/*
 * USB device list entry that passes the printer ID type and ID to its base and also carries the
 * matching Device entity.
 */
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.PCC;

namespace Mivolix.DeviceAdmin.Agent.FwUpdate
{
    public class FwUpdateUsbDeviceListItem : UsbDeviceListItem
    {
        public FwUpdateUsbDeviceListItem(Device deviceData, PrinterIDType idType, string id) : base(idType, id)
        {
            device = deviceData;
        }

        public Device device { get; set; }
    }
}
