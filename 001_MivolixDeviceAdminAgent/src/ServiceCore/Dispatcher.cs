/*
 * Wraps an aggregation service controller built for a fixed list of service types, opening it on
 * Start and closing it on Stop. When Disabled is set, both calls return without touching the
 * controller.
 */
using System;
using System.Reflection;
using log4net;
using Mivolix.DeviceAdmin.Agent.Plugin.AggregationService;
using Mivolix.DeviceAdmin.Agent.Services;

namespace Mivolix.DeviceAdmin.Agent.ServiceCore {
    public sealed class Dispatcher : IAlwaysWorkable {
        public Dispatcher() {
			Disabled = false;
			this.Controller = AggregationServiceController.Create(new Type[] {
				typeof(DeviceService),
				typeof(AppSettingService),
				typeof(GroupService),
				typeof(ConfigurationService),
				typeof(AlertService),
				typeof(DataCollectService),
				typeof(ReportService),
				typeof(FirmwareService),
				typeof(PollingService),
				typeof(GdprService),
			});
        }

		/// <summary>
		/// Read at call time, so setting it after Start makes Stop return without closing the
		/// controller.
		/// </summary>
		public bool Disabled { get; set; }

        private AggregationServiceController Controller { get; set; }

		public void Start() {
			if (Disabled) { return; }
			this.Controller.Open();
			logger.DebugFormat("{0} Start...", GetType().Name);
		}

		public void Stop() {
			if (Disabled) { return; }
			this.Controller.Close();
			logger.DebugFormat("{0} Stop.", GetType().Name);
		}

		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
	}
}
