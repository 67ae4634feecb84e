/*
 * Defines the data contract for the application-settings service call. AppSettingService carries
 * the shared Request/Response envelope from IServiceBase together with one OptionSettingInfo and
 * an array of ViewData entries. OptionSettingInfo pairs an id with an OptionSettings object, and
 * ViewData holds three strings: an id, a name and the data. Every member is serialized under the
 * camel-case key in its DataMember Name, so renaming a C# property leaves the wire format
 * unchanged but editing a Name changes it. All constructors leave every member null.
 */
using System.Runtime.Serialization;
using Mivolix.EDAdmin.ComLib.Dto.Base;
using Mivolix.EDAdmin.ComLib.Dto.Option;

namespace Mivolix.EDAdmin.ComLib.Dto.AppSetting
{
    /// <summary>
    /// AppSettingServiceクラスのDataContractです。
    /// </summary>
    [DataContract]
    public class AppSettingService : IServiceBase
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
        /// 環境設定情報
        /// </summary>
        [DataMember(Name = "settingInfo")]
        public OptionSettingInfo SettingInfo { get; set; }

        /// <summary>
        /// 表示用データリスト
        /// </summary>
        [DataMember(Name = "viewDataList")]
        public ViewData[] ViewDataList { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Every member starts null. A caller has to fill Request before sending, and a receiver
        /// has to check Response, SettingInfo and ViewDataList for null rather than expect empty
        /// objects or arrays.
        /// </summary>
        public AppSettingService()
        {
            this.Request = null;
            this.Response = null;
            this.SettingInfo = null;
            this.ViewDataList = null;
        }

        #endregion

    }

    /// <summary>
    /// OptionSettingInfoクラスのDataContractです。
    /// </summary>
    [DataContract]
    public class OptionSettingInfo
    {
        #region プロパティ

        /// <summary>
        /// 環境設定情報id
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        /// 各種設定値
        /// </summary>
        [DataMember(Name = "data")]
        public OptionSettings Option { get; set; }

        #endregion
        #region Constructor

        /// <summary>
        /// Both members start null. Option is sent under the key data, not option, so JSON using
        /// the property name would not bind to it.
        /// </summary>
        public OptionSettingInfo()
        {
            this.Id = null;
            this.Option = null;
        }

        #endregion
    }

    /// <summary>
    /// ViewDataクラスのDataContractです。
    /// </summary>
    [DataContract]
    public class ViewData
    {

        #region プロパティ

        /// <summary>
        /// 表示用データID
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        /// 表示用データ名
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// 表示データ
        /// </summary>
        [DataMember(Name = "data")]
        public string Data { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// All three strings start null. Data is typed as a plain string, so whatever it holds
        /// travels as text and is not parsed by this class.
        /// </summary>
        public ViewData()
        {
            this.Id = null;
            this.Name = null;
            this.Data = null;
        }

        #endregion

    }
}
