using System;
using System.Collections.Generic;
using System.Linq;

using Mivolix.EDAdmin.ComLib.Dto.Report;

namespace ElnoVan.Data
{
    /// <summary>
    /// E-mail delivery of a scheduled report: on/off, addresses and subject.
    /// Addresses travel as one string separated by ';' (the agent splits the report mail address at ';').
    /// </summary>
    public class EmailData
    {
        public EmailData()
        {
            IsEnabled = false;
            Senders = new List<string>();
            Subject = string.Empty;
        }

        public EmailData(EmailData data)
        {
            IsEnabled = data.IsEnabled;
            Senders = new List<string>(data.Senders);
            Subject = data.Subject;
        }

        public EmailData(Schedule schedule)
        {
            IsEnabled = schedule.NotifyType == (int)NotifyTypes.SendEMail;
            Senders = new List<string>();
            Subject = string.Empty;
            if (schedule.Mail != null)
            {
                SetSendersList(schedule.Mail.Address);
                Subject = schedule.Mail.Subject ?? string.Empty;
            }
        }

        public bool IsEnabled { get; set; }

        public List<string> Senders { get; set; }

        public string Subject { get; set; }

        public string SendersString
        {
            get { return GetSendersListString(); }
        }

        public string GetSendersListString()
        {
            return string.Join(";", Senders);
        }

        public void SetSendersList(string senders)
        {
            Senders = (senders ?? string.Empty).Split(';').Select(s => s.Trim()).Where(s => s.Length != 0).ToList();
        }

        /// <summary>
        /// The notify type by its name; the display texts are not in the repository.
        /// </summary>
        public string GetNotifyTypeString()
        {
            return (IsEnabled ? NotifyTypes.SendEMail : NotifyTypes.SendNotify).ToString();
        }
    }
}
