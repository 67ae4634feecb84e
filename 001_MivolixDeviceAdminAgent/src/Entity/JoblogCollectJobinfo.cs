using System;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of JoblogCollectJobinfo.
    /// </summary>
    public class JoblogCollectJobinfo : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets Job ID of the MFP.
        /// </summary>
        public long OapiJobId { get; set; }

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
        /// Gets or sets Start of printing/scanning.
        /// </summary>
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// Gets or sets the result of job. 
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// Gets or sets the reason of job abort.
        /// </summary>
        public int AbortedReason { get; set; }

        /// <summary>
        /// Gets or sets the job type Printed or Scanned or Copy.
        /// </summary>
        public int JobType { get; set; }

        /// <summary>
        ///  Gets or sets Name of document for printed or facsimiled or scaned. 
        /// </summary>
        public string PrintDocumentName { get; set; }

        /// <summary>
        /// Scan type
        /// </summary>
        public int ScanType { get; set; }

        /// <summary>
        /// Scan to to destination.
        /// </summary>
        public string ScanTo { get; set; }

        /// <summary>
        /// Gets or sets Refers to Device Table Column Id.
        /// </summary>
        public long DeviceId { get; set; }

        /// <summary>
        /// Gets or sets Refers to JoblogCollect Table Column Id..
        /// </summary>
        public long JoblogCollectId { get; set; }
    }
}
