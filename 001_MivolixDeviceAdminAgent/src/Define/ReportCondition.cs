namespace Mivolix.DeviceAdmin.Agent.Define
{
    /// <summary>
    /// Report conditions with special handling in the report format converter. The device-specific
    /// keys it adds (MMXFD, IRDISP) decide ink display, so the supply usage condition (3, as 006
    /// ReportConditionCode.ConsumableUsage) is taken here.
    /// </summary>
    public enum ReportCondition
    {
        CondMivolixDevice = 3
    }
}
