using System;

namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of AlertNotified.
    /// </summary>
    public class AlertNotified : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets Device ID
        /// </summary>
        public long DeviceId { get; set; }

        /// <summary>
        /// Gets or sets AlertIdentity
        /// </summary>
        public string AlertIdentity { get; set; }

        /// <summary>
        /// Gets or sets E-mail sending date and time
        /// </summary>
        public DateTime? SendDatetime { get; set; }

        /// <summary>
        /// Gets or sets Condition
        /// </summary>
        public int Condition { get; set; }
    }
}
