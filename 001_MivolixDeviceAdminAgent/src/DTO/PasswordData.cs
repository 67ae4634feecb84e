using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// デバイスパスワード情報
    /// </summary>
    [DataContract]
    public class PasswordData
    {
        /// <summary>
        /// MACアドレス
        /// </summary>
        [DataMember(Name = "mac", Order = 0)]
        public string Mac { get; set; }

        /// <summary>
        /// オペレーターパスワード
        /// </summary>
        [DataMember(Name = "param", Order = 0)]
        public string Param { get; set; }

        /// <summary>
        /// 管理者パスワード要否
        /// </summary>
        [DataMember(Name = "use", Order = 0)]
        public int Use { get; set; }
    }
}
