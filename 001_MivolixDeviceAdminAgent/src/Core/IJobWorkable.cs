namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// Represents a interface to work for job task.
    /// </summary>
    public interface IJobWorkable
    {
        /// <summary>
        /// Implementations get the shared job parameter, whose IsCancelRequested stops long-running
        /// work.
        /// </summary>
        void DoWork(JobParameter parameter);
    }
}
