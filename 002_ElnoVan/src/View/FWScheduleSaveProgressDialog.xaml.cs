using System;
using System.Threading.Tasks;
using System.Windows;
using ElnoVan.ViewModel;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;

namespace ElnoVan.View
{
    /// <summary>
    /// Progress while the agent saves a firmware update schedule. DialogResult tells whether it was
    /// saved; msgImg and msgString hold the message of a failure.
    /// </summary>
    public partial class FWScheduleSaveProgressDialog : Window
    {
        private FWScheduleSaveProgressViewModel m_ViewModel;

        public MessageBoxImage msgImg { get; private set; }

        public string msgString { get; private set; }

        public FWScheduleSaveProgressDialog(FirmwareSchedule schedule, Window owner)
        {
            InitializeComponent();
            Owner = owner;
            DataContext = m_ViewModel = new FWScheduleSaveProgressViewModel(schedule);
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() => m_ViewModel.SaveFWUpdateSchedule()).ContinueWith(t => Dispatcher.Invoke(new Action(() =>
            {
                msgImg = m_ViewModel.msgIcon;
                msgString = m_ViewModel.msgString;
                DialogResult = t.Status == TaskStatus.RanToCompletion && t.Result;
            })));
        }
    }
}
