using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using Mivolix.DeviceAdmin.Agent.DTO;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// Report creation runs in the background: StartReportCreation returns a runid that is then
    /// passed to GetReportCreation. Schedule routes carry both the format id and the schedule id,
    /// and AddReportSchedule gets its format id from the "{id}" segment. SendReportMail is the only
    /// POST on "archives"; clients call it as "archives?sendmail" (Mono cannot parse that template).
    /// </summary>
    [ServiceContract]
    public interface IReportService
    {
        /// <summary>
        /// レポートフォーマット情報を一覧で取得
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "formats",
            ResponseFormat = WebMessageFormat.Json)]
        ReportFormatDataContainer GetReportFormat();

        /// <summary>
        /// レポートフォーマット情報の詳細を取得
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "formats/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        ReportFormatDataContainer GetReportFormatDetail( string id );

        /// <summary>
        /// 新規レポートフォーマットを追加します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "formats",
            ResponseFormat = WebMessageFormat.Json)]
        ReportFormatDataContainer AddReportFormat( ReportFormat reportData );

        /// <summary>
        /// レポートフォーマットを更新します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "PUT",
            UriTemplate = "formats/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        ReportFormatDataContainer UpdateReportFormat( string id, ReportFormat reportData );

        /// <summary>
        /// 指定したレポートフォーマットを削除します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "DELETE",
            UriTemplate = "formats/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        ReportFormatDataContainer DeleteReportFormat( string id );

        /// <summary>
        /// PCCサーバ上でのレポート集計処理の実行を要求する
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "formats/{id}/reports",
            ResponseFormat = WebMessageFormat.Json)]
        ReportFormatDataContainer StartReportCreation(string id, ManualReportParameter reportData );

        /// <summary>
        /// PCCサーバ上でのレポート集計処理の実行の状況を返す
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "formats/reports/{runid}",
            ResponseFormat = WebMessageFormat.Json)]
        ReportFormatDataContainer GetReportCreation(string runid);

        /// <summary>
        /// 指定の レポートスケジュール 情報を取得
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "formats/{formatid}/schedules/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        ReportFormatDataContainer GetReportSchedule( string formatid, string id );

        /// <summary>
        /// 指定の レポートスケジュール 情報を追加登録
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "formats/{id}/schedules",
            ResponseFormat = WebMessageFormat.Json)]
        ReportFormatDataContainer AddReportSchedule( string id, ReportSchedule scheduleData);

        /// <summary>
        /// 指定の レポートスケジュール 情報を更新
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "PUT",
            UriTemplate = "formats/{formatid}/schedules/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        ReportFormatDataContainer UpdateReportSchedule( string formatid, string id, ReportSchedule scheduleData );

        /// <summary>
        /// 指定のレポートスケジュールを削除
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "DELETE",
            UriTemplate = "formats/{formatid}/schedules/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        ReportFormatDataContainer DeleteReportSchedule( string formatid, string id );

        // レポート取得
        [OperationContract(Name = "GetReportLogModeAll")]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "archives",
            ResponseFormat = WebMessageFormat.Json)]
        ReportFormatDataContainer GetReportLog();

        // レポート取得
        [OperationContract(Name = "GetReportLogModeSelection")]
        [WebInvoke(
            Method = "GET",
            UriTemplate = "archives/{id}/format/{archivetype}",
            ResponseFormat = WebMessageFormat.Json)]
        ReportFormatDataContainer GetReportLog( string id, string archivetype );

        // レポートメール送信
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "archives",
            ResponseFormat = WebMessageFormat.Json)]
        ReportFormatDataContainer SendReportMail( SendReportArchive archiveData );

        // レポートアーカイブ削除
        [OperationContract]
        [WebInvoke(
            Method = "DELETE",
            UriTemplate = "archives/{id}",
            ResponseFormat = WebMessageFormat.Json)]
        ReportFormatDataContainer DeleteReportArchive( string id );
    }
}
