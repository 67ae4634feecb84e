using Mivolix.EDAdmin.ComLib.Dto.Device;
using ElnoVan.ViewModel;

namespace ElnoVan.Common
{
    /// <summary>
    /// Reads the flags the agent stores in a device's AdditionalInformation (AdditionalInformationType)
    /// and EnableClientFunction (EnableClientFunctionType), as the agent's DeviceBasicInfoUtility does.
    /// </summary>
    public static class DeviceFunctionUtility
    {
        public static bool IsLocalAuthenticationEnabledDevice(int additionalInformation)
        {
            return IsSet(additionalInformation, (int)AdditionalInformationType.LocalAuthenticationActivation);
        }

        public static bool IsLocalAuthenticationEnabledDevice(DataGridDevice device)
        {
            return IsLocalAuthenticationEnabledDevice(device.AdditionalInformation);
        }

        public static bool IsScannerLocalAuthenticationEnabledDevice(int additionalInformation)
        {
            return IsSet(additionalInformation, (int)AdditionalInformationType.ScannerLocalAuthenticationActivation);
        }

        public static bool IsScannerLocalAuthenticationEnabledDevice(DataGridDevice device)
        {
            return IsScannerLocalAuthenticationEnabledDevice(device.AdditionalInformation);
        }

        public static bool IsNicOptionDevice(int additionalInformation)
        {
            return IsSet(additionalInformation, (int)AdditionalInformationType.NicOption);
        }

        /// <summary>
        /// A device takes configuration templates when the agent marks the Configuration client
        /// function as available on it.
        /// </summary>
        public static bool IsEnableConfigDevice(DataGridDevice device)
        {
            return IsSet(device.EnableClientFunction, (int)EnableClientFunctionType.Configuration);
        }

        private static bool IsSet(int flags, int flag)
        {
            return (flags & flag) == flag;
        }
    }
}
