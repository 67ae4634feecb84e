/*
 * Signals that an attached file's size is too large, offering the standard exception constructors
 * plus deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    [Serializable]
    internal class AttachmentFileSizeOverException : Exception
    {
        /// <summary>
        /// The parameterless form supplies a fixed default message, so callers need not write one.
        /// </summary>
        public AttachmentFileSizeOverException() : base("size of the attached file is too big.")
        {
        }

        public AttachmentFileSizeOverException(string message) : base(message)
        {
        }

        public AttachmentFileSizeOverException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data by deferring entirely to the base class.
        /// </summary>
        protected AttachmentFileSizeOverException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
