namespace Mivolix.EDAdmin.ComLib.Dto.Device
{
    /// <summary>
    /// 機器上の有効なクライアントユーティリティ機能を表すフラグメント値
    /// </summary>
    public enum EnableClientFunctionType
    {
        /// <summary>
        /// 設定値	: 1
        /// bit位置	：0
        /// 設定変更:可能
        /// </summary>
        Configuration = 0x1,

        /// <summary>
        /// 設定値	: 2
        /// bit位置	：1
        /// 設定変更:可能
        /// </summary>
        FirmwareUpdate = 0x2,

        /// <summary>
        /// 設定値	: 4
        /// bit位置	：2
        /// 設定変更:可能
        /// </summary>
        PasswordManagement = 0x4,

        /// <summary>
        /// 設定値	: 8
        /// bit位置	：3
        /// 設定変更:可能
        /// </summary>
        StatusSheetPrint = 0x8,

        /// <summary>
        /// 設定値	: 16
        /// bit位置	：4
        /// 設定変更:可能
        /// </summary>
        LocalAuthenticationConfig = 0x10,

        /// <summary>
        /// 設定値	: 32
        /// bit位置	：5
        /// 設定変更:可能
        /// </summary>
        ScannerLocalAuthenticationConfig = 0x20
    }
}
