/*
 * Shows a modal progress window that sends the archived report mails on a background task and
 * closes with the send's boolean result as its dialog result. When a ReportMainViewModel becomes
 * the DataContext, the window gives it delegates to open and close this dialog. On load it greys
 * out the system-menu close item and swallows Alt+F4 and close commands, so the user cannot
 * dismiss it mid-send.
 */
using Mivolix.EDAdmin.ComLib.Dto.Report;
using ElnoVan.Common;
using ElnoVan.ViewModel;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace ElnoVan.View
{
    /// <summary>
    /// ReportProgressWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ReportProgressWindow : Window
    {
        public ReportProgressWindow(ReportArchiveMail archiveMails)
        {
            InitializeComponent();
            DataContextChanged += (s, e) =>
            {
                if (DataContext is ReportMainViewModel vm)
                {
                    // ダイアログ起動
                    vm.ShowDialogBox = () => this.ShowDialog() == true;

                    // ダイアログ画面クローズ
                    vm.CloseDialogBox = ret => this.DialogResult = ret;
                }
            };

            ContentRendered += (s, e) =>
            {
                var vm = DataContext as ReportMainViewModel;
                // ContentRendered makes sure the window is already visible before the send starts.
                // The continuation runs off the UI thread, which is why WindowClose marshals back.
                Task.Factory.StartNew<bool>(() => vm.SendEmailArchivedReport(archiveMails)).ContinueWith(t => WindowClose(t));
            };
        }

        /// <summary>
        /// 送信処理完了時に結果を設定して画面を閉じる
        /// </summary>
        public void WindowClose(Task<bool> task)
        {
            // DialogResult may only be set on the UI thread. Setting it ends the ShowDialog call,
            // which then returns the send result.
            this.Dispatcher.Invoke((Action)(() =>
            {
                this.DialogResult = task.Result;
            }));
        }

        private nint myHandle;

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Native API を使用して、×を無効化
            myHandle = new WindowInteropHelper(this).Handle;
            var hwndSource = HwndSource.FromHwnd(myHandle);
            hwndSource.AddHook(WndProc);

            var sysmenu = NativeMethods.GetSystemMenu(myHandle, false);
            if (sysmenu != IntPtr.Zero)
            {
                NativeMethods.EnableMenuItem(sysmenu, NativeMethods.SC_CLOSE, NativeMethods.MF_BYCOMMAND | NativeMethods.MF_GRAYED);
            }
        }

        /// <summary>
        /// Setting handled to true stops default processing of the message, so the close never
        /// happens.
        /// </summary>
        private static nint WndProc(nint hwnd, int msg, IntPtr wParam, nint lParam, ref bool handled)
        {
            // Windows のシステムメニューがキー操作された時のメッセージ
            if (msg == NativeMethods.WM_SYSKEYDOWN && wParam.ToInt32() == NativeMethods.VK_F4)
            {
                // alt + F4 を無効化する
                handled = true;
            }

            // Windows システムメニュー表示指示時のメッセージ
            if (msg == NativeMethods.WM_SYSCOMMAND && wParam.ToInt32() == NativeMethods.SC_CLOSE)
            {
                // × を無効化する
                handled = true;
            }

            return IntPtr.Zero;
        }
    }
}
