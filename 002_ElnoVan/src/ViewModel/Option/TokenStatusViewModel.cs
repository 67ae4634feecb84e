using System;
using System.Collections.Generic;
using System.Timers;
using Mivolix.EDAdmin.ComLib.Dto.Base;
using ElnoVan.Common;
using ElnoVan.Properties;
using ElnoVan.View;

namespace ElnoVan.ViewModel.Option
{
    /// <summary>
    /// Token status view model.
    /// </summary>
    public class TokenStatusViewModel : ViewModelBase
    {
        /// <summary>
        /// Timer Interval [msec]
        /// </summary>
        private const int TIMER_INTERVAL = 60000;
        /// <summary>
        /// Object for exclusive control.
        /// </summary>
        private static Object m_SyncRoot = new Object();
        /// <summary>
        /// Key is token status value (0:None, 1:Notice, 2:Expired).
        /// Value is display text.
        /// </summary>
        public static Dictionary<int, string> tokenStatus = new Dictionary<int, string> { { 0, "" }, { 1, Resources.Index2905 + Resources.Index2906 }, { 2, Resources.Index2904 + Resources.Index2906 } };
        /// <summary>
        /// Bind data manager.
        /// </summary>
        private BindDataManager m_BindDataManager;
        /// <summary>
        /// Main window view.
        /// </summary>
        private MainWindow m_View;
        /// <summary>
        /// Token status timer.
        /// </summary>
        private System.Timers.Timer m_TokenStatusTimer;
        /// <summary>
        /// Instance lock.
        /// </summary>
        private static volatile TokenStatusViewModel m_Instance;
        /// <summary>
        /// Whether the client is being executed
        /// </summary>
        private bool m_IsExecutedClient = false;
        /// <summary>
        /// Token status action method.
        /// </summary>
        private Action m_TokenStatusAction;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">Main window view.</param>
        private TokenStatusViewModel(MainWindow view)
        {
            m_View = view;

            m_BindDataManager = BindDataManager.Instance;

            // Runs on a background thread. It returns without changing the status when the token
            // query reports a nonzero result.
            m_TokenStatusAction = () =>
            {
                string digicertTicketExpTime = "";
                int digicertTicketStatus = 0;
                var smtpSetting = OptionSettings.GetInstance().SMTPSetting;
                ElnoVan.Common.EDAComClient comClient;
                comClient = ElnoVan.Common.EDAComClient.GetInstance();
                // With no client the expiry string stays empty; its conversion then goes into the
                // catch below and the status is left as is.
                if (comClient != null)
                {
                    int ret;
                    string message = "";
                    if ((int)comClient.GetTokenInfo(out ret, out message, out digicertTicketExpTime, out digicertTicketStatus) != 0)
                    {
                        return;
                    }
                }

                try
                {
                    // An expired token is final, so the timer is stopped and no further checks
                    // run. Otherwise only status 1 updates the text; status 0 never clears an
                    // earlier notice.
                    if (ServiceConvert.ConvertUtcStrToDateTime(digicertTicketExpTime).ToUniversalTime() < DateTime.UtcNow)
                    {
                        m_BindDataManager.SetTokenStatusText(2);
                        StopTokenStatusTimer();
                    }
                    else if (digicertTicketStatus == 1)
                    {
                        m_BindDataManager.SetTokenStatusText(1);
                    }
                }
                catch
                {
                }
            };

        }

        /// <summary>
        /// Returns the locking object and, if necessary, creates an instance.
        /// </summary>
        /// <param name="view">Main window view.</param>
        /// <returns>Window lock instance.</returns>
        public static TokenStatusViewModel GetInstance(MainWindow view)
        {
            // Double-checked locking on the volatile field. The view passed on later calls is
            // ignored once the instance exists.
            if (m_Instance == null)
            {
                lock (m_SyncRoot)
                {
                    if (m_Instance == null)
                    {
                        m_Instance = new TokenStatusViewModel(view);
                    }
                }
            }
            return m_Instance;
        }

        /// <summary>
        /// Gets a value indicating whether the process is being executed.
        /// </summary>
        /// <value>True if being executed.</value>
        public bool IsExecuting
        {
            get
            {
                // Running means the timer object exists; StopTokenStatusTimer nulls it, which is
                // what makes this false.
                if (m_TokenStatusTimer == null)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Start timer.
        /// </summary>
        /// <returns>True if the process is successful.</returns>
        public bool StartTokenStatusTimer()
        {
            // Returns false instead of creating a second timer while one is active.
            if (m_TokenStatusTimer != null)
            {
                return false;
            }

            m_TokenStatusTimer = new System.Timers.Timer();
            // One check every 60000 ms, that is once a minute.
            m_TokenStatusTimer.Interval = TIMER_INTERVAL;
            m_TokenStatusTimer.AutoReset = true;
            m_TokenStatusTimer.Elapsed += new ElapsedEventHandler(TokenStatusTimer_Elapsed);

            m_TokenStatusTimer.Start();

            return true;
        }

        /// <summary>
        /// Stop timer.
        /// </summary>
        public void StopTokenStatusTimer()
        {
            if (m_TokenStatusTimer != null)
            {
                m_TokenStatusTimer.Stop();
                // Detach before Dispose so a tick already queued cannot call the handler on a
                // disposed timer.
                m_TokenStatusTimer.Elapsed -= new ElapsedEventHandler(TokenStatusTimer_Elapsed);
                m_TokenStatusTimer.Dispose();
                m_TokenStatusTimer = null;
            }
        }

        /// <summary>
        /// Periodic check thread.
        /// </summary>
        /// <param name="sender">Timer instance.</param>
        /// <param name="e">Event information.</param>
        private void TokenStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Pausing during the tick stops overlapping ticks. The action is only queued here, so
            // the restart can come before the check has finished.
            if (m_TokenStatusTimer != null)
            {
                m_TokenStatusTimer.Stop();
            }

            // Begin action.
            BackgroundBeginInvoke(m_TokenStatusAction);

            // Re-checked because the action may have stopped and nulled the timer on expiry.
            if (m_TokenStatusTimer != null)
            {
                m_TokenStatusTimer.Start();
            }

        }
    }
}
