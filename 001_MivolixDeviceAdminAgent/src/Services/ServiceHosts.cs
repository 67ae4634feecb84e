/*
 * Declares five WCF service contracts: four expose REST-style operations through UriTemplate
 * routes with JSON responses, and one echo contract has no route attribute. Each routed contract
 * returns one container DTO type from all of its operations, so callers unpack a single shape per
 * contract. Path variables in braces bind by name to string parameters, a query variable such as
 * condition binds to an int parameter, and a remaining complex parameter is read from the request
 * body.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

using Mivolix.DeviceAdmin.Agent.ServiceCore;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// Alert endpoints in which alerts and logs each form a resource collection, and GET and POST
    /// on alerts/{id}/subscriptions are told apart by HTTP method alone.
    /// </summary>
    [ServiceContract]
    public interface IAlertService
    {
        /// <summary>
        /// Only ResponseFormat is set on these attributes; RequestFormat stays at the WebInvoke
        /// default, which governs how body parameters such as alertData are read.
        /// </summary>
        [WebInvoke(UriTemplate = "alerts", Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.AlertDataContainer GetAlertList();

        [WebInvoke(UriTemplate = "alerts/{id}/subscriptions", Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.AlertDataContainer GetAlertSubscriptionGroup(string id);

        [WebInvoke(UriTemplate = "alerts", Method = "POST", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.AlertDataContainer AddAlert(DTO.AlertData alertData);

        /// <summary>
        /// id comes from the path segment and alertData from the body, so renaming the parameter id
        /// would break its binding to {id}.
        /// </summary>
        [WebInvoke(UriTemplate = "alerts/{id}", Method = "PUT", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.AlertDataContainer UpdateAlert(string id, DTO.AlertData alertData);

        [WebInvoke(UriTemplate = "alerts/{id}", Method = "DELETE", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.AlertDataContainer DeleteAlert(string id);

        /// <summary>
        /// The group list is the body parameter here, while id is taken from the path.
        /// </summary>
        [WebInvoke(UriTemplate = "alerts/{id}/subscriptions", Method = "POST", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.AlertDataContainer SetAlertSubscriptionGroup(string id, System.Collections.Generic.IList<DTO.GroupIdParts> GroupList);

        [WebInvoke(UriTemplate = "logs", Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.AlertDataContainer GetAlertLogList();

        [WebInvoke(UriTemplate = "logs/{id}", Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.AlertDataContainer GetAlertLogDetailList(string id);

        [WebInvoke(UriTemplate = "logs/{id}", Method = "DELETE", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.AlertDataContainer DeleteAlertLog(string id);
    }

    /// <summary>
    /// No WebInvoke or WebGet attribute is present, so no URI template or HTTP method is fixed for
    /// EchoBack in this contract.
    /// </summary>
    [ServiceContract]
    public interface IAliveMonitorService
    {
        [OperationContract]
        string EchoBack(string text);
    }

    /// <summary>
    /// The appsettings resource supports only read and update, while views supports list, create,
    /// update and delete, with the last two keyed by id.
    /// </summary>
    [ServiceContract]
    public interface IAppSettingService
    {
        [WebInvoke(UriTemplate = "appsettings", Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.AppInformationDataContainer GetOption();

        [WebInvoke(UriTemplate = "appsettings", Method = "PUT", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.AppInformationDataContainer SetOption(DTO.AppSetting appSettingData);

        [WebInvoke(UriTemplate = "views", Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.AppInformationDataContainer GetViewList();

        [WebInvoke(UriTemplate = "views", Method = "POST", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.AppInformationDataContainer AddViewList(DTO.ViewSettingData viewData);

        [WebInvoke(UriTemplate = "views/{id}", Method = "PUT", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.AppInformationDataContainer UpdateViewList(string id, DTO.ViewSettingData viewData);

        [WebInvoke(UriTemplate = "views/{id}", Method = "DELETE", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.AppInformationDataContainer DeleteViewList(string id);
    }

    /// <summary>
    /// Templates and logs each have their own routes, and logs nest per-item content logs under
    /// logs/{id}/contentlogs.
    /// </summary>
    [ServiceContract]
    public interface IConfigurationService
    {
        [WebInvoke(UriTemplate = "templates", Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.ConfigurationTemplateDataContainer GetConfigurationTemplateList();

        [WebInvoke(UriTemplate = "templates/{id}", Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.ConfigurationTemplateDataContainer GetConfigurationTemplateDetail(string id);

        [WebInvoke(UriTemplate = "templates", Method = "POST", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.ConfigurationTemplateDataContainer AddConfigurationTemplate(DTO.ConfigTemplate configData);

        [WebInvoke(UriTemplate = "templates/{id}", Method = "PUT", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.ConfigurationTemplateDataContainer UpdateConfigurationTemplate(string id, DTO.ConfigTemplate configData);

        [WebInvoke(UriTemplate = "templates/{id}", Method = "DELETE", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.ConfigurationTemplateDataContainer DeleteConfigurationTemplate(string id);

        [WebInvoke(UriTemplate = "logs", Method = "POST", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.ConfigurationTemplateDataContainer AddConfigurationLog(DTO.ConfigApplyLog sendLogData);

        [WebInvoke(UriTemplate = "logs/{id}/contentlogs", Method = "POST", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.ConfigurationTemplateDataContainer AddConfigurationIndividualLog(string id, DTO.ConfigApplyDetailLog sendDetailLogData);

        /// <summary>
        /// GetConfigurationLog is overloaded and WCF needs unique operation names within a
        /// contract, so each overload carries an explicit Name; changing these names changes the
        /// published operation names.
        /// </summary>
        [WebInvoke(UriTemplate = "logs", Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract(Name = "GetConfigurationLogModeAll")]
        DTO.ConfigurationTemplateDataContainer GetConfigurationLog();

        [WebInvoke(UriTemplate = "logs/{id}", Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract(Name = "GetConfigurationLogModeSelection")]
        DTO.ConfigurationTemplateDataContainer GetConfigurationLog(string id);

        [WebInvoke(UriTemplate = "logs/{id}/contentlogs", Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract(Name = "GetConfigurationContentLogModeAll")]
        DTO.ConfigurationTemplateDataContainer GetConfigurationContentLog(string id);

        /// <summary>
        /// Both path variables, logid and id, must match the parameter names to bind; for
        /// logs/7/contentlogs/3, logid is "7" and id is "3", both as strings.
        /// </summary>
        [WebInvoke(UriTemplate = "logs/{logid}/contentlogs/{id}", Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract(Name = "GetConfigurationContentLogModeSelection")]
        DTO.ConfigurationTemplateDataContainer GetConfigurationDetailLog(string logid, string id);

        [WebInvoke(UriTemplate = "logs/{id}", Method = "DELETE", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.ConfigurationTemplateDataContainer DeleteConfigurationLog(string id);
    }

    /// <summary>
    /// Report data collection endpoints, where condition arrives in the query string and is
    /// converted to int, while runid, being a path segment, must stay a string.
    /// </summary>
    [ServiceContract]
    public interface IDataCollectService
    {
        /// <summary>
        /// For subscribers?condition=2, condition binds as 2; a non-numeric value fails conversion
        /// before the method runs.
        /// </summary>
        [WebInvoke(UriTemplate = "subscribers?condition={condition}", Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.ReportServiceDataContainer GetReportDeviceList(int condition);

        [WebInvoke(UriTemplate = "subscribers/{runid}", Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.ReportServiceDataContainer GetReportDeviceStatus(string runid);

        /// <summary>
        /// A POST with no body parameter, so its only input is condition from the query string.
        /// </summary>
        [WebInvoke(UriTemplate = "collections?condition={condition}", Method = "POST", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        DTO.ReportServiceDataContainer StartReportCollection(int condition);
    }

}
