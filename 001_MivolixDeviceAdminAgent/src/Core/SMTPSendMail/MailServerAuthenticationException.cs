/*
 * Exception type for a failed SMTP server login, with the usual four constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail {
	[Serializable]
	internal class MailServerAuthenticationException : Exception {
		/// <summary>
		/// With no message given, falls back to fixed text about SMTP authentication failing.
		/// </summary>
		public MailServerAuthenticationException() : base("smtp server authentication failed.") {
		}

		public MailServerAuthenticationException(string message) : base(message) {
		}

		public MailServerAuthenticationException(string message, Exception innerException) : base(message, innerException) {
		}

		/// <summary>
		/// Restores the exception from serialized data, matching the Serializable attribute.
		/// </summary>
		protected MailServerAuthenticationException(SerializationInfo info, StreamingContext context) : base(info, context) {
		}
	}
}
