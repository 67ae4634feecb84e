namespace Mivolix.EDAdmin.ComLib.IF
{
    /// <summary>
    /// 実行結果定義
    /// </summary>
    public enum ResultCode
    {
        /// <summary>
        /// 正常終了
        /// </summary>
        EDAC_STATUS_SUCCESS = 0x00,

        /// <summary>
        /// 初期化前呼び出し
        /// </summary>
        EDAC_STATUS_ERROR_NOT_INITIALIZED = -0x01,

        /// <summary>
        /// この処理をサポートしていない
        /// </summary>
        EDAC_STATUS_ERROR_NOT_SUPPORTED = -0x02,

        /// <summary>
        /// タイムアウト
        /// </summary>
        EDAC_STATUS_ERROR_TIMEOUT = -0x03,

        /// <summary>
        /// パラメータ不正
        /// </summary>
        EDAC_STATUS_ERROR_PARAMETER_INVALID = -0x04,

        /// <summary>
        /// 管理サーバ接続エラー
        /// </summary>
        EDAC_STATUS_ERROR_SERVER_CONNECT = -0x05,

        /// <summary>
        /// 管理サーバリソースが見つからない(404)
        /// </summary>
        EDAC_STATUS_ERROR_RESOURCE_NOT_FOUND = -0x06,

        /// <summary>
        /// 管理サーバレスポンスフォーマットエラー
        /// </summary>
        EDAC_STATUS_ERROR_RESPONSE_FORMAT_ERROR = -0x07,

        /// <summary>
        /// その他の失敗
        /// </summary>
        EDAC_STATUS_ERROR_UNKNOWN = -0x63,
        // Names the admin client (002) uses for the same codes.
        RESULT_CODE_NORMAL = EDAC_STATUS_SUCCESS, SUCCEEDED = EDAC_STATUS_SUCCESS, SUCCESS = EDAC_STATUS_SUCCESS, Success = EDAC_STATUS_SUCCESS,
        OK = EDAC_STATUS_SUCCESS, NO_ERROR = EDAC_STATUS_SUCCESS, RESULT_OK = EDAC_STATUS_SUCCESS, IF_OK = EDAC_STATUS_SUCCESS,
        CORBA_TIMEOUT = EDAC_STATUS_ERROR_TIMEOUT, ReportTimeOut = EDAC_STATUS_ERROR_TIMEOUT, ServerError = EDAC_STATUS_ERROR_SERVER_CONNECT,
        CORBA_ERROR = EDAC_STATUS_ERROR_UNKNOWN, RESULT_CODE_ERROR_UNKNOWN = EDAC_STATUS_ERROR_UNKNOWN, RESULT_CODE_INVALID_DATA_ID = EDAC_STATUS_ERROR_RESOURCE_NOT_FOUND,
        // The client also tests for these two agent answers, which this library never returns.
        RESULT_CODE_EXCLUSIVE_CONTROL = -0x64, RESULT_CODE_SEND_MAIL_FAIL = -0x65
    }
}
