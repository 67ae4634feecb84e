/*
 * Gives callers typed methods for a server's JSON web API, one method per operation on alerts,
 * options, configuration templates and logs, devices, firmware schedules, GDPR log replacement,
 * groups and reports. Initialize stores a ConnectInfo and sets a flag, every request method
 * refuses to run until it is set, and Terminate clears the flag again. A request method returns
 * early on bad arguments, using CheckIDParam and IsEmptyID for numeric ID strings. It then joins
 * the base URI from EDAURI.GenerateBaseUri with a relative path, picks the HTTP method and hands
 * everything to EDAJsonHandler.RequestJson with the DTO type it expects back. It casts the result,
 * and in most save methods it checks that the reply holds exactly one item. Any exception becomes
 * ERROR_UNKNOWN, and a separate pair of methods encrypts and decrypts strings through the native
 * EDAComBase.dll.
 */
using System;
using System.Threading;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using Mivolix.EDAdmin.ComLib.Util;
using Mivolix.EDAdmin.ComLib.Dto.Base;

// EDAComLib 共通ライブラリ
namespace Mivolix.EDAdmin.ComLib.IF
{
    // EDA用通信クラス
    public class EDAConnection
    {
        // 接続情報
        private ConnectInfo stconnInfo;
        // 初期化済みフラグ
        private bool IsInitialized;

        //--------------------------------------------------
        // 通信関連
        //--------------------------------------------------
        #region 通信関連メソッドメンバ

        //--------------------------------------------------
        // アラート
        //--------------------------------------------------

