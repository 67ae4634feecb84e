/*
 * Builds the paths of the OEM splash image and title files, which sit beside the entry assembly,
 * and reads the title text. Each filename getter returns an empty string if the assembly location
 * cannot be resolved. GetOemTitle then finds no file and returns false, so callers only need its
 * boolean result and out value.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace ElnoVan.Common
{
	public class OEMSupportUtility
	{
		// ###################################################################################################
		// Private Data Members
		// ###################################################################################################
		private const string OEM_SPLASH_FILENAME = "Splash.bmp";
		private const string OEM_TITLE_FILENAME = "Title.txt";

		// ###################################################################################################
		// Public Static Functions
		// ###################################################################################################
		static public string GetOemSplashFilename()
		{
			try
			{	// (bmp)
				return Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), OEM_SPLASH_FILENAME);
			}
			catch { }

			return string.Empty;
		}

		static public string GetOemTitleFilename()
		{
			try
			{	// String 64 Length
				return Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), OEM_TITLE_FILENAME);
			}
			catch { }

			return string.Empty;
		}

		static public bool GetOemTitle(out string oemTitle)
		{
			string strFilename = GetOemTitleFilename();
			if (File.Exists(strFilename) == false)
			{
				oemTitle = string.Empty;
				return false;
			}

			StreamReader pStreamReader = null;
			try
			{
				pStreamReader = new StreamReader(strFilename, Encoding.UTF8);

				string strTitle = string.Empty;

				// Find Next Line
				while (pStreamReader.Peek() >= 0)
				{

					// Only the first line is used, since both branches break and the loop runs at
					// most once; a 100-character line is cut to its first 64 characters.
					strTitle = pStreamReader.ReadLine();
					if (strTitle.Length <= 64)
						break;

					strTitle = strTitle.Substring(0, 64);
					break;
				}

				oemTitle = strTitle;

				pStreamReader.Close();
			}
			catch
			{
				oemTitle = string.Empty;

				if (pStreamReader != null)
					pStreamReader.Close();

				return false;
			}

			// An empty file or a blank first line leaves the title empty, which counts as no title
			// even though the file was read.
			if (oemTitle.Length == 0)
			{
				return false;
			}

			return true;
		}
	}
}
