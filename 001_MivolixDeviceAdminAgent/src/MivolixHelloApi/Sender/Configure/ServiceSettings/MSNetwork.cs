/*
 * Holds MS network sharing settings: share switch, authentication flag, user name, password and
 * workgroup.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.ServiceSettings
{
    public class MSNetwork
    {
        public int? UseMSNWShare { get; set; }
        public int? EnableAuth { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string WorkGroup { get; set; }
    }
}
