using System;
using System.Runtime.Serialization;
 
namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception
{
    /// <summary>
    /// Exception class for section parsing
    /// </summary>
    [Serializable]
    public class MivolixHelloSectionParsingException : MivolixHelloApiException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MivolixHelloSectionParsingException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        public MivolixHelloSectionParsingException(string message)
        : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="innerException">innerException</param>
        public MivolixHelloSectionParsingException(string message, System.Exception innerException)
        : base(message, innerException)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected MivolixHelloSectionParsingException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        {
        }


    }
}
