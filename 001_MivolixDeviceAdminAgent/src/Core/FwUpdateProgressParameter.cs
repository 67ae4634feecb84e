using System;

namespace  Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// Progress snapshot for one device's firmware update. Progress stays at most 99 even when the
    /// status is 65535, so the completion display still appears.
    /// </summary>
    [Serializable]
    public class FwUpdateProgressParameter
    {
        /// <summary>デバイスID</summary>
        public long FwUpdateDeviceId;

        /// <summary>ファームウェアアップデート進捗率<br />
        /// (0%-99% 転送量／ファイルサイズファームウェアアップデート状態が65535の場合に100% を通知する)<br />
        /// FirmwareUpdateStatusが65535のとき100にすると<br />
        /// バリケードに「検証完了」が表示されないため、99%にしておく</summary>
        public int FwUpdateProgress;

        /// <summary>ファームウェアアップデート状態</summary>
        public int FwUpdateStatus;

        /// <summary>エラーコード(5桁数字)の上3桁値<br />ファームウェアアップデート状態が番号以外の場合は0を通知する </summary>
        public int FwUpdateErrorCode;

        /// <summary>処理に掛かる時間(秒)</summary>
        public int TimeOut;

        /// <summary>バリケード上の最終更新時間</summary>
        public Nullable<DateTime> LastUpdateTime;

        /// <summary>実行状態</summary>
        public int FwUpdateExecuteStatus;
    }

    // 進捗率のステータス
    // 0:設定されていない　通信前のみ
    // 1:更新中           更新実行中
    // 2:検証中           更新以外の処理中
    // 3:エラー           エラー終了、問題ファイルである等
    // 4:正常終了         処理終了
    // 5:再接続必要       接続不可かログインが原因の失敗の場合

    // ファームウェアアップデート状態
    // 0:未送信 通信前のみ
    // 1:送信済 
    // 2以上:デバイスから受領したステータス値
}
