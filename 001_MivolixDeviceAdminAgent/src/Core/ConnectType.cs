namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// Connection of a device for auto-sorting: the Device.AdditionalInformation bits, and the
    /// value a CONNECTION condition holds as text (the client's 0 = network, 1 = USB).
    /// </summary>
    public enum ConnectType
    {
        Network = 0,
        USB = 1,
        DeviceAdminNET = 0x1,
        DeviceAdminUSB = 0x2
    }
}
