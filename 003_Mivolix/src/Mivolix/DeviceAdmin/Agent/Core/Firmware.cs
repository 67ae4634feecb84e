namespace Mivolix.DeviceAdmin.Agent.Core
{
    #region  ファームウェア

    /// <summary>
    /// ファームウェア更新要求の進捗状況に応じたメッセージ
    /// </summary>
    public enum FirmwareUpdateCallBackMessage
    {
        /// <summary>ファームウェア更新要求が開始されます。</summary>
        CALLBACKMESSAGE_ALL_START = 0,
        /// <summary>ファームウェア更新要求は終了処理を行っています。</summary>
        CALLBACKMESSAGE_ALL_END = 1,
        /// <summary>エージェントが進捗状況を報告してきています。</summary>
        CALLBACKMESSAGE_PROGRESS = 2,
        /// <summary>デバイスの最新ファームの確認を開始。</summary>
        CALLBACKMESSAGE_PREPARECHECK_START = 10,
        /// <summary>デバイスの最新ファームの確認を終了。</summary>
        CALLBACKMESSAGE_PREPARECHECK_END = 11,
        /// <summary>デバイスへのファームの送信開始。</summary>
        CALLBACKMESSAGE_SEND_START = 12,
        /// <summary>デバイスへのファームの送信終了。</summary>
        CALLBACKMESSAGE_SEND_END = 13,
        /// <summary>デバイスのアップデート開始。</summary>
        CALLBACKMESSAGE_UPDATE_START = 14,
        /// <summary>デバイスのアップデート終了。</summary>
        CALLBACKMESSAGE_UPDATE_END = 15,
        /// <summary>デバイスの再起動終了を待っています。</summary>
        CALLBACKMESSAGE_REBOOTCHECK_START = 16,
        /// <summary>デバイスの動作が再開されました。</summary>
        CALLBACKMESSAGE_REBOOTCHECK_END = 17,
        /// <summary>デバイスの最新ファームの情報を確認開始。</summary>
        CALLBACKMESSAGE_VERSIONCHECK_START = 18,
        /// <summary>デバイスの最新ファームの情報を確認終了。</summary>
        CALLBACKMESSAGE_VERSIONCHECK_END = 19,
        /// <summary>原因不明のエラー。</summary>
        CALLBACKMESSAGE_UNKNOWN = 99,
        /// <summary>エラーが発生しました。</summary>
        CALLBACKMESSAGE_ERROR = 103,
    }

	/// <summary>
	/// デバイス毎のファームウェア更新状態
	/// </summary>
	public enum FirmwareUpdateStatusKind
	{
        /// <summary> 予定中 </summary>
        Scheduled = 10,
		/// <summary> 実行中 </summary>
		Running = 21,
        /// <summary> 送信完了 </summary>
        SendComplete = 22,
        /// <summary> 完了 </summary>
        Complete = 30,
		/// <summary> 最新版 </summary>
		LatestFirmmware = 31,
		/// <summary> Mutex取得失敗 </summary>
		LockedMutex = 51,
		/// <summary> デバイス使用中 </summary>
		DeviceBusy = 52,
		/// <summary> 再起動不成功 </summary>
		UnconfirmedReboot = 53,
		/// <summary> バージョン不一致 </summary>
		UnconfirmedFwVersion = 54,
		/// <summary> ファームウェア更新関数未対応 </summary>
		UnsupportedFwUpdateFunction = 55,
        /// <summary> ファームウェアバージョン不明 </summary>
        UnknownFwVersion = 56,
        /// <summary> 再起動確認後のデバイス情報取得失敗 </summary>
        AcquireFailedAfterFwUpdate = 57,
		/// <summary> 通信エラー </summary>
		NetworkError = 81,
		/// <summary> 認証エラー </summary>
		AuthenticationError = 82,
		/// <summary> RCXデータ不正 </summary>
		WrongFirmware = 83,
        /// <summary> UPLOAD処理でエラーがあった。</summary>
        SendError = 84,
        /// <summary> 失敗 </summary>
        Failure = 90,
	}

	#endregion

	/// <summary>
	/// ファームウェア配布スケジュールの状態
	/// </summary>
	public enum ScheduleStatusKind
	{
		/// <summary> 予定中 </summary>
		Scheduled = 10,
		/// <summary> 変更中 </summary>
		Rescheduling = 11,
		/// <summary> 今すぐ実行 </summary>
		RunNow = 12,
		/// <summary> 停止中 </summary>
		RunStopping = 13,
		/// <summary> 実行中 </summary>
		Running = 21,
		/// <summary> 完了 </summary>
		Complete = 30,
		/// <summary> 一部完了 </summary>
		PartComplete = 31,
		/// <summary> 失敗 </summary>
		Failure = 90,
	}
}
