/*
 * Holds open-platform connection settings: a list of ServerSettings entries, two flags, a tag
 * string, a log limit and the platform version string. The two setters store a bool as 1 or 0 in
 * nullable int fields.
 */
using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender.Configure.OpenPlatform
{

    public class ServerConnection
    {
        /// <summary>
        /// The validators' check lists address only ServerSettings[0], the first entry.
        /// </summary>
        public List<ServerSettings> ServerSettings { get; set; }
        public int? VerifyCertForBrowser { get; set; }
        public int? EnableQuotaManagement { get; set; }
        public string MivolixHelloTag { get; set; }
        public int? LogLimitOperation { get; set; }
        /// <summary>
        /// Listed as required only by the MFP v2 validator.
        /// </summary>
        public string PlatformVersion { get; set; }

        public void SetQuotaManagement(bool enable)
        {
            this.EnableQuotaManagement = enable ? 1 : 0;
        }

        public void SetVerifyCertForBrowser(bool enable)
        {
            this.VerifyCertForBrowser = enable ? 1 : 0;
        }
    }
}
