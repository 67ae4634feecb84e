/*
 * Top-level system group bundling the date and time, power saving, control panel, external
 * interface and card reader sections; every validator checks two ControlPanel fields.
 */
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.SystemSection;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure
{
    public class SystemSettings
    {
        public DateAndTime DateAndTime { get; set; }
        public PowerSaving PowerSaving { get; set; }
        public ControlPanel ControlPanel { get; set; }
        public ExternalInterface ExternalInterface { get; set; }
        public CardReader CardReader { get; set; }
    }
}
