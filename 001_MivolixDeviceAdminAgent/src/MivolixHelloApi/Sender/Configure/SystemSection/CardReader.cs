/*
 * Holds a card reader's vendor ID, product ID and operational parameter as strings.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.SystemSection
{
    public class CardReader
    {
        public string VendorID { get; set; }
        public string ProductID { get; set; }
        public string OperationalParameter { get; set; }
    }
}
