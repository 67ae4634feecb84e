using System;
using System.Runtime.Serialization;
 
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception
{
    /// <summary>
    /// Exception class for mivolixHello API.
    /// </summary>
    [Serializable]
    public class MivolixHelloApiException : System.Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MivolixHelloApiException() 
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        public MivolixHelloApiException(string message)
        : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="innerException">innerException</param>
        public MivolixHelloApiException(string message, System.Exception innerException) 
        : base (message, innerException)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected MivolixHelloApiException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        {
        }
    }
}
