using System;
using System.Net;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// Fault thrown by ServiceHelper in place of WebFaultException&lt;T&gt;, which Mono does not have.
    /// WebErrorHandleBehaviorAttribute writes Detail as the JSON reply with StatusCode.
    /// </summary>
    public class ServiceFaultException : Exception
    {
        public ServiceFaultException(object detail, HttpStatusCode statusCode)
            : base(statusCode.ToString())
        {
            Detail = detail;
            StatusCode = statusCode;
        }

        /// <summary>返却するDTO</summary>
        public object Detail { get; private set; }

        /// <summary>HTTPステータス</summary>
        public HttpStatusCode StatusCode { get; private set; }
    }

    /// <summary>
    /// Typed form, thrown as ServiceHelper threw WebFaultException&lt;T&gt;.
    /// </summary>
    public class ServiceFaultException<T> : ServiceFaultException
    {
        public ServiceFaultException(T detail, HttpStatusCode statusCode)
            : base(detail, statusCode)
        {
        }
    }
}
