namespace Mivolix.DeviceAdmin.Agent.Discovery
{
    /// <summary>
    /// Device.Enpc values (0 = ENPC not usable, as the collections test it).
    /// </summary>
    public enum Enpc
    {
        Disable = 0,
        Enable = 1
    }
}
