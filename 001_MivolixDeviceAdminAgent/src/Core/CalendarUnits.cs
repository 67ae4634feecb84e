namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// Datetime addition unit   
    /// </summary>
    public enum CalendarUnits
    {
        /// <summary>
        /// Day
        /// </summary>
        Days = 1,

        /// <summary>
        /// Week
        /// </summary>
        Weeks = 2,

        /// <summary>
        /// Month
        /// </summary>
        Months = 3,


        /// <summary>
        /// Yeat for extention
        /// </summary>
        Years = 4
    }
}
