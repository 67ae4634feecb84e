/*
 * Defines the GDPR data contracts: a base envelope with request, response, run id and run status
 * at Order 0 to 3, and two containers that extend it. One container adds job log record counts,
 * and the other adds a list of source strings, each with an integer type.
 */
using System;
using System.Runtime.Serialization;
using Mivolix.EDAdmin.ComLib.Dto.Base;

namespace Mivolix.EDAdmin.ComLib.Dto.Gdpr
{
    /// <summary>
    /// GdprService 
    /// </summary>
    [DataContract]
    public class GdprService : IServiceBase
    {
        [DataMember(Name = "request", Order = 0)]
        public Request Request { get; set; }
        [DataMember(Name = "response", Order = 1)]
        public Response Response { get; set; }
        [DataMember(Name = "runId", Order = 2)]
        public string RunId{ get; set; }
        [DataMember(Name = "runStatus", Order = 3)]
        public RunStatusCode RunStatus { get; set; }
    }

    /// <summary>
    /// GdprReplacingProcessStatusContainer
    /// </summary>
    [DataContract]
    public class GdprReplacingProcessStatusContainer : GdprService
    {
        /// <summary>
        /// Order continues at 4 after the base's 0 to 3. DataContractSerializer writes base-class
        /// members before derived ones in any case, so these always follow runStatus.
        /// </summary>
        [DataMember(Name = "targetJobLogRecordCount", Order = 4)]
        public int TargetJobLogRecordCount;
        [DataMember(Name = "beforeProcessJobLogRecordCount", Order = 5)]
        public int BeforeProcessJobLogRecordCount;
    }


    /// <summary>
    /// GdprSpecifiedDataContainer
    /// </summary>
    [DataContract]
    public class GdprSpecifiedDataContainer : GdprService
    {
        /// <summary>
        /// Public field rather than property; DataMember serializes it the same way, and it follows
        /// the four base members.
        /// </summary>
        [DataMember(Name = "specifiedDataList", Order = 4)]
        public GdprReplaceData[] SpecifiedDataList;
    }

    /// <summary>
    /// GdprReplaceData
    /// </summary>
    [DataContract]
    public class GdprReplaceData
    {
        [DataMember(Name = "srcString", Order = 0)]
        public string SrcString { get; set; }
        [DataMember(Name = "type", Order = 1)]
        public Int32 Type { get; set; }
    }
}
