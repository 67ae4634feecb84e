namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// Cleanup type
    /// </summary>
    public enum CleanupTypes
    {
        /// <summary>
        /// Specify to clean old data of collected report data
        /// </summary>
        CleanupCollectedReportData = 0,

        /// <summary>
        /// Specify to clean old data of archive
        /// </summary>
        CleanupArchiveReports = 1,

        /// <summary>
        /// Specify to clean old data of alertlog
        /// </summary>
        CleanupAlartLogs = 2,

        /// <summary>
        /// Specify to clean old data of configuration send log
        /// </summary>
        CleanupConfigurationSendLogs = 3,

        /// <summary>
        /// Specify to clean old data of job log
        /// </summary>
        CleanupJoblog = 4,
    }
}
