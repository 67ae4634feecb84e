using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// Data of Scan Next Action Time-Out commands of Scanner Service.
    /// </summary>
    public class ScanNextActionData : MivolixHelloApiData
    {
        /// <summary>
        /// These are the only two strings SetAnswer ever writes into answer.
        /// </summary>
        private const string AnswerYes = "yes";
        private const string AnswerNo = "no";

        /// <summary>
        /// None maps to an empty string, the same value the constructor gives scan_query, so it
        /// sends no query name.
        /// </summary>
        private static readonly Dictionary<ScanQueryType, string> ScanQueryTypeMap = new Dictionary<ScanQueryType, string>
        {
            { ScanQueryType.None, string.Empty },
            { ScanQueryType.Continuation, "continuation" },
            { ScanQueryType.Pagelimit, "pagelimit" }
        };

        /// <summary>
        /// Constructor
        /// </summary>
        public ScanNextActionData()
        {
            // Both fields start empty rather than null, so a fresh instance carries blank strings
            // until the setters run.
            this.scan_query = string.Empty;
            this.answer = string.Empty;
        }

        /// <summary>
        /// Gets or sets Query name.
        /// </summary>
        public string scan_query { get; set; }

        /// <summary>
        /// Gets or sets answer to the query.
        /// </summary>
        public string answer { get; set; }

        /// <summary>
        /// Set scan_query value
        /// </summary>
        /// <param name="param">Scan query type enum</param>
        public void SetScanQuery(ScanQueryType param)
        {
            // A value missing from the map throws KeyNotFoundException.
            this.scan_query = ScanQueryTypeMap[param];
        }

        /// <summary>
        /// Set answer value
        /// </summary>
        /// <param name="param">answer</param>
        public void SetAnswer(bool param)
        {
            // true becomes "yes", false becomes "no".
            this.answer = param ? AnswerYes : AnswerNo;
        }
    }
}
