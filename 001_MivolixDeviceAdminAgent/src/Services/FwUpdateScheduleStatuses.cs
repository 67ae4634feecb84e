namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// Firmware update schedule status (values as 006 Firmware.ScheduleStatusCode and the
    /// fw_update_status values DBAccessProcedure uses: 10 waiting, 11 held, 21 running).
    /// </summary>
    public enum FwUpdateScheduleStatuses
    {
        /// <summary>実行待ち</summary>
        Waiting = 10,

        /// <summary>編集待ち</summary>
        WaitForEdit = 11,

        /// <summary>事前ダウンロード中</summary>
        PreDownloading = 12,

        /// <summary>更新中止要求中</summary>
        UpdatingCanceled = 13,

        /// <summary>実行中</summary>
        PerformingNow = 21
    }
}
