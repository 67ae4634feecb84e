namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of FirmwareClause.
    /// </summary>
    public class FirmwareClause : IDatabaseEntity
    {
        /// <summary>
        /// FirmwarefileId
        /// </summary>
        public long FirmwarefileId { get; set; }

        /// <summary>
        /// FwUpdateScheduleId
        /// </summary>
        public long FwUpdateScheduleId { get; set; }

        /// <summary>
        /// DeviceId
        /// </summary>
        public long DeviceId { get; set; }

        /// <summary>
        /// Language
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// Clause
        /// </summary>
        public string Clause { get; set; }
    }
}
