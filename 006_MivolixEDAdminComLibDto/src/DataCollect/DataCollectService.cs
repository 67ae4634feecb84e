/*
 * Carries a data collection exchange: request and response envelopes, one reported device, a
 * status for each collected device, and a run id with its run status.
 */
using System.Runtime.Serialization;
using Mivolix.EDAdmin.ComLib.Dto.Base;

namespace Mivolix.EDAdmin.ComLib.Dto.DataCollect
{
    /// <summary>
    /// Data Collect Service 
    /// </summary>
    [DataContract]
    public class DataCollectService : IServiceBase
    {
        [DataMember(Name = "request")]
        public Request Request { get; set; }
        [DataMember(Name = "response")]
        public Response Response { get; set; }
       
        [DataMember(Name = "reportDevice")]
        public ReportDevice ReportDevice { get; set; }

       
        /// <summary>
        /// The element type is named in full from the Device namespace because this file has no
        /// using directive for it.
        /// </summary>
        [DataMember(Name = "collectingStatusList")]
        public Mivolix.EDAdmin.ComLib.Dto.Device.CollectingStatus[] CollectingStatusList { get; set; }
        
        [DataMember(Name = "runId")]
        public string RunId { get; set; }
        [DataMember(Name = "runStatus")]
        public RunStatusCode RunStatus { get; set; }
    }
}
