/*
 * Backs the alert options page, binding text boxes and a list to an AlertSetting passed in and
 * writing accepted edits straight back into it. Each setter parses and clamps its value, then
 * updates the setting and calls OptionSettings.GetInstance().NotifyChanged() when the stored value
 * changes. NotifyChanged is also called when the text does not parse. The check interval is shown
 * in seconds but stored in milliseconds. CanTransit re-validates the two numeric boxes, focuses
 * the first bad one and returns false, and FactoryReset pushes default values through the same
 * setters.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using ElnoVan.Common;
using ResendIntervalTime = EDADBMigration.EDADBUtility.ResendIntervalTime;

namespace ElnoVan.ViewModel.Option
{
    internal class OptionAlertPageViewModel : OptionViewModelBase
    {
        /// <summary>スキャナジャム エラーの回数の最小値。</summary>
        public const int SCANNER_PAPERJAM_THRESHOLD_MINIMUM = 1;

        /// <summary>スキャナジャム エラーの回数の最大値。</summary>
        public const int SCANNER_PAPERJAM_THRESHOLD_MAXIMUM = 99;

        /// <summary>
        /// The same object the caller passed; setters write into it directly.
        /// </summary>
        private AlertSetting _AlertSetting;
        private Brush _AlertSettingForeground;
        /// <summary>
        /// Check interval in milliseconds as read in the constructor, after any clamping by the
        /// AlertInterval setter.
        /// </summary>
        public int OldAlertInterval;
        private string _AlertInterval;
        private List<int> _IntervalTimeList;

        private bool _IsScannerPJamAlertCountOver = false;
        /// <summary>
        /// Scanner jam threshold as read in the constructor, after any clamping by the
        /// ScannerPJamAlertThreshold setter.
        /// </summary>
        public int OldScannerPJamAlertThreshold;
        private string _ScannerPJamAlertThreshold;

        private ICommand _FactoryReset;

        /// <summary>
        /// アラート確認間隔のテキストボックスのフォーカス設定用プロパティ。
        /// </summary>
        private bool _IsAlertIntervalFocused;

        /// <summary>
        /// アラート通知の再送信のタイマー設定用テキストボックスのフォーカス設定用プロパティ。
        /// </summary>
        private bool _IsResendMailTimerFocused;

        /// <summary>
        /// スキャナジャム エラー回数のテキストボックスのフォーカス設定用プロパティ。
        /// </summary>
        private bool _IsScannerPJamAlertThresholdFocused;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="setting"></param>
        public OptionAlertPageViewModel(AlertSetting setting)
        {
            _AlertSetting = setting;
            // Assigned through the property, so an out-of-range stored value is clamped and
            // written back. A stored 700000 ms becomes "700", is clamped to 600 and is stored as
            // 600000, which raises NotifyChanged. Integer division also turns 1500 ms into "1",
            // which is rewritten as 1000, while 60000 shows as "60" with no change reported.
            AlertInterval = (setting.CheckInterval / 1000).ToString();
            OldAlertInterval = setting.CheckInterval;
            ResendAlertIntervalTime = setting.SendSameAlertAgainInterval;

            // Evaluated once here, so later changes to EDAConstants.IsAlertTaskEnable do not
            // change the brush.
            if (IsEnableAlertSetting)
                AlertSettingForeground = SystemColors.MenuTextBrush;
            else
                AlertSettingForeground = SystemColors.GrayTextBrush;

            // スキャナジャム エラー通知が「有効」に設定されていたら true。
            _IsScannerPJamAlertCountOver = (setting.EnableAlertScannerPaperJam != 0);
            // スキャナジャム エラー発生確認間隔のプロパティを設定。
            ScannerPJamAlertThreshold = setting.CheckScannerPaperJamInterval.ToString();
            OldScannerPJamAlertThreshold = setting.CheckScannerPaperJamInterval;
        }

        /// <summary>
        /// 警告通知機能が有効かどうか
        /// </summary>
        public bool IsEnableAlertSetting
        {
            get { return EDAConstants.IsAlertTaskEnable; }
        }

        /// <summary>
        /// 警告通知機能が有効かどうかによって変わる文字色・テキストボックスの文字色
        /// </summary>
        public Brush AlertSettingForeground
        {
            get { return _AlertSettingForeground; }
            set
            {
                if (_AlertSettingForeground == value)
                    return;

                _AlertSettingForeground = value;
                RaisePropertyChanged("AlertSettingForeground");
            }
        }

        /// <summary>
        /// アラート確認間隔
        /// </summary>
        public string AlertInterval
        {
            get { return _AlertInterval; }
            set
            {
                if (_AlertInterval == value)
                    return;

                _AlertInterval = value;
                RaisePropertyChanged("AlertInterval");
                int alertInterval;
                // Text that is not a whole number, such as "" or "1.5", is kept as typed without
                // touching the setting; CanTransit rejects it later.
                if (int.TryParse(value, out alertInterval))
                {
                    // Clamped to 1..600 seconds: "0" stores 1000 ms and "900" stores 600000 ms.
                    // Only the backing text is replaced, and that happens after the change
                    // notification above.
                    if (alertInterval > 600)
                    {
                        alertInterval = 600;
                        _AlertInterval = "600";
                    }
                    else if (alertInterval < 1)
                    {
                        alertInterval = 1;
                        _AlertInterval = "1";
                    }

                    // Only a real change in milliseconds calls NotifyChanged, so entering the same
                    // value again reports nothing.
                    if (_AlertSetting.CheckInterval != alertInterval * 1000)
                    {
                        _AlertSetting.CheckInterval = alertInterval * 1000;
                        OptionSettings.GetInstance().NotifyChanged();
                    }
                }
                else
                    OptionSettings.GetInstance().NotifyChanged();
            }
        }

        /// <summary>
        /// アラート通知の再送信の間隔リスト
        /// </summary>
        public List<int> AlertIntervalValue
        {
            get
            {
                if (_IntervalTimeList == null)
                {
                    _IntervalTimeList = new List<int>();
                    // Built once, in the order Enum.GetValues returns, which sorts constants by
                    // their unsigned binary value. ResendAlertIntervalTime relies on that order to
                    // snap values.
                    foreach (ResendIntervalTime i in Enum.GetValues(typeof(ResendIntervalTime)))
                    {
                        _IntervalTimeList.Add((int)i);
                    }
                }
                return _IntervalTimeList;
            }
        }

        /// <summary>
        /// アラート通知の再送信の間隔
        /// </summary>
        public int ResendAlertIntervalTime
        {
            get
            {
                // A stored -2 is returned as is, before the list walk.
                if (_AlertSetting.SendSameAlertAgainInterval == -2)
                    return _AlertSetting.SendSameAlertAgainInterval;

                // Result used when no list entry is smaller than the stored value.
                int minTime = 300000;

                // Walks the list and returns an exact match as is. Otherwise the stored value is
                // snapped down to the largest entry below it and written back without
                // NotifyChanged. With entries 300000, 600000, 1800000 and 700000 stored, minTime
                // becomes 600000 and the entry 1800000 triggers the write. A value below the first
                // entry becomes 300000, and one above every entry is returned unchanged.
                foreach (int value in AlertIntervalValue)
                {
                    if (_AlertSetting.SendSameAlertAgainInterval == value)
                        return _AlertSetting.SendSameAlertAgainInterval;
                    
                    if (_AlertSetting.SendSameAlertAgainInterval > value)
                        minTime = value;
                    else
                    {
                        _AlertSetting.SendSameAlertAgainInterval = minTime;
                        return _AlertSetting.SendSameAlertAgainInterval;
                    }
                }

                return _AlertSetting.SendSameAlertAgainInterval;
            }
            set
            {
                if (_AlertSetting.SendSameAlertAgainInterval == value)
                    return;

                _AlertSetting.SendSameAlertAgainInterval = value;
                RaisePropertyChanged("ResendAlertIntervalTime");
                OptionSettings.GetInstance().NotifyChanged();
            }
        }

        /// <summary>
        /// スキャナジャム エラー通知設定用プロパティ。
        /// </summary>
        public bool IsScannerPJamAlertCountOver
        {
            get { return _IsScannerPJamAlertCountOver; }
            set
            {
                // Compares against the setting's 0/1 flag rather than the cached bool, because the
                // flag decides whether anything is written.
                int setValue = value == true ? 1 : 0;
                if (_AlertSetting.EnableAlertScannerPaperJam == setValue)
                    return;

                _IsScannerPJamAlertCountOver = value;
                _AlertSetting.EnableAlertScannerPaperJam = setValue;
                RaisePropertyChanged("IsScannerPJamAlertCountOver");
                OptionSettings.GetInstance().NotifyChanged();
            }
        }

        /// <summary>
        /// スキャナジャム エラー発生確認間隔。
        /// </summary>
        public string ScannerPJamAlertThreshold
        {
            get { return _ScannerPJamAlertThreshold; }
            set
            {
                if (_ScannerPJamAlertThreshold == value)
                    return;

                _ScannerPJamAlertThreshold = value;
                RaisePropertyChanged("ScannerPJamAlertThreshold");
                int alertInterval;

                // Clamped to 1..99: "0" stores 1 and "150" stores 99. Text that does not parse
                // only calls NotifyChanged.
                if (int.TryParse(value, out alertInterval))
                {
                    if (alertInterval < SCANNER_PAPERJAM_THRESHOLD_MINIMUM)
                    {
                        alertInterval = SCANNER_PAPERJAM_THRESHOLD_MINIMUM;
                        _ScannerPJamAlertThreshold = alertInterval.ToString();
                    }
                    else if (alertInterval > SCANNER_PAPERJAM_THRESHOLD_MAXIMUM)
                    {
                        alertInterval = SCANNER_PAPERJAM_THRESHOLD_MAXIMUM;
                        _ScannerPJamAlertThreshold = alertInterval.ToString();
                    }

                    if (_AlertSetting.CheckScannerPaperJamInterval != alertInterval)
                    {
                        _AlertSetting.CheckScannerPaperJamInterval = alertInterval;
                        OptionSettings.GetInstance().NotifyChanged();
                    }
                }
                else
                    OptionSettings.GetInstance().NotifyChanged();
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
                    _FactoryReset = new RelayCommand(parameter => ExecuteFactoryReset());

                return _FactoryReset;
            }
        }

        /// <summary>
        /// 規定値リセットクリック処理
        /// </summary>
        private void ExecuteFactoryReset()
        {
            // Defaults go through the setters, so each is clamped, written to AlertSetting and
            // reported only if it differs; "60" becomes 60000 ms.
            AlertInterval = "60";
            ResendAlertIntervalTime = 10800000;
            IsScannerPJamAlertCountOver = false;
            ScannerPJamAlertThreshold = "10";
        }

        /// <summary>
        /// アラート確認間隔情報テキストボックスのフォーカス
        /// </summary>
        public bool IsAlertIntervalFocused
        {
            get { return _IsAlertIntervalFocused; }
            set
            {
                if (_IsAlertIntervalFocused == value)
                    return;

                _IsAlertIntervalFocused = value;
                RaisePropertyChanged("IsAlertIntervalFocused");
            }
        }

        /// <summary>
        /// アラート通知の再送信の間隔テキストボックスのフォーカス
        /// </summary>
        public bool IsResendMailTimerFocused
        {
            get { return _IsResendMailTimerFocused; }
            set
            {
                if (_IsResendMailTimerFocused == value)
                    return;

                _IsResendMailTimerFocused = value;
                RaisePropertyChanged("IsResendMailTimerFocused");
            }
        }

        /// <summary>
        /// スキャナジャム エラー発生確認間隔テキストボックスのフォーカス設定プロパティ。
        /// </summary>
        public bool IsScannerPJamAlertThresholdFocused
        {
            get { return _IsScannerPJamAlertThresholdFocused; }
            set
            {
                if (_IsScannerPJamAlertThresholdFocused == value)
                    return;

                _IsScannerPJamAlertThresholdFocused = value;
                RaisePropertyChanged("IsScannerPJamAlertThresholdFocused");
            }
        }

        /// <summary>
        /// ボタン制御
        /// </summary>
        /// <returns></returns>
        public override bool CanTransit()
        {
            // Checks run in order and stop at the first failure, whose text box gets focus. Text
            // that does not parse, or a value outside 1..600 seconds or 1..99 jams, blocks the
            // transition.
            bool ret = false;
            int value;
            if (!int.TryParse(AlertInterval, out value))
                IsAlertIntervalFocused = true;
            else if (value < 1 || value > 600)
                IsAlertIntervalFocused = true;
            else if (!int.TryParse(ScannerPJamAlertThreshold, out value))
                IsScannerPJamAlertThresholdFocused = true;
            else if (value < SCANNER_PAPERJAM_THRESHOLD_MINIMUM || value > SCANNER_PAPERJAM_THRESHOLD_MAXIMUM)
                IsScannerPJamAlertThresholdFocused = true;
            else
                ret = true;
            return ret;
        }
    }
}
