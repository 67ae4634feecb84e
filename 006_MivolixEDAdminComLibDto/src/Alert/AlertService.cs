using System.Runtime.Serialization;
using Mivolix.EDAdmin.ComLib.Dto.Base;

namespace Mivolix.EDAdmin.ComLib.Dto.Alert
{
    /// <summary>
    /// アラート
    /// </summary>
    [DataContract()]
    public class AlertService: IServiceBase
    {
        /// <summary>
        /// リクエストパラメータ
        /// </summary>
        [DataMember(Name = "request")]
        public Request Request { get; set; }

        /// <summary>
        /// レスポンスパラメータ
        /// </summary>
        [DataMember(Name = "response")]
        public Response Response { get; set; }
        
        /// <summary>
        /// アラートデータ
        /// リクエストパラメータ内での使用はない
        /// </summary>
        [DataMember(Name = "alertList")]
        public AlertData[] AlertList { get; set; }

        /// <summary>
        /// 購読グループ
        /// リクエストパラメータ内での使用はない
        /// </summary>
        [DataMember(Name = "subscriberGroupList")]
        public SubscriberGroup[] SubscriberGroupList { get; set; }
        
        /// <summary>
        /// アラートログID
        /// リクエストパラメータ/レスポンスパラメータ内での使用はない
        /// </summary>
        [DataMember(Name = "alertLogIdList")]
        public AlertLogID[] AlertLogIdList { get; set; }

        /// <summary>
        /// アラートログ
        /// リクエストパラメータ内での使用はない
        /// </summary>
        [DataMember(Name = "alertLogList")]
        public AlertLog[] AlertLogList { get; set; }
    }
}
