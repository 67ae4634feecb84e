using System;
using System.Linq;

namespace ElnoVan.Common
{
    /// <summary>
    /// Utility for EBC-USB functions.
    /// </summary>
    static class USBDeviceUtility
    {
        /// <summary>
        /// Alternative MAC values are this prefix followed by the device serial number.
        /// </summary>
        private static string AlternativeMacFlag = "USB_";
        
        /// <summary>
        /// Check the device support EBC-USB
        /// </summary>
        /// <param name="device">Device</param>
        /// <returns>true if EBC-USB</returns>
        public static bool IsUsbDevice(Mivolix.EDAdmin.ComLib.Dto.Device.Device device)
        {
            // Any one of the three USB fields being non-empty marks the device as USB.
            if (string.IsNullOrEmpty(device.UsbEmulation) && string.IsNullOrEmpty(device.UsbId) && string.IsNullOrEmpty(device.UsbPort)) 
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get the Alternative MAC Address from the device.
        /// </summary>
        /// <param name="device">Device</param>
        /// <returns>Alternative MAC Address</returns>
        public static string GetAlternativeMacValue(Mivolix.EDAdmin.ComLib.Dto.Device.Device device)
        {
            // No serial means no alternative MAC; the empty result is rejected by
            // IsAlternativeMacValue.
            if (string.IsNullOrEmpty(device.Sn))
            {
                return string.Empty;
            }
            return string.Format("{0}{1}", AlternativeMacFlag, device.Sn);
        }

        /// <summary>
        /// Check the MAC Adddress is for Alternative MAC Address.
        /// </summary>
        /// <param name="value">Alternative MAC Address string.</param>
        /// <returns>true if MAC Address is for Alternative MAC Address.</returns>
        public static bool IsAlternativeMacValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            // Culture-sensitive, case-sensitive prefix match against "USB_".
            if (value.StartsWith(AlternativeMacFlag))
            {
                return true;
            }
            return false;
        }
    }
}