        //------------------------------
        // アラート一覧取得 
        //------------------------------
        public ResultCode GetAlertList(out EDAdmin.ComLib.Dto.Alert.AlertService Response, out int Result)
        {
            // Reads the whole alert list with a GET on "alerts" under the alert service. Response
            // is assigned from cBase whatever status came back and its contents are not inspected,
            // so callers must check the returned ResultCode before using it.
            string uri;
            // eStatus starts as ERROR_UNKNOWN, so a path that ends without RequestJson setting it
            // still reports a failure rather than success.
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            // Both out parameters are set before the first possible return, because C# requires
            // every out parameter to be assigned on every exit path. A failed guard therefore
            // leaves Result at 0 and Response at null.
            Result = 0;
            Response = null;

            // The initialization check runs before any URI work. Before Initialize, or after
            // Terminate, stconnInfo may be unset or stale, so every request method stops here with
            // NOT_INITIALIZED.
            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                // GenerateBaseUri returns the base for the named service, here "alert". The
                // relative path is concatenated directly onto that string, and nothing in this
                // method adds a separator.
                uri = EDAURI.GenerateBaseUri(stconnInfo, "alert");
                // String.Format with no arguments returns the literal unchanged. The same pattern
                // runs through all methods, so "alerts" is appended as written.
                uri += String.Format("alerts");

                // RequestJson takes the HTTP method, the connection info, the URI, an optional
                // body (null for this GET) and the DTO type to deserialize into. It returns the
                // status, the object as IServiceBase, and the numeric Result.
                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Alert.AlertService), out Result);
                // This is a plain cast. A null cBase stays null, but an object of another type
                // throws InvalidCastException, which the catch below turns into ERROR_UNKNOWN.
                Response = (Mivolix.EDAdmin.ComLib.Dto.Alert.AlertService)cBase;

            }
            catch
            {
                // The bare catch takes every exception type, so network, serialization and cast
                // errors all reach the caller only as ERROR_UNKNOWN. Result keeps 0 or whatever
                // value had already been written to it.
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // アラート情報更新
        //------------------------------
        public ResultCode SetAlert(EDAdmin.ComLib.Dto.Alert.AlertData Request, out EDAdmin.ComLib.Dto.Alert.AlertData Response, out int Result)
        {
            // Saves one alert. An AlertId of "0" creates it with a POST to the "alerts"
            // collection, and any other numeric ID updates it with a PUT to "alerts/{id}". A
            // successful reply must carry exactly one AlertData, which becomes Response.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            // eReqType has no initial value because both branches of the ID test assign it, which
            // satisfies C# definite assignment before it is passed on.
            EDAJsonHandler.HttpRequestType eReqType;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            // A null Request is rejected before any of its fields are read, so the ID check below
            // never dereferences null.
            if (Request == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            // With IsAllowEmpty true, CheckIDParam accepts "0" as well as any other integer text.
            // For example "0" and "25" pass, while "abc" and null fail with PARAMETER_INVALID.
            if ((CheckIDParam(Request.AlertId, true) == false) || (Request.AlertId == null)) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "alert");

                // This is an exact text comparison. "00" parses as zero in CheckIDParam but is not
                // "0" here, so it takes the PUT branch and is placed in the path as "alerts/00".
                if (Request.AlertId.Equals("0"))
                {
                    uri += String.Format("alerts");
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
                }
                else
                {
                    uri += String.Format("alerts/{0}", Request.AlertId);
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_PUT;
                }
                // The body is the AlertData itself, but the reply is deserialized as the whole
                // AlertService, and the saved item is taken from its AlertList.
                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, Request, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Alert.AlertService), out Result);
                // The single item is unwrapped only on success. A failed request returns its own
                // status and leaves Response null.
                if (eStatus == ResultCode.EDAC_STATUS_SUCCESS)
                {
                    // The reply must hold exactly one alert. An empty or longer list gives
                    // RESPONSE_FORMAT_ERROR with Response null, and a null AlertList throws inside
                    // the try and ends as ERROR_UNKNOWN.
                    if (((Mivolix.EDAdmin.ComLib.Dto.Alert.AlertService)cBase).AlertList.Length != 1)
                    {
                        eStatus = ResultCode.EDAC_STATUS_ERROR_RESPONSE_FORMAT_ERROR;
                    }
                    else
                    {
                        Response = ((Mivolix.EDAdmin.ComLib.Dto.Alert.AlertService)cBase).AlertList[0];
                    }
                }

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // アラート情報削除ステータス設定
        //------------------------------
        public ResultCode DeleteAlert(string AlertID, out int Result)
        {
            // Sends a DELETE to "alerts/{id}" with no body. Any DTO the server returns is
            // discarded, so only the status and Result reach the caller.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_DELETE;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            // IsAllowEmpty is false here, so "0" is rejected: a delete must name a stored alert.
            // For example "15" leads to "alerts/15", while "0" or null returns PARAMETER_INVALID.
            if (CheckIDParam(AlertID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "alert");
                uri += String.Format("alerts/{0}", AlertID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Alert.AlertService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // アラート対象グループ一覧取得 
        //------------------------------
        public ResultCode GetAlertSubscriberGroupList(string AlertID, out EDAdmin.ComLib.Dto.Alert.AlertService Response, out int Result)
        {
            // GETs "alerts/{id}/subscriptions" for one alert and returns the deserialized
            // AlertService as it arrives. This method does not check which lists in it are filled.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            // The alert ID must be a non-zero integer string, the same rule DeleteAlert uses.
            if (CheckIDParam(AlertID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "alert");
                uri += String.Format("alerts/{0}/subscriptions", AlertID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Alert.AlertService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Alert.AlertService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // アラート対象グループ 一括入出力
        //------------------------------
        public ResultCode ReplaceAlertSubscriberGroup(string AlertID, Mivolix.EDAdmin.ComLib.Dto.Alert.GroupID[] GroupIDList, out int Result)
        {
            // POSTs the whole GroupID array to the same "alerts/{id}/subscriptions" path that
            // GetAlertSubscriberGroupList reads, so the full set goes in one request. The reply is
            // not returned to the caller.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            // The null check on the array must come before the foreach below, because enumerating
            // a null array would throw outside the try block.
            if (GroupIDList == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if (CheckIDParam(AlertID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            // Each element's GroupId must be a non-zero integer string. The first bad one returns
            // PARAMETER_INVALID before any request is made, so nothing is sent. An empty array
            // passes this loop and is sent as it is.
            foreach (Mivolix.EDAdmin.ComLib.Dto.Alert.GroupID g in GroupIDList)
            {
                if (CheckIDParam(g.GroupId, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            }

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "alert");
                // The URI has the same shape as the subscriber read, for example AlertID "4" gives
                // "alerts/4/subscriptions"; only the HTTP method differs.
                uri += String.Format("alerts/{0}/subscriptions", AlertID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, GroupIDList, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Alert.AlertService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // アラートログ一覧取得 
        //------------------------------
        public ResultCode GetAlertLogList(out EDAdmin.ComLib.Dto.Alert.AlertService Response, out int Result)
        {
            // GETs "logs" under the alert service base. The same relative path under the "config"
            // base (GetConfigApplyLogList) reaches a different resource, because the base differs.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "alert");
                uri += String.Format("logs");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Alert.AlertService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Alert.AlertService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // アラートログ情報取得 
        //------------------------------
        public ResultCode GetAlertLog(string AlertLogID, out EDAdmin.ComLib.Dto.Alert.AlertService Response, out int Result)
        {
            // Reads one alert log with a GET on "logs/{id}". The ID must be a non-zero integer
            // string, and the whole AlertService is returned unchecked.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(AlertLogID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "alert");
                uri += String.Format("logs/{0}", AlertLogID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Alert.AlertService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Alert.AlertService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // アラートログ情報削除ステータス設定
        //------------------------------
        public ResultCode DeleteAlertLog(string AlertLogID, out int Result)
        {
            // Sends a DELETE for one alert log at "logs/{id}" with no body. "0" is refused, and
            // any reply DTO is dropped.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_DELETE;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(AlertLogID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "alert");
                uri += String.Format("logs/{0}", AlertLogID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Alert.AlertService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //--------------------------------------------------
        // オプション
        //--------------------------------------------------

        //------------------------------
        // ビュー供覧設定一覧取得 
        //------------------------------
        public ResultCode GetViewDataList(out EDAdmin.ComLib.Dto.AppSetting.AppSettingService Response, out int Result)
        {
            // Lists view settings with a GET on "views" under the option service. The result is
            // typed as AppSettingService and returned without checks.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "option");
                uri += String.Format("views");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.AppSetting.AppSettingService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.AppSetting.AppSettingService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // ビュー供覧設定登録・更新 
        //------------------------------
        public ResultCode SetViewData(EDAdmin.ComLib.Dto.AppSetting.ViewData Request, out EDAdmin.ComLib.Dto.AppSetting.ViewData Response, out int Result)
        {
            // Saves one view setting with the same create-or-update rule as the other save
            // methods. Id "0" POSTs to "views", and any other integer PUTs to "views/{id}". A
            // successful reply must contain exactly one ViewData.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (Request == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            // "0" is allowed here because it selects the create branch. Null and non-numeric text
            // are refused.
            if ((CheckIDParam(Request.Id, true) == false) || (Request.Id == null)) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "option");

                // The exact-text test means only "0" creates a new entry. Every other accepted ID,
                // including "-1", is sent as an update of that ID.
                if (Request.Id.Equals("0"))
                {

                    uri += String.Format("views");
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
                }
                else
                {
                    uri += String.Format("views/{0}", Request.Id);
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_PUT;
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, Request, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.AppSetting.AppSettingService), out Result);
                if (eStatus == ResultCode.EDAC_STATUS_SUCCESS)
                {
                    // ViewDataList must hold exactly one entry. A count of 0 or 2 gives
                    // RESPONSE_FORMAT_ERROR, and a null list throws and is caught as
                    // ERROR_UNKNOWN.
                    if(((Mivolix.EDAdmin.ComLib.Dto.AppSetting.AppSettingService)cBase).ViewDataList.Length != 1)
                    {
                        eStatus = ResultCode.EDAC_STATUS_ERROR_RESPONSE_FORMAT_ERROR;
                    }
                    else
                    {
                        Response = ((Mivolix.EDAdmin.ComLib.Dto.AppSetting.AppSettingService)cBase).ViewDataList[0];
                    }
                }

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // ビュー供覧設定削除 
        //------------------------------
        public ResultCode DeleteViewData(string ViewDataID, out int Result)
        {
            // Sends a DELETE to "views/{id}" with no body. The ID must be a non-zero integer
            // string.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_DELETE;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(ViewDataID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "option");
                uri += String.Format("views/{0}", ViewDataID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.AppSetting.AppSettingService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // オプション情報取得 
        //------------------------------
        public ResultCode GetOption(out EDAdmin.ComLib.Dto.AppSetting.AppSettingService Response, out int Result)
        {
            // GETs "appsettings" under the option service and returns the whole AppSettingService,
            // whose SettingInfo is the object that SetOption writes back.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "option");
                uri += String.Format("appsettings");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.AppSetting.AppSettingService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.AppSetting.AppSettingService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // オプション設定
        //------------------------------
        public ResultCode SetOption(EDAdmin.ComLib.Dto.AppSetting.OptionSettingInfo Request, out EDAdmin.ComLib.Dto.AppSetting.OptionSettingInfo Response, out int Result)
        {
            // Writes the option settings. Only a Request whose Id is exactly "1" is sent, as a PUT
            // to "appsettings" with no ID in the path. The reply must carry a non-null
            // SettingInfo.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (Request == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            // IsAllowEmpty false refuses "0" and null, and the branch below narrows the accepted
            // value further to "1".
            if (CheckIDParam(Request.Id, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "option");

                // The path has no ID segment, so the server side holds a single settings record.
                // For example Id "1" is sent, while a well-formed but different Id such as "2" is
                // refused.
                if (Request.Id.Equals("1"))
                {
                    uri += String.Format("appsettings");
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_PUT;
                }
                else
                {
                    // This early return sits inside the try but raises nothing, so the catch is
                    // not involved and no request is made.
                    return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, Request, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.AppSetting.AppSettingService), out Result);
                if (eStatus == ResultCode.EDAC_STATUS_SUCCESS)
                {
                    // This reply carries one object, not a list, so the check is for null instead
                    // of a length of 1.
                    if(((Mivolix.EDAdmin.ComLib.Dto.AppSetting.AppSettingService)cBase).SettingInfo == null)
                    {
                        eStatus = ResultCode.EDAC_STATUS_ERROR_RESPONSE_FORMAT_ERROR;
                    }
                    else
                    {
                        Response = ((Mivolix.EDAdmin.ComLib.Dto.AppSetting.AppSettingService)cBase).SettingInfo;
                    }
                }

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        #endregion


        //--------------------------------------------------
        // 初期化
        //--------------------------------------------------
        #region 初期化、終了メソッドメンバ

        //------------------------------
        // 初期化
        //------------------------------
        public bool Initialize(ConnectInfo ConInfo)
        {
            // Refuses a port of 0, a receive timeout of 0 or a null server name, and returns false
            // without touching the stored state. A failed call after a successful one therefore
            // leaves the earlier connection active. Only zero is tested, so negative numbers pass.
            if(ConInfo.PortNum == 0 || ConInfo.RecvTimeout == 0 || ConInfo.ServerName == null)
            {
                return false;
            }

            // The connection info is stored before the localhost rewrite, so the rewrite below
            // changes the stored value that later requests use.
            stconnInfo = ConInfo;

            // 送信先サーバがlocalhostのままだとエラーになるので
            if(stconnInfo.ServerName.Equals("localhost"))
            {
                // The comparison is exact and case-sensitive, so only the lower-case "localhost"
                // is replaced, and forms such as "LocalHost" are kept as given.
                stconnInfo.ServerName = "127.0.0.1";
            }

            // The flag is set last, so request methods only see it true after stconnInfo has been
            // assigned.
            IsInitialized = true;

            return true;
        }

        //------------------------------
        // 終了処理 
        //------------------------------
        public bool Terminate()
        {
            // Terminate clears the flag and keeps stconnInfo. Every request method then returns
            // NOT_INITIALIZED until Initialize is called again, and that call overwrites the
            // stored info. Terminate always returns true.
            IsInitialized = false;
            return true;
        }


        #endregion

        //--------------------------------------------------
        // ユーティリティメソッド
        //--------------------------------------------------
        #region ユーティリティメソッドメンバ

        //------------------------------
        // int結果コードをResultCode型に変換 
        //------------------------------
        private ResultCode ConvertIntCodeToResultCode(int nResult)
        {
            // The integer codes map one to one: 0 is success, -1 unknown, -2 not initialized, -3
            // not supported, -4 timeout and -5 invalid parameter. Any other value, for example 1
            // or -6, goes to the default branch and keeps the ERROR_UNKNOWN it started with.
            ResultCode eResult = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            switch (nResult)
            {
                case 0:
                    eResult = ResultCode.EDAC_STATUS_SUCCESS;
                    break;
                case -1:
                    eResult = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
                    break;
                case -2:
                    eResult = ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
                    break;
                case -3:
                    eResult = ResultCode.EDAC_STATUS_ERROR_NOT_SUPPORTED;
                    break;
                case -4:
                    eResult = ResultCode.EDAC_STATUS_ERROR_TIMEOUT;
                    break;
                case -5:
                    eResult = ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
                    break;
                default:
                    break;
            }

            return eResult;
        }

        //------------------------------
        // 任意文字列の暗号化 
        //------------------------------
        public ResultCode GetEncryptData(string SourceData, out string DestData, byte[] KeyData, int KeyLength)
        {
            // 結果文字列
            IntPtr pReturn;
            // Encrypts a string through the native library and returns the result as a managed
            // string. The key bytes and key length are passed through unchanged.
            ResultCode eResult = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            
            // DestData is nulled first, so every failure path, including the guards and
            // exceptions, leaves it null.
            DestData = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            // The source text and key array must be non-null and KeyLength non-zero. Any other
            // KeyLength is handed to the native call as given.
            if (SourceData == null || KeyData == null || KeyLength == 0) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                // Because of CharSet.Unicode the source string is marshalled as UTF-16. The native
                // function writes its result buffer's address into pReturn and returns an int
                // status.
                int nResult = EncryptData(KeyData, KeyLength, SourceData, out pReturn);
                // The result is read only when the native call returns 0. Otherwise DestData stays
                // null and the status code alone reports the failure.
                if (nResult == 0)
                {
                    // 文字列を取得
                    DestData = Marshal.PtrToStringUni(pReturn);
                }

                // Marshal.PtrToStringUni has already copied the text into a managed string, so the
                // buffer can be handed back to the native library's own release function. It is
                // released whatever nResult was.
                FreeCyptoBuffer(pReturn);
                // The native status is converted by EDAJsonHandler's helper, so these codes follow
                // the same mapping as the JSON layer.
                eResult = EDAJsonHandler.ConvertEDAComBaseRetCodeToResultCode(nResult);
            }
            catch
            {
                // A failure to load EDAComBase.dll or to find the entry point surfaces as an
                // exception, for example DllNotFoundException, and ends here as ERROR_UNKNOWN.
                eResult = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eResult;
        }

        //------------------------------
        // 任意文字列の復号化 
        //------------------------------
        public ResultCode GetDecryptData(string SourceData, out string DestData, byte[] KeyData, int KeyLength)
        {
            // 結果文字列
            IntPtr pReturn;
            // Decrypts a string with the same argument rules, marshalling and buffer handling as
            // GetEncryptData, and only the native entry point differs.
            ResultCode eResult = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;

            DestData = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            // The same guards as encryption apply: null text, a null key array or a zero key
            // length return PARAMETER_INVALID before any native call.
            if (SourceData == null || KeyData == null || KeyLength == 0) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                int nResult = DecryptData(KeyData, KeyLength, SourceData, out pReturn);
                if (nResult == 0)
                {
                    // 文字列を取得
                    DestData = Marshal.PtrToStringUni(pReturn);
                }

                // The native result buffer is released after its text is copied, so the managed
                // DestData stays valid after the native memory is gone.
                FreeCyptoBuffer(pReturn);
                eResult = EDAJsonHandler.ConvertEDAComBaseRetCodeToResultCode(nResult);
            }
            catch
            {
                eResult = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eResult;
        }


        #region EDAComBase.dll 呼出

        /// <summary>
        /// StdCall with CharSet.Unicode: the byte array is passed as a pointer to its data and the
        /// string as a wide-character pointer. The result comes back as a raw pointer that the
        /// caller must release.
        /// </summary>
        [DllImport("EDAComBase.dll", CharSet = CharSet.Unicode, EntryPoint = "EncryptData", CallingConvention = CallingConvention.StdCall)]
        private static extern int EncryptData(byte[] keyData, int KeyLength, string szSourceData, out IntPtr szDestData);

        /// <summary>
        /// Same signature and marshalling as EncryptData. The returned pointer carries the
        /// decrypted UTF-16 text.
        /// </summary>
        [DllImport("EDAComBase.dll", CharSet = CharSet.Unicode, EntryPoint = "DecryptData", CallingConvention = CallingConvention.StdCall)]
        private static extern int DecryptData(byte[] keyData, int KeyLength, string szSourceData, out IntPtr szDestData);

        /// <summary>
        /// Releases a buffer that EncryptData or DecryptData returned. The pointer must come from
        /// those calls, because the memory belongs to the native side.
        /// </summary>
        [DllImport("EDAComBase.dll", CharSet = CharSet.Unicode, EntryPoint = "FreeCyptoBuffer", CallingConvention = CallingConvention.StdCall)]
        private static extern void FreeCyptoBuffer(IntPtr szData);

        #endregion


        #endregion


        //--------------------------------------------------
        // パラメータチェック関連プライベートメソッドメンバ
        //--------------------------------------------------
        #region パラメータチェック関連プライベートメソッドメンバ


        ///////////////////////
        // DtoIDパラメータのチェック
        // パラメータ：TargetID (I) 制御対象のID文字列
        //           IsAllowEmpty (I) 0値(新規登録用)を許すか否か
        // 戻り値  ：正しいIDならtrue
        ///////////////////////
        private bool CheckIDParam(string TargetID, bool IsAllowEmpty)
        {
            // Tests whether a string is an ID. Examples: null gives false, "abc" false, and
            // "9223372036854775808" false because it overflows long. "42" and "-1" give true, and
            // "0" gives true only when IsAllowEmpty is true. The parsed value in lVal is never
            // used, since only whether parsing succeeds matters.
            long lVal = 0;

            if (TargetID == null)
            {
                return false;
            }
            else
            {
                // long.TryParse with its default style also accepts leading and trailing
                // whitespace and a sign, so " 7" passes and is later put into a URI with the space
                // kept.
                if (long.TryParse(TargetID, out lVal) == false)
                {
                    return false;
                }
                if (IsAllowEmpty == false)
                {
                    // The empty test compares text rather than the parsed number, so "00" or "-0"
                    // parse as zero but still count as non-empty IDs.
                    if (IsEmptyID(TargetID) == true)
                    {
                        return false;
                    }
                }
            }

            return true;
        }


        ///////////////////////
        // DtoIDパラメータが0値(新規登録用)か否かのチェック
        // パラメータ：TargetID (I) 制御対象のID文字列
        // 戻り値  ：0値またはnullならtrue
        ///////////////////////
        private bool IsEmptyID(string TargetID)
        {
            // Only null and the exact text "0" count as empty. When called from CheckIDParam, null
            // never arrives here, because the null branch returns first.
            if (TargetID == null)
            {
                return true;
            }
            else
            {
                if (TargetID.Equals("0"))
                {
                    return true;
                }
            }

            return false;
        }


        #endregion

        //--------------------------------------------------
        // 設定テンプレート関連
        //--------------------------------------------------
        #region 設定テンプレート関連

        //------------------------------
        // 設定テンプレート一覧取得
        //------------------------------
        public ResultCode GetConfigTemplateList(out int ConfigTemplateNum, out EDAdmin.ComLib.Dto.Config.ConfigTemplate[] Response, out int Result)
        {
            // GETs "templates" under the config service and, unlike most list methods, unwraps the
            // array itself together with its length.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;
            // The count starts at 0, so every failure path, including an exception, leaves
            // ConfigTemplateNum 0 and Response null.
            ConfigTemplateNum = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "config");
                uri += String.Format("templates");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService), out Result);
                if (eStatus == ResultCode.EDAC_STATUS_SUCCESS)
                {
                    // The array is unwrapped only on success. If ConfigTemplateList is null, the
                    // Length read below throws and the method returns ERROR_UNKNOWN with Response
                    // already set to null.
                    Response = ((Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService)cBase).ConfigTemplateList;
                    ConfigTemplateNum = Response.Length;
                }
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // 設定テンプレート情報取得
        //------------------------------
        public ResultCode GetConfigTemplate(string TemplateID, out EDAdmin.ComLib.Dto.Config.ConfigTemplate Response, out int Result)
        {
            // Reads one template with a GET on "templates/{id}". The reply must carry exactly one
            // ConfigTemplate, which is returned alone.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if(IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if(CheckIDParam(TemplateID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "config");
                uri += String.Format("templates/{0}",TemplateID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService), out Result);
                if (eStatus == ResultCode.EDAC_STATUS_SUCCESS)
                {
                    // A reply with zero or several templates is refused with
                    // RESPONSE_FORMAT_ERROR, and Response stays null.
                    if (((Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService)cBase).ConfigTemplateList.Length != 1)
                    {
                        eStatus = ResultCode.EDAC_STATUS_ERROR_RESPONSE_FORMAT_ERROR;
                    }
                    else
                    {
                        Response = ((Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService)cBase).ConfigTemplateList[0];
                    }
                }
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // 設定テンプレート更新
        //------------------------------
        public ResultCode SetConfigTemplate(EDAdmin.ComLib.Dto.Config.ConfigTemplate Request, out EDAdmin.ComLib.Dto.Config.ConfigTemplate Response, out int Result)
        {
            // Saves a template. TemplateId "0" POSTs to "templates" and any other integer PUTs to
            // "templates/{id}". A successful reply must carry exactly one ConfigTemplate.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (Request == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if ((CheckIDParam(Request.TemplateId, true) == false) || (Request.TemplateId == null)) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "config");

                // Only the exact text "0" creates a new template. For example "12" sends a PUT to
                // "templates/12".
                if (Request.TemplateId.Equals("0"))
                {
                    uri += String.Format("templates");
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
                }
                else
                {
                    uri += String.Format("templates/{0}", Request.TemplateId);
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_PUT;
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, Request, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService), out Result);
                if (eStatus == ResultCode.EDAC_STATUS_SUCCESS)
                {
                    if (((Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService)cBase).ConfigTemplateList.Length != 1)
                    {
                        eStatus = ResultCode.EDAC_STATUS_ERROR_RESPONSE_FORMAT_ERROR;
                    }
                    else
                    {
                        Response = ((Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService)cBase).ConfigTemplateList[0];
                    }
                }

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }



        //------------------------------
        // 設定テンプレート削除
        //------------------------------
        public ResultCode DeleteConfigTemplate(string TemplateID, out int Result)
        {
            // Sends a DELETE to "templates/{id}" with no body. "0" and non-numeric text are
            // refused before the request.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_DELETE;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(TemplateID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "config");
                uri += String.Format("templates/{0}", TemplateID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // 設定使用ログ一覧取得
        //------------------------------
        public ResultCode GetConfigApplyLogList(out EDAdmin.ComLib.Dto.Config.ConfigService Response, out int Result)
        {
            // GETs "logs" under the config service and returns the whole ConfigService, which
            // holds the apply-log entries, without checking it.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "config");
                uri += String.Format("logs");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // 設定使用ログ情報取得
        //------------------------------
        public ResultCode GetConfigApplyLog(string ApplyLogID, out EDAdmin.ComLib.Dto.Config.ConfigService Response, out int Result)
        {
            // Reads one apply log with a GET on "logs/{id}". The ID must be a non-zero integer
            // string, and the full service DTO is returned.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(ApplyLogID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "config");
                uri += String.Format("logs/{0}", ApplyLogID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // 設定使用ログ情報登録・更新
        //------------------------------
        public ResultCode AddConfigApplyLog(EDAdmin.ComLib.Dto.Config.ApplyLog Request, out EDAdmin.ComLib.Dto.Config.ApplyLog Response, out int Result)
        {
            // Only creates apply logs. A LogId of "0" POSTs the Request to "logs", and any other
            // accepted ID is refused inside the try. The reply must hold exactly one ApplyLog.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (Request == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            // The "0" form must pass here because it is the only value that reaches a request,
            // while non-numeric or null IDs stop at this point.
            if ((CheckIDParam(Request.LogId, true) == false) || (Request.LogId == null)) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "config");

                if (Request.LogId.Equals("0"))
                {
                    uri += String.Format("logs");
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
                }
                else
                {
                    //IDが設定されていた場合は更新処理でなく登録処理としてふるまい、もし該当するIDがすでに存在する場合はエラーを返すものとする。
                    //実行ログ情報の更新を行ないたい場合は、更新用の別の仕様を行うこととする。AT-1934
                    return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, Request, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService), out Result);
                if (eStatus == ResultCode.EDAC_STATUS_SUCCESS)
                {
                    // ApplyLogList must contain exactly one entry, the stored log, which becomes
                    // Response; otherwise RESPONSE_FORMAT_ERROR is returned.
                    if (((Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService)cBase).ApplyLogList.Length != 1)
                    {
                        eStatus = ResultCode.EDAC_STATUS_ERROR_RESPONSE_FORMAT_ERROR;
                    }
                    else
                    {
                        Response = ((Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService)cBase).ApplyLogList[0];
                    }
                }

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // 設定使用詳細ログ一覧取得
        //------------------------------
        public ResultCode GetConfigApplyDetailLogList(string ApplyLogID, out EDAdmin.ComLib.Dto.Config.ConfigService Response, out int Result)
        {
            // Lists the detail entries of one apply log with a GET on "logs/{id}/contentlogs". For
            // example "8" gives "logs/8/contentlogs".
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(ApplyLogID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "config");
                uri += String.Format("logs/{0}/contentlogs",ApplyLogID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }



        //------------------------------
        // 設定使用詳細ログ情報取得
        //------------------------------
        public ResultCode GetConfigApplyDetailLog(string ApplyLogID, string ApplyDetailLogID, out  EDAdmin.ComLib.Dto.Config.ConfigService Response, out int Result)
        {
            // Both IDs must be non-zero integer strings and are checked in order, parent first.
            // For example "3" and "7" give "logs/3/contentlogs/7".
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(ApplyLogID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if (CheckIDParam(ApplyDetailLogID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "config");
                uri += String.Format("logs/{0}/contentlogs/{1}", ApplyLogID, ApplyDetailLogID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // 設定使用詳細ログ情報登録・更新
        //------------------------------
        public ResultCode AddConfigApplyDetailLog(EDAdmin.ComLib.Dto.Config.ApplyDetailLog Request, out EDAdmin.ComLib.Dto.Config.ApplyDetailLog Response, out int Result)
        {
            // Only creates detail logs under an existing parent. LogId must be a non-zero integer,
            // and DetailLogId must be exactly "0". The request POSTs to "logs/{LogId}/contentlogs"
            // and expects exactly one ApplyDetailLog back.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (Request == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            // The parent ID comes from Request.LogId and must name a stored log, so "0" is refused
            // here even though the detail ID below must be "0".
            if (CheckIDParam(Request.LogId, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if ((CheckIDParam(Request.DetailLogId, true) == false) || (Request.DetailLogId == null)) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "config");
                if (Request.DetailLogId.Equals("0"))
                {
                    // The path uses the parent LogId, for example LogId "5" gives
                    // "logs/5/contentlogs", and the DetailLogId is not placed in the URI.
                    uri += String.Format("logs/{0}/contentlogs",Request.LogId);
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
                }
                else
                {
                    //IDが設定されていた場合は更新処理でなく登録処理としてふるまい、もし該当するIDがすでに存在する場合はエラーを返すものとする。
                    //実行ログ情報の更新を行ないたい場合は、更新用の別の仕様を行うこととする。AT-1934
                    return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, Request, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService), out Result);
                if (eStatus == ResultCode.EDAC_STATUS_SUCCESS)
                {
                    // Exactly one entry in ApplyDetailLogList counts as success; any other count
                    // gives RESPONSE_FORMAT_ERROR with Response null.
                    if (((Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService)cBase).ApplyDetailLogList.Length != 1)
                    {
                        eStatus = ResultCode.EDAC_STATUS_ERROR_RESPONSE_FORMAT_ERROR;
                    }
                    else
                    {
                        Response = ((Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService)cBase).ApplyDetailLogList[0];
                    }
                }

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }



        //------------------------------
        // 設定使用ログ情報削除
        //------------------------------
        public ResultCode DeleteConfigApplyLog(string ApplyLogID, out int Result)
        {
            // Sends a DELETE for a parent apply log at "logs/{id}" with no body. The reply is
            // discarded.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_DELETE;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(ApplyLogID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "config");
                uri += String.Format("logs/{0}", ApplyLogID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Config.ConfigService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        #endregion


        //--------------------------------------------------
        // レポートのデバイスバインド関連
        //--------------------------------------------------
        #region レポートデバイスバインド関連

        //------------------------------
        // レポート取得のバインド中のデバイス情報取得
        //------------------------------
        public ResultCode GetReportDeviceInfo(Dto.Report.ReportConditionCode Condition, out Dto.DataCollect.DataCollectService Response, out int Result)
        {
            // Formats the condition with ToString("d"), which writes the enum's underlying integer
            // in decimal. A member with value 2 gives "subscribers?condition=2". The value is not
            // range-checked, so an undefined cast value is sent as its number.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "datacollect");
                uri += String.Format("subscribers?condition={0}", Condition.ToString("d"));

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.DataCollect.DataCollectService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.DataCollect.DataCollectService)cBase;
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // レポートデータ機能デバイス情報取得
        //------------------------------
        public ResultCode StartReportCollect(Dto.Report.ReportConditionCode Condition, out Dto.DataCollect.DataCollectService Response, out int Result)
        {
            // Starts report data collection by POSTing to "collections?condition=N" under the
            // datacollect service with no body. The condition is formatted the same way as in
            // GetReportDeviceInfo, and the returned DTO is passed back unchecked.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "datacollect");
                uri += String.Format("collections?condition={0}", Condition.ToString("d"));

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.DataCollect.DataCollectService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.DataCollect.DataCollectService)cBase;
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }



        //------------------------------
        // レポートデータ機能デバイス情報取得状態取得
        //------------------------------
        public ResultCode GetReportCollectStatus(string RunID, out EDAdmin.ComLib.Dto.DataCollect.DataCollectService Response, out int Result)
        {
            // Reads collection status with a GET on "subscribers/{RunID}". RunID is only tested
            // for null and not parsed, so any text is placed in the path as given; an empty string
            // gives "subscribers/".
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if(RunID == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "datacollect");
                uri += String.Format("subscribers/{0}", RunID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.DataCollect.DataCollectService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.DataCollect.DataCollectService)cBase;
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        #endregion
        //--------------------------------------------------
        // デバイス関連
        //--------------------------------------------------
        #region デバイス制御メソッドメンバ

        //------------------------------
        // デバイス一覧取得 
        //------------------------------
        public ResultCode GetDeviceList(string GroupID, out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Lists devices. A GroupID of "0" reads all devices from "devices", and any other
            // integer reads one group's devices from "devices/groups/{id}". Null is refused,
            // because CheckIDParam rejects null even with IsAllowEmpty true.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(GroupID, true) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");
                // IsEmptyID chooses the route, so for example "7" gives "devices/groups/7" and "0"
                // gives "devices".
                if (IsEmptyID(GroupID) == false)	// グループID指定有り
                {
                    uri += String.Format("devices/groups/{0}", GroupID);
                }
                else	// グループIDの指定なし
                {
                    uri += String.Format("devices");
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // デバイス詳細一覧取得 
        //------------------------------
        public ResultCode GetDeviceDetail(string DeviceID, out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Reads one device's detail with a GET on "devices/{id}/detail". The ID must be a
            // non-zero integer string, and the whole DeviceService is returned.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(DeviceID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");

                uri += String.Format("devices/{0}/detail", DeviceID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // 複数デバイス詳細一覧取得 
        //------------------------------
        public ResultCode GetDevicesDetail(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceID[] DeviceIDList, out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Reads details for several devices with a POST of the ID array to "devices/detail",
            // so the list travels in the body. A null array is refused, and an empty array passes
            // the checks and is sent.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (DeviceIDList != null)
            {
                // Every element's DeviceId is checked before any request, and the first invalid
                // one stops the whole call.
                foreach (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceID g in DeviceIDList)
                {
                    if (CheckIDParam(g.DeviceId, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
                }
            }
            else
            {
                return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            }

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");
                uri += String.Format("devices/detail");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, DeviceIDList, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // デバイス情報取得状態取得
        //------------------------------
        public ResultCode GetDeviceCollectionStatus(string RunID, out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Reads the progress of a device collection run. RunID is only null-checked, so any
            // non-null text goes into the path unchanged.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (RunID == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");
                if (RunID != null)	// 実行ID有り
                {
                    // The "status" segment asks for the progress of the run, e.g. run "abc"
                    // gives "collections/abc/status".
                    uri += String.Format("collections/{0}/status", RunID);
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // ユーザデータ更新
        //------------------------------
        public ResultCode SetDeviceInputColumn(string DeviceID, Mivolix.EDAdmin.ComLib.Dto.Device.UserInputData Request, out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Updates user input data for one device with a PUT to "informations/{DeviceID}",
            // sending the Request as the body. The path takes the DeviceID parameter, and
            // Request.DeviceId is not compared with it here.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_PUT;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(DeviceID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            // This runs after the ID check. Either failure gives the same PARAMETER_INVALID, so
            // the order only decides which check fires first.
            if (Request == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");
                uri += String.Format("informations/{0}", DeviceID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, Request, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }



        //------------------------------
        // 複数ユーザデータ更新
        //------------------------------
        public ResultCode StartSetDeviceInputColumn(Mivolix.EDAdmin.ComLib.Dto.Device.UserInputData[] UserInputDataList, out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Starts a batch update of user input data with a POST of the whole array to
            // "informations?process=set". The returned DeviceService is passed back for the caller
            // to use.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            // A non-null array has each DeviceId checked as a non-zero integer. A null array skips
            // the loop and goes to RequestJson as a null body.
            if (UserInputDataList != null)
            {
                foreach(Mivolix.EDAdmin.ComLib.Dto.Device.UserInputData g in UserInputDataList)
                {
                    if (CheckIDParam(g.DeviceId, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
                }
            }

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");
                uri += String.Format("informations?process=set");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, UserInputDataList, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // 複数ユーザデータ更新状態取得
        //------------------------------
        public ResultCode GetSetDeviceInputColumnsStatus(string RunID, out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Reads the status of a batch user-data update for the given run. RunID is only
            // null-checked before it is formatted into the query path.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (RunID == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");
                if (RunID != null)
                {
                    uri += String.Format("informations/{0}?mode=status?process=set", RunID);
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // デバイス情報取得起動
        //------------------------------
        public ResultCode StartDeviceCollection(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceID[] DeviceIDList, out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Starts collecting device information with a POST. The returned DeviceService is
            // passed back as the reply.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            // Only a non-null list is checked element by element. A null list is allowed and
            // selects the branch for all devices below.
            if (DeviceIDList != null)
            {
                foreach (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceID g in DeviceIDList)
                {
                    if (CheckIDParam(g.DeviceId, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
                }
            }

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");
                // A list selects the named devices ("mode=selection"); null collects every device
                // ("collections/all") and sends a null body.
                if (DeviceIDList != null)	// デバイスIDの指定あり
                {
                    uri += String.Format("collections?mode=selection");
                }
                else
                {
                    uri += String.Format("collections/all");
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, DeviceIDList, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // デバイス情報取得停止
        //------------------------------
        public ResultCode StopDeviceCollection(string RunID, out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Cancels a collection run with a POST to "collections/{RunID}?mode=cancel" and no
            // body. The cancel is expressed by the mode query, not by a DELETE.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (RunID == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");

                uri += String.Format("collections/{0}?mode=cancel", RunID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // デバイス属性値編集
        //------------------------------
        public ResultCode SetDeviceInformation(bool IsDataRefresh, EDAdmin.ComLib.Dto.Device.Device Request, out EDAdmin.ComLib.Dto.Device.Device Response, out int Result)
        {
            // Writes a device record by one of three routes. With IsDataRefresh it always POSTs to
            // "devices?force=true", whatever the ID. Otherwise "0" POSTs to "devices?force=false"
            // and any other ID PUTs to "devices/{id}". A successful reply must hold exactly one
            // Device.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (Request == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if ((CheckIDParam(Request.DeviceId, true) == false) || (Request.DeviceId == null)) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");

                // The refresh flag is tested before the ID, so a Request with DeviceId "9" and
                // IsDataRefresh true is still POSTed to the collection path with force=true.
                if (IsDataRefresh)
                {
                    uri += String.Format("devices?force=true");
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
                }
                else
                {
                    if (Request.DeviceId.Equals("0"))
                    {
                        uri += String.Format("devices?force=false");
                        eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
                    }
                    else
                    {
                        uri += String.Format("devices/{0}", Request.DeviceId);
                        eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_PUT;
                    }
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, Request, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                if (eStatus == ResultCode.EDAC_STATUS_SUCCESS)
                {
                    // DeviceList must contain exactly one device, which is returned as Response;
                    // otherwise RESPONSE_FORMAT_ERROR is returned.
                    if (((Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase).DeviceList.Length != 1)
                    {
                        eStatus = ResultCode.EDAC_STATUS_ERROR_RESPONSE_FORMAT_ERROR;
                    }
                    else
                    {
                        Response = ((Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase).DeviceList[0];
                    }
                }
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // デバイス削除ステータス設定
        //------------------------------
        public ResultCode SetDeviceDeletedFlag(bool IsDeletedFlagOn, Mivolix.EDAdmin.ComLib.Dto.Device.DeviceID[] DeviceIDList , out int Result)
        {
            // Sets or clears the deleted flag on several devices with one PUT that carries the ID
            // array as its body. A null array is refused, and an empty one passes.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_PUT;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (DeviceIDList != null)
            {
                foreach (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceID g in DeviceIDList)
                {
                    if (CheckIDParam(g.DeviceId, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
                }
            }
            else
            {
                return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            }

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");
                // The boolean is written as lower-case text, so true gives
                // "devices?deleteflag=true" and false gives "devices?deleteflag=false".
                uri += String.Format("devices?deleteflag={0}", IsDeletedFlagOn ? "true" : "false");


                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, DeviceIDList, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // デバイス全削除
        //------------------------------
        public ResultCode DeleteAllDevices(out int Result)
        {
            // Sends a DELETE to the whole "devices" collection with no body and no argument checks
            // beyond initialization. The reply DTO is discarded.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_DELETE;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");
                uri += String.Format("devices");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // デバイスパスワード取得  
        //------------------------------
        public ResultCode GetDevicePassword(string MACAddr, out EDAdmin.ComLib.Dto.Device.DeviceParam[] PasswordList, out int Result)
        {
            // Reads device parameters. A null MACAddr reads all entries from "params", and any
            // other text is put into "params/{MACAddr}" without format checks. Only
            // DeviceParamList is returned.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            PasswordList = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");
                if (MACAddr != null)	// MACアドレス有り
                {
                    uri += String.Format("params/{0}", MACAddr);
                }
                else
                {
                    uri += String.Format("params");
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                if (eStatus == ResultCode.EDAC_STATUS_SUCCESS)
                {
                    // The parameter list is unwrapped only on success. A failed request leaves
                    // PasswordList null, and the list is returned as the server sent it, possibly
                    // empty.
                    PasswordList = ((Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase).DeviceParamList;
                }
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // デバイスパスワード設定  
        //------------------------------
        public ResultCode SetDevicePassword(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceParam[] Request, out int Result)
        {
            // POSTs the DeviceParam array to "params". Only a null array is refused; the elements
            // are sent as given, and the reply is discarded.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (Request == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");
                uri += String.Format("params");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, Request, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // デバイスパスワード削除  
        //------------------------------
        public ResultCode DeleteDevicePassword(Mivolix.EDAdmin.ComLib.Dto.Device.MacAddr[] MacAddrList, out int Result)
        {
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_DELETE;
            // DELETE is the starting method and is kept for the null-list branch, while a non-null
            // list switches to POST below.
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");
                // With a list only those addresses are deleted; null sends "params/all", which
                // covers every entry.
                if (MacAddrList != null)	// MACアドレス有り
                {
                    // A DELETE body is not read by the agent's host (Mono), so the list goes by POST.
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
                    uri += String.Format("params/delete");
                }
                else
                {
                    uri += String.Format("params/all");
                }

                // In the all-entries branch MacAddrList is null, so RequestJson gets a null body
                // for that DELETE.
                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, MacAddrList, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // USB機器ネットワーク経由での検索開始
        //------------------------------
        public ResultCode StartUsbDeviceDiscovery(Mivolix.EDAdmin.ComLib.Dto.Device.DiscoveryConfiguration[] DiscoveryConfigurationList, out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Starts network discovery of USB devices. It validates every configuration first,
            // then POSTs the array to "usb/discovery/?mode=selection" and returns the
            // DeviceService reply.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (DiscoveryConfigurationList != null)
            {
                foreach (Mivolix.EDAdmin.ComLib.Dto.Device.DiscoveryConfiguration g in DiscoveryConfigurationList)
                {
                    // Each configuration must exist, have an address-range list and have a
                    // positive Timeout. For example a Timeout of 0 or -1 returns PARAMETER_INVALID
                    // before anything is sent.
                    if(g == null || g.IPAddressRangeList == null ||  g.Timeout <= 0)
                    {
                        return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
                    }
                    foreach(Mivolix.EDAdmin.ComLib.Dto.Device.IPAddressRange c in g.IPAddressRangeList)
                    {
                        // Each range needs a start and an end address that are not null or empty.
                        // The text is not checked as an address here, so any non-empty string
                        // passes.
                        if(String.IsNullOrEmpty(c.StartIPAddress) || String.IsNullOrEmpty(c.EndIPAddress))
                        {
                            return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
                        }
                    }
                }
            }
            else
            {
                return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            }

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");
                uri += String.Format("usb/discovery/?mode=selection");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, DiscoveryConfigurationList, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // USB接続機器ネットワーク経由での検出中止
        //------------------------------
        public ResultCode StopUsbDeviceDiscovery(string RunID, out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Cancels a USB discovery run with a POST to "usb/discovery/{RunID}?mode=cancel" and
            // no body. RunID is only null-checked.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (RunID == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");

                uri += String.Format("usb/discovery/{0}?mode=cancel", RunID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // USB接続機器ネットワーク経由での検出進捗取得 
        //------------------------------
        public ResultCode GetUsbDeviceDiscoveryStatus(string RunID, out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Reads USB discovery progress with a GET on "usb/discovery/{RunID}?mode=status". The
            // method guards against a null RunID only.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (RunID == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");
                if (RunID != null)	// 実行ID有り
                {
                    uri += String.Format("usb/discovery/{0}?mode=status", RunID);
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // USB接続機器ネットワーク経由で検出されたUSB機器一覧取得 
        //------------------------------
        public ResultCode GetDiscoveredUsbDevices(string DiscoveryID, out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Reads the USB devices found by one discovery with a GET on
            // "usb/discovery/devices/{id}". Unlike the run IDs, this ID must be a non-zero integer
            // string.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(DiscoveryID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");

                uri += String.Format("usb/discovery/devices/{0}", DiscoveryID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // 検出済みデバイス一覧取得 
        //------------------------------
        public ResultCode GetDiscoveredDevices(string RunId, out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Reads devices found by a discovery run with a GET on "discovery/devices/{RunId}", a
            // path without the "usb" segment. RunId is only null-checked.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (RunId == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");

                uri += String.Format("discovery/devices/{0}", RunId);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // デバイス検索一覧取得
        //------------------------------
        public ResultCode GetDiscoveryStatus(out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Reads discovery state with a GET on the fixed path "discovery/status"; it takes no
            // arguments and returns the full DeviceService.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");
                uri += String.Format("discovery/status");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // デバイスジョブ停止
        //------------------------------
        public ResultCode StopDeviceJob(string RunID, out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Cancels a device job with a POST to "devicejob/{RunID}?mode=cancel" and no body, the
            // same cancel-by-query pattern as the collection and discovery stops.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (RunID == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");

                uri += String.Format("devicejob/{0}?mode=cancel", RunID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // デバイス情報取得中のデバイス一覧取得
        //------------------------------
        public ResultCode GetCollectionStatus(out EDAdmin.ComLib.Dto.Device.DeviceService Response, out int Result)
        {
            // Reads collection state with a GET on the fixed path "collections/status". No run ID
            // is involved, unlike GetDeviceCollectionStatus.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "device");

                uri += String.Format("collections/status");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        #endregion

        //--------------------------------------------------
        // ファームウェア更新スケジューラ関連
        //--------------------------------------------------
        #region ファームウェア更新スケジューラ関連

        //------------------------------
        // スケジュール更新一覧取得
        //------------------------------
        public ResultCode GetFirmwareScheduleList(out EDAdmin.ComLib.Dto.Firmware.FirmwareService Response, out int Result)
        {
            // Lists all firmware update schedules with a GET on "schedules" under the firmware
            // service. The whole FirmwareService is returned.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "firmware");
                uri += String.Format("schedules");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // 指定のスケジュール更新一覧取得
        //------------------------------
        public ResultCode GetFirmwareScheduleList(Mivolix.EDAdmin.ComLib.Dto.Firmware.FwScheduleIdParts[] FwScheduleIdList, out EDAdmin.ComLib.Dto.Firmware.FirmwareService Response, out int Result)
        {
            // Lists only the chosen schedules with a POST of the ID array to
            // "schedules?mode=selection". Each FwScheduleId must be a non-zero integer, a null
            // array is refused and an empty array is sent.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (FwScheduleIdList != null)
            {
                foreach (Mivolix.EDAdmin.ComLib.Dto.Firmware.FwScheduleIdParts s in FwScheduleIdList)
                {
                    if (CheckIDParam(s.FwScheduleId, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
                }
            }
            else
            {
                return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            }

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "firmware");
                uri += String.Format("schedules?mode=selection");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, FwScheduleIdList, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // デバイスIDから関連するスケジュール更新一覧取得
        //------------------------------
        public ResultCode GetFirmwareScheduleListForDevice(string DeviceID, out EDAdmin.ComLib.Dto.Firmware.FirmwareService Response, out int Result)
        {
            // Lists schedules tied to one device with a GET on "schedules/devices/{id}". For
            // example DeviceID "11" gives "schedules/devices/11".
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(DeviceID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "firmware");
                uri += String.Format("schedules/devices/{0}", DeviceID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // スケジュール更新情報詳細取得 
        //------------------------------
        public ResultCode GetFirmwareSchedule(string UpdateScheduleID, out EDAdmin.ComLib.Dto.Firmware.FirmwareService Response, out int Result)
        {
            // Reads one schedule with a GET on "schedules/{id}"; the ID must be a non-zero integer
            // string.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(UpdateScheduleID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "firmware");
                uri += String.Format("schedules/{0}", UpdateScheduleID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // ファームウェア更新スケジュール情報登録・更新起動
        //------------------------------
        public ResultCode StartSetFirmwareSchedule(EDAdmin.ComLib.Dto.Firmware.FirmwareSchedule Schedule, out EDAdmin.ComLib.Dto.Firmware.FirmwareService Response, out int Result)
        {
            // Starts saving a schedule. ScheduleId "0" POSTs to "schedules/trigger?process=add",
            // and any other integer PUTs to "schedules/trigger/{id}?process=update". Unlike the
            // other save methods, the whole FirmwareService is returned unchecked.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (Schedule == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if ((CheckIDParam(Schedule.ScheduleId, true) == false) || (Schedule.ScheduleId == null)) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "firmware");

                // Only the exact text "0" takes the add route. For example "6" gives
                // "schedules/trigger/6?process=update".
                if (Schedule.ScheduleId.Equals("0"))
                {
                    uri += String.Format("schedules/trigger?process=add");
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
                }
                else
                {
                    uri += String.Format("schedules/trigger/{0}?process=update", Schedule.ScheduleId);
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_PUT;
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, Schedule, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService), out Result);

                Response = (Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService)cBase;
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // ファームウェア更新スケジュール削除起動
        //------------------------------
        public ResultCode StartDeleteFirmwareSchedule(string ScheduleID, out EDAdmin.ComLib.Dto.Firmware.FirmwareService Response, out int Result)
        {
            // Starts deleting a schedule with a DELETE to "schedules/trigger/{id}?process=delete"
            // and returns the service reply. DeleteFirmwareSchedule instead DELETEs
            // "schedules/{id}" and returns no DTO.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_DELETE;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(ScheduleID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "firmware");
                uri += String.Format("schedules/trigger/{0}?process=delete", ScheduleID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // スケジュール更新情報登録・更新状態取得
        //------------------------------
        public ResultCode GetSetFirmwareScheduleStatus(string RunID, out EDAdmin.ComLib.Dto.Firmware.FirmwareService Response, out int Result)
        {
            // Reads the progress of a firmware schedule set or delete run. RunID is only
            // null-checked before it is formatted into the path.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (RunID == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "firmware");
                if (RunID != null)	// 実行ID有り
                {
                    // Progress of a started set or delete run, e.g. run "x" gives
                    // "schedules/x/status".
                    uri += String.Format("schedules/{0}/status", RunID);
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // スケジュール更新情報削除
        //------------------------------
        public ResultCode DeleteFirmwareSchedule(string ScheduleID, out int Result)
        {
            // Sends a DELETE to "schedules/{id}" with no body and drops the reply. "0" and
            // non-numeric text are refused.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_DELETE;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(ScheduleID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "firmware");
                uri += String.Format("schedules/{0}", ScheduleID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // スケジュール更新編集中ステータス設定
        //------------------------------
        public ResultCode SetFirmwareScheduleEditState(bool IsEditFlagOn, string ScheduleID, out EDAdmin.ComLib.Dto.Firmware.FirmwareSchedule Response, out int Result)
        {
            // Sets or clears a schedule's edit flag with a PUT to
            // "schedules/edit/{id}?editflag=true|false" and no body. The reply must carry exactly
            // one schedule, which is returned.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_PUT;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(ScheduleID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "firmware");
                uri += String.Format("schedules/edit/{0}?editflag={1}", ScheduleID, IsEditFlagOn ? "true" : "false");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService), out Result);
                if (eStatus == ResultCode.EDAC_STATUS_SUCCESS)
                {
                    // ScheduleList must hold one entry. Zero or several give
                    // RESPONSE_FORMAT_ERROR, and a null list is caught as ERROR_UNKNOWN.
                    if (((Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService)cBase).ScheduleList.Length != 1)
                    {
                        eStatus = ResultCode.EDAC_STATUS_ERROR_RESPONSE_FORMAT_ERROR;
                    }
                    else
                    {
                        Response = ((Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService)cBase).ScheduleList[0];
                    }
                }
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // ファームウェア使用条件文取得 
        //------------------------------
        public ResultCode GetFirmwareClauseText(string FirmwareFileID, string LanguageCode, out EDAdmin.ComLib.Dto.Firmware.FirmwareService Response, out int Result)
        {
            // Reads the clause text for a firmware file in one language. The file ID must be a
            // non-zero integer, while LanguageCode is not checked. For example "3" and "en" give
            // "schedules/firmwarefile/3/clause/en".
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(FirmwareFileID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "firmware");
                uri += String.Format("schedules/firmwarefile/{0}/clause/{1}", FirmwareFileID, LanguageCode);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Firmware.FirmwareService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        #endregion

        //--------------------------------------------------
        // Gdpr
        #region GDPR関連

        //指定したデータのログ検索APIを実行し、GDPR準拠が必要なデータを取得する
        public ResultCode GetJobLogSpecifiedDataList(string type, out Mivolix.EDAdmin.ComLib.Dto.Gdpr.GdprSpecifiedDataContainer Response, out int Result)
        {
            //接続情報作成
            string uri;
            // Asks the GDPR service for job-log data of one type with a POST and no body. The
            // reply is deserialized as GdprSpecifiedDataContainer and returned.
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;
            int num = 0;

            //パラメータチェック
            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            // type must parse as an int, but the parsed value in num is not used afterwards. The
            // original string is what goes into the query, so " 2" passes and is sent with its
            // space.
            if (!int.TryParse(type, out num)) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            //実行
            try
            {
                // The base and relative path are joined in one expression here. For example type
                // "2" gives base + "joblog?type=2".
                uri = EDAURI.GenerateBaseUri(stconnInfo, "gdpr") + String.Format("joblog?type={0}", type);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Gdpr.GdprSpecifiedDataContainer), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Gdpr.GdprSpecifiedDataContainer)cBase;
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //ログ置換の実行予約
        public ResultCode StartReplacingJobLog(Mivolix.EDAdmin.ComLib.Dto.Gdpr.GdprReplaceData[] ReplaceSettings, out EDAdmin.ComLib.Dto.Gdpr.GdprService Response, out int Result)
        {
            //接続情報作成
            string uri;
            // Schedules job-log replacement by POSTing the ReplaceSettings array to
            // "joblog/replace". Only a null array is refused, and the entries are sent as given.
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;
            
            //パラメータチェック
            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if(ReplaceSettings == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            //実行
            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "gdpr");
                uri += String.Format("joblog/replace");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, ReplaceSettings, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Gdpr.GdprService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Gdpr.GdprService)cBase;
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //ログ置換処理のステータス取得
        public ResultCode GetReplacingJobLogStatus(string RunID, out Mivolix.EDAdmin.ComLib.Dto.Gdpr.GdprReplacingProcessStatusContainer Response, out int Result)
        {
            //接続情報作成
            string uri;
            // Reads replacement progress with a GET on "joblog/replace/{RunID}", deserialized as
            // GdprReplacingProcessStatusContainer. RunID is only null-checked.
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            //パラメータチェック
            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (RunID == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            //実行
            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "gdpr");
                if (RunID != null)	// 実行ID有り
                {
                    uri += String.Format("joblog/replace/{0}", RunID);
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Gdpr.GdprReplacingProcessStatusContainer), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Gdpr.GdprReplacingProcessStatusContainer)cBase;
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //ログ置換処理の停止
        public ResultCode StopReplacingJobLog(string RunID, out EDAdmin.ComLib.Dto.Gdpr.GdprService Response, out int Result)
        {
            //接続情報作成
            string uri;
            // Stops a replacement run with a DELETE on "joblog/replace/{RunID}", the same URI the
            // status read uses. Only the HTTP method tells the two apart.
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_DELETE;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            //パラメータチェック
            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (RunID == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            //実行
            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "gdpr");
                uri += String.Format("joblog/replace/{0}", RunID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Gdpr.GdprService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Gdpr.GdprService)cBase;
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        #endregion



        //--------------------------------------------------
        // グループ関連
        //--------------------------------------------------
        #region グループ関連

        //------------------------------
        // グループ一覧取得 
        //------------------------------
        public ResultCode GetGroupList(out EDAdmin.ComLib.Dto.Group.GroupService Response, out int Result)
        {
            // Lists all groups with a GET on "groups" under the group service and returns the
            // GroupService unchecked.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "group");
                uri += String.Format("groups");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Group.GroupService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Group.GroupService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // グループ情報 登録・更新
        //------------------------------
        public ResultCode SetGroup(EDAdmin.ComLib.Dto.Group.Group Request, out EDAdmin.ComLib.Dto.Group.Group Response, out int Result)
        {
            // Saves a group. GroupId "0" POSTs to "groups" and any other integer PUTs to
            // "groups/{id}". A successful reply must carry exactly one Group, which becomes
            // Response.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (Request == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if ((CheckIDParam(Request.GroupId, true) == false) || (Request.GroupId == null)) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "group");

                if (Request.GroupId.Equals("0"))
                {
                    uri += String.Format("groups");
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
                }
                else
                {
                    uri += String.Format("groups/{0}", Request.GroupId);
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_PUT;
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, Request, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Group.GroupService), out Result);
                if (eStatus == ResultCode.EDAC_STATUS_SUCCESS)
                {
                    // GroupList must contain exactly one group. Any other count gives
                    // RESPONSE_FORMAT_ERROR with Response null.
                    if (((Mivolix.EDAdmin.ComLib.Dto.Group.GroupService)cBase).GroupList.Length != 1)
                    {
                        eStatus = ResultCode.EDAC_STATUS_ERROR_RESPONSE_FORMAT_ERROR;
                    }
                    else
                    {
                        Response = ((Mivolix.EDAdmin.ComLib.Dto.Group.GroupService)cBase).GroupList[0];
                    }
                }

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // グループ情報 削除ステータス設定
        //------------------------------
        public ResultCode DeleteGroup(string GroupID, out int Result)
        {
            // Sends a DELETE to "groups/{id}" with no body. The ID must be a non-zero integer
            // string, and the reply is discarded.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_DELETE;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(GroupID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "group");
                uri += String.Format("groups/{0}", GroupID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Group.GroupService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // グループに所属するデバイス 一括入出力(ReplaceはCreateとQueryとDeleteをこの順番で行うのと同義)
        //------------------------------
        public ResultCode ReplaceGroupDeviceList(string GroupID, Mivolix.EDAdmin.ComLib.Dto.Device.DeviceID[] DeviceIDList, out int Result)
        {
            // POSTs the device ID array to "groups/{id}/members". AddGroupDeviceList sends the
            // same kind of body to the same path with PUT, so the HTTP method is what separates
            // the two operations.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(GroupID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if (DeviceIDList == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            // All device IDs are checked before the request. The first non-numeric, null or "0" ID
            // stops the call with nothing sent.
            foreach(Mivolix.EDAdmin.ComLib.Dto.Device.DeviceID g in DeviceIDList)
            {
                if (CheckIDParam(g.DeviceId, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            }

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "group");
                uri += String.Format("groups/{0}/members",GroupID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, DeviceIDList, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Group.GroupService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // グループに所属するデバイス 一括入力
        //------------------------------
        public ResultCode AddGroupDeviceList(string GroupID, Mivolix.EDAdmin.ComLib.Dto.Device.DeviceID[] DeviceIDList, out int Result)
        {
            // Adds devices to a group with a PUT of the ID array to "groups/{id}/members". The
            // group ID and every device ID must be non-zero integer strings.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_PUT;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(GroupID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if (DeviceIDList == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            foreach (Mivolix.EDAdmin.ComLib.Dto.Device.DeviceID g in DeviceIDList)
            {
                if (CheckIDParam(g.DeviceId, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            }

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "group");
                if (GroupID != null)
                {
                    uri += String.Format("groups/{0}/members", GroupID);
                }
                else
                {
                    return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, DeviceIDList, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Group.GroupService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // グループに所属するデバイス 一括削除 
        //------------------------------
        public ResultCode DeleteGroupDeviceList(string GroupID, Mivolix.EDAdmin.ComLib.Dto.Device.DeviceID[] DeviceIDList, out int Result)
        {
            // Removes devices from a group with a POST to "groups/{id}/members/delete", carrying
            // the list in the body. Only the list itself is null-checked, and its entries go to
            // the server as given.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(GroupID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if (DeviceIDList == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "group");
                uri += String.Format("groups/{0}/members/delete",GroupID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, DeviceIDList, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Group.GroupService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // デバイス任意情報取得ポーリング設定一括取得
        //------------------------------
        public ResultCode GetDevicesAnyInfo(Mivolix.EDAdmin.ComLib.Dto.Polling.DevicePollingInfo[] DevicePollingInfoList, out EDAdmin.ComLib.Dto.Polling.PollingService Response, out int Result)
        {
            // Reads polling settings for several devices with a POST of the array to "devices/any"
            // under the polling service. Each DeviceId must be a non-zero integer, and a null
            // array is refused.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (DevicePollingInfoList != null)
            {
                foreach (Mivolix.EDAdmin.ComLib.Dto.Polling.DevicePollingInfo g in DevicePollingInfoList)
                {
                    if (CheckIDParam(g.DeviceId, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
                }
            }
            else
            {
                return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            }

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "polling");
                uri += String.Format("devices/any");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, DevicePollingInfoList, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Polling.PollingService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Polling.PollingService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        #endregion

        //--------------------------------------------------
        // レポートフォーマット定義関連
        //--------------------------------------------------
        #region レポートフォーマット定義関連

        //------------------------------
        // レポートフォーマット一覧取得
        //------------------------------
        public ResultCode GetReportFormatList(out EDAdmin.ComLib.Dto.Report.ReportService Response, out int Result)
        {
            // Lists report formats with a GET on "formats" under the report service and returns
            // the whole ReportService.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "report");
                uri += String.Format("formats");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Report.ReportService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Report.ReportService)cBase;

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // レポートフォーマット情報取得
        //------------------------------
        public ResultCode GetReportFormat(string FormatID, out Mivolix.EDAdmin.ComLib.Dto.Report.ReportService Response, out int Result)
        {
            // Reads one report format with a GET on "formats/{id}"; the ID must be a non-zero
            // integer string.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(FormatID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "report");
                uri += String.Format("formats/{0}", FormatID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Report.ReportService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Report.ReportService)cBase;
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // レポートフォーマット情報登録・更新
        //------------------------------
        public ResultCode SetReportFormat(Mivolix.EDAdmin.ComLib.Dto.Report.ReportFormat Request, out Mivolix.EDAdmin.ComLib.Dto.Report.ReportFormat Response, out int Result)
        {
            // Saves a report format. FormatId "0" POSTs to "formats" and any other integer PUTs to
            // "formats/{id}". A successful reply must carry exactly one ReportFormat.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (Request == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if ((CheckIDParam(Request.FormatId, true) == false) || (Request.FormatId == null)) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "report");

                if (Request.FormatId.Equals("0"))
                {
                    uri += String.Format("formats");
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
                }
                else
                {
                    uri += String.Format("formats/{0}",Request.FormatId);
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_PUT;
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, Request, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Report.ReportService), out Result);
                if (eStatus == ResultCode.EDAC_STATUS_SUCCESS)
                {
                    // ReportFormatList must have exactly one entry to be returned; otherwise
                    // RESPONSE_FORMAT_ERROR is returned with Response null.
                    if (((Mivolix.EDAdmin.ComLib.Dto.Report.ReportService)cBase).ReportFormatList.Length != 1)
                    {
                        eStatus = ResultCode.EDAC_STATUS_ERROR_RESPONSE_FORMAT_ERROR;
                    }
                    else
                    {
                        Response = ((Mivolix.EDAdmin.ComLib.Dto.Report.ReportService)cBase).ReportFormatList[0];
                    }
                }
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // レポートフォーマット情報削除
        //------------------------------
        public ResultCode DeleteReportFormat(string FormatID, out int Result)
        {
            // Sends a DELETE to "formats/{id}" with no body. "0" and non-numeric IDs are refused
            // before the request.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_DELETE;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(FormatID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "report");
                uri += String.Format("formats/{0}",FormatID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Report.ReportService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        #endregion

        //--------------------------------------------------
        // レポート作成指示関連
        //--------------------------------------------------
        #region レポート作成指示関連

        //------------------------------
        // レポート作成指示
        //------------------------------
        public ResultCode GenerateReport(Mivolix.EDAdmin.ComLib.Dto.Report.ManualReportParameter Request, out Mivolix.EDAdmin.ComLib.Dto.Report.ReportService Response, out int Result)
        {
            // Requests a report by POSTing the Request to "formats/{FormatId}/reports". The format
            // ID is read from the Request and must be a non-zero integer, and the service reply is
            // returned unchecked.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (Request == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if (CheckIDParam(Request.FormatId, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "report");
                uri += String.Format("formats/{0}/reports", Request.FormatId);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, Request, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Report.ReportService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Report.ReportService)cBase;
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // レポート作成指示状態取得
        //------------------------------
        public ResultCode GetGenerateReportStatus(string RunID, out Mivolix.EDAdmin.ComLib.Dto.Report.ReportService Response, out int Result)
        {
            // Reads report-generation status with a GET on "formats/reports/{RunID}". The path
            // carries no format ID, and RunID is only null-checked.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (RunID == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "report");
                uri += String.Format("formats/reports/{0}", RunID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Report.ReportService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Report.ReportService)cBase;
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        #endregion
        //--------------------------------------------------
        // レポート発行スケジューラ関連
        //--------------------------------------------------
        #region レポート発行スケジューラ関連

        //------------------------------
        // レポート発行スケジュール情報取得
        //------------------------------
        public ResultCode GetReportSchedule(string FormatID, string ScheduleID, out Mivolix.EDAdmin.ComLib.Dto.Report.ReportService Response, out int Result)
        {
            // Reads one schedule of one report format. Both IDs must be non-zero integers, for
            // example "2" and "5" give "formats/2/schedules/5".
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(FormatID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if (CheckIDParam(ScheduleID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "report");
                uri += String.Format("formats/{0}/schedules/{1}",FormatID, ScheduleID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Report.ReportService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Report.ReportService)cBase;
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // レポート発行スケジュール情報設定
        //------------------------------
        public ResultCode SetReportSchedule(Mivolix.EDAdmin.ComLib.Dto.Report.Schedule Request, out Mivolix.EDAdmin.ComLib.Dto.Report.Schedule Response, out int Result)
        {
            // Saves a report schedule under its format. FormatId must be a non-zero integer.
            // ScheduleId "0" POSTs to "formats/{f}/schedules", and any other value PUTs to
            // "formats/{f}/schedules/{s}". The reply must carry a non-null ScheduleInfo.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (Request == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if (CheckIDParam(Request.FormatId, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if ((CheckIDParam(Request.ScheduleId, true) == false) || (Request.ScheduleId == null)) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "report");
                if (Request.ScheduleId.Equals("0"))
                {
                    uri += String.Format("formats/{0}/schedules",Request.FormatId);
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
                }
                else
                {
                    uri += String.Format("formats/{0}/schedules/{1}",Request.FormatId, Request.ScheduleId);
                    eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_PUT;
                }

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, Request, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Report.ReportService), out Result);
                if (eStatus == ResultCode.EDAC_STATUS_SUCCESS)
                {
                    // This reply holds a single schedule object rather than a list, so the check
                    // is for null and not for a count.
                    if (((Mivolix.EDAdmin.ComLib.Dto.Report.ReportService)cBase).ScheduleInfo == null)
                    {
                        eStatus = ResultCode.EDAC_STATUS_ERROR_RESPONSE_FORMAT_ERROR;
                    }
                    else
                    {
                        Response = ((Mivolix.EDAdmin.ComLib.Dto.Report.ReportService)cBase).ScheduleInfo;
                    }
                }
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // レポート発行スケジュール情報削除
        //------------------------------
        public ResultCode DeleteReportSchedule(string FormatID, string ScheduleID, out int Result)
        {
            // Sends a DELETE to "formats/{f}/schedules/{s}" with no body. Both IDs are checked as
            // non-zero integers, the format ID first.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_DELETE;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(FormatID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;
            if (CheckIDParam(ScheduleID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "report");
                uri += String.Format("formats/{0}/schedules/{1}",FormatID, ScheduleID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Report.ReportService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        #endregion
        //--------------------------------------------------
        // アーカイブデータ関連
        //--------------------------------------------------
        #region アーカイブデータ関連

        //------------------------------
        // アーカイブデータ一覧取得
        //------------------------------
        public ResultCode GetArchiveReportList(out Mivolix.EDAdmin.ComLib.Dto.Report.ReportService Response, out int Result)
        {
            // Lists archived reports with a GET on "archives" under the report service and returns
            // the whole ReportService.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "report");
                uri += String.Format("archives");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Report.ReportService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Report.ReportService)cBase;
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // アーカイブデータ情報取得
        //------------------------------
        public ResultCode GetArchiveReport(string ArchiveID, string ArchiveFormat, out Mivolix.EDAdmin.ComLib.Dto.Report.ReportService Response, out int Result)
        {
            // Reads one archive in a chosen format with a GET on "archives/{id}/format/{fmt}".
            // Only the archive ID is checked; String.Format writes a null ArchiveFormat as empty
            // text, so "5" with null gives "archives/5/format/".
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_GET;
            IServiceBase cBase = null;

            Result = 0;
            Response = null;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(ArchiveID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "report");
                uri += String.Format("archives/{0}/format/{1}",ArchiveID, ArchiveFormat);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Report.ReportService), out Result);
                Response = (Mivolix.EDAdmin.ComLib.Dto.Report.ReportService)cBase;
            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        //------------------------------
        // アーカイブデータ情報削除
        //------------------------------
        public ResultCode DeleteArchiveReport(string ArchiveID, out int Result)
        {
            // Sends a DELETE to "archives/{id}" with no body; the archive ID must be a non-zero
            // integer string.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_DELETE;
            IServiceBase cBase = null;

            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (CheckIDParam(ArchiveID, false) == false) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "report");
                uri += String.Format("archives/{0}",ArchiveID);

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, null, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Report.ReportService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }


        //------------------------------
        // アーカイブデータ情報送信
        //------------------------------
        public ResultCode SendArchiveReportMail(Mivolix.EDAdmin.ComLib.Dto.Report.ReportArchiveMail Request, out int Result)
        {
            // Sends an archive by mail with a POST of the Request to "archives?sendmail", a query
            // made of a bare key. Only a null Request is refused, and the reply DTO is discarded.
            string uri;
            ResultCode eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            EDAJsonHandler.HttpRequestType eReqType = EDAJsonHandler.HttpRequestType.HTTP_RESUEST_TYPE_POST;
            IServiceBase cBase = null;
            Result = 0;

            if (IsInitialized == false) return ResultCode.EDAC_STATUS_ERROR_NOT_INITIALIZED;
            if (Request == null) return ResultCode.EDAC_STATUS_ERROR_PARAMETER_INVALID;

            try
            {
                uri = EDAURI.GenerateBaseUri(stconnInfo, "report");
                uri += String.Format("archives?sendmail");

                eStatus = EDAJsonHandler.RequestJson(eReqType, stconnInfo, uri, Request, out cBase, typeof(Mivolix.EDAdmin.ComLib.Dto.Report.ReportService), out Result);

            }
            catch
            {
                eStatus = ResultCode.EDAC_STATUS_ERROR_UNKNOWN;
            }

            return eStatus;
        }

        #endregion



    }
}
