/*
 * Marks a send that reached some receivers but not all. When it wraps a
 * SmtpFailedRecipientsException, its text also lists each failed recipient's error beneath the
 * usual exception text.
 */
using System;
using System.Net.Mail;
using System.Runtime.Serialization;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail
{
    [Serializable]
    class MailSendSomeFailedException : MailSendFailedException
    {
        public MailSendSomeFailedException()
            : base("some transmission of e-mail failed.")
        {
        }

        public MailSendSomeFailedException(string message)
            : base(message)
        {
        }

        public MailSendSomeFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Constructor in serialize .NET.
        /// </summary>
        /// <param name="info">Information structure at Serialize.</param>
        /// <param name="context">Context structure at Serialize.</param>
        protected MailSendSomeFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Without a wrapped SmtpFailedRecipientsException the base text comes back unchanged.
        /// Otherwise each inner failure adds one indented line between two dashed rules: for
        /// example, two failures give the base text, a rule, two lines of the form '    ---&gt;
        /// TypeName: message', and a closing rule.
        /// </summary>
        public override string ToString()
        {
            SmtpFailedRecipientsException inner = InnerException as SmtpFailedRecipientsException;
            if (inner == null)
            {
                return base.ToString();
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(base.ToString());
            sb.AppendLine("----------------------------------------");
            foreach (var fr in inner.InnerExceptions)
            {
                sb.AppendFormat("    ---> {0}: {1}", new object[] { fr.GetType().ToString(), fr.Message });
                sb.AppendLine();
            }
            sb.AppendLine("----------------------------------------");

            return sb.ToString();
        }
    }
}
