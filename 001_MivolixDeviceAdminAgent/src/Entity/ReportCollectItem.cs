namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// ReportFormatCollectItem
    /// </summary>
    public class ReportCollectItem : IDatabaseEntity
    {
        /// <summary>
        /// ReportFormatId
        /// </summary>
        public long ReportFormatId { get; set; }

        /// <summary>
        /// CollectItemId
        /// </summary>
        public long CollectItemId { get; set; }

        /// <summary>
        /// DisplayOrder
        /// </summary>
        public int DisplayOrder { get; set; }
    }
}
