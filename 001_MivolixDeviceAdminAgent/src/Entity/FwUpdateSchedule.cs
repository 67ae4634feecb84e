using System;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of FwUpdateSchedule
    /// </summary>
    public class FwUpdateSchedule : IDatabaseEntity
    {
        /// <summary>
        /// Id for the record.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Schedule name.
        /// </summary>
        public string ScheduleName { get; set; }

        /// <summary>
        /// Execution scheduled time.
        /// </summary>
        public DateTime? StartDatetime { get; set; }

        /// <summary>
        /// time after that the processing ends the next job will start.
        /// </summary>
        public DateTime? CompleteScheduleDatetime { get; set; }

        /// <summary>
        /// Entire processing finished time.
        /// </summary>
        public DateTime? CompleteDatetime { get; set; }

        /// <summary>
        /// Creation date and time
        /// </summary>
        public DateTime? CreateDatetime { get; set; }

        /// <summary>
        /// Editted date and time
        /// </summary>
        public DateTime? EditDatetime { get; set; }

        /// <summary>
        ///  Status presenting the performance.
        /// </summary>
        public int FwUpdateStatus { get; set; }

        /// <summary>
        /// Specifies mode of execution.
        /// </summary>
        public int Mode { get; set; }

        /// <summary>
        /// Specifies Recurrent days of the months.
        /// </summary>
        public int RecurrentDay { get; set; }

        /// <summary>
        /// Specifies Recurrent datetime of the weeks.
        /// </summary>
        public DateTime? RecurrentDatetime { get; set; }

        /// <summary>
        /// Schedule status codes of the older numbering (EDADBMigration).
        /// </summary>
        public enum SchedulerStatusEnum
        {
            initialized = 10,
            initialized_Manual = 11
        }
    }
}
