/*
 * Holds four user-entered text values and the device they belong to.
 */
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    [DataContract]
    public class InputColumn
    {
        /// <summary>
        /// Order 4 places deviceId after the four userInput fields in the payload even though it is
        /// declared first.
        /// </summary>
        [DataMember(Name = "deviceId", Order = 4)]
        public string DeviceId { get; set; } // 管理情報列表示用デバイスID

        [DataMember(Name = "userInput1", Order = 0)]
        public string UserInput1;

        [DataMember(Name = "userInput2", Order = 1)]
        public string UserInput2;

        [DataMember(Name = "userInput3", Order = 2)]
        public string UserInput3;

        [DataMember(Name = "userInput4", Order = 3)]
        public string UserInput4;
    }
}
