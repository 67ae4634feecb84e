/*
 * Hosts a set of WCF service classes together. Create stores the service types, Open builds and
 * starts one ServiceHost per type, and Close shuts down and disposes each host. The host list is
 * filled only in Open, so Close before Open has nothing to act on. Before each host opens,
 * service-behavior attributes declared on its service class are copied into the host description.
 * With debug logging on, each listening address is logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Reflection;
using Mivolix.DeviceAdmin.Agent.Utils;
using log4net;

namespace Mivolix.DeviceAdmin.Agent.Plugin.AggregationService
{
    internal sealed class AggregationServiceController
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// サービス型
        /// </summary>
        private Type[] serviceTypes;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="types">指定のサービス</param>
        /// <returns>初期化したコントローラ</returns>
        public static AggregationServiceController Create(params Type[] types)
        {
            ArgumentChecker.ThrowIfNull(types, "types");

            AggregationServiceController instance = new AggregationServiceController();
            // The caller's array is stored as given, not copied, so later changes to it affect
            // which hosts the next Open creates.
            instance.serviceTypes = types;

            return instance;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private AggregationServiceController()
        {
        }

        /// <summary>
        /// ホストのリスト
        /// </summary>
        private readonly IList<ServiceHost> services = new List<ServiceHost>();

        /// <summary>
        /// 開始
        /// </summary>
        public void Open()
        {
            // Clearing first means a repeated Open builds a fresh host list instead of appending
            // to the earlier one.
            services.Clear();
            Array.ForEach(serviceTypes, t => services.Add(new ServiceHost(t)));
            foreach (var service in services)
            {
                // Mono does not apply IServiceBehavior attributes of the service class by itself.
                foreach (var behavior in service.Description.ServiceType.GetCustomAttributes(true).OfType<IServiceBehavior>())
                {
                    // The behavior collection is keyed by type and rejects a second entry of the
                    // same type, so an attribute is added only when no behavior of its type is
                    // registered yet.
                    if (!service.Description.Behaviors.Contains(behavior.GetType()))
                    {
                        service.Description.Behaviors.Add(behavior);
                    }
                }

                service.Open();

                if (logger.IsDebugEnabled)
                {
                    // The listen addresses are read after Open, once the channel dispatchers have
                    // been built.
                    foreach (var cd in service.ChannelDispatchers)
                    {
                        logger.DebugFormat("Listen :{0}", cd.Listener.Uri.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 終了
        /// </summary>
        public void Close()
        {

            foreach (var service in services)
            {
                // Exceptions from Close are swallowed so that one failing host does not stop the
                // remaining hosts from being disposed.
                try
                {
                    service.Close();
                }
                catch
                {
                }
                finally
                {
                    if (service != null)
                    {
                        ((IDisposable)service).Dispose();
                    }
                }
            }
        }
    }
}
