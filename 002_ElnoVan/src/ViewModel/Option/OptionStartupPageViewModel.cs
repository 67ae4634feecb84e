/*
 * Backs the startup options page, binding a collect-at-boot flag and an acknowledgement timeout to
 * a DetailSetting and writing accepted edits straight back into it. It calls
 * OptionSettings.GetInstance().NotifyChanged() when a stored value changes or the timeout text
 * does not parse. The timeout setter only caps values at 180, while CanTransit also enforces the
 * lower bound of 10. OptionViewModelBase gives each class deriving from it a default CanTransit
 * that returns true and a MainViewModel reference, which the add dialogs use to set the owner
 * window.
 */
using System.Windows.Input;

using ElnoVan.Common;

namespace ElnoVan.ViewModel.Option
{
    internal class OptionStartupPageViewModel : OptionViewModelBase
    {
        /// <summary>
        /// The same object the caller passed; setters write into it directly.
        /// </summary>
        private DetailSetting _DetailSetting;
        private int _IsEnableCollectionAtBootTime;
        public int OldTimeoutWaitingForAck;
        private string _TimeoutWaitingForAck;
        private bool _IsTimeoutWaitingForAckFocused;
        private ICommand _FactoryReset;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="detail"></param>
        public OptionStartupPageViewModel(DetailSetting detail)
        {
            _DetailSetting = detail;
            // Assigned through the property. Because the field starts at 0, a stored 0 returns
            // early, and a non-zero value equals the setting, so no change is reported.
            IsEnableCollectionAtBootTime = _DetailSetting.CollectAtBoot;
            TimeoutWaitingForAck = _DetailSetting.WaitTime.ToString();
            // Timeout as read in the constructor, after any capping by the TimeoutWaitingForAck
            // setter.
            OldTimeoutWaitingForAck = _DetailSetting.WaitTime;
        }

        /// <summary>
        /// 機器起動時に情報収集を行うかどうか
        /// </summary>
        public int IsEnableCollectionAtBootTime
        {
            get { return _IsEnableCollectionAtBootTime; }
            set
            {
                if (_IsEnableCollectionAtBootTime == value)
                    return;

                _IsEnableCollectionAtBootTime = value;
                if (_DetailSetting.CollectAtBoot != value)
                {
                    _DetailSetting.CollectAtBoot = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("IsEnableCollectionAtBootTime");
                return;
            }
        }

        /// <summary>
        /// 確認要求のタイムアウト時間
        /// </summary>
        public string TimeoutWaitingForAck
        {
            get { return _TimeoutWaitingForAck; }
            set
            {
                if (_TimeoutWaitingForAck == value)
                    return;

                _TimeoutWaitingForAck = value;
                int timeoutWaitingForAck;
                if (int.TryParse(value, out timeoutWaitingForAck))
                {
                    // Capped at 180 only: "500" stores 180, but "5" is stored as 5 and left for
                    // CanTransit to reject.
                    if (timeoutWaitingForAck > 180)
                    {
                        timeoutWaitingForAck = 180;
                        _TimeoutWaitingForAck = "180";
                    }

                    if (_DetailSetting.WaitTime != timeoutWaitingForAck)
                    {
                        _DetailSetting.WaitTime = timeoutWaitingForAck;
                        OptionSettings.GetInstance().NotifyChanged();
                    }
                }
                else
                    OptionSettings.GetInstance().NotifyChanged();

                // Raised after capping so the bound text box shows "180" rather than the typed
                // value.
                RaisePropertyChanged("TimeoutWaitingForAck");
            }
        }

        /// <summary>
        /// 確認要求のタイムアウト時間テキストボックスのフォーカス
        /// </summary>
        public bool IsTimeoutWaitingForAckFocused
        {
            get { return _IsTimeoutWaitingForAckFocused; }
            set
            {
                if (_IsTimeoutWaitingForAckFocused == value)
                    return;

                _IsTimeoutWaitingForAckFocused = value;
                RaisePropertyChanged("IsTimeoutWaitingForAckFocused");
            }
        }

        /// <summary>
        /// 規定値リセット
        /// </summary>
        public ICommand FactoryReset
        {
            get
            {
                if (_FactoryReset == null)
                    _FactoryReset = new RelayCommand((parameter) => ExecuteFactoryReset());
                return _FactoryReset;
            }
        }

        /// <summary>
        /// 規定値リセットクリック処理
        /// </summary>
        private void ExecuteFactoryReset()
        {
            // Defaults pass through the setters, so they reach DetailSetting and report a change
            // only where they differ.
            IsEnableCollectionAtBootTime = 0;
            TimeoutWaitingForAck = "60";
        }

        /// <summary>
        /// ボタン制御
        /// </summary>
        /// <returns></returns>
        public override bool CanTransit()
        {
            bool ret = false;
            int timeoutWaitingForAck;
            // Accepts only whole numbers from 10 through 180; anything else focuses the timeout
            // box and blocks the transition.
            if (!int.TryParse(TimeoutWaitingForAck, out timeoutWaitingForAck))
                IsTimeoutWaitingForAckFocused = true;
            else if (timeoutWaitingForAck < 10 || timeoutWaitingForAck > 180)
                IsTimeoutWaitingForAckFocused = true;
            else
                ret = true;
            return ret;
        }
    }

    /// <summary>
    /// Base for the option pages and dialogs. Pages override CanTransit to block on invalid input,
    /// and MainViewModel must be assigned before a dialog's ShowDialog casts its View to the owner
    /// Window.
    /// </summary>
    public class OptionViewModelBase : Common.ViewModelBase
    {
        /// <summary>
        /// ボタンの制御
        /// </summary>
        /// <returns></returns>
        public virtual bool CanTransit()
        {
            // Pages that do not override this never block a transition.
            return true;
        }
        public MainViewModel MainViewModel { get; set; }
    }
}
