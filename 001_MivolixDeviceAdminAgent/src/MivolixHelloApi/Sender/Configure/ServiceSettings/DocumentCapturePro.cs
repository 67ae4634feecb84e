/*
 * Holds scan mode, server address and an authentication flag; SetScanMode and SetDCPAuth store a
 * bool as 1 or 0, and ServerAddr stays a plain string.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.ServiceSettings
{
    public class DocumentCapturePro
    {
        public int? ScanMode { get; set; }
        public string ServerAddr { get; set; }
        public int? DCPAuth { get; set; }

        public void SetScanMode(bool enableServerMode)
        {
            // true (server mode) gives 1 and false gives 0.
            this.ScanMode = enableServerMode ? 1 : 0;
        }

        public void SetDCPAuth(bool enable)
        {
            this.DCPAuth = enable ? 1 : 0;
        }
    }
}
