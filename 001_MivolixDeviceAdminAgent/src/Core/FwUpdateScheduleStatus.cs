namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// fw_update_schedule.fw_update_status codes the Scheduler reads and writes (the wire codes of
    /// the client's ScheduleStatusCode: RunNow 12, Running 21).
    /// </summary>
    public static class FwUpdateScheduleStatus
    {
        public const int reserved = 12;
        public const int running = 21;
    }
}
