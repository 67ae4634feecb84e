namespace Mivolix.DeviceAdmin.Agent.Discovery
{
    /// <summary>
    /// Device.Dhcp values (1 = DHCP, as the collections test it).
    /// </summary>
    public enum Dhcp
    {
        False = 0,
        TrueValue = 1,
        Unknown = 2
    }
}
