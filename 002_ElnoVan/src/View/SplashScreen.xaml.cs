using ElnoVan.Common;
using ElnoVan.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using System.IO;
using System.Reflection;
using System.Drawing;

namespace ElnoVan.View
{
	/// <summary>
	/// SplashScreen.xaml の相互作用ロジック
	/// </summary>
	public partial class SplashScreen : Window, ISplashScreen
	{
		public SplashScreen()
		{
			InitializeComponent();

			this.DataContext = new SplashScreenViewModel();

			//---------------------------------------
			// Set splash screen.
			//---------------------------------------
			string oemFileName = OEMSupportUtility.GetOemSplashFilename();
			if (File.Exists(oemFileName))
			{
				// The file image is copied into a new Bitmap and converted to a WPF BitmapSource
				// through a GDI HBITMAP; the copy is disposed in the finally block even if the
				// conversion throws.
				System.Drawing.Image image = System.Drawing.Image.FromFile(oemFileName);
				Bitmap oemImage = null;
				try
				{
					oemImage = new Bitmap(image);
					this.Background = new ImageBrush(Imaging.CreateBitmapSourceFromHBitmap(oemImage.GetHbitmap(),
						IntPtr.Zero,
						Int32Rect.Empty,
						System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions()));
				}
				finally
				{
					if (oemImage != null)
					{
						oemImage.Dispose();
					}
				}
			}
			else
			{
				AssemblyCopyrightAttribute copyrightAttr =
				(AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));

				(DataContext as SplashScreenViewModel).AssemblyCopyright = copyrightAttr.Copyright;
			}
		}

		#region ISplashScreen メンバ

		public void UpdateVersionString(string version)
		{
			this.Dispatcher.Invoke(new Action(() => { (DataContext as SplashScreenViewModel).VersionNumber = version; }));
		}

		public void AddMessage(string message)
		{
			this.Dispatcher.Invoke(new Action(() => { this.labelProcess.Content = message; }));
		}

		public void CloseScreen()
		{
			// InvokeShutdown stops the dispatcher's message loop, which ends all processing for
			// windows on that dispatcher's thread.
			this.Dispatcher.InvokeShutdown();
		}

		public void SetTopMost(bool topmost)
		{
			this.Dispatcher.Invoke(new Action(() => { this.Topmost = topmost; }));
		}

		#endregion

		private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// DragMove throws unless the left button is pressed, so any other button state is
			// ignored.
			if(e.ButtonState != MouseButtonState.Pressed)
			{
				return;
			}
			this.DragMove();
		}
	}
}
