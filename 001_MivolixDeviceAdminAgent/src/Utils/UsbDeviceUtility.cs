using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    using Device = Mivolix.DeviceAdmin.Agent.Entity.Device;
    using IPrinterProperty = Mivolix.PCC.IPrinterProperty;

    /// <summary>
    /// the util text for usb-device.
    /// </summary>
    internal static class USBDeviceUtility
    {
        #region private const field

        private static string AlternativeMacFlag = "USB_";

        private static string MacIdentifier = "MAC_";

        #endregion

        #region public static methods

        /// <summary>
        /// it isUsbDevice.
        /// </summary>
        /// <param name="device">device entity.</param>
        /// <returns>true - is USB.</returns>
        public static bool IsUsbDevice(Device device)
        {
            //NOTE: usbEmulation and usbid and usbport is nullable in database.
            if (string.IsNullOrEmpty(device.Usbemulation) &&
                string.IsNullOrEmpty(device.Usbid) &&
                string.IsNullOrEmpty(device.Usbport))
            {
                // A device counts as USB if any one of the three USB columns holds a value.
                return false;
            }

            return true;
        }

        public static string GetAlternativeMacValue(Device device)
        {
            string alternativeMac = string.Empty;

            if (DeviceBasicInfoUtility.CanMibAccessViaUsb(device))
            {
                // Mib supported.
                if (string.IsNullOrEmpty(device.Mac))
                {
                    // Example: serial ABC123 gives "USB_ABC123".
                    alternativeMac = string.Format("{0}{1}", AlternativeMacFlag, device.Sn);
                }
                else if (device.Mac.StartsWith(AlternativeMacFlag + MacIdentifier))
                {
                    // Already in "USB_MAC_" form, so kept as it is.
                    alternativeMac = device.Mac;
                }
                else if (device.Mac.StartsWith(AlternativeMacFlag))
                {
                    // Returns the serial with the "USB_" prefix.
                    alternativeMac = string.Format("{0}{1}", AlternativeMacFlag, device.Sn);
                }
                else
                {
                    // Example: MAC 00-11-22-33-44-55 gives "USB_MAC_00-11-22-33-44-55".
                    alternativeMac = string.Format("{0}{1}", (AlternativeMacFlag + MacIdentifier), device.Mac);
                }
            }
            else
            {
                // Mib not supported.
                if (string.IsNullOrEmpty(device.Sn))
                {
                    // Don't care about device without any unique key.
                    alternativeMac = string.Empty;
                }
                else
                {
                    alternativeMac = string.Format("{0}{1}", AlternativeMacFlag, device.Sn);
                }
            }

            return alternativeMac;
        }

        /// <summary>
        /// Get UsbDevice's DiscoveryResult AlternativeMAC address.
        /// </summary>
        /// <param name="property">IPrinterProperty's Key is must be use "SN".</param>
        /// <returns>if it isnot use ["SN"] Key than alt MAC = String.Empty.</returns>
        public static string GetAlternativeMacValue(IPrinterProperty property)
        {
            string alternativeMac = string.Empty;

            if (property == null)
            {
                return string.Empty;
            }

            // Only a property keyed "SN" yields a value; any other key gives an empty string.
            if (property.Key == "SN")
            {
                return string.Format("{0}{1}", (AlternativeMacFlag), property.Value);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// <para>Generates an alternative MAC address to be saved in the db.</para>
        /// <para>This method can be used only for USB connection devices.</para>
        /// <para>procedure.</para>
        /// <para>1. MIB supported, the MAC obtained by MIB discovery is used.</para>
        /// <para>2. In the case of an unsupported MIB or error, use the SN obtained from PCC.</para>
        /// </summary>
        /// <param name="device">needs network-media. USBEmulation value required.</param>
        /// <param name="properties">the list of PCC results.</param>
        /// <returns>AlternativeMacAddress.</returns>
        public static string GetAlternativeDbMacValue(Device device, List<IPrinterProperty> properties)
        {
            // Returns null for missing input, but an empty string when neither MAC nor serial can
            // be used.
            if (device == null || properties == null)
            {
                return null;
            }

            string alternativeMacDb = string.Empty;
            string mac = string.Empty;
            string sn = string.Empty;

            bool isMibSupported = DeviceBasicInfoUtility.CanMibAccessViaUsb(device);

            // get mac/sn address from pcc result.
            foreach (IPrinterProperty value in properties)
            {
                // A later property with the same key overwrites an earlier one until both values
                // are found.
                if (value.Key == "MAC")
                {
                    mac = value.Value;
                }
                else if (value.Key == "SN")
                {
                    sn = value.Value;
                }

                if (!string.IsNullOrEmpty(mac) && !string.IsNullOrEmpty(sn))
                {
                    break;
                }
            }

            if (isMibSupported)
            {
                // Mib support.
                if (!string.IsNullOrEmpty(mac))
                {
                    // A MAC is preferred over the serial when the MIB is reachable.
                    alternativeMacDb = string.Format("{0}{1}{2}", AlternativeMacFlag, MacIdentifier, mac);
                }
                else if (!string.IsNullOrEmpty(sn))
                {
                    alternativeMacDb = string.Format("{0}{1}", AlternativeMacFlag, sn);
                }
            }
            else
            {
                // Mib not support
                if (!string.IsNullOrEmpty(sn))
                {
                    alternativeMacDb = string.Format("{0}{1}", AlternativeMacFlag, sn);
                }
            }

            System.GC.KeepAlive(properties);

            return alternativeMacDb;
        }

        /// <summary>
        /// Returns null for a device that is not USB or lacks MIB access, and an empty string when
        /// the value is not in "USB_MAC_" form.
        /// </summary>
        public static string GetMacValue(Device device, string alternativeMacValue)
        {
            // If device and value is empty, the device is unknown.
            string macValue = null;

            // mib supported.
            if (DeviceBasicInfoUtility.IsUsbConnectDevice(device) && DeviceBasicInfoUtility.CanMibAccessViaUsb(device))
            {
                string sampleAlternativeMac = AlternativeMacFlag + MacIdentifier;

                // alternativeMacValue must not be null here, or StartsWith throws.
                if (alternativeMacValue.StartsWith(sampleAlternativeMac))
                {
                    // Get MacAdrress ex. USB_MAC_00-00-00-00-00-00 -> 00-00-00-00-00-00 : "USB_MAC_" is 8 char.
                    macValue = alternativeMacValue.Replace(sampleAlternativeMac, string.Empty);
                }
                else
                {
                    // not connect, return empty.
                    macValue = string.Empty;
                }
            }

            return macValue;
        }

        public static bool IsAlternativeMacValue(Device device, string value)
        {
            if (device == null || string.IsNullOrEmpty(value))
            {
                return false;
            }

            // Check combination of DeviceProperty and device info.
            if (GetAlternativeMacValue(device) == value)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
