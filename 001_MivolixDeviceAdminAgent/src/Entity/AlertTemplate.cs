namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of AlertTemplate.
    /// </summary>
    public class AlertTemplate : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Gets or sets TemplateName
        /// </summary>
        public string TemplateName { get; set; }

        /// <summary>
        /// Gets or sets AlertType
        /// </summary>
        public string AlertType { get; set; }

        /// <summary>
        /// Gets or sets MailAddress
        /// </summary>
        public string MailAddress { get; set; }

        /// <summary>
        /// Gets or sets MailSubject
        /// </summary>
        public string MailSubject { get; set; }

        /// <summary>
        /// Gets or sets MailBody
        /// </summary>
        public string MailBody { get; set; }

        /// <summary>
        /// Gets or sets SendSameAlertAgainInterval
        /// </summary>
        public int SendSameAlertAgainInterval { get; set; }
    }
}
