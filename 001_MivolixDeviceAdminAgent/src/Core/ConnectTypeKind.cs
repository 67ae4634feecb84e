namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// Connection type
    /// </summary>
    public enum ConnectTypeKind
    {
        /// <summary>
        /// Network
        /// </summary>
        Network = 0,
        /// <summary>
        /// USB
        /// </summary>
        Usb = 1
    }
}
