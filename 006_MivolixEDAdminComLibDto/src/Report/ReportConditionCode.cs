using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Report
{
    /// <summary>
    /// レポート実績物条件
    /// </summary>
    [DataContract()]
    public enum ReportConditionCode
    {
        /// <summary>
        /// 情報分類別機器使用状況データ(EDAdmin_ReportDevice.device_usage)
        /// </summary>
        [EnumMember()]
        DeviceUsage = 1,

        /// <summary>
        /// ピーク時間帯使用状況データ(EDAdmin_ReportDevice.hourly_peak_usage)
        /// </summary>
        [EnumMember()]
        HourlyPeakUsage = 2,

        /// <summary>
        /// 消耗品消費状況データ(EDAdmin_ReportDevice.consumable_usage)
        /// </summary>
        [EnumMember()]
        ConsumableUsage = 3,

        /// <summary>
        /// 機器消耗品・部品情報データ(EDAdmin_ReportDevice.accessary_inventory)
        /// </summary>
        [EnumMember()]
        AccessaryInventory = 4,

        /// <summary>
        /// 機器ジョブログデータ(EDAdmin_ReportDevice.job_log)
        /// </summary>
        [EnumMember()]
        JobLog = 5,

        /// <summary>
        /// ユーザー別資源使用データ(EDAdmin_ReportUserUsage)
        /// </summary>
        [EnumMember()]
        UserUsage = 501,

        /// <summary>
        /// 所属別機器使用状況データ(EDAdmin_ReportDepartmentUsage)
        /// </summary>
        [EnumMember()]
        DepartmentUsage = 502,

        /// <summary>
        /// I_JobLogDataレポートデータ(EDAdmin_ReportJobLogData)
        /// </summary>
        [EnumMember()]
        JobLogData = 503,

        /// <summary>
        /// Sv_ScanJobLogレポートデータ(EDAdmin_ReportJobLogData)
        /// </summary>
        [EnumMember()]
        ScannerJobLogData = 504,

        // The client's names for the same values.
        DeviceUsageRate = DeviceUsage, HourlyPeakUsageRate = HourlyPeakUsage,
        SupplyUsage = ConsumableUsage, SupplyUsageRate = ConsumableUsage,
        AccessoryInventory = AccessaryInventory, InventoryReport = AccessaryInventory,
        AuthUserTotalUsage = UserUsage, AuthUserJobHistory = JobLogData,
        // Client report types with no agent report (the agent refuses them).
        AuthGuestTotalUsage = -1, AuthDeviceTransitionUsage = -2,
        // The client's data-accumulation checks: the hourly peak is collected continuously only
        // (no collection time, not run on its own); the job-log entry lists only devices with stored logs.
        CONONLY = HourlyPeakUsage, COMPACC = JobLog
    }
}
