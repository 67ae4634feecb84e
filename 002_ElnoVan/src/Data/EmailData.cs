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

        /// <summary>
        /// The addresses of the text as typed (SetSendersList), trimmed, without empty parts.
        /// </summary>
        public List<string> Senders
        {
            get { return m_SendersText.Split(';').Select(s => s.Trim()).Where(s => s.Length != 0).ToList(); }
            set { m_SendersText = string.Join(";", value); }
        }

        private string m_SendersText = string.Empty;

        public string Subject { get; set; }

        public string SendersString
        {
            get { return GetSendersListString(); }
        }

        /// <summary>
        /// The addresses as typed: the wizard's text box edits this text.
        /// </summary>
        public string GetSendersListString()
        {
            return m_SendersText;
        }

        public void SetSendersList(string senders)
        {
            m_SendersText = senders ?? string.Empty;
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
