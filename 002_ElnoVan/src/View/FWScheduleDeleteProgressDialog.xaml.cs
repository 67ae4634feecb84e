using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using ElnoVan.Model;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// Progress while the agent deletes firmware update schedules (several can be cancelled between
    /// two deletes). DialogResult tells whether all were deleted; ErrorMsg and MsgImage hold the
    /// message otherwise. The list window's edit locks of the schedules left are released.
    /// </summary>
    public partial class FWScheduleDeleteProgressDialog : Window
    {
        private FWScheduleDeleteProgressViewModel m_ViewModel;
        private FWUpdateListWindow m_Owner;
        private CancellationTokenSource m_Cts = new CancellationTokenSource();

        public string ErrorMsg { get; private set; }

        public MessageBoxImage MsgImage { get; private set; }

        public FWScheduleDeleteProgressDialog(List<FWUpdateScheduleData> schedules, FWUpdateListWindow owner)
        {
            InitializeComponent();
            Owner = m_Owner = owner;
            DataContext = m_ViewModel = new FWScheduleDeleteProgressViewModel(schedules, this);
            buttonCancel.IsEnabled = schedules.Count > 1;
        }

        /// <summary>
        /// The ids of the schedules deleted.
        /// </summary>
        public List<string> DeletedScheduleIds()
        {
            return m_ViewModel.DeletedSchedule;
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                string errMsg;
                MessageBoxImage msgImage;
                bool result = m_ViewModel.DeleteFWUpdateSchedule(out errMsg, out msgImage, m_Cts);
                m_ViewModel.RevertFWUpdateSchduleStatus(m_Owner.ChangeStatusIdList);
                Dispatcher.Invoke(new Action(() =>
                {
                    ErrorMsg = errMsg;
                    MsgImage = msgImage;
                    DialogResult = result;
                }));
            });
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            m_Cts.Cancel();
            buttonCancel.IsEnabled = false;
        }
    }
}
