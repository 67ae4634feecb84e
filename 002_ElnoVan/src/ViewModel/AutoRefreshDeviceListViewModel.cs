/*
 * Single shared instance that owns a System.Timers.Timer and, on each qualifying tick, presses the
 * main window's acquire-all command. In TIMER mode the interval comes from the configured hours
 * and minutes, and every tick refreshes. In DAY mode the timer ticks every 10,000 ms, and a
 * refresh fires only when the current hour and minute match the configured time on an enabled
 * weekday. Tick work runs through BackgroundBeginInvoke. IsTriggered marks a refresh started by
 * this timer until StartAutoRefresh or StopAutoRefresh clears it. StartAutoRefresh refuses while a
 * timer exists, so callers stop before starting again.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using ElnoVan.Common;
using ElnoVan.Properties;
using ElnoVan.View;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// Processing of automatic refreshing of the device list
    /// </summary>
    public class AutoRefreshDeviceListViewModel : ViewModelBase
    {
        #region Constant
        /// <summary>
        /// Interval of the timer day unit specification
        /// </summary>
        private const double INTERVAL_TIMER_BY_DAY = 10000;
        #endregion

        #region Instance member
        /// <summary>
        /// View object
        /// </summary>
        private MainWindow m_View;

        /// <summary>
        /// volatile, together with the second null check under m_SyncRoot in GetInstance, so that
        /// only one instance is created and other threads see the published reference.
        /// </summary>
        private static volatile AutoRefreshDeviceListViewModel m_Instance;
        private static object m_SyncRoot = new Object();

        /// <summary>
        /// Refresh timer
        /// </summary>
        private Timer m_RefreshTimer = null;
        /// <summary>
        /// volatile so that writes made during tick handling are seen by readers of IsTriggered
        /// without a lock.
        /// </summary>
        private volatile bool m_IsTriggered = false;
        #endregion

        #region Property
        /// <summary>
        /// Get instance
        /// </summary>
        public static AutoRefreshDeviceListViewModel Instance
        {
            get
            {
                // Equivalent to returning m_Instance: null until GetInstance first runs and again
                // after DeleteInstance.
                if (m_Instance != null)
                    return m_Instance;
                else
                    return null;
            }
        }

        /// <summary>
        /// Get whether the timer is running
        /// </summary>
        public bool IsExecuting
        {
            get
            {
                // Reports only whether a timer object exists. StartAutoRefresh creates and starts
                // it in one step, and StopAutoRefresh disposes it and sets it to null.
                if (this.m_RefreshTimer == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public bool IsTriggered
        {
            get
            {
                return m_IsTriggered;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        private AutoRefreshDeviceListViewModel(MainWindow view)
        {
            // Set View
            m_View = view;
        }

        /// <summary>
        /// Returns an instance of AutoRefreshDeviceListViewModel
        /// </summary>
        /// <param name="view">MainWindow object</param>
        public static AutoRefreshDeviceListViewModel GetInstance(MainWindow view)
        {
            // The view is stored only when the instance is first created; later calls ignore the
            // argument and return the existing instance.
            if (m_Instance == null)
            {
                lock (m_SyncRoot)
                {
                    if (m_Instance == null)
                        m_Instance = new AutoRefreshDeviceListViewModel(view);
                }
            }
            return m_Instance;
        }

        /// <summary>
        /// Disposed of an instance of AutoRefreshDeviceListViewModel
        /// </summary>
        public static AutoRefreshDeviceListViewModel DeleteInstance()
        {
            lock (m_SyncRoot)
            {
                if (m_Instance != null)
                { 
                    // Only the static reference is cleared, so the old instance's timer is left as
                    // it is. The method then returns m_Instance, which is null at that point.
                    m_Instance = null;
                }

                return m_Instance;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Start of automatic refreshing
        /// </summary>
        /// <returns>true: Start, false: Failure to start</returns>
        public bool StartAutoRefresh()
        {
            // Refuses while a timer exists. The acquisition view model reacts to this false result
            // by stopping and then starting again.
            if (this.m_RefreshTimer != null)
            {
                return false;
            }

            // Reading timer setting from the file 
            TimerSetting timerSet = OptionSettings.GetInstance().Timer;
            if (timerSet.TimerOrDay == OptionSettingPageRefreshTimer.TIMER)
            {
                // Timer Interval
                DateTime dtCandidate;
                // If the interval text cannot be parsed, no timer is created and the method
                // returns false.
                if (DateTime.TryParse(timerSet.TimerInterval, out dtCandidate) == false)
                {
                    return false;
                }
                // Only the hour and minute are used. Example: "01:30" gives (1*60 + 30) * 60 *
                // 1000 = 5,400,000 ms. "00:00" gives 0, which the Timer's Interval setter rejects
                // by throwing.
                double interval = ((dtCandidate.Hour * 60) + dtCandidate.Minute) * 60 * 1000;
                // AutoReset true makes the timer fire repeatedly rather than once.
                this.m_RefreshTimer = new Timer()
                {
                    Interval = interval,
                    AutoReset = true
                };
            }
            else if (timerSet.TimerOrDay == OptionSettingPageRefreshTimer.DAY)
            {
                // Timer Interval
                this.m_RefreshTimer = new Timer()
                {
                    Interval = INTERVAL_TIMER_BY_DAY,
                    AutoReset = true
                };
            }
            else
            {
                // Any other TimerOrDay value leaves no timer and returns false, so IsExecuting
                // stays false.
                return false;
            }


            // Appointing event handler
            this.m_RefreshTimer.Elapsed += RefreshTimer_Elapsed;

            // Timer start
            this.m_RefreshTimer.Start();

            // Cleared at each start, so IsTriggered reflects only refreshes fired after this
            // point.
            m_IsTriggered = false;

            return true;
        }

        /// <summary>
        /// Stop of automatic refreshing
        /// </summary>
        public void StopAutoRefresh()
        {
            if (this.m_RefreshTimer != null)
            {
                // Timer stop
                this.m_RefreshTimer.Stop();

                // Release timer
                this.m_RefreshTimer.Elapsed -= RefreshTimer_Elapsed;
                // The handler is detached before disposal. Nulling the field lets IsExecuting
                // report false and lets a later StartAutoRefresh create a new timer.
                this.m_RefreshTimer.Dispose();
                this.m_RefreshTimer = null;
            }
            // Cleared even when no timer existed.
            m_IsTriggered = false;
        }
        #endregion

        #region Event

        /// <summary>
        /// RefreshTimer.Elapsed event handler
        /// </summary>
        private void RefreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Settings are read again on each tick. A change of mode after start is acted on by
            // the next tick, but the interval stays the one chosen when the timer was created.
            this.BackgroundBeginInvoke(() =>
            {
                TimerSetting timerSet = OptionSettings.GetInstance().Timer;
                if (timerSet.TimerOrDay == OptionSettingPageRefreshTimer.TIMER)
                {
                    // The flag is set before the command is pressed, so code run by the command
                    // can tell the refresh came from the timer.
                    m_IsTriggered = true;
                    // Refresh
                    m_View.ADataAll.OnKeyTipPressed();
                    return;
                }
                else if (timerSet.TimerOrDay == OptionSettingPageRefreshTimer.DAY)
                {
                    // Refresh it by the set day
                    this.RefreshByDay(timerSet);
                    return;
                }
            });
        }

        /// <summary>
        /// RefreshTimer.Elapsed Processing when specify the timer in days
        /// </summary>
        private void RefreshByDay(TimerSetting timerSet)
        {
            DateTime timer = DateTime.Now;

            // time
            DateTime timerTime;
            if (DateTime.TryParse(timerSet.DayOfTheWeekTime, out timerTime) == false)
            {
                return;
            }
            // A tick outside the configured hour and minute does nothing. Example: with "08:30",
            // ticks from 08:30:00 to 08:30:59 pass. At one tick every 10,000 ms that is about six
            // ticks, and each one that also passes the weekday check presses the command.
            if (timer.Hour != timerTime.Hour || timer.Minute != timerTime.Minute)
            {
                return;
            }

            // Day of the week
            switch (timer.DayOfWeek)
            {
                // Each case checks only its own weekday flag. When that day is not enabled, the
                // case breaks and nothing happens on that tick.
                case DayOfWeek.Monday:
                    if (timerSet.SetOnMonday == OptionSettingPageRefreshTimer.ON)
                    {
                        m_IsTriggered = true;
                        m_View.ADataAll.OnKeyTipPressed();
                        return;
                    }
                    break;

                case DayOfWeek.Tuesday:
                    if (timerSet.SetOnTuesday == OptionSettingPageRefreshTimer.ON)
                    {
                        m_IsTriggered = true;
                        m_View.ADataAll.OnKeyTipPressed();
                        return;
                    }
                    break;

                case DayOfWeek.Wednesday:
                    if (timerSet.SetOnWednesday == OptionSettingPageRefreshTimer.ON)
                    {
                        m_IsTriggered = true;
                        m_View.ADataAll.OnKeyTipPressed();
                        return;
                    }
                    break;

                case DayOfWeek.Thursday:
                    if (timerSet.SetOnThursday == OptionSettingPageRefreshTimer.ON)
                    {
                        m_IsTriggered = true;
                        m_View.ADataAll.OnKeyTipPressed();
                        return;
                    }
                    break;

                case DayOfWeek.Friday:
                    if (timerSet.SetOnFriday == OptionSettingPageRefreshTimer.ON)
                    {
                        m_IsTriggered = true;
                        m_View.ADataAll.OnKeyTipPressed();
                        return;
                    }
                    break;

                case DayOfWeek.Saturday:
                    if (timerSet.SetOnSaturday == OptionSettingPageRefreshTimer.ON)
                    {
                        m_IsTriggered = true;
                        m_View.ADataAll.OnKeyTipPressed();
                        return;
                    }
                    break;

                case DayOfWeek.Sunday:
                    if (timerSet.SetOnSunday == OptionSettingPageRefreshTimer.ON)
                    {
                        m_IsTriggered = true;
                        m_View.ADataAll.OnKeyTipPressed();
                        return;
                    }
                    break;
            }
        }

        #endregion
    }
}
