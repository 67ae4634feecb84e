using System;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of FWDevice.
    /// </summary>
    public class FwUpdateScheduleDevice : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets Id for the record.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets Device Id.
        /// </summary>
        public long DeviceId { get; set; }

        /// <summary>
        /// Gets or sets Firmware Id.
        /// </summary>
        public long FirmwarefileId { get; set; }

        /// <summary>
        /// Gets or sets Firmware file type.
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// Gets or sets Model name.
        /// </summary>
        public string ModelName { get; set; }

        /// <summary>
        /// Updated version end point.
        /// </summary>
        public string UpdateVersion { get; set; }

        /// <summary>
        /// curr firmware version.
        /// </summary>
        public string BaseVersion { get; set; }

        /// <summary>
        /// Execution scheduled time.
        /// </summary>
        public DateTime? StartDatetime { get; set; }

        /// <summary>
        /// End of schedule time.
        /// </summary>
        public DateTime? CompleteDatetime { get; set; }

        /// <summary>
        /// Status setting the performance.
        /// </summary>
        public int FwUpdateStatus { get; set; }

        /// <summary>
        /// Firmware name.
        /// </summary>
        public string HeaderFileRcx { get; set; }

        /// <summary>
        /// Base firmware version
        /// </summary>
        public string BaseFullVersion { get; set; }

        /// <summary>
        /// Update firmware version
        /// </summary>
        public string UpdateFullVersion { get; set; }

        /// <summary>
        /// Section B1
        /// </summary>
        public int SectionB1 { get; set; }

        /// <summary>
        /// Section B3
        /// </summary>
        public int SectionB3 { get; set; }

        /// <summary>
        /// Section B4
        /// </summary>
        public int SectionB4 { get; set; }

        /// <summary>
        /// FileExt
        /// </summary>
        public int FileExt { get; set; }

        /// <summary>
        /// Device status codes of the older numbering (EDADBMigration).
        /// </summary>
        public enum EachDeviceFwUpdateStatus
        {
            initialized = 10,
            downloading_Failed = 22,
            FirmwDeletedBeforeRegistered = 56,
            DNLDFailed = 57
        }
    }
}
