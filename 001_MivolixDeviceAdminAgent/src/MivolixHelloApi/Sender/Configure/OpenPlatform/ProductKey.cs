/*
 * Wraps a single product key string, null until assigned.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.OpenPlatform
{
    public class ProductKey
    {
        public string Key { get; set; }
    }
}
