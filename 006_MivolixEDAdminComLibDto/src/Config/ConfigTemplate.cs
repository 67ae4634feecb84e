/*
 * Describes one config template: its system-assigned id and UID, the user-given name, the template
 * data as a string and an external data path. DataSaveFormat holds an XmlDataSaveFormatType value
 * as an int.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Config
{
    /// <summary>
    /// Members with an explicit Order (TemplateUid 4, ExternalDataPath 5) are written after the
    /// unordered ones by the data contract serializer, which puts members without Order first.
    /// </summary>
    [DataContract()]
    public class ConfigTemplate
    {
        /// <summary>
        /// テンプレートID(システムで割り振る)
        /// </summary>
        [DataMember(Name = "templateId")]
        public string TemplateId { get; set; }

        /// <summary>
        /// テンプレート名(ユーザーが入力する)
        /// </summary>
        [DataMember(Name = "templateName")]
        public string TemplateName { get; set; }

        /// <summary>
        /// テンプレート情報
        /// </summary>
        [DataMember(Name = "templateData")]
        public string TemplateData { get; set; }

        /// <summary>
        /// XML保存形式
        ///   <see cref="Mivolix.EDAdmin.ComLib.Dto.Config.XmlDataSaveFormatType"/>
        /// </summary>
        [DataMember(Name = "dataSaveFormat")]
        public int DataSaveFormat { get; set; }

        /// <summary>
        /// テンプレートUID
        /// </summary>
        [DataMember(Name = "templateUid", Order = 4)]
        public string TemplateUid { get; set; }

        /// <summary>
        /// 外部データパス
        /// </summary>
        [DataMember(Name = "externalPath", Order = 5)]
        public string ExternalDataPath { get; set; }
    }
}
