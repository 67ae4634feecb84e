using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;

namespace ElnoVan.View
{
    /// <summary>
    /// Schedule wizard page: loads the firmware of the schedule's printers (the picked file, or
    /// the maker's site) and the licence texts, then goes on to the load result. The cancel button
    /// stops the load and goes on with what was loaded; closing the wizard stops it and closes.
    /// </summary>
    public partial class FWUpdateLoad : Page
    {
        private FWUpdateLoadViewModel m_ViewModel;
        private bool m_IsAbortButtonClicked;

        public FWUpdateLoad()
        {
            InitializeComponent();
            DataContext = m_ViewModel = new FWUpdateLoadViewModel() { View = this };
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Task<bool> load;
            if (CreateFWUpScheduleViewModel.Data.FWType == FirmwareTypeFlag.Local)
            {
                load = Task.Factory.StartNew(() => m_ViewModel.LoadCustomFirmware());
                load.ContinueWith(t => m_ViewModel.MakeCustomDisplayLAText(t)).ContinueWith(t => LoadClose());
            }
            else
            {
                load = Task.Factory.StartNew(() => m_ViewModel.IsUseSchduledFirmware()).ContinueWith(t => m_ViewModel.LoadFirmware(t));
                load.ContinueWith(t => m_ViewModel.MakeDisplayLAText(t)).ContinueWith(t => LoadClose());
            }
        }

        private void LoadClose()
        {
            Dispatcher.Invoke(new Action(() => m_ViewModel.FWLoadClose(m_IsAbortButtonClicked)));
        }

        private void buttonLoadCancel_Click(object sender, RoutedEventArgs e)
        {
            m_IsAbortButtonClicked = true;
            m_ViewModel.FWLoadCancell.Cancel();
        }
    }
}
