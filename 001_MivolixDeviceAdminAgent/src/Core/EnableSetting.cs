namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// On/off values of the option settings (for example Alert.EnableAlertScannerPaperJam).
    /// </summary>
    public enum EnableSetting
    {
        Disable = 0,
        Enable = 1
    }
}
