namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// Values of OptionSettings.SNMPv1Settings.UseSNMPv1 (0 means SNMPv1 is not used).
    /// </summary>
    public enum EDASnmpv1UseSetting
    {
        NotUse = 0,
        Use = 1
    }
}
