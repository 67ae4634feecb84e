using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Alert
{
    /// <summary>
    /// アラートログID
    /// </summary>
    [DataContract()]
    public class AlertLogID
    {
        /// <summary>
        /// アラートログID
        /// </summary>
        [DataMember(Name = "alertLogId")]
        public string AlertLogId { get; set; }
    }
}
