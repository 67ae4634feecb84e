using Mivolix.EDAdmin.ComLib.Dto.Option;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// Option settings as sent on the wire ("settingInfo": id and data).
    /// </summary>
    [DataContract]
    public class AppSetting
    {
        [DataMember(Name = "id", Order = 0)]
        public string Id { get; set; } // 環境設定情報ID

        [DataMember(Name = "data", Order = 1)]
        public OptionSettings Options { get; set; } // 各種設定値
    }
}
