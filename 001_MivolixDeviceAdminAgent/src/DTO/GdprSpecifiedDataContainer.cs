using System.Collections.Generic;
using System.Runtime.Serialization;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// GDPR置き換えコンテナ
    /// </summary>
    [DataContract]
    public class GdprSpecifiedDataContainer : GdprDataContainer {
        /// <summary>GDPR置き換えデータリスト</summary>
        [DataMember(Name = "specifiedDataList", Order = 4)]
        public List<GdprReplaceData> SpecifiedDataList = null;
    }
}
