using Mivolix.DeviceAdmin.Agent.Core;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// Per-device firmware update status (values as FirmwareUpdateStatusKind / 006 UpdateStatusCode;
    /// 56 is what DBAccessProcedure writes when the firmware file is gone).
    /// </summary>
    public enum FwUpdateStatuses
    {
        /// <summary>更新待ち</summary>
        WaitForUpdating = FirmwareUpdateStatusKind.Scheduled,

        /// <summary>最新ファームウェア</summary>
        Latest = FirmwareUpdateStatusKind.LatestFirmmware,

        /// <summary>ファームウェアファイルなし</summary>
        NotExistFirmwareFile = 56
    }
}
