using System;

namespace Mivolix.DeviceAdmin.Agent.Core
{
	/// <summary>
	/// Codes are grouped by tens (1x discovery, 4x firmware, 5x reports, 10x schedules); the
	/// numbers are explicit, so keep them fixed when adding members.
	/// </summary>
	public enum ExecProcessCode : int
	{
		/// <summary>
		/// Device Discovery
		/// </summary>
		Discovery = 11,

		/// <summary>
		/// Device Comparison Discovery
		/// </summary>
		ComparisonDiscovery = 12,

		/// <summary>
		/// Firmware Update
		/// </summary>
		FWUpdate = 41,

		/// <summary>
		/// Firmware Usage
		/// </summary>
		FWUsage = 42,

		/// <summary>
		/// Firmware Recovery
		/// </summary>
		FWRecovery = 43,

		/// <summary>
		/// Alert Report
		/// </summary>
		AlertReport = 51,

		/// <summary>
		/// Device Usage Report
		/// </summary>
		DeviceUsageReport = 52,

		/// <summary>
		/// Job Log Report
		/// </summary>
		JobLogReport = 53,

        /// <summary>
        /// Supplies Usage Report
        /// </summary>
        SuppliesUsageReport = 54,

        /// <summary>
        /// Access Device List Report
        /// 移行直後
        /// </summary>
        AccessDevListReport = 55,

        /// <summary>
        /// IDカード登録アプリ
        /// </summary>
        IdCardRegistApp = 56,

        /// <summary>
        /// 管理者自動回収対象デバイスリスト作成
        /// </summary>
        AdminCollectDevListImport = 57,

        /// <summary>
        /// リモート印刷
        /// </summary>
        RemotePrint = 58,

        /// <summary>
        /// IDカード＆ユーザー情報登録アプリ
        /// </summary>
        IdCardUserRegistApp = 59,

        /// <summary>
        /// Report Point on Schedules
        /// </summary>
        ReportPointOnSchedules = 101,

        /// <summary>
        /// Not on any schedules
        /// </summary>
        NotOnAnySchedules = 102,
    }

    /// <summary>
    /// Values are explicit and sparse, so a stored number that matches no member still casts to
    /// this type without error and must be checked with Enum.IsDefined.
    /// </summary>
    public enum RunStateKind : int
    {
        /// <summary>
        /// State: Initial State
        /// </summary>
        NoState = 0,

        /// <summary>
        /// Waiting State
        /// </summary>
        Waiting = 10,

        /// <summary>
        /// Running State
        /// </summary>
        Running = 11,

        /// <summary>
        /// Normal Completion
        /// </summary>
        Complete = 20,

        /// <summary>
        /// Canceled State
        /// </summary>
        Canceled = 22,

        /// <summary>
        /// エラー終了(メール送信エラー)
        /// </summary>
        MailSendError = 80,

        /// <summary>
        /// Failure ( WS Web Polling Exception etc.) with waiting for next trying
        /// failure state but processing can be continued
        /// </summary>
        Failure = 90,
    };

    /// <summary>
    /// Values are implicit from zero, so the order of members is the stored value; append new
    /// members at the end rather than reordering.
    /// </summary>
    public enum SortingCondition
    {
        EQUAL = 0,
        NOTEQUAL,
        INCLUDE,
        NOTINCLUDE,
        START,
        END,
        /// <summary>
        /// The misspelled names EQAULORMORE and EQAULORLESS are the member names, and any lookup by
        /// name must use that spelling.
        /// </summary>
        EQAULORMORE,
        EQAULORLESS,
        MORE,
        LESS,
        /// <summary>
        /// Members after EQUAL take implicit consecutive values, so GROUP is 10 and NOTGROUP 11;
        /// inserting a member above GROUP shifts both stored values.
        /// </summary>
        GROUP,//今後追加時は12より下に置いてください
        NOTGROUP,
    }

    /// <summary>
    /// Implicit values from zero, so reordering changes which device field a stored number refers
    /// to.
    /// </summary>
    public enum SortingTargetDeviceInfo
    {
        IPADDRESS = 0,
        DEPARTMENT,
        LOCATION,
        REMARK,
        MODEL,
        GROUP,
        REMARK2,
        CONNECTION,
        MANUFACTURER,
    }

    /// <summary>
    /// Codes are banded by tens by severity kind, and the bands leave gaps for new codes without
    /// renumbering.
    /// </summary>
    public enum ResultCodeKind : int
    {
        /// <summary>
        /// □success  Success
        /// </summary>
        Success = 0,

        /// <summary>
        ///  timeout 10 □error RuntimeException Timeout
        /// </summary>
        Timeout = 10,

        /// <summary>
        ///  data_not_found_by_operation_target 20 □error RuntimeException Data Not Found
        /// </summary>
        DataNotFound = 20,

        /// <summary>
        /// Data Not Found by run id
        /// </summary>
        NotFoundByRunId = 21,

        /// <summary>
        /// Data Inconsistent
        /// </summary>
        DataInconsistent = 22,

        /// <summary>
        ///  duplication 30 □error AlreadyExistsException Dupulication
        /// </summary>
        Dupulication = 30,

        /// <summary>
        ///  mail_send_error 40 □warn RuntimeException Mail Send Error
        /// </summary>
        MailSendError = 40,

        /// <summary>
        ///  attachment_file_size_over 41 □error RuntimeException ServerオプションでOSのConfiguration File の設定を確認してください。
        /// </summary>
        AttachmentFileSizeOver = 41,

