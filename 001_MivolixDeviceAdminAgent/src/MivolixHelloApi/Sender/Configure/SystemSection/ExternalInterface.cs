/*
 * Holds three nullable integers for memory device, USB PC connection and NFC settings.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.SystemSection
{
    public class ExternalInterface
    {
        public int? MemoryDevice { get; set; }
        public int? PCconnectionUSB { get; set; }
        public int? NFC { get; set; }
    }
}
