/*
 * Top-level open-platform group bundling the product key, server connection and native screen
 * authentication sections.
 */
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.OpenPlatform;
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure
{
    public class OpenPlatformSettings
    {
        public ProductKey ProductKey { get; set; }
        public ServerConnection ServerConnection { get; set; }
        public NativeScreenAuth NativeScreenAuth { get; set; }
    }
}
