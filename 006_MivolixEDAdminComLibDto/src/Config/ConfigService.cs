using System.Runtime.Serialization;
using Mivolix.EDAdmin.ComLib.Dto.Base;

namespace Mivolix.EDAdmin.ComLib.Dto.Config
{
    /// <summary>
    /// 設定コマンドのREST-JIF
    /// </summary>
    [DataContract()]
    public class ConfigService: IServiceBase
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
        /// テンプレート情報のリスト
        /// </summary>
        [DataMember(Name = "configTemplateList")]
        public ConfigTemplate[] ConfigTemplateList { get; set; }

        /// <summary>
        /// 適用ログ情報のリスト
        /// </summary>
        [DataMember(Name = "applyLogList")]
        public ApplyLog[] ApplyLogList { get; set; }

        /// <summary>
        /// 適用ログ詳細情報のリスト
        /// </summary>
        [DataMember(Name = "applyDetailLogList")]
        public ApplyDetailLog[] ApplyDetailLogList { get; set; }
    }
}
