using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// Schedule wizard page: the firmware's licence texts, which must be accepted to go on.
    /// </summary>
    public partial class FWUpdateLicense : Page
    {
        public FWUpdateLicense()
        {
            InitializeComponent();
            DataContext = CreateFWUpScheduleViewModel.Data;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            CreateFWUpdateSchedule.ParentViewModel.IsNextButtonEnabled(CreateFWUpScheduleViewModel.Data.LicenseAgreementChecked);
        }

        private void checkBoxAgree_Changed(object sender, RoutedEventArgs e)
        {
            CreateFWUpdateSchedule.ParentViewModel.IsNextButtonEnabled(checkBoxAgree.IsChecked == true);
        }
    }
}
