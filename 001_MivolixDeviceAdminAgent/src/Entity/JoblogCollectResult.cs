namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of JoblogCollectResult.
    /// </summary>
    public class JoblogCollectResult : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets refers to JoblogCollect Table Column.
        /// </summary>
        public long JoblogCollectId { get; set; }

        /// <summary>
        /// Gets or sets refers to Device Table Column.
        /// </summary>
        public long DeviceId { get; set; }

        /// <summary>
        /// Gets or sets collected status.
        /// </summary>
        public int CollectedStatus { get; set; }
    }
}
