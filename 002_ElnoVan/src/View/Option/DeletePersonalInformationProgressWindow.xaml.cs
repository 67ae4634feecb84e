using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using ElnoVan.ViewModel.Option;

namespace ElnoVan.View.Option
{
    /// <summary>
    /// Progress of the replacing of the personal information chosen in
    /// DeletePersonalInformationWindow. Its DataContext is the local server authentication page's
    /// view model; the window closes with true when the agent completed the replacing, with false
    /// when it failed or was cancelled (the view model's m_ctSource tells which).
    /// </summary>
    public partial class DeletePersonalInformationProgressWindow : Window
    {
        public DeletePersonalInformationProgressWindow()
        {
            InitializeComponent();
        }

        // The replacing starts once the window shows, off the UI thread, so that the bar moves.
        private void Window_ContentRendered(object sender, System.EventArgs e)
        {
            var vm = (OptionLocalServerAuthenticationSettingsPageViewModel)DataContext;
            vm.m_ctSource = new CancellationTokenSource();
            Task.Factory.StartNew(() => vm.PollingDeletingStatus(vm.DeleteJobHistory()))
                .ContinueWith(t => Dispatcher.Invoke(() => DialogResult = t.Status == TaskStatus.RanToCompletion && t.Result));
        }
    }
}
