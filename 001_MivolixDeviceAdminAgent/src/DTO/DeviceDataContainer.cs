/*
 * Carries one device request and its answer as a single data contract, whose member names and
 * orders fix the wire layout. A container built in code starts with a Success response, so its
 * result stays Success unless a handler replaces it.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.DTO
{
    /// <summary>
    /// Request and response envelope for device operations.
    /// </summary>
    [DataContract]
    public class DeviceDataContainer : IDTOContainer
    {
        public DeviceDataContainer()
        {
            // DataContract serializers create objects without running constructors, so a
            // deserialized container holds a Response only when the payload carried one.
            Response = new ResponseContainer{Result = ResultCodeKind.Success};
        }

        [DataMember(Name = "request", Order = 0)]
        public RequestContainer Request { get; set; } // 要求情報

        [DataMember(Name = "response", Order = 1)]
        public ResponseContainer Response { get; set; } // 取得結果

        [DataMember(Name = "deviceList", Order = 2)]
        public List<DeviceSummary> DeviceList { get; set; } // デバイス情報リスト

        [DataMember(Name = "collectingStatusList", Order = 3)]
        public List<DeviceDataCollectState> CollectingStatusList { get; set; } // 収集ステータスリスト

        [DataMember(Name = "groupMemberList", Order = 4)]
        public List<GroupMember> GroupMemberList { get; set; } // グループメンバリスト

        [DataMember(Name = "deviceParamList", Order = 5)]
        public List<PasswordData> DeviceParamList { get; set; } // デバイスパラメータリスト

        [DataMember(Name = "runId", Order = 6)]
        public string RunId { get; set; } // 実行ID

        [DataMember(Name = "runStatus", Order = 7)]
        public int RunStatus { get; set; } // 実行ステータス
    }
}
