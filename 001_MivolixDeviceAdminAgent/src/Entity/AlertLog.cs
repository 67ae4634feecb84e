/*
 * Holds one stored alert record: the template name, the mail address, subject and body, the device
 * it concerned (model, IP, MAC, serial, id), its status code and an Invisible flag.
 */
using System;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of AlertLog.
    /// </summary>
    public class AlertLog : IDatabaseEntity
    {
        public long Id { get; set; }

        /// <summary>
        /// Nullable, so a record may lack a creation time.
        /// </summary>
        public DateTime? CreatedDatetime { get; set; }

        public string AlertTemplateName { get; set; }

        public string MailAddress { get; set; }

        public string MailSubject { get; set; }

        public string MailBody { get; set; }

        public string Modelname { get; set; }

        public string Ip { get; set; }

        public string Mac { get; set; }

        public string Sn { get; set; }

        public long DeviceId { get; set; }

        public string StatusCode { get; set; }

        public bool Invisible { get; set; }
    }
}
