/*
 * Splits a recipient string into separate addresses.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail
{
    public static class SmtpUtility
    {
        public static string[] SplitMailAddresses(string addresses)
        {
            if (string.IsNullOrWhiteSpace(addresses))
            {
                return new string[0];
            }

            return Regex.Matches(addresses, "((?:[^;\\s\\\"]+|\".*?\")@(?:[^;\\s]+))(?:[;\\s]|$)")
                        .Cast<Match>()
                        .Select(m => m.Groups[1].Value)
                        .ToArray();
        }
    }
}
