/*
 * Wraps the administrator password as a single-property settings object.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.Admin
{
    public class AdminPassword
    {
        public string Password { set; get; }
    }
}
