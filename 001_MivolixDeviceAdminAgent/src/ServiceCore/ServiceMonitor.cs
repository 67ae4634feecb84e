/*
 * Keeps a watched service running by pairing a hosted echo endpoint with a polling client. Start
 * reads the client's timeout and interval from configuration, opens the server host and then
 * starts the client's timer; Stop runs the same steps in reverse. On each tick the client sends an
 * EchoBack call through a WCF channel built from the named endpoint configuration. A
 * CommunicationObjectFaultedException makes it call DoWakeup with TargetServiceName, while other
 * failures are only written to the error log.
 */
using Mivolix.DeviceAdmin.Agent.Plugin.AggregationService;
using Mivolix.DeviceAdmin.Agent.Services;
using Mivolix.DeviceAdmin.Agent.Utils;
using log4net;
using System;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using System.Timers;

namespace Mivolix.DeviceAdmin.Agent.ServiceCore
{
    /// <summary>
    /// 他のサービスの監視を行います。
    /// </summary>
    public sealed class ServiceMonitor
        : IAlwaysWorkable
    {
        static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ServiceMonitor()
        {
            this.Disabled = false;
            this.Server = new ServiceMonitorServer();
            this.Client = new ServiceMonitorClient();
        }

        /// <summary>
        /// Start and Stop both return at once while this is true. It should keep the same value
        /// from Start to Stop, or a started monitor is left running.
        /// </summary>
        public bool Disabled { get; set; }

        public void Start()
        {
            if (Disabled)
            {
                return;
            }

            // These are read on every Start, before the client starts, so the timer interval and
            // the per-call timeout take the values configured at that moment.
            this.Client.TimeoutMilliseconds = ConfigurationUtility.GetServiceMonitorTimeoutMilliseconds();
            this.Client.IntervalMilliseconds = ConfigurationUtility.GetServiceMonitorIntervalMilliseconds();

            this.Server.Start();
            this.Client.Start();

            logger.DebugFormat("{0} Start...", GetType().Name);
        }

        public void Stop()
        {
            if (Disabled) { return; }

            // Stops the polling client before closing the host, so no further ticks are aimed at
            // an endpoint that is already closed.
            this.Client.Stop();
            this.Server.Stop();

            logger.DebugFormat("{0} Stop.", GetType().Name);
        }

        /// <summary>
        /// Passed to ChannelFactory as the endpoint configuration name, so it must match a client
        /// endpoint in the application configuration.
        /// </summary>
        public static string EndPointConfigurationName
        {
            get { return "AliveMonitorClient"; }
        }

        public static string AgentServiceName
        {
            get { return "EDAAgent"; }
        }

        public static string MonitorServiceName
        {
            get { return "EDAAgentMonitor"; }
        }

        public ServiceMonitorServer Server { get; private set; }
        public ServiceMonitorClient Client { get; private set; }

        public sealed class ServiceMonitorServer
        {
            public ServiceMonitorServer()
            {
                // 監視対象のサービスより後に立ち上げてください。
                this.Controller = AggregationServiceController
                    .Create(
                        typeof(AliveMonitorService)
                    );
            }

            AggregationServiceController Controller { get; set; }

            public void Start()
            {
                Controller.Open();

                logger.DebugFormat("{0} Start...", GetType().Name);
            }

            public void Stop()
            {
                Controller.Close();

                logger.DebugFormat("{0} Stop.", GetType().Name);
            }
        }

        public sealed class ServiceMonitorClient
        {
            public string TargetServiceName { get; set; }

            public int TimeoutMilliseconds { get; set; }
            public int IntervalMilliseconds { get; set; }

            Action<string> doStartBefore = new Action<string>(s => { });
            /// <summary>監視対象のサービスが立ち上がる前に行う処理です。</summary>
            public Action<string> DoStartBefore
            {
                get { return doStartBefore; }
                set
                {
                    ArgumentChecker.ThrowIfNull(value, "DoStartBefore");
                    doStartBefore = value;
                }
            }

            Action<string> doStopAfter = new Action<string>(s => { });
            /// <summary>監視対象のサービスが終了した後に行う処理です。</summary>
            public Action<string> DoStopAfter
            {
                get { return doStopAfter; }
                set
                {
                    ArgumentChecker.ThrowIfNull(value, "DoStopAfter");
                    doStopAfter = value;
                }
            }

            Action<string> doWakeup = new Action<string>(s => { });
            /// <summary>監視対象のサービスを立ち上げる処理です。</summary>
            public Action<string> DoWakeup
            {
                get { return doWakeup; }
                set
                {
                    ArgumentChecker.ThrowIfNull(value, "DoWakeup");
                    doWakeup = value;
                }
            }

            private Timer MonitorTimer { get; set; }

            public void Start()
            {
                // Runs before the timer exists, once per Start call.
                DoStartBefore(this.TargetServiceName);

                this.MonitorTimer = new Timer();
                // System.Timers.Timer repeats by default and raises Elapsed on thread-pool
                // threads, so a call slower than the interval can overlap the next tick. Interval
                // must be greater than zero, or setting it throws.
                this.MonitorTimer.Interval = this.IntervalMilliseconds;
                this.MonitorTimer.Elapsed += (sender, e) =>
                {
                    logger.DebugFormat("{0} Call...", GetType().Name);

                    try
                    {
                        bool raisedFault = false;
                        
                        try
                        {
                            // A new factory and channel are built on each tick and disposed at the
                            // end of the using block.
                            using (var cf = new ChannelFactory<IAliveMonitorService>(ServiceMonitor.EndPointConfigurationName))
                            {
                                var ch = cf.CreateChannel();
                                (ch as IContextChannel).OperationTimeout = TimeSpan.FromMilliseconds(TimeoutMilliseconds);

                                // The payload is the target name, an underscore and the current
                                // UTC time in sortable format (yyyy-MM-ddTHH:mm:ss). The reply is
                                // only logged, never compared.
                                var sentData = TargetServiceName + "_" + DateTime.UtcNow.ToString("s");

                                // OperationTimeout limits how long this call waits. A timeout
                                // raises a different exception type, which skips the wake-up and
                                // reaches the outer catch.
                                var resp = ch.EchoBack(sentData);

                                logger.DebugFormat("{0} Reply: {1}", GetType().Name, resp);
                            }

                        }
                        catch (CommunicationObjectFaultedException)
                        {
                            raisedFault = true;
                        }

                        // Only CommunicationObjectFaultedException leads to DoWakeup. The flag
                        // keeps the wake-up call outside the inner try, so an exception thrown by
                        // DoWakeup is logged by the outer catch.
                        if (raisedFault)
                        {
                            logger.DebugFormat("{0} wake up! {1}", GetType().Name, TargetServiceName);

                            this.DoWakeup(this.TargetServiceName);

                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any other exception from the tick is written to the error log as an
                        // Error entry instead of leaving the Elapsed handler.
                        ErrorLogHelper.GetInstance()
                            .WriteEntry(ex.ToString(), EventLogEntryType.Error);
                    }
                };
                MonitorTimer.Start();
                logger.DebugFormat("{0} Interval is {1}", GetType().Name, IntervalMilliseconds);

                logger.DebugFormat("{0} Start...", GetType().Name);
            }

            public void Stop()
            {
                // The null check lets Stop run without a prior Start, or twice in a row.
                // DoStopAfter still runs on every call.
                if (this.MonitorTimer != null)
                {
                    this.MonitorTimer.Stop();
                    this.MonitorTimer.Dispose();
                    this.MonitorTimer = null;
                }

                DoStopAfter(this.TargetServiceName);

                logger.DebugFormat("{0} Stop.", GetType().Name);
            }
        }
    }
}
