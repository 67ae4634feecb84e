using System;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process to collect the job history
    /// </summary>
    public class JobLogHistoryData
    {
        /// <summary>
        /// Gets or sets ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets JobId
        /// </summary>
        public long OapiJobId { get; set; }

        /// <summary>
        /// Gets or sets Start of printing/scanning.
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets the job type Printed or Scanned or Copy.
        /// </summary>
        public int JobType { get; set; }

        /// <summary>
        /// Gets or sets ScanType
        /// </summary>
        public int ScanType { get; set; }

        /// <summary>
        /// Gets or sets LoginId
        /// </summary>
        public string UserLoginId { get; set; }

        /// <summary> 
        /// Gets or sets User full name.
        /// </summary>
        public string UserName { get; set; }

        /// <summary> 
        /// Gets or sets User Group name.
        /// </summary>
        public string GroupName { get; set; }

        /// <summary> 
        /// Gets or sets Name of document for printed or facsimiled or scaned. 
        /// </summary>
        public string PrintDocumentName { get; set; }

        /// <summary>
        /// Gets or sets the result of job. 
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// Gets or sets the reason of job abort.
        /// </summary>
        public int AbortedReason { get; set; }

        /// <summary>
        /// Gets or sets paper size.
        /// </summary>
        public int PaperSize { get; set; }

        /// <summary>
        /// Gets or sets two-sided print flag.
        /// </summary>
        public bool TwoSided { get; set; }

        /// <summary>
        /// Gets or sets color printing flag.
        /// </summary>
        public bool Color { get; set; }

        /// <summary>
        /// Get or sets return a number of printed pages.
        /// </summary>
        public int NumSurfaces { get; set; }

        /// <summary>
        /// Scan destination name.
        /// </summary>
        public string ScanTo { get; set; }

        /// <summary>
        /// Gets or sets DeviceId
        /// </summary>
        public long DeviceId { get; set; }
    }
}
