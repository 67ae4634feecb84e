/*
 * Shows a progress dialog that runs the IP address range import on a background task and closes
 * with the result. When an OptionSearchConditionIpAddressRangePageViewModel becomes the
 * DataContext, the window gives it delegates to open the window modally and to close it with a
 * given result. Once the first render finishes, ImportExecute starts as a task. Its continuation
 * returns to the UI thread and sets DialogResult, which closes the dialog. On load, the window
 * greys out the system-menu Close item and hooks its window procedure so Alt+F4 and the close
 * command are swallowed.
 */
using ElnoVan.Common;
using ElnoVan.ViewModel.SubViewModel;
using System;
using System.Windows;
using System.Windows.Interop;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionSearchConditionIpAddressRangeProgressWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionSearchConditionIpAddressRangeProgressWindow : Window
    {
        private System.Threading.Tasks.Task m_Task = null;

        public OptionSearchConditionIpAddressRangeProgressWindow()
        {
            InitializeComponent();

            // The progress text is set whenever DataContext changes. The delegates are wired only
            // if the new DataContext is the expected view model.
            this.DataContextChanged += (s, e) =>
            {
                // 初期表示の設定
                ProgressContent.Text = Properties.Resources.Index1314;

                // OptionSeachCondtionIpAddressPageViewModelから表示要求されるit他Method
                var vm = DataContext as OptionSearchConditionIpAddressRangePageViewModel;
                if (vm != null)
                {
                    vm.ShowDialogBox = () =>
                    {
                        // Blocks the caller until DialogResult is set, and a null result is
                        // returned as false.
                        return ShowDialog().GetValueOrDefault();
                    };
                    vm.CloseDialogBox = (result) =>
                    {
                        // Assigning DialogResult closes a modally shown window and ends the
                        // ShowDialog call above.
                        DialogResult = result;
                        return;
                    };
                }
            };

            //OptionSearchConditionIpAddressProgressWindowのレンダリングサイクル終了後のイベント
            this.ContentRendered += (s, e) =>
            {
                //実行処理
                var vm = DataContext as OptionSearchConditionIpAddressRangePageViewModel;
                // Runs after the first render so the text is on screen before the import begins.
                // m_Task holds the continuation, not the import itself.
                m_Task = System.Threading.Tasks.Task.Factory.StartNew(() => vm.ImportExecute()).ContinueWith(t => WindowClose(t));
            };
        }

        /// <summary>
        /// OptionSearchConditionIpAddressRangeProgressWindow処理結果
        /// </summary>
        /// <param name="task"></param>
        public void WindowClose(System.Threading.Tasks.Task<bool> task)
        {
            // Runs on the UI thread because the continuation does not. A faulted or cancelled
            // import gives false, and the && stops Result from being read, which would otherwise
            // rethrow the error.
            this.Dispatcher.Invoke(() =>
            {
                var vm = DataContext as OptionSearchConditionIpAddressRangePageViewModel;
                DialogResult = task.Status == System.Threading.Tasks.TaskStatus.RanToCompletion && task.Result;
            });
        }

        #region プログレスバーのクローズボタンを使用不可にする
        //
        //ここから
        //
        /// <summary>
        /// ウィンドウのハンドルを取得する
        /// </summary>
        private IntPtr myHandle;

        /// <summary>
        /// ウィンドウのロード時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //OptionSearchConditionIpAddressProgressWindow
            myHandle = new WindowInteropHelper(this).Handle;
            // The handle exists only once the window has loaded, which is why the hook is added
            // here rather than in the constructor.
            HwndSource.FromHwnd(myHandle).AddHook(new HwndSourceHook(WndProc));

            IntPtr hMenu = NativeMethods.GetSystemMenu(myHandle, false);
            if (hMenu != IntPtr.Zero)
            {
                // Greys out Close in the system menu. Blocking the command itself is left to
                // WndProc.
                NativeMethods.EnableMenuItem(hMenu, SC_CLOSE, (MF_BYCOMMAND | MF_GRAYED));
            }
        }

        /// <summary>
        /// ウィンドウプロシージャー
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Alt+F4 and the system close command are marked handled so default processing never
            // closes the window. Every other message is left for normal handling.
            if (msg == WM_SYSKEYDOWN && wParam.ToInt32() == VK_F4)
            {
                handled = true;
            }
            if (msg == WM_SYSCOMMAND && wParam.ToInt32() == SC_CLOSE)
            {
                handled = true;
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// ALT + F4 キー
        /// </summary>
        private const int VK_F4 = 0x73;

        /// <summary>
        /// ウィンドウメニュー操作
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;

        /// <summary>
        /// キーボード操作
        /// </summary>
        private const int WM_SYSKEYDOWN = 0x0104;

        /// <summary>
        /// 閉じるコマンド
        /// </summary>
        private const uint SC_CLOSE = 0xF060;

        /// <summary>
        /// メニューの状態
        /// </summary>
        private const uint MF_GRAYED = (uint)0x00000001L;

        /// <summary>
        /// コマンドが指定された場合,uIDEnableItemパラメータはメニュー項目を識別するものとみなされます
        /// </summary>
        private const uint MF_BYCOMMAND = (uint)0x00000000L;
        #endregion
    }
}
