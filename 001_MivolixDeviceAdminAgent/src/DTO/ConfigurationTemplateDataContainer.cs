/*
 * Carries configuration-template data as a data contract: the container pairs the request and
 * response records with three lists of templates, apply logs and apply detail logs, and
 * ConfigTemplate describes one template. Each DataMember Name sets the wire key and each Order
 * sets the emitted position, so renaming a property leaves the payload unchanged while changing a
 * Name or Order changes it. Lists the caller does not fill stay null and are serialized as null.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// 設定テンプレート情報格納クラス
    /// </summary>
    [DataContract]
    public class ConfigurationTemplateDataContainer : IDTOContainer
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfigurationTemplateDataContainer()
        {
            // A newly built container reports ResultCodeKind.Success until the caller replaces
            // Response, so code that only fills the lists answers with success.
            // DataContractSerializer does not run this constructor when it reads a payload, so a
            // deserialized container holds whatever the incoming response member carried, or null
            // when that member is absent.
            Response = new ResponseContainer{Result = ResultCodeKind.Success};
        }

        /// <summary>
        /// 要求情報
        /// </summary>
        [DataMember(Name = "request", Order = 0)]
        public RequestContainer Request { get; set; }

        /// <summary>
        /// 応答情報
        /// </summary>
        [DataMember(Name = "response", Order = 1)]
        public ResponseContainer Response { get; set; }

        /// <summary>
        /// 設定テンプレートリスト
        /// </summary>
        [DataMember(Name = "configTemplateList", Order = 2)]
        public List<ConfigTemplate> ConfigTemplateList { get; set; }

        /// <summary>
        /// 設定テンプレート適用ログリスト
        /// </summary>
        [DataMember(Name = "applyLogList", Order = 3)]
        public List<ConfigApplyLog> ApplyLogList { get; set; }

        /// <summary>
        /// 設定テンプレート適用詳細ログリスト
        /// </summary>
        [DataMember(Name = "applyDetailLogList", Order = 4)]
        public List<ConfigApplyDetailLog> ApplyDetailLogList { get; set; }
    }

    /// <summary>
    /// 設定テンプレート情報
    /// </summary>
    [DataContract]
    public class ConfigTemplate
    {
        /// <summary>
        /// テンプレートID
        /// </summary>
        [DataMember(Name = "templateId", Order = 0)]
        public string TemplateId { get; set; } // テンプレートID

        /// <summary>
        /// テンプレート名
        /// </summary>
        [DataMember(Name = "templateName", Order = 1)]
        public string TemplateName { get; set; } // テンプレート名

        /// <summary>
        /// 設定テンプレートXML
        /// </summary>
        [DataMember(Name = "templateData", Order = 2)]
        public string TemplateXml { get; set; } // 設定テンプレートXML(XML)

        /// <summary>
        /// データ保存形式
        /// </summary>
        [DataMember(Name = "dataSaveFormat", Order = 3)]
        public int XmlSaveFormat { get; set; } // データ保存形式(XML)

        /// <summary>
        /// テンプレートUID
        /// </summary>
        [DataMember(Name = "templateUid", Order = 4)]
        public string TemplateUid { get; set; } // テンプレートUID

        /// <summary>
        /// 外部データパス
        /// </summary>
        [DataMember(Name = "externalPath", Order = 5)]
        public string ExternalDataPath { get; set; } // 外部データパス
    }
}
