/*
 * Groups an admin password object and an admin name object; both stay null until assigned.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure
{
    public class AdminSettings
    {
        public Admin.AdminPassword AdminPassword { get; set; }
        public Admin.AdminName AdminName { get; set; }
    }
}
