/*
 * Shows a modal message box owned by the given window, with the application title from
 * BindDataManager and a single OK button; the two-argument form uses the Asterisk icon.
 */
using ElnoVan.ViewModel;
using System;
using System.Windows;

namespace ElnoVan.View
{
    public class AlertMessageBox
    {
        public static System.Windows.MessageBoxResult Show(Window window, String message)
        {
            return Show(window, message, MessageBoxImage.Asterisk);
        }

        public static System.Windows.MessageBoxResult Show(Window window, String message, MessageBoxImage image)
        {
            string title = BindDataManager.Instance.ApplicationTitle;
            return MessageBox.Show(window, message, title, MessageBoxButton.OK, image);
        }
    }
}
