namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// Data colleting kind 
    /// </summary>
    public enum DataCollectKind
    {
        /// <summary>
        /// Device Usage
        /// </summary>
        DeviceUsage = 1,

        /// <summary>
        /// Hourly peek usage
        /// </summary>
        HourlyPeakUsage = 2,

        /// <summary>
        /// Supply usage
        /// </summary>
        SupplyUsage = 3,

        /// <summary>
        /// Accessary inventory
        /// </summary>
        AccessaryInventory = 4,

        /// <summary>
        /// Job Log
        /// </summary>
        JobLog = 5,


        /// <summary>
        /// Device information data 
        /// </summary>
        DeviceInfo = 11,

        /// <summary>
        /// Retry DataCollect
        /// </summary>
        RetryDataCollect = 12,

        /// <summary>
        /// Retry JobLogCollect
        /// </summary>
        RetryJobLog = 13,


        /// <summary>
        /// User usage
        /// </summary>
        UserUsage = 501,


        /// <summary>
        /// Department usage
        /// </summary>
        DepartmentUsage = 502,

        /// <summary>
        /// Job Log Data
        /// </summary>
        JobLogData = 503,

        /// <summary>
        /// Scanner Job Log Data
        /// </summary>
        ScannerJobLogData = 504
    }
}
