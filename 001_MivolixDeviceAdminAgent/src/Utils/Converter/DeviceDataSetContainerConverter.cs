/*
 * Packs one USB device into a DeviceDataSetContainer. The Device comes from
 * DeviceBasicInfoConverter.ToUsbDevice with ConvertType.All, and the info list from the printer's
 * raw properties. A collect-date record stamps the given status and time as both the last and the
 * last successful collection. Every database id is UNREGISTERED_IN_DB (0), marking records that
 * are not yet stored.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DataCollection;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.PCC;
using System;
using System.Linq;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    static class DeviceDataSetContainerConverter
    {
        private const string USBDEVICE_MANUFACTURER = "MIVOLIX";
        private const long UNREGISTERED_IN_DB = 0;


        public static DeviceDataSetContainer ToDeviceDataSetContainer(
            ServiceUsbDeviceListItem deviceListItem,
            IPrinter device,
            CollectStateKind collectStatus,
            DateTime collectedTime)
        {
            var container = new DeviceDataSetContainer();
            container.Device = DeviceBasicInfoConverter.ToUsbDevice(deviceListItem, device, DeviceBasicInfoConverter.ConvertType.All);
            container.DeviceInfoList = DataCollectConverter.ToUSBDeviceInfoList(UNREGISTERED_IN_DB, device.Properties, string.Empty);
            container.DeviceInfoCollectDate = new DeviceInfoCollectDate()
            {
                DeviceId = UNREGISTERED_IN_DB,
                CollectedStatus = (int)collectStatus,
                LastCollectedDatetime = collectedTime,
                LastSuccessCollectedDatetime = collectedTime,
            };

            System.GC.KeepAlive(deviceListItem);
            System.GC.KeepAlive(device);

            return container;
        }
    }
}
