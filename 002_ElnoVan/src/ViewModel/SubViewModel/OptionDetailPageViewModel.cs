/*
 * Edits three report form settings held in one CommonForms object: the data delimiter, the paper
 * size and the unit of length. Each choice has one stored property, DelimiterType, PaperType or
 * IsMetric, that writes into CommonForms, calls NotifyChanged when the stored value differs, and
 * sets a group of 0/1 flags, one per radio button, so exactly one flag is 1 for a known value.
 * Setting a flag to 1 selects its value through the stored property, while setting it to 0 only
 * stores the 0. FactoryReset restores the initial values that CommonForms supplies.
 */
using ElnoVan.Common;
using ElnoVan.ViewModel.Option;
using System.Windows.Input;

namespace ElnoVan.ViewModel.SubViewModel
{
    /// <summary>
    /// オプションの詳細設定ページ
    /// </summary>
    class OptionDetailPageViewModel : OptionViewModelBase
    {

        #region privateMember

        /// <summary>
        /// Settings object shared with the caller; each stored property writes into it directly.
        /// </summary>
        private CommonForms _FormSetting;

        /// <summary>
        /// Use Comma(,) プロパティ
        /// </summary>
        private int _DelimiterTypeComma;

        /// <summary>
        /// Use Colon(:) プロパティ
        /// </summary>
        private int _DelimiterTypeColon;

        /// <summary>
        /// 区切り文字選択プロパティ
        /// </summary>
        private int _DelimiterType;

        /// <summary>
        /// A4 プロパティ
        /// </summary>
        private int _PaperTypeA4;

        /// <summary>
        /// Letter プロパティ
        /// </summary>
        private int _PaperTypeLetter;

        /// <summary>
        /// A4/Letter プロパティ
        /// </summary>
        private int _PaperTypeA4Letter;

        /// <summary>
        /// 用紙サイズ選択プロパティ
        /// </summary>
        private int _PaperType;

        /// <summary>
        /// Metric プロパティ
        /// </summary>
        private int _Metric;

        /// <summary>
        /// Feet プロパティ
        /// </summary>
        private int _Feet;

        /// <summary>
        /// 単位選択プロパティ
        /// </summary>
        private bool _IsMetric;

        #endregion

        #region constructor

        /// <summary>
        /// 表示データを指定する付きのコンストラクタ
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="form"></param>
        public OptionDetailPageViewModel(DetailSetting detail, CommonForms form)
        {

            // Assigned before the three properties below, whose setters read and write it. Each of
            // those calls also sets the matching radio flags, so the page starts consistent with
            // the loaded values.
            _FormSetting = form;


            DelimiterType = _FormSetting.DefaultDataSeparator;
            PaperType = _FormSetting.PaperSizeDescription;
            IsMetric = _FormSetting.IsMetric;
        }

        #endregion

        #region Binded Member Value

        /// <summary>
        /// Use Comma(,) プロパティ
        /// 設定データは区切り文字選択プロパティの0
        /// 5/1ラジオボタンのOn/Offによる間接的なアクセス用
        /// </summary>
        public int DelimiterTypeComma
        {
            get
            {
                return _DelimiterTypeComma;
            }
            set
            {
                if (_DelimiterTypeComma == value)
                {
                    return;
                }
                _DelimiterTypeComma = value;
                // Only turning the flag on selects comma. A 0 is just stored, because the colon
                // flag's setter selects the other value.
                if (_DelimiterTypeComma == 1)
                {
                    DelimiterType = 0;
                }
            }
        }

        /// <summary>
        /// Use Colon(:) プロパティ
        /// 設定データは区切り文字選択プロパティの1
        /// 5/1ラジオボタンのOn/Offによる間接的なアクセス用
        /// </summary>
        public int DelimiterTypeColon
        {
            get
            {
                return _DelimiterTypeColon;
            }
            set
            {
                if (_DelimiterTypeColon == value)
                {
                    return;
                }
                _DelimiterTypeColon = value;
                // Turning this flag on selects colon; a 0 is stored without changing
                // DelimiterType.
                if (_DelimiterTypeColon == 1)
                {
                    DelimiterType = 1;
                }
            }
        }

