/*
 * One server entry: initial and representative page URLs, an access token, a notification URL and
 * a nullable notification timeout.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.OpenPlatform
{
    public class ServerSettings
    {
        public string InitialWebPageURL { get; set; }
        public string RepresentativeWebPageURL { get; set; }
        public string AccessToken { get; set; }
        public string NotificationURL { get; set; }
        public int? NotificationTimeout { get; set; }
    }
}
