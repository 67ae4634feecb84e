namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// collect_condition of data_collect_date and joblog_collect_date: the DataCollectKind codes the
    /// collectors write. NoUsage (0) is no report kind; an hourly peak date is kept under it.
    /// </summary>
    public enum DataCollectConditionType
    {
        NoUsage = 0,
        HourlyPeak = (int)DataCollectKind.HourlyPeakUsage,
        Joblog = (int)DataCollectKind.JobLog,
        JoblogRetry = (int)DataCollectKind.RetryJobLog
    }
}
