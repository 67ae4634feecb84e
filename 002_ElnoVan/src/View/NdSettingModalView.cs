/*
 * Finds a running external application's main window by its window class, then brings that window,
 * or a standard or batch-settings dialog owned by the same process, to the foreground and can
 * flash its caption. GetInstance lazily creates one instance and hands it out. ModalAction stores
 * the main window's process ID in a static field and enumerates all top-level windows. The static
 * callback compares each window's process and class to pick the dialog. The dialog handle is
 * cleared after each use, so the next call searches again.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows;
using ElnoVan.Common;

namespace ElnoVan.View
{
	public class NdSettingModalView : ElnoVan.Common.DisposableObject
	{
		private NdSettingModalView()
		{
		}
		private static NdSettingModalView m_Instance;

		public static NdSettingModalView GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new NdSettingModalView();
			}
			return m_Instance;
		}

		private static IntPtr dialog = IntPtr.Zero;
		private static int processID = 0;

		private const string MAIN_CLASS_NAME = "Mivolix Device Admin V4 Class";
		private const string BATCHSETTINGS_CLASS_NAME = "Mivolix Device Admin Package Class";
		
		/// <summary>
	    /// 操作が必要な状態かを取得する
	    /// </summary>
	    /// <returns>
		/// true  : 必要
		/// false : 必要ではない
		/// </returns>
		public bool IsShowModalWindow()
		{
			// Returns true when no window of the main class exists, meaning the application is not
			// running and the modal screen is needed.
			IntPtr hWnd = NativeMethods.FindWindow(MAIN_CLASS_NAME, null);
			if (hWnd == IntPtr.Zero) 
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// メインウィンドウ、または表示中のモーダルウィンドウを前面に表示する
		/// </summary>
		/// <returns>
		/// true  : メインウィンドウあり
		/// false : メインウィンドウなし
		/// </returns>
		public bool SetForegroundWindow()
		{
			return ModalAction(false);
		}

		/// <summary>
		/// メインウィンドウ、または表示中のモーダルウィンドウを前面に表示して点滅させる
		/// </summary>
		/// <returns>
		/// true  : メインウィンドウあり
		/// false : メインウィンドウなし
		/// </returns>
		public bool SetForegroundWindowWithBlink()
		{
			return ModalAction(true);
		}

		private bool ModalAction(bool actBlink)
		{
			IntPtr hWnd = IntPtr.Zero;

			// 起動中のアプリケーションのメインウィンドウ
			hWnd = NativeMethods.FindWindow(MAIN_CLASS_NAME, null);
			if (hWnd != IntPtr.Zero)
			{
				// The process ID is kept in a static field because the enumeration callback is
				// static and receives no state through its unused lparam.
				NativeMethods.GetWindowThreadProcessId(hWnd, out processID);
                //メインウィンドウと同じプロセスのモーダルウィンドウを探索
                NativeMethods.EnumWindows(new NativeMethods.WNDENUMPROC(EnumWindowCallBack), IntPtr.Zero);

                if (dialog != IntPtr.Zero)
				{
					// モーダルウィンドウが表示中ならモーダルウインドウのアクティブ化
					NativeMethods.SetForegroundWindow(dialog);
				}
				else
				{
					// メインウィンドウの最前面&アクティブ化
					NativeMethods.SetForegroundWindow(hWnd);
				}

				// 点滅
				if (actBlink)
				{
					NativeMethods.FLASHWINFO fInfo = new NativeMethods.FLASHWINFO();

					// FlashWindowEx requires cbSize to hold the structure's size in bytes.
					fInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(fInfo));
					if (dialog != IntPtr.Zero)
					{
						// モーダルウィンドウ
						fInfo.hwnd = dialog;
					}
					else
					{
						// メインウィンドウ
						fInfo.hwnd = hWnd;
					}
					fInfo.dwFlags = (uint)NativeMethods.FLASHW.FLASHW_CAPTION;	// キャプションを点滅
					fInfo.uCount = 3;											// 3回点滅
					fInfo.dwTimeout = 50;										// 点滅間隔[ms]

					NativeMethods.FlashWindowEx(ref fInfo);
				}
				dialog = IntPtr.Zero;
				return true;
			}
			return false;
		}

		private static bool EnumWindowCallBack(IntPtr hWnd, IntPtr lparam)
		{
			int processID;
			NativeMethods.GetWindowThreadProcessId(hWnd, out processID);
			
			// 渡されたハンドルからウィンドウクラス名を取得
			StringBuilder sbClassName = new StringBuilder(256);
			NativeMethods.GetClassName(hWnd, sbClassName, sbClassName.Capacity);

			//Windows標準ダイアログ(ファイル指定等)且つモーダルウィンドウ未設定
			if (processID == NdSettingModalView.processID && dialog == IntPtr.Zero)
			{
				if (sbClassName.ToString() == "#32770" || sbClassName.ToString() == BATCHSETTINGS_CLASS_NAME)
				{
					dialog = hWnd;
					return true;
				}
			}
			return true;
		}
	}
}
