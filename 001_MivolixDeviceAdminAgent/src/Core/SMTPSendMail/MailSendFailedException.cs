using System;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail
{
    /// <summary>
    /// In Changed transmission of e-mail ends in failure exception.
    /// </summary>
    [Serializable]
    class MailSendFailedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the MailSendFailedException class.
        /// </summary>
        public MailSendFailedException()
            : base("transmission of e-mail is failed.")
        {
        }

        /// <summary>
        ///  Initializes a new instance of the MailSendFailedException class using the specified message strings.
        /// </summary>
        /// <param name="message">A message explaining the reason for the exception.</param>
        public MailSendFailedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the MailSendFailedException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">A message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public MailSendFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the MailSendFailedException class from serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected MailSendFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
