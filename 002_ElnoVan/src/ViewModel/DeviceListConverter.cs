/*
 * Copies one agent device record into a device-grid row passed by reference: the record's fields,
 * then the four user inputs, then the status detail item. It returns false and leaves the row
 * unchanged when the record or its DeviceId is missing.
 */
using Mivolix.EDAdmin.ComLib.Dto.Device;
using System;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// Turns the agent's device record into the device grid's row.
    /// </summary>
    public static class DeviceListConverter
    {
        /// <summary>
        /// Fills gridItem from the record's own fields, its user columns and the detail items the
        /// row has a column for (IP and status). False when the record has no DeviceId.
        /// </summary>
        public static bool ConvertDevice(ref DataGridDevice gridItem, Device device)
        {
            // On this path nothing is written, so a reused row keeps its earlier values.
            if (device == null || string.IsNullOrEmpty(device.DeviceId))
            {
                return false;
            }
            gridItem.DeviceID = device.DeviceId;
            gridItem.HostName = device.HostName;
            gridItem.IPAddress = device.Ip;
            gridItem.MACAddress = device.Mac;
            gridItem.Manufacturer = device.Manufacturer;
            gridItem.ModelName = device.ModelName;
            gridItem.SerialNumber = device.Sn;
            gridItem.FirmwareVersion = device.FirmwareVersion;
            gridItem.FirmwareFullVersion = device.FirmwareVersionFull;
            long productId;
            // A ProductId that is null, empty or not a whole number, such as "12a", gives a null
            // ProductID instead of throwing; "42" gives 42.
            gridItem.ProductID = long.TryParse(device.ProductId, out productId) ? productId : (long?)null;
            gridItem.DHCP = (int)device.Dhcp;
            gridItem.ENPC = (int)device.Enpc;
            gridItem.AdditionalInformation = device.AdditionalInformation;
            gridItem.EnableClientFunction = device.EnableClientFunction;
            // DateTime.MinValue means the record was never collected, so the row shows no date
            // instead of year 1.
            gridItem.AcquiredDate = device.LastSuccessCollectedTime == DateTime.MinValue ? (DateTime?)null : device.LastSuccessCollectedTime;
            // Without user input data, the four user columns keep the row's earlier values.
            if (device.UserInputData != null)
            {
                gridItem.Department = device.UserInputData.UserInput1;
                gridItem.Location = device.UserInputData.UserInput2;
                gridItem.Remark = device.UserInputData.UserInput3;
                gridItem.Remark2 = device.UserInputData.UserInput4;
            }
            if (device.DeviceDetailList != null)
            {
                foreach (DeviceDetail detail in device.DeviceDetailList)
                {
                    if (detail == null)
                    {
                        continue;
                    }
                    // Only "STT" is mapped and other item names are ignored; with several "STT"
                    // items, the last one wins.
                    switch (detail.ItemName)
                    {
                        case "STT":
                            gridItem.Status = detail.ItemValue;
                            break;
                    }
                }
            }
            return true;
        }
    }
}
