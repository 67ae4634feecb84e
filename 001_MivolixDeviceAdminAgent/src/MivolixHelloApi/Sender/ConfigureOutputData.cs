/*
 * Holds the access_token and config_tag strings returned by a configure call.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    public class ConfigureOutputData
    {
        public string access_token { get; set; }
        public string config_tag { get; set; }
    }
}
