namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Department wise usage data
    /// </summary>
    public class JobLogUsagePerDepartment
    {
        /// <summary>
        /// Gets or sets the user group name.
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// Gets or sets the report1Type flag.
        /// </summary>
        public int Report1Type { get; set; }

        /// <summary>
        /// Gets or sets the Print Pages Count .
        /// </summary>
        public int NumSurfaces { get; set; }
    }
}
