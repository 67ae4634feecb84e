/*
 * Defines the data contract for device polling. PollingService pairs the IServiceBase
 * request/response envelope with an array of DevicePollingInfo. Each DevicePollingInfo ties a
 * device ID to a status for its detail list and to the DeviceDetail array itself. Members are
 * serialized under the camel-case keys in their DataMember Names. Reference members start null and
 * the status starts at Unknown, so readers must check before iterating.
 */
using System.Runtime.Serialization;

using Mivolix.EDAdmin.ComLib.Dto.Base;
using Mivolix.EDAdmin.ComLib.Dto.Device;

namespace Mivolix.EDAdmin.ComLib.Dto.Polling
{
    /// <summary>
    /// PollingServiceクラスのDataContractです。
    /// </summary>
    [DataContract]
    public class PollingService : IServiceBase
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
        /// デバイスポーリング情報配列クラス
        /// </summary>
        [DataMember(Name = "devicePollingInfoList")]
        public DevicePollingInfo[] DevicePollingInfoList { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Every member starts null, so a response without polling data has a null
        /// DevicePollingInfoList rather than an empty array.
        /// </summary>
        public PollingService()
        {
            this.Request = null;
            this.Response = null;
            this.DevicePollingInfoList = null;
        }

        #endregion

    }

    /// <summary>
    /// DevicePollingInfoクラスのDataContractです。
    /// </summary>
    [DataContract]
    public class DevicePollingInfo
    {

        #region プロパティ

        /// <summary>
        /// デバイスID
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// デバイスステータスリスト
        /// </summary>
        [DataMember(Name = "deviceDetailListStatus")]
        public DeviceDetailListStatus DeviceDetailListStatus { get; set; }

        /// <summary>
        /// 詳細デバイスリスト
        /// </summary>
        [DataMember(Name = "deviceDetailList")]
        public DeviceDetail[] DeviceDetailList { get; set; }

        #endregion

        #region Constructor

        public DevicePollingInfo()
        {
            this.DeviceId = null;
            // The property has the same name as its enum type, and C# resolves
            // DeviceDetailListStatus.Unknown to the enum member here. A new entry reports Unknown
            // until a status is assigned, while DeviceId and DeviceDetailList stay null.
            this.DeviceDetailListStatus = DeviceDetailListStatus.Unknown;
            this.DeviceDetailList = null;
        }

        #endregion

    }

}
