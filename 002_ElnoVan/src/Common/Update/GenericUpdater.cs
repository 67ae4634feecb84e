/*
 * Downloads an update description ini over HTTP, picks the entries that match a product section
 * and the running OS, then downloads, copies and unpacks the update files and either launches or
 * hands back the one to run. GetAvailableUpdates or GetAvailableFWUpdates must run first, or
 * UpdateWebSite must be set. The Get methods fetch and de-duplicate the ini, save it to a temp
 * file and read its DriverLocation and DriverVersion keys, and that parsing stores the download
 * URL which ProcessUpdate and DownloadUpdate depend on. Those two methods download every listed
 * file and copy them only when all downloads succeeded. They then choose how to unpack and which
 * file to run from the extension or a /W32: argument. Progress and trace text leave through the
 * UpdateProgress and Message events and the console.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Cache;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Security.Cryptography;
using System.Web;
using ICSharpCode.SharpZipLib.Zip;


namespace ElnoVan.Common.Update
{
	/// <summary>
	/// Class to handle update over the web
	/// </summary>
	public class GenericUpdater
	{
		private const int SECOND = 1000;
		/// <summary>
		/// Request timeout in milliseconds, 60 * 1000 = 60000, used for the ini download.
		/// </summary>
		private const int WEBTIMEOUT = 60 * SECOND;
		/// <summary>
		/// Fixed name in the user temp folder, so every save overwrites the same file and updaters
		/// running at the same time share it.
		/// </summary>
		private const string UPDATEINIFILENAME = "dssupdate.ini";

		private string m_CurrentPath = string.Empty;
		/// <summary>
		/// Download URL of the update file. GetAllNewFilesInfo fills it, and ProcessUpdate and
		/// DownloadUpdate download nothing while it is empty.
		/// </summary>
		private string m_UpdateWebSite = string.Empty;
		/// <summary>
		/// Decoded ini URL, fetched by GetIniInfo.
		/// </summary>
		private string m_IniUpdateUrl = string.Empty;
		/// <summary>
		/// Compared with the text before the first ';' of each ini section name.
		/// GetAvailableFWUpdates may rewrite it, and the unpack steps reuse it as a folder name.
		/// </summary>
		private string m_UpdateSectionName = string.Empty;

		public event EventHandler<MessageEventArgs> Message;
		public event UpdateProgressEventHandler UpdateProgress;

		/// <summary>
		/// Class Constructor
		/// </summary>
		/// <param name="url">The url of the ini update file</param>
		/// <param name="sectionName">The section name of the product</param>
		/// <param name="currentPath">The local path to scan</param>
		public GenericUpdater(string url, string sectionName, string currentPath)
			: this(url, sectionName, currentPath, WebRequest.DefaultWebProxy)
		{
		}

		/// <summary>
		/// Class Constructor
		/// </summary>
		/// <param name="url">The url of the ini update file</param>
		/// <param name="sectionName">The section name of the product</param>
		/// <param name="currentPath">The local path to scan</param>
		/// <param name="webProxy">The Proxy for the connection</param>
		public GenericUpdater(string url, string sectionName, string currentPath, IWebProxy webProxy)
		{
			if (string.IsNullOrEmpty(url))
			{
				throw new ArgumentException(string.Format("Parameter '{0}' cannot be null or empty.", "url"));
			}
			if (string.IsNullOrEmpty(sectionName))
			{
				throw new ArgumentException(string.Format("Parameter '{0}' cannot be null or empty.", "sectionName"));
			}
			if (string.IsNullOrEmpty(currentPath))
			{
				throw new ArgumentException(string.Format("Parameter '{0}' cannot be null or empty.", "currentPath"));
			}

			//win7 urlのエンコードを戻す
			m_IniUpdateUrl = HttpUtility.UrlDecode(url);
			m_WebProxy = webProxy;

			//親パスの取得
			string[] splitarray = m_IniUpdateUrl.Split("/".ToCharArray());
			int Length = splitarray.Length;
			m_Website = m_IniUpdateUrl.Replace(splitarray[Length - 1], string.Empty);

			m_UpdateSectionName = sectionName;

			m_CurrentPath = currentPath;
			// The proxy passed here serves the file downloads, and through m_WebProxy also the ini
			// request.
			m_Downloader = new Downloader(webProxy);
		}

		public string UpdateSectionname
		{
			get
			{
				return m_UpdateSectionName;
			}
			set
			{
				m_UpdateSectionName = value;
			}
		}

		public string UpdateWebSite
		{
			get
			{
				return m_UpdateWebSite;
			}
			set
			{
				m_UpdateWebSite = value;
			}
		}

		/// <summary>
		/// Full path of the .rcx file found after unpacking an .efu update. ProcessUpdate and
		/// DownloadUpdate set it, and it keeps its old value when no match is found.
		/// </summary>
		public string FWRcxPath { get; set; }


		/// <summary>
		/// Get the updated files available
		/// </summary>
		/// <param name="updatesOnly">If true, get just the available updates; if false, get the status of every file</param>
		/// <returns>A list of file statuses</returns>
		public List<NewFileInfo> GetAvailableUpdates(bool updatesOnly)
		{
			// Any failure while downloading, saving or parsing is only traced, and whatever was
			// collected before the failure is returned.
			this.Trace("Looking for updates...");

			List<NewFileInfo> result = new List<NewFileInfo>();

			string filepath = null;
			// Get the ini file from the web site
			try
			{
				string iniInfo = GetIniInfo();

				if (iniInfo != null)
				{
					filepath = SaveIniFile(iniInfo);
					// GetAllNewFilesInfo yields at most one entry, chosen by section name and OS.
					List<NewFileInfo> fileList = GetAllNewFilesInfo(filepath);
					this.Trace("Comparing remote and local files...");
					this.Trace(string.Format("Remote files found: {0}", fileList.Count));

					foreach (NewFileInfo file in fileList)
					{
						// Only entries whose IsNewerVersion reports true are returned.
						if (file.IsNewerVersion())
						{
							result.Add(file);
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.Trace(string.Format("Error during XML file download: {0}", ex.Message));
			}

			// The temp ini copy is removed whether or not parsing succeeded. A failing delete here
			// propagates to the caller, while the other two Get methods swallow it.
			if (Argument.IsNotNull(filepath) && File.Exists(filepath))
			{
				File.Delete(filepath);
			}

			return result;
		}

		/// <summary>
		/// Get the updated files available
		/// </summary>
		/// <param name="updatesOnly">If true, get just the available updates; if false, get the status of every file</param>
		/// <returns>A list of file statuses</returns>
		public Dictionary<string, NewFileInfo> GetAllFWefuFiles(bool updatesOnly)
		{
			this.Trace("Looking for updates...");

			string filepath = null;
			Dictionary<string, NewFileInfo> dic = new Dictionary<string, NewFileInfo>();
			// Get the ini file from the web site
			try
			{
				string iniInfo = GetIniInfo();

				if (iniInfo != null)
				{
					filepath = SaveIniFile(iniInfo);
					// Maps each product name to its .efu entry for every section that lists the
					// current OS, without filtering by m_UpdateSectionName. It does not set
					// m_UpdateWebSite.
					dic = GetAllFWefuFilesInfo(filepath);

					this.Trace("Comparing remote and local files...");
					this.Trace(string.Format("Remote files found: {0}", dic.Count));
				}
			}
			catch (Exception ex)
			{
				this.Trace(string.Format("Error during XML file download: {0}", ex.Message));
			}

			if (Argument.IsNotNull(filepath) && File.Exists(filepath))
			{
				try
				{
					File.Delete(filepath);
				}
				catch
				{
				}
			}
			return dic;
		}

		/// <summary>
		/// Get the updated files available
		/// </summary>
		/// <param name="updatesOnly">If true, get just the available updates; if false, get the status of every file</param>
		/// <returns>A list of file statuses</returns>
		public List<NewFileInfo> GetAvailableFWUpdates(bool updatesOnly)
		{
			this.Trace("Looking for updates...");

			List<NewFileInfo> fileList = new List<NewFileInfo>();
			string filepath = null;
			// Get the ini file from the web site
			try
			{
				string iniInfo = GetIniInfo();

				if (iniInfo != null)
				{
					filepath = SaveIniFile(iniInfo);
					fileList = GetAllNewFilesInfo(filepath);

					// Lookup order is the name as given, then the name with a fixed product prefix
					// and a '_NWFW' suffix, then the prefixed name alone. Each retry starts from
					// orgName, so prefixes never stack. The last name tried stays in
					// UpdateSectionname afterwards and later becomes the unpack folder name.
					string orgName = UpdateSectionname;
					if (fileList.Count == 0)
					{
						UpdateSectionname = "MIVOLIX " + orgName + "_NWFW";
						fileList = GetAllNewFilesInfo(filepath);
					}
					if (fileList.Count == 0)
					{
						UpdateSectionname = "MIVOLIX " + orgName;
						fileList = GetAllNewFilesInfo(filepath);
					}
					this.Trace("Comparing remote and local files...");
					this.Trace(string.Format("Remote files found: {0}", fileList.Count));
				}
			}
			catch (Exception ex)
			{
				this.Trace(string.Format("Error during XML file download: {0}", ex.Message));
			}

			if (Argument.IsNotNull(filepath) && File.Exists(filepath))
			{
				try
				{
					File.Delete(filepath);
				}
				catch
				{
				}
			}
			return fileList;
		}

		/// <summary>
		/// Process the available updates
		/// </summary>
		public IList<UpdateStatus> ProcessUpdate(List<NewFileInfo> availableUpdates)
		{
			// Null or empty input returns an empty list without tracing or raising events.
			IList<UpdateStatus> result = new List<UpdateStatus>();
			if (availableUpdates == null || availableUpdates.Count == 0)
			{
				return result;
			}

			int fileCount = availableUpdates.Count;
			int currentFileIndex = 0;
			int percentComplete = 0;

			this.Trace("Downloading files...");
			List<CopyInfo> queue = new List<CopyInfo>();

			foreach (NewFileInfo file in availableUpdates)
			{
				// Null entries are skipped but still counted in fileCount, so the copy check
				// further down then fails, because queue.Count cannot reach fileCount.
				if (Argument.IsNull(file))
				{
					continue;
				}

				currentFileIndex++;
				// Integer percentage of the list reached, e.g. the second of three files gives 2 *
				// 100 / 3 = 66.
				percentComplete = currentFileIndex * 100 / fileCount;

				// With no download URL nothing is queued, so the copy phase is skipped and the
				// result stays empty.
				if (string.IsNullOrEmpty(m_UpdateWebSite) == false)
				{
					DownloadTask downloadTask = new DownloadTask(new DownloadItem(file.FileName, file.TargetDir, m_UpdateWebSite, file.Arguments));

					this.Trace(string.Format("Downloading file: '{0}'", file.FileName));
					// Passed a five-minute limit. Success is read from downloadTask.State
					// afterwards.
					m_Downloader.Download(downloadTask, new TimeSpan(0, 5, 0));

					if (downloadTask.State == DownloadTaskState.Completed)
					{
						this.Trace(string.Format("file: '{0}' downloaded.", file.FileName));

						this.Trace("Checking file integrity...");

						string target = Path.Combine(file.TargetDir, Path.GetFileName(file.FileName));
						this.Trace("File integrity is OK.");
						// CopyInfo renames an .exe target to .etz when the arguments start with
						// /W32:, so the copy below lands under the archive name.
						queue.Add(new CopyInfo(downloadTask.DownloadedImage, target, file.Arguments));

						OnUpdateProgress(currentFileIndex, file.FileName, percentComplete);
						continue;
					}

					// Download failed
					if (File.Exists(downloadTask.DownloadedImage))
					{
						// On failure any downloaded image is removed, a failure status is recorded
						// and the loop stops, so later files are never attempted.
						File.Delete(downloadTask.DownloadedImage);
					}

					string errorString = string.Format("The download of file '{0}' failed with error: '{1}'",
						file.FileName, m_Downloader.LastException);
					this.Trace(errorString);

					result.Add(new UpdateStatus() { Success = false, Message = errorString });

					// Break the canceled update process.
					break;
				}
			}

			// Copy the update files from temp to real target directory.
			if (fileCount == queue.Count)
			{
				// Copying starts only when every listed file was downloaded, so a single failure
				// leaves all targets untouched.
				this.Trace("Copying files...");

				foreach (var info in queue)
				{
					if (string.IsNullOrEmpty(info.DownloadedImage))
					{
						string errorString = string.Format("File '{0}' cannot be copied! It's null or empty.", info.FileName);
						this.Trace(errorString);

						result.Add(new UpdateStatus() { Success = false, Message = errorString });

						continue;
					}

					bool isLocked = false;
					int times = 0;
					// Up to ten attempts with no pause between them. Only IOException is retried,
					// and any other exception from File.Copy leaves the method.
					do
					{
						try
						{
							this.Trace(string.Format("Copying file: '{0}'...", info.FileName));
							File.Copy(info.DownloadedImage, info.TargetPath, true);

							this.Trace("File copied with success.");
							isLocked = false;
						}
						catch (IOException ex)
						{
							this.Trace(ex.Message);

							// Count the times.
							times++;
							isLocked = true;
						}
					}
					while (isLocked && times < 10);

					// Reached only after ten IOExceptions in a row. A successful copy clears
					// isLocked and ends the loop with times below ten.
					if (times >= 10)
					{
						string errorString = string.Format("File '{0}' cannot be copied! It's locked by another process.", info.FileName);
						this.Trace(errorString);

						result.Add(new UpdateStatus() { Success = false, Message = errorString });

						continue;
					}

					try
					{
						// The extension comes from the target name, which for /W32: entries
						// already ends in .etz, so the .exe branch below cannot override the /W32:
						// result.
						string extension = Path.GetExtension(info.FileName);
						string updateFileName = null;
						string updateDirectoryName = null;
						if (string.IsNullOrEmpty(info.Arguments) == false && info.Arguments.StartsWith("/W32:"))
						{
							// Unzip extracts into TargetDir\<section name> and deletes the copied
							// archive. The file to run is the first EPFWUPD.exe found at any
							// depth.
							string unzipPath = Path.Combine(info.TargetDir, m_UpdateSectionName);
							ElnoVan.Common.Update.GenericUpdater.Unzip(info.TargetPath, unzipPath, null, true);

							string[] exefiles = Directory.GetFiles(unzipPath, "EPFWUPD.exe", SearchOption.AllDirectories);
							if (exefiles.Length != 0)
							{
								updateFileName = Path.GetFileName(exefiles[0]);
								updateDirectoryName = Path.GetDirectoryName(exefiles[0]);
							}
						}
						else if (extension != null && extension != string.Empty && extension.ToLower() == ".zip")
						{
							string unzipPath = Path.Combine(info.TargetDir, m_UpdateSectionName);
							ElnoVan.Common.Update.GenericUpdater.Unzip(info.TargetPath, unzipPath, null, true);

							// Only the top level of the unpacked folder is scanned, and the first
							// .msi or .exe in enumeration order is chosen.
							foreach (string unzipfilename in Directory.GetFiles(unzipPath))
							{
								string fileext = Path.GetExtension(unzipfilename);
								if ((fileext.ToLower() == ".msi") || (fileext.ToLower() == ".exe"))
								{
									updateFileName = Path.GetFileName(unzipfilename);
									updateDirectoryName = unzipPath;
									break;
								}

							}
						}
						else if (extension != null && extension != string.Empty && extension.ToLower() == ".efu")
						{
							string unzipPath;
							// A section name of '*' names the folder after the first update's
							// ModelName instead.
							if (m_UpdateSectionName == "*")
							{
								unzipPath = Path.Combine(info.TargetDir, availableUpdates[0].ModelName);
							}
							else
							{
								unzipPath = Path.Combine(info.TargetDir, m_UpdateSectionName);
							}

							ElnoVan.Common.Update.GenericUpdater.Unzip(info.TargetPath, unzipPath, null, true);

							foreach (string unzipfilename in Directory.GetFiles(unzipPath))
							{
								if (Path.GetExtension(unzipfilename).ToLower() == ".rcx")
								{
									// This branch records only the .rcx path and sets no file name
									// or directory to run.
									FWRcxPath = Path.GetFullPath(unzipfilename);
									break;
								}

							}
						}

						// A plain .exe runs straight from its copied location.
						if (extension != null && extension != string.Empty && extension.ToLower() == ".exe")
						{
							updateFileName = info.FileName;
							updateDirectoryName = info.TargetDir;
						}

						if (Argument.IsNotNullOrEmpty(updateFileName) && Argument.IsNotNullOrEmpty(updateDirectoryName))
						{
							// File name, directory and argument string go to
							// ProcessHelper.RunWithoutElevation. The success status is added once
							// that call returns without throwing.
							ProcessHelper.RunWithoutElevation(updateFileName, updateDirectoryName, info.Arguments);

							result.Add(new UpdateStatus() { Success = true, Message = string.Format("'{0}' updated successfully.", info.FileName) });
						}
						else
						{
							result.Add(new UpdateStatus() { Success = false, Message = "Update file not found." });
						}
					}
					catch (Exception ex)
					{
						// Errors while unpacking or launching reach only the console, and no
						// status entry is added for that file.
						Trace(ex);
					}
					finally
					{
						// Delete the update image.

						DeleteDownloadImage(info.DownloadedImage);

					}
				}

				this.Trace("All files copied.");
			}
			else
			{
				this.Trace("One or several files were not correctly downloaded. Update has been cancelled.");
			}

			return result;
		}

		/// <summary>
		/// Process the available updates(For Update Dialog)
		/// </summary>
		/// <param name="availableUpdates">The updates to download</param>
		/// <returns>A list of update statuses</returns>
		public IList<UpdateStatus> DownloadUpdate(List<NewFileInfo> availableUpdates, CancellationToken cancelRequest)
		{
			// Same download-then-copy flow as ProcessUpdate, with three differences. It honors
			// cancelRequest and uses a two-minute limit. Instead of launching anything, it stores
			// the found file in UpdateFileName and UpdateDirectoryName for the caller.
			IList<UpdateStatus> result = new List<UpdateStatus>();
			if (availableUpdates == null || availableUpdates.Count == 0)
			{
				return result;
			}

			int fileCount = availableUpdates.Count;
			int currentFileIndex = 0;
			int percentComplete = 0;

			this.Trace("Downloading files...");
			List<CopyInfo> queue = new List<CopyInfo>();

			foreach (NewFileInfo file in availableUpdates)
			{
				if (Argument.IsNull(file))
				{
					continue;
				}

				currentFileIndex++;
				percentComplete = currentFileIndex * 100 / fileCount;

				if (string.IsNullOrEmpty(m_UpdateWebSite) == false)
				{
					DownloadTask downloadTask = new DownloadTask(new DownloadItem(file.FileName, file.TargetDir, m_UpdateWebSite, file.Arguments));

					this.Trace(string.Format("Downloading file: '{0}'", file.FileName));
					// Passed a two-minute limit and the caller's cancellation token.
					m_Downloader.Download(downloadTask, new TimeSpan(0, 2, 0), cancelRequest, true);

					// Success also requires LastException to be null, so a task reported Completed
					// with a recorded error counts as failed.
					if (downloadTask.State == DownloadTaskState.Completed && m_Downloader.LastException == null)
					{
						this.Trace(string.Format("file: '{0}' downloaded.", file.FileName));

						this.Trace("Checking file integrity...");

						string target = Path.Combine(file.TargetDir, Path.GetFileName(file.FileName));
						this.Trace("File integrity is OK.");
						queue.Add(new CopyInfo(downloadTask.DownloadedImage, target, file.Arguments));

						OnUpdateProgress(currentFileIndex, file.FileName, percentComplete);
						continue;
					}

					// Download failed
					DeleteDownloadImage(downloadTask.DownloadedImage);

					string errorString = string.Format("The download of file '{0}' failed with error: '{1}'", file.FileName, m_Downloader.LastException);
					this.Trace(errorString);

					// An IOException from the download is rethrown after this status is added, so
					// the caller gets the exception and never sees the list. Any other failure
					// just stops the downloads.
					result.Add(new UpdateStatus() { Success = false, Message = errorString });

					// Break the canceled update process.
					if (m_Downloader.LastException is IOException)
						throw m_Downloader.LastException;
					else
						break;
				}
			}

			// Copy the update files from temp to real target directory.
			if (fileCount == queue.Count)
			{
				this.Trace("Copying files...");

				foreach (var info in queue)
				{
					if (string.IsNullOrEmpty(info.DownloadedImage))
					{
						string errorString = string.Format("File '{0}' cannot be copied! It's null or empty.", info.FileName);
						this.Trace(errorString);

						result.Add(new UpdateStatus() { Success = false, Message = errorString });

						continue;
					}

					bool isLocked = false;
					int times = 0;
					do
					{
						try
						{
							this.Trace(string.Format("Copying file: '{0}'...", info.FileName));
							File.Copy(info.DownloadedImage, info.TargetPath, true);

							this.Trace("File copied with success.");
							isLocked = false;
						}
						catch (IOException ex)
						{
							this.Trace(ex.Message);

							// Count the times.
							times++;
							isLocked = true;
						}
					}
					while (isLocked && times < 10);

					if (times >= 10)
					{
						string errorString = string.Format("File '{0}' cannot be copied! It's locked by another process.", info.FileName);
						this.Trace(errorString);

						result.Add(new UpdateStatus() { Success = false, Message = errorString });

						continue;
					}

					try
					{
						string extension = Path.GetExtension(info.FileName);
						string updateFileName = null;
						string updateDirectoryName = null;
						if (string.IsNullOrEmpty(info.Arguments) == false && info.Arguments.StartsWith("/W32:"))
						{
							// The folder nests the first update's FileVersion under the section
							// name, e.g. TargetDir\X\1.2 for section X and version 1.2.
							string unzipPath = Path.Combine(info.TargetDir, m_UpdateSectionName + "\\" + availableUpdates[0].FileVersion);
							Unzip(info.TargetPath, unzipPath, null, true);
							// Exposes the unpacked folder so the caller can remove it later. This
							// class never deletes it.
							DeleteDirectory = unzipPath;

							string[] exefiles = Directory.GetFiles(unzipPath, "EPFWUPD.exe", SearchOption.AllDirectories);
							if (exefiles.Length != 0)
							{
								updateFileName = Path.GetFileName(exefiles[0]);
								updateDirectoryName = Path.GetDirectoryName(exefiles[0]);
							}
						}
						else if (extension != null && extension != string.Empty && extension.ToLower() == ".efu")
						{
							string unzipPath;
							if (m_UpdateSectionName == "*")
							{
								unzipPath = Path.Combine(info.TargetDir, availableUpdates[0].ModelName);
							}
							else
							{
								unzipPath = Path.Combine(info.TargetDir, m_UpdateSectionName);
							}

							Unzip(info.TargetPath, unzipPath, null, true);
							DeleteDirectory = unzipPath;

							foreach (string unzipfilename in Directory.GetFiles(unzipPath))
							{
								// Matches a file name ending in hdr.rcx, ignoring case, and makes
								// that file the one to hand back.
								if (Path.GetFileName(unzipfilename).ToLower().EndsWith("hdr.rcx"))
								{
									FWRcxPath = Path.GetFullPath(unzipfilename);
									updateFileName = Path.GetFileName(FWRcxPath);
									updateDirectoryName = Path.GetDirectoryName(FWRcxPath);

									break;
								}

							}
						}

						if (extension != null && extension != string.Empty && extension.ToLower() == ".exe")
						{
							updateFileName = info.FileName;
							updateDirectoryName = info.TargetDir;
						}

						if (Argument.IsNotNullOrEmpty(updateFileName) && Argument.IsNotNullOrEmpty(updateDirectoryName))
						{
							// With several queued files, these properties keep only the last file
							// that succeeded.
							UpdateFileName = updateFileName;
							UpdateDirectoryName = updateDirectoryName;

							result.Add(new UpdateStatus() { Success = true, Message = string.Format("'{0}' updated successfully.", info.FileName) });
						}
						else
						{
							result.Add(new UpdateStatus() { Success = false, Message = "Update file not found." });
						}
					}
					catch (Exception ex)
					{
						// As in ProcessUpdate, errors here reach only the console.
						Trace(ex);
					}
					finally
					{
						// Delete the update image.
						DeleteDownloadImage(info.DownloadedImage);
					}
				}

				this.Trace("All files copied.");
			}
			else
			{
				this.Trace("One or several files were not correctly downloaded. Update has been cancelled.");
			}

			return result;
		}
		/// <summary>
		/// Set by DownloadUpdate to the file the caller should run, paired with
		/// UpdateDirectoryName.
		/// </summary>
		public string UpdateFileName { get; set; }
		public string UpdateDirectoryName { get; set; }

		public string DeleteDirectory { get; set; }

		/// <summary>
		/// Deletes the image, then tries to delete its folder. Directory.Delete is not recursive,
		/// so a folder still holding other entries throws and stays. Every error is swallowed.
		/// </summary>
		private static void DeleteDownloadImage(string downloadedImage)
		{
			if (File.Exists(downloadedImage))
			{
				try
				{
					File.Delete(downloadedImage);

					string sDirDownloadImage = Path.GetDirectoryName(downloadedImage);
					if (Directory.Exists(sDirDownloadImage))
					{
						Directory.Delete(sDirDownloadImage);
					}
				}
				catch
				{
				}

			}
		}

		/// <summary>
		/// Returns the temp file path, or null if writing fails. Both parsing methods return an
		/// empty result for a null path.
		/// </summary>
		private string SaveIniFile(string data)
		{
			try
			{
				//Write the File
				string updateFileName = Path.Combine(Path.GetTempPath(), UPDATEINIFILENAME);
				// FileMode.Create truncates any earlier copy of the file.
				using (FileStream fs = new FileStream(updateFileName, FileMode.Create, FileAccess.Write))
				{
					using (StreamWriter sw = new StreamWriter(fs))
					{
						sw.Write(data);
						sw.Flush();
					}
				}

				return updateFileName;
			}
			catch
			{
				return null;
			}

		}

		/// <summary>
		/// Returns at most one entry: the last section whose product name equals
		/// m_UpdateSectionName and which lists the current OS string.
		/// </summary>
		private List<NewFileInfo> GetAllNewFilesInfo(string filePath)
		{
			List<NewFileInfo> result = new List<NewFileInfo>();

			if (string.IsNullOrEmpty(filePath))
			{
				return result;
			}

			string updateSectionName = null;

			//ini ファイル読込
			string[] sectionlist = IniFileHelper.GetSectionNames(filePath);

			//win7 バージョン取得
			string productOSVersion = OSVersionInfo.GetVersionInfoString();
			if (sectionlist == null)
			{
				//sectionがない場合はNull
				return result;
			}

			foreach (string sectionEntry in sectionlist)
			{
				// Section names read as 'product;os1;os2'. A name without ';' gives -1 here and
				// Substring throws, which the calling Get method catches and traces.
				int index = sectionEntry.IndexOf(';');
				var productName = sectionEntry.Substring(0, index);

				// String.CompareTo is a culture-sensitive, case-sensitive comparison, and zero
				// means equal.
				if (productName.CompareTo(m_UpdateSectionName) == 0)
				{
					//win7 OSで絞込み
					string[] SecitonObjects = sectionEntry.Split(';');

					// Tokens after the product name are OS strings, e.g. section 'Prod;os1;os2' is
					// chosen for product 'Prod' when the OS string is 'os2'. The outer loop keeps
					// scanning, so a later match replaces an earlier one.
					for (int i = 1; i < SecitonObjects.Length; i++)
					{
						if (SecitonObjects[i].CompareTo(productOSVersion) == 0)
						{
							updateSectionName = sectionEntry;
							break;
						}
					}
				}
			}
			if (Argument.IsNull(updateSectionName))
			{
				//win7 該当productNameにてOS対象データなかった場合はnull返却
				return result;
			}

			// Both keys must be present and non-empty, otherwise the list stays empty.
			string fileUrl = IniFileHelper.GetKeyString(filePath, updateSectionName, "DriverLocation");
			string fileVersion = IniFileHelper.GetKeyString(filePath, updateSectionName, "DriverVersion");

			if (Argument.IsNullOrEmpty(fileUrl) || Argument.IsNullOrEmpty(fileVersion))
			{
				return result;
			}

			// ProcessUpdate and DownloadUpdate read this URL later.
			m_UpdateWebSite = fileUrl;

			// The file name is the URL's last segment, e.g. '.../fw.exe' gives 'fw.exe'.
			NewFileInfo newfileinfo = new NewFileInfo(Path.GetFileName(fileUrl), fileVersion, fileUrl, null);
			// Files are staged in an ElnoVan folder under the machine-level TEMP variable, not in
			// the user temp folder used for the ini.
			string value = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.Machine);
			newfileinfo.TargetDir = Path.Combine(value, "ElnoVan");

			result.Add(newfileinfo);

			return result;
		}

		/// <summary>
		/// Collects one entry per product for every section that lists the current OS and whose
		/// DriverLocation ends in .efu.
		/// </summary>
		private Dictionary<string, NewFileInfo> GetAllFWefuFilesInfo(string filePath)
		{
			Dictionary<string, NewFileInfo> dic = new Dictionary<string, NewFileInfo>();

			if (string.IsNullOrEmpty(filePath))
			{
				return dic;
			}

			//ini ファイル読込
			string[] sectionlist = IniFileHelper.GetSectionNames(filePath);

			//win7 バージョン取得
			string productOSVersion = OSVersionInfo.GetVersionInfoString();
			if (sectionlist == null)
			{
				//sectionがない場合はNull
				return dic;
			}

			string updateSectionName = null;

			foreach (string sectionEntry in sectionlist)
			{
				//win7 OSで絞込み
				string[] SecitonObjects = sectionEntry.Split(';');

				for (int i = 1; i < SecitonObjects.Length; i++)
				{
					if (SecitonObjects[i].CompareTo(productOSVersion) == 0)
					{
						// The product name is derived only after an OS token matched. A name
						// without ';' splits into a single token, so the loop body never runs for
						// it.
						int index = sectionEntry.IndexOf(';');
						string productName = sectionEntry.Substring(0, index);

						updateSectionName = sectionEntry;

						string fileUrl = IniFileHelper.GetKeyString(filePath, updateSectionName, "DriverLocation");
						string fileVersion = IniFileHelper.GetKeyString(filePath, updateSectionName, "DriverVersion");

						// EndsWith is case-sensitive here, so a URL ending in '.EFU' is not taken.
						if (!Argument.IsNullOrEmpty(fileUrl) && !Argument.IsNullOrEmpty(fileVersion) && fileUrl.EndsWith(".efu"))
						{
							NewFileInfo newfileinfo = new NewFileInfo(Path.GetFileName(fileUrl), fileVersion, fileUrl, productName);
							string value = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.Machine);
							newfileinfo.TargetDir = Path.Combine(value, "ElnoVan");

							try
							{
								// For a repeated product name Add throws, and the catch keeps the
								// first entry.
								dic.Add(productName, newfileinfo);
							}
							catch
							{

							}

							// Stops checking this section's remaining OS tokens once it is added.
							// A section that was not accepted keeps checking them.
							break;
						}
					}
				}
			}

			return dic;
		}

		/// <summary>
		/// Wraps the first match found under m_CurrentPath in CurrentFileInfo, or returns null when
		/// the name is empty or nothing matches.
		/// </summary>
		private CurrentFileInfo GetCurrentFile(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				return null;
			}

			string localFile = GetLocalFilePath(m_CurrentPath, fileName);
			if (!string.IsNullOrEmpty(localFile))
			{
				return new CurrentFileInfo(localFile);
			}

			return null;
		}

		private string GetLocalFilePath(string rootDirectory, string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				return null;
			}

			// Depth-first walk with an explicit stack, so the last subdirectory pushed is searched
			// next. A directory counts as a hit only when exactly one file matches the name, which
			// is used as a search pattern. With several matches the walk continues into
			// subfolders. Unreadable directories are skipped.
			Stack<string> stack = new Stack<string>();
			stack.Push(rootDirectory);

			while (stack.Count > 0)
			{
				string dir = stack.Pop();
				try
				{
					string[] files = Directory.GetFiles(dir, fileName);
					if (files.Length == 1)
					{
						return files[0];
					}

					foreach (string subdir in Directory.GetDirectories(dir))
					{
						stack.Push(subdir);
					}
				}
				catch
				{
					// Ignore exceptions
				}

			}

			return null;
		}

		/// <summary>
		/// iniファイルのダウンロード
		/// </summary>
		/// <returns>iniファイルの内容。取得できない場合はnull</returns>
		private string GetIniInfo()
		{
			// Any failure yields null, which the Get methods treat as nothing to update. A failure
			// inside RemoveDuplicateSection keeps the text as downloaded.
			string result = null;

			try
			{
				// Get the file from the server
				result = HttpGetString(m_IniUpdateUrl);
				if (!string.IsNullOrEmpty(result))
				{
					try
					{
						//iniファイルにて同名セクションが存在しているので、重複セクションを削除する。
						result = RemoveDuplicateSection(result);
					}
					catch
					{
					}
				}
			}
			catch (Exception ex)
			{
				this.Trace(ex.Message);
				result = null;
			}


			return result;
		}
		/// <summary>
		/// Counts header lines per section name. For a name seen n+1 times, it blanks the first n
		/// matches of that name, used as a regex pattern, anywhere in the text. E.g. three '[A]'
		/// headers give a count of 2, and the first two matches of 'A' become empty. Headers
		/// stripped this way read '[]', while the last one stays intact.
		/// </summary>
		private static string RemoveDuplicateSection(string iniUpdateFile)
		{
			//セクションの行のみにマッチ
			Regex rSectionLine = new Regex(@"^\s*\[(?<section>[^\]]+)\].*$", RegexOptions.Multiline | RegexOptions.CultureInvariant);
			// A header is a line whose first non-blank character is '['. The name runs up to the
			// first ']'.
			MatchCollection sectionLines = rSectionLine.Matches(iniUpdateFile);

			// A name's first sighting stores 0, so the value counts extra occurrences only.
			Dictionary<string, int> Section = new Dictionary<string, int>(); //セクション名とそのセクションの重複回数

			foreach (Match Line in sectionLines)
			{
				try
				{
					string strSection = Line.Groups["section"].Value;  //マッチした行のセクション名を取り出す（セクション名の行のみが抜き出される）

					//キーが既に有った場合はそのセクションは重複している
					if (Section.ContainsKey(strSection))
					{
						Section[strSection] += 1;
					}
					else
					{
						Section.Add(strSection, 0);
					}
				}
				catch
				{
				}

			}

			//重複回数が1回以上の重複しているセクションを削除する
			foreach (string strSection in Section.Keys)
			{
				if (Section[strSection] > 0)
				{
					Regex rDeleteSection = new Regex(strSection, RegexOptions.Multiline | RegexOptions.CultureInvariant);

					iniUpdateFile = rDeleteSection.Replace(iniUpdateFile, "", Section[strSection]);
				}
			}

			return iniUpdateFile;
		}
		/// <summary>
		/// Downloads text from a URI
		/// </summary>
		/// <param name="URI">uri text to retrieve</param>
		/// <returns>The download text, or null if text not found or other error</returns>
		private string HttpGetString(string URI)
		{
			string result = null;
			WebResponse response = null;
			// WebRequest.Create runs outside the try, so an invalid URI throws into GetIniInfo,
			// which traces it and returns null.
			WebRequest request = WebRequest.Create(URI);

			try
			{
				if (request != null)
				{
					request.Timeout = WEBTIMEOUT;
					// NoCacheNoStore forces a fresh copy from the server on every call.
					HttpRequestCachePolicy noCachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
					request.CachePolicy = noCachePolicy;
					if (m_WebProxy != null)
					{
						request.Proxy = m_WebProxy;
						// The credentials come from the proxy object and are set on the request
						// itself.
						request.Credentials = m_WebProxy.Credentials;
					}

					using (response = request.GetResponse())
					{
						if (response != null)
						{
							using (StreamReader s = new StreamReader(response.GetResponseStream()))
							{
								// Trim removes surrounding whitespace, so a blank response becomes
								// empty and GetIniInfo skips it.
								result = s.ReadToEnd().Trim();
							}
						}
					}
				}
			}
			catch (WebException ex)
			{
				// Only WebException is caught here, leaving result null. Other exceptions pass up
				// to GetIniInfo.
				this.Trace(ex.Message);
			}
			finally
			{
				// Close the MS Windows HTTPGetString connection
				if (request != null)
				{
					// Abort runs whether or not the read succeeded.
					request.Abort();
				}
			}

			return result;
		}

		private bool IsRemoteFileExists(NewFileInfo file)
		{
			if (file == null)
			{
				return false;
			}

			string url = file.Url;
			if (string.IsNullOrEmpty(file.Url))
			{
				return false;
			}

			try
			{
				WebRequest request = WebRequest.Create(url);
				if (m_WebProxy != null)
				{
					request.Proxy = m_WebProxy;
					// With a proxy, the request sends the current user's default credentials
					// rather than the proxy's.
					request.UseDefaultCredentials = true;
				}

				if (request != null)
				{
					// HEAD request that returns true only for status 200. Error statuses surface
					// as WebException and, like any other exception, give false.
					request.Method = "HEAD";

					if (((HttpWebResponse)request.GetResponse()).StatusCode == HttpStatusCode.OK)
					{
						return true;
					}
				}

				return false;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Raised after each successful download with the 1-based index and the rounded-down
		/// percentage.
		/// </summary>
		private void OnUpdateProgress(int fileIndex, string fileName, int percentComplete)
		{
			if (UpdateProgress != null)
			{
				UpdateProgress(this, new UpdateInfoEventArgs(fileIndex, fileName, percentComplete));
			}
		}

		/// <summary>
		/// Walks to the innermost InnerException and writes its message and stack trace to the
		/// console only. This overload is static and never raises the Message event.
		/// </summary>
		private static void Trace(Exception ex)
		{
			var innerMostException = ex;
			while (innerMostException.InnerException != null)
			{
				innerMostException = innerMostException.InnerException;
			}

			Console.WriteLine(string.Format("ERROR: {0}{1}{2}", innerMostException.Message, Environment.NewLine, innerMostException.StackTrace));
		}

		/// <summary>
		/// Null or empty messages are dropped. Others go to Message subscribers first, then to the
		/// console.
		/// </summary>
		private void Trace(string message)
		{
			if (message != null && message != string.Empty)
			{
				if (this.Message != null)
				{
					this.Message(this, new MessageEventArgs(message));
				}
				Console.WriteLine(message);
			}
		}

		/// <summary>
		/// Pairs a downloaded temp image with its final path. FileName and TargetDir are both
		/// derived from TargetPath.
		/// </summary>
		private class CopyInfo
		{
			public string DownloadedImage;
			public string TargetPath;

			public CopyInfo(string downloadedImage, string targetPath,string arguments=null)
			{
				DownloadedImage = downloadedImage;
				if (string.IsNullOrEmpty(arguments) == false && arguments.StartsWith("/W32:"))
				{
					Arguments = arguments;
					// E.g. '...\ElnoVan\fw.exe' becomes '...\ElnoVan\fw.etz'. Replace is
					// case-sensitive and changes every '.exe' in the path.
					TargetPath = targetPath.Replace(".exe", ".etz");
				}
				else
				{
					TargetPath = targetPath;
				}


			}

			public string FileName
			{
				get
				{
					return Path.GetFileName(TargetPath);
				}
			}

			public string TargetDir
			{
				get
				{
					// Removing the file name text leaves the folder with its trailing separator,
					// e.g. 'C:\t\a.exe' gives 'C:\t\'. Replace removes every occurrence of that
					// text in the path.
					return TargetPath.Replace(FileName, string.Empty);
				}
			}
			public string Arguments { get;set; }
		}
		/// <summary>
		/// Unzip file to path
		/// </summary>
		public static void Unzip(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
		{
			// Extracts every file entry into outputFolder. Entries whose name contains '.ini' and
			// entries that resolve outside outputFolder are skipped. Per-entry write errors are
			// traced and extraction continues. When deleteZipFile is true the archive is deleted
			// even after a failure.
			FileStream streamWriter = null;
			FileStream fs = null;
			ZipInputStream s = null;
			try
			{
				//ファイルストリーム作成
				fs = File.OpenRead(zipPathAndFile);
				//解凍用ストリーム作成
				using (s = new ZipInputStream(fs))
				{
					//パスワードを解凍ストリームに設定
					if (password != null && password != string.Empty)
					{
						s.Password = password;
					}

					ZipEntry theEntry;
					while ((theEntry = s.GetNextEntry()) != null)
					{
						string directoryName = outputFolder;
						string fileName;

						//解凍後のディレクトリパスが無ければ生成
						if (!string.IsNullOrEmpty(directoryName) && !Directory.Exists(directoryName))
						{
							Directory.CreateDirectory(directoryName);
						}

						// Directory entries have no file name part and are skipped. Their folders
						// are created as the files inside them need them.
						if (!string.IsNullOrEmpty(theEntry.Name) && !string.IsNullOrEmpty(Path.GetFileName(theEntry.Name)))
						{
							if (theEntry.Name.IndexOf(".ini") < 0)
							{
								//解凍後のファイルパス作成
								fileName = string.Format(@"{0}\{1}", directoryName, theEntry.Name);

								// Drops a space that follows a separator, e.g. 'out\ a.txt'
								// becomes 'out\a.txt'.
								fileName = fileName.Replace(@"\ ", @"\");

								//解凍先フォルダの外に出るエントリは展開しない
								string baseDir = Path.GetFullPath(string.Format(@"{0}\", directoryName));
								// E.g. outputFolder 'C:\out' with entry '..\x.dll' resolves to
								// 'C:\x.dll', which does not start with 'C:\out\', so the entry is
								// skipped.
								if (!Path.GetFullPath(fileName).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
								{
									continue;
								}

								//解凍後の親ディレクトリパス取得
								string idir = Path.GetDirectoryName(fileName);

								//解凍後の親ディレクトリパスが無ければ生成
								if (!Directory.Exists(idir))
								{
									Directory.CreateDirectory(idir);
								}

								try
								{
									//解凍後のファイル生成
									streamWriter = File.Create(fileName);

									int size = 2048;
									byte[] data = new byte[2048];

									//解凍用ファイルストリームからデータ読込
									while (true)
									{
										// ZipInputStream.Read returns data of the current entry
										// only and 0 at its end, so the loop copies exactly one
										// entry.
										size = s.Read(data, 0, data.Length);
										if (size > 0)
										{
											//解凍したデータ書込み
											streamWriter.Write(data, 0, size);
										}
										else
										{
											break;
										}
									}
								}
								catch (Exception ex)
								{
									Trace(ex);
								}
								finally
								{
									if (streamWriter != null)
									{
										streamWriter.Close();
										streamWriter = null;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Trace(ex);
			}
			finally
			{
				if (fs != null)
				{
					fs.Close();
					fs = null;
				}
			}

			//解凍元ファイルを削除
			if (deleteZipFile)
			{
				try
				{
					File.Delete(zipPathAndFile);
				}
				catch (Exception ex)
				{
					Trace(ex);
				}
			}
		}

		/// <summary>
		/// BitConverter gives uppercase hex with dashes, which are stripped and the result
		/// lowercased. sha1value must therefore be 40 lowercase hex digits to match. Any read
		/// error, or a null sha1value, returns false.
		/// </summary>
		private static bool VerifySHA1Hash(string sha1value, string downloadedImage)
		{
			bool result = false;
			String hash = "";
			FileStream fs = null;
			using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
			{
				try
				{
					//Open the file.
					fs = new FileStream(downloadedImage, FileMode.Open, FileAccess.Read);

					//Calculate the hash code of the File.
					hash = BitConverter.ToString(sha1.ComputeHash(fs));
					hash = hash.Replace("-", "");

					//Comparing the sha1 from hash code.
					if (sha1value.Equals(hash.ToLower()))
					{
						result = true;
					}
				}
				catch
				{
				}
				finally
				{
					fs?.Close();
				}
			}

			return result;
		}

		/// <summary>
		/// Created once in the constructor and reused for every download. Its LastException is read
		/// after each download.
		/// </summary>
		private Downloader m_Downloader;
		private IWebProxy m_WebProxy;
		/// <summary>
		/// Folder part of the ini URL, computed by the constructor.
		/// </summary>
		private string m_Website;
	}
}
