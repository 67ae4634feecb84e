/*
 * Wraps a printer identifier, passed to the base PrinterListItem, together with the Device it
 * belongs to and, optionally, a data collection id.
 */
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.PCC;

namespace Mivolix.DeviceAdmin.Agent.DataCollection
{
    public class ServicePrinterListItem : PrinterListItem
    {
        /// <summary>
        /// This overload leaves dataCollectId at its default of 0.
        /// </summary>
        public ServicePrinterListItem(Device deviceData, PrinterIDType idType, string id) : base(idType, id)
        {
            device = deviceData;
        }

        public ServicePrinterListItem(long collectId, Device deviceData, PrinterIDType idType, string id) : base(idType, id)
        {
            dataCollectId = collectId;

            device = deviceData;
        }

        public Device device { get; set; }

        /// <summary>
        /// Only the second constructor sets this; both properties stay writable afterwards.
        /// </summary>
        public long dataCollectId { get; set; }
    }
}
