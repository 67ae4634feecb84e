/*
 * Contract for a component with Start, Stop and a settable Disabled flag.
 */
namespace Mivolix.DeviceAdmin.Agent.ServiceCore
{
    public interface IAlwaysWorkable
    {
        bool Disabled { get; set; }
        void Start();
        void Stop();
    }
}
