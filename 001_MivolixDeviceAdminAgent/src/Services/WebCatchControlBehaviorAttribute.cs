/*
 * Adds no-cache headers to HTTP replies from a WCF service host. As a service behavior it runs
 * once when the host opens and registers itself as a message inspector on every endpoint of each
 * channel dispatcher. Then, for every reply, BeforeSendReply adds the headers when NoCache is set,
 * reusing the reply's existing HTTP response property if there is one. Nothing is done with
 * incoming requests.
 */
using System;
using System.Collections.ObjectModel;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// With NoCache set, every reply carries headers that keep clients and proxies from caching it.
    /// Mono ignores this attribute on the service class, so AggregationServiceController adds it to
    /// the host's behaviors.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WebCatchControlBehaviorAttribute : Attribute, IServiceBehavior, IDispatchMessageInspector
    {
        /// <summary>キャッシュ禁止</summary>
        public bool NoCache { get; set; }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // Dispatchers of other types are skipped, since only ChannelDispatcher exposes
            // endpoints.
            foreach (ChannelDispatcherBase dispatcher in serviceHostBase.ChannelDispatchers)
            {
                var channelDispatcher = dispatcher as ChannelDispatcher;
                if (channelDispatcher == null)
                {
                    continue;
                }
                foreach (EndpointDispatcher endpoint in channelDispatcher.Endpoints)
                {
                    // The same attribute instance serves every endpoint, so its NoCache value
                    // applies to all of them.
                    endpoint.DispatchRuntime.MessageInspectors.Add(this);
                }
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            // Returns no correlation state; BeforeSendReply does not use its correlation state
            // argument.
            return null;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            if (!NoCache || reply == null)
            {
                return;
            }

            object property;
            HttpResponseMessageProperty response;
            // An existing property is reused so that the status and headers already set on it are
            // kept.
            if (reply.Properties.TryGetValue(HttpResponseMessageProperty.Name, out property))
            {
                response = (HttpResponseMessageProperty)property;
            }
            else
            {
                response = new HttpResponseMessageProperty();
                reply.Properties.Add(HttpResponseMessageProperty.Name, response);
            }
            response.Headers[HttpResponseHeader.CacheControl] = "no-cache, no-store";
            response.Headers[HttpResponseHeader.Pragma] = "no-cache";
            // "-1" is not a valid date, and HTTP treats an invalid Expires value as already
            // expired.
            response.Headers[HttpResponseHeader.Expires] = "-1";
        }
    }
}