        /// <summary>
        /// 区切り文字選択プロパティ
        /// 設定データは Comma「,」の場合は「0」 Colon 「:」の場合は「1」
        /// </summary>
        public int DelimiterType
        {
            get
            {
                return _DelimiterType;
            }
            set
            {
                // No equality guard, so each call resets both flags and raises both notices, even
                // for the current value.
                _DelimiterType = value;
                if (_FormSetting.DefaultDataSeparator != value)
                {
                    _FormSetting.DefaultDataSeparator = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                // Flags are written to the fields, not the properties, so they do not call back
                // into this setter. Any value other than 0 or 1 clears both flags.
                if (_DelimiterType == 0)
                {
                    _DelimiterTypeComma = 1;
                    _DelimiterTypeColon = 0;
                    RaisePropertyChanged("DelimiterTypeComma");
                    RaisePropertyChanged("DelimiterTypeColon");
                }
                else if (_DelimiterType == 1)
                {
                    _DelimiterTypeComma = 0;
                    _DelimiterTypeColon = 1;
                    RaisePropertyChanged("DelimiterTypeComma");
                    RaisePropertyChanged("DelimiterTypeColon");
                }
                else
                {
                    _DelimiterTypeComma = 0;
                    _DelimiterTypeColon = 0;
                    RaisePropertyChanged("DelimiterTypeComma");
                    RaisePropertyChanged("DelimiterTypeColon");
                }
            }
        }

        /// <summary>
        /// A4 プロパティ
        /// 設定データは用紙サイズ指定の「0」 
        /// 5/1ラジオボタンのOn/Offによる間接的なアクセス用
        /// </summary>
        public int PaperTypeA4
        {
            get
            {
                return _PaperTypeA4;
            }
            set
            {
                if (_PaperTypeA4 == value)
                {
                    return;
                }
                _PaperTypeA4 = value;
                // Turning the flag on selects A4 (0); a 0 alone changes nothing else.
                if (_PaperTypeA4 == 1)
                {
                    PaperType = 0;
                }
            }
        }

        /// <summary>
        /// Letter プロパティ
        /// 設定データは用紙サイズ指定の「1」 
        /// 5/1ラジオボタンのOn/Offによる間接的なアクセス用
        /// </summary>
        public int PaperTypeLetter
        {
            get
            {
                return _PaperTypeLetter;
            }
            set
            {
                if (_PaperTypeLetter == value)
                {
                    return;
                }
                _PaperTypeLetter = value;
                if (_PaperTypeLetter == 1)
                {
                    PaperType = 1;
                }
            }
        }

        /// <summary>
        /// A4/Letter プロパティ
        /// 设定データは用紙サイズ指定の「2」 
        /// 5/1ラジオボタンのOn/Offによる間接的なアクセス用
        /// </summary>
        public int PaperTypeA4Letter
        {
            get
            {
                return _PaperTypeA4Letter;
            }
            set
            {
                if (_PaperTypeA4Letter == value)
                {
                    return;
                }
                _PaperTypeA4Letter = value;
                // Turning the flag on selects the combined A4/Letter value 2.
                if (_PaperTypeA4Letter == 1)
                {
                    PaperType = 2;
                }
            }
        }

        /// <summary>
        /// 用紙サイズ指定，プロパティ
        /// 0=A4、1=Letter, 2=A4/Letter
        /// </summary>
        public int PaperType
        {
            get
            {
                return _PaperType;
            }
            set
            {
                _PaperType = value;
                // Written and announced only when the stored size differs.
                if (_FormSetting.PaperSizeDescription != value)
                {
                    _FormSetting.PaperSizeDescription = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                // Fields are set directly, so the flag setters are not re-entered. For example, 2
                // sets only _PaperTypeA4Letter, and an unknown value such as 3 clears all three
                // flags.
                switch (_PaperType)
                {
                    case 0:
                        _PaperTypeA4 = 1;
                        _PaperTypeLetter = 0;
                        _PaperTypeA4Letter = 0;
                        break;
                    case 1:
                        _PaperTypeA4 = 0;
                        _PaperTypeLetter = 1;
                        _PaperTypeA4Letter = 0;
                        break;
                    case 2:
                        _PaperTypeA4 = 0;
                        _PaperTypeLetter = 0;
                        _PaperTypeA4Letter = 1;
                        break;
                    default:
                        _PaperTypeA4 = 0;
                        _PaperTypeLetter = 0;
                        _PaperTypeA4Letter = 0;
                        break;
                }
                RaisePropertyChanged("PaperTypeA4");
                RaisePropertyChanged("PaperTypeLetter");
                RaisePropertyChanged("PaperTypeA4Letter");
            }
        }

        /// <summary>
        /// Metric プロパティ
        /// 設定データは単位選択の「true」 
        /// 5/1ラジオボタンのOn/Offによる間接的なアクセス用
        /// </summary>
        public int Metric
        {
            get
            {
                return _Metric;
            }
            set
            {
                if (_Metric == value)
                {
                    return;
                }
                _Metric = value;
                // Turning the flag on selects metric; a 0 is just stored.
                if (_Metric == 1)
                {
                    IsMetric = true;
                }
            }
        }

        /// <summary>
        /// Feet プロパティ
        /// 設定データは単位選択の「false」 
        /// 5/1ラジオボタンのOn/Offによる間接的なアクセス用
        /// </summary>
        public int Feet
        {
            get
            {
                return _Feet;
            }
            set
            {
                if (_Feet == value)
                {
                    return;
                }
                _Feet = value;
                // Turning the flag on selects feet by setting IsMetric to false.
                if (_Feet == 1)
                {
                    IsMetric = false;
                }
            }
        }

        /// <summary>
        /// 単位選択プロパティ
        /// 設定データは Metricの「true」 Feetの「false」
        /// </summary>
        public bool IsMetric
        {
            get
            {
                return _IsMetric;
            }
            set
            {
                _IsMetric = value;
                if (_FormSetting.IsMetric != value)
                {
                    _FormSetting.IsMetric = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                // Metric and Feet are set through their properties. For example, with _Metric at
                // 0, Metric = 1 stores 1 and calls IsMetric = true again; in that nested call
                // Metric is already 1 and returns at once, so the recursion stops after one level.
                if (_IsMetric)
                {
                    Metric = 1;
                    Feet = 0;
                }
                else
                {
                    Metric = 0;
                    Feet = 1;
                }
                // Raised after both flags are settled, so the view sees the final pair.
                RaisePropertyChanged("Metric");
                RaisePropertyChanged("Feet");
            }
        }

        /// <summary>
        /// 初期値に戻すコマンド（ビューのバインドはここ）
        /// </summary>
        private ICommand _FactoryReset = null;
        public ICommand FactoryReset
        {
            get
            {
                if (_FactoryReset == null)
                {
                    _FactoryReset = new RelayCommand(parameter => ExecuteFactoryReset());
                }
                return _FactoryReset;
            }
        }

        /// <summary>
        /// 初期値に戻すコマンドの実装
        /// </summary>
        private void ExecuteFactoryReset()
        {
            // Goes through the setters, so the flags follow and NotifyChanged fires only for
            // values that differ from the current ones.
            DelimiterType = _FormSetting.InitialDataSeparator;
            PaperType = _FormSetting.InitialPaperSizeDescription;
            IsMetric = _FormSetting.InitialUnit;
        }

        #endregion

    }
}
