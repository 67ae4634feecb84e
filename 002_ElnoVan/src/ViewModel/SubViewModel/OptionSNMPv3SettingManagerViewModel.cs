/*
 * Runs a modal dialog for managing an ordered list of SNMPv3 common setting groups, with add,
 * edit, delete, move up and move down. ShowDialog loads the groups from the settings object it is
 * given into two parallel copies: an array and an observable list that is bound for display. Each
 * command keeps the two copies in the same order. It also recomputes the 0/1 enable flags for the
 * buttons and moves the selection and view to the affected row. Up and Down renumber SettingNo and
 * push the array back through NotifyCommonSettingsChange. ShowDialog returns whatever array is
 * current once ShowDialogBox returns.
 */
using ElnoVan.Common;
using ElnoVan.ViewModel.Option;
using ElnoVan.View;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace ElnoVan.ViewModel.SubViewModel
{
    public class OptionSNMPv3SettingManagerViewModel : OptionViewModelBase
    {
        /// <summary>
        /// Holds the settings object passed to ShowDialog; NotifyCommonSettingsChange writes the
        /// reordered array back into it.
        /// </summary>
        SNMPv3Settings _SNMPv3Settings;                     // SNMPv3共通設定
        private ObservableCollection<CommonSettingsGroup> _CommonSettingsList; 
        public event EventHandler<EventArgs> BringItemIntoView;
        /// <summary>
        /// Upper limit on the number of groups, read from EDAConstants in ShowDialog; Add is
        /// disabled once the count reaches it.
        /// </summary>
        int CommonSettingsMaxValue;
        private CommonSettingsGroup[] _CommonSettingsArray;
        private CommonSettingsGroup _CommonSettings;
        private int m_selectedIndex;

        /// <summary>
        /// SNMPv3共通設定
        /// </summary>
        public CommonSettingsGroup[] ShowDialog(SNMPv3Settings v3setting)
        {
            // The view takes this instance as its DataContext, and its owner is the main window.
            var dlg = new OptionSNMPv3SettingManagerView();
            dlg.DataContext = this;
            dlg.Owner = (Window)MainViewModel.View;

            // SNMPv3共通設定取得
           _SNMPv3Settings = v3setting;
            // Starts from the caller's own array reference, so in-place swaps made by Up and Down
            // show up in that array directly.
            CommonSettingsArray = _SNMPv3Settings.SNMPv3CommonSettings;
           
            // The list is a separate collection seeded from the array; from here on both must be
            // kept in the same order.
            CommonSettingsList = new ObservableCollection<CommonSettingsGroup>(CommonSettingsArray);
            CommonSettingsMaxValue = Common.EDAConstants.SNMPv3CommonSettings;
            IsEnableAdd = (CommonSettingsList.Count < CommonSettingsMaxValue) ? 1 : 0; //設定最大値まで
            IsEnableEdit = (CommonSettingsList.Count != 0) ? 1 : 0;
            IsEnableDelete = (CommonSettingsList.Count != 0) ? 1 : 0;
            UpdateUpDownButton();
                          
            if (CommonSettingsList.Count != 0)
            {
                // With items present, the first row is preselected; -1 means no selection for an
                // empty list.
                SelectedSettingIndex = 0;              
            }
            else
            {
                SelectedSettingIndex = -1;                
            }
            
            // Blocks for as long as the ShowDialogBox delegate runs; it has no null check, so it
            // must be assigned before ShowDialog is called.
            ShowDialogBox();

            // Add and Edit replace CommonSettingsArray with a new array, so the caller gets the
            // latest edited array rather than necessarily the one it passed in.
            return CommonSettingsArray;
        }


        /// <summary>
        /// Invoked by the Close command with true.
        /// </summary>
        public Action<bool> CloseDialogBox { get; set; }

        public Func<bool> ShowDialogBox { get; set; }

        /// <summary>
        /// SNMPv3設定リスト
        /// </summary>
        public ObservableCollection<CommonSettingsGroup> CommonSettingsList
        {
            get { return _CommonSettingsList; }
            set
            {
                if (_CommonSettingsList != value)
                {
                    _CommonSettingsList = value;
                    RaisePropertyChanged("CommonSettingsList");
                }
            }
        }

        /// <summary>
        /// SNMPv3共通設定
        /// </summary>
        public CommonSettingsGroup[] CommonSettingsArray
        {
            get { return _CommonSettingsArray; }
            set
            {
                if (_CommonSettingsArray != value)
                {
                    _CommonSettingsArray = value;
                    RaisePropertyChanged("CommonSettingsArray");
                }
            }
        }

        /// <summary>
        /// SNMPv3設定Model
        /// </summary>
        public CommonSettingsGroup CommonSettings
        {
            get { return _CommonSettings; }
            set
            {
                if (_CommonSettings != value)
                {
                    _CommonSettings = value;
                    UpdateUpDownButton();
                    IsEnableEdit = 1;
                    IsEnableDelete = 1;
                }
            }
        }

        /// <summary>
        /// 選択index
        /// </summary>
        public int SelectedSettingIndex
        {
            get { return m_selectedIndex; }
            set
            {
                m_selectedIndex = value;
                RaisePropertyChanged("SelectedSettingIndex");
            }
        }

        /// <summary>
        /// Addボタンの変数{ 0:非活性, 1:活性 }
        /// </summary>
        private int _IsEnableAdd = 0;
        public int IsEnableAdd
        {
            get { return _IsEnableAdd; }
            set
            {
                if (_IsEnableAdd != value)
                {
                    _IsEnableAdd = value;
                    RaisePropertyChanged("IsEnableAdd");
                }
            }
        }

      /// <summary>
      /// Editボタンの変数{ 0:非活性, 1:活性 }
      /// </summary>
        private int _IsEnableEdit = 0;
        public int IsEnableEdit
        {
            get { return _IsEnableEdit; }
            set
            {
                if (_IsEnableEdit != value)
                {
                    _IsEnableEdit = value;
                    RaisePropertyChanged("IsEnableEdit");
                }
            }
        }

        /// <summary>
        /// Deleteボタンの変数{ 0:非活性, 1:活性 }
        /// </summary>
        private int _IsEnableDelete = 0;
         public int IsEnableDelete
        {
            get { return _IsEnableDelete; }
            set
            {
                if (_IsEnableDelete != value)
                {
                    _IsEnableDelete = value;
                    RaisePropertyChanged("IsEnableDelete");
                }
            }
        }

        /// <summary>
        /// Upボタンの変数{ 0:非活性, 1:活性 }
        /// </summary>
        private int _IsEnableUp = 0;
        public int IsEnableUp
        {
            get { return _IsEnableUp; }
            set
            {
                if (_IsEnableUp != value)
                {
                    _IsEnableUp = value;
                    RaisePropertyChanged("IsEnableUp");
                }
            }
        }

        /// <summary>
        /// Downボタンの変数{ 0:非活性, 1:活性 }
        /// </summary>
        private int _IsEnableDown = 0;
        public int IsEnableDown
        {
            get { return _IsEnableDown; }
            set
            {
                if (_IsEnableDown != value)
                {
                    _IsEnableDown = value;
                    RaisePropertyChanged("IsEnableDown");
                }
            }
        }

        /// <summary>
        /// Addボタンクリック
        /// </summary>
        private ICommand _AddCommand = null;
        /// <summary>
        /// Each command is created once, on first read, and cached so later reads return the same
        /// instance.
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                if (this._AddCommand == null)
                {
                    this._AddCommand = new RelayCommand(parameter =>
                    {
                        ExecuteAddCommand();
                    });
                }

                return this._AddCommand;
            }
        }

        /// <summary>
        /// Editボタンクリック
        /// </summary>
        private ICommand _EditCommand = null;
        public ICommand EditCommand
        {
            get
            {
                if (this._EditCommand == null)
                {
                    this._EditCommand = new RelayCommand(parameter =>
                    {
                        ExecuteEditCommand();
                    });
                }

                return this._EditCommand;
            }
        }

        /// <summary>
        /// Deleteボタンクリック
        /// </summary>
        private ICommand _DeleteCommand = null;
        public ICommand DeleteCommand
        {
            get
            {
                if (this._DeleteCommand == null)
                {
                    this._DeleteCommand = new RelayCommand(parameter =>
                    {
                        ExecuteDeleteCommand();
                    });
                }

                return this._DeleteCommand;
            }
        }

        /// <summary>
        /// Upボタンクリック
        /// </summary>
        private ICommand _UpCommand = null;
        public ICommand UpCommand
        {
            get
            {
                if (this._UpCommand == null)
                {
                    this._UpCommand = new RelayCommand(parameter =>
                    {
                        ExecuteUpCommand();
                    });
                }

                return this._UpCommand;
            }
        }

        /// <summary>
        /// Downボタンクリック
        /// </summary>
        private ICommand _DownCommand = null;
        public ICommand DownCommand
        {
            get
            {
                if (this._DownCommand == null)
                {
                    this._DownCommand = new RelayCommand(parameter =>
                    {
                        ExecuteDownCommand();
                    });
                }

                return this._DownCommand;
            }
        }

        /// <summary>
        /// Closeボタンクリック
        /// </summary>
        private ICommand _CloseCommand = null;
        public ICommand CloseCommand
        {
            get
            {
                if (this._CloseCommand == null)
                {
                    this._CloseCommand = new RelayCommand(parameter =>
                    {
                        ExecuteCloseCommand();
                    });
                }

                return this._CloseCommand;
            }
        }

        /// <summary>
        /// Opens the add sub-dialog with the current array and appends the result to the array and
        /// the list alike.
        /// </summary>
        private void ExecuteAddCommand()
        {
            var optionAddSNMPv3InfoViewModel = new OptionAddSNMPv3InfoViewModel();

            optionAddSNMPv3InfoViewModel.MainViewModel = MainViewModel;
            var setting = optionAddSNMPv3InfoViewModel.ShowDialog(CommonSettingsArray);


            // A null result, or one with an empty user name, is dropped and nothing changes.
            if (setting != null && !setting.SNMPv3UserName.Equals(""))
            {
                // Builds a new array instead of writing into the old one, so the reference changes
                // and the setter raises PropertyChanged.
                var tmp = new List<CommonSettingsGroup>(this.CommonSettingsArray);
                tmp.Add(setting);
                this.CommonSettingsArray = tmp.ToArray();

                CommonSettingsList.Add(setting);
                
                // With a limit of 4, for example, the fourth add brings Count to 4 and Add becomes
                // 0.
                IsEnableAdd = (CommonSettingsList.Count < CommonSettingsMaxValue) ? 1 : 0; //設定最大値まで
                IsEnableEdit = (CommonSettingsList.Count != 0) ? 1 : 0;
                IsEnableDelete = (CommonSettingsList.Count != 0) ? 1 : 0;
                UpdateUpDownButton();
                // The new item is always last; 3 existing items give a selected index of 3 after
                // the add.
                SelectedSettingIndex = CommonSettingsList.Count - 1;
                BringItemIntoView(CommonSettingsList[SelectedSettingIndex], EventArgs.Empty);
            }

        }

        /// <summary>
        /// Opens the sub-dialog with the selected group's position and replaces that slot in both
        /// the array and the list.
        /// </summary>
        private void ExecuteEditCommand()
        {
            var optionAddSNMPv3InfoViewModel = new OptionAddSNMPv3InfoViewModel();
            optionAddSNMPv3InfoViewModel.MainViewModel = MainViewModel;
            var list = new List<CommonSettingsGroup>(CommonSettingsArray);
            
            // 対象のIndex取得
            int Index = list.FindIndex(x => x == CommonSettings);

            var setting = optionAddSNMPv3InfoViewModel.ShowDialog(Index,CommonSettingsArray);

            if (setting != null && !setting.SNMPv3UserName.Equals(""))
            {
                list[Index] = setting;
                this.CommonSettingsArray = list.ToArray();
                
                CommonSettingsList[Index] = setting;

                SelectedSettingIndex = Index;
                BringItemIntoView(CommonSettingsList[SelectedSettingIndex], EventArgs.Empty);
            }

        }

        /// <summary>
        /// Acts only after the user answers Yes in the warning box.
        /// </summary>
        private void ExecuteDeleteCommand()
        {
            if (MessageBox.Show(string.Format(ElnoVan.Properties.Resources.Index2830,ElnoVan.Properties.Resources.Index2840), ElnoVan.Properties.Resources.Index2823, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                // The position is captured before removal because the selection that follows is
                // based on it.
                int DeleteRowIndex = CommonSettingsList.IndexOf(CommonSettings);
                
                CommonSettingsList.Remove(CommonSettings);
                // Renumbers the remaining groups and rebuilds the array from the list, which keeps
                // the two copies aligned.
                UpdateSettingNoforDelete();
                if (CommonSettingsList.Count > 0)
                {
                    // Removing index 2 of 4 selects index 1; removing index 0 keeps index 0, which
                    // now holds the former second item.
                    if (DeleteRowIndex > 0)
                    {
                        SelectedSettingIndex = DeleteRowIndex - 1;
                    }
                    else
                    {
                        SelectedSettingIndex = DeleteRowIndex;
                    }
                    IsEnableEdit = 1;
                    IsEnableDelete = 1;
                }
                else
                {
                    SelectedSettingIndex = -1;
                    IsEnableEdit = 0;
                    IsEnableDelete = 0;
                }

                // Scrolls into view only for a selected index above 0, so neither index 0 nor -1
                // triggers the event.
                if (SelectedSettingIndex > 0)
                {
                    BringItemIntoView(CommonSettingsList[SelectedSettingIndex], EventArgs.Empty);
                }

                IsEnableAdd = (CommonSettingsList.Count < CommonSettingsMaxValue) ? 1 : 0; //設定最大値まで                
                UpdateUpDownButton();
               
            }
        }

        /// <summary>
        /// Swaps the selected group with the one above it in both the list and the array, then
        /// renumbers the two.
        /// </summary>
        private void ExecuteUpCommand()
        {
            if ((CommonSettingsList.IndexOf(CommonSettings) != 1) && (CommonSettingsList.Count < 2))
                return;

            int index = CommonSettingsList.IndexOf(CommonSettings);
            // The list is reordered with Move, which keeps the same item objects and raises a
            // single move notification.
            CommonSettingsList.Move(index, (index - 1));

            // The array is swapped in place, so its reference does not change and the property
            // setter does not fire; NotifyCommonSettingsChange propagates the new order instead.
            CommonSettingsGroup Tmp = CommonSettingsArray[index];
            CommonSettingsArray[index] = CommonSettingsArray[(index - 1)];
            CommonSettingsArray[(index - 1)] = Tmp;

            // SettingNo is 1-based by position; moving up from index 2 gives the item now at 1
            // SettingNo 2 and the one pushed to 2 SettingNo 3.
            CommonSettingsArray[index].SettingNo = index + 1;
            CommonSettingsArray[(index - 1)].SettingNo = index;

            UpdateUpDownButton();

            // Up and Down are the only paths here that write the array back to the settings object
            // and call NotifyChanged.
            NotifyCommonSettingsChange();

            SelectedSettingIndex = index - 1;
            BringItemIntoView(CommonSettingsList[SelectedSettingIndex], EventArgs.Empty);

        }

        /// <summary>
        /// Swaps the selected group with the one below it, but only when it is not already last.
        /// </summary>
        private void ExecuteDownCommand()
        {
            if ((CommonSettingsList.IndexOf(CommonSettings) != 1) && (CommonSettingsList.Count < 2))
                return;
            if (CommonSettingsList.IndexOf(CommonSettings) < (CommonSettingsList.Count - 1))
            {
                int index = CommonSettingsList.IndexOf(CommonSettings);
                CommonSettingsList.Move(index, (index + 1));

                CommonSettingsGroup Tmp = CommonSettingsArray[index];
                CommonSettingsArray[index] = CommonSettingsArray[(index + 1)];
                CommonSettingsArray[(index + 1)] = Tmp;

                // Moving down from index 1, for example, gives the item pushed to 1 SettingNo 2
                // and the moved item, now at 2, SettingNo 3.
                CommonSettingsArray[index].SettingNo = index + 1;
                CommonSettingsArray[(index + 1)].SettingNo = index + 2;

                UpdateUpDownButton();

                NotifyCommonSettingsChange();
                SelectedSettingIndex = index + 1;                 
                BringItemIntoView(CommonSettingsList[SelectedSettingIndex], EventArgs.Empty);
            }
        }

        private void ExecuteCloseCommand()
        {
            CloseDialogBox(true);
        }       

       
        /// <summary>
        /// SNMPv3共通設定削除時のSetting no変更処理
        /// </summary>
        private void UpdateSettingNoforDelete()
        {
            if (CommonSettingsList.Count != 0)
            {
                for (var i = 0; i < CommonSettingsList.Count; i++)
                {
                    CommonSettingsList[i].SettingNo = i + 1;
                }
            }

            CommonSettingsArray = CommonSettingsList.ToArray();
        }

        /// <summary>
        /// Up・Downボタン制御
        /// </summary>
        private void UpdateUpDownButton()
        {
            var list = new List<CommonSettingsGroup>(CommonSettingsArray);
            // 対象のIndex取得
            int Index = list.FindIndex(x => x == CommonSettings);

            // An empty or single-item list, or a selection that is not found, disables both
            // buttons.
            if (list.Count <= 1 || Index < 0)
            {
                /* 要素なし、1つの時は選択不可にする */
                IsEnableUp = 0;
                IsEnableDown = 0;
            }
            else if (Index <= 0)
            {
                IsEnableUp = 0;
                IsEnableDown = 1;
            }
            else if (Index >= (list.Count - 1))
            {
                IsEnableUp = 1;
                IsEnableDown = 0;
            }
            else
            {
                IsEnableUp = 1;
                IsEnableDown = 1;
            }
        }
        
        /// <summary>
        /// SNMPv3共通設定変更
        /// </summary>
        private void NotifyCommonSettingsChange()
        {
            _SNMPv3Settings.SNMPv3CommonSettings = CommonSettingsArray;
            OptionSettings.GetInstance().NotifyChanged();           
        }
    }
}
