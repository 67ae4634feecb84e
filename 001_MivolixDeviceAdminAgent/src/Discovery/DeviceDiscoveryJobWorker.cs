/*
 * Starts a full device discovery when the job arrives as a DeviceDiscoveryParameter with job type
 * AllDeviceDiscovery. DiscoveryFacade prepares the shared discovery state when it is constructed
 * and runs the discovery in Start.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace Mivolix.DeviceAdmin.Agent.Discovery
{
    /// <summary>デバイスディスカバリジョブワーカークラス</summary>
    public class DeviceDiscoveryJobWorker : IJobWorkable
    {
        /// <summary>作業を行います。</summary>
        /// <param name="inParameter">パラメーター</param>
        public void DoWork(JobParameter inParameter)
        {
            ArgumentChecker.ThrowIfNull(inParameter, "inParameter");

            // A JobParameter that is not a DeviceDiscoveryParameter, or a discovery parameter of
            // another job type, returns without doing any work; only a null parameter throws.
            DeviceDiscoveryParameter deviceDiscoveryParameter = inParameter as DeviceDiscoveryParameter;
            if (deviceDiscoveryParameter == null)
            {
                return;
            }

            if (deviceDiscoveryParameter.JobType == JobTypes.AllDeviceDiscovery)
            {
                DiscoveryFacade discovery = new DiscoveryFacade(deviceDiscoveryParameter);
                discovery.Start();
            }
        }
    }
}
