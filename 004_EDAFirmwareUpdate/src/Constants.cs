/*
 * Holds the fixed values of the firmware update tool: a session timeout string, the field counts
 * and field positions of the comma-separated argument layouts for the update and certificate-check
 * modes, and enum codes for mode, connection, target, update option, file extension, certificate
 * kind, callback messages and update status. The index classes are parallel layouts, and every
 * layout puts the mode at position 0, so ArgumentIndex.ACTIVETYPE addresses it whatever the
 * layout.
 */
namespace EDAFirmwareUpdate
{
    internal sealed class Constants
    {
        /// <summary>
        /// Kept as a string, not a number, and no unit is stated here.
        /// </summary>
        public const string SESSIONTIMEOUT = "60";
    }

    internal sealed class ArgumentConstants
    {
        /// <summary>
        /// Each count equals the highest index of its layout plus one: 11 covers
        /// UpdateArgumentIndex 0 (ACTIVETYPE) through 10 (SECURE), and 20 covers 0 through 19
        /// (SNMPV3_CONTEXTNAME); for the check layout, 2 covers CheckCertArgumentIndex 0 and 1, and
        /// 8 covers 0 through 7.
        /// </summary>
        public const int UPDATEARGUMENTCOUNT = 11;
        public const int UPDATESNMPV3OPTIONARGUMENTCOUNT = 20;
        public const int CHKCERTARGUMENTCOUNT = 2;
        public const int CHKCERTSNMPV3OPTIONARGUMENTCOUNT = 8;
        public const char ARGUMENTSEPARATOR = ',';
    }

    internal sealed class ArgumentIndex
    {
        public const int ACTIVETYPE = 0;
    }

    internal sealed class UpdateArgumentIndex
    {
        public const int ACTIVETYPE = 0;
        public const int CONNECTTYPE = 1;
        public const int RUNID = 2;
        public const int EDAIPADDRESS = 3;
        public const int PORTNUMBER = 4;
        public const int DEVICEID = 5;
        public const int NETWORKADDRESS = 6;
        public const int PASSWORD = 7;
        public const int VERSION = 8;
        public const int FILEPATH = 9;
        public const int SECURE = 10;
        /// <summary>
        /// Positions 11 to 19 lie past the 11-field count, so they exist only in a list of
        /// UPDATESNMPV3OPTIONARGUMENTCOUNT fields.
        /// </summary>
        public const int FWFILEEXTENSION = 11;
        public const int UPDATEOPTION = 12;
        public const int SECUREFWUPDATE = 13;
        public const int SNMPV3_USERNAME = 14;
        public const int SNMPV3_AUTH_ALGORITHM = 15;
        public const int SNMPV3_PRIV_ALGORITHM = 16;
        public const int SNMPV3_AUTH_PASSWORD = 17;
        public const int SNMPV3_PRIV_PASSWORD = 18;
        public const int SNMPV3_CONTEXTNAME = 19;
    }

    internal sealed class CheckCertArgumentIndex
    {
        public const int ACTIVETYPE = 0;
        public const int NETWORKADDRESS = 1;
        public const int SNMPV3_USERNAME = 2;
        public const int SNMPV3_AUTH_ALGORITHM = 3;
        public const int SNMPV3_PRIV_ALGORITHM = 4;
        public const int SNMPV3_AUTH_PASSWORD = 5;
        public const int SNMPV3_PRIV_PASSWORD = 6;
        public const int SNMPV3_CONTEXTNAME = 7;
    }

    /// <summary>
    /// 動作種別
    /// </summary>
    public enum ActiveTypeKind
    {
        /// <summary>
        /// Unknown is -1 and TestMode is 99, so the working modes are just 0 and 1.
        /// </summary>
        Unknown = -1
        , FwUpdate = 0             // ファームウェア更新
        , CheckCertification = 1   // 特権証明書チェック
        , TestMode = 99            // テスト用
    }

    /// <summary>
    /// 接続種別
    /// </summary>
    public enum ConnectTypeKind
    {
          Network = 0       // ネットワーク
        , Usb     = 1       // USB、Bluetooth
    }


    public enum TargetTypeKind
    {
        /// <summary>
        /// Numbering starts at 1, so default(TargetTypeKind), which is 0, is not a named value.
        /// </summary>
        IPAddress = 1
        , MacAddress = 2
        , USB = 3
    }

    // ファームウェア更新オプション
    public enum UpdateOptionKind
    {
          WaitReboot = 0                       // 待機更新
        , SendOnly = 1                         // 送信のみ
        , Downgrade = 2                       // ダウングレード
    }


