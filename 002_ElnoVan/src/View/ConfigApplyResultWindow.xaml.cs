/*
 * Shows the summary result of applying a configuration difference and lets the user either close
 * it or ask for the detailed result. Both buttons close the window. Before closing, each writes
 * the choice to DisplayDetailResult on the CallApplyTemplateViewModel passed in, which is how the
 * choice leaves this window.
 */
using ElnoVan.ViewModel;
using System.Windows;

/* ラベル EDAS_Client_ConfigApplyResultWindow */

namespace ElnoVan.View
{
    public partial class ConfigApplyResultWindow : Window
    {
        // 配信テンプレートの表示データ情報格納先
        private CallApplyTemplateViewModel m_CallApplyViewModel;

        public ConfigDataManager DataManager
        {
            get
            {
                return ConfigDataManager.Instance;
            }
        }

        /// <summary>
        /// 構成差分適用結果画面表示用コンストラクタ
        /// </summary>
        /// <param name="vm">配信画面表示用データ格納用ViewModel</param>
        public ConfigApplyResultWindow(CallApplyTemplateViewModel vm)
        {
            InitializeComponent();
            m_CallApplyViewModel = vm;
            this.DataContext = new ConfigApplyResultViewModel(vm);
        }
        //－－－ラベル EDAS_Client＿ConfigApplyResultWindow－－－
        /// <summary>
        /// 閉じるボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void close_button_Click(object sender, RoutedEventArgs e)
        {
            // Closing the window any other way, such as from the title bar, leaves
            // DisplayDetailResult at its earlier value.
            m_CallApplyViewModel.DisplayDetailResult = false;
            Close();
        }

        /// <summary>
        /// 適用詳細結果ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void resultDetail_button_Click(object sender, RoutedEventArgs e)
        {
            m_CallApplyViewModel.DisplayDetailResult = true;
            Close();
        }
    }
}
