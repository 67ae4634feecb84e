using Mivolix.DeviceAdmin.Agent.Core;

namespace Mivolix.DeviceAdmin.Agent.Event
{
    /// <summary>
    /// fw_update_status codes written when a device leaves a firmware schedule: the device result
    /// (FirmwareUpdateStatusKind) and the schedule result (ScheduleStatusKind); a cancelled
    /// reservation takes the canceled process state.
    /// </summary>
    public enum FwUpdateStatusKind
    {
        UpdateSuccess = (int)FirmwareUpdateStatusKind.Complete,
        AllReady = (int)ScheduleStatusKind.Complete,
        PartialError = (int)ScheduleStatusKind.PartComplete,
        AllError = (int)ScheduleStatusKind.Failure,
        ReservationCancelByFu = (int)ProcessStateCode.Canceled
    }
}
