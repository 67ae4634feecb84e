using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel.Configuration;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.ServiceCore;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace Mivolix.DeviceAdmin.Agent
{
    /// <summary>
    /// The agent's service: prepares the DB and the option settings, then runs the always-running
    /// workers (REST services, scheduler, alert watcher, service monitor) until it is stopped.
    /// </summary>
    public class AgentService : ServiceBase
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private SystemEventsHookHiddenForm hiddenForm;

        public AgentService()
        {
            this.ServiceName = ServiceMonitor.AgentServiceName;
        }

        protected override void OnStart(string[] args)
        {
            log4net.Config.XmlConfigurator.Configure();
            logger.InfoFormat("{0} Start...", this.ServiceName);

            ThreadPoolUtility.SetMinWorkerThread(ConfigurationUtility.GetThreadPoolMinWorkerThread());
            JobController.GetInstance().MaxWorkerCount = ConfigurationUtility.GetJobControllerMaxWorkerCount();
            JobController.GetInstance().TimeSpanForHistoryOfShrink = ConfigurationUtility.GetJobControllerTimeSpanForHistoryOfShrink();

            DBValidator.Validate();
            AppSettingAccessor.GetInstance().Load();

            // The monitor watches its peer service through the "AliveMonitorClient" endpoint; with
            // no such endpoint configured there is no peer, and the monitor stays off.
            var serviceMonitor = new ServiceMonitor() { Disabled = !HasClientEndpoint(ServiceMonitor.EndPointConfigurationName) };
            serviceMonitor.Client.TargetServiceName = ServiceMonitor.MonitorServiceName;
            serviceMonitor.Client.DoWakeup = WindowsServiceUtility.StartLocalService;

            AlwaysWorkerController.Create(new IAlwaysWorkable[]
            {
                new Dispatcher(),
                new Scheduler() { Disabled = File.Exists(ConfigurationUtility.GetFilePathForDisabledScheduler()) },
                new AlertWatcher() { Disabled = File.Exists(ConfigurationUtility.GetFilePathForDisabledAlertWatcher()) },
                serviceMonitor,     // 監視対象のサービスより後に立ち上げる
            }).Start();

            // The power events reach the hidden form through a Windows message loop; elsewhere
            // there is none, and the power state stays as it starts.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                var formThread = new Thread(() =>
                {
                    this.hiddenForm = new SystemEventsHookHiddenForm();
                    Application.Run(this.hiddenForm);
                });
                formThread.SetApartmentState(ApartmentState.STA);
                formThread.IsBackground = true;
                formThread.Start();
            }
        }

        protected override void OnStop()
        {
            AlwaysWorkerController.GetInstance().Stop();
            JobController.GetInstance().StopAll();

            if (this.hiddenForm != null)
            {
                this.hiddenForm.Invoke(new Action(this.hiddenForm.Close));
                this.hiddenForm = null;
            }
            logger.InfoFormat("{0} Stop.", this.ServiceName);
        }

        private static bool HasClientEndpoint(string name)
        {
            var client = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
            return client != null && client.Endpoints.Cast<ChannelEndpointElement>().Any(e => e.Name == name);
        }
    }
}
