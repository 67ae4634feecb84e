namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of FirmwareFileInfo.
    /// </summary>
    public class FirmwareFileInfo : IDatabaseEntity
    {
        /// <summary>
        /// Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// RcxData
        /// </summary>
        public byte[] RcxData { get; set; }

        /// <summary>
        /// FwUpdateScheduleId
        /// </summary>
        public long FwUpdateScheduleId { get; set; }

        /// <summary>
        /// FileExt
        /// </summary>
        public int FileExt { get; set; }
    }
}
