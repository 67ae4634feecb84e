using ElnoVan.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace ElnoVan.Data
{
    /// <summary>
    /// メール送信履歴: the addresses alert and report mails were sent to, newest first, kept in the user's
    /// application-data folder beside the client's Options.xml.
    /// </summary>
    public class MailHistoryData : ObservableCollection<string>
    {
        static readonly string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Mivolix", "Mivolix Device Admin", "MailHistory.txt");

        public MailHistoryData()
        {
            if (File.Exists(FilePath))
            {
                foreach (string address in File.ReadAllLines(FilePath))
                {
                    Add(address);
                }
            }
        }

        /// <summary>
        /// Adds the ';'-separated addresses without display names.
        /// </summary>
        public void AddNewAddress(string addresses, bool save)
        {
            AddNewAddress(MailAddressUtility.RemoveDisplayName(MailAddressUtility.Split(addresses)), save);
        }

        /// <summary>
        /// Puts each address at the top (an address already in the history moves there); save writes the history file.
        /// </summary>
        public void AddNewAddress(IEnumerable<string> addresses, bool save)
        {
            foreach (string address in addresses.Where(x => x.Length != 0))
            {
                Remove(address);
                Insert(0, address);
            }

            if (save)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllLines(FilePath, this);
            }
        }
    }
}
