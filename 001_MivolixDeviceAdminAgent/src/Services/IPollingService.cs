/*
 * Declares the WCF REST contract for device polling information: a DevicePollingInfo list is
 * posted and a PollingDataContainer comes back as JSON.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Mivolix.DeviceAdmin.Agent.DTO;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// The operation is a POST because its input list travels in the request body.
    /// </summary>
    [ServiceContract]
    public interface IPollingService
    {
        /// <summary>
        /// Device Any用ポーリング情報を取得します
        /// </summary>
        [OperationContract]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "devices/any",
            ResponseFormat = WebMessageFormat.Json)]
        PollingDataContainer GetDevicesAnyInfo(IList<DevicePollingInfo> devicePollingInfoList);
    }
}
