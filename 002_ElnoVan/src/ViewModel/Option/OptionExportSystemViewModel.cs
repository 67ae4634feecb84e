/*
 * Holds the export window, owned by the main window, and opens a Save As dialog for it, starting
 * in a usable folder and returning the chosen path.
 */
using System;
using System.Windows;
using Mivolix.EDAdmin.ComLib.IF;
using ElnoVan.View.Option;
using ElnoVan.View;
using ElnoVan.Common;
using ElnoVan.ViewModel.SubViewModel;
using System.Windows.Controls;
using System.IO;
using Microsoft.Win32;

namespace ElnoVan.ViewModel.Option
{
	internal class OptionExportSystemViewModel : OptionViewModelBase
	{
		private OptionExportSystemWindow expWindow;

		#region Constructor
		public OptionExportSystemViewModel(OptionExportSystemWindow window, MainViewModel mainVm)
		{
			expWindow = window;
			// Making the main view the owner keeps this window above it.
			expWindow.Owner = (Window)mainVm.View;
		}
		#endregion Constructor

		public string ShowSaveAsDialog(string initialPath, string fileName, string filter)
		{
			// A path naming an existing file is cut back to the text before its last backslash, so
			// the dialog opens in that file's folder.
			if (File.Exists(initialPath))
			{
				int index = initialPath.LastIndexOf("\\");
				if (index != initialPath.Length)
				{
					initialPath = initialPath.Substring(0, index);
				}
			}
			else
			{
				if (!Directory.Exists(initialPath))
				{
					// A path that is neither an existing file nor an existing folder falls back to
					// the user's documents folder.
					initialPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}
			}

			SaveFileDialog saveDialog = new SaveFileDialog();
			saveDialog.InitialDirectory = initialPath;
			saveDialog.CheckPathExists = true;
			saveDialog.FileName = fileName;
			saveDialog.Filter = filter;

			bool? result = saveDialog.ShowDialog();
			// Null means the user cancelled or closed the dialog.
			return (result == true) ? saveDialog.FileName : null;
		}
	}
}