        /// <summary>
        ///  db_critical 50 □fatal_error FatalErrorException DB Critical
        /// </summary>
        DBCritical = 50,

        /// <summary>
        ///  db_error 60 □fatal_error FatalErrorException DB Error
        /// </summary>
        DBError = 60,

        /// <summary>
        ///  illegal_argument 70 □fatal_error RuntimeException Illegal Argument
        /// </summary>
        IllegalArgument = 70,

        /// <summary>
        ///  illegal_operation 71 □fatal_error RuntimeException Illegal Operation
        /// </summary>
        IllegalOperation = 71,

        ///<summary>
        /// ファーム更新中に更新対象製品を含むスケジューリングを行いました
        /// </summary>
        FaildSetScheduleByFwUpdating = 80,

        ///<summary>
        /// 登録直後にスケジューラによってスレッドが実行されたためエラー終了しました
        /// </summary>
        FaildDeleteScheduleJustBeforeUpdate = 81,

        ///<summary>
        /// 他の実行中スレッドや、待機中の優先度の高いスケジュールがあったためエラー終了しました
        /// </summary>
        FaildStartProcessDueToOtherJobs = 90,

        ///<summary>
        /// Configuration template operation failed
        /// </summary>
        FaildConfigTemplateOperation = 100,
    }

    /// <summary>
    /// Shares 10, 11, 20, 22 and 90 with RunStateKind, so a raw number can be read as either type;
    /// the two are still distinct enums and need an explicit cast between them.
    /// </summary>
    public enum ProcessStateCode : int
    {
        // #	RUN_STATE_CODE	APPEARANCE VALUE	DESCRIPTION
        // 1	STATE_WAITING	10	□待機
        // 2	STATE_RUNNING	11	□実行中
        // 3	STATE_ADDING	12	□新規追加
        // 4	STATE_UPDATING	13	□更新中
        // 5	STATE_DELETING	14	□削除中
        // 6	STATE_COMPLETE	20	□完了
        // 7	STATE_NO_RESPONSE	21	□応答なし
        // 8	STATE_CANCELED	22	□キャンセル
        // 9	STATE_FAILURE	90	□エラー

        /// <summary>待機
        /// </summary>
        Waiting = 10,

        /// <summary>更新待機 (firmware schedule devices; the same code as Waiting)
        /// </summary>
        UpdateWaiting = 10,

        /// <summary>実行中
        /// </summary>
        Running = 11,

        /// <summary>新規追加
        /// </summary>
        Adding = 12,

        /// <summary>更新中
        /// </summary>
        Updating = 13,

        /// <summary>削除中
        /// </summary>
        Deleting = 14,

        /// <summary>完了
        /// </summary>
        Complete = 20,

        /// <summary>応答なし
        /// </summary>
        NoResponse = 21,

        /// <summary>キャンセル
        /// </summary>
        Canceled = 22,

        /// <summary>エラー
        /// </summary>
        Failure = 90,
    }

    public enum ReportMailResultKind : int
    {
        Success = 0,
        Failed = 1,
        NotFound = 2,
        CreationFailed = 3,
        FileSizeError = 4,
        Canceled = 5,
    }

    /// <summary>
    /// ReportRecurrenceTypes uses different numbers for the same periods (Daily is 1 here and 2
    /// there), so never cast one type to the other.
    /// </summary>
    public enum ReportPeriodKind : int
    {
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
        Quarterly = 4,
        Yearly = 5,
        Every2Week = 6,
    }

    /// <summary>
    /// Values are banded: 1x pending or queued, 2x running, 3x finished, 90 failure.
    /// </summary>
    public enum ScheduleStatusKind : int
    {
        Scheduled = 10,
        Rescheduling = 11,
        RunNow = 12,
        RunStopping = 13,
        Running = 21,
        Complete = 30,
        PartComplete = 31,
        Failure = 90,
    }

    /// <summary>
    /// A long-based enum whose only member, -1, marks all rows rather than a single table id.
    /// </summary>
    public enum TableIDType : long
    {
        All = -1L,
    }

    public enum XmlDataSaveFormatType : int
    {
        Unknown = 0,
        Plain = 1,
        Encrypted = 2,
        Compressed = 3,
    }

    /// <summary>
    /// Zero is the default, so an unset option field means WaitReboot.
    /// </summary>
    public enum UpdateOptionKind : int
    {
        /// <summary>Default value decided on the Service Side.
        /// </summary>
        WaitReboot = 0,
        /// <summary>firmware file is sent to the device and does no more.
        /// </summary>
        SendOnly = 1,
        /// <summary>to downgrade device firmware to older version.
        /// </summary>
        Downgrade = 2,
    }

    /// <summary>
    /// Zero is the default, so an unset option field changes nothing.
    /// </summary>
    public enum SetOptionKind : int
    {
        /// <summary>change nothing
        /// </summary>
        NoOption = 0,
        /// <summary>Connect to the device not trusted.
        /// </summary>
        AllowUntrustedCert = 1,
    }

    /// <summary>
    /// Numbering differs from ReportPeriodKind; convert between the two by name, not by value.
    /// </summary>
    public enum ReportRecurrenceTypes : int
    {
        OneTime = 1,
        Daily = 2,
        Weekly = 3,
        Monthly = 4,
        Every2Weekly = 5,
        Quarterly = 6,
        Yearly = 7,
    }
}
