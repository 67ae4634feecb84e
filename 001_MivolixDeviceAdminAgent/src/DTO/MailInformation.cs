using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// Mail address (comma separated), subject and body.
    /// </summary>
    [DataContract]
    public class MailInformation
    {
        [DataMember(Name = "address", Order = 0)]
        public string Address { get; set; } // 送信先

        [DataMember(Name = "subject", Order = 1)]
        public string Subject { get; set; } // 件名

        [DataMember(Name = "body", Order = 2)]
        public string Body { get; set; } // 本文
    }
}
