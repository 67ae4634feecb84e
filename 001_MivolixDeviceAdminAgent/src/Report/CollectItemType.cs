namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    /// item_type of a report_collect_item row: 1 = device items added to each row (MF, DES, IP, ...),
    /// 2 = collected counters.
    /// </summary>
    public enum CollectItemType : int
    {
        Add = 1,
        MIBCollectItem = 1,
        Original = 2,
        TechnicalCollectItem = 2,
    }
}
