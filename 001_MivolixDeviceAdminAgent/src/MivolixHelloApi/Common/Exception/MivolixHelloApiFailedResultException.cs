using System;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception
{
    /// <summary>
    /// Exception class for mivolixHello API.
    /// </summary>
    [Serializable]
    public class MivolixHelloApiFailedResultException : MivolixHelloApiException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MivolixHelloApiFailedResultException()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        public MivolixHelloApiFailedResultException(string message)
        : base(message)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="innerException">innerException</param>
        public MivolixHelloApiFailedResultException(string message, System.Exception innerException)
        : base(message, innerException)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected MivolixHelloApiFailedResultException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        {
        }

        /// <summary>
        /// Error response contents
        /// </summary>
        public MivolixHelloApiErrorContents Response { get; set; }

        /// <summary>
        /// Message
        /// </summary>
        public override string Message
        {
            // Returns GetMessageString, which always returns an empty string. The text given to a
            // constructor is therefore not reported through this property.
            get { return this.GetMessageString(); }
        }

        /// <summary>
        /// Gets message resource ID.
        /// </summary>
        /// <returns>Error message resource Id</returns>
        public string GetMessageResourceId()
        {
            // No constructor sets Response. It must be assigned before this call, or a
            // NullReferenceException is thrown.
            return this.Response.GetMessageResourceId();
        }

        /// <summary>
        /// Gets the message string.
        /// </summary>
        /// <returns>Message string</returns>
        public string GetMessageString()
        {
            return String.Empty;
        }

        /// <summary>
        /// Sets the serialization data including the response.
        /// </summary>
        /// <param name="info">SerializationInfo </param>
        /// <param name="context">StreamingContext</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            if (info != null)
            {
                // Stores the error contents under the name "Response", next to the base exception
                // fields written above. The formatter can write it because
                // MivolixHelloApiErrorContents is marked Serializable.
                info.AddValue("Response", this.Response);
            }
        }
    }
}
