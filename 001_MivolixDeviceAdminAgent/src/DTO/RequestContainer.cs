using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// 要求データ格納クラス
    /// </summary>
    [DataContract]
    public class RequestContainer
    {
        /// <summary>
        /// URL
        /// </summary>
        [DataMember(Name = "url", Order = 0)]
        public string Url;

        /// <summary>
        /// メソッド名
        /// </summary>
        [DataMember(Name = "method", Order = 1)]
        public string Method;
    }
}
