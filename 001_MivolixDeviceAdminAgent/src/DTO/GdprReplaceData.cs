using System;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// GDPR置き換えデータ
    /// </summary>
    [Serializable]
    [DataContract]
    public class GdprReplaceData
    {
        /// <summary>置き換える元の文字列</summary>
        [DataMember(Name = "srcString", Order = 0)]
        public String SrcString { get; set; }

        /// <summary>データの種別</summary>
        [DataMember(Name = "type", Order = 1)]
        public int Type { get; set; }
    }
}
