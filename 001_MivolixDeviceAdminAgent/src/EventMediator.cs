/*
 * Process-wide singleton through which one part of the agent announces that application settings,
 * report schedules or firmware update schedules changed, and other parts subscribe to those
 * notices.
 */
using System;

namespace Mivolix.DeviceAdmin.Agent
{
    /// <summary>
    /// 通知Event一元管理クラス。
    /// </summary>
    public class EventMediator
    {
        /// <summary>
        /// Created once when the class is initialized; the private constructor leaves GetInstance
        /// as the only way to reach it.
        /// </summary>
        private static readonly EventMediator singleton = new EventMediator();

        public static EventMediator GetInstance()
        {
            return singleton;
        }

        private EventMediator()
        {
        }

        /// <summary>
        ///  アプリケーション設定通知Event。
        /// </summary>
        public event EventHandler AppSettingsChanged;

        /// <summary>
        /// アプリケーション設定通知Event実行メソッド。
        /// </summary>
        /// <param name="sender"></param>
        public void RaiseAppSettingsChanged(Object sender)
        {
            // With no subscribers nothing happens. Otherwise every handler runs synchronously on
            // the raising thread, in subscription order, with EventArgs.Empty.
            if (this.AppSettingsChanged != null)
            {
                this.AppSettingsChanged(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        ///  レポート予約通知Event。
        /// </summary>
        public event EventHandler ReportScheduleChanged;

        /// <summary>
        /// レポート予約通知Event実行メソッド。
        /// </summary>
        /// <param name="sender"></param>
        public void RaiseReportScheduleChanged(Object sender)
        {
            if (this.ReportScheduleChanged != null)
            {
                this.ReportScheduleChanged(sender, EventArgs.Empty);
            }
        }

        public event EventHandler FwUpdateScheduleChanged;

        public void RaiseFwUpdateScheduleChanged(object sender)
        {
            if (FwUpdateScheduleChanged != null)
            {
                FwUpdateScheduleChanged(sender, EventArgs.Empty);
            }

        }
    }
}
