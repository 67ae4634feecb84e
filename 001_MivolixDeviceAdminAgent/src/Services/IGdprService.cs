/*
 * Declares the WCF REST contract for replacing GDPR-covered items in job logs. A client first
 * fetches the specified-field data for a given type. It then posts a list of replacement settings,
 * which starts background replacement. After that, it polls joblog/replace/{runid} for status or
 * sends DELETE to that same route to stop the run.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Mivolix.DeviceAdmin.Agent.DTO;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// The status GET and the stop DELETE share one UriTemplate and are distinguished only by HTTP
    /// method. The type parameter comes from the query string, not the body.
    /// </summary>
    [ServiceContract]
    public interface IGdprService
    {
        // ジョブログの指定欄データリストを取得する
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "joblog?type={type}",
            ResponseFormat = WebMessageFormat.Json)]
        GdprSpecifiedDataContainer GetJobLogSpecifiedDataList(string type);

        // ジョブログのGDPR対象項目を置き換えて
        // PCCサーバ上に設定ファイルを動的に作成を開始する
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "joblog/replace",
            ResponseFormat = WebMessageFormat.Json)]
        GdprDataContainer StartReplacingJobLog(List<GdprReplaceData> replaceSettings);

        // GDPR対象項目のと置き換え処理状況を取得する
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "joblog/replace/{runid}",
            ResponseFormat = WebMessageFormat.Json)]
        GdprReplacingProcessStatusContainer GetReplacingJobLogStatus(string runid);

        // ジョブログのGDPR対象項目を置き換える処理を中止する
        [OperationContract]
        [WebInvoke(
            Method = "DELETE",
            UriTemplate = "joblog/replace/{runid}",
            ResponseFormat = WebMessageFormat.Json)]
        GdprDataContainer StopReplacingJobLog(string runid);
    }
}
