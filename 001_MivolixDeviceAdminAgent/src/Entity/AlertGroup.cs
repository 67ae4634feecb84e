namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of AlertGroup.
    /// </summary>
    public class AlertGroup : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets Template ID
        /// </summary>
        public long AlertTemplateId { get; set; }

        /// <summary>
        /// Gets or sets Group ID
        /// </summary>
        public long GroupId { get; set; }
    }
}
