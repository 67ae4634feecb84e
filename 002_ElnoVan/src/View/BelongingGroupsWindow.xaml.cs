/*
 * Lists the device groups that contain a given device. The constructor asks the group at index 1
 * of the shared group tree to collect matching child groups into a list, before the XAML is built.
 * The Loaded handler then binds that already-filled list to the grid. The OK button only closes
 * the window.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using ElnoVan.ViewModel;
using Xceed.Wpf.DataGrid;

namespace ElnoVan.View
{
    /// <summary>
    /// BelongingGroupsWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class BelongingGroupsWindow : Window
    {
        private BindDataManager m_BindDataManager;
        private ObservableCollection<DeviceGroup> m_BelongingGroupPathList = new ObservableCollection<DeviceGroup>();

        #region Constructor
        public BelongingGroupsWindow( Window view, string deviceId)
        {
            Owner = view;
            m_BindDataManager = BindDataManager.Instance;

            //所属するグループを洗い出す
            m_BindDataManager.GroupTree[1].SearchChildGroupList(m_BelongingGroupPathList, null,
                (group) =>
                {
                    // A group matches when its member list contains the device ID exactly as it
                    // was passed to the constructor.
                    return group.GroupMemberList.Contains(deviceId);
                }
            );

            InitializeComponent();

            Title = ViewModel.BindDataManager.Instance.ApplicationTitle;
        }
        #endregion Constructor

        #region Event handler
        private void OnButtonOK(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //グループパスを表示
            BelongingGroupList.ItemsSource = this.m_BelongingGroupPathList;
        }
        #endregion Event handler
    }
}
