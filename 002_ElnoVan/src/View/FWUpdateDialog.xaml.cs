/*
 * Hosts a firmware update run by FWUpdateViewModel and keeps the user from closing the window by
 * hand. When the DataContext is set, the view model gets delegates to show and close this dialog
 * and shares the cancellation source. In CONFIRM mode, once content renders, CofirmFWUpdate runs
 * on a worker task and WindowClose finishes on the UI thread. Close is grayed in the system menu,
 * Alt+F4 is swallowed in WndProc, and a custom window message carries the updater's result into
 * the view model.
 */
using ElnoVan.Common;
using ElnoVan.ViewModel.SubViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace ElnoVan.View
{
	public partial class FWUpdateDialog : Window
	{
		private Task m_Task;
		private CancellationTokenSource m_Cts;
        private IntPtr myHandle;

		public UPDATEMODE Mode
		{
			get;
			set;
		}

		public FWUpdateDialog(UPDATEMODE mode)
		{
			InitializeComponent();
			m_Cts = new CancellationTokenSource();
			this.Mode = mode;

			DataContextChanged += (s, e) =>
			{
				FWUpdateViewModel vm = DataContext as FWUpdateViewModel;
				if (vm != null)
				{
					// ShowDialog returns a nullable bool; a null result counts as false.
					vm.ShowDialogBox = () => this.ShowDialog().GetValueOrDefault();

					//ここに来るのはOK押下のみ
					vm.CloseDialogBox = (result) =>
					{
						this.DialogResult = result;
					};
					vm.m_Cts = m_Cts;
				}
			};

			ContentRendered += (s, e) =>
			{
				FWUpdateViewModel vm = DataContext as FWUpdateViewModel;
				// Only CONFIRM mode starts work here, and it tests the mode captured from the
				// constructor, not the Mode property.
				if (mode == UPDATEMODE.CONFIRM)
				{
					m_Task = Task.Factory
					.StartNew(() => vm.CofirmFWUpdate(), m_Cts.Token)
					.ContinueWith((t) => WindowClose(t));
				}
			};
		}

		/// <summary>
		/// クローズイベント
		/// </summary>
		/// <param name="task"></param>
		public void WindowClose(Task<bool> task)
		{
			// The continuation runs off the UI thread, so DataContext and DialogResult are touched
			// only through the Dispatcher.
			this.Dispatcher.Invoke(new Action(
			() =>
			{
				FWUpdateViewModel vm = DataContext as FWUpdateViewModel;
				if (!string.IsNullOrEmpty(vm.DeleteForderName) && Directory.Exists(vm.DeleteForderName))
				{
					try
					{
						Directory.Delete(vm.DeleteForderName, true);
					}
					catch
					{
						//フォルダ削除は失敗しても問題ないので何もしない
					}
				}

				// A cancel request marks the result as a user cancel even when the task ran to
				// completion.
				if (task.IsCanceled || m_Cts.IsCancellationRequested)
				{
					vm.FWResultCode = FWUpdateResultCode.UserCancelClicked;
				}
				m_Cts.Dispose();
				m_Cts = null;

				// ここではDialogResultプロパティを使用してデータ受け渡しを行う.
				try
				{
					// task.Result throws if the task was cancelled or faulted. Setting
					// DialogResult fails if CloseDialogBox already closed the window. In either
					// case the catch leaves the state unchanged.
					this.DialogResult = task.Result;
				}
				catch
				{
					// CloseDialogBoxが呼ばれているので、何もしない.
				}
			}));
		}

		/// <summary>
		/// ファイルコピー中にデバイスアプリのxを押されてもウインドウを閉じないようにする
		/// デバイスアプリが起動中にX押されたら(ウィンドウをと閉じようとしたら)無視する動作を追加
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			myHandle = new WindowInteropHelper(this).Handle;
			HwndSource src = HwndSource.FromHwnd(myHandle);
			src.AddHook(new HwndSourceHook(this.WndProc));

			// Graying SC_CLOSE disables the title-bar close button and the menu's Close item;
			// Alt+F4 is blocked separately in WndProc.
			IntPtr menu = NativeMethods.GetSystemMenu(myHandle, false);
			if (menu != IntPtr.Zero)
			{
				NativeMethods.EnableMenuItem(menu, NativeMethods.SC_CLOSE, NativeMethods.MF_BYCOMMAND | NativeMethods.MF_GRAYED);
			}
		}

		/// 処理結果
		private enum UpdaterResult
		{
			SUCCESS = 1,		// 成功
			ERROR = 3,			// エラー
			CANCEL = 4,			// 中止
		}

		/// <summary>
		/// FWアップデーター起動後、呼び出し返しの通知を受け取る
		/// </summary>
		/// <param name="hwnd"></param>
		/// <param name="msg"></param>
		/// <param name="wParam"></param>
		/// <param name="lParam"></param>
		/// <param name="handled"></param>
		/// <returns></returns>
		private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			if (msg == 0x104) //0x104はWM_SYSKEYDOWN
			{
				if (wParam.ToInt32() == 0x73)//0x73はF4キー(Alt+F4によるクローズを無効にする)
				{
					handled = true;
				}
			}
			else if (msg == 0x7FF1)//オリジナルメッセージ
			{
				FWUpdateViewModel vm = DataContext as FWUpdateViewModel;
				// A result of 1 sets success, and 3 and 4 both set CancelFWUpdate. Any other value
				// leaves the code unchanged, but the message is still marked handled.
				if (wParam.ToInt32() == (int)UpdaterResult.SUCCESS)		// Update成功
				{
					vm.FWResultCode = FWUpdateResultCode.FWUpadateSuccess;
				}
				else if (wParam.ToInt32() == ((int)UpdaterResult.ERROR))	// Update失敗
				{
					vm.FWResultCode = FWUpdateResultCode.CancelFWUpdate;
				}
				else if (wParam.ToInt32() == ((int)UpdaterResult.CANCEL))	//アプデ中止
				{
					vm.FWResultCode = FWUpdateResultCode.CancelFWUpdate;
				}
				handled = true;
			}
			return IntPtr.Zero;
		}
	}

}
