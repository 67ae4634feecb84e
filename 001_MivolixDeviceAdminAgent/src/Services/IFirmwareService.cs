/*
 * Declares the WCF REST contract for firmware update schedules and for the files and texts they
 * use. Schedules can be read in several ways: all at once, as a chosen set posted in the body, for
 * one device, or singly by id. Add, update and delete requests go through trigger routes that
 * start background work, and the client polls schedules/{runid}/status for progress.
 * DeleteFirmwareSchedule is separate and removes a schedule directly. Most operations return a
 * FirmwareDataContainer as JSON. The exceptions are progress reporting, which returns a bare
 * Boolean, and the bundle download, which returns an RCXFileContainer.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Mivolix.DeviceAdmin.Agent.DTO;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// The two GetFirmwareScheduleList overloads carry explicit OperationContract names because WCF
    /// requires operation names to be unique within one contract. Those names only need to differ
    /// from each other here, not from names used in other contracts. GetFirmwareUpdateFile packs
    /// four values into a single path segment as sid-did-fid-tid, binding each one to the parameter
    /// of the same name. It reads count from the query string as a string. In
    /// SetFirmwareScheduleEditState, editflag is converted from the query string into the bool
    /// flag. ScheduleSummary, the FwScheduleIdParts list and FwUpdateProgress all arrive in the
    /// request body.
    /// </summary>
    [ServiceContract]
    public interface IFirmwareService
    {
        /// <summary>
        /// スケジュール設定の一覧を取得します。
        /// </summary>
        [OperationContract(Name = "StartDeviceCollectionModeAll")]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "schedules",
            ResponseFormat = WebMessageFormat.Json)]
        FirmwareDataContainer GetFirmwareScheduleList();

        /// <summary>
        /// 指定スケジュールの設定一覧を取得します。
        /// </summary>
        [OperationContract(Name = "StartDeviceCollectionModeSelection")]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "schedules?mode=selection",
            ResponseFormat = WebMessageFormat.Json)]
        FirmwareDataContainer GetFirmwareScheduleList(IList<FwScheduleIdParts> fwScheduleIdList);

        /// <summary>
        /// 機器に設定されているスケジュールの一覧を取得します。
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "schedules/devices/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        FirmwareDataContainer GetFirmwareScheduleListForDevice(string id);

        /// <summary>
        /// スケジュール設定を取得します。
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "schedules/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        FirmwareDataContainer GetFirmwareSchedule(string id);

        /// <summary>
        /// スケジュールの追加を要求します。
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "schedules/trigger?process=add",
            ResponseFormat = WebMessageFormat.Json)]
        FirmwareDataContainer StartAddFirmwareSchedule(ScheduleSummary schedule);

        /// <summary>
        /// スケジュールの更新を要求します。
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "PUT",
            UriTemplate = "schedules/trigger/{id}?process=update",
            ResponseFormat = WebMessageFormat.Json)]
        FirmwareDataContainer StartUpdateFirmwareSchedule(string id, ScheduleSummary schedule);

        /// <summary>
        /// スケジュールの削除を要求します。
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "DELETE",
            UriTemplate = "schedules/trigger/{id}?process=delete",
            ResponseFormat = WebMessageFormat.Json)]
        FirmwareDataContainer StartDeleteFirmwareSchedule(string id);

        /// <summary>
        /// スケジュールの追加、更新、削除処理のステータスを取得します。
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "schedules/{runid}/status",
            ResponseFormat = WebMessageFormat.Json)]
        FirmwareDataContainer GetSetFirmwareScheduleStatus(string runid);

        /// <summary>
        /// 指定したスケジュール設定を削除します。
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "DELETE",
            UriTemplate = "schedules/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        FirmwareDataContainer DeleteFirmwareSchedule(string id);

        /// <summary>
        /// 指定したスケジュール設定の設定編集中状態を、指定した状態に変更します。
        /// </summary>
        /// <param name="id">スケジュールID</param>
        /// <param name="flag">編集中状態</param>
        [OperationContract]
        [WebInvoke(
            Method = "PUT",
            UriTemplate = "schedules/edit/{id}?editflag={flag}",
            ResponseFormat = WebMessageFormat.Json)]
        FirmwareDataContainer SetFirmwareScheduleEditState(string id, bool flag);

        /// <summary>
        /// FWアップデートのIotHubへのレポートを依頼します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "schedules/progress",
            ResponseFormat = WebMessageFormat.Json)]
        Boolean GetFirmwareUpdateProgress(FwUpdateProgress progress);

        /// <summary>
        /// bundleファイルを提供します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "firmware/{sid}-{did}-{fid}-{tid}?count={count}",
            ResponseFormat = WebMessageFormat.Json)]
        RCXFileContainer GetFirmwareUpdateFile(string sid, string did, string fid, string tid, string count);

        /// <summary>
        /// 対象ファームウェアの指定した免責事項のテキストを提供します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "schedules/firmwarefile/{id}/clause/{code}",
            ResponseFormat = WebMessageFormat.Json)]
        FirmwareDataContainer GetFirmwareClauseText(string id, string code);
    }
}
