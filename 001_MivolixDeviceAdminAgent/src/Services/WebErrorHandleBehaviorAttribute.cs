/*
 * Registered as a service behavior, ApplyDispatchBehavior adds this one instance as the error
 * handler of every ChannelDispatcher on the host. WCF then calls HandleError to log a failure and
 * ProvideFault to build the JSON reply. Both methods unwrap the exception first, so they test the
 * operation's own exception rather than its wrapper.
 */
using System;
using System.Collections.ObjectModel;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using log4net;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// Turns a ServiceFaultException into its DTO as the JSON reply with the exception's HTTP status;
    /// any other exception becomes a 500 reply with an empty JSON object. Mono ignores this attribute on the service
    /// class, so AggregationServiceController adds it to the host's behaviors.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WebErrorHandleBehaviorAttribute : Attribute, IServiceBehavior, IErrorHandler
    {
        /// <summary>
        /// The logger is named after the declaring type, WebErrorHandleBehaviorAttribute.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase dispatcher in serviceHostBase.ChannelDispatchers)
            {
                // Only a ChannelDispatcher has an ErrorHandlers collection, so other
                // ChannelDispatcherBase kinds are skipped. The same instance is shared by all
                // dispatchers, which works because it keeps no instance fields.
                var channelDispatcher = dispatcher as ChannelDispatcher;
                if (channelDispatcher != null)
                {
                    channelDispatcher.ErrorHandlers.Add(this);
                }
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public bool HandleError(Exception error)
        {
            // A ServiceFaultException is an expected reply, so only other failures are logged,
            // with the exception as WCF passed it. Returning true tells WCF the error is handled,
            // so the session is not aborted.
            if (!(Unwrap(error) is ServiceFaultException))
            {
                logger.Error("Service error", error);
            }
            return true;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            var serviceFault = Unwrap(error) as ServiceFaultException;
            var status = HttpStatusCode.InternalServerError;
            object detail = new object();
            // A ServiceFaultException whose Detail is null falls back to a 500 reply with {} and
            // its StatusCode is ignored.
            if (serviceFault != null && serviceFault.Detail != null)
            {
                status = serviceFault.StatusCode;
                detail = serviceFault.Detail;
            }
            // The serializer is built for the runtime type of detail, so a derived DTO is written
            // with its own members, while the bare object serializes as {}.
            fault = Message.CreateMessage(version, null, detail, new DataContractJsonSerializer(detail.GetType()));
            // Without this property the web encoder would write the body as XML rather than JSON.
            fault.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Json));

            var response = new HttpResponseMessageProperty { StatusCode = status };
            response.Headers[HttpResponseHeader.ContentType] = "application/json; charset=utf-8";
            // The indexer replaces any response property already on the message, where Add would
            // throw on a duplicate key.
            fault.Properties[HttpResponseMessageProperty.Name] = response;
        }

        /// <summary>
        /// Mono hands the handler the operation's exception wrapped in a TargetInvocationException.
        /// </summary>
        private static Exception Unwrap(Exception error)
        {
            // Only one level is unwrapped; a TargetInvocationException with no inner exception is
            // returned as it is.
            return error is TargetInvocationException && error.InnerException != null ? error.InnerException : error;
        }
    }
}
