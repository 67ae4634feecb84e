using System;
using System.Runtime.Serialization;
 
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception
{
    /// <summary>
    /// Exception class for PrintAdmin MSMQ
    /// </summary>
    [Serializable]
    public class PrintAdminMsmqException : MivolixHelloApiException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PrintAdminMsmqException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        public PrintAdminMsmqException(string message)
        : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="innerException">innerException</param>
        public PrintAdminMsmqException(string message, System.Exception innerException)
        : base(message, innerException)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected PrintAdminMsmqException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        {
        }
    }
}
