/*
 * Data contract carrying a call's target URL and method name, serialized under the keys "url" and
 * "method".
 */
using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Base
{
    [DataContract]
    public class Request
    {
        [DataMember(Name = "url")]
        public string Url { get; set; }

        [DataMember(Name = "method")]
        public string Method { get; set; }
    }
}
