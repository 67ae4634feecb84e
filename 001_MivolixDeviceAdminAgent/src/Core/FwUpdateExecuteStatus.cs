namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// The type argument of DBAccessProcedure.UpdateFwUpdateScheduleTime: 0 stamps a device's start,
    /// 1 its end (a device that ran is closed with a result).
    /// </summary>
    public static class FwUpdateExecuteStatus
    {
        public const int start = 0;
        public const int running = 1;
    }
}
