using System;
using System.Timers;
using System.Runtime.Serialization;
using log4net;

namespace EDAFirmwareUpdate.DTO
{
    /// <summary>
    /// FwUpdateProgress
    /// </summary>
    [DataContract]
    public class FwUpdateProgress
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FwUpdateProgress()
        {
        }

        #endregion // Constructor

        #region Public Properties

        /// <summary>
        /// Gets or sets the device identifier.
        /// </summary>
        /// <value>The device identifier.</value>
        [DataMember(Name = "deviceId", Order = 0)]
        public long DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the status code.
        /// </summary>
        /// <value>The status code.</value>
        [DataMember(Name = "statusCode", Order = 1)]
        public int StatusCode { get; set; }

        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        /// <value>The error code.</value>
        [DataMember(Name = "errorCode", Order = 2)]
        public int ErrorCode { get; set; }

        /// <summary>
        /// Gets or sets the progress.
        /// </summary>
        /// <value>The progress.</value>
        [DataMember(Name = "progress", Order = 3)]
        public int Progress { get; set; }

        /// <summary>
        /// Gets or sets the time out.
        /// </summary>
        /// <value>The time out.</value>
        [DataMember(Name = "timeOut", Order = 4)]
        public int TimeOut { get; set; }

        /// <summary>
        /// Gets or sets the run id.
        /// </summary>
        /// <value>The run id.</value>
        [DataMember(Name = "runId", Order = 5)]
        public string RunId { get; set; }

        #endregion // Public Properties
    }
}
