/*
 * Records when Windows reports suspend, power-status change and resume, through one shared
 * instance that subscribes to SystemEvents.PowerModeChanged. Start and Stop add and remove the
 * handler, guarded by a flag so a repeated Start does not subscribe twice. The handler stamps the
 * local time and updates the state under a static lock, and the read-only properties read under
 * that same lock. IsUpdating compares the suspend and resume times to tell callers whether a
 * resume is still pending; SystemEventsHookHiddenForm calls Start when it loads and Stop when it
 * closes.
 */
using Mivolix.DeviceAdmin.Agent.Utils;
using log4net;
using Microsoft.Win32;
using System;
using System.Reflection;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    /// <summary>
    /// サスペンド・スリープ・復帰情報管理
    /// （シングルトンパターンで管理する)
    /// </summary>
    public class PowerModeChangedInfo
    {
        private readonly static ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region メンバー変数
        private static readonly Object m_Lock = new Object();						        
        /// <summary>
        /// DateTime.MinValue means no event of that kind has been seen since the process started;
        /// IsUpdating relies on this for the suspend time.
        /// </summary>
        private DateTime m_SuspendTime = DateTime.MinValue;                         // サスペンド移行要求時刻
        private DateTime m_StatusChangeTime = DateTime.MinValue;                    // 状態変化時刻
        private DateTime m_ResumeTime = DateTime.MinValue;                          // 復帰時刻
        private bool m_SetPowerModeChanged = false;                                 // SetPowerModeChanged設定フラグ     
        private PowerModeState m_PowerModeState = PowerModeState.Default;           // 状態変化後の状態
        private static PowerModeChangedInfo m_Instance = null;                      // PowerModeChangedInfo管理の単一インスタンス
        #endregion メンバー変数

        #region プロパティ
        /// <summary>
        /// 状態が変更された時刻
        /// </summary>
        public DateTime StatusChangeTime
        {
            get
            {
                lock (m_Lock)
                {
                    return m_StatusChangeTime;
                }
            }
        }

        /// <summary>
        /// 復帰時刻
        /// </summary>
        public DateTime ResumeTime
        {
            get
            {
                lock (m_Lock)
                {
                    return m_ResumeTime;
                }
            }
        }

        /// <summary>
        /// サスペンド移行要求時刻
        /// </summary>
        public DateTime SuspendTime
        {
            get
            {
                lock (m_Lock)
                {
                    return m_SuspendTime;
                }  
            }
        }

        /// <summary>
        /// 状態
        /// </summary>
        public PowerModeState PowerModeState
        {
            get
            {
                lock (m_Lock)
                {
                    return m_PowerModeState;
                }
            }
        }
        #endregion プロパティ

        #region メソッド
        /// <summary>
        /// インスタンス生成
        /// </summary>
        private PowerModeChangedInfo()
        {

        }

        /// <summary>
        /// インスタンス生成
        /// </summary>
        /// <returns>インスタンス</returns>
        public static PowerModeChangedInfo Instance
        {
            get
            {                
                if (m_Instance == null)
                {
                    // Created on first access and then kept; every caller, IsUpdating included,
                    // works with this one instance.
                    m_Instance = new PowerModeChangedInfo();
                }

                return m_Instance;
            }
        }

        /// <summary>
        /// サスペンド・復帰モニタリング開始
        /// </summary>
        public void Start()
        {
            // イベントハンドラを登録
            if (!(this.m_SetPowerModeChanged))
            {
                // Without the flag, a second Start would add the handler again and each event
                // would be processed twice.
                SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
                m_SetPowerModeChanged = true;
            }
        }

        /// <summary>
        /// サスペンド・復帰モニタリング停止
        /// </summary>
        public void Stop()
        {
            // イベントハンドラを削除
            if (this.m_SetPowerModeChanged)
            {
                // Delegate removal matches by target and method, so a new delegate for the same
                // handler detaches the one added in Start.
                SystemEvents.PowerModeChanged -= new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
                m_SetPowerModeChanged = false;
            }
        }

        /// <summary>
        /// サスペンドから復帰途中かどうかチェック
        /// </summary>
        public bool IsUpdating()
        {
            //Agent初回起動で本メソッドを呼ぶと、Agent初回起動後５分間は接続がとおらなくなる
            //そのため、本メソッドを呼んだ全ての処理においてAgent初回起動時には接続をとおす仕様となった
            if (PowerModeChangedInfo.Instance.SuspendTime == DateTime.MinValue)
            {
                return false;
            }

            // True only while the latest suspend is newer than the latest resume. A suspend at
            // 10:00 with a resume at 10:05 gives false; a later suspend at 10:10, with the resume
            // still at 10:05, gives true until the next Resume event arrives.
            if (PowerModeChangedInfo.Instance.SuspendTime <= PowerModeChangedInfo.Instance.ResumeTime)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// サスペンドイベント処理
        /// </summary>
        private void OnSuspend()
        {
            // Runs inside the handler's lock, so the new state and the suspend time recorded just
            // before it change together.
            m_PowerModeState = PowerModeState.Suspended;

			logger.Debug("Service has been suspended.");
        }

        /// <summary>
        /// 状態変化イベント処理
        /// </summary>
        private void OnStatusChange()
        {
            //何もしない
        }
        
        /// <summary>
        /// 復帰イベント処理
        /// </summary>
        private void OnResume()
        {
            // Resume returns the state to Default; a StatusChange event leaves the state as it
            // was.
            m_PowerModeState = PowerModeState.Default;

			logger.Debug("Service has resumed from a suspended state.");
        }

        /// <summary>
        /// 電源状態変化イベント
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            lock (m_Lock)
            {
                // A single local timestamp is taken per event, inside the lock, so the stored time
                // and the state update stay in step.
                var time = DateTime.Now;

                switch (e.Mode)
                {
                    //サスペンド(+スリープ)処理
                    case PowerModes.Suspend:
                        m_SuspendTime = time;
                        this.OnSuspend();
                        break;

                    //電源状態変化処理
                    case PowerModes.StatusChange:
                        m_StatusChangeTime = time;
                        this.OnStatusChange();
                        break;

                    //復帰処理
                    case PowerModes.Resume:
                        m_ResumeTime = time;
                        this.OnResume();
                        break;

                    default:
                        // 処理なし
                        break;
                }
            }
        }
        #endregion メソッド
    }
}
