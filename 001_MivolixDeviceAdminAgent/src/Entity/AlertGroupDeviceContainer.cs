namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of AlertGroup and its device count.
    /// </summary>
    public class AlertGroupDeviceContainer
    {
        /// <summary>
        /// AlertGroup
        /// </summary>
        public AlertGroup AlertGroup { get; set; }

        /// <summary>
        /// Device count
        /// </summary>
        public int DeviceCount { get; set; }
    }
}
