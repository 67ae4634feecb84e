/*
 * Holds date and time format codes, time difference, a time server switch and address, and an
 * update interval, all nullable.
 */
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.SystemSection
{
    public class DateAndTime
    {
        public int? DateFormat { get; set; }
        public int? TimeFormat { get; set; }
        public int? TimeDifference { get; set; }
        public int? UseTimeServer { get; set; }
        public string TimeServerAddr { get; set; }
        public int? UpdateInterval { get; set; }
    }
}
