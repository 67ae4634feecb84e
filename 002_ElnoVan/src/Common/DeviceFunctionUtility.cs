using Mivolix.EDAdmin.ComLib.Dto.Device;
using ElnoVan.ViewModel;

namespace ElnoVan.Common
{
    /// <summary>
    /// Reads the flags the agent stores in a device's AdditionalInformation (AdditionalInformationType).
    /// </summary>
    public static class DeviceFunctionUtility
    {
        public static bool IsNicOptionDevice(int additionalInformation)
        {
            return (additionalInformation & (int)AdditionalInformationType.NicOption) == (int)AdditionalInformationType.NicOption;
        }

        public static bool IsLocalAuthenticationEnabledDevice(DataGridDevice device)
        {
            return (device.AdditionalInformation & (int)AdditionalInformationType.LocalAuthenticationActivation) == (int)AdditionalInformationType.LocalAuthenticationActivation;
        }

        public static bool IsScannerLocalAuthenticationEnabledDevice(DataGridDevice device)
        {
            return (device.AdditionalInformation & (int)AdditionalInformationType.ScannerLocalAuthenticationActivation) == (int)AdditionalInformationType.ScannerLocalAuthenticationActivation;
        }

        public static bool IsLocalAuthenticationEnabledDevice(int additionalInformation)
        {
            return (additionalInformation & (int)AdditionalInformationType.LocalAuthenticationActivation) == (int)AdditionalInformationType.LocalAuthenticationActivation;
        }

        public static bool IsScannerLocalAuthenticationEnabledDevice(int additionalInformation)
        {
            return (additionalInformation & (int)AdditionalInformationType.ScannerLocalAuthenticationActivation) == (int)AdditionalInformationType.ScannerLocalAuthenticationActivation;
        }
    }
}
