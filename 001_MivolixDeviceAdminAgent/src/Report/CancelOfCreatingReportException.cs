using System;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    /// exception class for indicating the cancel of creating report
    /// </summary>
    public class CancelOfCreatingReportException : Exception
    {
        /// <summary>
        /// constructor
        /// </summary>
        public CancelOfCreatingReportException()
            : base()
        {
        }
        
        /// <summary>
        /// constructor with message
        /// </summary>
        /// <param name="message">message</param>
        public CancelOfCreatingReportException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// constructor with message and inner exception
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="innerException">inner exception</param>
        public CancelOfCreatingReportException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
