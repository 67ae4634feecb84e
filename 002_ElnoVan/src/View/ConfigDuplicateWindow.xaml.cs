/*
 * Dialog that asks for a name for a duplicated template. Typing strips leading spaces and enables
 * OK only while text remains, and OK trims trailing spaces. OK then closes with DialogResult true
 * only if the view model's CheckTemplateNewName accepts the name; otherwise it shows a warning and
 * stays open.
 */
using ElnoVan.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan.View
{
    /// <summary>
    /// ConfigDuplicateWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ConfigDuplicateWindow : Window
    {
        /// <summary>
        /// Evaluates to null if DataContext is not a ConfigMainViewModel.
        /// </summary>
        private ConfigMainViewModel ViewModel => DataContext as ConfigMainViewModel;

        public ConfigDuplicateWindow(ConfigMainViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            //Validate
            TextBoxTempDuplicateName.Text = TextBoxTempDuplicateName.Text.TrimEnd();
            // Combined with the leading trim in TextChanged, a whitespace-only entry such as "   "
            // reaches length 0 here.
            if (TextBoxTempDuplicateName.Text.Length == 0)
            {
                MessageBox.Show(this, ElnoVan.Properties.Resources.Index700, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            else if (Validate(TextBoxTempDuplicateName.Text) == true)
            {
                DialogResult = true;
                Close();
            }
            else
            {
                MessageBox.Show(this, ElnoVan.Properties.Resources.Index463, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
        }

        private bool Validate(string newName)
        {
            //기존 탬플릿 이름인지 확인
            if (newName.Length > 0)
            {
                // A true result is what lets OkButton_Click close with DialogResult true.
                return ViewModel.CheckTemplateNewName(newName);
            }
            return false;
        }

        private void CancelDupliButton_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult stays unset, so a ShowDialog caller gets false.
            Close();
        }

        private void TextBoxTempDuplicateName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Assigning Text here raises TextChanged again; the second pass finds nothing left to
            // trim.
            TextBoxTempDuplicateName.Text = TextBoxTempDuplicateName.Text.TrimStart();
            if (TextBoxTempDuplicateName.Text.Length == 0)
            {
                OkButton.IsEnabled = false;
            }
            else
            {
                OkButton.IsEnabled = true;
            }
        }
    }
}
