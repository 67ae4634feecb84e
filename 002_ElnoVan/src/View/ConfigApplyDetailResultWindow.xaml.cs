/*
 * Shows the detailed result of applying a configuration difference. It uses a
 * ConfigApplyDetailResultViewModel built from the caller's CallApplyTemplateViewModel and this
 * window. Both detail grids are kept free of any selection. The log button hands off to the view
 * model's ShowLogDetail.
 */
using ElnoVan.ViewModel;
using System;
using System.Windows;
using Xceed.Wpf.DataGrid;

/* ラベル EDAS_Client_ConfigApplyDetailResultWindow */

namespace ElnoVan.View
{
    public partial class ConfigApplyDetailResultWindow : Window
    {
        // 配信テンプレートの表示データ情報格納先
        private CallApplyTemplateViewModel m_CallApplyViewModel;
        // 対象機器の配信先ログ取得用ID
        private string m_logId;
        // ViewModel
        private ConfigApplyDetailResultViewModel ViewModel
        {
            get { return this.DataContext as ConfigApplyDetailResultViewModel; }
        }

        /// <summary>
        /// Returns the shared ConfigDataManager singleton on every read; the window keeps no
        /// reference to it.
        /// </summary>
        public ConfigDataManager DataManager
        {
            get
            {
                return ConfigDataManager.Instance;
            }
        }

        /// <summary>
        /// 構成差分適用詳細結果画面表示用コンストラクタ
        /// </summary>
        /// <param name="vm">配信画面表示用データ格納先ViewModel</param>
        /// <param name="logId">対象機器の配信先ログ取得用ID</param>
        public ConfigApplyDetailResultWindow(CallApplyTemplateViewModel vm , String logId)
        {
            InitializeComponent();
            m_CallApplyViewModel = vm;
            m_logId = logId;
            // The view model gets both the caller's vm and this window, and becomes the
            // DataContext that the ViewModel property reads back.
            this.DataContext = new ConfigApplyDetailResultViewModel(vm, this);
        }
        // 閉じるボタンをクリックした際にウィンドウを閉じる
        private void close_button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 詳細情報データグリッドでセルを選択すると
        /// 行全体に選択状態がつくため選択状態を解除する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridDetailWindow_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            DataGridControl grid = sender as DataGridControl;
            if (grid != null)
            {
                grid.SelectedItem = null;
            }
        }

        private void GridConfigItemDescription_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            DataGridControl grid = sender as DataGridControl;
            // Clears the selection the same way as the detail grid above, here for the
            // configuration item description grid.
            if (grid != null)
            {
                grid.SelectedItem = null;
            }
        }

        /// <summary>
        /// ログを見るボタンをクリックした際の処理
        /// 詳細ログ情報ウィンドウを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void log_detail_button_Click(object sender, RoutedEventArgs e)
        {
            // Opening the detail log window is left entirely to the view model.
            this.ViewModel.ShowLogDetail();
        }
    }
}
