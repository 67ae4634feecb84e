/*
 * Maps the JSON field userPrincipalName onto a property for data-contract serialization.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail
{
    [DataContract]
    class User
    {
        [DataMember(Name ="userPrincipalName")]
        public string UserPrincipalName
        { get; set; }
    }
}
