using System;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception
{
    /// <summary>
    /// Exception class for settings not need reset
    /// </summary>
    [Serializable]
    public class NotNeedResetSettingsException : MivolixHelloApiException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NotNeedResetSettingsException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        public NotNeedResetSettingsException(string message)
        : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="innerException">innerException</param>
        public NotNeedResetSettingsException(string message, System.Exception innerException)
        : base(message, innerException)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected NotNeedResetSettingsException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        {
        }
    }
}
