namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// collected_status of the collect-result tables (CollectStateKind codes).
    /// </summary>
    public enum DataCollectStatus
    {
        Collected = (int)CollectStateKind.Complete
    }
}
