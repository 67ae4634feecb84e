namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// User wise usage data
    /// </summary>
    public class JobLogUsagePerUser
    {
        /// <summary>
        /// Gets or sets  login id of user.
        /// </summary>
        public string UserLoginId { get; set; }

        /// <summary>
        /// Gets or sets the user group name.
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// Gets or sets the report1type flag .
        /// </summary>
        public int Report1Type { get; set; }

        /// <summary>
        /// Gets or sets the print pages count.
        /// </summary>
        public int NumSurfaces { get; set; }
    }
}