    // 期待するファイル拡張子
    public enum FwFileExtensionKind
    {
          /// <summary>
          /// Values are 0 and then 100 to 102, so a raw number from 1 to 99 matches no member.
          /// </summary>
          RCX_PS = 0     //"ps"
        , RCS_CS = 100   //"cs"
        , EFX = 101      //"efx"
        , MOT = 102      //"mot"
    }

    // ファームウェア更新/特権証明書取得API設定オプション
    public enum SetOptionKind
    {
        NoOption = 0                 // 従来通り
        , AllowUntrustedCert = 1     // 信頼できない証明書を使用した通信を許可
    }

    // ファームウェア更新結果を判定するために使用
    public enum FWUPDATE_ERRORCODE
    {
          /// <summary>
          /// Same member names as FWUPDATE_STATUS but different numbers: RUNNING is 0 here and 1
          /// there, and SUCCESS is 1 here and 2 there, so converting between the two enums by value
          /// changes the meaning.
          /// </summary>
          FWUPDATE_RUNNING = 0
        , FWUPDATE_SUCCESS = 1
        , FWUPDATE_ERROR = 2
        , FWUPDATE_UNKNOWN = 99
    }

    // コールバック関数から取得するメッセージ
    public enum CALLBACKMESSAGE
    {
          /// <summary>
          /// Codes 0 to 2 cover the whole run and its progress; codes 10 to 19 come in start/end
          /// pairs, with each start even and its end the next odd number; 102 and above mark end of
          /// execution, an error or an unknown message.
          /// </summary>
          CALLBACKMESSAGE_ALL_START                 = 0
        , CALLBACKMESSAGE_ALL_END                   = 1
        , CALLBACKMESSAGE_PROGRESS                  = 2
        , CALLBACKMESSAGE_PREPARECHECK_START             = 10
        , CALLBACKMESSAGE_PREPARECHECK_END                 = 11
        , CALLBACKMESSAGE_SEND_START                       = 12
        , CALLBACKMESSAGE_SEND_END                         = 13
        , CALLBACKMESSAGE_UPDATE_START                     = 14
        , CALLBACKMESSAGE_UPDATE_END                       = 15
        , CALLBACKMESSAGE_REBOOTCHECK_START                = 16
        , CALLBACKMESSAGE_REBOOTCHECK_END                  = 17
        , CALLBACKMESSAGE_VERSIONCHECK_START               = 18
        , CALLBACKMESSAGE_VERSIONCHECK_END                 = 19
        , CALLBACKMESSAGE_EXECUTION_END                    = 102
        , CALLBACKMESSAGE_ERROR                            = 103
        , CALLBACKMESSAGE_UNKNOWN                          = 199
    }

    /// <summary>
    /// 特権証明書の種類
    /// </summary>
    public enum FwCertificateKind
    {
        /// <summary>
        /// Unknown is 0, so default(FwCertificateKind) reads as Unknown rather than Trusted.
        /// </summary>
        Unknown     = 0,  // 判定不能
        Trusted     = 1,  // 信頼できる(公式)
        Untrusted   = 2,  // 信頼できない(非公式)
        NotExists   = 3   // 証明なし
    }

    // ファームウェア更新の更新状況
    public enum FWUPDATE_STATUS
    {
          FWUPDATE_BEFORE                   = 0
        , FWUPDATE_RUNNING                  = 1
        , FWUPDATE_SUCCESS                  = 2
        , FWUPDATE_FAILUER                  = 3
        , FWUPDATE_UNKNOWN                  = 99
    }

    // 印刷機器のファームウェア更新制御コード
    public enum UpdateStatusCode
    {
          /// <summary>
          /// The tens digit groups the codes: 1x schedule sent, 2x running, 3x finished without
          /// error, 5x refused by the device, and 8x and 90 failed.
          /// </summary>
          Scheduled = 10             //更新スケジュールを送付(更新状態)
        , Edit = 11                  //更新スケジュールを送付(編集中)
        , Running = 21               //ファームウェア更新中
        , Complete = 30              //ファームウェア更新成功
        , LatestFirmware = 31        //最新のファームウェアを使用中
        , LockedMutex = 51           //排他エラー
        , DeviceBusy = 52            //プリンタビジー状態
        , UnconfirmedReboot = 53     //未承認の電源再投入状態
        , UnconfirmedFwVersion = 54  //未承認のファームウェアバージョン
        , UnsupportedFwUpdateFunction = 55  //ファームウェア更新機能未対応(転送終了)
        , UnknownFwVersion = 56             //老ファームの場合は、ファームウェアバージョンの情報取得結果

        , NetworkError = 81          //通信エラー(タイムアウト)
        , AuthenticationError = 82   //認証エラー
        , WrongFirmware = 83         //対象と異なるファームウェア
        , SendError = 84             //転送失敗
        , Failure = 90               //ファームウェア更新失敗
    }
}
