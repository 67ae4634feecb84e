namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// OptionSettings.DeviceDataCollection.CollectHourlyPeak (0 = do not collect, 1 = collect).
    /// </summary>
    public enum DataCollectHourlyPeakType
    {
        NotCollect = 0,
        CollectNoUsage = 1
    }
}
