/*
 * Extends the GDPR envelope with two job log record counts, a target count and a before-processing
 * count, held as public fields and serialized after the base members at orders 4 and 5.
 */
using System.Runtime.Serialization;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.DTO {
    /// <summary>
    /// GDPR置き換えコンテナ
    /// </summary>
    [DataContract]
    public class GdprReplacingProcessStatusContainer : GdprDataContainer {
        [DataMember(Name = "targetJobLogRecordCount", Order = 4)]
        public int TargetJobLogRecordCount = 0;

        [DataMember(Name = "beforeProcessJobLogRecordCount", Order = 5)]
        public int BeforeProcessJobLogRecordCount = 0;

    }
}
