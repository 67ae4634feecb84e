/*
 * Bundles the application settings and the list of persisted view settings with the request and
 * response headers into one serializable envelope, under the wire names request, response,
 * settingInfo and viewDataList. SettingInfo and ViewDataList stay null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// UI起動用データコンテナ
    /// </summary>
    [DataContract]
    public class AppInformationDataContainer : IDTOContainer {
        /// <summary>
        /// Starts every instance with a success response, so a caller need only overwrite it on
        /// failure.
        /// </summary>
        public AppInformationDataContainer() {
            this.Response = new ResponseContainer { Result = ResultCodeKind.Success };
        }

        /// <summary>リクエスト</summary>
        [DataMember(Name = "request", Order = 0)]
        public RequestContainer Request { get; set; }

        /// <summary>レスポンス</summary>
        [DataMember(Name = "response", Order = 1)]
        public ResponseContainer Response { get; set; }

        /// <summary>アプリケーションセッティング情報</summary>
        [DataMember(Name = "settingInfo", Order = 2)]
        public AppSetting SettingInfo { get; set; }

        /// <summary>ビュー設定永続化コレクション</summary>
        [DataMember(Name = "viewDataList", Order = 3)]
        public System.Collections.Generic.List<ViewSettingData> ViewDataList { get; set; }
    }
}
