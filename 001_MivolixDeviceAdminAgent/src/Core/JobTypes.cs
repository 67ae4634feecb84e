/*
 * Kinds of background job, numbered 0 to 24 without gaps or repeats; None takes 0 implicitly
 * because it comes first and has no explicit value. Data collecting, report, alert, cleanup,
 * discovery, firmware schedule and job-log work each have their own entries, with the retries at
 * 22 and 23.
 */
namespace Mivolix.DeviceAdmin.Agent.Core
{

    public enum JobTypes
    {
        None,
        DeviceDataCollectingByAllDevices = 1,
        DeviceDataCollectingBySelectionDevices = 2,
        DeviceDataCollectingByFWUpdateSchedule = 3,
        ReportDataCollectingForDeviceUsage = 4,
        ReportDataCollectingForHourlyPeakUsage = 5,
        ReportDataCollectingForSupplyUsage = 6,
        ReportDataCollectingForAccessaryInventory = 7,
        Reporting = 8,
        AlertWatch = 9,
        Cleanup = 10,
        DBFileClean = 11,
        SetDeviceInputColumn = 12,
        UpdateDeviceDeleted = 13,
        UsbDeviceDiscovery = 14,
        FwScheduleAdding = 15,
        FwScheduleUpdating = 16,
        FwScheduleDeleting = 17,
        FwUpdating = 18,
        FwUpdateScheduleCleaning = 19,
        JogLogCollecting = 20,
        GdprReplacingJobLog = 21,
        RetryDataCollect = 22,
        RetryJobLogCollect = 23,
        AllDeviceDiscovery = 24
    }
}
