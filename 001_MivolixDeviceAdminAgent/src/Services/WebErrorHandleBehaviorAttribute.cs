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
    /// any other exception becomes an empty 500 reply. Mono ignores this attribute on the service
    /// class, so AggregationServiceController adds it to the host's behaviors.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WebErrorHandleBehaviorAttribute : Attribute, IServiceBehavior, IErrorHandler
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase dispatcher in serviceHostBase.ChannelDispatchers)
            {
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
            if (!(error is ServiceFaultException))
            {
                logger.Error("Service error", error);
            }
            return true;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            var serviceFault = error as ServiceFaultException;
            var status = HttpStatusCode.InternalServerError;
            if (serviceFault != null && serviceFault.Detail != null)
            {
                status = serviceFault.StatusCode;
                fault = Message.CreateMessage(version, null, serviceFault.Detail, new DataContractJsonSerializer(serviceFault.Detail.GetType()));
                fault.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Json));
            }
            else
            {
                fault = Message.CreateMessage(version, null);
            }

            var response = new HttpResponseMessageProperty { StatusCode = status };
            response.Headers[HttpResponseHeader.ContentType] = "application/json; charset=utf-8";
            fault.Properties[HttpResponseMessageProperty.Name] = response;
        }
    }
}
