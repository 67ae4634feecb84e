using Mivolix.DeviceAdmin.Agent.Core;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// Run status the services return when no job was started (values as RunStateKind).
    /// </summary>
    public enum JobState
    {
        /// <summary>未実行</summary>
        None = RunStateKind.NoState,

        /// <summary>受付拒否</summary>
        Rejected = RunStateKind.Failure
    }
}
