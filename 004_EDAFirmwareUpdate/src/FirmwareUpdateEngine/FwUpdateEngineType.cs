/*
 * Defines the result codes of the firmware update engine: a version comparison outcome and an
 * error code, both signed integers where zero means equal or success.
 */
namespace EDAFirmwareUpdate.FirmwareUpdateEngine
{
    // 比較結果のenum定義
    public enum FUECmp_Type
    {
        /// <summary>
        /// Only eFUECmp_Up is positive and Same is 0; every negative value is Down, a Disable
        /// outcome or Unknown, so a sign test alone separates an upgrade from the rest.
        /// </summary>
        eFUECmp_Up = 1
        , eFUECmp_Same = 0
        , eFUECmp_Down = -1
        , eFUECmp_DisableDown = -2
        , eFUECmp_DisableCustom = -3
        , eFUECmp_Unknown = -4
    }

    // エラーコードのenum定義
    public enum FUEErr_Type
    {
        /// <summary>
        /// eFUEErr_OK is an alias of eFUEErr_Success, both 0; every failure is negative, from -1 to
        /// -21, plus -99 for an error not listed.
        /// </summary>
        eFUEErr_Success       = 0
        , eFUEErr_OK = eFUEErr_Success
        , eFUEErr_InitializeFailed = -1 //初期化失敗
        , eFUEErr_Uninitialized    = -2 //初期化されていない
        , eFUEErr_SetTimeoutFailed = -3 //タイムアウト設定失敗
        , eFUEErr_NoEnoughBuffer   = -4 //バッファ数が足りない
        , eFUEErr_InvalidArg       = -5 //不正なパラメータ
        , eFUEErr_TargetNotFound   = -6 //ターゲットが見つけられない
        , eFUEErr_UnsupportedTarget = -7 //ターゲット(OSやプリンタ)がサポートされていない
        , eFUEErr_GetMutexFailed       = -8 //プリンタのMutex取得失敗
        , eFUEErr_CommunicationFailed  = -9 //プリンタとの通信失敗
        , eFUEErr_UnlockNotStart       = -10 //プリンタ側のunlock状態がstart状態になっていない
        , eFUEErr_UnlockNotEnd         = -11 //プリンタ側のunlock状態が状態2になっていない
        , eFUEErr_PasswordNotMatch     = -12 //パスワード間違え
        , eFUEErr_DeviceUnlocked       = -13 //プリンタがunlock状態(同時にファームウエア更新する場合 or 異常な状態)
        , eFUEErr_DeviceBusy           = -14 //プリンタビジー状態
        , eFUEErr_NoUpdate             = -15 //更新要求なし(対象ファームは同じバージョン)
        , eFUEErr_DataTransferFailed   = -16 //データ転送出錯誤(ネットワークエラー)
        , eFUEErr_RebootFailed         = -17 //プリンタ再起動失敗
        , eFUEErr_VersionCheckFailed   = -18 //ファームウェアバージョンチェクエラー
        , eFUEErr_DeviceNotSupport     = -19 //プリンタがファームウェア更新の機能がサポートしていない
        , eFUEErr_CertificationFailed  = -20 //証明書の取得と証明書のチェックに失敗
        , eFUEErr_VerifyFWSignFailed   = -21 //Ver4.xx以上のプリンタがファームウェア署名検証失敗エラーが発生
        , eFUEErr_Unknown              = -99 //なんかのエラー
    }
}
