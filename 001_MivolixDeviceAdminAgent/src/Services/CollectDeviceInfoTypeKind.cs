using Mivolix.DeviceAdmin.Agent.Core;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// Collection kinds whose retry flag the option settings reset (values as DataCollectKind).
    /// </summary>
    public enum CollectDeviceInfoTypeKind
    {
        UsageInfo = DataCollectKind.DeviceUsage,
        SupplyInfo = DataCollectKind.SupplyUsage,
        AccessoryInfo = DataCollectKind.AccessaryInventory,
        JobLogInfo = DataCollectKind.JobLog
    }
}
