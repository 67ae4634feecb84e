/*
 * @file        ConfigProgressWindow.xaml.cs
 * @brief       This window is displayed after confirming the OK button on the configuration screen. Process your settings in the background here.
 *              The close command (ALT + F4 and the X button on the title bar) is disabled while the process runs.
 * @param       command     Manage setting actions
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;

using ElnoVan.Common;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// Window interaction logic for ConfigProgressWindow.xaml
    /// </summary>
    public partial class ConfigProgressWindow : Window
    {
        // New task
        private Task m_Task;

        // CancellationTokenSource
        private CancellationTokenSource m_Cts;

        // ConfigCommand
        private ConfigCommand m_Command;

        // Handle
        private IntPtr myHandle;

        // Constructor
        public ConfigProgressWindow(ConfigCommand command)
        {
            // The callbacks are wired in DataContextChanged, so the DataContext must be set after
            // construction for them to be attached.
            InitializeComponent();
            m_Command = command;

            // Create a token that takes ‘cancel’ messages.
            m_Cts = new CancellationTokenSource();

            // When the DataContext changes
            DataContextChanged += (s, e) =>
            {
                if (DataContext is ConfigMainViewModel vm)
                {
                    // Defining the callback method.
                    vm.ShowDialogBox = () =>
                    {
                        // A closed dialog can return null from ShowDialog, which is reported as
                        // false.
                        return ShowDialog() ?? false;
                    };
                    // Defining the callback method.
                    vm.CloseDialogBox = (p) =>
                    {
                        // Setting DialogResult is the only way this window closes, because the
                        // close command and Alt+F4 are swallowed by the hook.
                        DialogResult = p;
                    };
                    // set CancellationTokenSource
                    vm.m_ctSource = m_Cts;
                }
            };


            // After the Content is rendered.
            ContentRendered += (s,e) =>
            {
                // The work starts only after the first render, so the progress bar is visible
                // before the background work begins.
                ConfigMainViewModel vm = DataContext as ConfigMainViewModel;
                // Backup case
                if (m_Command == ConfigCommand.Backup)
                {
                    // start api
                    m_Task = Task.Factory.StartNew(() => vm.BackupTemplates(), m_Cts.Token).ContinueWith(t => WindowClose(t));
                }
                // Import case
                else if (m_Command == ConfigCommand.Import)
                {
                    // start api
                    m_Task = Task.Factory.StartNew(() => vm.ImportTemplates(), m_Cts.Token).ContinueWith(t =>
                    {
                        // Cancel is disabled before the post-import step, so only the import
                        // itself can be cancelled.
                        vm.IsCancelEnable = false;
                        // A faulted or cancelled import counts as failed; the templates it saved
                        // before that are still listed by the post-import step.
                        bool imported = t.Status == TaskStatus.RanToCompletion && t.Result;
                        return vm.PostImportTemplates() && imported;
                    }).ContinueWith(t => WindowClose(t));
                }
                // Duplicate case
                else if (m_Command == ConfigCommand.Duplicate)
                {
                    // start api
                    m_Task = Task.Factory.StartNew(() => vm.DuplicateSequence(), m_Cts.Token).ContinueWith(t => WindowClose(t));
                }
            };
        }

        /// <summary>
        /// Task Close
        /// </summary>
        /// <param name="task"></param>
        public void WindowClose(Task<bool> task)
        {
            // The continuation runs on a worker thread, so the file cleanup and the DialogResult
            // update are marshalled back to the UI thread.
            this.Dispatcher.Invoke(() =>
            {
                ConfigMainViewModel vm = DataContext as ConfigMainViewModel;
                // if cancel, delete file
                if (task.IsCanceled || m_Cts.IsCancellationRequested)
                {
                    // When a backup is cancelled, the partial backup file is removed so no
                    // incomplete file is left on disk.
                    if (m_Command == ConfigCommand.Backup && !string.IsNullOrEmpty(vm.BackupFileName))
                    {
                        if (System.IO.File.Exists(vm.BackupFileName))
                        {
                            System.IO.File.Delete(vm.BackupFileName);
                        }
                    }
                }

                //  Close CancellationTokenSource
                m_Cts.Dispose();
                // A faulted or cancelled background step is reported as false, otherwise the dialog
                // returns that step's boolean result.
                DialogResult = task.Status == TaskStatus.RanToCompletion && task.Result;
            });
        }

        /// <summary>
        /// Initializes the helper class and hook the message.
        /// </summary>
        /// <param name="sender">Object that initiated the event</param>
        /// <param name="e">Event Date</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // There are solutions, but they do not have the property to call this method.Close, so we will use our own hook.
            // https://stackoverflow.com/questions/743906/how-to-hide-close-button-in-wpf-window
            const uint SC_CLOSE = 0xF060;
            const uint MF_BYCOMMAND = 0x0000;
            const uint MF_GRAYED = 0x0001;

            // The handle exists only once the window is loaded, so the hook and the menu change
            // cannot be made in the constructor.
            myHandle = new WindowInteropHelper(this).Handle;
            HwndSource.FromHwnd(myHandle).AddHook(WndProc);
            IntPtr sysmenu = NativeMethods.GetSystemMenu(myHandle, false);
            if (sysmenu != IntPtr.Zero)
            {
                // Greying the close item in the system menu also disables the title bar X button.
                NativeMethods.EnableMenuItem(sysmenu, SC_CLOSE, MF_BYCOMMAND | MF_GRAYED);
            }
        }


        /// <summary>
        /// A hook to catch and discard the message.
        /// </summary>
        /// <param name="hwnd">Window Handle</param>
        /// <param name="msg">Message</param>
        /// <param name="wParam">Message`s wParam</param>
        /// <param name="lParam">Message`s lParam</param>
        /// <param name="handled">Message Handling</param>
        /// <returns></returns>
        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            const int WM_SYSKEYDOWN = 0x0104;
            const int WM_SYSCOMMAND = 0x0112;
            const int VK_F4 = 0x73;
            // The system command code in wParam can also carry low-order bits, and only the exact
            // value is matched here.
            const long SC_CLOSE = 0xF060;

            // Alt+F4 arrives as a system key message, so it is marked handled to block the close.
            if (msg == WM_SYSKEYDOWN && wParam.ToInt32() == VK_F4)
            {
                // message is discarded
                handled = true;
            }
            // The close command from the system menu or title bar is marked handled here as well.
            if (msg == WM_SYSCOMMAND && wParam.ToInt32() == SC_CLOSE)
            {
                // message is discarded
                handled = true;
            }

            return IntPtr.Zero;
        }
    }
}
