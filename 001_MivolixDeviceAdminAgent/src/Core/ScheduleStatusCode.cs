namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// fw_update_schedule.fw_update_status codes after which the schedule status may be written
    /// again (the wire codes of the client's ScheduleStatusCode: a schedule waiting for its start
    /// (10) is locked for edit (11) and released again, so both are in the list).
    /// </summary>
    public enum ScheduleStatusCode
    {
        ScheduleWaitForRestart = 10,
        SchedulePause = 13,
        ScheduleCancel = 11,
        ScheduleComplete = 30,
        ScheduleError = 90
    }
}
