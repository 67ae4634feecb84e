namespace Mivolix.DeviceAdmin.Agent.Entity
{
    /// <summary>
    /// Class which process the collection of DeviceParam.
    /// </summary>
    public class DeviceParam : IDatabaseEntity
    {
        /// <summary>
        /// Gets or sets mac.
        /// </summary>
        public string Mac { get; set; }

        /// <summary>
        /// Gets or sets Param.
        /// </summary>
        public string Param { get; set; }

        /// <summary>
        /// Gets or sets Use.
        /// </summary>
        public int Use { get; set; }
    }
}
