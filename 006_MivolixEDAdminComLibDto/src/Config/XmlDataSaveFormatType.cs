using System.Runtime.Serialization;

namespace Mivolix.EDAdmin.ComLib.Dto.Config
{
    /// <summary>
    /// 設定テンプレートXML保存形式
    /// </summary>
    [DataContract()]
    public enum XmlDataSaveFormatType
    {
        /// <summary>
        /// 不明な形式
        /// </summary>
        [EnumMember()]
        Unknown = 0,
        /// <summary>
        /// 平文(プレーンテキスト)
        /// </summary>
        [EnumMember()]
        Plain = 1,
        /// <summary>
        /// 暗号化形式
        /// </summary>
        [EnumMember()]
        Encrypted = 2,
        /// <summary>
        /// 圧縮形式
        /// </summary>
        [EnumMember()]
        Compressed = 3,
    }
}
