/*
 * Dialog that shows the detailed status of one firmware update schedule. The caller must call
 * GetScheduleDetail to load data into the view model before showing it, and the OK button closes
 * it with a true result.
 */
using System.Windows;
using ElnoVan.Model;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// FWUpdateDetailStatusWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class FWUpdateDetailStatusWindow : Window
    {
        private FWUpdateDetailStatusViewModel m_viewModel;
        /// <summary>
        /// コンストラクター
        /// </summary>
        public FWUpdateDetailStatusWindow()
        {
            InitializeComponent();
            // The same view model instance is kept in a field so GetScheduleDetail can reach it
            // after it becomes the binding source.
            this.DataContext = m_viewModel = new FWUpdateDetailStatusViewModel();
        }
        /// <summary>
        /// スケジュール詳細ステータスを取得します。
        /// </summary>
        /// <param name="schedule"></param>
        /// <returns>true:成功/false:失敗</returns>
        public bool GetScheduleDetail(FWUpdateScheduleData schedule)
        {
            return m_viewModel.ViewStatusDetail(schedule);
        }
        /// <summary>
        /// OKボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes ShowDialog
            // return true.
            this.DialogResult = true;
        }
    }
}
