/*
 * Alert list for a set of group IDs. The constructor splits a semicolon-separated ID string and
 * fetches the matching alerts from the alert manager. The list control is bound to them once the
 * window has loaded, and OK just closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ElnoVan.Data;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// RegisteredAlertsWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class RegisteredAlertsWindow : Window
    {
        AlertDataManager m_AlertDataManager;
        List<AlertData> m_AlertDataList;
        public RegisteredAlertsWindow(Window view, string TargetGroupIDs)
        {
            Owner = view;
            m_AlertDataManager = AlertDataManager.Instance;
            // For example "A;B" yields two IDs, while an empty string yields a single empty ID.
            List<string> TargetGroupIDList = TargetGroupIDs.Split(';').ToList();
            m_AlertDataList = m_AlertDataManager.GetAlertDataListByGroupIDs(TargetGroupIDList);

            InitializeComponent();
            Title = BindDataManager.Instance.ApplicationTitle;

        }

        private void OnButtonOK(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            RegisterdAlertList.ItemsSource = m_AlertDataList;
        }
    }
}
