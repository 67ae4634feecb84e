/*
 * Holds one device's collection record, made of an id, an ordering number, a state and an optional
 * time, and renders it as a single brace-wrapped line of key and value pairs.
 */
using System;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.Core
{
    [Serializable]
    public class DeviceDataCollectState
    {
        public Int64 DeviceId { get; set; }

        public Int32 Order { get; set; }

        public CollectStateKind State { get; set; }

        public DateTime? CollectedTime { get; set; }

        public override String ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.AppendFormat("id: {0}", this.DeviceId);
            builder.AppendFormat(",order: {0}", this.Order);
            builder.AppendFormat(",state: {0}", this.State);
            // A null CollectedTime prints as nothing after the label.
            builder.AppendFormat(",time: {0}", this.CollectedTime);
            builder.Append("}");
            return builder.ToString();
        }
    }
}
