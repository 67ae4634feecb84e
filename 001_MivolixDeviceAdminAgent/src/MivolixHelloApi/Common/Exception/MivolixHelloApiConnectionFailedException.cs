/*
 * Defines the connection-failure exception in the MivolixHelloApiException family; each
 * constructor only forwards its arguments to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception
{
    [Serializable]
    public class MivolixHelloApiConnectionFailedException : MivolixHelloApiException
    {
        public MivolixHelloApiConnectionFailedException() { }

        public MivolixHelloApiConnectionFailedException(string message)
            : base(message) { }

        public MivolixHelloApiConnectionFailedException(string message, System.Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// Deserialization constructor for the [Serializable] type; it leaves restoring the message
        /// and inner exception to the base.
        /// </summary>
        protected MivolixHelloApiConnectionFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
