/*
 * Defines the argument-error exception in the MivolixHelloApiException family, so handlers that
 * catch the base type also catch it.
 */
using System;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception
{
    [Serializable]
    public class MivolixHelloApiArgumentException : MivolixHelloApiException
    {
        public MivolixHelloApiArgumentException() { }

        public MivolixHelloApiArgumentException(string message)
            : base(message) { }

        public MivolixHelloApiArgumentException(string message, System.Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// Deserialization constructor that [Serializable] relies on; it hands the stored state
        /// straight to the base class.
        /// </summary>
        protected MivolixHelloApiArgumentException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
