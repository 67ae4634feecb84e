/*
 * Holds nullable sleep and power-off timer values.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.SystemSection
{
    public class PowerSaving
    {
        public int? SleepTimer { get; set; }
        public int? PowerOffTimer { get; set; }
    }
}
