/*
 * Data contract holding a single integer result code, serialized under the key "result".
 */
using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Base
{
    [DataContract]
    public class Response
    {
        [DataMember(Name = "result")]
        public int Result { get; set; }
    }
}
