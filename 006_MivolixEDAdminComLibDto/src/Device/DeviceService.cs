/*
 * Defines the data contract for device service calls. It pairs the IServiceBase request/response
 * envelope with the lists a call can fill: devices, collecting statuses, group members and device
 * parameters. It also carries a run ID and a run status. Each member is serialized under the
 * camel-case key in its DataMember Name, so the C# property names can change without affecting the
 * wire format.
 */
using System.Runtime.Serialization;

using Mivolix.EDAdmin.ComLib.Dto.Base;

namespace Mivolix.EDAdmin.ComLib.Dto.Device
{
    /// <summary>
    /// DeviceServiceクラスのDataContractです。
    /// </summary>
    [DataContract]
    public class DeviceService : IServiceBase
    {

        #region IServiceBase メンバ

        /// <summary>
        /// リクエスト
        /// </summary>
        [DataMember(Name = "request")]
        public Mivolix.EDAdmin.ComLib.Dto.Base.Request Request { get; set; }

        /// <summary>
        /// レスポンス
        /// </summary>
        [DataMember(Name = "response")]
        public Mivolix.EDAdmin.ComLib.Dto.Base.Response Response { get; set; }

        #endregion

        #region プロパティ

        /// <summary>
        /// デバイス情報リスト
        /// </summary>
        [DataMember(Name = "deviceList")]
        public Device[] DeviceList { get; set; }

        /// <summary>
        /// 収集ステータスリスト
        /// </summary>
        [DataMember(Name = "collectingStatusList")]
        public CollectingStatus[] CollectingStatusList { get; set; }

        /// <summary>
        /// グループメンバリスト
        /// </summary>
        [DataMember(Name = "groupMemberList")]
        public GroupMember[] GroupMemberList { get; set; }

        /// <summary>
        /// デバイスパラメータリスト
        /// </summary>
        [DataMember(Name = "deviceParamList")]
        public DeviceParam[] DeviceParamList { get; set; }

        /// <summary>
        /// 実行ID
        /// </summary>
        [DataMember(Name = "runId")]
        public string RunId { get; set; }

        /// <summary>
        /// 実行ステータス
        /// </summary>
        [DataMember(Name = "runStatus")]
        public RunStatusCode RunStatus { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Every reference member starts null, so a consumer must handle a missing list as null,
        /// not as an empty array. RunStatus is not assigned here and keeps the default value of
        /// RunStatusCode, the enum value 0.
        /// </summary>
        public DeviceService()
        {
            this.Request = null;
            this.Response = null;
            this.DeviceList = null;
            this.CollectingStatusList = null;
            this.GroupMemberList = null;
            this.DeviceParamList = null;
            this.RunId = null;
        }

        #endregion

    }

}
