namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// fw_update_schedule.mode: one run, or a run on the weekdays of recurrent_day.
    /// </summary>
    public enum FwUpdateScheduleMode
    {
        TYPE_ONCE = 0,
        TYPE_RECURRENT = 1
    }
}
