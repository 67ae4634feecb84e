/*
 * Each public method tests one bit of a device's AdditionalInformation or EnableClientFunction
 * mask through IsSet, so callers get a bool without handling the masks themselves.
 */
using Mivolix.EDAdmin.ComLib.Dto.Device;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    using Device = Mivolix.DeviceAdmin.Agent.Entity.Device;

    /// <summary>
    /// Reads the flags DeviceBasicInfoConverter stores in Device.AdditionalInformation
    /// (AdditionalInformationType) and Device.EnableClientFunction (EnableClientFunctionType).
    /// </summary>
    static public class DeviceBasicInfoUtility
    {
        static public bool IsUsbConnectDevice(Device device)
        {
            return IsSet(device.AdditionalInformation, (int)AdditionalInformationType.UsbConnect);
        }

        static public bool CanMibAccessViaUsb(Device device)
        {
            return IsSet(device.AdditionalInformation, (int)AdditionalInformationType.MibAccessViaUsb);
        }

        static public bool IsLocalAuthenticationActivation(Device device)
        {
            return IsSet(device.AdditionalInformation, (int)AdditionalInformationType.LocalAuthenticationActivation);
        }

        static public bool IsScanLocalAuthActivation_BaseOrLDAP(Device device)
        {
            return IsSet(device.AdditionalInformation, (int)AdditionalInformationType.ScannerLocalAuthenticationActivation);
        }

        /// <summary>
        /// These two methods read EnableClientFunction, a separate mask from AdditionalInformation,
        /// so a set bit in one says nothing about the other.
        /// </summary>
        static public bool CanLocalAuthenticationConfig(Device device)
        {
            return IsSet(device.EnableClientFunction, (int)EnableClientFunctionType.LocalAuthenticationConfig);
        }

        static public bool CanScannerLocalAuthenticationConfig(Device device)
        {
            return IsSet(device.EnableClientFunction, (int)EnableClientFunctionType.ScannerLocalAuthenticationConfig);
        }

        static private bool IsSet(int flags, int flag)
        {
            // Every bit of flag must be present. For example, flags 6 (0110) with flag 2 gives 6 &
            // 2 = 2, so the result is true; with flag 3 it gives 2 ≠ 3, so it is false. A zero
            // flag always tests true.
            return (flags & flag) == flag;
        }
    }
}
