/*
 * Holds one nullable integer for the PC-FAX function, null until assigned.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure
{
    public class FaxSettings
    {
        public int? PCFAXFunction { get; set; }
    }
}
