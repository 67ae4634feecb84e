using Mivolix.EDAdmin.ComLib.Dto.Device;

namespace ElnoVan.Common
{
    /// <summary>
    /// Functions a device has, read from its AdditionalInformation bits (006 AdditionalInformationType).
    /// </summary>
    public static class DeviceFunctionUtility
    {
        /// <summary>
        /// Local authentication (LAM) is active on the device.
        /// </summary>
        public static bool IsLocalAuthenticationEnabledDevice(int additionalInformation)
        {
            return (additionalInformation & (int)AdditionalInformationType.LocalAuthenticationActivation) != 0;
        }

        /// <summary>
        /// Scanner local authentication is active on the device.
        /// </summary>
        public static bool IsScannerLocalAuthenticationEnabledDevice(int additionalInformation)
        {
            return (additionalInformation & (int)AdditionalInformationType.ScannerLocalAuthenticationActivation) != 0;
        }
    }
}
