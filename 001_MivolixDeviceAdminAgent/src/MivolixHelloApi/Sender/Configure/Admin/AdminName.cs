/*
 * Wraps the administrator name as a single-property settings object.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.Admin
{
    public class AdminName
    {
        public string Name { set; get; }
    }
}
