/*
 * Runs a background loop that waits 30 seconds, then repeatedly fetches the alert-watch job
 * parameter, hands it to every alert worker from the repository, and waits for a configurable
 * interval. The interval is read from the data gateway only when a flag marks it stale. The
 * settings-changed handler sets that flag from another thread. Start and Stop share the
 * cancellation source and task, so Stop is what ends a loop begun by Start.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using log4net;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Services;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace Mivolix.DeviceAdmin.Agent.ServiceCore {
    public sealed class AlertWatcher : IAlwaysWorkable {
        public AlertWatcher() {
			Disabled = false;
			DAO = new ConcreteDataGateway();
        }

        public bool Disabled { get; set; }
        public IDataGateway DAO { get; set; }

        private bool IsInvalidSleepTimeout {
            get { return isInvalidSleepTimeout.Value; }
            set { isInvalidSleepTimeout.Value = value; }
        }
        /// <summary>
        /// Starts true so the first loop pass loads the interval. It is written by the event
        /// handler and read by the worker thread, so it sits behind a synchronized wrapper.
        /// </summary>
        private SynchronizedObject<bool> isInvalidSleepTimeout = new SynchronizedObject<bool>() { Value = true };

        private int SleepTimeoutMilliseconds { get; set; }
        private CancellationTokenSource CancelSource { get; set; }
        private Task Worker { get; set; }

        public void Start() {
            if (Disabled) { return; }
			// Removing before adding keeps a single subscription when Start is called again, so
			// the handler never runs twice per event.
			EventMediator.GetInstance().AppSettingsChanged -= HandleAppSettingsChanged;
			EventMediator.GetInstance().AppSettingsChanged += HandleAppSettingsChanged;

			// Captured by both the cancel callback and the loop, so cancelling the token also
			// cancels the parameter the current pass holds. Before the first pass it is null and
			// the callback does nothing.
			JobParameter jobParameter = null;
			CancelSource = new CancellationTokenSource();
            var token = CancelSource.Token;
            token.Register(() => {
                if (jobParameter != null) { jobParameter.Cancel(false); }
            });
            
            Worker = Task.Factory.StartNew( () => {
                // This is a plain sleep that ignores the token, so a Stop during the first 30
                // seconds blocks until it ends.
                Thread.Sleep( 30 * 1000 );
                logger.DebugFormat("{0} Loop Start...", GetType().Name);
                var suppresser = new ErrorLogSuppresser() {
                    SuppressTime = TimeSpan.FromSeconds( ConfigurationUtility.GetErrorSuppressSeconds() ),
                };
                while (!token.IsCancellationRequested) {
                    logger.DebugFormat("{0} Work.", GetType().Name);
                    try {
                        // If the gateway throws here, the flag stays set and the wait uses the old
                        // interval, which is 0 before any successful read. The read is then tried
                        // again on the next pass.
                        if (IsInvalidSleepTimeout) {
                            var newvalue = DAO.AlertWatchIntervalMilliseconds;
                            logger.DebugFormat( "{0} TimeoutChanged {1}->{2}.", GetType().Name, SleepTimeoutMilliseconds, newvalue );
                            SleepTimeoutMilliseconds = newvalue;
                            IsInvalidSleepTimeout = false;
                        }

                        jobParameter = AlertWatchParameter.GetParameter(JobTypes.AlertWatch);
                        foreach (var worker in JobWorkerRepository.GetInstance().GetAlertWorkers())
                        {
                            worker.DoWork(jobParameter);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and stored only when the suppresser does not
                        // filter it.
                        if (!suppresser.IsSuppress(ex)) {
                            suppresser.LastException = ex;
                            ErrorLogHelper.GetInstance().WriteEntry( ex.ToString(), EventLogEntryType.Error );
                        }
                    }
                    // Waiting on the token's handle rather than sleeping lets Stop end the wait at
                    // once, after which the loop condition exits.
                    token.WaitHandle.WaitOne( SleepTimeoutMilliseconds );
                }
                logger.DebugFormat("{0} Loop End.", GetType().Name);
            }, token);
            logger.DebugFormat("{0} Start...", GetType().Name);
        }

        public void Stop() {
            if (Disabled) { return; }
            // The order is cancel, wait for the loop, then dispose, so the token is not disposed
            // while the worker still uses it. The null checks let Stop run before Start or twice.
            // If Disabled is set after Start, Stop returns without ending the loop.
            if (CancelSource != null) { CancelSource.Cancel(); }
            if (Worker != null) { Task.WaitAll( Worker ); }
			if (Worker != null) { Worker.Dispose(); Worker = null; }
			if (CancelSource != null) { CancelSource.Dispose(); CancelSource = null; }
            logger.DebugFormat("{0} Stop.", GetType().Name);
        }

		private void HandleAppSettingsChanged(object sender, EventArgs e) {
            IsInvalidSleepTimeout = true; 	// 任意の値に切り替わるように設定変更イベントが発生しても即時更新せず、処理実行直前に更新する
		}

		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
	}
}
