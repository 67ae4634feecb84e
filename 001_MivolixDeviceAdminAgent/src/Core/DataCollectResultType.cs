namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// last_collected_status of the collect-date tables (CollectStateKind codes). No collector
    /// writes JoblogRetryNoData; it has a code of its own.
    /// </summary>
    public enum DataCollectResultType
    {
        Success = (int)CollectStateKind.Complete,
        JoblogRetryNoData = 23
    }
}
