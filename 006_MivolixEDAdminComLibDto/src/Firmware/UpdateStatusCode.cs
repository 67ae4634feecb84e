using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Firmware
{
    /// <summary>
    /// FW更新実行状態
    /// </summary>
    [DataContract()]
    public enum UpdateStatusCode
    {
        /// <summary>
        /// 待ち
        /// </summary>
        [EnumMember()]
        Scheduled = 10,

        /// <summary>
        /// 実行中
        /// </summary>
        [EnumMember()]
        Running = 21,

        /// <summary>
        /// 送信済
        /// </summary>
        [EnumMember()]
        SendComplete = 22,

        /// <summary>
        /// 更新開始待ち
        /// </summary>
        [EnumMember()]
        Complete = 30,

        /// <summary>
        /// 最新ファームウェア
        /// </summary>
        [EnumMember()]
        LatestFirmmware = 31,

        /// <summary>
        /// 機種ログインに失敗
        /// </summary>
        [EnumMember()]
        LockedMutex = 51,

        /// <summary>
        /// 機種ビジー中
        /// </summary>
        [EnumMember()]
        DeviceBusy = 52,

        /// <summary>
        /// 再起動確認失敗
        /// </summary>
        [EnumMember()]
        UnconfirmedReboot = 53,

        /// <summary>
        /// 版数確認失敗
        /// </summary>
        [EnumMember()]
        UnconfirmedFwVersion = 54,

        /// <summary>
        /// FW更新機能未サポート
        /// </summary>
        [EnumMember()]
        UnsupportedFwUpdateFunction = 55,

        /// <summary>
        /// 機器の版数がFW PackageのFW版数より大きい
        /// </summary>
        [EnumMember()]
        UnknownFwVersion = 56,

        /// <summary>
        /// 再起動完了後に機種テーブルを取得できない
        /// </summary>
        [EnumMember()]
        AcquireFailedAfterFwUpdate = 57,

        /// <summary>
        ///  通信（ネットワーク/USB）エラー
        /// </summary>
        [EnumMember()]
        NetworkError = 81,

        /// <summary>
        ///  認証失敗
        /// </summary>
        [EnumMember()]
        AuthenticationError = 82,

        /// <summary>
        ///  異なる機種にFW送信
        /// </summary>
        [EnumMember()]
        WrongFirmware = 83,

        /// <summary>
        ///  機器）FW送信失敗
        /// </summary>
        [EnumMember()]
        SendError = 84,

        /// <summary>
        /// 失敗
        /// </summary>
        [EnumMember()]
        Failure = 90,

        // The client's names for the agent's values. Its detail window keeps one text per name in
        // a table keyed by the value, so each name takes a value of its own.
        BeforeUpdate = Scheduled,                                   // 10
        InProgress = Running,                                       // 21
        NofityInProgress = SendComplete,                            // 22: sent, the new version not seen yet
        Updated = Complete,                                         // 30
        UpdateSkipWithSameVersionFw = LatestFirmmware,              // 31
        LicenseSuppressed = LatestFirmmware,                        // 31: saved for a printer the file is not newer for
        NG = AuthenticationError,                                   // 82
        NG_COMManagementError = NetworkError,                       // 81
        UnssuportedFW = UnsupportedFwUpdateFunction,                // 55
        UpdateFailed = SendError,                                   // 84
        UpdateFailedSigningVerificationError = WrongFirmware,       // 83: the file is not for the printer
        ProhibitRevertFW = UnknownFwVersion,                        // 56: the printer's version is above the file's
        Error = Failure,                                            // 90
        // The agent has no codes of these meanings: values of their own, outside the agent's, which it
        // never sends (the detail window leaves a status it has no text for at the default text).
        Canceled = 101,
        Other = 102,
        OverwriteFw = 103,
        UpdateFw = 104,
        UpdateSkipWithSameVersionFwForHSA = 105
    }
}
