/*
 * Options window hosting a menu of pages, each backed by a page view model in the main view
 * model's list. The view model receives delegates to show and close the window. Moving to another
 * menu item is refused when the page being left reports it cannot be left. Closing the window
 * other than through a command runs the cancel command, which can keep it open.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ElnoVan.Data;
using ElnoVan.ViewModel.SubViewModel;
using ElnoVan.ViewModel;
using ElnoVan.ViewModel.Option;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionView.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionView : Window
    {
        /// <summary>
        /// Shared settings singleton, fetched once when the class is first used.
        /// </summary>
        private static OptionSettings OptionSettingData =  OptionSettings.GetInstance();
        public OptionView()
        {
            this.DataContextChanged += (s, e) =>
            {
                if (this.DataContext is OptionViewModel viewModel)
                {
                    viewModel.ShowDialogBox = () => ShowDialog().GetValueOrDefault();
                    viewModel.CloseDialogBox = (bool result) => DialogResult = result;
                }

            };
            InitializeComponent();
        }

        #region フォーカス移動

        private void OptionFrame_Loaded(object sender, RoutedEventArgs e)
        {
        }



        #endregion

        /// <summary>
        /// OKボタンを押下したときにフォーカスを当てる（LostFocusのイベントを走らせる）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            Button okButton = sender as Button;

            if(okButton != null)
            {
                // LostFocusにしてフォーカスを奪い、入力チェック処理を発火させる
                okButton.Focus();
            }
        }

        private void OptionMenuListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            OptionViewModel viewModel = this.DataContext as OptionViewModel;
            if (viewModel == null)
            {
                return;
            }
            // PrevIndex of -1 means no page has been shown yet; otherwise a false from the
            // previous page's CanTransit moves the selection back to it.
            if ((viewModel.PrevIndex != -1) &&!viewModel.PageVmList[viewModel.PrevIndex].CanTransit())
            {
                viewModel.SelectedIndex =  viewModel.PrevIndex;
                return;
            }
            //初期化が完了したタイミング
            if (viewModel.SelectedIndex == 0)
            {
                // A selection landing on index 0 is redirected to index 1.
                viewModel.SelectedIndex = 1;
            }
                
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            OptionViewModel viewModel = this.DataContext as OptionViewModel;
            if (viewModel == null)
            {
                return;
            }

            // Skipped when the close came from a command or while the page at list index 17
            // reports IsSystemRestoring; otherwise a false from the cancel command cancels the
            // close.
            if (!viewModel.IsClosingByCommand && !((OptionSystemPageViewModel)viewModel.PageVmList[17]).IsSystemRestoring)
            {
                e.Cancel = !viewModel.ExecuteCancelCommand();
            }
        }
    }
}
