/*
 * Groups email sending settings: a destination list, account, domain and password, sender address,
 * subject, and an integer attachment size limit.
 */
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    public class EmailParameters
    {
        public IEnumerable<string> destinations { get; set; }
        public string account { get; set; }
        public string domain { get; set; }
        public string password { get; set; }
        public string sender_email_address { get; set; }
        public string subject { get; set; }
        public int attachment_size_limit { get; set; }
    }
}
