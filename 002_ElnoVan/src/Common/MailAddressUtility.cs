using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;

namespace ElnoVan.Common
{
    /// <summary>
    /// メールアドレス文字列の分割・結合・検証. Addresses are joined with ';', the separator the agent splits
    /// its mail addresses on.
    /// </summary>
    public static class MailAddressUtility
    {
        /// <summary>
        /// Splits at ';' and ',' into trimmed, non-empty entries.
        /// </summary>
        public static List<string> Split(string input)
        {
            return (input ?? string.Empty).Split(';', ',').Select(x => x.Trim()).Where(x => x.Length != 0).ToList();
        }

        public static string Concatnate(List<string> addressList)
        {
            return string.Join(";", addressList);
        }

        /// <summary>
        /// "Name &lt;a@example.com&gt;" gives "a@example.com"; text that is no address is returned unchanged.
        /// </summary>
        public static string RemoveDisplayName(string address)
        {
            try
            {
                return new MailAddress(address).Address;
            }
            catch (FormatException)
            {
                return address;
            }
            catch (ArgumentException)
            {
                // an empty entry, e.g. after a trailing ';'
                return address;
            }
        }

        public static List<string> RemoveDisplayName(List<string> addressList)
        {
            return addressList.Select(x => RemoveDisplayName(x)).ToList();
        }

        /// <summary>
        /// True for a plain address without display name.
        /// </summary>
        public static bool IsValidEmail(string address)
        {
            try
            {
                return new MailAddress(address).Address == address;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
