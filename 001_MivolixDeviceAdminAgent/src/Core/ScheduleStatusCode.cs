namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// fw_update_schedule.fw_update_status codes after which the schedule status may be written
    /// again (the wire codes of the client's ScheduleStatusCode; cancel has no own code there and
    /// uses the canceled process state 22).
    /// </summary>
    public enum ScheduleStatusCode
    {
        ScheduleWaitForRestart = 11,
        SchedulePause = 13,
        ScheduleCancel = 22,
        ScheduleComplete = 30,
        ScheduleError = 90
    }
}
