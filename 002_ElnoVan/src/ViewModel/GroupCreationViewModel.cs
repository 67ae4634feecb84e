/*
 * Drives the dialog that creates a device group or edits the name and parent of an existing one,
 * and supplies the parent-group lists for the add/remove screens. Setting ParentGroupDisplayMode
 * resets the dialog state from DeviceGroup's static selection, so it must be set before the view
 * reads UserGroupTree or runs the commands. CreateNewGroup validates the name and nesting depth,
 * changes the in-memory tree through MoveGroup, commits automatic-sorting conditions and reflects
 * the change through BindDataManager. CloseView then reports the outcome to the view.
 */
using ElnoVan.Common;
using ElnoVan.ViewModel.BindData;
using ElnoVan.ViewModel.SubViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// グループ作成画面のビューモデルクラスです。
    /// </summary>
    class GroupCreationViewModel : ViewModelBase
    {
        /// <summary>
        /// BindDataManagerクラス
        /// </summary>
        private BindDataManager m_BindDataManager;

        /// <summary>
        /// 自動設定ビューモデルクラス
        /// </summary>
        private AutoSortingViewModel m_AutoSortingViewModel;

        /// <summary>
        /// 自動設定クラスマネージャ
        /// </summary>
        private AutoSortingManager m_AutoSortingManager;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public GroupCreationViewModel()
        {
            // Both managers are obtained as single shared instances, so the group tree seen here
            // is the one used by the rest of the application.
            this.m_BindDataManager = BindDataManager.Instance;
            this.m_AutoSortingManager = AutoSortingManager.GetInstance();
        }

        /// <summary>
        /// 新規作成グループのプロパティを取得または設定します。
        /// </summary>
        public DeviceGroup NewGroup
        {
            get;
            set;
        }

        /// <summary>
        /// 格納されている各項目の名称を取得または設定します。
        /// </summary>
        public string TitleName
        {
            get;
            set;
        }

        /// <summary>
        /// 実行ボタンの名称を取得します。
        /// </summary>
        public string ButtonName
        {
            get
            {
                // Only the add/remove screen uses the alternate label; every other mode shares the
                // other resource text.
                if (this.ParentGroupDisplayMode == DeviceGroupCommand.AddRemove)
                {
                    return Properties.Resources.Index1018;
                }
                else
                {
                    return Properties.Resources.Index138;
                }
            }
        }

        /// <summary>
        /// 閉じる処理を取得または設定します。
        /// </summary>
        public Action<bool> CloseView
        {
            get;
            set;
        }

        /// <summary>
        /// 自動設定ビューモデルオブジェクトを取得または設定します。
        /// </summary>
        public AutoSortingViewModel AutoSortingView
        {
            get { return this.m_AutoSortingViewModel; }
            set { this.m_AutoSortingViewModel = value; }
        }

        /// <summary>
        /// グループ追加・編集表示設定を取得または設定します。
        /// </summary>
        public DeviceGroupCommand ParentGroupDisplayMode
        {
            get { return this.parentGroupDisplayMode; }
            set
            {
                this.parentGroupDisplayMode = value;
                // Every assignment, even of the same value, reinitializes the dialog fields from
                // DeviceGroup's static selection and discards the name and parent entered so far.
                this.InitializeUIComponent();
            }
        }
        private DeviceGroupCommand parentGroupDisplayMode;

        /// <summary>
        /// UIコンポーネントを初期化します。
        /// </summary>
        private void InitializeUIComponent()
        {
            // Add mode starts with no group, and the auto-sorting view model is built for a null
            // group. The default parent is GroupTree[1] when the context menu was opened on the
            // user-defined root or a standard group is selected; otherwise it is the selected
            // group.
            if (this.parentGroupDisplayMode == DeviceGroupCommand.Add)
            {
                // グループ新規作成
                this.NewGroup = null;
                this.NewGroupName = "";
                this.TitleName = Properties.Resources.Index1635;

                // 自動設定クラス初期化
                this.m_AutoSortingViewModel = new AutoSortingViewModel(this.NewGroup);

                if (DeviceGroup.IsContextMenuExecutingAtUserDefineGroupRoot == true)
                {
                    this.SelectedParentGroup = this.m_BindDataManager.GroupTree[1];
                }
                else if (DeviceGroup.IsStandardGroup == true)
                {
                    this.SelectedParentGroup = this.m_BindDataManager.GroupTree[1];
                }
                else
                {
                    this.SelectedParentGroup = DeviceGroup.SelectedItem;
                }
            }
            else if (this.parentGroupDisplayMode == DeviceGroupCommand.Edit)
            {
                //グループ編集
                this.NewGroup = DeviceGroup.SelectedItem;

                // 自動設定クラス初期化
                this.m_AutoSortingViewModel = new AutoSortingViewModel(this.NewGroup);

                // Edit mode works on the selected group object itself, so later name and parent
                // changes apply to the live tree; the dialog starts from the group's current
                // parent and name.
                this.SelectedParentGroup = DeviceGroup.SelectedItem.Parent;
                this.NewGroupName = DeviceGroup.SelectedItem.Name;
                this.TitleName = Properties.Resources.Index1636;
            }
            else
            {
                // グループ追加_削除画面の場合
                this.IsNext = false;
                // Other modes start with no parent selected and leave the auto-sorting view model
                // as it was; UserGroupTree picks the first listed group when it is read.
                this.SelectedParentGroup = null;
            }
        }

        /// <summary>
        /// 作成予定のグループ名を取得または設定します。
        /// </summary>
        public string NewGroupName
        {
            get;
            set;
        }

        /// <summary>
        /// 作成予定のグループを作成する親グループのリストを取得します。
        /// </summary>
        public IEnumerable<DeviceGroup> UserGroupTree
        {
            get
            {
                // A new collection is built on every read, so the list reflects the tree at the
                // moment the view asks for it.
                ObservableCollection<DeviceGroup> tempGroupTree = new ObservableCollection<DeviceGroup>();

                if (this.ParentGroupDisplayMode == DeviceGroupCommand.Add)
                {
                    // Add mode lists GroupTree[1] itself, followed by what SearchChildGroupList
                    // collects below it.
                    tempGroupTree.Add(this.m_BindDataManager.GroupTree[1]);
                    this.m_BindDataManager.GroupTree[1].SearchChildGroupList(tempGroupTree);
                    return tempGroupTree;
                }
                else if (this.ParentGroupDisplayMode == DeviceGroupCommand.Edit)
                {
                    tempGroupTree.Add(this.m_BindDataManager.GroupTree[1]);
                    // Edit mode passes a predicate that rejects the group being edited, so that
                    // group is not offered as its own parent.
                    this.m_BindDataManager.GroupTree[1].SearchChildGroupList(tempGroupTree, (DeviceGroup group) => group != DeviceGroup.SelectedItem);
                    return tempGroupTree;
                }
                else if (this.ParentGroupDisplayMode == DeviceGroupCommand.AddRemove)
                {
                    // グループ追加_削除画面の場合

                    // 自動ソートのグループ以外を追加する
                    this.m_BindDataManager.GroupTree[1].SearchChildGroupList(tempGroupTree, null, (DeviceGroup group) => !group.AutoFlag);

                    // 最初のグループを選択しておく
                    if (tempGroupTree.Count > 0)
                    {
                        // Reading this property in add/remove mode also changes state: the
                        // selection is reset to the first non-automatic group, or left unchanged
                        // when there is none. GroupTree[1] itself is not added in this mode.
                        this.SelectedParentGroup = tempGroupTree[0];
                    }

                    return tempGroupTree;
                }
                else
                {
                    // グループ追加_削除上り下り画面の場合
                    this.m_BindDataManager.GroupTree[1].SearchChildGroupList(tempGroupTree, null, (DeviceGroup group) => (!group.AutoFlag && group != DeviceGroup.SelectedItem));

                    // 最初のグループを選択しておく
                    if (tempGroupTree.Count > 0)
                    {
                        // The selection is reset as in add/remove mode, but the currently selected
                        // group is also excluded from the list.
                        this.SelectedParentGroup = tempGroupTree[0];
                    }


                    return tempGroupTree;
                }
            }
        }

        /// <summary>
        /// 選択された親グループ作成モードを取得または設定します。
        /// </summary>
        public DeviceGroup SelectedParentGroup
        {
            get;
            set;
        }

        /// <summary>
        /// 次へ処理かを取得または設定します。
        /// </summary>
        public bool IsNext
        {
            get;
            set;
        }

        /// <summary>
        /// 次へボタンのコマンドを取得します。
        /// </summary>
        public ICommand NextButtonClicked
        {
            get
            {
                if (this.nextButtonClicked == null)
                {
                    // The command is created lazily and cached, so the view binds to one instance;
                    // it only sets IsNext, and it can run only while a parent group is selected.
                    this.nextButtonClicked = new RelayCommand((parameter) =>
                    {
                            this.IsNext = true;
                    },
                    (parameter) =>
                    {
                        if (this.SelectedParentGroup == null)
                        {
                            return false;
                        }
                        return true;
                    });
                }
                return this.nextButtonClicked;
            }
        }
        private ICommand nextButtonClicked;

        /// <summary>
        /// 新規グループ作成ボタンのコマンドを取得します。
        /// </summary>
        public ICommand CreateNewGroup
        {
            get
            {
                if (this.createNewGroup == null)
                {
                    // Execute handles Add and Edit and does nothing in any other mode. CanExecute,
                    // below, requires a parent, a non-empty name and, with auto sorting on, at
                    // least one condition.
                    this.createNewGroup = new RelayCommand((parameter) =>
                    {
                        if (this.ParentGroupDisplayMode == DeviceGroupCommand.Add)
                        {
                            // Trailing spaces are removed before validation, so "A  " and "A"
                            // count as the same name; a name made only of spaces becomes empty,
                            // and the command then returns without closing.
                            this.NewGroupName = this.NewGroupName.TrimEnd();

                            if (this.IsCanCreateNewGroup())
                            {
                                if (this.SelectedParentGroup != null && this.NewGroupName != "")
                                {
                                    try
                                    {
                                        // Convert.ToInt32 turns the auto-sorting flag into 1 when
                                        // it is on and 0 when it is off.
                                        this.NewGroup = new DeviceGroup("0", this.NewGroupName, this.SelectedParentGroup.GroupID, Convert.ToInt32(this.m_AutoSortingViewModel.IsUseAutoSorting), 0, "0", "0");
                                        this.NewGroup.Parent = this.SelectedParentGroup;

                                        // 親グループに所属させる形で統合
                                        this.NewGroup.MoveGroup(DeviceGroupMoveMode.Belong, this.SelectedParentGroup);
                                        // The parent is expanded so the new group is visible in
                                        // the tree after the dialog closes.
                                        this.SelectedParentGroup.IsExpanded = true;

                                        // Conditions are committed only after MoveGroup, using the
                                        // new group's GroupID; they are then copied onto the group
                                        // and applied.
                                        if (this.m_AutoSortingViewModel.IsUseAutoSorting == true)
                                        {
                                            // 条件をコミット
                                            this.m_AutoSortingViewModel.CommitAutoSortingCondition(this.NewGroup.GroupID);

                                            // 自動設定クラス作成
                                            this.NewGroup.AutoSortingList = this.m_AutoSortingViewModel.CopyAutoSortingList;

                                            // 自動設定再適用
                                            this.NewGroup.ExecuteNewAutoSorting();
                                        }

                                        // 更新
                                        if (this.m_BindDataManager.ReflectDBQueuingDeviceGroup(null, true) == false)
                                        {
                                            // A failed reflect is turned into an exception so it
                                            // lands in the same catch as any other failure. After
                                            // the error message, Add mode still closes with true,
                                            // while Edit mode closes with false.
                                            throw new Exception();
                                        }

                                        // 画面を閉じる
                                        this.CloseView(true);
                                    }
                                    catch
                                    {
                                        // 失敗
                                        MessageBox.Show(Properties.Resources.Index613, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);

                                        // 新規作成
                                        this.CloseView(true);
                                    }
                                }
                            }
                        }
                        else if (this.ParentGroupDisplayMode == DeviceGroupCommand.Edit)
                        {
                            // Edit validation trims the name and may show its own message boxes;
                            // when it fails, the dialog stays open.
                            if (this.IsChangerableGroupPosition())
                            {
                                try
                                {
                                    // The comparison is by reference. With a new parent, the group
                                    // is renamed and moved and the whole change is reflected. With
                                    // the same parent, only the stored name and parent ID are
                                    // updated, and the in-memory name changes only if that update
                                    // returns true.
                                    if (this.SelectedParentGroup != this.NewGroup.Parent)
                                    {
                                        this.NewGroup.Name = this.NewGroupName;
                                        this.NewGroup.MoveGroup(DeviceGroupMoveMode.Belong, this.SelectedParentGroup);

                                        this.SelectedParentGroup.IsExpanded = true;

                                        // 更新
                                        if (this.m_BindDataManager.ReflectDBQueuingDeviceGroup(null, true) == false)
                                        {
                                            throw new Exception();
                                        }
                                    }
                                    else 
                                    {
                                        if  ( this.NewGroup.UpdateGroupDBData(this.NewGroupName,this.NewGroup.ParentID )==true)
                                        {
                                            this.NewGroup.Name = this.NewGroupName;
                                        }                                                                
                                    }


                                    // Auto-sorting conditions are committed in both branches,
                                    // after the move or the rename.
                                    if (this.m_AutoSortingViewModel.IsUseAutoSorting == true)
                                    {
                                        // 条件をコミット
                                        this.m_AutoSortingViewModel.CommitAutoSortingCondition(this.NewGroup.GroupID);

                                        // 自動設定クラス作成
                                        this.NewGroup.AutoSortingList = this.m_AutoSortingViewModel.CopyAutoSortingList;

                                        // 自動設定再適用
                                        this.NewGroup.ExecuteNewAutoSorting();
                                    }

                                    // 画面を閉じる
                                    this.CloseView(true);
                                }
                                catch
                                {
                                    // 失敗
                                    MessageBox.Show(Properties.Resources.Index583, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);

                                    // 変更なしで閉じる
                                    this.CloseView(false);
                                }
                            }
                        }
                    },
                    (a) => 
                        {
                            // CanExecute reads the untrimmed name, so a name made only of spaces
                            // enables the button; Execute then trims it and does nothing.
                            if (this.SelectedParentGroup == null)
                                return false;

                            if (this.NewGroupName != "")
                            {
                                // With auto sorting on, CopyAutoSortingList must hold at least one
                                // condition before the group can be created or saved.
                                if (this.m_AutoSortingViewModel.IsUseAutoSorting == false || this.m_AutoSortingViewModel.CopyAutoSortingList.Count > 0)
                                {
                                    return true;
                                }
                            }
                            return false;
                        }
                    );
                }
                return this.createNewGroup;
            }
        }
        private ICommand createNewGroup;

        /// <summary>
        /// 一度行ったグループの変更可能な位置が変更可能か確認する
        /// </summary>
        /// <returns></returns>
        bool IsChangerableGroupPosition()
        {
            // Trimming writes back to NewGroupName, so the trimmed text is what gets saved.
            this.NewGroupName = this.NewGroupName.TrimEnd();

            // 空なら確定しないように
            if (string.IsNullOrEmpty(this.NewGroupName))
            {
                // An empty name is rejected without a message.
                return false;
            }

            // Backslash and semicolon are refused in group names, the same rule
            // IsCanCreateNewGroup applies.
            if (this.NewGroupName.Contains("\\") || this.NewGroupName.Contains(";"))
            {
                MessageBox.Show(Properties.Resources.Index1061, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK);
                return false;
            }


            // サブグループに自分と同じ名前のものがないか
            foreach (var subGroup in this.SelectedParentGroup.ChildGroups)
            {
                // The edited group is skipped, so keeping its own name under its current parent is
                // not counted as a duplicate.
                if (subGroup != this.NewGroup)
                {
                    if (subGroup.Name == this.NewGroupName)
                    {
                        MessageBox.Show(Properties.Resources.Index1332, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK);
                        return false;
                    }
                }
            }


            // Example: NewGroup at Level 3 under a parent at Level 5 gives a threshold of 3 + 8 -
            // 5 = 6, so any group in its subtree at Level 6 or deeper fails. Applied to NewGroup
            // itself, the test reduces to parent Level >= 8, the same limit IsCanCreateNewGroup
            // uses.
            Func<DeviceGroup, bool> bottomValidator = group => group.Level >= this.NewGroup.Level + 8 - this.SelectedParentGroup.Level;

            // 現在のグループの一番したとおしたグループのレベルを確認して一番したが最大を超えないように。
            if (bottomValidator(this.NewGroup))
            {
                MessageBox.Show(Properties.Resources.Index253, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK);
                return false;
            }

            // 下にグループがないか確認する
            ObservableCollection<DeviceGroup> subGroupList = new ObservableCollection<DeviceGroup>();
            // The validator is passed as the collection filter, so every group collected here
            // breaks the depth limit, and a non-empty list rejects the change.
            this.NewGroup.SearchChildGroupList(subGroupList,null, bottomValidator);

            if (subGroupList.Count > 0)
            {
                MessageBox.Show(Properties.Resources.Index253, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK);
                return false;
            }

            return true;
        }

        /// <summary>
        /// グループ新規追加画面で新しいグループが作成できるかを判定します。
        /// </summary>
        /// <returns>作成可能であれば true を返します。</returns>
        private bool IsCanCreateNewGroup()
        {
            // [GUI-INPUT-004]
            if (this.NewGroupName.Contains("\\") || this.NewGroupName.Contains(";"))
            {
                MessageBox.Show(Properties.Resources.Index1061, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK);
                return false;
            }

            // A parent at Level 8 or deeper cannot take a new child.
            if (this.SelectedParentGroup.Level >= 8)
            {
                MessageBox.Show(Properties.Resources.Index251, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK);
                return false;
            }

            foreach(var group in this.SelectedParentGroup.ChildGroups)
            {
                // Names are compared with ==, so the match is exact and case-sensitive; unlike the
                // edit check, no group is skipped, because the new group is not yet a child.
                if(group.Name == this.NewGroupName )
                {
                    MessageBox.Show(Properties.Resources.Index1333, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK);
                    return false;
                }
            }
            return true;
        }

        public bool IsNotMaxGroupCount
        {
            get
            {
                 // Counts the groups SearchChildGroupList collects under GroupTree[1], without
                 // adding GroupTree[1] first; a count of 1999 gives true and 2000 gives false.
                 ObservableCollection<DeviceGroup> tempGroupTree = new ObservableCollection<DeviceGroup>();
                    this.m_BindDataManager.GroupTree[1].SearchChildGroupList(tempGroupTree);
                    return tempGroupTree.Count < 2000;
            }
        }
    }
}
