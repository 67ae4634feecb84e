namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// Deb result code
    /// </summary>
    public enum DBResultCode
    {
        /// <summary>
        /// No data
        /// </summary>
        NoData
    }
}
