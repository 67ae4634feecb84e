using System;
using System.Runtime.Serialization;
 
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception
{
    /// <summary>
    /// Exception class for mivolixHello API.
    /// </summary>
    [Serializable]
    public class MivolixHelloApiNotSupportedException : MivolixHelloApiException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MivolixHelloApiNotSupportedException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        public MivolixHelloApiNotSupportedException(string message)
        : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="innerException">innerException</param>
        public MivolixHelloApiNotSupportedException(string message, System.Exception innerException)
        : base(message, innerException)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected MivolixHelloApiNotSupportedException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        {
        }
    }
}
